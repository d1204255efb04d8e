using Pos.Define;
namespace Pos.FiscalPrinters
{
    /// <summary>
    /// Omogućava rad sa fiskalnim štampačem BEST-L sa HCP protokolom
    /// FISCAL K15
    /// </summary>
    internal class HCP_Best_LC : HCP
    {
        #region propeties
        private int DISPLAY_MAX_LEN;
        private int MAX_NAME_LEN = 18;
        private int ITEMS_MAX_COUNT = 12000;
        private int RECEIPT_LINE_MAX = 200;
        #endregion //propeties
        internal HCP_Best_LC()
        {
            // Marks this driver as the BEST-L model so shared HCP code can tell it apart from
            // other printers.
            _type = PrinterType.HcpBestLC;
        }
        /// <summary>
        /// Otvara fiskalnu kasu
        /// </summary>
        /// <returns>0-ok,-1-greska</returns>
        public override int Drawer()
        {
            // Reports success without sending anything to the printer.
            return 0;
        }
        /// <summary>
        /// Funkcija za prikaz na displeju štampača
        /// </summary>
        /// <param name="message1">prva tekstualna poruka,max DISPLAY_MAX_LEN karaktera </param>
        /// <param name="message2">druga tekstualna poruka, max DISPLAY_MAX_LEN karaktera</param>
        /// <returns>0-ok,-1-greska(neispravan status štampača)</returns>
        public override int DisplayMessages(string message1, string message2)
        {
            // Reports success without showing anything on the printer display.
            return 0;
        }
        /// <summary>
        /// Ispis fiskalnih tekstova
        /// </summary>
        /// <param name="Text">string niz,svaki red posebno</param>
        /// <returns>0-ok,-1-greska(neispravan status štampača)</returns>
        public override int PrintFreeText(string[] Text)
        {
            // Reports success without printing the lines.
            return 0;
        }
        /// <summary>
        /// Postavlja operatora na štampaču
        /// </summary>
        /// <param name="OperatorName"></param>
        /// <returns>0-ok,-1-greska(neispravan status štampača)</returns>
        public override int LoginOperator(string OperatorName)
        {
            // Reports success without setting an operator on the printer.
            return 0;
        }
        /// <summary>
        /// Maksimalan broj artikala
        /// </summary>
        public override int RecordsMax
        {
            // Callers use this as the upper limit on how many articles they may load.
            get { return ITEMS_MAX_COUNT; }
        }
        /// <summary>
        /// Maksimalna duzina teksta na displeju
        /// </summary>
        public override int DisplayMaxLength
        {
            get { return DISPLAY_MAX_LEN; }
        }
        /// <summary>
        /// Maksimalna duzina imena artikla, stringa koji kupac dobija
        /// </summary>
        public override int TextMaxLength
        {
            get { return MAX_NAME_LEN; }
        }
        /// <summary>
        /// Max broj linija po racunu
        /// </summary>
        public override int ReceiptLineMax
        {
            // Callers use this to cap the number of lines on one receipt.
            get { return RECEIPT_LINE_MAX; }
        }
    }
}
