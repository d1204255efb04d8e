/*
 * Builds a per-client payment summary from fiscal receipt headers, with one row per client ID. The
 * constructor defines the grid header: the client name column plus four formatted amount columns.
 * CalculateReport adds up card, cheque, cash and total for each client in a table keyed by client
 * ID. It then sorts the rows by total, largest first, and drops the key and raw numeric columns.
 * The caller gets only the name and the masked display columns.
 */
using Pos.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ThermalSeller.src.Reports;
using Pos.Define;

namespace ThermalReports
{
  public class rClients
  {
    private GridHeader ReportHeader;
    private dsReports.KlijentiDataTable Result;

    public rClients()
    {
      Result = new dsReports.KlijentiDataTable();
      ReportHeader = new GridHeader();
      ReportHeader.ToolTip = true;
      ReportHeader.AddColumn(new HeaderCellColumn(Result.KlijentColumn.ColumnName, Result.KlijentColumn.Caption, 200));
      ReportHeader.AddColumn(new HeaderCellColumn(Result.GotovinaColumn.ColumnName, Result.GotovinaColumn.Caption, 140));
      ReportHeader.AddColumn(new HeaderCellColumn(Result.KarticaColumn.ColumnName, Result.KarticaColumn.Caption, 140));
      ReportHeader.AddColumn(new HeaderCellColumn(Result.ČekColumn.ColumnName, Result.ČekColumn.Caption, 140));
      ReportHeader.AddColumn(new HeaderCellColumn(Result.UkupnoColumn.ColumnName, Result.UkupnoColumn.Caption, 180));
    }

    public GridHeader GetReportGrid() { return ReportHeader; }

    public DataTable CalculateReport(DsFiscalReceipt Sale, DsClients.TbClientsDataTable Clients, ProgressBar progress)
    {
      // A new table each time: the one returned last time has lost its key and numeric columns.
      Result = new dsReports.KlijentiDataTable();
      Int32 Records = Sale.TbHeader.Rows.Count;
      // With no receipts the result is null, not an empty table, so callers must check for null.
      if (Records == 0) { return null; }
      Int64 Cash, Card, Cheque, Total;
      DsFiscalReceipt.TbHeaderRow header;
      dsReports.KlijentiRow rWork;

      for (int w = 0; w < Records; w++)
      {
        header = (DsFiscalReceipt.TbHeaderRow)Sale.TbHeader.Rows[w];
        Int32 ClientID = header.ClClientID;
        // ID 0 marks a receipt with no client, and it is left out of the report.
        if (ClientID == 0) { continue; }

        rWork = Result.FindByClID(ClientID);
        if (rWork == null)
        {
          DsClients.TbClientsRow ClientRow = Clients.FindByClID(ClientID);
          // A client ID missing from the client table is skipped too, so its receipts are never
          // counted.
          if (ClientRow == null) { continue; }

          string ClientName = ClientRow.ClCompany;
          Card = header.ClCard;
          Cheque = header.ClCheque;
          // Cash is whatever the card and cheque parts leave, e.g. total 1000, card 300, cheque
          // 200 gives cash 500.
          Cash = header.ClTotal - Card - Cheque;
          Total = header.ClTotal;

          // The values must follow the table's column order: key, name, the four raw sums, then
          // the four masked strings.
          Result.Rows.Add(new object[] { ClientID, ClientName, Cash, Card, Cheque, Total, 
            cData.MaskValue(Cash), cData.MaskValue(Card), cData.MaskValue(Cheque), cData.MaskValue(Total) });
        }
        else
        {
          Card = rWork.ClCard + header.ClCard;
          Cheque = rWork.ClCheque + header.ClCheque;
          Cash = rWork.ClCash + (header.ClTotal - header.ClCard - header.ClCheque);
          Total = rWork.ClTotal + header.ClTotal;

          rWork.ClCash = Cash;
          rWork.ClCard = Card;
          rWork.ClCheque = Cheque;
          rWork.ClTotal = Total;

          rWork.Gotovina = cData.MaskValue(Cash);
          rWork.Kartica = cData.MaskValue(Card);
          rWork.Ček = cData.MaskValue(Cheque);
          rWork.Ukupno = cData.MaskValue(Total);
        }
        // Integer percentage of receipts done, e.g. 4 receipts report 0, 25, 50 and 75.
        cData.SetProgressBar(progress, w * 100 / Records);
      }

      String sort = Result.ClTotalColumn.ColumnName + " DESC";
      Result = (dsReports.KlijentiDataTable)cData.ConvertToDataTable(Result, "", sort);
      if (Result != null)
      {
        // The primary key is cleared first because ClID cannot be removed while it is part of the
        // key.
        Result.PrimaryKey = null;
        Result.Columns.Remove(Result.ClIDColumn.ColumnName);
        Result.Columns.Remove(Result.ClCashColumn.ColumnName);
        Result.Columns.Remove(Result.ClCardColumn.ColumnName);
        Result.Columns.Remove(Result.ClChequeColumn.ColumnName);
        Result.Columns.Remove(Result.ClTotalColumn.ColumnName);
      }
      return Result;
    }
  }
}
