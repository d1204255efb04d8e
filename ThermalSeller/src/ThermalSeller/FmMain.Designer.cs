namespace ThermalSeller
{
    partial class FmMain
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
            this.ucSale = new ThermalSeller.ucSale();
            this.ucStorage = new ThermalSeller.ucStorage();
            this.ucClients = new ThermalSeller.ucClients();
            this.ucUsers = new ThermalSeller.ucUsers();
            this.ucReports = new ThermalSeller.ucReports();
            this.ucServices = new ThermalSeller.ucServices();
            this.ucSettings = new ThermalSeller.ucSettings();
            this.ucAdmin = new ThermalSeller.ucAdmin();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.labelNotify = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonSwitch = new System.Windows.Forms.Button();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucSale
            // 
            this.ucSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSale.Name = "ucSale";
            this.ucSale.Visible = false;
            // 
            // ucStorage
            // 
            this.ucStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucStorage.Name = "ucStorage";
            this.ucStorage.Visible = false;
            // 
            // ucClients
            // 
            this.ucClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucClients.Name = "ucClients";
            this.ucClients.Visible = false;
            // 
            // ucUsers
            // 
            this.ucUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUsers.Name = "ucUsers";
            this.ucUsers.Visible = false;
            // 
            // ucReports
            // 
            this.ucReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucReports.Name = "ucReports";
            this.ucReports.Visible = false;
            // 
            // ucServices
            // 
            this.ucServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucServices.Name = "ucServices";
            this.ucServices.Visible = false;
            // 
            // ucSettings
            // 
            this.ucSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSettings.Name = "ucSettings";
            this.ucSettings.Visible = false;
            // 
            // ucAdmin
            // 
            this.ucAdmin.AutoSize = true;
            this.ucAdmin.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucAdmin.Name = "ucAdmin";
            this.ucAdmin.Size = new System.Drawing.Size(160, 709);
            this.ucAdmin.Visible = false;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.labelNotify);
            this.panelStatus.Controls.Add(this.progressBar);
            this.panelStatus.Controls.Add(this.buttonSwitch);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(1012, 32);
            // 
            // labelNotify
            // 
            this.labelNotify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNotify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelNotify.ForeColor = System.Drawing.Color.Navy;
            this.labelNotify.Name = "labelNotify";
            this.labelNotify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 32);
            this.progressBar.Visible = false;
            // 
            // buttonSwitch
            // 
            this.buttonSwitch.BackColor = System.Drawing.Color.White;
            this.buttonSwitch.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSwitch.FlatAppearance.BorderColor = System.Drawing.Color.MidnightBlue;
            this.buttonSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonSwitch.ForeColor = System.Drawing.Color.MidnightBlue;
            this.buttonSwitch.Name = "buttonSwitch";
            this.buttonSwitch.Size = new System.Drawing.Size(150, 32);
            this.buttonSwitch.TabStop = false;
            this.buttonSwitch.Text = "Magacin [F1]";
            this.buttonSwitch.UseVisualStyleBackColor = false;
            this.buttonSwitch.Visible = false;
            this.buttonSwitch.Click += new System.EventHandler(this.buttonSwitch_Click);
            // 
            // FmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 741);
            this.Controls.Add(this.ucSale);
            this.Controls.Add(this.ucStorage);
            this.Controls.Add(this.ucClients);
            this.Controls.Add(this.ucUsers);
            this.Controls.Add(this.ucReports);
            this.Controls.Add(this.ucServices);
            this.Controls.Add(this.ucSettings);
            this.Controls.Add(this.ucAdmin);
            this.Controls.Add(this.panelStatus);
            this.Icon = global::ThermalSeller.Properties.Resources.Seller;
            this.KeyPreview = true;
            this.Name = "FmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thermal Seller";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmMain_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FmMain_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmMain_KeyDown);
            this.panelStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ThermalSeller.ucSale ucSale;
        private ThermalSeller.ucStorage ucStorage;
        private ThermalSeller.ucClients ucClients;
        private ThermalSeller.ucUsers ucUsers;
        private ThermalSeller.ucReports ucReports;
        private ThermalSeller.ucServices ucServices;
        private ThermalSeller.ucSettings ucSettings;
        private ThermalSeller.ucAdmin ucAdmin;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Label labelNotify;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonSwitch;
    }
}
