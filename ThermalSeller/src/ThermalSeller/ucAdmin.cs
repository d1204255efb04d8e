/*
 * Shows six buttons in a column that switch between six screens passed in from outside. One screen
 * is shown at a time, and its button is highlighted. Init must run once the control sits on
 * FmMain. It stores the form and the screens, then opens the stock screen. After that, button
 * clicks and the F1 to F6 keys go through the same click handlers. Each handler clears all screens
 * with Reset, sends a status text to the form and shows its own screen. Any other key is passed on
 * to the screen that is showing. ProcessKey, Reset and the handlers all read the fields set by
 * Init, so none of them may run before it.
 */
namespace ThermalSeller
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // Admin Control
    public class ucAdmin : UserControl
    {
        #region Init

        /// <summary>
        /// The screens are not created here. Init hands them in, and they stay null until then.
        /// This control only hides and shows them.
        /// </summary>
        private ucStorage Storage;
        private ucUsers Users;
        private ucClients Clients;
        private ucReports Reports;
        private ucSettings Settings;
        private ucServices Services;
        /// <summary>
        /// The owning form, cast from FindForm in Init. Its only use here is NotifyLabel in the
        /// click handlers.
        /// </summary>
        private FmMain Owner;

        public ucAdmin()
        {
            // Builds the six buttons and wires their Click events. No screen is known yet, so
            // nothing is shown until Init.
            InitializeComponent();
        }

        public void Init(ucStorage storage, ucClients clients, ucUsers users, ucReports reports, ucServices services,
            ucSettings settings)
        {
            // FindForm returns null until this control sits on a form, so Init must run after the
            // control is added to FmMain. The click handlers below call Owner.
            Owner = (FmMain)FindForm();
            Storage = storage;
            Clients = clients;
            Users = users;
            Reports = reports;
            Settings = settings;
            Services = services;
            // Runs last because the stock screen's click handler needs Owner and every screen
            // assigned. It opens the stock screen as the starting view.
            buttonStorage.PerformClick();
        }
        #endregion

        #region KEYBOARD

        // Process Key
        public void ProcessKey(KeyEventArgs e)
        {
            // F1 to F6 are consumed here and switch screens. Every other key is passed on to
            // whichever screen is showing.
            switch (e.KeyCode)
            {
                // The keys follow the buttons from top to bottom, matching the key hint in each
                // button's Text. Handled is set before the click, so the caller sees the key as
                // used.
                case Keys.F1:
                    e.Handled = true;
                    buttonStorage.PerformClick();
                    break;

                case Keys.F2:
                    e.Handled = true;
                    buttonClients.PerformClick();
                    break;

                case Keys.F3:
                    e.Handled = true;
                    buttonUsers.PerformClick();
                    break;

                case Keys.F4:
                    e.Handled = true;
                    buttonReports.PerformClick();
                    break;

                case Keys.F5:
                    e.Handled = true;
                    buttonServices.PerformClick();
                    break;

                case Keys.F6:
                    e.Handled = true;
                    buttonSettings.PerformClick();
                    break;

                default:
                    SetToProcessKey(e);
                    break;
            }
        }

        /// <summary>
        /// Only the first visible screen in this order gets the key. After a button click, Reset
        /// leaves at most one screen shown. If none is visible, the key is dropped.
        /// </summary>
        private void SetToProcessKey(KeyEventArgs e)
        {
            // Check What's Visible
            if (Storage.Visible)
            {
                Storage.ProcessKey(e);
            }
            else if (Clients.Visible)
            {
                Clients.ProcessKey(e);
            }
            else if (Users.Visible)
            {
                Users.ProcessKey(e);
            }
            else if (Reports.Visible)
            {
                Reports.ProcessKey(e);
            }
            else if (Services.Visible)
            {
                Services.ProcessKey(e);
            }
            else if (Settings.Visible)
            {
                Settings.ProcessKey(e);
            }
        }
        #endregion

        #region BUTTONS

        #region PRIVATE

        // RESET ALL
        private void Reset()
        {
            // Hides every screen and clears every highlight, so each handler can then show exactly
            // one. White matches the designer's starting color.
            Storage.Hide();
            Clients.Hide();
            Users.Hide();
            Reports.Hide();
            Services.Hide();
            Settings.Hide();
            buttonStorage.BackColor = Color.White;
            buttonClients.BackColor = Color.White;
            buttonUsers.BackColor = Color.White;
            buttonReports.BackColor = Color.White;
            buttonSettings.BackColor = Color.White;
            buttonServices.BackColor = Color.White;
        }

        // MAGACIN
        private void buttonStorage_Click(object sender, EventArgs e)
        {
            // Reset must come before ShowControl, or it would hide the screen just shown. Every
            // handler below keeps this order, and LightSteelBlue marks the active button.
            Reset();
            // Each handler sends its own screen's name to the owning form as a status text.
            Owner.NotifyLabel("Magacin...");
            Storage.ShowControl();
            buttonStorage.BackColor = Color.LightSteelBlue;
        }

        // KLIJENTI
        private void buttonClients_Click(object sender, EventArgs e)
        {
            // Uses the same order as the stock handler: Reset, notify, show, then highlight.
            Reset();
            Owner.NotifyLabel("Klijenti...");
            Clients.ShowControl();
            buttonClients.BackColor = Color.LightSteelBlue;
        }

        // KORISNICI
        private void buttonUsers_Click(object sender, EventArgs e)
        {
            Reset();
            Owner.NotifyLabel("Korisnici...");
            Users.ShowControl();
            buttonUsers.BackColor = Color.LightSteelBlue;
        }

        // REPORTS
        private void buttonReports_Click(object sender, EventArgs e)
        {
            Reset();
            Owner.NotifyLabel("Izveštaji...");
            Reports.ShowControl();
            buttonReports.BackColor = Color.LightSteelBlue;
        }

        // SERVICES
        private void buttonServices_Click(object sender, EventArgs e)
        {
            Reset();
            Owner.NotifyLabel("Servisi...");
            Services.ShowControl();
            buttonServices.BackColor = Color.LightSteelBlue;
        }

        // PODESAVANJA
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            Reset();
            Owner.NotifyLabel("Podešavanja...");
            Settings.ShowControl();
            buttonSettings.BackColor = Color.LightSteelBlue;
        }
        #endregion

        #endregion

        #region DESIGNER

        private IContainer components;
        private Button buttonServices;
        private Button buttonClients;
        private Button buttonStorage;
        private Button buttonUsers;
        private Button buttonReports;
        private Button buttonSettings;

        /// <summary>
        /// Frees the designer container only on an explicit Dispose. The screens held in the fields
        /// are passed in from outside and are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons are 150 by 100 and stacked from y 7 down to y 602, about 119 pixels apart,
        /// inside a control 709 high. Each button's image is loaded from this control's resources
        /// by the button's name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucAdmin));
            buttonServices = new Button();
            buttonClients = new Button();
            buttonStorage = new Button();
            buttonUsers = new Button();
            buttonReports = new Button();
            buttonSettings = new Button();
            SuspendLayout();
            // 
            // buttonServices
            // 
            buttonServices.BackColor = Color.White;
            buttonServices.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonServices.FlatStyle = FlatStyle.Flat;
            buttonServices.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonServices.ForeColor = Color.MidnightBlue;
            buttonServices.Image = ((Image)(resources.GetObject("buttonServices.Image")));
            buttonServices.ImageAlign = ContentAlignment.TopCenter;
            buttonServices.Location = new Point(7, 483);
            buttonServices.Name = "buttonServices";
            buttonServices.Size = new Size(150, 100);
            buttonServices.TabIndex = 4;
            buttonServices.Text = "Servisi [F5]";
            buttonServices.TextAlign = ContentAlignment.BottomCenter;
            buttonServices.UseVisualStyleBackColor = false;
            buttonServices.Click += new EventHandler(buttonServices_Click);
            // 
            // buttonClients
            // 
            buttonClients.BackColor = Color.White;
            buttonClients.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonClients.FlatStyle = FlatStyle.Flat;
            buttonClients.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonClients.ForeColor = Color.MidnightBlue;
            buttonClients.Image = ((Image)(resources.GetObject("buttonClients.Image")));
            buttonClients.ImageAlign = ContentAlignment.TopCenter;
            buttonClients.Location = new Point(7, 126);
            buttonClients.Name = "buttonClients";
            buttonClients.Size = new Size(150, 100);
            buttonClients.TabIndex = 1;
            buttonClients.Text = "Klijenti [F2]";
            buttonClients.TextAlign = ContentAlignment.BottomCenter;
            buttonClients.UseVisualStyleBackColor = false;
            buttonClients.Click += new EventHandler(buttonClients_Click);
            // 
            // buttonStorage
            // 
            buttonStorage.BackColor = Color.White;
            buttonStorage.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonStorage.FlatStyle = FlatStyle.Flat;
            buttonStorage.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonStorage.ForeColor = Color.MidnightBlue;
            buttonStorage.Image = ((Image)(resources.GetObject("buttonStorage.Image")));
            buttonStorage.ImageAlign = ContentAlignment.TopCenter;
            buttonStorage.Location = new Point(7, 7);
            buttonStorage.Name = "buttonStorage";
            buttonStorage.Size = new Size(150, 100);
            buttonStorage.TabIndex = 0;
            buttonStorage.Text = "Magacin [F1]";
            buttonStorage.TextAlign = ContentAlignment.BottomCenter;
            buttonStorage.UseVisualStyleBackColor = false;
            buttonStorage.Click += new EventHandler(buttonStorage_Click);
            // 
            // buttonUsers
            // 
            buttonUsers.BackColor = Color.White;
            buttonUsers.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonUsers.FlatStyle = FlatStyle.Flat;
            buttonUsers.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonUsers.ForeColor = Color.MidnightBlue;
            buttonUsers.Image = ((Image)(resources.GetObject("buttonUsers.Image")));
            buttonUsers.ImageAlign = ContentAlignment.TopCenter;
            buttonUsers.Location = new Point(7, 245);
            buttonUsers.Name = "buttonUsers";
            buttonUsers.Size = new Size(150, 100);
            buttonUsers.TabIndex = 2;
            buttonUsers.Text = "Korisnici [F3]";
            buttonUsers.TextAlign = ContentAlignment.BottomCenter;
            buttonUsers.UseVisualStyleBackColor = false;
            buttonUsers.Click += new EventHandler(buttonUsers_Click);
            // 
            // buttonReports
            // 
            buttonReports.BackColor = Color.White;
            buttonReports.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonReports.FlatStyle = FlatStyle.Flat;
            buttonReports.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonReports.ForeColor = Color.MidnightBlue;
            buttonReports.Image = ((Image)(resources.GetObject("buttonReports.Image")));
            buttonReports.ImageAlign = ContentAlignment.TopCenter;
            buttonReports.Location = new Point(7, 365);
            buttonReports.Name = "buttonReports";
            buttonReports.Size = new Size(150, 100);
            buttonReports.TabIndex = 3;
            buttonReports.Text = "Izveštaji [F4]";
            buttonReports.TextAlign = ContentAlignment.BottomCenter;
            buttonReports.UseVisualStyleBackColor = false;
            buttonReports.Click += new EventHandler(buttonReports_Click);
            // 
            // buttonSettings
            // 
            buttonSettings.BackColor = Color.White;
            buttonSettings.FlatAppearance.BorderColor = Color.MidnightBlue;
            buttonSettings.FlatStyle = FlatStyle.Flat;
            buttonSettings.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonSettings.ForeColor = Color.MidnightBlue;
            buttonSettings.Image = ((Image)(resources.GetObject("buttonSettings.Image")));
            buttonSettings.ImageAlign = ContentAlignment.TopCenter;
            buttonSettings.Location = new Point(9, 602);
            buttonSettings.Name = "buttonSettings";
            buttonSettings.Size = new Size(150, 100);
            buttonSettings.TabIndex = 5;
            buttonSettings.Text = "Podešavanja [F6]";
            buttonSettings.TextAlign = ContentAlignment.BottomCenter;
            buttonSettings.UseVisualStyleBackColor = false;
            buttonSettings.Click += new EventHandler(buttonSettings_Click);
            // 
            // ucAdmin
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(buttonSettings);
            Controls.Add(buttonReports);
            Controls.Add(buttonUsers);
            Controls.Add(buttonServices);
            Controls.Add(buttonClients);
            Controls.Add(buttonStorage);
            Name = "ucAdmin";
            Size = new Size(160, 709);
            ResumeLayout(false);
        }
        #endregion
    }
}
