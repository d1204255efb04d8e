/*
 * Builds the data and grid layouts for a daily receipt report from a fiscal receipt dataset. The
 * constructor defines the column layouts for receipt headers and receipt items, and keeps the user
 * and client lookups. GetReportGrid hands those layouts to the caller. CalculateReport refills two
 * reusable tables: one row per receipt, with user and client names resolved and the payment split
 * into cash, card and cheque, and one row per sold item.
 */
using System.Windows.Forms;

using Pos.Data;
using Pos.Define;

using static ThermalSeller.src.Reports.dsReports;
using ThermalSeller;

namespace ThermalReports
{
    public class rReceipts
    {
        #region Fields

        /// <summary>
        /// Column layouts are built once in the constructor and handed out unchanged by
        /// GetReportGrid. Only the header layout has tooltips turned on.
        /// </summary>
        private GridHeader ZaglavljeHeader;
        private GridHeader StavkeHeader;
        /// <summary>
        /// Output tables are reused by every CalculateReport call, which clears them first, so
        /// tables returned by an earlier call are refilled by the next one.
        /// </summary>
        private DnevniRacunZaglavljeDataTable Zaglavlje;
        private DnevniRacunStavkeDataTable Stavke;
        private tbUsers Users;
        private tbClient Clients;
        private cVat TbVat;

        #endregion

        #region Constructor

            /// <summary>
            /// Column names and captions come from the typed tables, so each grid column matches a
            /// column that CalculateReport fills; the numbers are column widths. The lookup objects
            /// are kept by reference, so later changes to their tables show up in later reports.
            /// </summary>
            public rReceipts(tbUsers Users, tbClient Clients, cVat TbVat)
        {
            this.Zaglavlje = new DnevniRacunZaglavljeDataTable();
            this.Stavke = new DnevniRacunStavkeDataTable();

            this.ZaglavljeHeader = new GridHeader();
            ZaglavljeHeader.ToolTip = true;
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClIDColumn.ColumnName, this.Zaglavlje.ClIDColumn.Caption, 90));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClDateColumn.ColumnName, this.Zaglavlje.ClDateColumn.Caption, 90));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClClientColumn.ColumnName, this.Zaglavlje.ClClientColumn.Caption, 150));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClUserColumn.ColumnName, this.Zaglavlje.ClUserColumn.Caption, 150));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClCashColumn.ColumnName, this.Zaglavlje.ClCashColumn.Caption, 100));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClCardColumn.ColumnName, this.Zaglavlje.ClCardColumn.Caption, 100));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClChequeColumn.ColumnName, this.Zaglavlje.ClChequeColumn.Caption, 100));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClTotalColumn.ColumnName, this.Zaglavlje.ClTotalColumn.Caption, 120));
            ZaglavljeHeader.AddColumn(new HeaderCellColumn(this.Zaglavlje.ClPDVColumn.ColumnName, this.Zaglavlje.ClPDVColumn.Caption, 120));

            this.StavkeHeader = new GridHeader();
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClPluColumn.ColumnName, this.Stavke.ClPluColumn.Caption, 60));
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClBarcodeColumn.ColumnName, this.Stavke.ClBarcodeColumn.Caption, 120));
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClNameColumn.ColumnName, this.Stavke.ClNameColumn.Caption, 180));
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClPriceColumn.ColumnName, this.Stavke.ClPriceColumn.Caption, 100));
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClSoldColumn.ColumnName, this.Stavke.ClSoldColumn.Caption, 90));
            StavkeHeader.AddColumn(new HeaderCellColumn(this.Stavke.ClValueColumn.ColumnName, this.Stavke.ClValueColumn.Caption, 120));

            this.Users = Users;
            this.Clients = Clients;
            this.TbVat = TbVat;
            
        }
        #endregion

        /// <summary>
        /// Returns the layouts built in the constructor, not copies, so a caller that changes them
        /// changes them for every later call.
        /// </summary>
        public void GetReportGrid(out GridHeader ZagLavlje, out GridHeader Stavke)
        {
            ZagLavlje = ZaglavljeHeader;
            Stavke = StavkeHeader;
        }

        /// <summary>
        /// Fills one header row per receipt and one item row per sold line, with items linked to
        /// their receipt through ClFkHeader, and advances the progress bar as it goes. Returns
        /// false, with both tables empty, when the dataset has no receipt headers.
        /// </summary>
        public bool CalculateReport(DsFiscalReceipt Sale, ProgressBar progress, out DnevniRacunZaglavljeDataTable Zaglavlje, out DnevniRacunStavkeDataTable Stavke)
        {
            this.Zaglavlje.Clear();
            this.Stavke.Clear();

            // The out parameters are set before the empty check, so callers always get the cleared
            // tables, even on a false result.
            Zaglavlje = this.Zaglavlje;
            Stavke = this.Stavke;

            int count = Sale.TbHeader.Rows.Count;
            DsFiscalReceipt.TbHeaderRow row;
            DnevniRacunZaglavljeRow new_row;

            // Header
            if (count == 0)
                return false;

            for (int i = 0; i < count; i++)
            {
                row = Sale.TbHeader.Rows[i] as DsFiscalReceipt.TbHeaderRow;
                new_row = this.Zaglavlje.NewDnevniRacunZaglavljeRow();

                new_row.ClID = row.ClID;
                // Only the time of day is kept; the date part of ClDateTime is dropped.
                new_row.ClDate = row.ClDateTime.ToShortTimeString();

                DsUser.TbUsersRow userRow = Users.TableUsers.FindByClID(row.ClUserID);
                // A user or client ID with no match gives an empty name instead of failing.
                new_row.ClUser = (userRow == null) ? "" : userRow.ClName;
                DsClients.TbClientsRow clientRow = Clients.Table.FindByClID(row.ClClientID);
                new_row.ClClient = (clientRow == null) ? "" : clientRow.ClCompany;

                // Cash is what remains of the total after card and cheque; for example, total 100,
                // card 30 and cheque 20 give cash 50.
                new_row.ClCash = cData.MaskValue(row.ClTotal - row.ClCard - row.ClCheque);
                new_row.ClCard = cData.MaskValue(row.ClCard);
                new_row.ClCheque = cData.MaskValue(row.ClCheque);
                new_row.ClTotal = cData.MaskValue(row.ClTotal);
                new_row.ClPDV = cData.MaskValue(row.ClPDV);

                this.Zaglavlje.Rows.Add(new_row);
                // Progress runs as (i*100)/count, so four receipts give 0, 25, 50 and 75. count is
                // never zero here because of the early return.
                cData.SetProgressBar(progress, (i * 100) / count);
            }

            // Items
            count = Sale.TbItems.Rows.Count;
            DsFiscalReceipt.TbItemsRow item_row;
            DnevniRacunStavkeRow new_item_row;
            // An empty item table skips this loop, so the progress division is never reached with
            // a zero count.
            for (int i = 0; i < count; i++)
            {
                item_row = Sale.TbItems.Rows[i] as DsFiscalReceipt.TbItemsRow;
                new_item_row = this.Stavke.NewDnevniRacunStavkeRow();

                new_item_row.ClFkHeader = item_row.ClFkHeader;
                new_item_row.ClPlu = item_row.ClPlu;
                new_item_row.ClBarcode = item_row.ClBarcode;
                new_item_row.ClName = item_row.ClName;
                new_item_row.ClPrice = cData.MaskValue(item_row.ClPrice);
                new_item_row.ClSold = cData.MaskQuantity(item_row.ClSold);
                // The line value is computed from the unmasked price and quantity, and only the
                // result is masked.
                new_item_row.ClValue = cData.MaskValue(cData.CalculateTotal(item_row.ClPrice, item_row.ClSold));
                this.Stavke.Rows.Add(new_item_row);
                cData.SetProgressBar(progress, (i * 100) / count);
            }

            return true;
        }
    }
}
