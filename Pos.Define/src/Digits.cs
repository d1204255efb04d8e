/*
 * Provides four shared number formats that differ only in their decimal and group separators. All
 * four are created and filled in once, on first use of the class, and every other format setting
 * keeps the NumberFormatInfo defaults.
 */
using System.Globalization;

namespace Pos.Define
{
   /// <summary>
   /// 小数点表示方法。
   /// </summary>
    public static class Digits
    {

        /// <summary>
        /// 小数点はカンマ、桁区切りなし。1234,5678
        /// </summary>
        public static NumberFormatInfo Local;

        /// <summary>
        /// 小数点はカンマ、桁区切りはピリオド。1.234,5678
        /// </summary>
        public static NumberFormatInfo LocalFull;
        /// <summary>
        /// 小数点はピリオド、桁区切りなし。1234.5678
        /// </summary>
        public static NumberFormatInfo Neutral;
        /// <summary>
        /// 小数点はピリオド、桁区切りはカンマ。1,234.5678
        /// </summary>
        public static NumberFormatInfo NeutralFull;


        /// <summary>
        /// Runs before any field is first read, so the four formats are never null when used.
        /// </summary>
        static Digits()
        {
            Local = new NumberFormatInfo();
            LocalFull = new NumberFormatInfo();
            Neutral = new NumberFormatInfo();
            NeutralFull = new NumberFormatInfo();

            Local.NumberDecimalSeparator = ",";
            // With an empty group separator, grouping formats print no separator, so
            // 1234.5678.ToString("N4", Local) gives "1234,5678".
            Local.NumberGroupSeparator = string.Empty;

            LocalFull.NumberDecimalSeparator = ",";
            // With these separators, 1234.5678.ToString("N4", LocalFull) gives "1.234,5678".
            LocalFull.NumberGroupSeparator = ".";

            Neutral.NumberDecimalSeparator = ".";
            Neutral.NumberGroupSeparator = string.Empty;

            NeutralFull.NumberDecimalSeparator = ".";
            NeutralFull.NumberGroupSeparator = ",";
        }
    }
}
