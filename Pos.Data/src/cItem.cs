/*
 * Holds one sale item, with its PLU, name, price, tax-rate index, barcode and quantities, and
 * checks each value as it is assigned. The string setters strip whitespace and control characters
 * before enforcing length limits, and the numeric setters reject values out of range with
 * ArgumentOutOfRangeException. Two static helpers split a weighing-style barcode of at least 12
 * characters into a PLU part and a quantity part. ToDisplay renders the item as a fixed-width text
 * field.
 */
namespace Pos.Data
{
    using System;

    public class cItem
    {
        private string _barcode;
        private int _vatIndex;
        /// <summary>
        /// The MAX_ and MIN_ constants are the limits the setters enforce, and MAX_PRICE is in
        /// hundredths, so 99999999 is shown as 999999.99.
        /// </summary>
        public const double MAX_VAT_VALUE = 99.99;
        public const int MAX_BARCODE = 13;
        public const int MAX_NAME = 36;
        public const int MAX_PRICE = 99999999;
        public const int MAX_QUANTITY = 99999000;
        public const int MAX_VAT = 8;
        public const int MIN_VAT = 0;
        public const double MIN_VAT_VALUE = 0.0;
        private string _name;
        private long _quantity;
        private long _sold;
        public const string UNDEFINED_VAT = "**.**";
        private int _plu;
        private int _price;

        public cItem()
        {
            this.Init();
        }

        /// <summary>
        /// Reads the five characters at positions 7 to 11 as a number, for example "2012345006789"
        /// gives "00678", which is 678. A barcode shorter than 12 characters, or a non-numeric
        /// slice that raises FormatException, gives 0.
        /// </summary>
        public static long GetQuantityFromBarcode(string barcode)
        {
            long result = 0L;
            if (barcode.Length >= 12)
            {
                string s = barcode.Substring(7, 5);
                try
                {
                    result = Convert.ToInt64(s);
                }
                catch (FormatException)
                {
                    result = 0L;
                }
            }
            return result;
        }

        public void Init()
        {
            this._plu = 0;
            this._name = "";
            this._price = 0;
            this._vatIndex = 0;
            this._barcode = "";
            this._quantity = 0L;
            this._sold = 0L;
        }

        /// <summary>
        /// Returns a string of exactly maxLen characters. For example, the name "Milk" with maxLen
        /// 8 becomes "Milk" followed by four spaces, and a longer name is cut to its first maxLen
        /// characters.
        /// </summary>
        public string ToDisplay(int maxLen, bool storno)
        {
            if (maxLen == 0)
            {
                return "";
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder(maxLen + 1);
            // A storno line replaces the name with "STORNO" padded to maxLen. This needs maxLen of
            // at least 6, because a smaller value makes the padding count negative, which
            // StringBuilder.Append rejects with ArgumentOutOfRangeException.
            if (storno)
            {
                builder.Append("STORNO");
                builder.Append(' ', maxLen - builder.Length);
                return builder.ToString();
            }
            if (this._name.Length >= maxLen)
            {
                builder.Append(this._name, 0, maxLen);
                return builder.ToString();
            }
            builder.Append(this._name);
            builder.Append(' ', maxLen - builder.Length);
            return builder.ToString();
        }

        /// <summary>
        /// Takes the five characters at positions 2 to 6, so "2012345006789" gives "12345". The
        /// result stays a string, and a barcode shorter than 12 characters gives "".
        /// </summary>
        public static string GetPluCodeFromBarcode(string barcode)
        {
            string str = "";
            if (barcode.Length >= 12)
            {
                str = barcode.Substring(2, 5);
            }
            return str;
        }

        public string Barcode
        {
            get
            {
                return this._barcode;
            }
            set
            {
                // The length limit applies after trimming and removing CR, LF and tab, so a padded
                // 15-character input may still fit in 13. The error message shows the raw input.
                string str = value.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
                if (str.Length > MAX_BARCODE)
                {
                    throw new ArgumentOutOfRangeException("Predugačak barkod za artikal: " + value);
                }
                this._barcode = str;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // The name is cleaned the same way as the barcode, but here the error message
                // shows the cleaned text.
                string str = value.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
                if (str.Length > MAX_NAME)
                {
                    throw new ArgumentOutOfRangeException("Predugačak naziv za artikal: " + str);
                }
                this._name = str;
            }
        }

        public int Plu
        {
            get
            {
                return this._plu;
            }
            set
            {
                this._plu = value;
            }
        }

        public int Price
        {
            get
            {
                return this._price;
            }
            set
            {
                string str;
                // The price is kept in hundredths and must lie between 0 and MAX_PRICE inclusive.
                // An out-of-range value such as 123456789 is shown in the message as 1234567.89,
                // using the current culture's decimal separator.
                if (value > MAX_PRICE)
                {
                    str = "Neispravan iznos za cenu artikala: " + (value / 100d).ToString("0.00");
                    str = str + "\nIspravne vrednosti: 0,00 do " + 999999.99.ToString("0.00");
                    throw new ArgumentOutOfRangeException(str);
                }
                if (value < 0)
                {
                    str = "Neispravan iznos za cenu artikala: " + (value / 100d).ToString("0.00");
                    str = str + "\nIspravne vrednosti: 0,00 do " + 999999.99.ToString("0.00");
                    throw new ArgumentOutOfRangeException(str);
                }
                this._price = value;
            }
        }

        public long Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if (value > long.MaxValue)
                {
                    string str = "Neispravan iznos za količinu artikala: " + cData.MaskQuantity(value);
                    str = str + "\nIspravne vrednosti: 0,00 do " + cData.MaskQuantity(long.MaxValue);
                    throw new ArgumentOutOfRangeException(str);
                }
                this._quantity = value;
            }
        }

        public long SoldQuantity
        {
            get
            {
                return this._sold;
            }
            set
            {
                if (value > long.MaxValue)
                {
                    string str = "Neispravan iznos za količinu artikala: " + cData.MaskQuantity(value);
                    str = str + "\nIspravne vrednosti: 0,00 do " + cData.MaskQuantity(long.MaxValue);
                    throw new ArgumentOutOfRangeException(str);
                }
                this._sold = value;
            }
        }

        public int VatIndex
        {
            get
            {
                return this._vatIndex;
            }
            set
            {
                // Valid tax-rate indexes run from MIN_VAT to MAX_VAT inclusive, that is 0 to 8.
                if ((value > MAX_VAT) || (value < MIN_VAT))
                {
                    string str = "Neispravna oznaka za poresku stopu artikala: " + value;
                    str = str + ".\nIspravne vredonsti: " + MIN_VAT + " - " + MAX_VAT;
                    throw new ArgumentOutOfRangeException(str);
                }
                this._vatIndex = value;
            }
        }
    }
}
