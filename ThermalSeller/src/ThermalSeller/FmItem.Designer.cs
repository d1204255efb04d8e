namespace ThermalSeller
{
    partial class FmItem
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelPlu = new System.Windows.Forms.Label();
            this.textBoxPlu = new System.Windows.Forms.TextBox();
            this.labelBarcode = new System.Windows.Forms.Label();
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelPrice = new System.Windows.Forms.Label();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.labelVat = new System.Windows.Forms.Label();
            this.textBoxVat = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelPlu.Location = new System.Drawing.Point(12, 15);
            this.labelPlu.Name = "labelPlu";
            this.labelPlu.Size = new System.Drawing.Size(130, 20);
            this.labelPlu.Text = "Šifra:";
            this.textBoxPlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPlu.Location = new System.Drawing.Point(148, 12);
            this.textBoxPlu.Name = "textBoxPlu";
            this.textBoxPlu.Size = new System.Drawing.Size(220, 26);
            this.textBoxPlu.TabIndex = 0;
            this.textBoxPlu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelBarcode.Location = new System.Drawing.Point(12, 50);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(130, 20);
            this.labelBarcode.Text = "Barkod:";
            this.textBoxBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxBarcode.Location = new System.Drawing.Point(148, 47);
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(220, 26);
            this.textBoxBarcode.TabIndex = 1;
            this.textBoxBarcode.MaxLength = Pos.Data.cItem.MAX_BARCODE;
            this.labelName.Location = new System.Drawing.Point(12, 85);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(130, 20);
            this.labelName.Text = "Naziv:";
            this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxName.Location = new System.Drawing.Point(148, 82);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(220, 26);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.MaxLength = Pos.Data.cItem.MAX_NAME;
            this.labelPrice.Location = new System.Drawing.Point(12, 120);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(130, 20);
            this.labelPrice.Text = "Cena [din]:";
            this.textBoxPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPrice.Location = new System.Drawing.Point(148, 117);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(220, 26);
            this.textBoxPrice.TabIndex = 3;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelVat.Location = new System.Drawing.Point(12, 155);
            this.labelVat.Name = "labelVat";
            this.labelVat.Size = new System.Drawing.Size(130, 20);
            this.labelVat.Text = "Poreska stopa:";
            this.textBoxVat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxVat.Location = new System.Drawing.Point(148, 152);
            this.textBoxVat.Name = "textBoxVat";
            this.textBoxVat.Size = new System.Drawing.Size(220, 26);
            this.textBoxVat.TabIndex = 4;
            this.textBoxVat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonCancel.Image = global::ThermalSeller.Properties.Resources.Cancel_32;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(12, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(170, 44);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Odustani";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonOk.BackColor = System.Drawing.Color.White;
            this.buttonOk.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonOk.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonOk.Image = global::ThermalSeller.Properties.Resources.Save_32;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(198, 194);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(170, 44);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Sačuvaj";
            this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 250);
            this.Controls.Add(this.labelPlu);
            this.Controls.Add(this.textBoxPlu);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.textBoxBarcode);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.labelVat);
            this.Controls.Add(this.textBoxVat);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ThermalSeller.Properties.Resources.Seller;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Artikal";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPlu;
        private System.Windows.Forms.TextBox textBoxPlu;
        private System.Windows.Forms.Label labelBarcode;
        private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.Label labelVat;
        private System.Windows.Forms.TextBox textBoxVat;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
    }
}
