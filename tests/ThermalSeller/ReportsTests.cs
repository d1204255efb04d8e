/*
 * Checks the report screens and calculators against day files written straight into the sales
 * folder. NewData points Global.Configuration and Global.dbThermal at a new Data folder, and
 * SaveDay writes one receipt file per day. Field and Click reach private controls and handlers by
 * reflection, while a timer closes modal boxes. Expected amounts are raw stored values passed
 * through cData.MaskValue, so they compare with what the reports show. Most reports are run twice
 * on one instance, so a second run must give the same rows.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using ThermalReports;
using ThermalSeller;
using ThermalSeller.src.Reports;
using Xunit;

namespace Tests.ThermalSeller
{
    public class ReportsTests
    {
        static readonly DateTime Day1 = new DateTime(2024, 3, 1), Day2 = new DateTime(2024, 3, 2);

        /// <summary>
        /// The global configuration and database are replaced on each call, so a test sees only the
        /// files it wrote itself.
        /// </summary>
        static string NewData()
        {
            string data = Path.Combine(Path.GetTempPath(), "ts_rep_" + Guid.NewGuid().ToString("N")) + "\\Data";
            Global.Configuration = new cConfiguration();
            Global.Configuration.LoadConfiguration(data);
            Global.dbThermal = new DbThermal();
            Global.dbThermal.Load(data);
            return data;
        }

        // One day file as tbFiscalReceipts.SaveDataTable writes it; a receipt is {id, client, total, card, cheque, pdv}
        // with one item of price = total, sold 1.5.
        static void SaveDay(DateTime day, params int[][] receipts)
        {
            DsFiscalReceipt ds = new DsFiscalReceipt();
            foreach (int[] r in receipts)
            {
                // Values go into the header table by position in its column order. The receipt
                // time is id hours after the day's midnight, and the receipt test shows cash is
                // derived as total minus card and cheque.
                ds.TbHeader.Rows.Add(r[0], day.AddHours(r[0]), 0L, (long)r[3], (long)r[4], (long)r[2], (long)r[5], r[1], 1);
                // The single item has price equal to the total and quantity 1500, that is 1.5
                // units in thousandths.
                ds.TbItems.Rows.Add(r[0], "Hleb", 7, "860", r[2], 1500, 0);
            }
            ds.AcceptChanges();
            ds.WriteXml(Global.dbThermal.SaleRoot + "\\" + cData.FileNameDateTime(day, true) + ".xml", XmlWriteMode.IgnoreSchema);
        }

        internal static object Field(object o, string name)
        {
            // A missing field makes GetField return null, and this line then throws.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static void Click(object o, string handler)
        {
            // The screens confirm with modal InfoBox dialogs: a timer closes them.
            using (Timer closer = new Timer { Interval = 200 })
            {
                // At most one modal form is closed per tick, and the loop breaks at once so
                // OpenForms is not enumerated after it changed.
                closer.Tick += delegate { foreach (Form f in Application.OpenForms) if (f.Modal) { f.Close(); break; } };
                closer.Start();
                // Handlers are called with a null sender, as these tests rely on them not using
                // it.
                o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
            }
        }

        [Fact]
        public void TurnoverOverTwoDaysHasARowPerDayAndTheTotal()
        {
            NewData();
            // A day after the chosen range is saved too, and its 777 must not appear; the days are
            // also written out of order.
            SaveDay(Day2.AddDays(1), new[] { 4, 0, 777, 0, 0, 77 });
            SaveDay(Day2, new[] { 3, 0, 250, 250, 0, 25 });
            SaveDay(Day1, new[] { 1, 0, 1000, 300, 200, 100 }, new[] { 2, 0, 400, 0, 0, 40 });
            using (FmMain main = new FmMain())
            using (ucReports reports = new ucReports())
            {
                reports.Init(main, new ProgressBar());
                ((DateTimePicker)Field(reports, "dateTimeStart")).Value = Day1;
                ((DateTimePicker)Field(reports, "dateTimeEnd")).Value = Day2;
                Click(reports, "buttonShow_Click");
                // A second Show must rebuild the table, not add rows to it.
                Click(reports, "buttonShow_Click");
                DataTable shown = (DataTable)Field(reports, "Shown");
                Assert.Equal(3, shown.Rows.Count);
                // Day 1 cash is 1000 - 300 - 200 + 400 = 900, card 300, cheque 200, total 1400 and
                // pdv 140.
                Assert.Equal(new object[] { Day1.ToShortDateString(), cData.MaskValue(900), cData.MaskValue(300), cData.MaskValue(200), cData.MaskValue(1400), cData.MaskValue(140) }, shown.Rows[0].ItemArray);
                Assert.Equal(new object[] { Day2.ToShortDateString(), cData.MaskValue(250) }, new[] { shown.Rows[1][0], shown.Rows[1]["Ukupno"] });
                // The totals row sums both days: card 300 + 250 = 550, total 1400 + 250 = 1650 and
                // pdv 140 + 25 = 165.
                Assert.Equal(new object[] { "UKUPNO:", cData.MaskValue(900), cData.MaskValue(550), cData.MaskValue(200), cData.MaskValue(1650), cData.MaskValue(165) }, shown.Rows[2].ItemArray);

                ((DateTimePicker)Field(reports, "dateTimeStart")).Value = Day1.AddDays(-9);
                ((DateTimePicker)Field(reports, "dateTimeEnd")).Value = Day1.AddDays(-8);
                Click(reports, "buttonShow_Click");
                // With no day files in the range, Shown is left null rather than empty.
                Assert.Null(Field(reports, "Shown"));
            }
        }

        // Each report is calculated twice on one instance, as a refresh of the report does.
        [Fact]
        public void ClientReportSumsPerClientSkippingNoneAndUnknownEachTime()
        {
            NewData();
            DsClients.TbClientsDataTable clients = new DsClients.TbClientsDataTable();
            foreach (string name in new[] { "Prodavnica", "Kupac" })
            {
                DsClients.TbClientsRow row = clients.NewTbClientsRow();
                row.ClCompany = name;
                clients.Rows.Add(row);
            }
            // Client 1 is read as Prodavnica and client 2 as Kupac, the first and second rows.
            // Kupac gets 1000 + 400 with cash 500 + 400 = 900. Clients 0 and 7 match no row and
            // are left out of this report.
            SaveDay(Day1, new[] { 1, 2, 1000, 300, 200, 0 }, new[] { 2, 1, 500, 500, 0, 0 }, new[] { 3, 2, 400, 0, 0, 0 },
                new[] { 4, 0, 999, 0, 0, 0 }, new[] { 5, 7, 999, 0, 0, 0 });
            DsFiscalReceipt sale = tbFiscalReceipts.LoadAll(Global.dbThermal.SaleRoot, Day1, Day1, new ProgressBar());
            rClients report = new rClients();
            report.CalculateReport(sale, clients, new ProgressBar());
            DataTable result = report.CalculateReport(sale, clients, new ProgressBar());
            Assert.Equal(2, result.Rows.Count);
            Assert.Equal(new object[] { "Kupac", cData.MaskValue(900), cData.MaskValue(300), cData.MaskValue(200), cData.MaskValue(1400) }, result.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Prodavnica", cData.MaskValue(0), cData.MaskValue(500), cData.MaskValue(0), cData.MaskValue(500) }, result.Rows[1].ItemArray);
            rTurnover turnover = new rTurnover();
            turnover.CalculateReport(sale, new ProgressBar());
            // Turnover counts every receipt, including clients 0 and 7: 1000 + 500 + 400 + 999 +
            // 999 = 3898.
            DataRow total = turnover.CalculateReport(sale, new ProgressBar()).Rows[1];
            Assert.Equal(new object[] { "UKUPNO:", cData.MaskValue(3898) }, new[] { total[0], total["Ukupno"] });
        }

        [Fact]
        public void ReceiptCashAndItemAndStockValuesComeFromTheirParts()
        {
            NewData();
            SaveDay(Day1, new[] { 1, 0, 1000, 300, 200, 0 });
            dsReports.DnevniRacunZaglavljeDataTable headers;
            dsReports.DnevniRacunStavkeDataTable items;
            Assert.True(new rReceipts(Global.dbThermal.Users, Global.dbThermal.Clients, Global.Configuration.Vat)
                .CalculateReport(tbFiscalReceipts.LoadAll(Global.dbThermal.SaleRoot, Day1, Day1, new ProgressBar()), new ProgressBar(), out headers, out items));
            // Cash is 1000 - 300 - 200 = 500, and the item value is 1000 × 1.5 = 1500.
            Assert.Equal(cData.MaskValue(500), headers[0].ClCash);
            Assert.Equal(cData.MaskValue(1500), items[0].ClValue);

            // Stock value is price times quantity in thousandths: 1250 × 1500 / 1000 = 1875, and 5
            // × 500 / 1000 = 2.5, which the report gives as 3.
            foreach (int[] i in new[] { new[] { 1, 1250, 1500 }, new[] { 2, 5, 500 } })
            {
                cItem item = new cItem { Plu = i[0], Name = "A" + i[0], Price = i[1], Quantity = i[2] };
                Global.dbThermal.Items.UpdateItem(ref item);
            }
            DataTable stock = new rStorage().CalculateReport(Global.dbThermal, Global.Configuration, new ProgressBar());
            Assert.Equal(new[] { cData.MaskValue(1875), cData.MaskValue(3) }, new[] { stock.Select("Plu = 1")[0]["Vrednost"], stock.Select("Plu = 2")[0]["Vrednost"] });
        }

        [Fact]
        public void FooterLinesSavedOnServicesAreKeptInConfiguration()
        {
            string data = NewData();
            using (FmMain main = new FmMain())
            using (ucServices services = new ucServices())
            {
                services.Init(main, new ProgressBar());
                services.ShowControl();
                ((TextBox)Field(services, "textBoxLines")).Lines = new[] { "Hvala na poseti!", "", "Kod: @" };
                ((CheckBox)Field(services, "checkBoxPrint")).Checked = true;
                // The lines include an empty one, and the assertion below expects saving to drop
                // it.
                Click(services, "buttonSave_Click");
            }
            // A new configuration loaded from disk shows that the save reached the file and not
            // just memory.
            cConfiguration saved = new cConfiguration();
            saved.LoadConfiguration(data);
            Assert.True(saved.PrintInfo.Active);
            Assert.Equal(new[] { "Hvala na poseti!", "Kod: @" }, saved.PrintInfo.Lines);
        }
    }
}
