/*
 * Turns every item row into one stock-report row with masked quantity, VAT text, masked price and
 * a value computed from price times quantity, showing progress as it goes. The constructor fixes
 * the grid column layout once, and GetReportGrid hands out that same layout. One Result table is
 * kept for the life of the object and is emptied and refilled on each CalculateReport call, so a
 * table returned earlier changes on the next call.
 */
using System;
using System.Data;
using Pos.Data;
using ThermalSeller;
using static ThermalSeller.src.Reports.dsReports;

namespace ThermalReports
{
    public class rStorage
    {
        GridHeader ReportHeader;
        ZaliheDataTable Result;
        public rStorage()
	    {
            Result = new ZaliheDataTable();
            ReportHeader = new GridHeader();
            ReportHeader.ToolTip = true; 
            ReportHeader.AddColumn(new HeaderCellColumn(Result.PluColumn.ColumnName, Result.PluColumn.Caption, 100));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.BarcodeColumn.ColumnName, Result.BarcodeColumn.Caption, 120));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.NazivColumn.ColumnName, Result.NazivColumn.Caption, 200));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.KoličinaColumn.ColumnName, Result.KoličinaColumn.Caption, 120));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.PorezColumn.ColumnName, Result.PorezColumn.Caption, 100));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.CenaColumn.ColumnName, Result.CenaColumn.Caption, 120));
            ReportHeader.AddColumn(new HeaderCellColumn(Result.VrednostColumn.ColumnName, Result.VrednostColumn.Caption, 120));
        }
        public DataTable CalculateReport(DbThermal database, cConfiguration settings,System.Windows.Forms.ProgressBar progress)
        {
            // With no items the caller gets null, not an empty table.
            if (database.Items.Table.Rows.Count == 0) return null;
            Pos.Define.DsItems.TbItemsDataTable toCalculate = database.Items.Table;
            Result.Rows.Clear(); 
            // AcceptChanges after Clear leaves the reused table with no pending row states before
            // it is refilled.
            Result.AcceptChanges();
            int index = 0;
            foreach (Pos.Define.DsItems.TbItemsRow row in toCalculate.Rows)
            {
                var zaliheRow = Result.NewZaliheRow();
                zaliheRow.Plu = row.ClPlu;
                zaliheRow.Naziv = row.ClName;
                zaliheRow.Barcode = row.ClBarcode;
                zaliheRow.Količina = cData.MaskQuantity(row.ClQuantity);
                zaliheRow.Porez = settings.Vat.GetValueShow(row.ClVatIndex);
                zaliheRow.Cena = cData.MaskValue(row.ClPrice);

                // The product is divided by 1000 and rounded half away from zero, e.g. price 1999
                // and quantity 1500 give 2998500, then 2998.5, then 2999.
                long TotalBill = row.ClPrice * row.ClQuantity;
                decimal dTotalValue = (decimal)TotalBill / 1000;
                long TotalValue = (long)Math.Round(dTotalValue, MidpointRounding.AwayFromZero);
                zaliheRow.Vrednost = cData.MaskValue(TotalValue);


                Result.Rows.Add(zaliheRow);
                // The index is read before it is incremented, so with 4 rows the bar is set to 0,
                // 25, 50 and 75.
                cData.SetProgressBar(progress, (index++ * 100) / toCalculate.Rows.Count);
            }
            return Result;
        }
        public GridHeader GetReportGrid()
        {
            return ReportHeader;
        }
	
    }

}
