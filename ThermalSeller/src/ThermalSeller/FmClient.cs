using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// New client or edit of a client; OK writes the fields into the client object (for an edit,
    /// the one passed in).
    /// </summary>
    public partial class FmClient : FrmBase
    {
        private cClient m_client;

        /// <summary>
        /// The chained constructor runs first and sets the edit title, so this title must be set
        /// after it.
        /// </summary>
        public FmClient() : this(new cClient())
        {
            Text = "Novi klijent";
        }

        public FmClient(cClient client)
        {
            InitializeComponent();
            m_client = client;
            textBoxName.Text = client.Name;
            textBoxAddress.Text = client.Address;
            textBoxTown.Text = client.Town;
            textBoxContactName.Text = client.ContactName;
            textBoxPhone.Text = client.Phone;
            textBoxMobilePhone.Text = client.MobilePhone;
            textBoxFax.Text = client.Fax;
            textBoxEmail.Text = client.Email;
            textBoxPIB.Text = client.PIB;
            textBoxAcount.Text = client.Acount;
            textBoxDiscount.Text = cData.MaskValue(client.Discount);
            textBoxNote.Text = client.Note;
            // Any positive status counts as active. OK writes back only 1 or 0.
            checkBoxActive.Checked = client.Status > 0;
            Text = "Izmena klijenta";
        }

        /// <summary>
        /// Returns the same object that was passed in, or the one created for a new client.
        /// </summary>
        public cClient GetControlData()
        {
            return m_client;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            decimal discount = 0;
            string error = null;
            if (textBoxName.Text.Trim().Length == 0)
                error = "Unesite naziv klijenta!";
            else if (!cData.IsValueFormat(textBoxDiscount.Text.Trim(), out discount) || discount > 100)
                error = "Neispravan popust!\nIspravne vrednosti: " + cData.MaskValue(0) + " do " + cData.MaskValue(10000);
            if (error != null)
            {
                InformationBox.ShowDialog(error, "GREŠKA", Icons.Error);
                return;
            }
            // Fields are written only after every check passes, so Cancel or a failed check leaves
            // the client as it was.
            m_client.Name = textBoxName.Text.Trim();
            m_client.Address = textBoxAddress.Text.Trim();
            m_client.Town = textBoxTown.Text.Trim();
            m_client.ContactName = textBoxContactName.Text.Trim();
            m_client.Phone = textBoxPhone.Text.Trim();
            m_client.MobilePhone = textBoxMobilePhone.Text.Trim();
            m_client.Fax = textBoxFax.Text.Trim();
            m_client.Email = textBoxEmail.Text.Trim();
            m_client.PIB = textBoxPIB.Text.Trim();
            m_client.Acount = textBoxAcount.Text.Trim();
            // The discount is stored in 1/100 %, e.g. 12.345 → 1234.5 → 1235, with the midpoint
            // rounded away from zero.
            m_client.Discount = (int)Math.Round(discount * 100, MidpointRounding.AwayFromZero);
            m_client.Note = textBoxNote.Text.Trim();
            m_client.Status = checkBoxActive.Checked ? 1 : 0;
            DialogResult = DialogResult.OK;
        }
    }
}
