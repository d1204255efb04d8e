/*
 * Holds the settings panel: Init copies the configuration into the controls and keeps references
 * to its parts, and the save handler writes the controls back and saves. Other handlers make and
 * restore a data backup and import a license file. Init must run before ShowControl, ProcessKey or
 * any click handler, because those use the fields it sets. The owner form passes function keys to
 * ProcessKey, which maps each one to the group box whose caption names that key. The grid headers
 * are built once in the constructor and reused each time a grid is reloaded.
 */
using System;
using System.ComponentModel;
using log4net;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using System.Drawing;
using InfoBox;
using ThermalRecovery;

namespace ThermalSeller
{
    public partial class ucSettings : UserControl
    {
        /// <summary>
        /// Every catch block in this control logs the exception type, message and stack trace
        /// through this logger.
        /// </summary>
        private static readonly ILog m_log = LogManager.GetLogger(typeof(ucSettings));
        /// <summary>
        /// Built once in the constructor and passed to every LoadData2Grid call for gridVats, so
        /// the columns stay the same after a reload.
        /// </summary>
        private GridHeader VatHeader;
        private GridHeader LicenseHeader;

        /// <summary>
        /// These fields stay null until Init runs; every handler below uses them without a check.
        /// </summary>
        FmMain owner;
        cConfiguration Config;
        /// <summary>
        /// PrinterSettings and AppSettings are parts of Config, so setting their properties changes
        /// what Config.Save() writes.
        /// </summary>
        cPrinterSettings PrinterSettings;
        cApplicationSettings AppSettings;
        cLicense License;
        cVat Vats;
        cSale Sell;
        ProgressBar Progress;

        /// <summary>
        /// Each header uses a new typed table only to read column names, which bind the grid
        /// columns to the data tables that Init loads later.
        /// </summary>
        public ucSettings()
        {
            InitializeComponent();

            {
                //--- postavljenje zaglavlja grida za stopu
                DsConfiguration.TbVatsDataTable tb = new DsConfiguration.TbVatsDataTable();
                VatHeader = new GridHeader();
                VatHeader.ToolTip = false;
                VatHeader.AddColumn(new HeaderCellColumn(tb.ClIDColumn.ColumnName, "ID", 60));
                VatHeader.AddColumn(new HeaderCellColumn(tb.ClNameColumn.ColumnName, "Poreska stopa", 100));
                VatHeader.AddColumn(new HeaderCellColumn(tb.ClVAlueShowColumn.ColumnName, "Vrednost[%]", 125));
                gridVats.Selection.EnableMultiSelection = false;
            }
            {
                //--- postavljenje zaglavlja grida za licence
                DsLicense.TbLicenceDataTable tb = new DsLicense.TbLicenceDataTable();
                LicenseHeader = new GridHeader();
                // Only the license grid shows tooltips; the VAT header turns them off.
                LicenseHeader.ToolTip = true;
                LicenseHeader.AddColumn(new HeaderCellColumn(tb.ClPIBColumn.ColumnName, "PIB", 90));
                LicenseHeader.AddColumn(new HeaderCellColumn(tb.ClIBFMColumn.ColumnName, "IBFK", 90));
                LicenseHeader.AddColumn(new HeaderCellColumn(tb.ClSerialColumn.ColumnName, "Serijski broj", 204));
                gridLicence.Selection.EnableMultiSelection = false;
            }
        }

        /// <summary>
        /// Copies each setting into its control, then fills the printer combo boxes and both grids
        /// from the passed configuration and license tables.
        /// </summary>
        public void Init(FmMain main, cSale Sell, cConfiguration Config, cLicense License, ProgressBar progress)
        {
            owner = main;
            AppSettings = Config.ApplicationSettings;
            PrinterSettings = Config.PrinterSettings;
            Vats = Config.Vat;
            Progress = progress;            
            this.License = License;
            this.Config = Config;
            this.Sell = Sell;

            checkBoxNegative.Checked = AppSettings.AlowMinusQuntity;
            checkBoxDiscountEnable.Checked = AppSettings.EnableDiscount;
            checkBoxEnableStorno.Checked = AppSettings.EnableStorno;
            checkBoxClientAutoDiscount.Checked = AppSettings.AutoClientDiscount;
            checkBoxDisplayItem.Checked = AppSettings.DisplayItem;
            checkBoxRestaurant.Checked = AppSettings.RestaurantMode;
            // The table count shows only in restaurant mode; otherwise it falls back to Minimum,
            // which the designer sets to 1. Example: RestaurantMode false and TableCount 12 shows
            // 1. The designer leaves Maximum at the NumericUpDown default of 100, so a stored
            // count above that throws.
            numTableCount.Value = checkBoxRestaurant.Checked ? AppSettings.TableCount : numTableCount.Minimum;
            // Setting Checked above raises CheckedChanged only when the value changes, so the
            // enabled state is set directly here.
            numTableCount.Enabled = checkBoxRestaurant.Checked;
            checkBoxbarcodeMode.Checked = AppSettings.WightBarcodeMode;

            PrinterSettings.LoadPrinterComboBoxes(comboBoxPrinterName, comboBoxPrinter_port, comboBoxPrinter_baud);
            Grids.LoadData2Grid(gridVats, Vats.Table, VatHeader, Color.LightGray, Color.White, false);
            // Only the VAT grid has its columns auto-sized after loading.
            Grids.AutoSizeGridColumns(VatHeader, gridVats, 0);
            Grids.LoadData2Grid(gridLicence, License.Table, LicenseHeader, Color.NavajoWhite, Color.White, false);
        }

        public void ShowControl()
        {
            Show();
            comboBoxPrinter_port.Focus();
        }

        /// <summary>
        /// F8 clicks Save through PerformClick, so the save handler runs exactly as on a mouse
        /// click.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F7: comboBoxPrinter_port.Focus(); break;
                case Keys.F8: buttonSerialCheck.PerformClick(); break;
                case Keys.F9: buttonBackUp.Focus(); break;
                case Keys.F10:
                    // SendWait sends a TAB to the focused grid and waits for it to be processed
                    // before focus moves to the button.
                    gridLicence.Focus(); SendKeys.SendWait("{TAB}");
                    buttonNewLicense.Focus(); break;
            }
        }

        /// <summary>
        /// Disables the owner's controls and disconnects the printer. It copies the controls into
        /// the settings, saves, reinitialises tables in restaurant mode, and then reconnects the
        /// printer.
        /// </summary>
        private void buttonSerialCheck_Click(object sender, EventArgs e)
        {
            try
            {
                owner.NotifyLabel("Nova konfiguracija...");
                owner.onControlEnable(false);

                // The printer is disconnected before its name, port and baud rate are replaced.
                Global.ThermalPrinter.Disconnect("Nova konfiguracija","");

                PrinterSettings.PrnPrinterName = comboBoxPrinterName.Text;
                PrinterSettings.PrnPortName = comboBoxPrinter_port.Text;
                // A baud text that isn't numeric throws here. The name and port are already set in
                // memory, but Config.Save is not reached and the outer catch reports the error.
                PrinterSettings.PrnBaudRate = Convert.ToInt32(comboBoxPrinter_baud.Text);               

                AppSettings.AlowMinusQuntity = checkBoxNegative.Checked;
                AppSettings.EnableDiscount = checkBoxDiscountEnable.Checked;
                AppSettings.EnableStorno = checkBoxEnableStorno.Checked;
                AppSettings.AutoClientDiscount = checkBoxClientAutoDiscount.Checked;
                AppSettings.DisplayItem = checkBoxDisplayItem.Checked;
                AppSettings.RestaurantMode = checkBoxRestaurant.Checked;
                // Outside restaurant mode the stored count is Minimum, the same fallback Init uses
                // when it displays the value.
                AppSettings.TableCount = checkBoxRestaurant.Checked ? (int)numTableCount.Value : (int)numTableCount.Minimum;
                AppSettings.WightBarcodeMode = checkBoxbarcodeMode.Checked;
                Config.Save();

                if (AppSettings.RestaurantMode) Sell.Init(AppSettings.TableCount);

                // The configuration is already saved at this point. A printer Init or Connect
                // failure still reports the save, with the Information icon instead of Success and
                // the error in the status label.
                try
                {
                    //--- postavke su ipak URADJENE   
                    Global.ThermalPrinter.Init(Global.Configuration.DisplayInfo, Global.Configuration, Global.license);                    
                    Global.ThermalPrinter.Connect("Podešavanja", "uspešno sačuvana");
                    Grids.LoadData2Grid(gridVats, Vats.Table, VatHeader, Color.LightGray, Color.White, false);
                    InformationBox.ShowDialog("Podešavanja uspešno sačuvana.", "PODEŠAVANJA", Icons.Success);
                }
                catch (Exception ex)
                {
                    m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                    InformationBox.ShowDialog("Podešavanja uspešno sačuvana.", "PODEŠAVANJA", Icons.Information);
                    owner.NotifyLabel("Podešavanja uspešno sačuvana\n" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                owner.NotifyLabel("Greška prilikom snimanja podešavanja!\n" + ex.Message);
                InformationBox.ShowDialog("Greška prilikom snimanja podešavnja!\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                // Runs on success, failure or exception, so the owner's controls are re-enabled
                // and printer messages restart in every case.
                owner.onControlEnable(true);
                Global.ThermalPrinter.StartMessages();
                    
            }            
        }

        private void buttonBackUp_Click(object sender, EventArgs e)
        {
            try
            {              
                owner.onControlEnable(false);

                InformationBox.ShowDialog("Izaberite folder gde želite da sačuvate podatke!", "BACKUP", Icons.Information);
                DialogResult dlgResult = folderDialog.ShowDialog();
                // Returning here still runs the finally block, which re-enables the owner's
                // controls.
                if (dlgResult != DialogResult.OK) return;
                string local = Global.LocalFolder + "\\Data";

                int res = FmRecovery.SaveBackUP(local, folderDialog.SelectedPath);
                // A positive code from SaveBackUP counts as failure. It becomes a
                // WarningException, so the shared catch shows "Kod greške: n."; zero or a negative
                // code counts as success.
                if (res > 0) throw new WarningException("Kod greške: " + res + ".");

                owner.NotifyLabel("Podaci su uspešno sačuvani!");
                InformationBox.ShowDialog("Podaci su uspešno sačuvani!", "BACKUP", Icons.Success);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); 
                owner.NotifyLabel("Greška prilikom snimanja podataka!\n" + ex.Message);
                MessageBox.Show("Greška prilikom snimanja podataka!\n" + ex.Message, "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Progress.Visible = false;
                owner.onControlEnable(true);
            }
        }

        /// <summary>
        /// Asks for confirmation, lets the user pick a .7z file and restores it into the local Data
        /// folder. It then exits the application, since the message says the restored data takes
        /// effect only after a restart.
        /// </summary>
        private void buttonLoadItems_Click(object sender, EventArgs e)
        {
            try
            {
                string poruka = "Da li ste sigurni da želite da učitate backup podataka?";
                poruka += "\nUčitavanje podataka će izbrisati sve trenutne podatke!";
                DialogResult res = InformationBox.ShowDialog(poruka, "BACKUP", Icons.Question, Buttons.YesNo);
                if (res != DialogResult.Yes) return;

                res = openFilebackUp.ShowDialog();
                if (res != DialogResult.OK) return;

                string local = Global.LocalFolder + "\\Data";
                int res2 = FmRecovery.LoadBackUp(openFilebackUp.FileName, local);
                // Uses the same rule as the backup: a positive code is reported as an error, and
                // the application keeps running.
                if (res2 > 0) throw new WarningException("Kod greške: " + res2 + ".");

                InformationBox.ShowDialog("Podaci su uspešno učitani.\nDa bi podaci bili aktivni, neophodno je ponovo pokrenuti aplikaciju!", "RESTART APLIKACIJE", Icons.Success);
                Application.Exit();
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); 
                owner.NotifyLabel("Greška prilikom učitavanja podataka!\n" + ex.Message);
                MessageBox.Show("Greška prilikom učitavanja podataka!\n" + ex.Message, "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void buttonNewLicense_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dRes = openFile.ShowDialog();
                // Repaints the control once the file dialog closes, before the cancel check can
                // return.
                Refresh();
                if (dRes != DialogResult.OK) return;

                // Any exception from AddLicence skips the grid reload and goes to the error
                // dialog.
                License.AddLicence(openFile.FileName);

                Grids.LoadData2Grid(gridLicence, License.Table, LicenseHeader, Color.NavajoWhite, Color.White, false);
                InformationBox.ShowDialog("Licensa je uspešno sačuvana.\nHvala što koristite Thermal Seller.", "Licenca", Icons.Information);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                owner.NotifyLabel("Greška prilikom učitavanja licence.\n" + ex.Message);                
                InformationBox.ShowDialog("Greška prilikom učitavanja licence.\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                owner.onControlEnable(true);
                Global.ThermalPrinter.StartMessages();
            }            
        }

        private void checkBoxRestaurant_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the table-count label and spinner enabled together with the restaurant check
            // box.
            labelBrstolova.Enabled = numTableCount.Enabled = (sender as CheckBox).Checked;
        }
    }
}
