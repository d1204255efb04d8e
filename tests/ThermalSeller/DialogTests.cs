/*
 * Tests the seller's input dialogs by filling their text boxes, pressing OK through PressOk and
 * checking the outcome. It also tests the charge window that ThSale shows. PressOk runs a 100 ms
 * timer while the click is handled. That timer reads and closes any box titled GREŠKA on this
 * thread. A rejected entry therefore returns the message, and an accepted entry returns null. The
 * item and user tests load their tables from new folder names made by NewDir, so saved rows do not
 * carry over between runs.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    public class DialogTests
    {
        // Shows the dialog, presses its OK button and returns the text of the error box it raised
        // (closed by a timer running in the box's modal loop), or null.
        private static string PressOk(Form form)
        {
            string error = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in new ArrayList(Application.OpenForms))
                        if (!box.InvokeRequired && box.Text == "GREŠKA")
                        {
                            // Only the last label's text is kept if a box holds several labels.
                            foreach (Control c in box.Controls) if (c is Label) error = c.Text;
                            box.Close();
                        }
                };
                form.Show();
                timer.Start();
                ((Button)form.Controls["buttonOk"]).PerformClick();
            }
            return error;
        }

        private static string NewDir()
        {
            // Each call returns a new folder name under the temp path; the folder is not created
            // here.
            return Path.Combine(Path.GetTempPath(), "ts_dlg_" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Each row gives the edit flag, the typed PLU and barcode, and whether OK is accepted. The
        /// printer base passed to FmItem is 100, so PLU 101 fails. Bread holds PLU 1 and barcode
        /// 8600001, and these count as taken unless bread itself is being edited.
        /// </summary>
        [Theory]
        [InlineData(false, "5", "", true)]
        [InlineData(false, "101", "", false)]          // above the printer's PLU base
        [InlineData(false, "1", "", false)]            // PLU taken
        [InlineData(false, "5", "8600001", false)]     // barcode taken
        [InlineData(true, "1", "8600001", true)]       // its own barcode
        public void ItemNeedsFreePluWithinPrinterBaseAndFreeBarcode(bool edit, string plu, string barcode, bool ok)
        {
            tbItems items = new tbItems();
            items.Load(NewDir());
            cItem bread = new cItem { Plu = 1, Name = "Hleb", Barcode = "8600001" };
            items.UpdateItem(ref bread);
            // When editing, bread is loaded back by PLU so that its own barcode is not seen as
            // taken; a new item starts at PLU 2.
            cItem item = edit ? items.FindByPlu(1) : new cItem { Plu = 2 };
            using (FmItem form = new FmItem(item, edit, 100, items))
            {
                form.Controls["textBoxPlu"].Text = plu;
                form.Controls["textBoxBarcode"].Text = barcode;
                form.Controls["textBoxName"].Text = "Mleko";
                form.Controls["textBoxPrice"].Text = "12.5";
                Assert.Equal(ok, PressOk(form) == null);
                Assert.Equal(ok, form.DialogResult == DialogResult.OK);
                // A rejected entry must leave the PLU as it came in, 1 when editing bread and 2
                // for a new item; an accepted entry returns the typed PLU.
                Assert.Equal(ok ? int.Parse(plu) : (edit ? 1 : 2), form.GetControlData().Plu);
            }
        }

        /// <summary>
        /// The assertions show the text is read in whole units and scaled by 1000, so 5 becomes
        /// 5000 and 7 becomes 7000. Seven is above the 5000 given to the form and passes only with
        /// minus stock, x never parses, and on rejection the data stays 5000.
        /// </summary>
        [Theory]
        [InlineData(false, "5", 5000L)]
        [InlineData(false, "7", -1L)]                  // more than the stock
        [InlineData(true, "7", 7000L)]
        [InlineData(false, "x", -1L)]
        public void QuantityAboveStockOnlyWithMinusStock(bool allowMinus, string text, long expected)
        {
            using (FmMinQuantity form = new FmMinQuantity("Hleb", 5000, 5000, allowMinus))
            {
                form.Controls["textBoxQuantity"].Text = text;
                Assert.Equal(expected < 0, PressOk(form) != null);
                Assert.Equal(expected < 0 ? 5000 : expected, form.GetControlData());
            }
        }

        [Fact]
        public void ChangedPasswordLogsInAndOldOneNoLonger()
        {
            tbUsers users = new tbUsers();
            users.Load(NewDir());
            cUser ana = new cUser { Name = "Ana", UserName = "ana", Type = UserType.Kasir, Status = UserStatus.Aktivan };
            ana.SetPassword("old");
            users.UpdateUser(ref ana);
            // A wrong confirmation must raise an error box; after the second box is corrected,
            // pressing OK on the same form must succeed.
            using (FmChangePass form = new FmChangePass(ana))
            {
                form.Controls["textBoxPass"].Text = "new";
                form.Controls["textBoxPass2"].Text = "nwe";
                Assert.NotNull(PressOk(form));
                form.Controls["textBoxPass2"].Text = "new";
                Assert.Null(PressOk(form));
            }
            // The new password reaches the table only through this call, so the dialog must have
            // changed ana through the reference it was given.
            users.UpdateUser(ref ana);
            Assert.NotNull(users.GetUser("ana", "new", false));
            Assert.Null(users.GetUser("ana", "old", false));
        }

        [Fact]
        public void ChargeWindowIsGoneAfterAbortAndAbortRepeats()
        {
            // The window titled Naplata must be open after Start and the updates, and calling
            // Abort twice must neither throw nor leave it open.
            ThSale sale = new ThSale("10.00", "20.00", "10.00");
            sale.Start();
            sale.SetText("Programiranje artikala u toku...");
            sale.SetProgress(50);
            // OpenForms is copied so the check does not enumerate the live collection.
            Assert.Contains(new ArrayList(Application.OpenForms).ToArray(), f => ((Form)f).Text == "Naplata");
            sale.Abort();
            sale.Abort();
            Assert.DoesNotContain(new ArrayList(Application.OpenForms).ToArray(), f => ((Form)f).Text == "Naplata");
        }
    }
}
