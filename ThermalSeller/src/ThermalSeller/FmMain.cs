using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// Main form, shown modally once per login: the sale screen for a cashier (F1 switches to the
    /// stock screen and back), ucAdmin with its six screens for a manager. Esc logs out.
    /// </summary>
    public partial class FmMain : FrmBase
    {
        private bool m_manager;

        public FmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called once by the splash, after the data and the printer are loaded (the Inits are not
        /// repeatable).
        /// </summary>
        public void LoadControls()
        {
            cConfiguration config = Global.Configuration;
            DbThermal db = Global.dbThermal;
            ucSale.Init(this, Global.ThermalPrinter, Global.Sell, Global.User, db, config);
            ucStorage.Init(this, db.Items, config, progressBar);
            ucClients.Init(this, db.Clients, progressBar);
            ucUsers.Init(this, db.Users, progressBar);
            ucReports.Init(this, progressBar);
            ucServices.Init(this, progressBar);
            ucSettings.Init(this, Global.Sell, config, Global.license, progressBar);
        }

        /// <summary>
        /// Runs before every ShowDialog: selects the user's table and layout and reloads the lists.
        /// </summary>
        public void OrganiseForm(cUser user, int table)
        {
            m_manager = user.Type == UserType.Menadžer;
            UserType type = m_manager ? UserType.Menadžer : UserType.Kasir;
            Global.Sell.SetActiveTable(table, user.ID);
            Text = "Thermal Seller - " + user.Name;
            if (Global.Configuration.ApplicationSettings.RestaurantMode)
                Text += " - " + Global.Sell.TableName;
            foreach (Control screen in new Control[] { ucSale, ucStorage, ucClients, ucUsers, ucReports, ucServices, ucSettings })
                screen.Hide();
            ucAdmin.Visible = m_manager;
            buttonSwitch.Visible = !m_manager;
            ucStorage.LoadControl(progressBar);
            ucStorage.SetConfig(type);
            ucClients.LoadControl(progressBar);
            ucClients.SetConfig(type);
            ucUsers.LoadControl(progressBar);
            if (!m_manager)
                ucSale.SetControl(user);
        }

        public void NotifyLabel(string text)
        {
            labelNotify.Text = text;
            labelNotify.Refresh();
        }

        public void NotifyProgress(int percent)
        {
            progressBar.Value = percent;
            progressBar.Visible = percent < 100;
            progressBar.Refresh();
        }

        public void onControlEnable(bool enable)
        {
            ucAdmin.Enabled = enable;
            buttonSwitch.Enabled = enable;
        }

        /// <summary>
        /// "Prodaj artikal" on the stock screen: the item goes on the receipt, shown on the sale screen.
        /// </summary>
        public void SellItem(cItem item, long quantity)
        {
            ucSale.SellItem(item, quantity);
            ShowSale(true);
        }

        private void ShowSale(bool sale)
        {
            if (sale)
            {
                ucStorage.Hide();
                NotifyLabel("Kasa...");
                ucSale.ShowControl();
                buttonSwitch.Text = "Magacin [F1]";
            }
            else
            {
                ucSale.Hide();
                NotifyLabel("Magacin...");
                ucStorage.ShowControl();
                buttonSwitch.Text = "Kasa [F1]";
            }
        }

        // ucAdmin.Init clicks a button, which works only on a visible form; it may run again and
        // opens the stock screen.
        private void FmMain_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            if (m_manager)
                ucAdmin.Init(ucStorage, ucClients, ucUsers, ucReports, ucServices, ucSettings);
            else
                ShowSale(true);
        }

        private void FmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_manager)
                ucAdmin.ProcessKey(e);
            else if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                buttonSwitch.PerformClick();
            }
            else if (ucSale.Visible)
                ucSale.ProcessKey(e);
            else
                ucStorage.ProcessKey(e);
        }

        private void buttonSwitch_Click(object sender, EventArgs e)
        {
            ShowSale(!ucSale.Visible);
        }

        // Outside restaurant mode the open receipt stays for the next login; the cashier confirms.
        private void FmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_manager && !Global.Configuration.ApplicationSettings.RestaurantMode && ucSale.isOpenReceipt()
                && InformationBox.ShowDialog("Račun nije zaključen!\nDa li ste sigurni da želite da se odjavite?", "ODJAVA", Icons.Question, Buttons.YesNo) != DialogResult.Yes)
                e.Cancel = true;
        }
    }
}
