namespace ThermalSeller
{
    partial class ucSale
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSale));
            this.gridItemsToSell = new SourceGrid.Grid();
            this.textBoxCash = new System.Windows.Forms.TextBox();
            this.labelCash = new System.Windows.Forms.Label();
            this.labelCard = new System.Windows.Forms.Label();
            this.textBoxCard = new System.Windows.Forms.TextBox();
            this.labelCheck = new System.Windows.Forms.Label();
            this.textBoxCheque = new System.Windows.Forms.TextBox();
            this.labelTotal = new System.Windows.Forms.Label();
            this.textBoxTotal = new System.Windows.Forms.TextBox();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelCnt = new System.Windows.Forms.Label();
            this.textBoxPayed = new System.Windows.Forms.TextBox();
            this.labelPayed = new System.Windows.Forms.Label();
            this.textBoxReturn = new System.Windows.Forms.TextBox();
            this.labelReturn = new System.Windows.Forms.Label();
            this.labelItems = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelDin = new System.Windows.Forms.Label();
            this.labelClient = new System.Windows.Forms.Label();
            this.buttonDiscount = new System.Windows.Forms.Button();
            this.buttonCharge = new System.Windows.Forms.Button();
            this.buttonStorno = new System.Windows.Forms.Button();
            this.clientsList = new Pos.Data.ucTextList();
            this.SuspendLayout();
            // 
            // gridItemsToSell
            // 
            this.gridItemsToSell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridItemsToSell.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridItemsToSell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridItemsToSell.DefaultHeight = 30;
            this.gridItemsToSell.EnableSort = true;
            this.gridItemsToSell.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridItemsToSell.Location = new System.Drawing.Point(14, 124);
            this.gridItemsToSell.Name = "gridItemsToSell";
            this.gridItemsToSell.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridItemsToSell.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridItemsToSell.Size = new System.Drawing.Size(826, 491);
            this.gridItemsToSell.TabIndex = 8;
            this.gridItemsToSell.TabStop = true;
            this.gridItemsToSell.ToolTipText = "";
            this.gridItemsToSell.Enter += new System.EventHandler(this.gridItemsToSell_Enter);
            // 
            // textBoxCash
            // 
            this.textBoxCash.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCash.Location = new System.Drawing.Point(17, 656);
            this.textBoxCash.Name = "textBoxCash";
            this.textBoxCash.Size = new System.Drawing.Size(191, 26);
            this.textBoxCash.TabIndex = 4;
            this.textBoxCash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCash_KeyDown);
            this.textBoxCash.Leave += new System.EventHandler(this.textBoxCash_Leave);
            // 
            // labelCash
            // 
            this.labelCash.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelCash.AutoSize = true;
            this.labelCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCash.ForeColor = System.Drawing.Color.Firebrick;
            this.labelCash.Location = new System.Drawing.Point(16, 638);
            this.labelCash.Name = "labelCash";
            this.labelCash.Size = new System.Drawing.Size(101, 16);
            this.labelCash.TabIndex = 4;
            this.labelCash.Text = "Gotovina [F9]";
            // 
            // labelCard
            // 
            this.labelCard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelCard.AutoSize = true;
            this.labelCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCard.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelCard.Location = new System.Drawing.Point(230, 637);
            this.labelCard.Name = "labelCard";
            this.labelCard.Size = new System.Drawing.Size(95, 16);
            this.labelCard.TabIndex = 6;
            this.labelCard.Text = "Kartica [F10]";
            // 
            // textBoxCard
            // 
            this.textBoxCard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCard.Location = new System.Drawing.Point(233, 656);
            this.textBoxCard.Name = "textBoxCard";
            this.textBoxCard.Size = new System.Drawing.Size(191, 26);
            this.textBoxCard.TabIndex = 5;
            this.textBoxCard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCard_KeyDown);
            this.textBoxCard.Leave += new System.EventHandler(this.textBoxCard_Leave);
            // 
            // labelCheck
            // 
            this.labelCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelCheck.AutoSize = true;
            this.labelCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCheck.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelCheck.Location = new System.Drawing.Point(443, 638);
            this.labelCheck.Name = "labelCheck";
            this.labelCheck.Size = new System.Drawing.Size(74, 16);
            this.labelCheck.TabIndex = 8;
            this.labelCheck.Text = "Ček [F11]";
            // 
            // textBoxCheque
            // 
            this.textBoxCheque.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCheque.Location = new System.Drawing.Point(446, 656);
            this.textBoxCheque.Name = "textBoxCheque";
            this.textBoxCheque.Size = new System.Drawing.Size(191, 26);
            this.textBoxCheque.TabIndex = 6;
            this.textBoxCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCheque.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCheque_KeyDown);
            this.textBoxCheque.Leave += new System.EventHandler(this.textBoxCheque_Leave);
            // 
            // labelTotal
            // 
            this.labelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotal.ForeColor = System.Drawing.Color.Firebrick;
            this.labelTotal.Location = new System.Drawing.Point(489, 14);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(100, 20);
            this.labelTotal.TabIndex = 9;
            this.labelTotal.Text = "Za naplatu:";
            // 
            // textBoxTotal
            // 
            this.textBoxTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTotal.ForeColor = System.Drawing.Color.Firebrick;
            this.textBoxTotal.Location = new System.Drawing.Point(592, 11);
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.ReadOnly = true;
            this.textBoxTotal.Size = new System.Drawing.Size(200, 26);
            this.textBoxTotal.TabIndex = 7;
            this.textBoxTotal.TabStop = false;
            this.textBoxTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearch.Location = new System.Drawing.Point(14, 78);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(257, 22);
            this.textBoxSearch.TabIndex = 1;
            this.textBoxSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxSearch_PreviewKeyDown);
            this.textBoxSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
            this.textBoxSearch.Enter += new System.EventHandler(this.textBoxSearch_Enter);
            // 
            // labelCnt
            // 
            this.labelCnt.AutoSize = true;
            this.labelCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCnt.Location = new System.Drawing.Point(12, 108);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(29, 16);
            this.labelCnt.TabIndex = 16;
            this.labelCnt.Text = "0/0";
            this.labelCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPayed
            // 
            this.textBoxPayed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPayed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPayed.ForeColor = System.Drawing.Color.Firebrick;
            this.textBoxPayed.Location = new System.Drawing.Point(592, 43);
            this.textBoxPayed.Name = "textBoxPayed";
            this.textBoxPayed.ReadOnly = true;
            this.textBoxPayed.Size = new System.Drawing.Size(200, 26);
            this.textBoxPayed.TabIndex = 8;
            this.textBoxPayed.TabStop = false;
            this.textBoxPayed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelPayed
            // 
            this.labelPayed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPayed.AutoSize = true;
            this.labelPayed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPayed.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelPayed.Location = new System.Drawing.Point(499, 46);
            this.labelPayed.Name = "labelPayed";
            this.labelPayed.Size = new System.Drawing.Size(90, 20);
            this.labelPayed.TabIndex = 17;
            this.labelPayed.Text = "Uplaćeno:";
            // 
            // textBoxReturn
            // 
            this.textBoxReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxReturn.ForeColor = System.Drawing.Color.Firebrick;
            this.textBoxReturn.Location = new System.Drawing.Point(592, 75);
            this.textBoxReturn.Name = "textBoxReturn";
            this.textBoxReturn.ReadOnly = true;
            this.textBoxReturn.Size = new System.Drawing.Size(200, 26);
            this.textBoxReturn.TabIndex = 9;
            this.textBoxReturn.TabStop = false;
            this.textBoxReturn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelReturn
            // 
            this.labelReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelReturn.AutoSize = true;
            this.labelReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReturn.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelReturn.Location = new System.Drawing.Point(504, 78);
            this.labelReturn.Name = "labelReturn";
            this.labelReturn.Size = new System.Drawing.Size(82, 20);
            this.labelReturn.TabIndex = 19;
            this.labelReturn.Text = "Povraćaj:";
            // 
            // labelItems
            // 
            this.labelItems.AutoSize = true;
            this.labelItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItems.ForeColor = System.Drawing.Color.Firebrick;
            this.labelItems.Location = new System.Drawing.Point(14, 61);
            this.labelItems.Name = "labelItems";
            this.labelItems.Size = new System.Drawing.Size(83, 16);
            this.labelItems.TabIndex = 21;
            this.labelItems.Text = "Artikal [F8]";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkGreen;
            this.label2.Location = new System.Drawing.Point(798, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 20);
            this.label2.TabIndex = 32;
            this.label2.Text = "[din]";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(798, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 20);
            this.label1.TabIndex = 31;
            this.label1.Text = "[din]";
            // 
            // labelDin
            // 
            this.labelDin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDin.AutoSize = true;
            this.labelDin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDin.ForeColor = System.Drawing.Color.Firebrick;
            this.labelDin.Location = new System.Drawing.Point(798, 14);
            this.labelDin.Name = "labelDin";
            this.labelDin.Size = new System.Drawing.Size(43, 20);
            this.labelDin.TabIndex = 30;
            this.labelDin.Text = "[din]";
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClient.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelClient.Location = new System.Drawing.Point(16, 6);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(81, 16);
            this.labelClient.TabIndex = 34;
            this.labelClient.Text = "Klijent [F7]";
            // 
            // buttonDiscount
            // 
            this.buttonDiscount.BackColor = System.Drawing.Color.White;
            this.buttonDiscount.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonDiscount.FlatAppearance.BorderSize = 2;
            this.buttonDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDiscount.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonDiscount.Image = ((System.Drawing.Image)(resources.GetObject("buttonDiscount.Image")));
            this.buttonDiscount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDiscount.Location = new System.Drawing.Point(286, 23);
            this.buttonDiscount.Name = "buttonDiscount";
            this.buttonDiscount.Size = new System.Drawing.Size(184, 32);
            this.buttonDiscount.TabIndex = 2;
            this.buttonDiscount.Text = "&Popust";
            this.buttonDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDiscount.UseVisualStyleBackColor = false;
            this.buttonDiscount.Click += new System.EventHandler(this.buttonDiscount_Click);
            // 
            // buttonCharge
            // 
            this.buttonCharge.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCharge.BackColor = System.Drawing.Color.White;
            this.buttonCharge.FlatAppearance.BorderColor = System.Drawing.Color.DarkRed;
            this.buttonCharge.FlatAppearance.BorderSize = 2;
            this.buttonCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCharge.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonCharge.Image = ((System.Drawing.Image)(resources.GetObject("buttonCharge.Image")));
            this.buttonCharge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCharge.Location = new System.Drawing.Point(668, 628);
            this.buttonCharge.Name = "buttonCharge";
            this.buttonCharge.Size = new System.Drawing.Size(172, 64);
            this.buttonCharge.TabIndex = 7;
            this.buttonCharge.Text = "Naplati [F12]";
            this.buttonCharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCharge.UseVisualStyleBackColor = false;
            this.buttonCharge.Click += new System.EventHandler(this.buttonCharge_Click);
            // 
            // buttonStorno
            // 
            this.buttonStorno.BackColor = System.Drawing.Color.White;
            this.buttonStorno.FlatAppearance.BorderColor = System.Drawing.Color.DarkRed;
            this.buttonStorno.FlatAppearance.BorderSize = 2;
            this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStorno.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonStorno.Image = global::ThermalSeller.Properties.Resources.Cancel;
            this.buttonStorno.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStorno.Location = new System.Drawing.Point(286, 68);
            this.buttonStorno.Name = "buttonStorno";
            this.buttonStorno.Size = new System.Drawing.Size(184, 32);
            this.buttonStorno.TabIndex = 3;
            this.buttonStorno.Text = "&Storno";
            this.buttonStorno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonStorno.UseVisualStyleBackColor = false;
            this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
            // 
            // clientsList
            // 
            this.clientsList.Location = new System.Drawing.Point(16, 23);
            this.clientsList.Name = "clientsList";
            this.clientsList.Size = new System.Drawing.Size(255, 20);
            this.clientsList.TabIndex = 0;
            this.clientsList.Leave += new System.EventHandler(this.clientsList_Leave);
            // 
            // ucSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientsList);
            this.Controls.Add(this.buttonStorno);
            this.Controls.Add(this.buttonDiscount);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDin);
            this.Controls.Add(this.labelItems);
            this.Controls.Add(this.textBoxReturn);
            this.Controls.Add(this.labelReturn);
            this.Controls.Add(this.textBoxPayed);
            this.Controls.Add(this.labelPayed);
            this.Controls.Add(this.labelCnt);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.textBoxTotal);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.labelCheck);
            this.Controls.Add(this.textBoxCheque);
            this.Controls.Add(this.labelCard);
            this.Controls.Add(this.textBoxCard);
            this.Controls.Add(this.labelCash);
            this.Controls.Add(this.textBoxCash);
            this.Controls.Add(this.buttonCharge);
            this.Controls.Add(this.gridItemsToSell);
            this.Name = "ucSale";
            this.Size = new System.Drawing.Size(852, 707);
            this.Resize += new System.EventHandler(this.ucSale_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SourceGrid.Grid gridItemsToSell;
        private System.Windows.Forms.Button buttonCharge;
        private System.Windows.Forms.TextBox textBoxCash;
        private System.Windows.Forms.Label labelCash;
        private System.Windows.Forms.Label labelCard;
        private System.Windows.Forms.TextBox textBoxCard;
        private System.Windows.Forms.Label labelCheck;
        private System.Windows.Forms.TextBox textBoxCheque;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.TextBox textBoxTotal;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.TextBox textBoxPayed;
        private System.Windows.Forms.Label labelPayed;
        private System.Windows.Forms.TextBox textBoxReturn;
        private System.Windows.Forms.Label labelReturn;
        private System.Windows.Forms.Label labelItems;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelDin;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Button buttonDiscount;
        private System.Windows.Forms.Button buttonStorno;
        private Pos.Data.ucTextList clientsList;
    }
}
