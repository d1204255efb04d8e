/*
 * Static helpers for a point-of-sale program: fixed-point money and quantity arithmetic and
 * display, building fiscal receipt rows from a sale, and Excel import and export through the Jet
 * OLE DB provider. They also cover CSV export, input checks and a few grid, file and process
 * utilities. The masks treat amounts as hundredths and quantities as thousandths, and
 * CalculateFiscalReceipt chains CalculatePriceWidthDiscount, SplitQuantity and CalculateTotal for
 * each sale item. The Excel writers and DataTable2csv report progress through SetProgressBar,
 * whose cached last value is static state shared by every caller. Number formatting and parsing
 * follow the current thread culture's decimal and group separators.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;
using System.IO.Compression;

using log4net;
using InfoBox;

using Pos.Define;


namespace Pos.Data
{
    public static class cData
    {
        /// <summary>
        /// Logger for the Excel helpers, which record the exception type, message and stack trace
        /// before rethrowing or reporting.
        /// </summary>
        private static ILog m_log = LogManager.GetLogger(typeof(cData));

        /// <summary>
        /// Last value written by SetProgressBar. It is one static field shared by every progress
        /// bar passed in, so a call on a second bar with the same value as the last call on another
        /// bar is skipped.
        /// </summary>
        private static int oldValue = 0;

        /// <summary>
        /// Skips the write and repaint when the value matches the cached one, so the bar is not
        /// redrawn on every exported row while the percentage stays the same. Value must lie within
        /// the bar's Minimum and Maximum or WinForms throws; callers here pass 0 to 99.
        /// </summary>
        public static void SetProgressBar(ProgressBar progress, int value)
        {

            if (value == oldValue) // no change needed
            {
                return;
            }

            progress.Value = value;
            progress.Invalidate();
            oldValue = value;
        }


        public static string GetAppVersion(string Version)
        {
            string st = "";
            int pos = Version.IndexOf('0');
            if (pos > 0)
            {
                st = "v" + Application.ProductVersion.Substring(0, pos - 1);
                if (st.Length == 2)
                {
                    st += ".0";
                }
            }
            else
            {
                st = "v" + Application.ProductVersion;
            }
            return st;
        }

        /// <summary>
        /// Boxes each int into an object array, the form keyed lookups taking object[] need; a call
        /// with no keys gives an empty array.
        /// </summary>
        public static object[] GetPrimaryKeys(params int[] keys)
        {
            int i = 0;
            object[] a = new object[keys.Length];
            foreach (int key in keys)
            {
                a[i++] = key;
            }
            return a;
        }

        /// <summary>
        /// Copies the sale header's payment totals, VAT, client and user into a new receipt header
        /// stamped with the current time, then turns each sale item into one or more receipt items.
        /// </summary>
        public static void CalculateFiscalReceipt(DsSale.TbHeaderRow sHeader, DsSale.TbItemsDataTable sStavke, DsFiscalReceipt receipt)
        {
            //kreiranje zaglavlja
            DsFiscalReceipt.TbHeaderRow header = receipt.TbHeader.NewTbHeaderRow();
            header.ClCard = sHeader.ClCard;
            header.ClCheque = sHeader.ClCheque;
            header.ClCash = sHeader.ClCash;
            header.ClTotal = sHeader.ClTotal;
            header.ClPDV = sHeader.ClPDV;
            header.ClClientID = sHeader.ClClientID;
            header.ClUserID = sHeader.ClUserID;
            header.ClDateTime = DateTime.Now;

            // The header is added before the items are built, so header.ClID, read below, holds
            // whatever value the table assigns on add.
            receipt.TbHeader.Rows.Add(header);

            //uvodjenje stavki

            DsFiscalReceipt.TbItemsDataTable items = receipt.TbItems;

            Int32 price;
            long amount;
            foreach (DsSale.TbItemsRow stavka in sStavke)
            {
                // A quantity too long for one entry is split into pieces; each piece becomes its
                // own receipt item with the same name, PLU, barcode, discounted price and VAT
                // index.
                int[] subQuantity = cData.SplitQuantity(stavka.ClQuantity);
                foreach (int qnt in subQuantity)
                {
                    price = CalculatePriceWidthDiscount(stavka.ClPrice, stavka.ClDiscount);
                    // Example: price 1250 and a piece of 2500 give 1250 * 2500 / 1000 = 3125.
                    amount = cData.CalculateTotal(price, qnt);
                    if (amount <= 0) // ne publikovati stvru u false DS
                    {
                        continue;
                    }

                    DsFiscalReceipt.TbItemsRow item = items.NewTbItemsRow();
                    item.ClFkHeader = header.ClID;
                    item.ClName = stavka.ClName;
                    item.ClPlu = stavka.ClPlu; 
                    item.ClBarcode = stavka.ClBarcode;
                    item.ClPrice = price;
                    item.ClSold = qnt;
                    item.ClVatIndex = stavka.ClVatIndex;
                    items.Rows.Add(item);
                }
            }
        }

        /// <summary>
        /// Multiplies a price in hundredths by a quantity in thousandths and divides by 1000 to get
        /// hundredths, rounding halves away from zero. Example: 1250 (12.50) times 2500 (2.5) is
        /// 3,125,000, and dividing by 1000 gives 3125 (31.25); 1 times 500 gives 0.5, which rounds
        /// to 1. The product is computed in long because Quantity is long.
        /// </summary>
        public static long CalculateTotal(int Price, long Quantity)
        {
            long val1 = Price * Quantity;
            decimal val2 = val1 / 1000M;
            return (long)Math.Round(val2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Extracts the VAT contained in a gross total, with the rate in hundredths of a percent:
        /// total * rate / (10000 + rate). Example: rate 2000 (20%) and total 12000 give 12000 *
        /// 2000 / 12000 = 2000. VatIndex is a row position in TbVat, not a key value, so the
        /// table's row order must match the stored VAT indexes.
        /// </summary>
        public static long CalculatePDV(long total, DsConfiguration.TbVatsDataTable TbVat, int VatIndex)
        {
            DsConfiguration.TbVatsRow vatRow = TbVat.Rows[VatIndex] as DsConfiguration.TbVatsRow;
            Int32 PDVStopa = vatRow.ClValue;
            decimal val = (total * PDVStopa) / (10000.00M + (decimal)PDVStopa);
            return (long)decimal.Round(val, 0, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Applies a discount in hundredths of a percent: Price * (10000 - Discount) / 10000,
        /// rounded half away from zero. Example: price 1000 with discount 1500 (15%) gives 850;
        /// price 999 with discount 5000 gives 499.5, which rounds to 500. The arithmetic runs in
        /// decimal, so the product does not overflow int.
        /// </summary>
        public static Int32 CalculatePriceWidthDiscount(Int32 Price, Int32 Discount)
        {
            decimal val = ((Int64)Price * (10000M - (Int64)Discount)) / 10000M;
            Price = (int)decimal.Round(val, 0, MidpointRounding.AwayFromZero);
            return Price;
        }
        /// <summary>
        /// Quantity is in thousandths. When its decimal text in the current culture has at most 5
        /// characters (the same limit isQuantityFormat checks), it is returned unchanged as a
        /// single piece.
        /// </summary>
        public static int[] SplitQuantity(long quantity)
        {
            List<int> list = new List<int>();
            string sQuantity = Convert.ToString(quantity / 1000M);
            if (sQuantity.Length <= 5)
            {
                list.Add((int)quantity);
            }
            else
            {
                // The separator comes from the same culture Convert.ToString used above, so the
                // search finds the one actually printed.
                string separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                int pos = sQuantity.IndexOf(separator);
                if (pos < 0) { pos = sQuantity.Length; sQuantity += separator; } // a whole number has no separator
                // Example: 12345500 prints as "12345.5" (7 characters), so the whole part 12345
                // becomes 12,345,000 and the fraction text is "5".
                long wholePart = Convert.ToInt64(sQuantity.Substring(0, pos)) * 1000;
                // PadRight turns the digits after the separator into thousandths, so ".5" becomes
                // 500 and ".05" becomes 50; an empty fraction becomes 0.
                int fraction = Convert.ToInt32(sQuantity.Substring(pos + 1).PadRight(3, '0'));

                // The fractional piece, when there is one, comes first in the result and the whole
                // pieces follow.
                if (fraction > 0)
                {
                    list.Add(fraction);
                }
                int piece = 0;
                do
                {
                    // Each whole piece is capped at cItem.MAX_QUANTITY, and the last piece holds
                    // the remainder.
                    piece = wholePart > cItem.MAX_QUANTITY ? cItem.MAX_QUANTITY : (int)wholePart;
                    wholePart = wholePart - piece;
                    list.Add(piece);
                } while (wholePart > 0);
            }

            return list.ToArray();
        }
        /// <summary>
        /// Formats a value in hundredths with the culture's decimal separator two digits from the
        /// right and a group separator every three digits to its left. Example with en-US
        /// separators: 123456 becomes "1234.56", and a group separator at index 1 gives "1,234.56".
        /// </summary>
        public static string MaskValue(long x)
        {
            if (x < 0) return "-" + MaskValue(-x); // negative stock or amounts keep their digits together
            String decSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            String groupSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;

            String sValue = x.ToString();
            int len = sValue.Length;
            // One- or two-digit values are padded with leading zeros to three, so 5 becomes "005"
            // and then "0.05".
            if (sValue.Length <= 2) // u najgorem slucaju je 2
            {
                sValue = new string('0', 3 - len) + sValue;
                len = sValue.Length;
            }

            sValue = sValue.Insert(len - 2, decSimbol);
            int idx = sValue.IndexOf(decSimbol);
            idx = idx - 3;
            // Each insertion lies left of idx, so stepping back by 3 still lands on the next group
            // boundary in the growing string.
            while (idx > 0)
            {
                sValue = sValue.Insert(idx, groupSimbol);
                idx = idx - 3;
            }


            return sValue;
        }
        /// <summary>
        /// Same layout as MaskValue for quantities in thousandths: 1234567 becomes "1,234.567", and
        /// 7 is padded to "0007" and shown as "0.007".
        /// </summary>
        public static string MaskQuantity(long x)
        {
            if (x < 0) return "-" + MaskQuantity(-x);
            String decSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            String groupSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;

            String sValue = x.ToString();
            int len = sValue.Length;
            if (sValue.Length <= 3) // u najgorem slucaju je 3
            {
                sValue = new string('0', 4 - len) + sValue;
                len = sValue.Length;
            }

            sValue = sValue.Insert(len - 3, decSimbol);
            int idx = sValue.IndexOf(decSimbol);
            idx = idx - 3;
            while (idx > 0)
            {
                sValue = sValue.Insert(idx, groupSimbol);
                idx = idx - 3;
            }
            return sValue;
        }
        /// <summary>
        /// Generalises MaskValue and MaskQuantity to position decimal digits; position 2 matches
        /// MaskValue and 3 matches MaskQuantity. DBNull is shown as zero, and other values go
        /// through Convert.ToInt64, so non-numeric input throws.
        /// </summary>
        public static string MaskObject(object x, int position)
        {
            String decSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            String groupSimbol = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;
            long longValue = x == DBNull.Value ? 0 : Convert.ToInt64(x);
            if (longValue < 0) return "-" + MaskObject(-longValue, position);

            String sValue = longValue.ToString();
            int len = sValue.Length;

            // Pads to position + 1 digits so at least one digit stands before the separator; with
            // position 4, value 12 becomes "00012" and then "0.0012".
            if (sValue.Length <= position) // u najgorem slucaju je x + 1
            {
                sValue = new string('0', position + 1 - len) + sValue;
                len = sValue.Length;
            }

            sValue = sValue.Insert(len - position, decSimbol);
            int idx = sValue.IndexOf(decSimbol);
            idx = idx - 3;
            while (idx > 0)
            {
                sValue = sValue.Insert(idx, groupSimbol);
                idx = idx - 3;
            }
            return sValue;
        }

        /// <summary>
        /// Goes two directory levels up from the startup folder and returns the Work folder there
        /// if it exists, otherwise the startup folder itself. Example: a startup path of
        /// C:\A\bin\Release leads to C:\A\Work.
        /// </summary>
        public static string GetLocalFolder()
        {
            string AppD = Application.StartupPath;
            string ParentD = new DirectoryInfo(AppD).Parent.FullName;

            DirectoryInfo Main = new DirectoryInfo(ParentD);

            if (Main.Exists)
            {
                string main = new DirectoryInfo(Main.FullName).Parent.FullName;

                DirectoryInfo Work = new DirectoryInfo(main + @"\Work");
                if (Work.Exists)
                {
                    return Work.FullName;
                }
            }

            return AppD;
        }
        
        /// <summary>
        /// Counts running processes whose main module reports the same product name as this one.
        /// The count includes the current process, so a count of one means no other instance is
        /// running. Processes whose main module cannot be read throw and are skipped, so they are
        /// never counted.
        /// </summary>
        public static bool isOnlyInstance()
        {
            string productName = Application.ProductName;
            Process[] proces = Process.GetProcesses();
            string tempProductName = "";
            int cnt = 0;
            for (int i = 0; i < proces.Length; i++)
            {
                try
                {
                    tempProductName = proces[i].MainModule.FileVersionInfo.ProductName;


                }
                catch
                {
                    continue;
                }
                if (productName.Equals(tempProductName))
                {
                    cnt++;
                }

            }

            if (cnt <= 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// rowIndex is the current data row, and grid row rowIndex + 1 is the next one because grid
        /// row 0 is the header. The method returns false without changing anything when that row
        /// does not exist. With 11 grid rows (header plus 10), rowIndex 9 selects grid row 10,
        /// while rowIndex 10 returns false.
        /// </summary>
        public static bool Scroll2Next(SourceGrid.Grid grid, int rowIndex, bool select)
        {
            if (rowIndex > grid.Rows.Count - 2) // -2 zbog headera i -1 za next row
            {
                return false;
            }

            // skidanje prethodnog selecta, u suptotali, bez refresha
            SourceGrid.RangeRegion CurSelection = grid.Selection.GetSelectionRegion();
            if (CurSelection.Count != 0) // samo je jedan selection ogranicen na jedan red    
            {
                grid.Refresh(); // OBAVEZNO
                // Only the first selected range is cleared, so the code relies on the selection
                // covering a single row.
                grid.Selection.SelectRow(CurSelection[0].Start.Row, false);
            }

            //dodavanje novog selecta
            if (select)
            {
                grid.Selection.SelectRow(rowIndex + 1, true);
            }

            // skrolovanje stavki
            if (grid.VScrollBarVisible) // imamo skrol u gridu
            {
                int sbValue = grid.VScrollBar.Value;
                // The number of rows that fit in view, minus one for the header. Example: height
                // 200 and row height 20 give 9 visible data rows.
                int numberOfRows = grid.Height / grid.DefaultHeight - 1;
                // When the row falls below the view, the scroll bar moves so the row becomes the
                // last visible one: with sbValue 0 and 9 visible rows, rowIndex 9 sets the value
                // to 1.
                if (rowIndex >= sbValue + numberOfRows)
                {
                    grid.VScrollBar.Value = rowIndex - numberOfRows + 1; // premakni scroll
                }
                else if (rowIndex < sbValue) // izasli smo prema gore iz trenutnog prikaza
                {
                    grid.VScrollBar.Value = rowIndex;
                }
            }
            return true;
        }
        /// <summary>
        /// Parses with the current culture. Unparsable text gives result 0 and false; a negative
        /// number gives false but leaves the parsed value in result.
        /// </summary>
        public static bool IsValueFormat(string value, out decimal result)
        {
            bool ret = false;
            try
            {
                result = Decimal.Parse(value);
                ret = true;
            }
            catch (Exception)
            {
                result = 0;
            }
            if (result < 0)
            {
                return false;
            }
            return ret;
        }

        //743.001
        public static bool isQuantityFormat(string value, out decimal result)
        {
            // Accepts non-negative quantities whose text is at most 5 characters with at most 3
            // decimals, matching the single-piece limit in SplitQuantity. Example with '.' as
            // separator: "1.234" passes, while "12.345" and "743.001" fail on length.
            try
            {
                string Separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                result = Convert.ToDecimal(value);
                //aproximacija za ovu situaciju 5,0004
                int number = (int)result;
                string strNumber = "";
                // Whole numbers are reformatted without decimals because decimal keeps trailing
                // zeros. "12.000" parses to 12.000, which prints with 6 characters, but it is
                // checked as "12" and passes.
                if (result == number)
                {
                    strNumber = Convert.ToString(number);
                }
                else
                {
                    strNumber = Convert.ToString(result);
                }
                int pos = strNumber.IndexOf(Separator);
                if (pos >= 0)
                {
                    int decimals = strNumber.Length - strNumber.IndexOf(Separator) - 1;
                    return (result >= 0 && strNumber.Length <= 5 && decimals <= 3);
                }
                return result >= 0 && strNumber.Length <= 5;
            }
            catch (Exception)
            {
                // Parse errors and values too large for the int cast end here and return false.
                result = 0;
            }
            return false;
        }

        /// <summary>
        /// Reads a worksheet through the Jet OLE DB provider with HDR=Yes, so the first sheet row
        /// supplies column names; the sheet is addressed as [sheetName$]. orderBy is bracketed when
        /// it contains a space and otherwise used as written. Failures close the connection, are
        /// logged, and are rethrown as a new exception carrying the file name and the original
        /// message.
        /// </summary>
        public static void LoadDataTableFromExcel(string FullPath, string sheetName, string orderBy, DataTable table)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullPath +
                ";Extended Properties=\"Excel 8.0;HDR=Yes\";";


            string query = "select * from [" + sheetName + "$]";
            if (orderBy.Length > 0)
            {
                if (orderBy.Contains(" "))
                {
                    query = query + "order by [" + orderBy + "];";
                }
                else
                {
                    query = query + "order by " + orderBy + ";";
                }
            }

            OleDbConnection con = null;
            try
            {
                con = new OleDbConnection(connectionString);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno učitavanje fajla " + FullPath + ".\n" + ex.Message);
            }
            try
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand(query, con);

                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                // Fill adds the sheet's rows to the caller's table rather than to a new one.
                adapter.Fill(table);

                con.Close();
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno učitavanje podataka iz fajla " + FullPath + ".\n" + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Creates a new sheet holding only the columns named in Columns, then inserts every row of
        /// dataTable with one parameterised command per row while reporting progress. Column types
        /// come from substrings of the .NET type name: a name containing "Int" maps to int, one
        /// containing "Double" maps to double, and everything else, including decimal, maps to
        /// string.
        /// </summary>
        public static void CreateExcelTable(string FullFileName, string TableName, DataTable dataTable, List<String> Columns, ProgressBar progress)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullFileName +
                ";Extended Properties=\"Excel 8.0;HDR=Yes\";";

            //create table Excel table
            string query = "create table " + TableName + " (";
            foreach (DataColumn dc in dataTable.Columns)
            {
                string cn = dc.ColumnName;
                if (!Columns.Contains(cn))
                {
                    continue;
                }

                // Names with spaces are bracketed in the create statement; the insert below
                // brackets every name.
                if (cn.Contains(" "))
                {
                    cn = "[" + cn + "]";
                }
                string type = dc.DataType.Name;
                if (type.Contains("Int"))
                {
                    query = query + cn + " int, ";
                    continue;
                }
                if (type.Contains("Double"))
                {
                    query = query + cn + " double, ";
                    continue;
                }
                query = query + cn + " string, ";
            }

            // Drops the trailing ", " left by the loop.
            query = query.TrimEnd(new char[] { ',', ' ' }) + ")";

            OleDbConnection con = null;
            OleDbCommand cmd = null;
            try
            {
                con = new OleDbConnection(connectionString);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno učitavanje fajla " + FullFileName + ".\n" + ex.Message);
            }
            try
            {
                // The connection opened here stays open for the insert phase and is closed only at
                // its end or on error.
                con.Open(); // open connection

                cmd = new OleDbCommand(query, con); // create the prepared command 
                cmd.ExecuteNonQuery(); // executed the prepared command with data  
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno kreiranje tabele " + TableName + ".\n" + ex.Message);
            }
            //export data to Excel table
            string queryPart1 = "";
            string queryPart2 = "";
            int rows = 0;
            try
            {
                int rowCount = dataTable.Rows.Count;
                for (rows = 0; rows < rowCount; rows++)
                {
                    //contract update query 
                    queryPart1 = "insert into [" + TableName + "$] (";
                    queryPart2 = "";
                    List<object> values = new List<object>();
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        string columnName = dc.ColumnName;
                        if (!Columns.Contains(columnName))
                        {
                            continue;
                        }
                        string type = dc.DataType.Name;
                        // The invariant culture keeps numbers in culture-independent text. DBNull
                        // converts to an empty string, which is how empty numeric cells are
                        // detected.
                        String val = Convert.ToString(dataTable.Rows[rows][columnName], CultureInfo.InvariantCulture);
                        columnName = "[" + dc.ColumnName + "]";
                        if (type.Contains("Int") || type.Contains("Double"))
                        {
                            // Empty numeric cells are written as 0; other numeric cells pass their
                            // original typed value rather than its text.
                            values.Add(val.Length == 0 ? (object)0 : dataTable.Rows[rows][dc]);
                            queryPart2 = queryPart2 + "?, ";
                            queryPart1 = queryPart1 + columnName + ", ";
                            continue;
                        }
                        // Array-typed columns named in Columns still got a string column in the
                        // created sheet, but they receive no value here, so those cells stay
                        // empty.
                        if (type.Contains("[]"))
                        {
                            continue; // ovde moze da ide binary upis ali nemamo prostora pa zasad ide continue
                        }


                        // Line breaks are replaced with spaces so each text cell holds a single
                        // line.
                        val = val.Replace('\r', ' ');
                        val = val.Replace('\n', ' ');
                        values.Add(val);
                        queryPart2 = queryPart2 + "?, ";
                        queryPart1 = queryPart1 + columnName + ", ";
                    }

                    queryPart1 = queryPart1.TrimEnd(new char[] { ',', ' ' }) + ") values (";
                    queryPart2 = queryPart2.TrimEnd(new char[] { ',', ' ' }) + ")";
                    query = queryPart1 + queryPart2;

                    // OLE DB parameters are positional, so values must be added in the same order
                    // as the "?" placeholders built above.
                    cmd = new OleDbCommand(query, con); // create the prepared command 
                    foreach (object value in values)
                    {
                        cmd.Parameters.AddWithValue("?", value);
                    }
                    cmd.ExecuteNonQuery(); // executed the prepared command with data

                    // Example: row 50 of 200 reports 25. The last row reports just under 100, and
                    // the bar is reset to 0 after the loop.
                    SetProgressBar(progress, (rows * 100 / rowCount));
                }
                con.Close();
                SetProgressBar(progress, 0);
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                // rows + 1 turns the zero-based loop index into the row number the user sees.
                throw new Exception("Neuspešan upis podataka u redu: " + (rows + 1) + ".\n" + ex.Message);
            }
            return;
        }
        /// <summary>
        /// Same as the overload above but exports every column. Here array-typed columns are left
        /// out of both the created sheet and the inserts, and every column name is bracketed.
        /// </summary>
        public static void CreateExcelTable(string FullFileName, string TableName, DataTable dataTable, ProgressBar progress)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullFileName +
                ";Extended Properties=\"Excel 8.0;HDR=Yes\";";

            //create table Excel table
            string query = "create table " + TableName + " (";
            foreach (DataColumn dc in dataTable.Columns)
            {
                string columnName = "[" + dc.ColumnName + "]";
                string type = dc.DataType.Name;
                if (type.Contains("Int"))
                {
                    query = query + columnName + " int, ";
                    continue;
                }
                if (type.Contains("Double"))
                {
                    query = query + columnName + " double, ";
                    continue;
                }
                if (!type.Contains("[]"))
                {
                    query = query + columnName + " string, ";
                    continue;
                }
            }

            query = query.TrimEnd(new char[] { ',', ' ' }) + ")";

            OleDbConnection con = null;
            OleDbCommand cmd = null;
            try
            {
                con = new OleDbConnection(connectionString);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno učitavanje fajla " + FullFileName + ".\n" + ex.Message);
            }
            try
            {
                con.Open(); // open connection

                cmd = new OleDbCommand(query, con); // create the prepared command 
                cmd.ExecuteNonQuery(); // executed the prepared command with data  
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno kreiranje tabele " + TableName + ".\n" + ex.Message);
            }
            //export data to Excel table
            string queryPart1 = "";
            string queryPart2 = "";
            int rows = 0;
            try
            {
                int rowCount = dataTable.Rows.Count;
                for (rows = 0; rows < rowCount; rows++)
                {
                    //contract update query 
                    queryPart1 = "insert into [" + TableName + "$] (";
                    queryPart2 = "";
                    List<object> values = new List<object>();
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        string columnName = dc.ColumnName;
                        string type = dc.DataType.Name;
                        String val = Convert.ToString(dataTable.Rows[rows][columnName], CultureInfo.InvariantCulture);
                        columnName = "[" + dc.ColumnName + "]";
                        if (type.Contains("Int") || type.Contains("Double"))
                        {
                            values.Add(val.Length == 0 ? (object)0 : dataTable.Rows[rows][dc]);
                            queryPart2 = queryPart2 + "?, ";
                            queryPart1 = queryPart1 + columnName + ", ";
                            continue;
                        }
                        if (type.Contains("[]"))
                        {
                            continue; // ovde moze da ide binary upis ali nemamo prostora pa zasad ide continue
                        }

                        val = val.Replace('\r', ' ');
                        val = val.Replace('\n', ' ');
                        values.Add(val);
                        queryPart2 = queryPart2 + "?, ";
                        queryPart1 = queryPart1 + columnName + ", ";
                    }

                    queryPart1 = queryPart1.TrimEnd(new char[] { ',', ' ' }) + ") values (";
                    queryPart2 = queryPart2.TrimEnd(new char[] { ',', ' ' }) + ")";
                    query = queryPart1 + queryPart2;

                    cmd = new OleDbCommand(query, con); // create the prepared command 
                    foreach (object value in values)
                    {
                        cmd.Parameters.AddWithValue("?", value);
                    }
                    cmd.ExecuteNonQuery(); // executed the prepared command with data

                    SetProgressBar(progress, (rows * 100 / rowCount));
                }
                con.Close();
                SetProgressBar(progress, 0);
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešan upis podataka u redu: " + (rows + 1) + ".\n" + ex.Message);
            }
            return;
        }
        /// <summary>
        /// Appends one row to an existing sheet, writing only the columns named in Columns; a null
        /// row does nothing. Numeric values pass as typed objects. Other values pass as ToString()
        /// in the current culture, without the line-break replacement the table export applies.
        /// </summary>
        public static void CreateExcelRow(string FullFileName, string sheetName, List<String> Columns, DataRow sourceRow)
        {
            if (sourceRow == null)
            {
                return;
            }
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullFileName +
                ";Extended Properties=\"Excel 8.0;HDR=Yes\";";

            //export data to Excel table
            string queryPart1 = "insert into [" + sheetName + "$] (";
            string queryPart2 = "";
            List<object> values = new List<object>();
            foreach (DataColumn dc in sourceRow.Table.Columns)
            {
                string columnName = dc.ColumnName;
                if (!Columns.Contains(columnName))
                {
                    continue;
                }
                string type = dc.DataType.Name;
                string val = sourceRow[columnName].ToString();
                if (columnName.Contains(" "))
                {
                    columnName = "[" + columnName + "]";
                }
                if (type.Contains("Int") || type.Contains("Double"))
                {
                    values.Add(sourceRow[dc]);
                }
                else
                {
                    values.Add(val);
                }
                queryPart2 = queryPart2 + "?, ";
                queryPart1 = queryPart1 + columnName + ", ";
            }

            queryPart1 = queryPart1.TrimEnd(new char[] { ',', ' ' }) + ") values (";
            queryPart2 = queryPart2.TrimEnd(new char[] { ',', ' ' }) + ")";
            string query = queryPart1 + queryPart2;

            OleDbConnection con = null;
            try
            {
                con = new OleDbConnection(connectionString);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešno učitavanje fajla " + FullFileName + ".\n" + ex.Message);
            }
            try
            {
                con.Open();

                OleDbCommand cmd = new OleDbCommand(query, con); // create the prepared command 
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", value);
                }
                cmd.ExecuteNonQuery(); // executed the prepared command with data

                con.Close();
            }
            catch (Exception ex)
            {
                con.Close();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("Neuspešan upis podataka u fajl " + FullFileName + ".\n" + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Updates the sheet rows whose KeyColumnName cell equals the source row's key, setting
        /// every column named in Columns. Errors are shown in a dialog and false is returned
        /// instead of throwing.
        /// </summary>
        public static bool UpdateExcelRow(string FullFileName, string sheetName, DataRow sourceRow, List<String> Columns, string KeyColumnName)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullFileName +
                ";Extended Properties=\"Excel 8.0;HDR=Yes\";";


            //contract update query 
            string query = "update [" + sheetName + "$] set ";
            List<object> values = new List<object>();
            foreach (DataColumn dc in sourceRow.Table.Columns)
            {
                string columnName = dc.ColumnName;

                if (!Columns.Contains(columnName))
                {
                    continue;
                }

                string type = dc.DataType.Name;
                string val = sourceRow[columnName].ToString();
                if (columnName.Contains(" "))
                {
                    columnName = "[" + columnName + "]";
                }
                if (type.Contains("Int") || type.Contains("Double"))
                {
                    values.Add(sourceRow[dc]);
                }
                else
                {
                    values.Add(val);
                }
                query = query + columnName + " = ?, ";
            }
            // The key value is added last, so it binds to the final "?" after the set
            // placeholders.
            query = query.TrimEnd(new char[] { ',', ' ' }) + " where ";

            string type0 = sourceRow.Table.Columns[KeyColumnName].DataType.Name;
            string val0 = sourceRow[KeyColumnName].ToString();
            // Only an integer key is passed typed; any other key type, including double, is
            // compared as text.
            if (type0.Contains("Int"))
            {
                values.Add(sourceRow[KeyColumnName]);
            }
            else
            {
                values.Add(val0);
            }
            query = query + KeyColumnName + " = ?;";

            OleDbConnection con = null;
            try
            {
                con = new OleDbConnection(connectionString);
            }
            catch (Exception ex)
            {
                // A failure to create the connection is shown to the user without being logged.
                InformationBox.ShowDialog("Neuspešno učitavanje fajla " + FullFileName + ".\n" + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }
            try
            {
                con.Open();

                OleDbCommand cmd = new OleDbCommand(query, con); // create the prepared command 
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", value);
                }
                cmd.ExecuteNonQuery(); // executed the prepared command with data
                return true;
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                // The finally block closes the connection after the success return as well as
                // after an error.
                con.Close();
            }
            return false;
        }


        /// <summary>
        /// Writes the table as delimited text in UTF-16 (Encoding.Unicode), overwriting any
        /// existing file. The output is a header line of column names followed by one line per row,
        /// built from each value's ToString(). Array-typed columns are skipped. On error it shows a
        /// dialog naming the one-based row and returns false.
        /// </summary>
        public static bool DataTable2csv(DataTable dataTable, string FullName, char Delimiter, ProgressBar progress)
        {
            int rows = 0;
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(FullName, false, Encoding.Unicode);
                int Rows = dataTable.Rows.Count;
                int Cols = dataTable.Columns.Count;

                string sLine = "";
                for (int i = 0; i < Cols; i++)
                {
                    string type = dataTable.Columns[i].DataType.Name;
                    if (type.Contains("[]"))
                    {
                        continue;
                    }
                    sLine = sLine + dataTable.Columns[i].ColumnName;

                    // The delimiter is placed by column position, so it is left out only after the
                    // table's last column.
                    if (i + 1 < Cols)
                    {
                        sLine = sLine + Delimiter;
                    }
                }
                sw.WriteLine(sLine);

                for (rows = 0; rows < Rows; rows++)
                {
                    sLine = "";
                    for (int i = 0; i < Cols; i++)
                    {
                        string type = dataTable.Columns[i].DataType.Name;
                        if (type.Contains("[]"))
                        {
                            continue;
                        }
                        sLine = sLine + dataTable.Rows[rows][i].ToString();

                        if (i + 1 < Cols)
                        {
                            sLine = sLine + Delimiter;
                        }
                    }
                    sw.WriteLine(sLine);
                    // Example: with 200 rows, row 50 reports 25.
                    SetProgressBar(progress, (100 * rows / Rows));
                }
                return true;
            }
            catch (Exception ex)
            {
                string msg = "Greška pri upisivanju csv fajla " + FullName + ".\n";
                msg = msg + "Greška u podacima u redu broj " + (rows + 1) + ".\n";
                msg = msg + ex.Message + ".";

                InformationBox.ShowDialog(msg, "GREŠKA", Icons.Error);
                return false;
            }
            finally
            {
                // Setting Value directly resets the bar but leaves the oldValue cache in
                // SetProgressBar untouched, so a later SetProgressBar call with that cached value
                // does nothing.
                progress.Value = 0;
                if (sw != null) sw.Close();
            }
        }

        /// <summary>
        /// Returns a new table with Source's schema holding copies of the rows that match the
        /// Select filter, in Sort order. With no match it is empty but keeps the columns.
        /// AcceptChanges marks the copied rows Unchanged, so they carry no pending edits from
        /// Source.
        /// </summary>
        public static DataTable ConvertToDataTable(DataTable Source, string Select, string Sort)
        {
            DataRow[] Rows = Source.Select(Select, Sort);
            DataTable Conv = Source.Clone(); // tabela mora imati format potreban za EXPORT
            if (Rows.Length > 0)
            {
                foreach (DataRow Row in Rows)
                {
                    // ImportRow copies values and row state into Conv and leaves Source unchanged.
                    Conv.ImportRow(Row);
                }
            }
            Conv.AcceptChanges();
            return Conv;
        }
        //*************************************************************************
        public static string FileNameDateTime(DateTime dt, bool log)
        {
            string fileName; // name pattern string
            // With log set, the name is year, month and day (8 characters); otherwise hour, minute
            // and second are added (14 characters). The "00" format only sets a minimum width, so
            // the year still prints all its digits and a month of 3 becomes "03".
            if (log)
            {
                fileName = (dt.Year).ToString("0000") + (dt.Month).ToString("00") + (dt.Day).ToString("00"); // ko zna samo pusti ovako
            }
            else
            {
                fileName = (dt.Year).ToString("00") + (dt.Month).ToString("00") + (dt.Day).ToString("00") +
                (dt.Hour).ToString("00") + (dt.Minute).ToString("00") + (dt.Second).ToString("00");
            }

            return fileName;
        }
        /// <summary>
        /// Builds a file mask from the leading characters two equally formatted names share: "1234"
        /// and "1299" give "12*.xml", and equal strings give "1234.xml". endDate is indexed by
        /// startDate's positions, so it must be at least as long.
        /// </summary>
        public static string CalculateSearchPattern(string startDate, string endDate)
        {
            System.Text.StringBuilder searchPattern = new System.Text.StringBuilder(startDate.Length);
            for (int i = 0; i < startDate.Length; i++)
            {
                if (startDate[i] == endDate[i])
                {
                    // i always equals the builder's length here, so the insert appends.
                    searchPattern.Insert(i, startDate[i]);
                }
                else
                {
                    break;
                }
            }
            string sp = searchPattern.ToString();
            if (sp.Length != startDate.Length) // StartsWith
            {
                sp = sp + "*"; // wildcards
            }
            sp = sp + ".xml";
            return sp;
        }

        /// <summary>
        /// Pads or cuts the trimmed text to fit Length characters; a Length of zero or less yields
        /// an empty string.
        /// </summary>
        public static String AlignText(String Text, HorizontalAlignment AlignType, Int32 Length)
        {

            if (Length <= 0)
            {
                return "";
            }
            string temp = Text.Trim();
            // Text at or over the limit is cut to Length and returned unpadded, whatever the
            // alignment.
            if (temp.Length >= Length) // kada se prevazide limit 
            {
                temp = temp.Substring(0, Length); // korekcija teksta
                return temp;
            }
            // Left alignment returns the trimmed text without trailing padding, so the result can
            // be shorter than Length.
            if (AlignType == HorizontalAlignment.Left)
            {
                return temp;
            }
            if (AlignType == HorizontalAlignment.Center)
            {
                // Pads both sides equally, so an odd gap loses one space: "ab" in 7 becomes 2 + 2
                // + 2 = 6 characters.
                int x1 = (Length - temp.Length) / 2;
                string filler = new string(' ', x1);
                temp = filler + temp + filler;
                return temp;
            }

            // Right alignment pads on the left only: "ab" in 7 gets 5 leading spaces.
            int x2 = Length - temp.Length;
            string filler1 = new string(' ', x2);
            temp = filler1 + temp;
            return temp;
        }
    }
}
