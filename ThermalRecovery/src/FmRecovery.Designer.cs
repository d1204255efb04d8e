using System.Drawing;

namespace ThermalRecovery
{
    partial class FmRecovery
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmRecovery));
            this.openFileBackup = new System.Windows.Forms.OpenFileDialog();
            this.openFileLicense = new System.Windows.Forms.OpenFileDialog();
            this.buttonLoadBackUp = new System.Windows.Forms.Button();
            this.buttonNewLicense = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // openFileBackup
            // 
            this.openFileBackup.DefaultExt = "7z";
            this.openFileBackup.Filter = "Backup files(*.7z)|*.7z";
            this.openFileBackup.Title = "Učitaj backup...";
            // 
            // openFileLicense
            // 
            this.openFileLicense.DefaultExt = "xml";
            this.openFileLicense.FileName = "ThermalKey";
            this.openFileLicense.Filter = "Xml files(*.xml)|*.xml";
            this.openFileLicense.Title = "Učitaj fajl sa licencom...";
            // 
            // buttonLoadBackUp
            // 
            this.buttonLoadBackUp.BackColor = System.Drawing.Color.White;
            this.buttonLoadBackUp.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.buttonLoadBackUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLoadBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadBackUp.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonLoadBackUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadBackUp.Image")));
            this.buttonLoadBackUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoadBackUp.Location = new System.Drawing.Point(60, 136);
            this.buttonLoadBackUp.Name = "buttonLoadBackUp";
            this.buttonLoadBackUp.Size = new System.Drawing.Size(250, 71);
            this.buttonLoadBackUp.TabIndex = 5;
            this.buttonLoadBackUp.Text = "Učitaj Backup";
            this.buttonLoadBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoadBackUp.UseVisualStyleBackColor = false;
            this.buttonLoadBackUp.Click += new System.EventHandler(this.buttonLoadBackUp_Click);
            // 
            // buttonNewLicense
            // 
            this.buttonNewLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewLicense.BackColor = System.Drawing.Color.White;
            this.buttonNewLicense.FlatAppearance.BorderColor = System.Drawing.Color.Orange;
            this.buttonNewLicense.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonNewLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewLicense.ForeColor = System.Drawing.Color.Orange;
            this.buttonNewLicense.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewLicense.Image")));
            this.buttonNewLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewLicense.Location = new System.Drawing.Point(60, 245);
            this.buttonNewLicense.Name = "buttonNewLicense";
            this.buttonNewLicense.Size = new System.Drawing.Size(250, 69);
            this.buttonNewLicense.TabIndex = 20;
            this.buttonNewLicense.Text = "Učitaj licencu";
            this.buttonNewLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewLicense.UseVisualStyleBackColor = false;
            this.buttonNewLicense.Click += new System.EventHandler(this.buttonNewLicense_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonReset.BackColor = System.Drawing.Color.White;
            this.buttonReset.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.buttonReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lavender;
            this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.ForeColor = System.Drawing.Color.Firebrick;
            this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
            this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReset.Location = new System.Drawing.Point(60, 35);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(250, 69);
            this.buttonReset.TabIndex = 21;
            this.buttonReset.Text = "Reset aplikacije";
            this.buttonReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // FmRecovery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 346);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonNewLicense);
            this.Controls.Add(this.buttonLoadBackUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmRecovery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ispravka sistema";
            this.ResumeLayout(false);

        }
    }
}
