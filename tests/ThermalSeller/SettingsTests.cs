/*
 * Checks how configuration and the data folder are handled: saving settings from ucSettings,
 * backing up and restoring the data folder, and recovering from a damaged configuration file. It
 * also covers loading printer VAT rates into cVat and the folder layout that DbThermal creates.
 * Each test works in its own temp folder from NewDir and reads configuration through a fresh
 * cConfiguration, so no earlier load is reused.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pos.Define;
using ThermalRecovery;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    public class SettingsTests
    {
        static string NewDir()
        {
            // The Guid in the name keeps every test's folder apart.
            string dir = Path.Combine(Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Saved through the screen as FmMain joins it; a baud rate that is no number saves nothing.
        [Theory]
        [InlineData("19200", true)]
        [InlineData("brzo", false)]
        public void SettingsSavedOnTheScreenAreReloadedWithThePrinterVats(string baud, bool saved)
        {
            string dir = NewDir(), data = dir + "\\Data";
            Global.Configuration = new cConfiguration();
            Global.Configuration.LoadConfiguration(data);
            // The screen's Init takes the global configuration and license, so both are loaded
            // from the folder first.
            Global.license = new Pos.Data.cLicense();
            Global.license.LoadLicenses(dir);
            using (FmMain main = new FmMain())
            using (ucSettings settings = new ucSettings())
            {
                settings.Init(main, Global.Sell, Global.Configuration, Global.license, new ProgressBar());
                ((ComboBox)ReportsTests.Field(settings, "comboBoxPrinter_baud")).Text = baud;
                ((CheckBox)ReportsTests.Field(settings, "checkBoxRestaurant")).Checked = true;
                ((NumericUpDown)ReportsTests.Field(settings, "numTableCount")).Value = 4;
                // This click is what saves; with a baud rate that is no number, the test expects
                // nothing written.
                ReportsTests.Click(settings, "buttonSerialCheck_Click");
            }
            // Read back from disk, not from the objects the screen changed.
            var config = new cConfiguration();
            config.LoadConfiguration(data);
            Assert.Equal(saved, config.ApplicationSettings.RestaurantMode);
            // Unsaved values stay at the defaults: 1 table and 9600 baud.
            Assert.Equal(saved ? 4 : 1, config.ApplicationSettings.TableCount);
            Assert.Equal(saved ? 19200 : 9600, config.PrinterSettings.PrnBaudRate);
            Assert.Equal("Zero", config.PrinterSettings.PrnPrinterName);
            // VAT slot 3 holds 2000 only after a save; otherwise it stays -1.
            Assert.Equal(saved ? 2000 : -1, config.Vat[3]);
        }

        // As ucSettings calls FmRecovery, with the data folder outside Application.StartupPath.
        [Fact]
        public void BackupOfTheLocalDataFolderIsRestoredIntoIt()
        {
            string dir = NewDir(), data = dir + "\\Data", cwd = Environment.CurrentDirectory;
            Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + ":" + Environment.GetEnvironmentVariable("PATH"));
            var config = new cConfiguration();
            config.LoadConfiguration(data);
            config.PrintInfo.Lines = new[] { "Hvala" };
            config.Save();
            // 0 is success, and the archive is written into dir beside the data folder.
            Assert.Equal(0, FmRecovery.SaveBackUP(data, dir));
            config.PrintInfo.Lines = new[] { "Drugo" };
            config.Save();
            // A change and a new file after the backup show whether the restore replaces the
            // folder.
            File.WriteAllText(data + "\\new.xml", "");
            // The working directory is put back whether or not the restore succeeds.
            try { Assert.Equal(0, FmRecovery.LoadBackUp(Directory.GetFiles(dir, "Thermal*.7z")[0], data)); }
            finally { Environment.CurrentDirectory = cwd; }
            config = new cConfiguration();
            config.LoadConfiguration(data);
            Assert.Equal(new[] { "Hvala" }, config.PrintInfo.Lines);
            // The restore does not merge: the file made after the backup is gone.
            Assert.False(File.Exists(data + "\\new.xml"));
        }

        [Theory]
        [InlineData("TbApplicationSettings", "ClTableCount")]
        [InlineData("TbPrinterSettings", null)]
        [InlineData("TbVats", null)]
        public void BrokenSectionGetsDefaultsAndFileIsRewritten(string table, string nullColumn)
        {
            string dir = NewDir(), file = Path.Combine(dir, "Configuration", "Configuration.xml");
            var config = new cConfiguration();
            config.LoadConfiguration(dir);
            config.PrintInfo.Lines = new[] { "Hvala" };
            config.Save();
            var ds = new DsConfiguration();
            ds.ReadXml(file);
            // Damages one section, either by nulling a column in its first row or by removing that
            // row.
            if (nullColumn != null) ds.Tables[table].Rows[0][nullColumn] = DBNull.Value;
            else ds.Tables[table].Rows.RemoveAt(0);
            // Writing with the schema keeps the columns, so only the chosen section is broken.
            ds.WriteXml(file, XmlWriteMode.WriteSchema);

            config = new cConfiguration();
            config.LoadConfiguration(dir);
            Assert.Equal("Zero", config.PrinterSettings.PrnPrinterName);
            Assert.Equal(1, config.ApplicationSettings.TableCount);
            Assert.Equal("**.**", config.Vat.GetValueShow(0));
            // Undamaged parts keep their saved values, such as the print line "Hvala".
            Assert.Equal("Hvala", config.PrintInfo.Lines[0]);
            ds = new DsConfiguration();
            ds.ReadXml(file);
            // The rewritten file has a full section again: 9 VAT rows, or 1 row for the other
            // tables.
            Assert.Equal(table == "TbVats" ? 9 : 1, ds.Tables[table].Rows.Count);
            Assert.False(ds.Tables[table].Rows[0].IsNull(ds.Tables[table].Columns[0]));
        }

        [Fact]
        public void VatLoadTakesPrinterRatesAndTellsWhetherAnythingChanged()
        {
            var vat = new cVat();
            vat.Init(new DsConfiguration().TbVats);
            // Rates in percent for the nine slots; -1 marks a slot the printer does not define.
            decimal[] rates = { 20, 10, 0, -1, -1, -1, -1, -1, 8.5M };
            Assert.True(vat.Load(rates));
            // Percent is stored in hundredths: 20 becomes 2000 and 8.5 becomes 850.
            Assert.Equal(2000, vat[0]);
            Assert.Equal("20.00", vat.GetValueShow(0));
            Assert.Equal("0.00", vat.GetValueShow(2));
            Assert.Equal(-1, vat[3]);
            Assert.Equal(Pos.Data.cItem.UNDEFINED_VAT, vat.GetValueShow(3));
            Assert.Equal(850, vat[8]);
            // The same rates again change nothing, so Load returns false.
            Assert.False(vat.Load(rates));
            rates[0] = -1;
            Assert.True(vat.Load(rates));
            Assert.Equal(Pos.Data.cItem.UNDEFINED_VAT, vat.GetValueShow(0));
        }

        [Fact]
        public void DbThermalLoadsItsTablesFromFoldersUnderTheDataRoot()
        {
            string root = Path.Combine(NewDir(), "Data");
            Directory.CreateDirectory(Path.Combine(root, "DbItems"));
            var items = new DsItems.TbItemsDataTable();
            // A single item row, with PLU 7 named Hleb.
            items.Rows.Add("Hleb", 7, "860", 0, 5000, 3000L);
            items.WriteXml(Path.Combine(root, "DbItems", "Items000.xml"));

            var db = new DbThermal();
            db.Load(root);
            Assert.Equal("Hleb", db.Items.FindByPlu(7).Name);
            Assert.Equal("", db.Items.Error);
            Assert.Equal(0, db.Users.ActiveCount);
            // Load creates the sale folder and the clients file when they are missing.
            Assert.True(Directory.Exists(Path.Combine(root, "DbSale")));
            Assert.True(File.Exists(Path.Combine(root, "DbClients", "Clients.xml")));
            Assert.Equal(root + "\\DbSale", db.SaleRoot);
        }
    }
}
