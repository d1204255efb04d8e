namespace ThermalSeller
{
    partial class ucUsers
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
            this.gridUsers = new SourceGrid.Grid();
            this.groupBoxFilter1 = new System.Windows.Forms.GroupBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.rbUserName = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.rbType = new System.Windows.Forms.RadioButton();
            this.labelCnt = new System.Windows.Forms.Label();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonPass = new System.Windows.Forms.Button();
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBoxFilter1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridUsers
            // 
            this.gridUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridUsers.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridUsers.EnableSort = true;
            this.gridUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridUsers.Location = new System.Drawing.Point(13, 100);
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridUsers.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridUsers.Size = new System.Drawing.Size(824, 522);
            this.gridUsers.TabIndex = 19;
            this.gridUsers.TabStop = true;
            this.gridUsers.ToolTipText = "";
            this.gridUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridUsers_MouseDoubleClick);
            // 
            // groupBoxFilter1
            // 
            this.groupBoxFilter1.Controls.Add(this.checkBoxActive);
            this.groupBoxFilter1.Controls.Add(this.rbUserName);
            this.groupBoxFilter1.Controls.Add(this.buttonClear);
            this.groupBoxFilter1.Controls.Add(this.rbName);
            this.groupBoxFilter1.Controls.Add(this.textBoxSearch);
            this.groupBoxFilter1.Controls.Add(this.rbType);
            this.groupBoxFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilter1.Location = new System.Drawing.Point(13, 5);
            this.groupBoxFilter1.Name = "groupBoxFilter1";
            this.groupBoxFilter1.Size = new System.Drawing.Size(559, 75);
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
            this.checkBoxActive.Location = new System.Drawing.Point(352, 26);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(65, 17);
            this.checkBoxActive.TabIndex = 4;
            this.checkBoxActive.Text = "Aktivni";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // rbUserName
            // 
            this.rbUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUserName.Location = new System.Drawing.Point(151, 46);
            this.rbUserName.Name = "rbUserName";
            this.rbUserName.Size = new System.Drawing.Size(116, 19);
            this.rbUserName.TabIndex = 2;
            this.rbUserName.Text = "Korisničko ime";
            this.rbUserName.UseVisualStyleBackColor = true;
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
            this.buttonClear.Location = new System.Drawing.Point(441, 22);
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
            this.rbName.Size = new System.Drawing.Size(100, 17);
            this.rbName.TabIndex = 1;
            this.rbName.TabStop = true;
            this.rbName.Text = "Ime korisnika";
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
            // rbType
            // 
            this.rbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbType.Location = new System.Drawing.Point(293, 46);
            this.rbType.Name = "rbType";
            this.rbType.Size = new System.Drawing.Size(43, 19);
            this.rbType.TabIndex = 3;
            this.rbType.Text = "Tip";
            this.rbType.UseVisualStyleBackColor = true;
            // 
            // labelCnt
            // 
            this.labelCnt.AutoSize = true;
            this.labelCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCnt.Location = new System.Drawing.Point(11, 84);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(29, 16);
            this.labelCnt.TabIndex = 22;
            this.labelCnt.Text = "0/0";
            this.labelCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.buttonNew.Location = new System.Drawing.Point(612, 633);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(225, 64);
            this.buttonNew.TabIndex = 3;
            this.buttonNew.Text = "&Novi korisnik [F10]";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonPass
            // 
            this.buttonPass.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonPass.BackColor = System.Drawing.Color.White;
            this.buttonPass.FlatAppearance.BorderColor = System.Drawing.Color.Orange;
            this.buttonPass.FlatAppearance.BorderSize = 2;
            this.buttonPass.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonPass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPass.ForeColor = System.Drawing.Color.Orange;
            this.buttonPass.Image = global::ThermalSeller.Properties.Resources.Login_48;
            this.buttonPass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPass.Location = new System.Drawing.Point(318, 633);
            this.buttonPass.Name = "buttonPass";
            this.buttonPass.Size = new System.Drawing.Size(225, 64);
            this.buttonPass.TabIndex = 2;
            this.buttonPass.Text = "&Promena lozinke [F9]";
            this.buttonPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPass.UseVisualStyleBackColor = false;
            this.buttonPass.Click += new System.EventHandler(this.buttonPass_Click);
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
            this.buttonChange.Location = new System.Drawing.Point(14, 633);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(225, 64);
            this.buttonChange.TabIndex = 1;
            this.buttonChange.Text = "&Izmeni korisnika[F8]";
            this.buttonChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonChange.UseVisualStyleBackColor = false;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // ucUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridUsers);
            this.Controls.Add(this.groupBoxFilter1);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonPass);
            this.Controls.Add(this.labelCnt);
            this.Controls.Add(this.buttonChange);
            this.Name = "ucUsers";
            this.Size = new System.Drawing.Size(852, 707);
            this.Resize += new System.EventHandler(this.ucUsers_Resize);
            this.groupBoxFilter1.ResumeLayout(false);
            this.groupBoxFilter1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SourceGrid.Grid gridUsers;
        private System.Windows.Forms.GroupBox groupBoxFilter1;
        private System.Windows.Forms.RadioButton rbUserName;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.RadioButton rbName;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.RadioButton rbType;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonPass;
        private System.Windows.Forms.CheckBox checkBoxActive;
    }
}
