/*
 * Holds the shared base for fiscal printer drivers and one protocol family of concrete printers
 * built on it. FiscalPrinter stores the port, the printer type and the PIB/IBFM identity, and
 * makes each virtual operation throw NotImplementedException until a subclass overrides it. Its
 * static factory maps a PrinterType to a concrete subclass. HCP packs fixed-layout byte payloads,
 * sends them through an HCPDriver that shares the same port object, and turns non-zero result
 * codes into FiscalPrinterException. HCP_Sekunda and HCP_Interga add size limits, operator login
 * and a few per-model command differences, and Connect must run first because it loads the
 * identity that the PIB, IBFM and IBK properties return.
 */
using System;

using Pos.Define;

namespace Pos.FiscalPrinters
{
    #region FiscalPrinter class

    /// <summary>
    /// Base for all printer models: the identity properties read the fields below, and each
    /// operation a model does not override fails with a message naming its PrinterType.
    /// </summary>
    abstract class FiscalPrinter : IFiscalPrinter
    {
        // Maksimalna duzina IBFM / PIB polja
        public const int
            IBFM_LEN = 8,
            PIB_LEN = 9;

        // Maska za izdvajanje odredjenog bita
        public const byte
            BIT_MASK_0 = (byte)(1),
            BIT_MASK_1 = (byte)(1 << 1),
            BIT_MASK_2 = (byte)(1 << 2),
            BIT_MASK_3 = (byte)(1 << 3),
            BIT_MASK_4 = (byte)(1 << 4),
            BIT_MASK_5 = (byte)(1 << 5),
            BIT_MASK_6 = (byte)(1 << 6),
            BIT_MASK_7 = (byte)(1 << 7);

        // Konstante za znakove
        public const byte
            ASCII_SOH = (byte)1,
            ASCII_STX = (byte)2,
            ASCII_EOT = (byte)4,
            ASCII_ETX = (byte)3,
            ASCII_ENQ = (byte)5,
            ASCII_ACK = (byte)6,
            ASCII_BS  = (byte)8,
            ASCII_NAK = (byte)21,
            ASCII_SYNC = (byte)22;
        
        /// <summary>
        /// Serial port shared with the subclass driver; PortName and BaudRate read from it, so it
        /// must be assigned by the subclass constructor before those properties are used.
        /// </summary>
        protected SerialPortManager
            _port = null;

        /// <summary>
        /// Set by each concrete constructor; PrinterName uses it to name the model in
        /// NotImplementedException messages.
        /// </summary>
        protected PrinterType
            _type = PrinterType.Undefined;

        /// <summary>
        /// Filled by HCP.Connect through GetInfo; they stay empty until a connection has been made.
        /// </summary>
        protected string
            _pib = "",
            _ibfm = "";

#pragma warning disable 1591
        /// <summary>
        /// Per-model limits supplied by subclasses; HCP.WritePlu uses TextMaxLength as the width of
        /// the article name field, so a value of 0 would leave that field empty.
        /// </summary>
        public abstract int DisplayMaxLength { get; }
        public abstract int TextMaxLength { get; }
        public abstract int RecordsMax { get; }
        public abstract int ReceiptLineMax { get; }
#pragma warning restore 1591

        #region IFiscal interface implementation

        /// <summary>
        /// Dereferences _port directly, so it needs a subclass that created the port.
        /// </summary>
        public virtual string PortName { get { return _port.PortName; } }
        public virtual string PIB { get { return _pib; } }
        public virtual string IBFM { get { return _ibfm; } }
        /// <summary>
        /// Derived from IBFM by dropping its last character, e.g. an 8-character IBFM gives a
        /// 7-character result.
        /// </summary>
        public virtual string IBK
        {
            get
            {
                // With an empty IBFM (before Connect) the length becomes -1 and Substring throws
                // ArgumentOutOfRangeException.
                return _ibfm.Substring(0, _ibfm.Length - 1);
            }
        }
        public virtual int BaudRate { get { return _port.BaudRate; } }
        public virtual PrinterType Type { get { return _type; } }

        /// <summary>
        /// Default for models that do not support the operation; the same pattern applies to every
        /// virtual method down to ReportDiagnostic.
        /// </summary>
        public virtual int Connect(string ComPort, int BaudRate)
        {
            throw new NotImplementedException(PrinterName() + "Printer.Connect");
        }

        public virtual int Reconnect()
        {
            throw new NotImplementedException(PrinterName() + "Printer.Reconnect");
        }

        public virtual int CloseConnection()
        {
            throw new NotImplementedException(PrinterName() + "Printer.CloseConnection");
        }

        public virtual int GetInfo(out string PIB, out string IBFM)
        {
            throw new NotImplementedException(PrinterName() + "Printer.GetInfo");
        }

        public virtual int CheckPrinterStatus(out string WarningMessage)
        {
            throw new NotImplementedException(PrinterName() + "Printer.CheckPrinterStatus");
        }

        public virtual int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, out decimal Amount, out decimal Tender)
        {
            throw new NotImplementedException(PrinterName() + "Printer.FiscalTransactionStatus");
        }

        public virtual int LoginOperator(string OperatorName)
        {
            throw new NotImplementedException(PrinterName() + "Printer.LoginOperator");
        }

        public virtual int OpenFiscalReceipt()
        {
            throw new NotImplementedException(PrinterName() + "Printer.OpenFiscalReceipt");
        }

        public virtual int SetAdvertisingText(string[] Lines)
        {
            throw new NotImplementedException(PrinterName() + "Printer.SetAdvertisingText");
        }

        public virtual int CheckSubTotal(long SubTotal)
        {
            throw new NotImplementedException(PrinterName() + "Printer.CheckSubTotal");
        }

        public virtual int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, int Cash, int Cheque, int Card)
        {
            throw new NotImplementedException(PrinterName() + "Printer.CloseFiscalReceipt");
        }

        public virtual int Drawer()
        {
            throw new NotImplementedException(PrinterName() + "Printer.Drawer");
        }

        public virtual int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity)
        {
            throw new NotImplementedException(PrinterName() + "Printer.Sell");
        }

        public virtual int Storno(string UniquID, int Quantity)
        {
            throw new NotImplementedException(PrinterName() + "Printer.Storno");
        }

        public virtual int StornoAll()
        {
            throw new NotImplementedException(PrinterName() + "Printer.StornoAll");
        }

        public virtual int PrintFreeText(string[] Text)
        {
            throw new NotImplementedException(PrinterName() + "Printer.PrintFreeText");
        }

        public virtual int DisplayMessages(string message1, string message2)
        {
            throw new NotImplementedException(PrinterName() + "Printer.DisplayMessage");
        }

        public virtual int ReadPlu(string UniqueID, out string Name, out decimal Price, out decimal Count, out int Vat)
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReadPlu");
        }

        public virtual int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
        {
            throw new NotImplementedException(PrinterName() + "Printer.WritePlu");
        }

        public virtual int DeletePlu(string UniqueId)
        {
            throw new NotImplementedException(PrinterName() + "Printer.DeletePlu");
        }

        public virtual int DeletePluAll()
        {
            throw new NotImplementedException(PrinterName() + "Printer.DeletePlu");
        }

        /// <summary>
        /// The exception text names DepositOut rather than CashSum.
        /// </summary>
        public virtual int CashSum(out decimal amount)
        {
            throw new NotImplementedException(PrinterName() + "Printer.DepositOut");
        }

        public virtual int DepositIn(decimal deposit)
        {
            throw new NotImplementedException(PrinterName() + "Printer.DepositIn");
        }

        public virtual int ReadVatTable(ref decimal[] Vats)
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReadVatTable");
        }

        public virtual int ReportZ()
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportZ");
        }

        public virtual int ReportX()
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportX");
        }

        public virtual int ReportPeriod(DateTime start, DateTime end)
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportPeriod");
        }

        public virtual int ReportItemsAll()
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportItemsAll");
        }

        public virtual int ReportItemsSold()
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportItemsSold");
        }

        public virtual int ReportDiagnostic()
        {
            throw new NotImplementedException(PrinterName() + "Printer.ReportDiagnostic");
        }

        #endregion

        #region private functions

        /// <summary>
        /// Builds the message prefix for the NotImplementedException cases by combining a fixed
        /// text with the enum name of _type, and the caller appends the method name.
        /// </summary>
        private string PrinterName()
        {
            return "Štampač " + System.Enum.GetName(typeof(PrinterType), this._type) + " nema implementiranu funkcionalnost: ";
        }

        #endregion

        #region Static functions

        // Factory function
        internal static FiscalPrinter GetFiscalPrinter(PrinterType type)
        {
            // Each known type gets a fresh instance, and unknown values throw instead of
            // returning, so a caller never receives null from this factory.
            FiscalPrinter printer = null;

            switch (type)
            {
                case PrinterType.Fp550:
                    printer = new Galeb_FP550();
                    break;
                case PrinterType.Dp25:
                    printer = new Galeb_DP25();
                    break;
                case PrinterType.Best:
                    printer = new HCP_Best();
                    break;
                case PrinterType.Interga:
                    printer = new HCP_Interga();
                    break;
                case PrinterType.ThermalPrinter:
                    printer = new Thermal();
                    break;
                case PrinterType.Sekunda:
                    printer = new HCP_Sekunda();
                    break;
                case PrinterType.Zero:
                    printer = new Zero();
                    break;
                // Any PrinterType value not listed, including Undefined, ends here and raises
                // FiscalPrinterException with the type in the message.
                default:
                    printer = null;
                    throw new FiscalPrinterException("Nepoznat tip fiskalnog uređaja: " + type);
            }

            return printer;
        }

        #endregion 
    }
    #endregion

    #region HCP class

    /// <summary>
    /// Shared implementation for one command protocol: each operation sends a numeric command code
    /// with an optional payload via SendAndReceiveShort and reads the reply from
    /// _driver.ReceivedData.
    /// </summary>
    abstract class HCP : FiscalPrinter
    {
        /// <summary>
        /// Protocol tuning values; READ_TIMEOUT is the value DeletePluAll restores after its
        /// long-running command.
        /// </summary>
        public const int ATTEMPT_COUNT = 3;
        public const int READ_TIMEOUT = 1000;
        public const int WRITE_TIMEOUT = 1000;

        /// <summary>
        /// Text limits for operator names and header or advertising lines.
        /// </summary>
        public const int MAX_OPERATOR_NAME_LEN = 24;

        public const int HEADER_LINES_COUNT = 6;
        public const int ADVERTISING_LINES_COUNT = 4;
        public const int HEADER_MAX_LEN = 32;

        /// <summary>
        /// Created in the constructor around the same port object held in _port, so PortName and
        /// BaudRate reflect what the driver connected to.
        /// </summary>
        protected HCPDriver _driver;

        #region .CTOR and Init

        /// <summary>
        /// Type stays Undefined here; concrete subclasses overwrite it after this constructor runs.
        /// </summary>
        internal HCP()
        {
            this._type = PrinterType.Undefined;

            this._port = new HCPPortController();
            // The driver wraps _port, so Reconnect can reuse the port's stored name and baud rate.
            this._driver = new HCPDriver(this._port);
        }

        #endregion

        #region Public (FiscalPrinter method overrides

        /// <summary>
        /// Opens the link and then loads PIB and IBFM straight into the identity fields; an
        /// exception from either step leaves the object without an identity.
        /// </summary>
        public override int Connect(string ComPort, int BaudRate)
        {
            this._driver.Connect(ComPort, BaudRate);

            GetInfo(out this._pib, out this._ibfm);
            return 0;
        }

        /// <summary>
        /// Reconnects with the port name and baud rate from the last connection; any failure is
        /// wrapped in a FiscalPrinterException that keeps the original as inner exception.
        /// </summary>
        public override int Reconnect()
        {
            try
            {
                _driver.Connect(this._port.PortName, this._port.BaudRate);
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom povezivanja na fiskalni štampač. " + ex.Message, ex);
            }
            return 0;
        }

        /// <summary>
        /// Closes the driver link; driver errors are rewrapped with a connection-close message.
        /// </summary>
        public override int CloseConnection()
        {
            try
            {
                this._driver.Close();
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom zatvaranje veze sa fiskalnim štampačem. " + ex.Message, ex);
            }
            return 0;
        }

        /// <summary>
        /// Command 3 returns the identity block; a non-zero result or any decoding error surfaces
        /// as a FiscalPrinterException about PIB and IBFM.
        /// </summary>
        public override int GetInfo(out string PIB, out string IBFM)
        {
            try
            {
                int result = this._driver.SendAndReceiveShort(3, null, 0);
                if (result != 0)
                    throw new FiscalPrinterException(_driver.GetLastErrorMessage);

                byte[] data = this._driver.ReceivedData;

                // IBFM is read from byte offset 8 with length IBFM_LEN (8) and PIB from offset 16
                // with PIB_LEN (9), so the reply must hold at least 25 bytes.
                IBFM = HCPDriver.Printer2Unicode(data, 8, FiscalPrinter.IBFM_LEN, true);
                PIB = HCPDriver.Printer2Unicode(data, 16, FiscalPrinter.PIB_LEN, true);

                return 0;
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom učitavanja fiskalnih podataka PIB i IBFM. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Queries command 56 (the same status block used by FiscalTransactionStatus); on success
        /// or result 38 the warning text comes from GetWarning, which always sets a fixed message.
        /// </summary>
        public override int CheckPrinterStatus(out string WarningMessage)
        {
            bool Open = false;

            int result = _driver.SendAndReceiveShort(56, null, 0);
            if (result != 0)
            {
                // Result 38 is accepted as a non-error outcome and returns 0 with the warning
                // text; every other non-zero code throws with the driver's last error message.
                if (result == 38)
                {
                    GetWarning(out WarningMessage);
                    return 0;
                }
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);
            }

            byte[] data = this._driver.ReceivedData;

            Open = false;

            long LastReceiptIndex = HCPDriver.Bytes_2_Int64(data, 0, 8);

            Open = LastReceiptIndex > 0;

            GetWarning(out WarningMessage);
            return 0;
        }

        /// <summary>
        /// Decodes the command 56 status block into receipt state; OpenNonFiscal is set false on
        /// every path.
        /// </summary>
        public override int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, out decimal Amount, out decimal Tender)
        {
            OpenFiscal = false;
            OpenNonFiscal = false;

            int result = this._driver.SendAndReceiveShort(56, null, 0);
            if (result != 0)
            {
                // Result 38 is treated as no receipt in progress: all outputs are zeroed and the
                // call succeeds.
                if (result == 38)
                {
                    Items = 0;
                    Amount = 0;
                    Tender = 0;
                    OpenFiscal = false;
                    OpenNonFiscal = false;
                    return 0;
                }
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);
            }

            byte[] data = this._driver.ReceivedData;

            // The 8-byte value at offset 0 decides whether a fiscal receipt is open; CheckSubTotal
            // compares the same value against an expected subtotal in hundredths.
            long receiptNumFirst = HCPDriver.Bytes_2_Int64(data, 0, 8);
            OpenFiscal = receiptNumFirst > 0;

            // Offsets 20, 28 and 36 hold three further 8-byte counters in the status block.
            long paid = HCPDriver.Bytes_2_Int64(data, 20, 8);
            long fiscalSum = HCPDriver.Bytes_2_Int64(data, 28, 8);
            long tachCounterSum = HCPDriver.Bytes_2_Int64(data, 36, 8);

            // Tender is the value at offset 8 minus the value at offset 0, and Amount is the
            // offset-8 value, both divided by 100 and rounded half away from zero; e.g. 1500 at 0
            // and 2000 at 8 give Tender 5.00 and Amount 20.00.
            long receiptNumLast = HCPDriver.Bytes_2_Int64(data, 8, 8);

            // calcs
            Tender = decimal.Round((decimal)(receiptNumLast - receiptNumFirst) / 100, 2, MidpointRounding.AwayFromZero);
            Amount = decimal.Round((decimal)receiptNumLast / 100, 2, MidpointRounding.AwayFromZero);

            // Item count is the 4-byte value at offset 16.
            Items = (int)HCPDriver.Bytes_2_Int64(data, 16, 4);

            return 0;
        }

        /// <summary>
        /// Sends no command of its own: it only checks that no fiscal receipt is already open and
        /// throws if one is, returning 0 otherwise.
        /// </summary>
        public override int OpenFiscalReceipt()
        {
            bool _OpenFiscal = false;
            bool _OpenNonFiscal = false;

            int _Items = 0;
            decimal _Amount = 0;
            decimal _Tender = 0;

            // A status result of 38 reports no open receipt, so the call then succeeds.
            FiscalTransactionStatus(out _OpenFiscal, out _OpenNonFiscal, out _Items, out _Amount, out _Tender);

            if (_OpenFiscal)
                throw new FiscalPrinterException("Postoji otvoren fiskalni račun!");

            return 0;
        }

        /// <summary>
        /// Reads the status block and requires its first 8-byte value to equal SubTotal exactly;
        /// both are treated as hundredths, so 12345 appears as 123.45 in the error.
        /// </summary>
        public override int CheckSubTotal(long SubTotal)
        {
            int result = this._driver.SendAndReceiveShort(56, null, 0);
            if (result != 0)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);

            byte[] data = this._driver.ReceivedData;

            long receiptNumFirst = HCPDriver.Bytes_2_Int64(data, 0, 8);

            if (receiptNumFirst != SubTotal)
                throw new FiscalPrinterException("Greška u iznosu sume za naplatu. Očekivana vrednost: " + ((decimal)SubTotal / 100).ToString("0.00") + ". Dobijena vrednost: " + ((decimal)receiptNumFirst / 100).ToString("0.00") + "!");

            return 0;
        }

        /// <summary>
        /// Pays a receipt in a fixed order, card (type 1), then cheque (type 2), then cash (type
        /// 0), through paidAmont; both receipt counters are set to 0 and not updated.
        /// </summary>
        public override int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, int Cash, int Cheque, int Card)
        {
            Allreceipts = 0;
            Fiscalreceipts = 0;

            bool _OpenFiscal = false;
            bool _OpenNonFiscal = false;

            int _Items = 0;
            decimal _Amount = 0;
            decimal _Tender = 0;

            if (Card > 0)
            {
                // After each non-cash payment the status is reread and the method returns 0 early
                // if the printer reports the receipt as closed, so later tenders are not sent.
                paidAmont(Card, 1);
                // check state
                FiscalTransactionStatus(out _OpenFiscal, out _OpenNonFiscal, out _Items, out _Amount, out _Tender);

                if (!_OpenFiscal)
                    return 0;
            }
            if (Cheque > 0)
            {
                paidAmont(Cheque, 2);
                // check state
                FiscalTransactionStatus(out _OpenFiscal, out _OpenNonFiscal, out _Items, out _Amount, out _Tender);

                if (!_OpenFiscal)
                    return 0;
            }
            // Cash is sent when positive, and also as a zero payment when all three amounts are
            // zero.
            if (Cash > 0 || (Cash == 0 && Cheque == 0 && Card == 0))
                paidAmont(Cash, 0);

            // A receipt still open after all payments is an error; the reported remainder is
            // Amount minus Tender, which by the status formulas equals the offset-0 value divided
            // by 100.
            FiscalTransactionStatus(out _OpenFiscal, out _OpenNonFiscal, out _Items, out _Amount, out _Tender);
            if (_OpenFiscal)
            {
                throw new FiscalPrinterException("Greška pri zatvaranju fiskalnog računa. Preostali iznos za uplatu: " + (_Amount - _Tender) + "!");
            }
            return 0;
        }

        /// <summary>
        /// Command 36 with no payload; its result code is not checked here.
        /// </summary>
        public override int Drawer()
        {
           this._driver.SendAndReceiveShort(36, null, 0);
            return 0;
        }

        /// <summary>
        /// Returns success without sending anything to the printer.
        /// </summary>
        public override int PrintFreeText(string[] Text)
        {
            return 0;
        }

        /// <summary>
        /// Only the PLU and quantity reach the printer: a 4-byte PLU at offset 0 and a 4-byte
        /// quantity at offset 4 under command 48; Name, Price, Barcode and Vat are not sent.
        /// </summary>
        public override int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity )
        {
            byte[] sendData = new byte[8];
            HCPDriver.UInt32_2_Bytes((UInt32)Plu, sendData, 0);
            HCPDriver.UInt32_2_Bytes((UInt32)Quantity, sendData, 4);
            int result = this._driver.SendAndReceiveShort(48, sendData, sendData.Length);
            if (result != 0)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);

            return 0;
        }

        /// <summary>
        /// Command 50 with an 8-byte payload whose first two bytes are 255 and the rest zero.
        /// </summary>
        public override int StornoAll()
        {
            byte[] sendData = new byte[8];

            sendData[0] = 255;
            sendData[1] = 255;

            int result = this._driver.SendAndReceiveShort(50, sendData, sendData.Length);
            if (result != 0)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);

            return 0;
        }

        /// <summary>
        /// Command 12 writes one article record; a non-zero result throws with the PLU code and
        /// name prefixed to the driver message.
        /// </summary>
        public override int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
        {
            // 4+8+32+4+4 = 52

            byte[] sendData = new byte[52];
            // Stays 0 when the barcode string is empty, "0" or not a valid unsigned number, so the
            // next check falls back to the PLU code, e.g. Barcode "abc" with PluCode 17 sends
            // barcode 17.
            ulong barcode = 0;

            // A null Barcode passes both comparisons and reaches Convert.ToUInt64, which returns 0
            // for null, so it also falls back to the PLU code.
            if (Barcode != string.Empty && Barcode != "0")
            {
                try
                {
                    // convert Barcode string to ulong
                    barcode = Convert.ToUInt64(Barcode);
                }
                catch
                {
                    // error converting defualt 
                    barcode = 0;
                }
            }
            // if Barcode is not set set PluCode value for 
            if (barcode == 0)
                barcode = (ulong)PluCode;

            // PLU takes bytes 0 to 3 and the barcode bytes 4 to 11 of the 52-byte buffer.
            HCPDriver.UInt32_2_Bytes((UInt32)PluCode, sendData, 0);        // PluCode           
            HCPDriver.UInt64_2_Bytes(barcode, sendData, 4);                // Barcode
            // The name starts at offset 12 with a width of TextMaxLength from the concrete model,
            // 34 bytes for HCP_Interga.
            HCPDriver.Unicode2Printer(Name, sendData, 12, TextMaxLength);  // Name

            // Vat is written at offset 47 and Price from offset 48, so the 4-byte price fills the
            // last bytes 48 to 51 of the buffer.
            HCPDriver.UInt32_2_Bytes((UInt32)Vat, sendData, 47);           // Notes
            HCPDriver.UInt32_2_Bytes((UInt32)Price, sendData, 48);         // Price

            int result = this._driver.SendAndReceiveShort(12, sendData, sendData.Length);
            if (result != 0)
                throw new FiscalPrinterException(String.Format("Artikal [{0}] - {1}.\n", PluCode, Name) + _driver.GetLastErrorMessage);

            return 0;
        }

        /// <summary>
        /// Clears the article database with command 14; result codes 0 and 2 both count as success.
        /// </summary>
        public override int DeletePluAll()
        {
            int res = 0;
            try
            {
                try
                {
                    // The timeout is raised to 15000 for this command alone; the finally block
                    // restores READ_TIMEOUT even when the send throws, so later commands keep the
                    // normal timeout.
                    this._driver.SetTimeout(15000);
                    res = this._driver.SendAndReceiveShort(14, null, 0);
                }
                catch (Exception ex)
                {
                    throw new FiscalPrinterException("Greška pri brisanju baze artikala! " + ex.Message, ex);
                }
            }
            finally
            {
                this._driver.SetTimeout(READ_TIMEOUT);
            }

            // Checked outside the try so a non-zero result other than 2 throws with the driver's
            // own message rather than the deletion wrapper.
            if (res != 0 && res != 2)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);

            return 0;
        }

        /// <summary>
        /// Replaces the caller's array with nine entries preset to -1, then decodes one 2-byte
        /// value per entry from the command 32 reply.
        /// </summary>
        public override int ReadVatTable(ref decimal[] Vats)
        {
            try
            {
                Vats = new decimal[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };

                int res = this._driver.SendAndReceiveShort(32, null, 0);
                if (res != 0)
                    throw new FiscalPrinterException(_driver.GetLastErrorMessage);

                byte[] response = this._driver.ReceivedData;

                for (int i = 0; i < Vats.Length; i++)
                {
                    // Entry i comes from bytes 2i and 2i+1; values 0 to 9999 are hundredths of a
                    // percent-style rate, e.g. 2000 becomes 20.00, and anything outside that range
                    // is stored as -1.
                    Int16 tmp = HCPDriver.Bytes_2_Int16(response, i * 2, 2);
                    if (tmp < 0 || tmp > 9999)
                        Vats[i] = -1;
                    else
                        Vats[i] = decimal.Round((decimal)tmp / 100, 2);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška pri očitavanju poreskih stopa. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Command 88 prints the daily report; any failure, including a non-zero result, is
        /// rewrapped with a daily-report message.
        /// </summary>
        public override int ReportZ()
        {
            try
            {
                int res = this._driver.SendAndReceiveShort(88, null, 0);
                if (res != 0)
                    throw new FiscalPrinterException(_driver.GetLastErrorMessage);
                return 0;
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom štampanja dnevnog izveštaja! " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Command 89 prints the interim state report, with the same error wrapping as ReportZ.
        /// </summary>
        public override int ReportX()
        {
            try
            {
                int res = this._driver.SendAndReceiveShort(89, null, 0);
                if (res != 0)
                    throw new FiscalPrinterException(_driver.GetLastErrorMessage);
                return 0;
            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom štampanja preseka stanja! " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Command 90 takes the period as two 8-byte millisecond counts measured from 1 January
        /// 2000 at midnight.
        /// </summary>
        public override int ReportPeriod(DateTime start, DateTime end)
        {
            try
            {
                byte[] sendData = new byte[16];
                DateTime tmp = new DateTime(2000, 1, 1);
                TimeSpan sp = start - tmp;
                TimeSpan ep = end - tmp;
                // Start goes at offset 0 and end at offset 8; e.g. a start of 2 January 2000 at
                // midnight is 86,400,000 ms.
                HCPDriver.UInt64_2_Bytes((ulong)sp.TotalMilliseconds, sendData, 0);
                HCPDriver.UInt64_2_Bytes((ulong)ep.TotalMilliseconds, sendData, 8);
                int res = this._driver.SendAndReceiveShort(90, sendData, sendData.Length);
                if (res != 0)
                    throw new FiscalPrinterException(_driver.GetLastErrorMessage);
                return 0;

            }
            catch (Exception ex)
            {
                throw new FiscalPrinterException("Greška prilikom štampanja periodičnog izveštaja za period od " + start.ToShortDateString() + " do " + end.ToShortDateString() + ". " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Base HCP reports zero for every limit; the concrete models override these with their own
        /// sizes.
        /// </summary>
        public override int DisplayMaxLength { get { return 0; } }
        public override int ReceiptLineMax { get { return 0; } }
        public override int RecordsMax { get { return 0; } }
        public override int TextMaxLength { get { return 0; } }

        #endregion

        #region Private functions

        /// <summary>
        /// Sets a fixed text saying no status data is available, whatever the printer state.
        /// </summary>
        private void GetWarning(out string WarningMessage)
        {
            WarningMessage = "Nema podataka o statusu...!";
        }

        /// <summary>
        /// Sends one payment under command 51: a 9-byte payload with the amount in bytes 0 to 3,
        /// zeros in bytes 4 to 7 and the payment type in the last byte.
        /// </summary>
        private void paidAmont(int amount, int type)
        {
            byte[] sendData = new byte[9];
            HCPDriver.UInt32_2_Bytes((UInt32)amount, sendData, 0);
            sendData[sendData.Length - 1] = (byte)type;
            int result = this._driver.SendAndReceiveShort(51, sendData, sendData.Length);
            if (result != 0)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);
        }

        #endregion

    }
    #endregion

    #region HCP Sekunda class

    /// <summary>
    /// Model with a shorter article record (no barcode) and a checked drawer command; its limits
    /// are per-instance fields returned by the overridden properties.
    /// </summary>
    class HCP_Sekunda : HCP
    {
        /// <summary>
        /// 32 matches the name field width in this model's WritePlu record.
        /// </summary>
        private int MAX_NAME_LEN = 32;
        private int DISPLAY_MAX_LEN = 16;
        private int ITEMS_MAX_COUNT = 75000;
        private int RECEIPT_LINE_MAX = 400;

        /// <summary>
        /// Runs after the HCP constructor has created the port and driver, then marks the type so
        /// error messages and the factory mapping agree.
        /// </summary>
        internal HCP_Sekunda()
        {
            this._type = PrinterType.Sekunda;
        }

        /// <summary>
        /// 41-byte record under command 12: PLU in bytes 0 to 3, name in bytes 4 to 35 using
        /// TextMaxLength (32), Vat written at 36 and Price at 37, whose four bytes fill 37 to 40.
        /// </summary>
        public override int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
        {
            byte[] sendData = new byte[36 + 4 + 1];

            HCPDriver.UInt32_2_Bytes((UInt32)PluCode, sendData, 0);               // PluCode
            HCPDriver.Unicode2Printer(Name, sendData, 4, TextMaxLength);          // Name
            HCPDriver.UInt32_2_Bytes((UInt32)Vat, sendData, 36);                  // Notes
            HCPDriver.UInt32_2_Bytes((UInt32)Price, sendData, 37);                // Price

            int result = this._driver.SendAndReceiveShort(12, sendData, sendData.Length);
            if (result != 0)
                throw new FiscalPrinterException(String.Format("Artikal [{0}] - {1}.\n", PluCode, Name) + _driver.GetLastErrorMessage);


            return 0;
        }

        /// <summary>
        /// Same command 36 as the base Drawer, but a non-zero result here throws with the driver's
        /// message.
        /// </summary>
        public override int Drawer()
        {
            int res = _driver.SendAndReceiveShort(36, null, 0);
            if (res != 0)
                throw new FiscalPrinterException(_driver.GetLastErrorMessage);

            return 0;
        }

        /// <summary>
        /// Two-step login that returns the printer's result code instead of throwing: command 36
        /// carrying the operator name, then command 42 with four zero bytes only if the first
        /// succeeded.
        /// </summary>
        public override int LoginOperator(string OperatorName)
        {
            int res;

            // Byte 0 is set to 1 and the name is packed into bytes 1 to 16.
            byte[] sendData = new byte[17];
            sendData[0] = 1;

            HCPDriver.Unicode2Printer(OperatorName, sendData, 1, 16);

            res = this._driver.SendAndReceiveShort(36, sendData, sendData.Length);
            if (res != 0)
                return res;

            sendData = new byte[4];
            // Runs only after command 36 returned 0; its own non-zero code is passed back
            // unchanged.
            res = this._driver.SendAndReceiveShort(42, sendData, sendData.Length);
            
            if(res != 0)
            {
                return res;
            }
            
            return 0;
        }
        
        /// <summary>
        /// Free text printing and display messages report success without sending any command for
        /// this model.
        /// </summary>
        public override int PrintFreeText(string[] Text)
        {
            return 0;
        }

        public override int DisplayMessages(string message1, string message2)
        {
            return 0;
        }

        /// <summary>
        /// Limits for this model: 75000 articles, 16-character display, 32-character names and 400
        /// receipt lines.
        /// </summary>
        public override int RecordsMax { get { return ITEMS_MAX_COUNT; } }
        public override int DisplayMaxLength { get { return DISPLAY_MAX_LEN; } }
        public override int TextMaxLength { get { return MAX_NAME_LEN; } }
        public override int ReceiptLineMax { get { return RECEIPT_LINE_MAX; } }
    }
    #endregion

    #region HCP Inteka Class

    /// <summary>
    /// Model that uses the base HCP article record and reports no display; its drawer call does
    /// nothing.
    /// </summary>
    class HCP_Interga : HCP
    {
        /// <summary>
        /// 34 is the name width the base WritePlu uses for this model, placing the name in bytes 12
        /// to 45.
        /// </summary>
        private int MAX_NAME_LEN = 34;
        private int DISPLAY_MAX_LEN = 0;
        private int ITEMS_MAX_COUNT = 32000;
        private int RECEIPT_LINE_MAX = 200;


        internal HCP_Interga()
        {
            this._type = PrinterType.Interga;
        }

        /// <summary>
        /// Returns success without sending the drawer command.
        /// </summary>
        public override int Drawer()
        {
            return 0;
        }

        /// <summary>
        /// Same two-step login as HCP_Sekunda: command 36 with a 1 in byte 0 and a 16-byte name,
        /// then command 42 with four zero bytes, returning the first non-zero code.
        /// </summary>
        public override int LoginOperator(string OperatorName)
        {
            int res;

            byte[] sendData = new byte[17];
            sendData[0] = 1;
            HCPDriver.Unicode2Printer(OperatorName, sendData, 1, 16);

            res = this._driver.SendAndReceiveShort(36, sendData, sendData.Length);
            if (res != 0)
                return res;

            sendData = new byte[4];
            res = this._driver.SendAndReceiveShort(42, sendData, sendData.Length);
            
            if(res != 0)
            {
                return res;
            }

            return 0;
        }
        
        /// <summary>
        /// Free text printing and display messages report success without contacting the printer.
        /// </summary>
        public override int PrintFreeText(string[] Text)
        {
            return 0;
        }

        public override int DisplayMessages(string message1, string message2)
        {
            return 0;
        }

        /// <summary>
        /// Limits for this model: 32000 articles, no display (length 0), 34-character names and 200
        /// receipt lines.
        /// </summary>
        public override int RecordsMax { get { return ITEMS_MAX_COUNT; } }
        public override int DisplayMaxLength { get { return DISPLAY_MAX_LEN; } }
        public override int TextMaxLength { get { return MAX_NAME_LEN; } }
        public override int ReceiptLineMax { get { return RECEIPT_LINE_MAX; } }
    }
    #endregion    
}
