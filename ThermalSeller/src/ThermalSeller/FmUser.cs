/*
 * Collects a user's name, login name, type and active flag in a dialog and, on save, writes them
 * into a cUser that the caller reads through GetControlData after an OK result. Both constructors
 * fill the type combo from the user table before selecting a type, because SelectType looks the
 * type's name up among the combo entries. Save runs Check first, and a failed check returns before
 * any field is copied, so the object stays unchanged.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    /// <summary>
    /// New user (the first one is an active manager) or edit of a user; the edit form changes the
    /// given object, the password is changed in FmChangePass.
    /// </summary>
    public partial class FmUser : FrmBase
    {
        private tbUsers m_users;
        private cUser m_user;
        private bool m_edit;

        public FmUser(tbUsers users, bool first)
        {
            InitializeComponent();
            m_users = users;
            m_user = new cUser();
            m_users.LoadComboBoxTypes(comboType);
            SelectType(first ? UserType.Menadžer : UserType.Kasir);
            checkBoxActive.Checked = true;
            // The first user must be able to log in and to manage the others.
            comboType.Enabled = !first;
            checkBoxActive.Enabled = !first;
            Text = first ? "Prvi korisnik" : "Novi korisnik";
        }

        public FmUser(tbUsers users, cUser user)
        {
            InitializeComponent();
            m_users = users;
            m_user = user;
            m_edit = true;
            m_users.LoadComboBoxTypes(comboType);
            SelectType(user.Type);
            textBoxName.Text = user.Name;
            textBoxUserName.Text = user.UserName;
            checkBoxActive.Checked = user.Status == UserStatus.Aktivan;
            labelPass.Visible = textBoxPass.Visible = labelPass2.Visible = textBoxPass2.Visible = false;
            Text = "Izmena korisnika";
        }

        public cUser GetControlData()
        {
            return m_user;
        }

        private void SelectType(UserType type)
        {
            // FindStringExact returns -1 when no entry matches, and that index leaves the combo
            // with no selection.
            comboType.SelectedIndex = comboType.FindStringExact(tbUsers.NameFromUserType(type));
        }

        private bool Check()
        {
            string error = null;
            string userName = textBoxUserName.Text.Trim();
            // Only the first failing rule is reported. The duplicate test ignores case and skips
            // the row with this user's ID, so an edited user keeps their own login name, while a
            // new "ana" is refused if "Ana" exists.
            if (textBoxName.Text.Trim().Length == 0)
                error = "Unesite ime korisnika!";
            else if (userName.Length == 0)
                error = "Unesite korisničko ime!";
            else if (!m_edit && textBoxPass.Text != textBoxPass2.Text)
                error = "Ponovljena lozinka nije ista!";
            else
                foreach (DsUser.TbUsersRow row in m_users.TableUsers.Rows)
                    if (row.ClID != m_user.ID && string.Compare(row.ClUserName, userName, true) == 0)
                        error = "Korisničko ime " + userName + " već postoji!";
            if (error == null)
                return true;
            InformationBox.ShowDialog(error, "GREŠKA", Icons.Error);
            return false;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!Check())
                return;
            m_user.Name = textBoxName.Text;
            m_user.UserName = textBoxUserName.Text;
            // Edit mode hides the password boxes, so only a new user gets a password here.
            if (!m_edit)
                m_user.SetPassword(textBoxPass.Text);
            // Reverses the NameFromUserType mapping that SelectType used to pick the entry.
            m_user.Type = tbUsers.ToUserType(comboType.Text);
            m_user.Status = checkBoxActive.Checked ? UserStatus.Aktivan : UserStatus.Neaktivan;
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
