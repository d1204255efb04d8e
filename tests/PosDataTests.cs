using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xunit makes a new instance per test. The invariant culture gives '.' and ',' to the mask
    /// tests, and Dispose restores the thread's own culture.
    /// </summary>
    public class PosDataTests : IDisposable
    {
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        public PosDataTests() { Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = culture; }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FiscalReceiptSplitsLargeQuantityAndSkipsZeroAmounts()
        {
            DsSale sale = new DsSale();
            DsSale.TbHeaderRow h = sale.TbHeader.NewTbHeaderRow();
            h.ClCash = 20000; h.ClTotal = 11111111; h.ClClientID = 3; h.ClUserID = 7;
            DsSale.TbItemsDataTable items = sale.TbItems;
            // A discount of 1000 is 10.00%, so price 100 becomes 90. Quantity 123456789 splits
            // into 789 + 99999000 + 23457000.
            items.Rows.Add(1, "Hleb", "", 100, 123456789L, 1000, 2, 0L, 0L);
            // A discount of 10000 is 100%, so this row's amount is zero and no receipt row is
            // made.
            items.Rows.Add(2, "Poklon", "", 500, 1000L, 10000, 2, 0L, 0L);
            DsFiscalReceipt receipt = new DsFiscalReceipt();

            cData.CalculateFiscalReceipt(h, items, receipt);

            DsFiscalReceipt.TbHeaderRow header = receipt.TbHeader[0];
            Assert.Equal(new object[] { 20000L, 11111111L, 3, 7 }, new object[] { header.ClCash, header.ClTotal, header.ClClientID, header.ClUserID });
            var rows = receipt.TbItems.Cast<DsFiscalReceipt.TbItemsRow>().ToList();
            Assert.Equal(new[] { 789, 99999000, 23457000 }, rows.Select(r => r.ClSold));
            Assert.All(rows, r => Assert.True(r.ClPlu == 1 && r.ClPrice == 90 && r.ClFkHeader == header.ClID));
        }

        [Theory]
        [InlineData(2500L, new[] { 2500 })]
        [InlineData(99999000L, new[] { 99999000 })]
        [InlineData(123456L, new[] { 456, 123000 })]
        [InlineData(250000500L, new[] { 500, 99999000, 99999000, 50002000 })]
        [InlineData(100000000L, new[] { 99999000, 1000 })]
        public void SplitQuantity(long quantity, int[] expected)
        {
            // Each part list sums to the quantity, with the part under 1000 first: 123456 = 456 +
            // 123000, and 250000500 = 500 + 2 × 99999000 + 50002000.
            Assert.Equal(expected, cData.SplitQuantity(quantity));
        }

        [Theory]
        [InlineData(12345, 2500L, 30863L)]
        [InlineData(1, 500L, 1L)]
        [InlineData(100, 1000L, 100L)]
        public void CalculateTotal(int price, long quantity, long expected)
        {
            // Price × quantity / 1000, with halves rounded up: 12345 × 2500 / 1000 = 30862.5,
            // which becomes 30863.
            Assert.Equal(expected, cData.CalculateTotal(price, quantity));
        }

        [Theory]
        [InlineData(12000L, 1, 2000L)]
        [InlineData(110L, 2, 10L)]
        [InlineData(12000L, 0, 0L)]
        public void CalculatePDVTakesRateByRowPosition(long total, int vatIndex, long expected)
        {
            DsConfiguration.TbVatsDataTable vats = new DsConfiguration.TbVatsDataTable();
            vats.Rows.Add(7, "A", 0, "0.00");
            vats.Rows.Add(5, "B", 2000, "20.00");
            vats.Rows.Add(6, "C", 1000, "10.00");
            // vatIndex picks the row position, not the ID column. A rate of 2000 is 20.00%, taken
            // out of a gross total: 12000 × 2000 / 12000 = 2000.
            Assert.Equal(expected, cData.CalculatePDV(total, vats, vatIndex));
        }

        [Theory]
        [InlineData(1000, 1550, 845)]
        [InlineData(999, 5000, 500)]
        [InlineData(1000, 10000, 0)]
        public void CalculatePriceWidthDiscount(int price, int discount, int expected)
        {
            // The discount is in hundredths of a percent. 1000 less 15.50% is 845; 999 less 50% is
            // 499.5, rounded to 500.
            Assert.Equal(expected, cData.CalculatePriceWidthDiscount(price, discount));
        }

        [Theory]
        [InlineData(1234567L, "12,345.67", "1,234.567")]
        [InlineData(5L, "0.05", "0.005")]
        [InlineData(100000L, "1,000.00", "100.000")]
        [InlineData(-123456L, "-1,234.56", "-123.456")]
        [InlineData(-5L, "-0.05", "-0.005")]
        public void MaskValueAndQuantity(long x, string value, string quantity)
        {
            // Values get two decimals and quantities three, both with group separators. The minus
            // sign is kept below one unit too.
            Assert.Equal(value, cData.MaskValue(x));
            Assert.Equal(quantity, cData.MaskQuantity(x));
            Assert.Equal(value, cData.MaskObject(x, 2));
        }

        [Fact]
        public void MaskObjectShowsDbNullAsZero()
        {
            Assert.Equal("0.000", cData.MaskObject(DBNull.Value, 3));
        }

        [Theory]
        [InlineData("12.5", true, 12.5)]
        [InlineData("-1", false, -1)]
        [InlineData("abc", false, 0)]
        public void IsValueFormat(string text, bool ok, double expected)
        {
            decimal result;
            // Negative input is refused but still parsed. Text that isn't a number gives 0.
            Assert.Equal(ok, cData.IsValueFormat(text, out result));
            Assert.Equal((decimal)expected, result);
        }

        [Theory]
        [InlineData("1.500", true)]
        [InlineData("99999", true)]
        [InlineData("100000", false)]
        [InlineData("743.001", false)]
        [InlineData("5.0004", false)]
        [InlineData("-1.5", false)]
        [InlineData("-1", false)]
        [InlineData("x", false)]
        public void IsQuantityFormatAllowsFiveCharactersAndThreeDecimals(string text, bool ok)
        {
            decimal result;
            // The point counts toward the five characters, so "1.500" passes and "743.001" does
            // not.
            Assert.Equal(ok, cData.isQuantityFormat(text, out result));
        }

        [Theory]
        [InlineData("20240101", "20240131", "202401*.xml")]
        [InlineData("20240101", "20241231", "2024*.xml")]
        [InlineData("20240105", "20240105", "20240105.xml")]
        public void CalculateSearchPattern(string start, string end, string expected)
        {
            // The pattern is the common prefix of both dates plus *.xml. Equal dates give a single
            // file name.
            Assert.Equal(expected, cData.CalculateSearchPattern(start, end));
        }

        [Theory]
        [InlineData(" abc ", HorizontalAlignment.Left, 10, "abc")]
        [InlineData("abc", HorizontalAlignment.Right, 6, "   abc")]
        [InlineData("abc", HorizontalAlignment.Center, 10, "   abc   ")]
        [InlineData("abcdef", HorizontalAlignment.Center, 4, "abcd")]
        [InlineData("abc", HorizontalAlignment.Right, 0, "")]
        public void AlignText(string text, HorizontalAlignment align, int length, string expected)
        {
            // Centring splits the padding evenly and drops any odd space: 10 − 3 = 7 gives three
            // spaces on each side. Left alignment trims without padding, and longer text is cut to
            // length.
            Assert.Equal(expected, cData.AlignText(text, align, length));
        }

        static DsItems.TbItemsDataTable Items()
        {
            DsItems.TbItemsDataTable items = new DsItems.TbItemsDataTable();
            items.Rows.Add("Mleko", 1, "860", 2, 1234, 1500L);
            items.Rows.Add("Hleb", 2, "", 1, 5000, 0L);
            items.Rows.Add("Čaj", 3, "861", 2, 99, 7L);
            return items;
        }

        [Fact]
        public void ConvertToDataTableCopiesFilteredSortedRowsIntoTypedTable()
        {
            DataTable result = cData.ConvertToDataTable(Items(), "ClVatIndex = 2", "ClName");
            DsItems.TbItemsDataTable typed = Assert.IsType<DsItems.TbItemsDataTable>(result);
            Assert.Equal(new[] { "Čaj", "Mleko" }, typed.Cast<DsItems.TbItemsRow>().Select(r => r.ClName));
            // Copied rows are accepted, so none of them shows as Added.
            Assert.All(typed.Cast<DataRow>(), r => Assert.Equal(DataRowState.Unchanged, r.RowState));
        }

        [Fact]
        public void DataTable2csvSkipsByteArrayColumns()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Data", typeof(byte[]));
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("a", new byte[] { 1 }, 5);
            string file = Path.Combine(TempDir(), "out.csv");

            Assert.True(cData.DataTable2csv(table, file, ';', new ProgressBar()));
            // byte[] columns are left out. The file is written in UTF-16 with the given separator.
            Assert.Equal(new[] { "Name;Qty", "a;5" }, File.ReadAllLines(file, System.Text.Encoding.Unicode));
        }

        [Theory]
        [InlineData(" tajna\t", "tajna", true)]
        [InlineData(" tajna\t", " tajna\t", true)]
        [InlineData("tajna", "Tajna", false)]
        [InlineData("abcdefghijklmnop", "abcdefghijklXYZ", true)]
        public void UserPasswordCheck(string set, string entered, bool ok)
        {
            cUser user = new cUser();
            user.SetPassword(set);
            // Surrounding whitespace is trimmed on both sides and case matters. Only the first
            // twelve characters are compared.
            Assert.Equal(ok, user.CheckPass(entered));
        }

        [Fact]
        public void PasswordHashIsSaltedPerUserAndOldSha1HashStillLogsIn()
        {
            cUser ana = new cUser(), pera = new cUser();
            ana.SetPassword("1234");
            pera.SetPassword("1234");
            // Each user gets its own salt, so equal passwords store different hashes.
            Assert.NotEqual(ana.Password, pera.Password);
            Assert.True(ana.CheckPass("1234") && pera.CheckPass("1234"));
            Assert.False(ana.CheckPass("4321"));

            // The form that Users.xml files written before the change hold.
            cUser old = new cUser { Password = "06-50-8F-2D-8C-3E-B2-44-D9-31-F2-15-E8-2D-7C-C9-1C-87-F4-98" };
            Assert.True(old.CheckPass("1234"));
            Assert.False(old.CheckPass("4321"));
        }

        [Fact]
        public void LicenseFolderIsCreatedLoadedAndLicenceFileMovedIntoIt()
        {
            string root = TempDir();
            string file = Path.Combine(root, "nova.xml");
            DsLicense.TbLicenceDataTable lic = new DsLicense.TbLicenceDataTable();
            lic.Rows.Add("123456789", "ZZ000000", "AB-CD");
            lic.WriteXml(file);

            cLicense license = new cLicense();
            license.LoadLicenses(root);
            // A missing License folder is created and loads no rows.
            Assert.Equal(0, license.Table.Rows.Count);
            license.AddLicence(file);
            Assert.False(File.Exists(file));
            // The file is moved into License and named by its second column.
            Assert.True(File.Exists(Path.Combine(root, "License", "ZZ000000.xml")));

            cLicense reloaded = new cLicense();
            reloaded.LoadLicenses(root);
            Assert.Equal("123456789", ((DsLicense.TbLicenceRow)reloaded.Table.Rows[0]).ClPIB);
        }

        [Fact]
        public void SaleKeepsOneReceiptPerTable()
        {
            cSale sale = new cSale();
            sale.Init(3);
            sale.SetActiveTable(2, 7);
            Assert.Equal(7, sale.HeaderToSell.ClUserID);
            Assert.Equal("Sto #2", sale.TableName);
            sale.HeaderToSell.ClTotal = 500;

            DsSale.TbBenchShowDataTable shown = sale.TablesToShow;
            // Only table 2 has a receipt, and its total shows as that table's amount.
            Assert.Equal(new[] { false, true, false }, shown.Cast<DsSale.TbBenchShowRow>().Select(r => r.ClStatus));
            Assert.Equal(500L, shown.FindByClID(2).ClAmount);
            // A table with an open receipt can't start another one.
            Assert.Throws<InvalidOperationException>(() => sale.NewSale(2));
            Assert.Equal(2, sale.Clear());
            Assert.Equal(2, sale.TablesToShow.Count);
            Assert.Null(sale.HeaderToSell);
            Assert.Null(sale.ItemsToDraw);
        }

        [Fact]
        public void HeaderKeepsItsOwnColoursAndTracksTheRowNumberColumn()
        {
            GridHeader first = new GridHeader();
            first.BackColor = Color.Gray;
            GridHeader second = new GridHeader();
            second.ForeColor = Color.White;
            // Colours belong to each header, so changing the second one leaves the first's
            // defaults.
            Assert.Equal(new[] { Color.Gray, SystemColors.WindowText }, new[] { first.BackColor, first.ForeColor });

            first.AddColumn(new HeaderCellColumn("ClName", "Naziv", 100));
            first.AddColumn(new HeaderOrderColumn("ClID", "Rb", 30));
            first.InsertColumn(new HeaderCellColumn("ClPlu", "Šifra", 60), 1);
            // Inserting before the row-number column moves OrderIndex from 1 to 2.
            Assert.Equal(2, first.OrderIndex);
            Assert.Equal("ClID", first[first.OrderIndex].ColumnName);
        }

        [Fact]
        public void TextListEnterKeepsTypedTextThatMatchesNothing()
        {
            DataTable clients = new DataTable();
            clients.Columns.Add("ClName");
            clients.Rows.Add("Firma DOO");
            using (Form form = new Form())
            {
                ucTextList list = new ucTextList();
                form.Controls.Add(list);
                // The form is shown so the controls have handles before keys are sent.
                form.Show();
                list.SetList(clients, "ClName", "");
                TextBox text = (TextBox)list.Controls["textBoxText"];
                foreach (string typed in new[] { "Fi", "Zz" })
                {
                    text.Text = typed;
                    Key(list, "textBoxText_KeyUp", Keys.Z);
                }
                // "Zz" matches no client, so Enter must keep it rather than pick a list entry.
                Key(list, "textBoxText_KeyDown", Keys.Enter);
                Assert.Equal("Zz", text.Text);
            }
        }

        static void Key(object target, string method, Keys key)
        {
            // Calls the control's private handler with a null sender.
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(target, new object[] { null, new KeyEventArgs(key) });
        }

        [Fact]
        public void LoadData2GridFillsRowsUnderHeader()
        {
            GridHeader header = new GridHeader();
            header.AddColumn(new HeaderCellColumn("ClPlu", "Šifra", 60, false));
            header.AddColumn(new HeaderCellColumn("ClName", "Naziv", 100));
            header.AddColumn(new HeaderShowColumn("ClPrice", "Cena", 80, 2));
            header.AddColumn(new HeaderCheckBoxColumn("ClVatIndex", "PDV", 40, v => v == 2));
            SourceGrid.Grid grid = new SourceGrid.Grid();

            Assert.True(Grids.LoadData2Grid(grid, Items(), header, Color.White, Color.Empty, false));

            // Row 0 is the header, followed by one row per item.
            Assert.Equal(4, grid.RowsCount);
            Assert.False(grid.Columns[0].Visible);
            Assert.Equal("Naziv", grid[0, 1].Value);
            Assert.Equal(2, grid[2, 0].Value);
            Assert.Equal("Hleb", grid[2, 1].Value);
            // 1234 with two decimals reads 12.34. The checkbox tag is 1 where the VAT index is 2
            // and 0 elsewhere.
            Assert.Equal("12.34", grid[1, 2].Value);
            Assert.Equal(new object[] { 1, 0 }, new[] { grid[1, 3].Tag, grid[2, 3].Tag });
        }
    }
}
