/*
 * Builds a per-day turnover report from fiscal receipt headers. The constructor sets up the grid
 * columns. CalculateReport then groups receipts by date into one row each, keeping both raw long
 * sums and masked text copies. It finishes by summing the raw columns into a closing "UKUPNO:" row
 * and dropping the raw columns, so callers see only the text values.
 */
namespace ThermalReports
{
    using Pos.Data;
    using Pos.Define;
    using System.Data;
    using System.Windows.Forms;
    using ThermalSeller.src.Reports;

    public class rTurnover
    {
        private GridHeader ReportHeader;
        private dsReports.PrometDataTable Result;

        public rTurnover()
        {
            Result = new dsReports.PrometDataTable();
            ReportHeader = new GridHeader();
            ReportHeader.ToolTip = true;
            // Each header column is tied by ColumnName to a result column, with a fixed width in
            // the last argument.
            ReportHeader.AddColumn(new HeaderCellColumn(Result.DatumColumn.ColumnName, Result.DatumColumn.Caption, 100));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.GotovinaColumn.ColumnName, Result.GotovinaColumn.Caption, 130));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.KarticaColumn.ColumnName, Result.KarticaColumn.Caption, 130));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.ČekColumn.ColumnName, Result.ČekColumn.ColumnName, 130));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.UkupnoColumn.ColumnName, Result.UkupnoColumn.Caption, 155));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.PDVColumn.ColumnName, Result.PDVColumn.Caption, 155));
        }

        public GridHeader GetReportGrid()
        {
            return ReportHeader;
        }

        /// <summary>
        /// Returns null when there are no header rows. Otherwise it returns a table of display
        /// strings, one row per date plus a totals row, and moves the progress bar along the way.
        /// </summary>
        public DataTable CalculateReport(DsFiscalReceipt Sale, ProgressBar progress)
        {
            // A new table each time: the one returned last time has lost its raw columns.
            Result = new dsReports.PrometDataTable();

            long ukupno, gotovina, kartica, cek, s_pdv;

            int RowHeader = Sale.TbHeader.Rows.Count;
            if (RowHeader == 0)
            {
                return null;
            }

            for (int i = 0; i < RowHeader; i++)
            {
                DsFiscalReceipt.TbHeaderRow drH = (DsFiscalReceipt.TbHeaderRow)Sale.TbHeader.Rows[i];

                // The date in the current culture's short format is the grouping key. All receipts
                // from the same calendar day go into one row, looked up through FindByDatum.
                string datum = drH.ClDateTime.ToShortDateString();
                var Promet = Result.FindByDatum(datum);
                // NEMA ZAPISA
                if (Promet == null)
                {
                    kartica = drH.ClCard;
                    cek = drH.ClCheque;
                    s_pdv = drH.ClPDV;
                    ukupno = drH.ClTotal;
                    // Cash is not stored on the receipt and is taken as what remains after card
                    // and cheque. For example, a total of 1000 with 300 by card and 0 by cheque
                    // gives 700 in cash.
                    gotovina = ukupno - kartica - cek;

                    // Values are passed by position, so their order must match the table's column
                    // order: the date, then five raw sums, then their five masked texts.
                    Result.Rows.Add(datum, gotovina, kartica, cek, ukupno, s_pdv,
                        cData.MaskValue(gotovina), cData.MaskValue(kartica),
                        cData.MaskValue(cek), cData.MaskValue(ukupno),
                        cData.MaskValue(s_pdv));
                }
                // POSTOJI ZAPIS
                else
                {
                    kartica = Promet.ClCard + drH.ClCard;
                    cek = Promet.ClCheque + drH.ClCheque;
                    // Continuing the example, a second receipt that day for 500, with 200 by
                    // cheque, adds 300 cash. That gives cash 1000, card 300, cheque 200 and a
                    // total of 1500.
                    gotovina = Promet.ClCash + (drH.ClTotal - drH.ClCard - drH.ClCheque);
                    ukupno = Promet.ClTotal + drH.ClTotal;
                    s_pdv = drH.ClPDV + Promet.ClPDV;

                    Promet.ClCash = gotovina;
                    Promet.ClCard = kartica;
                    Promet.ClCheque = cek;
                    Promet.ClTotal = ukupno;
                    Promet.ClPDV = s_pdv;

                    Promet.Gotovina = cData.MaskValue(gotovina);
                    Promet.Kartica = cData.MaskValue(kartica);
                    Promet.Ček = cData.MaskValue(cek);
                    Promet.Ukupno = cData.MaskValue(ukupno);
                    Promet.PDV = cData.MaskValue(s_pdv);
                }
                // Integer division keeps the progress value below 100 within the loop. With 4 rows
                // it reports 0, 25, 50 and 75.
                cData.SetProgressBar(progress, (i * 100 / RowHeader));
            }

            // PRIKAZ REZULTATA
            {
                // At least one row exists here, since empty input returned early.
                gotovina = (long)Result.Compute("SUM (" + Result.ClCashColumn + ")", "");
                kartica = (long)Result.Compute("SUM (" + Result.ClCardColumn + ")", "");
                cek = (long)Result.Compute("SUM (" + Result.ClChequeColumn + ")", "");
                ukupno = (long)Result.Compute("SUM (" + Result.ClTotalColumn + ")", "");
                s_pdv = (long)Result.Compute("SUM (" + Result.ClPDVColumn + ")", "");
                // The raw columns go only after their sums are computed. Once they are removed,
                // the six values in the totals row fit the remaining columns.
                Result.Columns.Remove(Result.ClCashColumn);
                Result.Columns.Remove(Result.ClCardColumn);
                Result.Columns.Remove(Result.ClChequeColumn);
                Result.Columns.Remove(Result.ClTotalColumn);
                Result.Columns.Remove(Result.ClPDVColumn);
                Result.Rows.Add("UKUPNO:",
                    cData.MaskValue(gotovina), cData.MaskValue(kartica),
                    cData.MaskValue(cek), cData.MaskValue(ukupno),
                    cData.MaskValue(s_pdv));
            }
            return Result;
        }
    }
}
