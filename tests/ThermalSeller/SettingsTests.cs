using System;
using System.Data;
using System.IO;
using Pos.Define;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    public class SettingsTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FreshConfigurationGetsDefaultsAndKeepsSavedChanges()
        {
            string dir = NewDir();
            var config = new cConfiguration();
            config.LoadConfiguration(dir);
            Assert.Equal("Zero", config.PrinterSettings.PrnPrinterName);
            Assert.Equal(1, config.ApplicationSettings.TableCount);
            Assert.Equal(-1, config.Vat[8]);

            config.ApplicationSettings.RestaurantMode = true;
            config.PrinterSettings.PrnBaudRate = 19200;
            config.Save();
            config = new cConfiguration();
            config.LoadConfiguration(dir);
            Assert.True(config.ApplicationSettings.RestaurantMode);
            Assert.Equal(19200, config.PrinterSettings.PrnBaudRate);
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
            if (nullColumn != null) ds.Tables[table].Rows[0][nullColumn] = DBNull.Value;
            else ds.Tables[table].Rows.RemoveAt(0);
            ds.WriteXml(file, XmlWriteMode.WriteSchema);

            config = new cConfiguration();
            config.LoadConfiguration(dir);
            Assert.Equal("Zero", config.PrinterSettings.PrnPrinterName);
            Assert.Equal(1, config.ApplicationSettings.TableCount);
            Assert.Equal("**.**", config.Vat.GetValueShow(0));
            Assert.Equal("Hvala", config.PrintInfo.Lines[0]);
            ds = new DsConfiguration();
            ds.ReadXml(file);
            Assert.Equal(table == "TbVats" ? 9 : 1, ds.Tables[table].Rows.Count);
            Assert.False(ds.Tables[table].Rows[0].IsNull(ds.Tables[table].Columns[0]));
        }

        [Fact]
        public void VatLoadTakesPrinterRatesAndTellsWhetherAnythingChanged()
        {
            var vat = new cVat();
            vat.Init(new DsConfiguration().TbVats);
            decimal[] rates = { 20, 10, 0, -1, -1, -1, -1, -1, 8.5M };
            Assert.True(vat.Load(rates));
            Assert.Equal(2000, vat[0]);
            Assert.Equal("20.00", vat.GetValueShow(0));
            Assert.Equal("0.00", vat.GetValueShow(2));
            Assert.Equal(-1, vat[3]);
            Assert.Equal(Pos.Data.cItem.UNDEFINED_VAT, vat.GetValueShow(3));
            Assert.Equal(850, vat[8]);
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
            items.Rows.Add("Hleb", 7, "860", 0, 5000, 3000L);
            items.WriteXml(Path.Combine(root, "DbItems", "Items000.xml"));

            var db = new DbThermal();
            db.Load(root);
            Assert.Equal("Hleb", db.Items.FindByPlu(7).Name);
            Assert.Equal("", db.Items.Error);
            Assert.Equal(0, db.Users.ActiveCount);
            Assert.True(Directory.Exists(Path.Combine(root, "DbSale")));
            Assert.True(File.Exists(Path.Combine(root, "DbClients", "Clients.xml")));
            Assert.Equal(root + "\\DbSale", db.SaleRoot);
        }
    }
}
