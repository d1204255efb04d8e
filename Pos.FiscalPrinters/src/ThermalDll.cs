/*
 * Declares the native entry points of Thermal.dll as static P/Invoke methods, plus ThermalInfo, a
 * holder for the values ThermalGetStatus returns. Callers invoke the methods directly. Most return
 * an int whose meaning the library defines, and data comes back through ref parameters,
 * caller-sized StringBuilder buffers or arrays. Four text getters are wrapped so that the returned
 * pointer is copied into a managed string. ThermalInfo is filled by Set with the same values as
 * the ThermalGetStatus outputs and exposes some of them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Pos.FiscalPrinters
{
    /// <summary>
    /// Every member is static. The library is loaded through the usual DLL search when a method is
    /// first called, and string parameters use the default ANSI marshaling.
    /// </summary>
    internal class ThermalDll
    {
        // Imports for Thermal.dll
        [DllImport("Thermal.dll")]
        public static extern int ThermalConnect(string portName, int baudRate);
        [DllImport("Thermal.dll")]
        public static extern int ThermalDisconnect();
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetLastErrorID();
        /// <summary>
        /// These four return the library's own static buffers, which must not be freed, so the
        /// pointer is taken and the text copied out of it.
        /// </summary>
        [DllImport("Thermal.dll", EntryPoint = "ThermalGetLastErrorMsg")]
        private static extern IntPtr GetLastErrorMsg();
        /// <summary>
        /// PtrToStringAnsi copies up to the first zero byte and gives null for a null pointer.
        /// </summary>
        public static string ThermalGetLastErrorMsg() { return Marshal.PtrToStringAnsi(GetLastErrorMsg()); }
        [DllImport("Thermal.dll", EntryPoint = "ThermalGetErrorMsg")]
        private static extern IntPtr GetErrorMsg(int msgID);
        public static string ThermalGetErrorMsg(int msgID) { return Marshal.PtrToStringAnsi(GetErrorMsg(msgID)); }
        [DllImport("Thermal.dll", EntryPoint = "ThermalGetDbg")]
        private static extern IntPtr GetDbg();
        public static string ThermalGetDbg() { return Marshal.PtrToStringAnsi(GetDbg()); }
        [DllImport("Thermal.dll", EntryPoint = "ThermalDLLVersion")]
        private static extern IntPtr DLLVersion();
        public static string ThermalDLLVersion() { return Marshal.PtrToStringAnsi(DLLVersion()); }
        [DllImport("Thermal.dll")]
        public static extern void ThermalStartTransaction();
        /// <summary>
        /// The name goes as a byte array, so the caller chooses its encoding, whereas
        /// ThermalSellPLUNW takes a string marshaled as ANSI.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalSellPLU(byte[] name, int price, int quantity, int taxrate, int munit);
        [DllImport("Thermal.dll")]
        public static extern int ThermalSellPLUNW(string name, int price, int quantity, int taxrate, int munit);
        [DllImport("Thermal.dll")]
        public static extern int ThermalStornoPLU(string name, int price, int quantity);
        [DllImport("Thermal.dll")]
        public static extern int ThermalStornoPLUNW(string name, int price, int quantity);
        [DllImport("Thermal.dll")]
        public static extern int ThermalPrinterReady();
        /// <summary>
        /// The library writes the 64-bit sum into the caller's variable.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalSubtotal(ref long suma);
        [DllImport("Thermal.dll")]
        public static extern int ThermalPay(int cash, int cheque, int credCard);
        /// <summary>
        /// Each StringBuilder needs enough capacity before the call; the library writes into it,
        /// and the marshaler copies the text back up to the terminator.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetStatus(ref int hw_type, ref int fs_mode, ref int tot, ref int f_year,
            ref int f_month, ref int f_day, StringBuilder pib, StringBuilder ibfm, StringBuilder Version);
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetOpStatus();
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetDvStatus();
        [DllImport("Thermal.dll")]
        public static extern int ThermalSavePLU(string filename);
        [DllImport("Thermal.dll")]
        public static extern int ThermalStornoAll();
        /// <summary>
        /// The StringBuilder arguments are output buffers the library fills, sized by the caller
        /// like those of ThermalGetStatus.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalTranReadOut(StringBuilder sTran, StringBuilder sLine, StringBuilder sSubTot, StringBuilder sPrn);
        [DllImport("Thermal.dll")]
        public static extern int ThermalTranRetrieve(int iNum, StringBuilder sName, StringBuilder sPrice, StringBuilder sQuan, StringBuilder sAmoun);
        [DllImport("Thermal.dll")]
        public static extern int ThermalDrawer();
        [DllImport("Thermal.dll")]
        public static extern int ThermalEraseAllPLU();
        /// <summary>
        /// brkase is marshaled as an ANSI string, while imeprodavca is passed as raw bytes.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalSetCashier(string brkase, byte[] imeprodavca);
        /// <summary>
        /// Both display lines are raw byte arrays, so any encoding conversion happens before the
        /// call.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalDisplay(byte[] line1, byte[] line2);
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetTotalizers(ref int Tot1, ref int Tot2, ref int Tot3, ref int Tot4,
            ref int Tot5, ref int Tot6, ref int Tot7, ref int Tot8, ref int Tot9, ref int TotalRec,
            ref int TodayRec, ref int TotNonfisc, ref int TodayNonfisc);
        [DllImport("Thermal.dll")]
        public static extern int ThermalSendCommand(string sCmd, StringBuilder sReply);
        [DllImport("Thermal.dll")]
        public static extern int ThermalDayReport();
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetTime(StringBuilder sReply);
        [DllImport("Thermal.dll")]
        public static extern int ThermalIntersection();
        [DllImport("Thermal.dll")]
        public static extern int ThermalPeriodicalReport(string sStartDate, string sEndDate, int iType);
        [DllImport("Thermal.dll")]
        public static extern int ThermalInfoPrint(byte[] sText, int iFlag);
        [DllImport("Thermal.dll")]
        public static extern int ThermalInfoEnd();
        [DllImport("Thermal.dll")]
        public static extern int ThermalErasePLU(string strPLU);
        /// <summary>
        /// The int array is passed as a pointer to its elements, so the library reads the values in
        /// place.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalSetVAT(int[] vat);
        [DllImport("Thermal.dll")]
        public static extern int ThermalSetGraphics(int line, string data);
        [DllImport("Thermal.dll")]
        public static extern int ThermalGraphicsConfirm(int line);
        /// <summary>
        /// The seven bool flags are marshaled as four-byte Win32 BOOL values, the P/Invoke default
        /// for bool.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalAdvertSet(string line1, string line2, string line3, string line4,
            string line5, string line6, string line7,
            bool dbl1, bool dbl2, bool dbl3, bool dbl4, bool dbl5, bool dbl6, bool dbl7);
        /// <summary>
        /// These ref string and ref bool parameters are both passed in and written back across the
        /// call.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalAdvertRead(ref string sA1, ref string sA2, ref string sA3, ref string sA4,
            ref string sA5, ref string sA6, ref string sA7,
            ref bool bA1, ref bool bA2, ref bool bA3, ref bool bA4, ref bool bA5, ref bool bA6, ref bool bA7);
        [DllImport("Thermal.dll")]
        public static extern int ThermalGraphicsOn(bool set);
        [DllImport("Thermal.dll")]
        public static extern int ThermalAdvertOn(bool set);
        [DllImport("Thermal.dll")]
        public static extern int ThermalIsGraphicsOn(ref bool set);
        [DllImport("Thermal.dll")]
        public static extern int ThermalIsAdvertOn(ref bool set);
        /// <summary>
        /// The library writes into db in place, so the caller sets its length.
        /// </summary>
        [DllImport("Thermal.dll")]
        public static extern int ThermalGetVAT(int[] db);
    }

    /// <summary>
    /// Snapshot of printer status; all fields start as zero or empty strings until Set copies
    /// values in.
    /// </summary>
    internal class ThermalInfo
    {
        public ThermalInfo()
        {
            _hw_type = 0;
            _fs_mode = 0;
            _tot = 0;
            _f_year = 0;
            _f_month = 0;
            _f_day = 0;
            _pib = "";
            _ibfm = "";
            _version = "";
        }

        /// <summary>
        /// Takes the ThermalGetStatus outputs in the same order and converts the three buffers to
        /// strings, so the StringBuilders can be reused afterwards; a null buffer throws on
        /// ToString.
        /// </summary>
        public void Set(int hw_type, int fs_mode, int tot, int f_year,
            int f_month, int f_day, StringBuilder pib, StringBuilder ibfm, StringBuilder version)
        {
            _hw_type = hw_type;
            _fs_mode = fs_mode;
            _tot = tot;
            _f_year = f_year;
            _f_month = f_month;
            _f_day = f_day;
            _pib = pib.ToString();
            _ibfm = ibfm.ToString();
            _version = version.ToString();
        }

        public string PIB { get { return _pib; } }
        public string IBFM { get { return _ibfm; } }
        /// <summary>
        /// Only fs_mode 1 counts as fiscal; any other value, including the initial 0, gives false.
        /// </summary>
        public bool isFiscal { get { return _fs_mode == 1; } }
        /// <summary>
        /// The stored year is added to 2000, so 5 becomes 2005, and the time is midnight. Before
        /// Set, month and day are 0, so the DateTime constructor throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DateTime FiscalDate { get { return new DateTime(2000 + _f_year, _f_month, _f_day, 0, 0, 0); } }

        private int _hw_type;
        private int _fs_mode;
        private int _tot;
        private int _f_year;
        private int _f_month;
        private int _f_day;
        private string _pib;
        private string _ibfm;
        private string _version;
    }
}
