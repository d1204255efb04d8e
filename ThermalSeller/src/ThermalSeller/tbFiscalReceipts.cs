/*
 * Stores fiscal receipts as XML files in one directory, each file named from
 * cData.FileNameDateTime. Load opens or creates the file for the current date and seeds the header
 * ID counter from the stored files. SaveDataTable writes the dataset back and, once the date-based
 * name changes, starts a new file with only the newly added rows. LoadAll merges every file named
 * within a date range, independent of any instance. Load must run before SaveDataTable.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    public class tbFiscalReceipts
    {
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(tbFiscalReceipts));
        private DsFiscalReceipt m_sales;
        public DsFiscalReceipt dsFiscalReceipts
        {
            get { return m_sales; }
        }

        private DsFiscalReceipt.TbItemsDataTable m_itemsTable;
        private DsFiscalReceipt.TbHeaderDataTable m_headerTable;
        private string m_saleFileName;
        private string m_roothPath;

        public void Load(string RootPath)
        {
            string stringDate = Pos.Data.cData.FileNameDateTime(DateTime.Now, true) + ".xml";

            m_roothPath = RootPath;
            m_saleFileName = RootPath + @"\" + stringDate;

            if (!Directory.Exists(RootPath))
            {
                m_log.Info("Creating sale database in " + RootPath);
                Directory.CreateDirectory(RootPath);
            }

            // Runs before the current file is read and scans the directory itself, so the current
            // file is included if it already exists; it relies on m_roothPath being set just
            // above.
            int increment_seed = GetIncrementSeed();

            // Create Dataset
            m_sales = new DsFiscalReceipt();
            if (File.Exists(m_saleFileName))
            {
                m_sales.ReadXml(m_saleFileName);
            }

            m_itemsTable = m_sales.TbItems;
            m_headerTable = m_sales.TbHeader;
            // New header rows continue numbering after the highest stored ID, so IDs keep rising
            // across files; for example, a highest ID of 57 gives a seed of 58.
            m_headerTable.ClIDColumn.AutoIncrementSeed = increment_seed;

            m_sales.AcceptChanges();

            // Writing straight away creates the file for the current date even before any sale.
            m_sales.WriteXml(m_saleFileName, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>
        /// Returns 1 for an empty directory, or when no file holds a header row.
        /// </summary>
        private int GetIncrementSeed()
        {
            int max_num = 1;

            DirectoryInfo info = new DirectoryInfo(m_roothPath);
            FileInfo[] files = info.GetFiles("*.xml");

            if (files.Length == 0)
                return max_num;

            // Sort by nemae
            Array.Sort<FileInfo>(files, new Comparison<FileInfo>(delegate(FileInfo file1, FileInfo file2)
            {
                // The arguments are swapped to sort descending by name, and the loop below stops
                // at the first file in that order whose headers yield a maximum.
                return String.Compare(file2.Name, file1.Name);
            }));

            foreach (FileInfo file in files)
            {
                DsFiscalReceipt sale = new DsFiscalReceipt();
                sale.ReadXml(file.FullName);

                object max_ID = sale.TbHeader.Compute("MAX(" + sale.TbHeader.ClIDColumn.ColumnName + ")", "");
                sale.Dispose();

                if (max_ID != DBNull.Value)
                {
                    max_num = Convert.ToInt32(max_ID) + 1;
                    break;
                }
            }

            return max_num;
        }

        /// <summary>
        /// If the date-based name no longer matches the open file, GetChanges(Added) keeps only the
        /// rows added since the last accept, and those alone start the new file while the old file
        /// keeps its last written content.
        /// </summary>
        public void SaveDataTable()
        {
            string stringDate = Pos.Data.cData.FileNameDateTime(DateTime.Now, true) + ".xml";
            if (m_saleFileName.Contains(stringDate) == false)
            {
                DsFiscalReceipt NewData = (DsFiscalReceipt)m_sales.GetChanges(DataRowState.Added);

                m_sales = NewData;
                m_headerTable = m_sales.TbHeader;
                m_itemsTable = m_sales.TbItems;
                m_sales.AcceptChanges();

                m_saleFileName = m_roothPath + @"\" + stringDate;
                m_sales.WriteXml(m_saleFileName, XmlWriteMode.IgnoreSchema);
            }
            else
            {
                m_sales.AcceptChanges();
                m_sales.WriteXml(m_saleFileName, XmlWriteMode.IgnoreSchema);
            }
        }

        /// <summary>
        /// Files are picked by name range and sorted ascending, and each ReadXml merges its rows
        /// into the one dataset. A file that fails to read aborts the whole load with a
        /// FileLoadException naming that file.
        /// </summary>
        public static DsFiscalReceipt LoadAll(string RoothPath, DateTime start, DateTime end, ProgressBar progress)
        {
            DsFiscalReceipt ds = new DsFiscalReceipt();

            // First read directory contents
            string file_start = cData.FileNameDateTime(start, true);
            string file_end = cData.FileNameDateTime(end, true);
            string search_pattern = cData.CalculateSearchPattern(file_start, file_end);
            DirectoryInfo info = new DirectoryInfo(RoothPath);
            FileInfo[] files = info.GetFiles(search_pattern);

            int counter = 0;
            FileInfo[] result = Array.FindAll<FileInfo>(files, FindByDate(file_start, file_end));
            Array.Sort<FileInfo>(result, delegate(FileInfo file1, FileInfo file2) { return String.Compare(file1.Name, file2.Name); });
            foreach (FileInfo file in result)
            {
                try
                {
                    ds.ReadXml(file.FullName);
                    cData.SetProgressBar(progress, (counter++ * 100) / result.Length);
                }
                catch (Exception e)
                {
                    string ErrMsg = "Greška pri učitavanju fajla: " + file.FullName + ".\n" + e.Message;

                    throw new System.IO.FileLoadException(ErrMsg, e);
                }
            }

            // Marks the merged rows as unchanged so the result carries no pending changes.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// Compares the name without .xml against both bounds as strings, bounds included, so a
        /// start and end that give the same name match only that file.
        /// </summary>
        private static Predicate<FileInfo> FindByDate(string Date1, string Date2)
        {
            return delegate(FileInfo File)
            {
                string check = File.Name.Replace(".xml", "");
                if ((Date1.CompareTo(check) <= 0) && (Date2.CompareTo(check) >= 0))
                    return true;
                return false;
            };
        }
    }
}
