namespace ThermalSeller
{
    partial class ucReports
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

        private void InitializeComponent()
        {
            this.groupBoxReport = new System.Windows.Forms.GroupBox();
            this.rbTurnover = new System.Windows.Forms.RadioButton();
            this.rbClients = new System.Windows.Forms.RadioButton();
            this.rbReceipts = new System.Windows.Forms.RadioButton();
            this.rbStorage = new System.Windows.Forms.RadioButton();
            this.labelStart = new System.Windows.Forms.Label();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.labelEnd = new System.Windows.Forms.Label();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonShow = new System.Windows.Forms.Button();
            this.gridReport = new SourceGrid.Grid();
            this.gridItems = new SourceGrid.Grid();
            this.buttonCsv = new System.Windows.Forms.Button();
            this.buttonExcel = new System.Windows.Forms.Button();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxReport
            // 
            this.groupBoxReport.Controls.Add(this.rbTurnover);
            this.groupBoxReport.Controls.Add(this.rbClients);
            this.groupBoxReport.Controls.Add(this.rbReceipts);
            this.groupBoxReport.Controls.Add(this.rbStorage);
            this.groupBoxReport.Controls.Add(this.labelStart);
            this.groupBoxReport.Controls.Add(this.dateTimeStart);
            this.groupBoxReport.Controls.Add(this.labelEnd);
            this.groupBoxReport.Controls.Add(this.dateTimeEnd);
            this.groupBoxReport.Controls.Add(this.buttonShow);
            this.groupBoxReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxReport.Location = new System.Drawing.Point(14, 7);
            this.groupBoxReport.Name = "groupBoxReport";
            this.groupBoxReport.Size = new System.Drawing.Size(824, 85);
            this.groupBoxReport.TabIndex = 0;
            this.groupBoxReport.TabStop = false;
            this.groupBoxReport.Text = "Izveštaj [F7]";
            // 
            // rbTurnover
            // 
            this.rbTurnover.AutoSize = true;
            this.rbTurnover.Checked = true;
            this.rbTurnover.Location = new System.Drawing.Point(21, 22);
            this.rbTurnover.Name = "rbTurnover";
            this.rbTurnover.TabIndex = 2;
            this.rbTurnover.TabStop = true;
            this.rbTurnover.Text = "Promet po danima";
            // 
            // rbClients
            // 
            this.rbClients.AutoSize = true;
            this.rbClients.Location = new System.Drawing.Point(200, 22);
            this.rbClients.Name = "rbClients";
            this.rbClients.TabIndex = 3;
            this.rbClients.Text = "Promet po klijentima";
            // 
            // rbReceipts
            // 
            this.rbReceipts.AutoSize = true;
            this.rbReceipts.Location = new System.Drawing.Point(400, 22);
            this.rbReceipts.Name = "rbReceipts";
            this.rbReceipts.TabIndex = 4;
            this.rbReceipts.Text = "Računi";
            // 
            // rbStorage
            // 
            this.rbStorage.AutoSize = true;
            this.rbStorage.Location = new System.Drawing.Point(530, 22);
            this.rbStorage.Name = "rbStorage";
            this.rbStorage.TabIndex = 5;
            this.rbStorage.Text = "Zalihe";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(18, 54);
            this.labelStart.Name = "labelStart";
            this.labelStart.Text = "Od:";
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeStart.Location = new System.Drawing.Point(55, 50);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(130, 22);
            this.dateTimeStart.TabIndex = 0;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(200, 54);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Text = "Do:";
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeEnd.Location = new System.Drawing.Point(237, 50);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(130, 22);
            this.dateTimeEnd.TabIndex = 1;
            // 
            // buttonShow
            // 
            this.buttonShow.BackColor = System.Drawing.Color.White;
            this.buttonShow.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonShow.FlatAppearance.BorderSize = 2;
            this.buttonShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonShow.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonShow.Image = global::ThermalSeller.Properties.Resources.Refresh_24;
            this.buttonShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonShow.Location = new System.Drawing.Point(634, 22);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(170, 50);
            this.buttonShow.TabIndex = 6;
            this.buttonShow.Text = "&Prikaži [F8]";
            this.buttonShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonShow.UseVisualStyleBackColor = false;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // gridReport
            // 
            this.gridReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridReport.EnableSort = false;
            this.gridReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.gridReport.Location = new System.Drawing.Point(14, 102);
            this.gridReport.Name = "gridReport";
            this.gridReport.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridReport.Size = new System.Drawing.Size(824, 520);
            this.gridReport.TabIndex = 1;
            this.gridReport.TabStop = true;
            // 
            // gridItems
            // 
            this.gridItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridItems.EnableSort = false;
            this.gridItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.gridItems.Location = new System.Drawing.Point(14, 370);
            this.gridItems.Name = "gridItems";
            this.gridItems.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridItems.Size = new System.Drawing.Size(824, 250);
            this.gridItems.TabIndex = 2;
            this.gridItems.Visible = false;
            // 
            // buttonCsv
            // 
            this.buttonCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCsv.BackColor = System.Drawing.Color.White;
            this.buttonCsv.FlatAppearance.BorderColor = System.Drawing.Color.MediumBlue;
            this.buttonCsv.FlatAppearance.BorderSize = 2;
            this.buttonCsv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCsv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonCsv.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonCsv.Image = global::ThermalSeller.Properties.Resources.Save_48;
            this.buttonCsv.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCsv.Location = new System.Drawing.Point(15, 635);
            this.buttonCsv.Name = "buttonCsv";
            this.buttonCsv.Size = new System.Drawing.Size(204, 64);
            this.buttonCsv.TabIndex = 3;
            this.buttonCsv.Text = "Izvoz u &CSV [F9]";
            this.buttonCsv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCsv.UseVisualStyleBackColor = false;
            this.buttonCsv.Click += new System.EventHandler(this.buttonCsv_Click);
            // 
            // buttonExcel
            // 
            this.buttonExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExcel.BackColor = System.Drawing.Color.White;
            this.buttonExcel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonExcel.FlatAppearance.BorderSize = 2;
            this.buttonExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonExcel.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonExcel.Image = global::ThermalSeller.Properties.Resources.Excel_48;
            this.buttonExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExcel.Location = new System.Drawing.Point(634, 635);
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.Size = new System.Drawing.Size(204, 64);
            this.buttonExcel.TabIndex = 4;
            this.buttonExcel.Text = "Izvoz u &Excel [F10]";
            this.buttonExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExcel.UseVisualStyleBackColor = false;
            this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
            // 
            // saveFile
            // 
            this.saveFile.Title = "Sačuvaj izveštaj...";
            // 
            // ucReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxReport);
            this.Controls.Add(this.gridReport);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.buttonCsv);
            this.Controls.Add(this.buttonExcel);
            this.Name = "ucReports";
            this.Size = new System.Drawing.Size(852, 707);
            this.Resize += new System.EventHandler(this.ucReports_Resize);
            this.groupBoxReport.ResumeLayout(false);
            this.groupBoxReport.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxReport;
        private System.Windows.Forms.RadioButton rbTurnover;
        private System.Windows.Forms.RadioButton rbClients;
        private System.Windows.Forms.RadioButton rbReceipts;
        private System.Windows.Forms.RadioButton rbStorage;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Button buttonShow;
        private SourceGrid.Grid gridReport;
        private SourceGrid.Grid gridItems;
        private System.Windows.Forms.Button buttonCsv;
        private System.Windows.Forms.Button buttonExcel;
        private System.Windows.Forms.SaveFileDialog saveFile;
    }
}
