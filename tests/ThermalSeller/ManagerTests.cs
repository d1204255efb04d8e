/*
 * Drives the manager's screens through FmMain and checks what the data layer writes to disk. Open
 * builds a configuration and a DbThermal in a new Data folder and seeds bread at PLU 7 and the
 * manager mika. It sets Global.LocalFolder to the folder above Data, runs the load splash and logs
 * mika in. Its timer then fills every modal dialog from answer, records the label texts of message
 * boxes in boxes, and confirms. Tests set answer before sending keys through Key, then read the
 * saved files back with new tables. The two rotation and import tests use tbItems alone, without
 * Open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pos.Data;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    // The manager's screens as FmMain hosts them for "mika" on the printer Zero. A timer fills the
    // open dialog with `answer` (control name -> text) and confirms it and every message box.
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// Set by Open; in tests that skip Open, data and main stay null, and Dispose checks main
        /// for that.
        /// </summary>
        private string data;
        private FmMain main;
        /// <summary>
        /// Keys are control names. A value is written into any open dialog that has a control of
        /// that name, so entries left from an earlier step keep applying until cleared.
        /// </summary>
        private readonly Dictionary<string, string> answer = new Dictionary<string, string>();
        /// <summary>
        /// Labels on FrmBase forms are not collected, so this holds only the texts of the other
        /// modal boxes.
        /// </summary>
        private readonly List<string> boxes = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };

        private static string NewData()
        {
            // The path ends in \Data, which Open strips off again for Global.LocalFolder.
            return Path.Combine(Path.GetTempPath(), "ts_mgr_" + Guid.NewGuid().ToString("N")) + "\\Data";
        }

        private void Open()
        {
            data = NewData();
            new cConfiguration().LoadConfiguration(data);
            DbThermal db = new DbThermal();
            db.Load(data);
            cItem bread = new cItem { Plu = 7, Name = "Hleb", Barcode = "8600007", Quantity = 1000 };
            db.Items.UpdateItem(ref bread);
            cUser mika = new cUser { Name = "Mika", UserName = "mika", Type = UserType.Menadžer, Status = UserStatus.Aktivan };
            mika.SetPassword("1111");
            db.Users.UpdateUser(ref mika);
            // Removing the last five characters drops \Data, so LocalFolder is the parent of the
            // seeded folder.
            Global.LocalFolder = data.Remove(data.Length - 5);
            // A new configuration object replaces any configuration left by an earlier test.
            Global.Configuration = new cConfiguration();
            main = new FmMain();
            // The splash must return OK before the next line reads Global.dbThermal.
            using (FmInitLoad splash = new FmInitLoad(main, "")) Assert.Equal(DialogResult.OK, splash.ShowDialog());
            main.OrganiseForm(Global.dbThermal.Users.GetUser("mika", "1111", false), 1);
            main.Show();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    // The main form, forms owned by other threads and modeless forms are left
                    // alone.
                    if (f == main || f.InvokeRequired || !f.Modal) continue;
                    foreach (KeyValuePair<string, string> a in answer) if (f.Controls.ContainsKey(a.Key)) f.Controls[a.Key].Text = a.Value;
                    foreach (Control c in f.Controls) if (!(f is FrmBase) && c is Label) boxes.Add(c.Text);
                    ((Button)f.AcceptButton).PerformClick();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // The timer is disposed first so that no tick fires into a disposed main form.
            timer.Dispose();
            if (main != null) main.Dispose();
            // The printer and configuration are static and shared, so they are reset for the next
            // test.
            Global.ThermalPrinter.Disconnect("", "");
            Global.Configuration = new cConfiguration();
        }

        // FmMain hands a manager's keys to ucAdmin: F1-F6 pick a screen, the rest go to that screen.
        private void Key(params Keys[] keys)
        {
            // Keys go straight to ProcessKey, so focus and the form's own key handling play no
            // part.
            foreach (Keys key in keys) ((ucAdmin)main.Controls["ucAdmin"]).ProcessKey(new KeyEventArgs(key));
        }

        [Fact]
        public void NewItemGetsTheNextPluAndIsReadBackFromTheItemsFiles()
        {
            Open();
            answer["textBoxName"] = "Sok";
            answer["textBoxBarcode"] = "8600008";
            answer["textBoxPrice"] = "80";
            // F1 picks the items screen and F12 opens a new item there. The saved item is expected
            // at PLU 8, one past the seeded 7.
            Key(Keys.F1, Keys.F12);
            Assert.Contains("Podaci o novom artiklu su uspešno sačuvani!", boxes);
            tbItems items = new tbItems();
            items.Load(data + "\\DbItems");
            cItem sok = items.FindByPlu(8);
            // The typed price of 80 is read back as 8000.
            Assert.Equal(new object[] { "Sok", "8600008", 8000 }, new object[] { sok.Name, sok.Barcode, sok.Price });
        }

        [Fact]
        public void NewClientIsSavedAndAnEditKeepsItsNote()
        {
            Open();
            answer["textBoxName"] = "Alfa doo";
            answer["textBoxNote"] = "plaća čekom";
            Key(Keys.F2, Keys.F8);
            Assert.Contains("Podaci o novom klijentu su uspešno sačuvani!", boxes);
            // Clearing answer stops the name and note from being typed again, so the edit sets
            // only the town and the note must survive.
            answer.Clear();
            answer["textBoxTown"] = "Niš";
            Key(Keys.F9);
            Assert.Contains("Podaci o klijentu su uspešno izmenjeni!", boxes);
            tbClient clients = new tbClient();
            clients.Load(data + "\\DbClients");
            // Only one client exists, so row 0 is Alfa.
            cClient alfa = tbClient.Row2Client(clients.Table[0]);
            Assert.Equal(new[] { "Alfa doo", "Niš", "plaća čekom" }, new[] { alfa.Name, alfa.Town, alfa.Note });
        }

        // Each save goes to the next of four files; a newest file damaged partway falls back to the one
        // before, and the next save goes to the slot after that one.
        [Fact]
        public void ItemsRotateOverFourFilesAndFallBackToTheOlderFile()
        {
            string dir = NewData();
            tbItems items = new tbItems();
            items.Load(dir);
            for (int plu = 1; plu <= 4; plu++)
            {
                cItem item = new cItem { Plu = plu, Name = "A" + plu };
                items.UpdateItem(ref item);
                // PLU n's save lands in Items00(n mod 4) and is dated 10 - n minutes ago. So
                // Items000.xml, from PLU 4, is the newest at 6 minutes, and Items001.xml, from PLU
                // 1, is the oldest at 9 minutes.
                File.SetLastWriteTime(dir + "\\Items00" + (plu % 4) + ".xml", DateTime.Now.AddMinutes(plu - 10));
            }
            string newest = File.ReadAllText(dir + "\\Items000.xml");
            // Cutting at the last closing tag leaves broken XML, so the load reports an error and
            // falls back to Items003.xml with three items.
            File.WriteAllText(dir + "\\Items000.xml", newest.Remove(newest.LastIndexOf("</")));
            items.Load(dir);
            Assert.NotEqual("", items.Error);
            Assert.Equal(3, items.Table.Count);
            cItem next = new cItem { Plu = 9, Name = "B" };
            // This save must go to the slot after Items003, which overwrites the damaged
            // Items000.xml, so the next load succeeds with PLUs 1, 2, 3 and 9.
            items.UpdateItem(ref next);
            items.Load(dir);
            Assert.Equal("", items.Error);
            // An empty filter sorted on ClPlu returns every row in PLU order.
            Assert.Equal(new[] { 1, 2, 3, 9 }, Array.ConvertAll(items.Table.Select("", "ClPlu"), r => (int)r["ClPlu"]));
        }

        [Fact]
        public void ImportMergesByPluKeepingAPriceThatDoesNotParseAndSkipsBadRows()
        {
            tbItems items = new tbItems();
            items.Load(NewData());
            cItem bread = new cItem { Plu = 1, Name = "Hleb", Quantity = 1000 }, salt = new cItem { Plu = 2, Name = "So", Price = 3000 };
            items.UpdateItem(ref bread);
            items.UpdateItem(ref salt);
            DataTable sheet = new DataTable();
            foreach (string c in new[] { "Plu", "Barcode", "Name", "Vat", "Price", "Quantity" }) sheet.Columns.Add(c);
            // PLU 1 updates bread with a trimmed name, price 55.5 as 5550 and quantity 3 as 3000.
            // PLU 4 is new, with 1.5 stored as 1500. PLU 2 has an empty price, so salt keeps 3000.
            // The row with x has no numeric PLU and is skipped.
            sheet.Rows.Add("1", "860001", " Hleb crni ", "2", "55.5", "3");
            sheet.Rows.Add("4", "", "Mleko", "1", "120", "1.5");
            sheet.Rows.Add("2", "", "So", "1", "", "2");
            sheet.Rows.Add("x", "", "Loše", "1", "1", "1");
            using (Timer closer = new Timer { Interval = 200 })
            {
                // Any modal box raised during Import is closed here so that the call can return.
                closer.Tick += delegate { foreach (Form f in new ArrayList(Application.OpenForms)) if (f.Modal) f.Close(); };
                closer.Start();
                Assert.False(items.Import(sheet, new ProgressBar()));
            }
            // Only PLU 4 is added, so bread, salt and milk make three rows.
            Assert.Equal(3, items.Table.Count);
            cItem crni = items.FindByPlu(1), milk = items.FindByPlu(4);
            Assert.Equal(new object[] { "Hleb crni", "860001", 2, 5550, 3000L }, new object[] { crni.Name, crni.Barcode, crni.VatIndex, crni.Price, crni.Quantity });
            Assert.Equal(1500L, milk.Quantity);
            Assert.Equal(new object[] { 3000, 2000L }, new object[] { items.FindByPlu(2).Price, items.FindByPlu(2).Quantity });
        }
    }
}
