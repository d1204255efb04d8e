/*
 * Sets the printer type to Best on top of HCP. The drawer, display, free text and operator login
 * calls do nothing and always return 0, and the limit properties report fixed values.
 */
using Pos.Define;

namespace Pos.FiscalPrinters
{
    internal class HCP_Best : HCP
    {
        /// <summary>
        /// Reported as TextMaxLength; these limits are instance fields, though nothing here changes
        /// them.
        /// </summary>
        private int MAX_NAME_LEN = 34;
        /// <summary>
        /// DisplayMaxLength reports 0, in line with DisplayMessages sending nothing.
        /// </summary>
        private int DISPLAY_MAX_LEN = 0;
        private int ITEMS_MAX_COUNT = 32000;
        private int RECEIPT_LINE_MAX = 200;
        
        internal HCP_Best()
        {
            _type = PrinterType.Best;
        }

        public override int Drawer()
        {
            return 0;
        }

        public override int DisplayMessages(string message1, string message2)
        {
            return 0;
        }

        public override int PrintFreeText(string[] Text)
        {
            return 0;
        }

        public override int LoginOperator(string OperatorName)
        {
            return 0;
        }       

        public override int RecordsMax
        {
            get { return ITEMS_MAX_COUNT; }
        }

        public override int DisplayMaxLength
        {
            get { return DISPLAY_MAX_LEN; }
        }

        public override int TextMaxLength
        {
            get { return MAX_NAME_LEN; }
        }

        public override int ReceiptLineMax
        {
            get { return RECEIPT_LINE_MAX; }
        }       
    }
}
