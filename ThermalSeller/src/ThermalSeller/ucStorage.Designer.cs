namespace ThermalSeller
{
    partial class ucStorage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStorage));
            this.labelCnt = new System.Windows.Forms.Label();
            this.groupBoxFilter1 = new System.Windows.Forms.GroupBox();
            this.radioButtonSifra = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.radioButtonBarcode = new System.Windows.Forms.RadioButton();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.radioButtonNaziv = new System.Windows.Forms.RadioButton();
            this.gridStorage = new SourceGrid.Grid();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonSale = new System.Windows.Forms.Button();
            this.buttonAddQuantity = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.groupBoxFilter1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCnt
            // 
            this.labelCnt.AutoSize = true;
            this.labelCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCnt.Location = new System.Drawing.Point(12, 86);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(29, 16);
            this.labelCnt.TabIndex = 7;
            this.labelCnt.Text = "0/0";
            this.labelCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxFilter1
            // 
            this.groupBoxFilter1.Controls.Add(this.radioButtonSifra);
            this.groupBoxFilter1.Controls.Add(this.buttonClear);
            this.groupBoxFilter1.Controls.Add(this.radioButtonBarcode);
            this.groupBoxFilter1.Controls.Add(this.textBoxSearch);
            this.groupBoxFilter1.Controls.Add(this.radioButtonNaziv);
            this.groupBoxFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilter1.Location = new System.Drawing.Point(12, 7);
            this.groupBoxFilter1.Name = "groupBoxFilter1";
            this.groupBoxFilter1.Size = new System.Drawing.Size(462, 75);
            this.groupBoxFilter1.TabIndex = 0;
            this.groupBoxFilter1.TabStop = false;
            this.groupBoxFilter1.Text = "Pretraga [F7]";
            // 
            // radioButtonSifra
            // 
            this.radioButtonSifra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSifra.Location = new System.Drawing.Point(125, 49);
            this.radioButtonSifra.Name = "radioButtonSifra";
            this.radioButtonSifra.Size = new System.Drawing.Size(103, 19);
            this.radioButtonSifra.TabIndex = 2;
            this.radioButtonSifra.Text = "Šifra artikla";
            this.radioButtonSifra.UseVisualStyleBackColor = true;
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClear.BackColor = System.Drawing.Color.White;
            this.buttonClear.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonClear.FlatAppearance.BorderSize = 2;
            this.buttonClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonClear.Image = global::ThermalSeller.Properties.Resources.Refresh_24;
            this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClear.Location = new System.Drawing.Point(343, 22);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(103, 36);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "&Osveži";
            this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // radioButtonBarcode
            // 
            this.radioButtonBarcode.AutoSize = true;
            this.radioButtonBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonBarcode.Location = new System.Drawing.Point(15, 50);
            this.radioButtonBarcode.Name = "radioButtonBarcode";
            this.radioButtonBarcode.Size = new System.Drawing.Size(104, 17);
            this.radioButtonBarcode.TabIndex = 1;
            this.radioButtonBarcode.Text = "Barkod artikla";
            this.radioButtonBarcode.UseVisualStyleBackColor = true;
            this.radioButtonBarcode.CheckedChanged += new System.EventHandler(this.radioButtonBarcode_CheckedChanged);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearch.Location = new System.Drawing.Point(17, 22);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(308, 22);
            this.textBoxSearch.TabIndex = 0;
            this.textBoxSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxSearch_PreviewKeyDown);
            // 
            // radioButtonNaziv
            // 
            this.radioButtonNaziv.Checked = true;
            this.radioButtonNaziv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNaziv.Location = new System.Drawing.Point(234, 48);
            this.radioButtonNaziv.Name = "radioButtonNaziv";
            this.radioButtonNaziv.Size = new System.Drawing.Size(103, 19);
            this.radioButtonNaziv.TabIndex = 3;
            this.radioButtonNaziv.TabStop = true;
            this.radioButtonNaziv.Text = "Naziv artikla";
            this.radioButtonNaziv.UseVisualStyleBackColor = true;
            this.radioButtonNaziv.CheckedChanged += new System.EventHandler(this.radioButtonNaziv_CheckedChanged);
            // 
            // gridStorage
            // 
            this.gridStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridStorage.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridStorage.EnableSort = true;
            this.gridStorage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridStorage.Location = new System.Drawing.Point(14, 102);
            this.gridStorage.Name = "gridStorage";
            this.gridStorage.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridStorage.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridStorage.Size = new System.Drawing.Size(824, 526);
            this.gridStorage.TabIndex = 8;
            this.gridStorage.TabStop = true;
            this.gridStorage.ToolTipText = "";
            this.gridStorage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseDoubleClick);
            this.gridStorage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*.xlsx";
            this.openFileDialog1.Title = "Učitaj...";
            // 
            // buttonSale
            // 
            this.buttonSale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSale.BackColor = System.Drawing.Color.White;
            this.buttonSale.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonSale.FlatAppearance.BorderSize = 2;
            this.buttonSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSale.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonSale.Image = ((System.Drawing.Image)(resources.GetObject("buttonSale.Image")));
            this.buttonSale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSale.Location = new System.Drawing.Point(624, 18);
            this.buttonSale.Name = "buttonSale";
            this.buttonSale.Size = new System.Drawing.Size(214, 64);
            this.buttonSale.TabIndex = 1;
            this.buttonSale.Text = "&Prodaj artikal [F8]";
            this.buttonSale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSale.UseVisualStyleBackColor = false;
            this.buttonSale.Click += new System.EventHandler(this.buttonSale_Click);
            // 
            // buttonAddQuantity
            // 
            this.buttonAddQuantity.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAddQuantity.BackColor = System.Drawing.Color.White;
            this.buttonAddQuantity.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonAddQuantity.FlatAppearance.BorderSize = 2;
            this.buttonAddQuantity.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonAddQuantity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddQuantity.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonAddQuantity.Image = global::ThermalSeller.Properties.Resources.Add_48;
            this.buttonAddQuantity.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddQuantity.Location = new System.Drawing.Point(14, 634);
            this.buttonAddQuantity.Name = "buttonAddQuantity";
            this.buttonAddQuantity.Size = new System.Drawing.Size(196, 64);
            this.buttonAddQuantity.TabIndex = 4;
            this.buttonAddQuantity.Text = "&Dodaj količinu[F9]";
            this.buttonAddQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAddQuantity.UseVisualStyleBackColor = false;
            this.buttonAddQuantity.Click += new System.EventHandler(this.buttonAddQuantity_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonNew.BackColor = System.Drawing.Color.White;
            this.buttonNew.FlatAppearance.BorderColor = System.Drawing.Color.MediumBlue;
            this.buttonNew.FlatAppearance.BorderSize = 2;
            this.buttonNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNew.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonNew.Image = global::ThermalSeller.Properties.Resources.New;
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(642, 634);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(196, 64);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Text = "&Novi artikal[F12]";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLoad.BackColor = System.Drawing.Color.White;
            this.buttonLoad.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonLoad.FlatAppearance.BorderSize = 2;
            this.buttonLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoad.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonLoad.Image = global::ThermalSeller.Properties.Resources.Excel_48;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(649, 18);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(189, 64);
            this.buttonLoad.TabIndex = 3;
            this.buttonLoad.Text = "&Učitaj artikle [F8]";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = false;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonChange.BackColor = System.Drawing.Color.White;
            this.buttonChange.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonChange.FlatAppearance.BorderSize = 2;
            this.buttonChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChange.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonChange.Image = global::ThermalSeller.Properties.Resources.Confirm_48;
            this.buttonChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonChange.Location = new System.Drawing.Point(223, 634);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(196, 64);
            this.buttonChange.TabIndex = 5;
            this.buttonChange.Text = "&Izmeni artikal[F10]";
            this.buttonChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonChange.UseVisualStyleBackColor = false;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDelete.BackColor = System.Drawing.Color.White;
            this.buttonDelete.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonDelete.FlatAppearance.BorderSize = 2;
            this.buttonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonDelete.Image = global::ThermalSeller.Properties.Resources.Exit_48;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(433, 634);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(196, 64);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Obriši artikal[F11]";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeleteAll.BackColor = System.Drawing.Color.White;
            this.buttonDeleteAll.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonDeleteAll.FlatAppearance.BorderSize = 2;
            this.buttonDeleteAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDeleteAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAll.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonDeleteAll.Image = global::ThermalSeller.Properties.Resources.Exit_48;
            this.buttonDeleteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteAll.Location = new System.Drawing.Point(490, 18);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(154, 64);
            this.buttonDeleteAll.TabIndex = 2;
            this.buttonDeleteAll.Text = "&Obriši bazu";
            this.buttonDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteAll.UseVisualStyleBackColor = false;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
            // 
            // ucStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDeleteAll);
            this.Controls.Add(this.gridStorage);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAddQuantity);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.groupBoxFilter1);
            this.Controls.Add(this.labelCnt);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonSale);
            this.Name = "ucStorage";
            this.Size = new System.Drawing.Size(852, 707);
            this.Resize += new System.EventHandler(this.ucStorage_Resize);
            this.groupBoxFilter1.ResumeLayout(false);
            this.groupBoxFilter1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.GroupBox groupBoxFilter1;
        private System.Windows.Forms.RadioButton radioButtonBarcode;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.RadioButton radioButtonNaziv;
        private SourceGrid.Grid gridStorage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonAddQuantity;
        private System.Windows.Forms.Button buttonSale;
        private System.Windows.Forms.RadioButton radioButtonSifra;
        private System.Windows.Forms.Button buttonDeleteAll;
    }
}
