namespace ThermalSeller
{
    partial class ucServices
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button NewButton(string name, string text, System.Drawing.Color color, int y, System.EventHandler click)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button();
            b.BackColor = System.Drawing.Color.White;
            b.FlatAppearance.BorderColor = color;
            b.FlatAppearance.BorderSize = 2;
            b.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            b.ForeColor = color;
            b.Location = new System.Drawing.Point(20, y);
            b.Name = name;
            b.Size = new System.Drawing.Size(375, 50);
            b.Text = text;
            b.UseVisualStyleBackColor = false;
            b.Click += click;
            return b;
        }

        private System.Windows.Forms.Label NewLabel(string text, int x, int y)
        {
            System.Windows.Forms.Label l = new System.Windows.Forms.Label();
            l.AutoSize = true;
            l.Location = new System.Drawing.Point(x, y);
            l.Text = text;
            return l;
        }

        private void InitializeComponent()
        {
            System.Drawing.Font bold = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.groupBoxFiscal = new System.Windows.Forms.GroupBox();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.groupBoxPrint = new System.Windows.Forms.GroupBox();
            this.groupBoxPos = new System.Windows.Forms.GroupBox();
            this.buttonXReport = NewButton("buttonXReport", "&X izveštaj [F7]", System.Drawing.Color.DarkBlue, 28, new System.EventHandler(this.buttonXReport_Click));
            this.buttonZReport = NewButton("buttonZReport", "&Z izveštaj [F8]", System.Drawing.Color.DarkBlue, 88, new System.EventHandler(this.buttonZReport_Click));
            this.buttonPeriod = NewButton("buttonPeriod", "&Periodični izveštaj [F9]", System.Drawing.Color.DarkGreen, 195, new System.EventHandler(this.buttonPeriod_Click));
            this.buttonDeletePlu = NewButton("buttonDeletePlu", "&Obriši PLU bazu [F10]", System.Drawing.Color.DarkRed, 290, new System.EventHandler(this.buttonDeletePlu_Click));
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
            this.textBoxDisplay = new System.Windows.Forms.TextBox();
            this.numSpeed = new System.Windows.Forms.NumericUpDown();
            this.dateTimeTimeout = new System.Windows.Forms.DateTimePicker();
            this.checkBoxPrint = new System.Windows.Forms.CheckBox();
            this.textBoxLines = new System.Windows.Forms.TextBox();
            this.checkBoxPos = new System.Windows.Forms.CheckBox();
            this.comboBoxPosPort = new System.Windows.Forms.ComboBox();
            this.comboBoxPosBaud = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxFiscal
            // 
            this.groupBoxFiscal.Controls.Add(this.buttonXReport);
            this.groupBoxFiscal.Controls.Add(this.buttonZReport);
            this.groupBoxFiscal.Controls.Add(NewLabel("Od:", 20, 160));
            this.groupBoxFiscal.Controls.Add(this.dateTimeStart);
            this.groupBoxFiscal.Controls.Add(NewLabel("Do:", 210, 160));
            this.groupBoxFiscal.Controls.Add(this.dateTimeEnd);
            this.groupBoxFiscal.Controls.Add(this.buttonPeriod);
            this.groupBoxFiscal.Controls.Add(this.buttonDeletePlu);
            this.groupBoxFiscal.Font = bold;
            this.groupBoxFiscal.Location = new System.Drawing.Point(14, 7);
            this.groupBoxFiscal.Name = "groupBoxFiscal";
            this.groupBoxFiscal.Size = new System.Drawing.Size(416, 360);
            this.groupBoxFiscal.Text = "Fiskalni štampač";
            // 
            // dateTimeStart, dateTimeEnd
            // 
            this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeStart.Location = new System.Drawing.Point(55, 156);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(140, 22);
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeEnd.Location = new System.Drawing.Point(250, 156);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(145, 22);
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.checkBoxDisplay);
            this.groupBoxDisplay.Controls.Add(this.textBoxDisplay);
            this.groupBoxDisplay.Controls.Add(NewLabel("Brzina:", 20, 92));
            this.groupBoxDisplay.Controls.Add(this.numSpeed);
            this.groupBoxDisplay.Controls.Add(NewLabel("Pauza [mm:ss]:", 170, 92));
            this.groupBoxDisplay.Controls.Add(this.dateTimeTimeout);
            this.groupBoxDisplay.Font = bold;
            this.groupBoxDisplay.Location = new System.Drawing.Point(436, 7);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(402, 130);
            this.groupBoxDisplay.Text = "Poruka na displeju";
            this.checkBoxDisplay.AutoSize = true;
            this.checkBoxDisplay.Location = new System.Drawing.Point(20, 25);
            this.checkBoxDisplay.Name = "checkBoxDisplay";
            this.checkBoxDisplay.Text = "Aktivna";
            this.textBoxDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.textBoxDisplay.Location = new System.Drawing.Point(20, 52);
            this.textBoxDisplay.Name = "textBoxDisplay";
            this.textBoxDisplay.Size = new System.Drawing.Size(362, 22);
            this.numSpeed.Location = new System.Drawing.Point(90, 89);
            this.numSpeed.Minimum = new decimal(1);
            this.numSpeed.Maximum = new decimal(20);
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(60, 22);
            this.numSpeed.Value = new decimal(1);
            this.dateTimeTimeout.CustomFormat = "mm:ss";
            this.dateTimeTimeout.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeTimeout.ShowUpDown = true;
            this.dateTimeTimeout.Location = new System.Drawing.Point(292, 89);
            this.dateTimeTimeout.Name = "dateTimeTimeout";
            this.dateTimeTimeout.Size = new System.Drawing.Size(90, 22);
            // 
            // groupBoxPrint
            // 
            this.groupBoxPrint.Controls.Add(this.checkBoxPrint);
            this.groupBoxPrint.Controls.Add(this.textBoxLines);
            this.groupBoxPrint.Font = bold;
            this.groupBoxPrint.Location = new System.Drawing.Point(436, 143);
            this.groupBoxPrint.Name = "groupBoxPrint";
            this.groupBoxPrint.Size = new System.Drawing.Size(402, 224);
            this.groupBoxPrint.Text = "Poruka na računu";
            this.checkBoxPrint.AutoSize = true;
            this.checkBoxPrint.Location = new System.Drawing.Point(20, 25);
            this.checkBoxPrint.Name = "checkBoxPrint";
            this.checkBoxPrint.Text = "Aktivna";
            this.textBoxLines.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.textBoxLines.Location = new System.Drawing.Point(20, 52);
            this.textBoxLines.Multiline = true;
            this.textBoxLines.Name = "textBoxLines";
            this.textBoxLines.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLines.Size = new System.Drawing.Size(362, 155);
            // 
            // groupBoxPos
            // 
            this.groupBoxPos.Controls.Add(this.checkBoxPos);
            this.groupBoxPos.Controls.Add(NewLabel("Port:", 20, 62));
            this.groupBoxPos.Controls.Add(this.comboBoxPosPort);
            this.groupBoxPos.Controls.Add(NewLabel("Brzina:", 200, 62));
            this.groupBoxPos.Controls.Add(this.comboBoxPosBaud);
            this.groupBoxPos.Font = bold;
            this.groupBoxPos.Location = new System.Drawing.Point(436, 373);
            this.groupBoxPos.Name = "groupBoxPos";
            this.groupBoxPos.Size = new System.Drawing.Size(402, 100);
            this.groupBoxPos.Text = "POS terminal";
            this.checkBoxPos.AutoSize = true;
            this.checkBoxPos.Location = new System.Drawing.Point(20, 25);
            this.checkBoxPos.Name = "checkBoxPos";
            this.checkBoxPos.Text = "Aktivan";
            this.comboBoxPosPort.Location = new System.Drawing.Point(70, 58);
            this.comboBoxPosPort.Name = "comboBoxPosPort";
            this.comboBoxPosPort.Size = new System.Drawing.Size(115, 24);
            this.comboBoxPosBaud.Location = new System.Drawing.Point(267, 58);
            this.comboBoxPosBaud.Name = "comboBoxPosBaud";
            this.comboBoxPosBaud.Size = new System.Drawing.Size(115, 24);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.Color.White;
            this.buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonSave.FlatAppearance.BorderSize = 2;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Font = bold;
            this.buttonSave.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonSave.Image = global::ThermalSeller.Properties.Resources.Save_48;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(634, 635);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(204, 64);
            this.buttonSave.Text = "&Sačuvaj [F11]";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // ucServices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxFiscal);
            this.Controls.Add(this.groupBoxDisplay);
            this.Controls.Add(this.groupBoxPrint);
            this.Controls.Add(this.groupBoxPos);
            this.Controls.Add(this.buttonSave);
            this.Name = "ucServices";
            this.Size = new System.Drawing.Size(852, 707);
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxFiscal;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.GroupBox groupBoxPrint;
        private System.Windows.Forms.GroupBox groupBoxPos;
        private System.Windows.Forms.Button buttonXReport;
        private System.Windows.Forms.Button buttonZReport;
        private System.Windows.Forms.Button buttonPeriod;
        private System.Windows.Forms.Button buttonDeletePlu;
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.CheckBox checkBoxDisplay;
        private System.Windows.Forms.TextBox textBoxDisplay;
        private System.Windows.Forms.NumericUpDown numSpeed;
        private System.Windows.Forms.DateTimePicker dateTimeTimeout;
        private System.Windows.Forms.CheckBox checkBoxPrint;
        private System.Windows.Forms.TextBox textBoxLines;
        private System.Windows.Forms.CheckBox checkBoxPos;
        private System.Windows.Forms.ComboBox comboBoxPosPort;
        private System.Windows.Forms.ComboBox comboBoxPosBaud;
        private System.Windows.Forms.Button buttonSave;
    }
}
