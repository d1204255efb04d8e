/*
 * Drives the sale screen the way a cashier would, by calling its private event handlers and key
 * processing. Each test then checks the lines on screen, the saved day receipt file and the item
 * stock. Open builds a fresh data folder, loads it through the splash and logs in. After that, a
 * WinForms timer answers every modal dialog on the UI thread while a handler is blocked in
 * ShowDialog. Type, Pay and Charge feed the search box, the payment boxes and F12, and Lines
 * renders the current receipt as PLU:quantity-discount. The expected numbers show quantities in
 * thousandths of a unit and money in hundredths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using Pos.FiscalPrinters;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    // The sale screen as FmMain hosts it for cashier "ana" on the printer Zero. Modal dialogs are
    // answered by a timer: boxes are read and confirmed, quantity/discount dialogs get `answer`.
    public class SaleTests : IDisposable
    {
        /// <summary>
        /// Per-test temp folder; the data lives in its Data subfolder, and the day receipt files
        /// are read back from there.
        /// </summary>
        private string root;
        private FmMain main;
        private ucSale sale;
        /// <summary>
        /// Text written into quantity or discount dialogs before confirming; null leaves their
        /// boxes untouched and only confirms them.
        /// </summary>
        private string answer;
        /// <summary>
        /// Label texts of every non-FrmBase modal form, in the order they appeared; an empty list
        /// means no message box was shown.
        /// </summary>
        private readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Set once an error box appeared while a form titled "Naplata" was still open; it is never
        /// reset within a test.
        /// </summary>
        private bool progressAtError;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside the message loop of a modal
        /// dialog, so it can answer dialogs that block the test's call.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };

        private void Open(bool restaurant = false, int table = 1)
        {
            root = Path.Combine(Path.GetTempPath(), "ts_sale_" + Guid.NewGuid().ToString("N"));
            string data = root + "\\Data";
            cConfiguration config = new cConfiguration();
            config.LoadConfiguration(data);
            // Both discount switches are on; the client test relies on the client's discount
            // landing on new lines by itself.
            config.ApplicationSettings.EnableDiscount = config.ApplicationSettings.AutoClientDiscount = true;
            config.ApplicationSettings.RestaurantMode = restaurant;
            config.ApplicationSettings.TableCount = 3;
            config.Save();
            DbThermal db = new DbThermal();
            db.Load(data);
            // Each row is PLU, name, barcode, price and stock, e.g. Hleb costs 6000 with stock
            // 10000. Jaja has no stock for the shortage case, and only Mleko and Kafa have
            // barcodes, sharing the prefix 860000.
            foreach (object[] o in new[] { new object[] { 1, "Hleb", "", 6000, 10000L }, new object[] { 2, "Mleko", "8600001000012", 12000, 5000L },
                new object[] { 3, "Kafa", "8600002000011", 35000, 2000L }, new object[] { 5, "Jaja", "", 2000, 0L } })
            {
                cItem item = new cItem { Plu = (int)o[0], Name = (string)o[1], Barcode = (string)o[2], Price = (int)o[3], Quantity = (long)o[4], VatIndex = 3 };
                db.Items.UpdateItem(ref item);
            }
            cClient client = new cClient { Name = "Firma DOO", Discount = 1000 };
            db.Clients.UpdateClient(ref client);
            cUser ana = new cUser { Name = "ana", UserName = "ana", Type = UserType.Kasir, Status = UserStatus.Aktivan };
            ana.SetPassword("1234");
            db.Users.UpdateUser(ref ana);

            Global.LocalFolder = root;
            Global.Configuration = new cConfiguration();
            main = new FmMain();
            // The splash must end with OK; the timer is not started yet, so a box during loading
            // would block here.
            using (FmInitLoad splash = new FmInitLoad(main, "")) Assert.Equal(DialogResult.OK, splash.ShowDialog());
            // Logs in as ana on the given table; in restaurant mode this is the table the sale
            // belongs to.
            main.OrganiseForm(Global.dbThermal.Users.GetUser("ana", "1234", false), table);
            main.Show();
            sale = (ucSale)main.Controls["ucSale"];
            timer.Tick += (s, e) =>
            {
                // Iterates a copy, because clicking the accept button closes the dialog and
                // changes OpenForms during the loop.
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (f == main || f.InvokeRequired || !f.Modal) continue;
                    // The discount dialog takes the answer in textBoxDiscount; every other FrmBase
                    // dialog takes it in textBoxQuantity.
                    if (f is FrmBase && answer != null) f.Controls[f is FmDiscount ? "textBoxDiscount" : "textBoxQuantity"].Text = answer;
                    foreach (Control c in f.Controls) if (!(f is FrmBase) && c is Label) boxes.Add(c.Text);
                    // Records whether the payment progress form "Naplata" is still open when the
                    // error box shows.
                    if (f.Text == "GREŠKA")
                        progressAtError |= new ArrayList(Application.OpenForms).Cast<Form>().Any(x => x.Text == "Naplata");
                    ((Button)f.AcceptButton).PerformClick();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            if (main != null) main.Dispose();
            // Global objects outlive the test instance, so the printer connection is closed here.
            Global.ThermalPrinter.Disconnect("", "");
            Global.Configuration = new cConfiguration();   // the splash loads it once per run
        }

        private static void Call(object target, string method, EventArgs e)
        {
            // The handler is called with a null sender; a misspelled method name makes GetMethod
            // return null, and Invoke then throws.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, e });
        }

        // Text in the search box, then Enter (or another key).
        private void Type(string text, Keys key = Keys.Return)
        {
            sale.Controls["textBoxSearch"].Text = text;
            // Delete instead of Enter is how the test removes the selected line.
            Call(sale, "textBoxSearch_PreviewKeyDown", new PreviewKeyDownEventArgs(key));
        }

        private void Pay(string cash, string card = "0", string cheque = "0")
        {
            string[] texts = { cash, card, cheque };
            string[] names = { "textBoxCash", "textBoxCard", "textBoxCheque" };
            for (int i = 0; i < 3; i++)
            {
                sale.Controls[names[i]].Text = texts[i];
                // Each box's Leave handler runs right after its text is set, cash first, then
                // card, then cheque, as focus would move.
                Call(sale, names[i] + "_Leave", EventArgs.Empty);
            }
        }

        private void Charge() { sale.ProcessKey(new KeyEventArgs(Keys.F12)); }

        private string Lines()
        {
            // E.g. one unit of PLU 1 with 5.00 off renders as "1:1000-500"; lines without discount
            // omit the suffix.
            return string.Join(" ", Global.Sell.ItemsToDraw.Cast<DsSale.TbItemsRow>().Select(r => r.ClPlu + ":" + r.ClQuantity + (r.ClDiscount > 0 ? "-" + r.ClDiscount : "")));
        }

        [Fact]
        public void ChargeSavesTheDaysReceiptLowersStockAndClearsTheScreen()
        {
            Open();
            Type("1");
            Type("8600001000012");
            // "+2" adds two units to the last line, turning 2:1000 into 2:3000.
            Type("+2");
            // 400 + 100 = 500.00 covers the total 6000 + 3 × 12000 = 42000.
            Pay("400", "100");
            Charge();

            // No message box of any kind may have appeared.
            Assert.Empty(boxes);
            Assert.False(sale.isOpenReceipt());
            DsFiscalReceipt day = new DsFiscalReceipt();
            day.ReadXml(root + "\\Data\\DbSale\\" + DateTime.Now.ToString("yyyyMMdd") + ".xml");
            Assert.Equal(new object[] { 40000L, 10000L, 42000L }, new object[] { day.TbHeader[0].ClCash, day.TbHeader[0].ClCard, day.TbHeader[0].ClTotal });
            Assert.Equal(new[] { "1:1000", "2:3000" }, day.TbItems.Cast<DsFiscalReceipt.TbItemsRow>().Select(r => r.ClPlu + ":" + r.ClSold));
            tbItems stock = new tbItems();
            stock.Load(root + "\\Data\\DbItems");
            // Stock drops by what was sold: 10000 − 1000 and 5000 − 3000.
            Assert.Equal(new[] { 9000L, 2000L }, new[] { stock.FindByPlu(1).Quantity, stock.FindByPlu(2).Quantity });
        }

        [Theory]
        [InlineData("1", false, "1:1000", null)]
        [InlineData("8600001000012", false, "2:1000", null)]
        [InlineData("8600002", false, "3:1000", null)]                 // barcode prefix with one match
        [InlineData("2000002015005", true, "2:1500", null)]            // scale label: PLU 2, 1.500
        [InlineData("Hl", false, "1:1000", null)]                      // name prefix with one match
        [InlineData("860000", false, "", "Postoji više artikala sa unetim delom barkoda!")]
        [InlineData("99", false, "", "Artikal sa unetom šifrom kodom nije pronađen!")]
        [InlineData("Xy", false, "", "Artikal nije pronađen!")]
        [InlineData("   ", false, "", "Ni jedan artikal nije označen!")] // blank is an empty box
        public void AddsByEachKindOfCode(string code, bool weightMode, string lines, string error)
        {
            Open();
            // Set on the live configuration after loading, so it applies to the very next code
            // typed.
            Global.Configuration.ApplicationSettings.WightBarcodeMode = weightMode;
            Type(code);
            Assert.Equal(lines, Lines());
            Assert.Equal(error, boxes.LastOrDefault());
        }

        [Theory]
        [InlineData(false, "3|+5", null, "3:2000", null)]              // the dialog proposes the stock
        [InlineData(true, "3|+5", null, "3:6000", null)]
        [InlineData(false, "5", null, "", "Nedovoljne zalihe")]
        [InlineData(false, "1|-0.5", null, "1:500", null)]
        [InlineData(false, "1|-1", null, "", "Da lis te sigurni")]     // the whole line after confirmation
        [InlineData(false, "1|+x", null, "1:1000", "Neispravan format")]
        [InlineData(false, "1|", "3", "1:3000", null)]                 // Enter on an empty box edits the line
        [InlineData(false, "1|{DEL}", null, "", "Da lis te sigurni")]
        public void QuantityAndStockChecks(bool allowMinus, string codes, string dialog, string lines, string box)
        {
            Open();
            // Decides whether a quantity over stock is accepted or capped by the dialog.
            Global.Configuration.ApplicationSettings.AlowMinusQuntity = allowMinus;
            answer = dialog;
            // For example, "3|+5" adds Kafa (stock 2000) and then asks for 5 more. Without minus
            // stock the dialog proposes 2000 and is confirmed; with it the line becomes 1000 +
            // 5000 = 6000.
            foreach (string code in codes.Split('|'))
                if (code == "{DEL}") Type("", Keys.Delete); else Type(code);
            Assert.Equal(lines, Lines());
            // A null expectation means no box at all; otherwise only the last box's start is
            // compared.
            Assert.True(box == null ? boxes.Count == 0 : boxes.Last().StartsWith(box));
        }

        [Theory]
        [InlineData("", "100", "0", "0", "Ne postoji iznos za naplatu!")]
        [InlineData("1", "50", "0", "0", "Nedovoljno sredstava za naplatu!")]
        [InlineData("1", "0", "100", "0", "Preveliki iznos za naplatu po kartici!")]
        [InlineData("1", "0", "0", "100", "Preveliki iznos za naplatu po čeku!")]
        [InlineData("1", "50", "20", "0", null)]                       // change 10 out of the cash 50
        public void PaymentChecks(string code, string cash, string card, string cheque, string error)
        {
            Open();
            if (code != "") Type(code);
            Pay(cash, card, cheque);
            Charge();
            Assert.Equal(error, boxes.LastOrDefault());
            // The receipt stays open only when the charge is refused while lines exist; with no
            // code there is nothing to keep open.
            Assert.Equal(error != null && code != "", sale.isOpenReceipt());
        }

        [Fact]
        public void ClientDiscountGoesOnNewLinesPopustOnAllAndTheClientEndsWithTheReceipt()
        {
            Open();
            Type("1");
            ucTextList clients = (ucTextList)sale.Controls["clientsList"];
            clients.Text = "Firma DOO";
            // The list's own Leave handler runs before the sale's clientsList_Leave, as leaving
            // the control would trigger them.
            Call(clients, "ucTextList_Leave", EventArgs.Empty);
            Call(sale, "clientsList_Leave", EventArgs.Empty);
            Type("2");
            Assert.Equal("1:1000 2:1000-1000", Lines());
            answer = "5";
            ((Button)sale.Controls["buttonDiscount"]).PerformClick();
            // The discount button replaces both discounts, the client one included, with the 5
            // given to the dialog.
            Assert.Equal("1:1000-500 2:1000-500", Lines());
            // 6000 − 300 + 12000 − 600 = 17100.
            Assert.Equal(17100L, Global.Sell.HeaderToSell.ClTotal);
            Pay("200");
            Charge();
            Assert.Equal(1, Global.dbThermal.Sale.dsFiscalReceipts.TbHeader[0].ClClientID);
            Type("1");
            // The client ended with the charged receipt, so the next line has no discount.
            Assert.Equal("1:1000", Lines());
        }

        [Fact]
        public void RestaurantChargeEmptiesOnlyItsTableAndClosesTheMainForm()
        {
            Open(true, 2);
            Type("1");
            main.Hide();
            // Switches the same form to table 3; in restaurant mode the login goes by password
            // with an empty name.
            main.OrganiseForm(Global.dbThermal.Users.GetUser("", "1234", true), 3);
            main.Show();
            Type("2");
            Pay("200");
            Charge();
            Assert.False(main.Visible);
            // Table 2 keeps its 6000 from Hleb, and the charged table 3 drops to 0.
            Assert.Equal(new[] { 0L, 6000L, 0L }, Global.Sell.TablesToShow.Cast<DsSale.TbBenchShowRow>().Select(t => t.ClAmount));
        }

        // Zero that fails the named step once, as a printer out of paper would.
        private class Jammed : Zero
        {
            /// <summary>
            /// Name of the call that fails; Fail clears it after one throw, so the next attempt
            /// succeeds.
            /// </summary>
            public string Step;
            private int Fail(string step) { if (Step == step) { Step = null; throw new FiscalPrinterException("Nema papira!"); } return 0; }
            public override int OpenFiscalReceipt() { return Fail("Open"); }
            public override int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity) { return Fail("Sell"); }
        }

        // Before the printer opens the receipt nothing is saved and the cashier charges again; once it is
        // open the sale is saved and the printer's receipt is closed on the next start, so the screen is cleared.
        [Theory]
        [InlineData("Open", "Greška pri otvaranju fiskalnog računa!")]
        [InlineData("Sell", "Greška pri prodaji artikala!")]
        public void ChargeAgainAfterAPrinterFailureSavesTheSaleOnce(string step, string error)
        {
            Open();
            // Puts the jammed printer in place of the private printer inside the global
            // VirtualPrinter.
            typeof(VirtualPrinter).GetField("fiscalPrinter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Global.ThermalPrinter, new Jammed { Step = step });
            Type("1");
            Pay("100");
            Charge();
            Assert.StartsWith(error, boxes.Last());
            // The second charge after the failure must finish the sale without a new error.
            Charge();
            Assert.False(sale.isOpenReceipt());
            DsFiscalReceipt day = new DsFiscalReceipt();
            day.ReadXml(root + "\\Data\\DbSale\\" + DateTime.Now.ToString("yyyyMMdd") + ".xml");
            Assert.Equal(new[] { "1:1000" }, day.TbItems.Cast<DsFiscalReceipt.TbItemsRow>().Select(r => r.ClPlu + ":" + r.ClSold));
            // Exactly one header and one line: the retry did not save the sale twice, and stock
            // dropped only once, to 9000.
            Assert.Single(day.TbHeader);
            Assert.Equal(9000L, Global.dbThermal.Items.FindByPlu(1).Quantity);
        }

        [Fact]
        public void FailedStockUpdateClosesTheProgressWindowBeforeItsMessage()
        {
            Open();
            Type("1");
            Pay("100");
            // Removing the item makes the stock update after payment fail.
            Global.dbThermal.Items.DeleteItem(1);
            Charge();
            Assert.StartsWith("Greška pri sinhronizaciji baze artikala!", boxes.Last());
            Assert.False(progressAtError);
            // The failed stock update leaves the receipt open for another attempt.
            Assert.True(sale.isOpenReceipt());
        }
    }
}
