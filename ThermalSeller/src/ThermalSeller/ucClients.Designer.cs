namespace ThermalSeller
{
    partial class ucClients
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
            this.labelCnt = new System.Windows.Forms.Label();
            this.groupBoxFilter1 = new System.Windows.Forms.GroupBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.rbContactID = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.rbPIB = new System.Windows.Forms.RadioButton();
            this.gridClients = new SourceGrid.Grid();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonChange = new System.Windows.Forms.Button();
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
            this.labelCnt.TabIndex = 17;
            this.labelCnt.Text = "0/0";
            this.labelCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxFilter1
            // 
            this.groupBoxFilter1.Controls.Add(this.checkBoxActive);
            this.groupBoxFilter1.Controls.Add(this.rbContactID);
            this.groupBoxFilter1.Controls.Add(this.buttonClear);
            this.groupBoxFilter1.Controls.Add(this.rbName);
            this.groupBoxFilter1.Controls.Add(this.textBoxSearch);
            this.groupBoxFilter1.Controls.Add(this.rbPIB);
            this.groupBoxFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilter1.Location = new System.Drawing.Point(14, 7);
            this.groupBoxFilter1.Name = "groupBoxFilter1";
            this.groupBoxFilter1.Size = new System.Drawing.Size(573, 75);
            this.groupBoxFilter1.TabIndex = 0;
            this.groupBoxFilter1.TabStop = false;
            this.groupBoxFilter1.Text = "Pretraga [F7]";
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Checked = true;
            this.checkBoxActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxActive.Location = new System.Drawing.Point(358, 26);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(65, 17);
            this.checkBoxActive.TabIndex = 4;
            this.checkBoxActive.Text = "Aktivni";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // rbContactID
            // 
            this.rbContactID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbContactID.Location = new System.Drawing.Point(236, 46);
            this.rbContactID.Name = "rbContactID";
            this.rbContactID.Size = new System.Drawing.Size(97, 19);
            this.rbContactID.TabIndex = 3;
            this.rbContactID.Text = "Broj ugovora";
            this.rbContactID.UseVisualStyleBackColor = true;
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
            this.buttonClear.Location = new System.Drawing.Point(451, 22);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(103, 36);
            this.buttonClear.TabIndex = 5;
            this.buttonClear.Text = "&Osveži";
            this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // rbName
            // 
            this.rbName.AutoSize = true;
            this.rbName.Checked = true;
            this.rbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbName.Location = new System.Drawing.Point(21, 47);
            this.rbName.Name = "rbName";
            this.rbName.Size = new System.Drawing.Size(102, 17);
            this.rbName.TabIndex = 1;
            this.rbName.TabStop = true;
            this.rbName.Text = "Naziv klijenta";
            this.rbName.UseVisualStyleBackColor = true;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearch.Location = new System.Drawing.Point(21, 22);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(315, 22);
            this.textBoxSearch.TabIndex = 0;
            this.textBoxSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxSearch_PreviewKeyDown);
            // 
            // rbPIB
            // 
            this.rbPIB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPIB.Location = new System.Drawing.Point(154, 46);
            this.rbPIB.Name = "rbPIB";
            this.rbPIB.Size = new System.Drawing.Size(63, 19);
            this.rbPIB.TabIndex = 2;
            this.rbPIB.Text = "PIB";
            this.rbPIB.UseVisualStyleBackColor = true;
            // 
            // gridClients
            // 
            this.gridClients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridClients.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridClients.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridClients.EnableSort = true;
            this.gridClients.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridClients.Location = new System.Drawing.Point(14, 102);
            this.gridClients.Name = "gridClients";
            this.gridClients.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridClients.SelectionMode = SourceGrid.GridSelectionMode.Column;
            this.gridClients.Size = new System.Drawing.Size(824, 522);
            this.gridClients.TabIndex = 2;
            this.gridClients.TabStop = true;
            this.gridClients.ToolTipText = "";
            this.gridClients.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridClients_MouseDoubleClick);
            this.gridClients.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridClients_MouseClick);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNew.BackColor = System.Drawing.Color.White;
            this.buttonNew.FlatAppearance.BorderColor = System.Drawing.Color.MediumBlue;
            this.buttonNew.FlatAppearance.BorderSize = 2;
            this.buttonNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNew.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonNew.Image = global::ThermalSeller.Properties.Resources.New;
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(15, 635);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(204, 64);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "&Novi klijent [F8]";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChange.BackColor = System.Drawing.Color.White;
            this.buttonChange.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonChange.FlatAppearance.BorderSize = 2;
            this.buttonChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChange.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonChange.Image = global::ThermalSeller.Properties.Resources.Confirm_48;
            this.buttonChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonChange.Location = new System.Drawing.Point(634, 635);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(204, 64);
            this.buttonChange.TabIndex = 2;
            this.buttonChange.Text = "&Izmeni klijenta [F9]";
            this.buttonChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonChange.UseVisualStyleBackColor = false;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // ucClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridClients);
            this.Controls.Add(this.groupBoxFilter1);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.labelCnt);
            this.Controls.Add(this.buttonChange);
            this.Name = "ucClients";
            this.Size = new System.Drawing.Size(852, 707);
            this.Resize += new System.EventHandler(this.ucClients_Resize);
            this.groupBoxFilter1.ResumeLayout(false);
            this.groupBoxFilter1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.GroupBox groupBoxFilter1;
        private System.Windows.Forms.RadioButton rbName;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.RadioButton rbPIB;
        private SourceGrid.Grid gridClients;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.RadioButton rbContactID;
        private System.Windows.Forms.CheckBox checkBoxActive;
    }
}
