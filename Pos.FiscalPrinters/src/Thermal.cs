/*
 * Adapts the fiscal printer interface to the vendor Thermal.dll, calling it through the static
 * ThermalDll wrappers. Most methods make one library call, then read ThermalGetLastErrorID and
 * throw FiscalPrinterException with the library's message when it is nonzero. Connect has to
 * succeed before anything else, and it also reads the tax and fiscal-memory IDs into the base
 * fields through GetInfo. A sale runs OpenFiscalReceipt, Sell for each item, CheckSubTotal, then
 * CloseFiscalReceipt, which pays and reads the receipt counters. The status, transaction and
 * free-text methods all read the same ThermalTranReadOut flags, where the text "1" means open.
 */
using System;
using System.Text;
using Pos.Define;

namespace Pos.FiscalPrinters
{
    // Implementation of Thermal printer
    internal class Thermal : FiscalPrinter
    {
        //Constants in Thermal module
        internal const int MAX_NAME_LEN = 36;      // in fiscal bill (can't be changed)
        /// <summary>
        /// Longer display lines are passed to the library unchanged; trimming is up to the caller.
        /// </summary>
        internal const int DISPLAY_MAX_LEN = 20;
        internal const int ITEMS_MAX_COUNT = 15000;  // in plu
        internal const int RECEIPT_LINE_MAX = 200;

        /// <summary>
        /// Only records the model type; no port or library connection is made until Connect runs.
        /// </summary>
        internal Thermal()
        {
            _type = PrinterType.ThermalPrinter;
        }

        /// <summary>
        /// These four properties expose the class constants, so shared code can size names, display
        /// lines, record counts and receipt lines for this model.
        /// </summary>
        public override int TextMaxLength
        {
            get { return MAX_NAME_LEN; }
        }

        public override int DisplayMaxLength
        {
            get { return DISPLAY_MAX_LEN; }
        }

        public override int RecordsMax
        {
            get { return ITEMS_MAX_COUNT; }
        }

        public override int ReceiptLineMax
        {
            get { return RECEIPT_LINE_MAX; }
        }

        public override int Connect(string ComPort, int BaudRate)
        {
            // The return value is ignored; success is judged only by the last-error ID.
            ThermalDll.ThermalConnect(ComPort, BaudRate);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // Read basic info
            GetInfo(out _pib, out _ibfm);
            return 0;
        }

        /// <summary>
        /// Returns the library's own result and skips the last-error check, so a failed disconnect
        /// does not throw.
        /// </summary>
        public override int CloseConnection()
        {
            return ThermalDll.ThermalDisconnect();
        }

        /// <summary>
        /// Like CloseConnection, this passes the library's return value straight back without
        /// checking the last error.
        /// </summary>
        public override int Drawer()
        {
            return ThermalDll.ThermalDrawer();
        }

        /// <summary>
        /// Reads the whole status block but returns only the tax ID and fiscal-memory ID. Hardware
        /// type, mode, totals, date and version are copied into ThermalInfo and then discarded. An
        /// error here throws, so Connect also fails when the status cannot be read.
        /// </summary>
        public override int GetInfo(out string PIB, out string IBFM)
        {
            int hw_type = 0;
            int fs_mode = 0;
            int tot = 0;
            int f_year = 0;
            int f_month = 0;
            int f_day = 0;

            // Capacities bound what the library may write: 10 characters for the tax ID, 9 for the
            // fiscal-memory ID.
            StringBuilder pib = new StringBuilder(10);
            StringBuilder ibfm = new StringBuilder(9);
            // The version buffer reuses the display width, so the library may write up to 20
            // characters into it.
            StringBuilder version = new StringBuilder(DISPLAY_MAX_LEN);

            ThermalDll.ThermalGetStatus(ref hw_type, ref fs_mode, ref tot, ref f_year, ref f_month,
                ref f_day, pib, ibfm, version);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // ThermalInfo turns the filled buffers into strings so the StringBuilders need not
            // outlive this call.
            ThermalInfo info = new ThermalInfo();
            info.Set(hw_type, fs_mode, tot, f_year, f_month, f_day, pib, ibfm, version);

            PIB = info.PIB;
            IBFM = info.IBFM;

            return 0;
        }

        /// <summary>
        /// An open fiscal receipt takes priority over an open non-fiscal one. For example, sTran
        /// "1" with sPrn "1" gives only the fiscal warning. An empty WarningMessage means neither
        /// is open.
        /// </summary>
        public override int CheckPrinterStatus(out string WarningMessage)
        {
            StringBuilder sTran = new StringBuilder(20);
            StringBuilder sLine = new StringBuilder(20);
            StringBuilder sSubTot = new StringBuilder(20);
            StringBuilder sPrn = new StringBuilder(20);

            // ThermalTranReadOut fills sTran with the open fiscal receipt flag and sPrn with the open
            // non-fiscal flag.
            ThermalDll.ThermalTranReadOut(sTran, sLine, sSubTot, sPrn);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            try
            {
                bool openFiscal = sTran.ToString() == "1";
                bool openNonFiscal = sPrn.ToString() == "1";

                if (openFiscal)
                {
                    WarningMessage = "Otvoren fiskalni račun!";
                }
                else
                {
                    if (openNonFiscal)
                    {
                        WarningMessage = "Otvoren nefiskalni račun!";
                    }
                    else
                    {
                        WarningMessage = "";
                    }
                }
            }
            catch (Exception exc)
            {
                throw new FiscalPrinterException("Greška pri očitavanju statusa fiskalne transakcije. " + exc.Message, exc);
            }

            return 0;
        }

        /// <summary>
        /// Reports the open-receipt flags. Item count and amount are filled only while a fiscal
        /// receipt is open, and Tender is always returned as 0.
        /// </summary>
        public override int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, 
            out decimal Amount, out decimal Tender)
        {
            StringBuilder sTran = new StringBuilder(20);
            StringBuilder sLine = new StringBuilder(20);
            StringBuilder sSubTot = new StringBuilder(20);
            StringBuilder sPrn = new StringBuilder(20);

            ThermalDll.ThermalTranReadOut(sTran, sLine, sSubTot, sPrn);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            try
            {
                // Zeros are the result whenever no fiscal receipt is open. A non-numeric line
                // count or subtotal instead throws from the parse and is wrapped below.
                Items = 0;
                Amount = 0;
                Tender = 0;
                OpenFiscal = sTran.ToString() == "1";
                OpenNonFiscal = sPrn.ToString() == "1";

                if (OpenFiscal)
                {
                    Items = int.Parse(sLine.ToString());
                    // The device reports minor units; e.g. "12345" becomes 123.45.
                    Amount = decimal.Round(decimal.Parse(sSubTot.ToString()) / 100, 2, MidpointRounding.AwayFromZero);
                }
            }
            catch (Exception exc)
            {
                throw new FiscalPrinterException("Greška pri očitavanju statusa fiskalne transakcije. " + exc.Message, exc);
            }

            return 0;
        }

        /// <summary>
        /// Both lines are sent together on every call, so one line cannot be updated without
        /// resending the other.
        /// </summary>
        public override int DisplayMessages(string message1, string message2)
        {
            // Code page 1251 is the encoding the printer expects for text; characters outside it
            // are replaced by the encoder.
            byte[] m1 = Encoding.GetEncoding(1251).GetBytes(message1);
            byte[] m2 = Encoding.GetEncoding(1251).GetBytes(message2);

            //write to display
            ThermalDll.ThermalDisplay(m1, m2);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        /// <summary>
        /// Unlike most methods here, a failure does not throw; the raw error ID is returned, so
        /// callers must treat any nonzero result as failure.
        /// </summary>
        public override int LoginOperator(string OperatorName)
        {
            byte[] op = Encoding.GetEncoding(1251).GetBytes(OperatorName);
            // The first argument "1" selects name-only cashier login.
            ThermalDll.ThermalSetCashier("1", op);  // 1 - Samo ime
            return ThermalDll.ThermalGetLastErrorID();
        }

        /// <summary>
        /// A successful return leaves the device inside a fiscal transaction that Sell calls add to
        /// and CloseFiscalReceipt ends.
        /// </summary>
        public override int OpenFiscalReceipt()
        {
            ThermalDll.ThermalStartTransaction();

            int iErr = ThermalDll.ThermalGetLastErrorID();
            // Error 57 is tolerated, so a start the device rejects with that code still counts as
            // opened.
            if (iErr != 0 && iErr != 57)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        /// <summary>
        /// Prints the lines as one non-fiscal block, and refuses while a fiscal receipt is open. If
        /// a line fails, the block is still ended before the exception is thrown, so the device
        /// does not stay in non-fiscal mode.
        /// </summary>
        public override int PrintFreeText(string[] Text)
        {
            StringBuilder sTran = new StringBuilder(20);
            StringBuilder sLine = new StringBuilder(20);
            StringBuilder sSubTot = new StringBuilder(20);
            StringBuilder sPrn = new StringBuilder(20);

            ThermalDll.ThermalTranReadOut(sTran, sLine, sSubTot, sPrn);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // This check comes before any printing, so an open fiscal receipt is never mixed with
            // free text.
            if (sTran.ToString() == "1")
            {
                throw new FiscalPrinterException("Otvoren fiskalni račun!");
            }

            // An open non-fiscal block is closed first so the free text starts a new block.
            if (sPrn.ToString() == "1")
            {
                ThermalDll.ThermalInfoEnd();
                iErr = ThermalDll.ThermalGetLastErrorID();
                if (iErr != 0)
                    throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());
            }

            // With an empty array no line is printed and only the closing ThermalInfoEnd call is
            // made.
            foreach (string line in Text)
            {
                byte[] t = Encoding.GetEncoding(1251).GetBytes(line);
                ThermalDll.ThermalInfoPrint(t, 1);
                iErr = ThermalDll.ThermalGetLastErrorID();
                if (iErr != 0)
                {
                    // The message is read before ThermalInfoEnd, which may overwrite the last
                    // error.
                    string err = ThermalDll.ThermalGetLastErrorMsg();
                    ThermalDll.ThermalInfoEnd();
                    throw new FiscalPrinterException(err);
                }
            }

            // A failure here comes after every line has been sent, so the text may already be on
            // paper when this throws.
            ThermalDll.ThermalInfoEnd();
            iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        /// <summary>
        /// Does nothing and reports success; Sell sends the item name with each sale and never uses
        /// a PLU code.
        /// </summary>
        public override int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
        {
            return 0;
        }

        /// <summary>
        /// Plu and Barcode are accepted but not sent; the library gets only the name, price,
        /// quantity and VAT index.
        /// </summary>
        public override int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity)
        {
            byte[] n = Encoding.GetEncoding(1251).GetBytes(Name);
            // Price and quantity pass through unchanged in device units; the last argument sends
            // measure unit 0.
            ThermalDll.ThermalSellPLU(n, Price, Quantity, Vat, 0);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        /// <summary>
        /// Must run before payment, because a mismatch throws while the receipt is still open and
        /// unpaid.
        /// </summary>
        public override int CheckSubTotal(long SubTotal)
        {
            long s = 0;
            ThermalDll.ThermalSubtotal(ref s);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // Compared in minor units against the caller's own total; any mismatch stops payment.
            if (s != SubTotal)
            {
                throw new FiscalPrinterException("Greška u iznosu sume za naplatu. Očekivana vrednost: " +
                    SubTotal + ". Dobijena vrednost: " + s + "!");
            }

            return 0;
        }

        /// <summary>
        /// Cash, cheque and card amounts go to the library unchanged. The counts are set to zero
        /// first, so they stay zero when reading the counters afterwards fails.
        /// </summary>
        public override int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, 
            int Cash, int Cheque, int Card)
        {
            Allreceipts = 0;
            Fiscalreceipts = 0;
            // Payment closes the receipt; only a failure here throws.
            ThermalDll.ThermalPay(Cash, Cheque, Card);

            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // Of these totalizers only TotalRec and TotNonfisc are used; the others exist only to
            // fill the library's signature.
            int Tot1 = 0;
            int Tot2 = 0;
            int Tot3 = 0;
            int Tot4 = 0;
            int Tot5 = 0;
            int Tot6 = 0;
            int Tot7 = 0;
            int Tot8 = 0;
            int Tot9 = 0;
            int TotalRec = 0;
            int TodayRec = 0;
            int TotNonfisc = 0;
            int TodayNonfisc = 0;
            ThermalDll.ThermalGetTotalizers(ref Tot1, ref Tot2, ref Tot3, ref Tot4, ref Tot5, ref Tot6, ref Tot7, ref Tot8, ref Tot9,
                ref TotalRec, ref TodayRec, ref TotNonfisc, ref TodayNonfisc);

            // Counter read failure is not fatal; the receipt is already closed, so both counts
            // stay 0.
            iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr == 0)
            {
                Allreceipts = TotalRec;
                // Fiscal count is all receipts minus non-fiscal ones, e.g. 120 total and 20
                // non-fiscal gives 100.
                Fiscalreceipts = TotalRec - TotNonfisc;     // fiscal receipt
            }

            return 0;
        }

        /// <summary>
        /// Any other nonzero code throws, so the caller cannot tell a tolerated 256 from a clean
        /// run.
        /// </summary>
        public override int ReportZ()
        {
            ThermalDll.ThermalDayReport();
            int iErr = ThermalDll.ThermalGetLastErrorID();
            // Code 256 from the daily report is not treated as a failure.
            if (iErr != 0 && iErr != 256)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());
            return 0;
        }

        /// <summary>
        /// Unlike ReportZ, this tolerates no error codes; any nonzero ID throws.
        /// </summary>
        public override int ReportX()
        {
            ThermalDll.ThermalIntersection();
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());
            return 0;
        }

        /// <summary>
        /// Only the date part of start and end is sent, so any time of day is dropped.
        /// </summary>
        public override int ReportPeriod(System.DateTime start, System.DateTime end)
        {
            // Dates go as two-digit year.month.day, e.g. 2015-03-07 becomes "15.03.07".
            ThermalDll.ThermalPeriodicalReport(start.ToString("yy.MM.dd"), end.ToString("yy.MM.dd"), 1);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());
            return 0;
        }

        public override int DeletePluAll()
        {
            ThermalDll.ThermalEraseAllPLU();
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        public override int StornoAll()
        {
            ThermalDll.ThermalStornoAll();
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            return 0;
        }

        /// <summary>
        /// The library always fills nine slots, and the caller's array length decides how many of
        /// them are copied out. The array is filled in place and is not replaced.
        /// </summary>
        public override int ReadVatTable(ref decimal[] Vats)
        {
            int[] v = new int[9];
            ThermalDll.ThermalGetVAT(v);
            int iErr = ThermalDll.ThermalGetLastErrorID();
            if (iErr != 0)
                throw new FiscalPrinterException(ThermalDll.ThermalGetLastErrorMsg());

            // Vats must hold at most nine entries or v[i] throws IndexOutOfRangeException.
            for (int i = 0; i < Vats.Length; i++)
            {
                int vat = v[i];
                // Values outside 0 to 9999 are marked -1; the rest are hundredths, e.g. 2000
                // becomes 20.00.
                if (vat < 0 || vat > 9999)
                {
                    Vats[i] = -1;
                }
                else
                {
                    Vats[i] = decimal.Round(vat / (decimal)100, 2);
                }
            }

            return 0;
        }
    }    
}
