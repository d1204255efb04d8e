using System;
using System.Windows.Forms;

namespace ThermalSeller
{
    /// <summary>
    /// Login dialog, one instance for the whole run: OK = try the login, Cancel (Esc) = quit.
    /// </summary>
    public partial class FmLogin : FrmBase
    {
        private bool m_restaurant;

        public FmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In restaurant mode tbUsers.GetUser matches the password only, so the user name is hidden.
        /// </summary>
        public void Init(cApplicationSettings settings)
        {
            m_restaurant = settings.RestaurantMode;
            labelUser.Visible = !m_restaurant;
            textBoxUser.Visible = !m_restaurant;
            Clear();
        }

        public string UserName { get { return textBoxUser.Text; } }
        public string Password { get { return textBoxPass.Text; } }
        // The register number stays between logins; it is always a whole number.
        public string EcrNumber { get { return ((int)numEcr.Value).ToString(); } }

        public void Clear()
        {
            textBoxUser.Text = "";
            textBoxPass.Text = "";
            ActiveControl = m_restaurant ? textBoxPass : textBoxUser;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
