namespace ThermalSeller
{
    partial class FmTables
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmTables));
            this.gridTables = new SourceGrid.Grid();
            this.labelCnt = new System.Windows.Forms.Label();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.labelTable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // gridTables
            // 
            this.gridTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridTables.EnableSort = true;
            this.gridTables.Location = new System.Drawing.Point(1, 33);
            this.gridTables.Name = "gridTables";
            this.gridTables.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridTables.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridTables.Size = new System.Drawing.Size(613, 374);
            this.gridTables.TabIndex = 2;
            this.gridTables.TabStop = true;
            this.gridTables.ToolTipText = "";
            this.gridTables.Enter += new System.EventHandler(this.gridTables_Enter);
            this.gridTables.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridTables_MouseDoubleClick);
            // 
            // labelCnt
            // 
            this.labelCnt.AutoSize = true;
            this.labelCnt.Location = new System.Drawing.Point(2, 18);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(24, 13);
            this.labelCnt.TabIndex = 53;
            this.labelCnt.Text = "0/0";
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.White;
            this.buttonExit.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonExit.Image = global::ThermalSeller.Properties.Resources.Exit_48;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(90, 418);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(178, 52);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Izlaz [F1]";
            this.buttonExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNext.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonNext.Image = global::ThermalSeller.Properties.Resources.Confirm_48;
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNext.Location = new System.Drawing.Point(346, 418);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(180, 52);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Prijava [F5]";
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.AcceptsReturn = true;
            this.textBoxFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFilter.Location = new System.Drawing.Point(133, 5);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(135, 26);
            this.textBoxFilter.TabIndex = 54;
            this.textBoxFilter.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxFilter_PreviewKeyDown);
            // 
            // labelTable
            // 
            this.labelTable.AutoSize = true;
            this.labelTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTable.ForeColor = System.Drawing.Color.Navy;
            this.labelTable.Location = new System.Drawing.Point(87, 11);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(40, 15);
            this.labelTable.TabIndex = 55;
            this.labelTable.Text = "Sto #";
            // 
            // FmTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.labelTable);
            this.Controls.Add(this.textBoxFilter);
            this.Controls.Add(this.labelCnt);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.gridTables);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stolovi";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SourceGrid.Grid gridTables;
        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Label labelTable;
        private Pos.Data.GridHeader tableHeader;
    }
}
