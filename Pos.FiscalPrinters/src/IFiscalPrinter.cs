/*
 * Declares the operations the rest of the program uses on a fiscal printer: connection handling,
 * receipts and sales, Plu records, display and free text, cash movements and reports. Every member
 * returns an int; the same-named overrides in Galeb_DP25 return 0 on success, throw
 * FiscalPrinterException on failure, and ReadPlu returns 1 when the item is absent.
 */
namespace Pos.FiscalPrinters
{
    internal interface IFiscalPrinter
    {
        int Connect(string ComPort, int BaudRate);

        int Reconnect();
        
        int CloseConnection();

        int GetInfo(out string PIB, out string IBFM);

        int CheckPrinterStatus(out string WarningMessage);

        int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, out decimal Amount, out decimal Tender);

        int SetAdvertisingText(string[] Lines);

        int LoginOperator(string OperatorName);

        int OpenFiscalReceipt();

        int CheckSubTotal(long SubTotal);

        int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, int Cash, int Cheque, int Card);

        int Drawer();

        int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity);

        int Storno(string UniquID, int Quantity);

        int StornoAll();

        int ReadPlu(string UniqueID, out string Name, out decimal Price, out decimal Count, out int Vat);

        int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat);

        int DeletePluAll();

        int DeletePlu(string UniqueId);

        int PrintFreeText(string[] Text);

        int DisplayMessages(string message1, string message2);

        int CashSum(out decimal amount);

        int DepositIn(decimal deposit);

        int ReadVatTable(ref decimal[] Vats);

        int ReportZ();

        int ReportX();

        int ReportPeriod(System.DateTime start, System.DateTime end);

        int ReportItemsAll();

        int ReportItemsSold();

        int ReportDiagnostic();
    }
}
