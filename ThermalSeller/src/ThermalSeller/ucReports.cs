/*
 * A report page: the user picks one of four reports and a date range, buttonShow_Click builds a
 * result table and loads it into gridReport, and the CSV and Excel buttons write that same table
 * to a chosen file. Init must run before any button is used, since the handlers call the owner
 * window and progress bar it stores. For the receipts report a second grid shows the items of the
 * focused receipt row, filtered from ReceiptItems by the ID in the grid's first column. Each show
 * resets Shown and ReceiptItems, and export and item display read them.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using InfoBox;
using log4net;
using Pos.Data;
using Pos.Define;
using ThermalReports;
using ThermalSeller.src.Reports;

namespace ThermalSeller
{
    public partial class ucReports : UserControl
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(ucReports));
        /// <summary>
        /// Both are set by Init and used by every handler to disable the main window's controls,
        /// post status text and report progress.
        /// </summary>
        private FmMain Owner;
        private ProgressBar Progress;
        private GridHeader ReportHeader;
        private GridHeader ItemsHeader;
        // The report in gridReport, as exported; for receipts the headers, with their items kept apart.
        private DataTable Shown;
        /// <summary>
        /// Items of all receipts in the period; non-null only while the receipts report is shown,
        /// which is what makes GridResize show gridItems and row focus fill it.
        /// </summary>
        private dsReports.DnevniRacunStavkeDataTable ReceiptItems;

        public ucReports()
        {
            InitializeComponent();
            gridReport.Selection.EnableMultiSelection = false;
            gridItems.Selection.EnableMultiSelection = false;
            gridReport.Selection.FocusRowEntered += new SourceGrid.RowEventHandler(Selection_FocusRowEntered);
            // Both pickers start at today, so the first show covers the current day only.
            dateTimeStart.Value = dateTimeEnd.Value = DateTime.Today;
        }

        public void Init(FmMain owner, ProgressBar pb)
        {
            Owner = owner;
            Progress = pb;
        }

        public void ShowControl()
        {
            Show();
            GridResize();
            dateTimeStart.Focus();
        }

        /// <summary>
        /// F7 period, F8 show, F9 CSV export, F10 Excel export.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            // The default case returns before Handled is set, so other keys pass on to the caller.
            switch (e.KeyCode)
            {
                default: return;
                case Keys.F7: e.Handled = true; dateTimeStart.Focus(); break;
                case Keys.F8: e.Handled = true; buttonShow.PerformClick(); break;
                case Keys.F9: e.Handled = true; buttonCsv.PerformClick(); break;
                case Keys.F10: e.Handled = true; buttonExcel.PerformClick(); break;
            }
        }

        private void buttonShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Controls stay disabled until the finally block, which also hides the progress
                // bar on every path, including the early return for an empty result.
                Owner.onControlEnable(false);
                Progress.Value = 0;
                Progress.Visible = true;
                Owner.NotifyLabel("Izrada izveštaja...");
                // Cleared first, so a failed or empty build leaves nothing to export and no stale
                // item grid.
                Shown = null;
                ReceiptItems = null;
                DataTable result = null;
                // Storage ignores the date pickers; the other three reports share one load of the
                // receipts for the chosen period.
                if (rbStorage.Checked)
                {
                    rStorage report = new rStorage();
                    ReportHeader = report.GetReportGrid();
                    result = report.CalculateReport(Global.dbThermal, Global.Configuration, Progress);
                }
                else
                {
                    DsFiscalReceipt sale = tbFiscalReceipts.LoadAll(Global.dbThermal.SaleRoot, dateTimeStart.Value, dateTimeEnd.Value, Progress);
                    if (rbTurnover.Checked)
                    {
                        rTurnover report = new rTurnover();
                        ReportHeader = report.GetReportGrid();
                        result = report.CalculateReport(sale, Progress);
                    }
                    else if (rbClients.Checked)
                    {
                        rClients report = new rClients();
                        ReportHeader = report.GetReportGrid();
                        result = report.CalculateReport(sale, Global.dbThermal.Clients.Table, Progress);
                    }
                    else
                    {
                        rReceipts report = new rReceipts(Global.dbThermal.Users, Global.dbThermal.Clients, Global.Configuration.Vat);
                        report.GetReportGrid(out ReportHeader, out ItemsHeader);
                        dsReports.DnevniRacunZaglavljeDataTable headers;
                        // When CalculateReport returns false the headers are dropped, result stays
                        // null and the empty-report message follows.
                        if (report.CalculateReport(sale, Progress, out headers, out ReceiptItems)) result = headers;
                        else ReceiptItems = null;
                    }
                }
                // A null result also covers a failed receipts calculation; the grid is cleared
                // with the current header so its columns still show.
                if (result == null || result.Rows.Count == 0)
                {
                    ReceiptItems = null;
                    Grids.ClearGrid(gridReport, ReportHeader);
                    GridResize();
                    string msg = rbStorage.Checked ? "Nema artikala u magacinu!" : "Nema prodaje u izabranom periodu!";
                    Owner.NotifyLabel(msg);
                    InformationBox.ShowDialog(msg, "IZVEŠTAJI", Icons.Information);
                    return;
                }
                Shown = result;
                Grids.LoadData2Grid(gridReport, result, ReportHeader, Color.Lavender, Color.White, false, Progress);
                GridResize();
                // For receipts, the items of the receipt in row 1 (the first row under the header,
                // ID in column 0) are shown at once, without waiting for a focus event.
                if (ReceiptItems != null && cData.Scroll2Next(gridReport, 0, true)) ShowItems((int)gridReport[1, 0].Value);
                Owner.NotifyLabel("Izveštaj je završen.");
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel("Greška prilikom izrade izveštaja!\n" + ex.Message);
                InformationBox.ShowDialog("Greška prilikom izrade izveštaja!\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Progress.Visible = false;
                Owner.onControlEnable(true);
            }
        }

        private void ShowItems(int receiptID)
        {
            // The filter compares the header key column to the ID, for receipt 42 giving "<column
            // name> = 42", so only that receipt's items reach gridItems.
            DataTable items = cData.ConvertToDataTable(ReceiptItems, ReceiptItems.ClFkHeaderColumn.ColumnName + " = " + receiptID, "");
            Grids.LoadData2Grid(gridItems, items, ItemsHeader, Color.Honeydew, Color.White, false);
            Grids.AutoSizeGridColumns(ItemsHeader, gridItems, 0);
        }

        void Selection_FocusRowEntered(object sender, SourceGrid.RowEventArgs e)
        {
            // Row 0 is the header, so focusing it shows nothing; outside the receipts report
            // ReceiptItems is null and focus changes are ignored.
            if (ReceiptItems != null && e.Row > 0) ShowItems((int)gridReport[e.Row, 0].Value);
        }

        private void buttonCsv_Click(object sender, EventArgs e)
        {
            // The writer's boolean result decides whether success is reported; false ends Export
            // without a message.
            Export("CSV fajl (*.csv)|*.csv", delegate (string file) { return cData.DataTable2csv(Shown, file, ';', Progress); });
        }

        private void buttonExcel_Click(object sender, EventArgs e)
        {
            Export("Excel fajl (*.xls)|*.xls", delegate (string file)
            {
                // Jet adds a sheet to an existing workbook, so an overwritten file is removed first.
                if (File.Exists(file)) File.Delete(file);
                cData.CreateExcelTable(file, Shown.TableName, Shown, Progress);
                return true;
            });
        }

        /// <summary>
        /// Export holds the steps shared by both formats (file name from the table name, progress
        /// bar, messages on success or error); write does the writing and returns false to skip the
        /// success message.
        /// </summary>
        private void Export(string filter, Func<string, bool> write)
        {
            if (Shown == null)
            {
                InformationBox.ShowDialog("Nema prikazanog izveštaja za izvoz!", "IZVEŠTAJI", Icons.Information);
                return;
            }
            try
            {
                Owner.onControlEnable(false);
                saveFile.Filter = filter;
                saveFile.FileName = Shown.TableName;
                // Cancelling the dialog returns here, and finally still re-enables the controls.
                if (saveFile.ShowDialog() != DialogResult.OK) return;
                Progress.Value = 0;
                Progress.Visible = true;
                if (!write(saveFile.FileName)) return;
                Owner.NotifyLabel("Izveštaj je sačuvan u " + saveFile.FileName);
                InformationBox.ShowDialog("Izveštaj je uspešno sačuvan.", "IZVEŠTAJI", Icons.Information);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel("Greška prilikom snimanja izveštaja!\n" + ex.Message);
                InformationBox.ShowDialog("Greška prilikom snimanja izveštaja!\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Progress.Visible = false;
                Owner.onControlEnable(true);
            }
        }

        void GridResize()
        {
            // With receipts shown the lower grid holds the items of the selected receipt.
            int h = buttonCsv.Top - gridReport.Top - 10;
            gridItems.Visible = ReceiptItems != null;
            // Example: with buttonCsv.Top 635 and gridReport.Top 102, h is 523; with items shown
            // gridReport gets 523 / 2 - 5 = 256 and gridItems 523 - 256 - 10 = 257, separated by a
            // 10-pixel gap.
            gridReport.Height = gridItems.Visible ? h / 2 - 5 : h;
            gridItems.Top = gridReport.Bottom + 10;
            gridItems.Height = h - gridReport.Height - 10;
            Grids.AutoSizeGridColumns(ReportHeader, gridReport, 0);
        }

        private void ucReports_Resize(object sender, EventArgs e)
        {
            // Keeps the split between the grids and the column widths in step with the control's
            // size.
            GridResize();
        }
    }
}
