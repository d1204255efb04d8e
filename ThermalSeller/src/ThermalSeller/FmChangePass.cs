using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// New password of the given user, typed twice; OK sets it on that user object.
    /// </summary>
    public partial class FmChangePass : FrmBase
    {
        private cUser m_user;

        /// <summary>
        /// Only this user object gets the new password; nothing else is changed here.
        /// </summary>
        public FmChangePass(cUser user)
        {
            InitializeComponent();
            m_user = user;
            labelUser.Text = "Korisnik: " + user.UserName;
            ActiveControl = textBoxPass;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string error = null;
            if (textBoxPass.Text.Trim().Length == 0)
                error = "Unesite novu lozinku!";
            else if (textBoxPass.Text != textBoxPass2.Text)
                error = "Ponovljena lozinka nije ista!";
            if (error != null)
            {
                InformationBox.ShowDialog(error, "GREŠKA", Icons.Error);
                return;
            }
            // The untrimmed text is stored, so leading and trailing spaces are part of the
            // password. Only an all-blank entry is refused.
            m_user.SetPassword(textBoxPass.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
