namespace ThermalSeller
{
    partial class ucSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSettings));
            this.comboBoxPrinter_baud = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxPrinter_port = new System.Windows.Forms.ComboBox();
            this.labelComPort = new System.Windows.Forms.Label();
            this.groupBoxPriner = new System.Windows.Forms.GroupBox();
            this.labelPrinterName = new System.Windows.Forms.Label();
            this.comboBoxPrinterName = new System.Windows.Forms.ComboBox();
            this.buttonSerialCheck = new System.Windows.Forms.Button();
            this.groupBoxVAT = new System.Windows.Forms.GroupBox();
            this.gridVats = new SourceGrid.Grid();
            this.groupBoxSale = new System.Windows.Forms.GroupBox();
            this.checkBoxbarcodeMode = new System.Windows.Forms.CheckBox();
            this.labelBrstolova = new System.Windows.Forms.Label();
            this.numTableCount = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRestaurant = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayItem = new System.Windows.Forms.CheckBox();
            this.checkBoxClientAutoDiscount = new System.Windows.Forms.CheckBox();
            this.checkBoxDiscountEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxNegative = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.buttonBackUp = new System.Windows.Forms.Button();
            this.buttonLoadItems = new System.Windows.Forms.Button();
            this.groupBoxBackUp = new System.Windows.Forms.GroupBox();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxLicense = new System.Windows.Forms.GroupBox();
            this.buttonNewLicense = new System.Windows.Forms.Button();
            this.gridLicence = new SourceGrid.Grid();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.openFilebackUp = new System.Windows.Forms.OpenFileDialog();
            this.checkBoxEnableStorno = new System.Windows.Forms.CheckBox();
            this.groupBoxPriner.SuspendLayout();
            this.groupBoxVAT.SuspendLayout();
            this.groupBoxSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTableCount)).BeginInit();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxBackUp.SuspendLayout();
            this.groupBoxLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxPrinter_baud
            // 
            this.comboBoxPrinter_baud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPrinter_baud.FormattingEnabled = true;
            this.comboBoxPrinter_baud.Location = new System.Drawing.Point(25, 129);
            this.comboBoxPrinter_baud.Name = "comboBoxPrinter_baud";
            this.comboBoxPrinter_baud.Size = new System.Drawing.Size(257, 21);
            this.comboBoxPrinter_baud.TabIndex = 1;
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBaudRate.ForeColor = System.Drawing.Color.Firebrick;
            this.labelBaudRate.Location = new System.Drawing.Point(25, 115);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(120, 13);
            this.labelBaudRate.TabIndex = 9;
            this.labelBaudRate.Text = "Brzina komunikacije";
            // 
            // comboBoxPrinter_port
            // 
            this.comboBoxPrinter_port.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPrinter_port.FormattingEnabled = true;
            this.comboBoxPrinter_port.Location = new System.Drawing.Point(25, 80);
            this.comboBoxPrinter_port.Name = "comboBoxPrinter_port";
            this.comboBoxPrinter_port.Size = new System.Drawing.Size(257, 21);
            this.comboBoxPrinter_port.TabIndex = 0;
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComPort.ForeColor = System.Drawing.Color.Firebrick;
            this.labelComPort.Location = new System.Drawing.Point(24, 66);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(60, 13);
            this.labelComPort.TabIndex = 0;
            this.labelComPort.Text = "COM port";
            // 
            // groupBoxPriner
            // 
            this.groupBoxPriner.Controls.Add(this.labelPrinterName);
            this.groupBoxPriner.Controls.Add(this.comboBoxPrinterName);
            this.groupBoxPriner.Controls.Add(this.comboBoxPrinter_baud);
            this.groupBoxPriner.Controls.Add(this.labelComPort);
            this.groupBoxPriner.Controls.Add(this.labelBaudRate);
            this.groupBoxPriner.Controls.Add(this.comboBoxPrinter_port);
            this.groupBoxPriner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPriner.Location = new System.Drawing.Point(20, 21);
            this.groupBoxPriner.Name = "groupBoxPriner";
            this.groupBoxPriner.Size = new System.Drawing.Size(378, 160);
            this.groupBoxPriner.TabIndex = 0;
            this.groupBoxPriner.TabStop = false;
            this.groupBoxPriner.Text = "Fiskalni štampač";
            // 
            // labelPrinterName
            // 
            this.labelPrinterName.AutoSize = true;
            this.labelPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrinterName.ForeColor = System.Drawing.Color.Firebrick;
            this.labelPrinterName.Location = new System.Drawing.Point(25, 20);
            this.labelPrinterName.Name = "labelPrinterName";
            this.labelPrinterName.Size = new System.Drawing.Size(127, 13);
            this.labelPrinterName.TabIndex = 11;
            this.labelPrinterName.Text = "Tip fiskalnog uređaja";
            // 
            // comboBoxPrinterName
            // 
            this.comboBoxPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPrinterName.FormattingEnabled = true;
            this.comboBoxPrinterName.Location = new System.Drawing.Point(26, 34);
            this.comboBoxPrinterName.Name = "comboBoxPrinterName";
            this.comboBoxPrinterName.Size = new System.Drawing.Size(257, 21);
            this.comboBoxPrinterName.TabIndex = 10;
            // 
            // buttonSerialCheck
            // 
            this.buttonSerialCheck.BackColor = System.Drawing.Color.White;
            this.buttonSerialCheck.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.buttonSerialCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSerialCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSerialCheck.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonSerialCheck.Image = ((System.Drawing.Image)(resources.GetObject("buttonSerialCheck.Image")));
            this.buttonSerialCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSerialCheck.Location = new System.Drawing.Point(86, 384);
            this.buttonSerialCheck.Name = "buttonSerialCheck";
            this.buttonSerialCheck.Size = new System.Drawing.Size(250, 71);
            this.buttonSerialCheck.TabIndex = 2;
            this.buttonSerialCheck.Text = "&Sačuvaj [F8]";
            this.buttonSerialCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSerialCheck.UseVisualStyleBackColor = false;
            this.buttonSerialCheck.Click += new System.EventHandler(this.buttonSerialCheck_Click);
            // 
            // groupBoxVAT
            // 
            this.groupBoxVAT.Controls.Add(this.gridVats);
            this.groupBoxVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxVAT.Location = new System.Drawing.Point(425, 3);
            this.groupBoxVAT.Name = "groupBoxVAT";
            this.groupBoxVAT.Size = new System.Drawing.Size(419, 245);
            this.groupBoxVAT.TabIndex = 1;
            this.groupBoxVAT.TabStop = false;
            this.groupBoxVAT.Text = "Tabela poreskih stopa [F8]";
            // 
            // gridVats
            // 
            this.gridVats.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridVats.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridVats.EnableSort = true;
            this.gridVats.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridVats.Location = new System.Drawing.Point(16, 24);
            this.gridVats.Name = "gridVats";
            this.gridVats.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridVats.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridVats.Size = new System.Drawing.Size(388, 204);
            this.gridVats.TabIndex = 2;
            this.gridVats.TabStop = true;
            this.gridVats.ToolTipText = "";
            // 
            // groupBoxSale
            // 
            this.groupBoxSale.Controls.Add(this.checkBoxEnableStorno);
            this.groupBoxSale.Controls.Add(this.checkBoxbarcodeMode);
            this.groupBoxSale.Controls.Add(this.labelBrstolova);
            this.groupBoxSale.Controls.Add(this.numTableCount);
            this.groupBoxSale.Controls.Add(this.checkBoxRestaurant);
            this.groupBoxSale.Controls.Add(this.checkBoxDisplayItem);
            this.groupBoxSale.Controls.Add(this.checkBoxClientAutoDiscount);
            this.groupBoxSale.Controls.Add(this.checkBoxDiscountEnable);
            this.groupBoxSale.Controls.Add(this.checkBoxNegative);
            this.groupBoxSale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSale.Location = new System.Drawing.Point(20, 182);
            this.groupBoxSale.Name = "groupBoxSale";
            this.groupBoxSale.Size = new System.Drawing.Size(378, 186);
            this.groupBoxSale.TabIndex = 1;
            this.groupBoxSale.TabStop = false;
            this.groupBoxSale.Text = "Prodaja";
            // 
            // checkBoxbarcodeMode
            // 
            this.checkBoxbarcodeMode.AutoSize = true;
            this.checkBoxbarcodeMode.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxbarcodeMode.Location = new System.Drawing.Point(25, 154);
            this.checkBoxbarcodeMode.Name = "checkBoxbarcodeMode";
            this.checkBoxbarcodeMode.Size = new System.Drawing.Size(179, 20);
            this.checkBoxbarcodeMode.TabIndex = 7;
            this.checkBoxbarcodeMode.Text = "Koristi težinski barkod";
            this.checkBoxbarcodeMode.UseVisualStyleBackColor = true;
            // 
            // labelBrstolova
            // 
            this.labelBrstolova.AutoSize = true;
            this.labelBrstolova.ForeColor = System.Drawing.Color.Navy;
            this.labelBrstolova.Location = new System.Drawing.Point(189, 133);
            this.labelBrstolova.Name = "labelBrstolova";
            this.labelBrstolova.Size = new System.Drawing.Size(80, 16);
            this.labelBrstolova.TabIndex = 6;
            this.labelBrstolova.Text = "Br.Stolova";
            // 
            // numTableCount
            // 
            this.numTableCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numTableCount.Location = new System.Drawing.Point(275, 129);
            this.numTableCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTableCount.Name = "numTableCount";
            this.numTableCount.Size = new System.Drawing.Size(94, 20);
            this.numTableCount.TabIndex = 5;
            this.numTableCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTableCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxRestaurant
            // 
            this.checkBoxRestaurant.AutoSize = true;
            this.checkBoxRestaurant.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxRestaurant.Location = new System.Drawing.Point(25, 132);
            this.checkBoxRestaurant.Name = "checkBoxRestaurant";
            this.checkBoxRestaurant.Size = new System.Drawing.Size(144, 20);
            this.checkBoxRestaurant.TabIndex = 4;
            this.checkBoxRestaurant.Text = "Restoranski mod";
            this.checkBoxRestaurant.UseVisualStyleBackColor = true;
            this.checkBoxRestaurant.CheckedChanged += new System.EventHandler(this.checkBoxRestaurant_CheckedChanged);
            // 
            // checkBoxDisplayItem
            // 
            this.checkBoxDisplayItem.AutoSize = true;
            this.checkBoxDisplayItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxDisplayItem.Location = new System.Drawing.Point(25, 110);
            this.checkBoxDisplayItem.Name = "checkBoxDisplayItem";
            this.checkBoxDisplayItem.Size = new System.Drawing.Size(201, 20);
            this.checkBoxDisplayItem.TabIndex = 3;
            this.checkBoxDisplayItem.Text = "Prikaži artikal na displeju";
            this.checkBoxDisplayItem.UseVisualStyleBackColor = true;
            // 
            // checkBoxClientAutoDiscount
            // 
            this.checkBoxClientAutoDiscount.AutoSize = true;
            this.checkBoxClientAutoDiscount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxClientAutoDiscount.Location = new System.Drawing.Point(25, 88);
            this.checkBoxClientAutoDiscount.Name = "checkBoxClientAutoDiscount";
            this.checkBoxClientAutoDiscount.Size = new System.Drawing.Size(224, 20);
            this.checkBoxClientAutoDiscount.TabIndex = 2;
            this.checkBoxClientAutoDiscount.Text = "Automatski popust klijentima";
            this.checkBoxClientAutoDiscount.UseVisualStyleBackColor = true;
            // 
            // checkBoxDiscountEnable
            // 
            this.checkBoxDiscountEnable.AutoSize = true;
            this.checkBoxDiscountEnable.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxDiscountEnable.Location = new System.Drawing.Point(25, 46);
            this.checkBoxDiscountEnable.Name = "checkBoxDiscountEnable";
            this.checkBoxDiscountEnable.Size = new System.Drawing.Size(199, 20);
            this.checkBoxDiscountEnable.TabIndex = 1;
            this.checkBoxDiscountEnable.Text = "Dozvoli davanje popusta";
            this.checkBoxDiscountEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxNegative
            // 
            this.checkBoxNegative.AutoSize = true;
            this.checkBoxNegative.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxNegative.Location = new System.Drawing.Point(25, 24);
            this.checkBoxNegative.Name = "checkBoxNegative";
            this.checkBoxNegative.Size = new System.Drawing.Size(207, 20);
            this.checkBoxNegative.TabIndex = 0;
            this.checkBoxNegative.Text = "Dozvoli negativnu količinu";
            this.checkBoxNegative.UseVisualStyleBackColor = true;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.groupBoxPriner);
            this.groupBoxSettings.Controls.Add(this.groupBoxSale);
            this.groupBoxSettings.Controls.Add(this.buttonSerialCheck);
            this.groupBoxSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(416, 469);
            this.groupBoxSettings.TabIndex = 0;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Podešavanja [F7]";
            // 
            // buttonBackUp
            // 
            this.buttonBackUp.BackColor = System.Drawing.Color.White;
            this.buttonBackUp.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.buttonBackUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackUp.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonBackUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackUp.Image")));
            this.buttonBackUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBackUp.Location = new System.Drawing.Point(86, 31);
            this.buttonBackUp.Name = "buttonBackUp";
            this.buttonBackUp.Size = new System.Drawing.Size(250, 71);
            this.buttonBackUp.TabIndex = 0;
            this.buttonBackUp.Text = "&Napravi Backup";
            this.buttonBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBackUp.UseVisualStyleBackColor = false;
            this.buttonBackUp.Click += new System.EventHandler(this.buttonBackUp_Click);
            // 
            // buttonLoadItems
            // 
            this.buttonLoadItems.BackColor = System.Drawing.Color.White;
            this.buttonLoadItems.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonLoadItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLoadItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadItems.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonLoadItems.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadItems.Image")));
            this.buttonLoadItems.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoadItems.Location = new System.Drawing.Point(86, 139);
            this.buttonLoadItems.Name = "buttonLoadItems";
            this.buttonLoadItems.Size = new System.Drawing.Size(250, 71);
            this.buttonLoadItems.TabIndex = 1;
            this.buttonLoadItems.Text = "&Učitaj Backup";
            this.buttonLoadItems.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoadItems.UseVisualStyleBackColor = false;
            this.buttonLoadItems.Click += new System.EventHandler(this.buttonLoadItems_Click);
            // 
            // groupBoxBackUp
            // 
            this.groupBoxBackUp.Controls.Add(this.buttonBackUp);
            this.groupBoxBackUp.Controls.Add(this.buttonLoadItems);
            this.groupBoxBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxBackUp.Location = new System.Drawing.Point(3, 478);
            this.groupBoxBackUp.Name = "groupBoxBackUp";
            this.groupBoxBackUp.Size = new System.Drawing.Size(416, 224);
            this.groupBoxBackUp.TabIndex = 2;
            this.groupBoxBackUp.TabStop = false;
            this.groupBoxBackUp.Text = "Backup [F9]";
            // 
            // groupBoxLicense
            // 
            this.groupBoxLicense.Controls.Add(this.buttonNewLicense);
            this.groupBoxLicense.Controls.Add(this.gridLicence);
            this.groupBoxLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLicense.Location = new System.Drawing.Point(425, 254);
            this.groupBoxLicense.Name = "groupBoxLicense";
            this.groupBoxLicense.Size = new System.Drawing.Size(419, 448);
            this.groupBoxLicense.TabIndex = 3;
            this.groupBoxLicense.TabStop = false;
            this.groupBoxLicense.Text = "Licenca [F10]";
            // 
            // buttonNewLicense
            // 
            this.buttonNewLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewLicense.BackColor = System.Drawing.Color.White;
            this.buttonNewLicense.FlatAppearance.BorderColor = System.Drawing.Color.Orange;
            this.buttonNewLicense.FlatAppearance.BorderSize = 2;
            this.buttonNewLicense.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonNewLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewLicense.ForeColor = System.Drawing.Color.Orange;
            this.buttonNewLicense.Image = global::ThermalSeller.Properties.Resources.Login_48;
            this.buttonNewLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewLicense.Location = new System.Drawing.Point(101, 370);
            this.buttonNewLicense.Name = "buttonNewLicense";
            this.buttonNewLicense.Size = new System.Drawing.Size(229, 64);
            this.buttonNewLicense.TabIndex = 1;
            this.buttonNewLicense.Text = "Nova &licenca";
            this.buttonNewLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewLicense.UseVisualStyleBackColor = false;
            this.buttonNewLicense.Click += new System.EventHandler(this.buttonNewLicense_Click);
            // 
            // gridLicence
            // 
            this.gridLicence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridLicence.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridLicence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridLicence.DefaultHeight = 25;
            this.gridLicence.EnableSort = true;
            this.gridLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridLicence.Location = new System.Drawing.Point(16, 41);
            this.gridLicence.Name = "gridLicence";
            this.gridLicence.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridLicence.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridLicence.Size = new System.Drawing.Size(388, 313);
            this.gridLicence.TabIndex = 0;
            this.gridLicence.TabStop = true;
            this.gridLicence.ToolTipText = "";
            // 
            // openFile
            // 
            this.openFile.DefaultExt = "xml";
            this.openFile.FileName = "ThermalKey";
            this.openFile.Filter = "Xml files(*.xml)|*.xml";
            this.openFile.Title = "Učitaj fajl sa licencom...";
            // 
            // openFilebackUp
            // 
            this.openFilebackUp.DefaultExt = "7z";
            this.openFilebackUp.Filter = "Backup files(*.7z)|*.7z";
            this.openFilebackUp.Title = "Učitaj backup...";
            // 
            // checkBoxEnableStorno
            // 
            this.checkBoxEnableStorno.AutoSize = true;
            this.checkBoxEnableStorno.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBoxEnableStorno.Location = new System.Drawing.Point(25, 67);
            this.checkBoxEnableStorno.Name = "checkBoxEnableStorno";
            this.checkBoxEnableStorno.Size = new System.Drawing.Size(156, 20);
            this.checkBoxEnableStorno.TabIndex = 8;
            this.checkBoxEnableStorno.Text = "Dozvoli storniranje";
            this.checkBoxEnableStorno.UseVisualStyleBackColor = true;
            // 
            // ucSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLicense);
            this.Controls.Add(this.groupBoxBackUp);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxVAT);
            this.Name = "ucSettings";
            this.Size = new System.Drawing.Size(852, 707);
            this.groupBoxPriner.ResumeLayout(false);
            this.groupBoxPriner.PerformLayout();
            this.groupBoxVAT.ResumeLayout(false);
            this.groupBoxSale.ResumeLayout(false);
            this.groupBoxSale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTableCount)).EndInit();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxBackUp.ResumeLayout(false);
            this.groupBoxLicense.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboBoxPrinter_baud;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.ComboBox comboBoxPrinter_port;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.Button buttonSerialCheck;
        private System.Windows.Forms.GroupBox groupBoxPriner;
        private System.Windows.Forms.GroupBox groupBoxVAT;
        private SourceGrid.Grid gridVats;
        private System.Windows.Forms.GroupBox groupBoxSale;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.CheckBox checkBoxNegative;
        private System.Windows.Forms.Button buttonBackUp;
        private System.Windows.Forms.Button buttonLoadItems;
        private System.Windows.Forms.GroupBox groupBoxBackUp;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.CheckBox checkBoxDiscountEnable;
        private System.Windows.Forms.CheckBox checkBoxClientAutoDiscount;
        private System.Windows.Forms.GroupBox groupBoxLicense;
        private SourceGrid.Grid gridLicence;
        private System.Windows.Forms.Button buttonNewLicense;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.OpenFileDialog openFilebackUp;
        private System.Windows.Forms.CheckBox checkBoxDisplayItem;
        private System.Windows.Forms.CheckBox checkBoxRestaurant;
        private System.Windows.Forms.Label labelPrinterName;
        private System.Windows.Forms.ComboBox comboBoxPrinterName;
        private System.Windows.Forms.Label labelBrstolova;
        private System.Windows.Forms.NumericUpDown numTableCount;
        private System.Windows.Forms.CheckBox checkBoxbarcodeMode;
        private System.Windows.Forms.CheckBox checkBoxEnableStorno;
    }
}
