/*
 * Presents a configuration table of info-print rows as an on/off flag and a list of text lines.
 * Init binds the table and clears it, while Load binds it without clearing, and one of them must
 * run before any property is used. Active is true if any row is active, and setting it marks every
 * row. Lines returns the texts of active rows, or null when none are active; setting it replaces
 * all rows with new active ones.
 */
using System.Windows.Forms;
using Pos.Define;
using log4net;

namespace ThermalSeller
{
    public class cInfoPrint
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(cInfoPrint));

        private Pos.Define.DsConfiguration.TbInfoPrintDataTable m_configTable = null;
        public void Init(DsConfiguration.TbInfoPrintDataTable Source)
        {
            m_configTable = Source;
            m_configTable.Clear();
        }
        public void Load(DsConfiguration.TbInfoPrintDataTable Source)
        {
            m_configTable = Source;
        }

        public bool Active
        {
            get
            {
                System.Data.DataRow[] res = m_configTable.Select(m_configTable.ClActiveColumn.ColumnName + " = TRUE");
                return res.Length > 0;
            }
            set
            {
                foreach (DsConfiguration.TbInfoPrintRow row in m_configTable.Rows)
                {
                    row.ClActive = value;
                }
            }
        }

        public string[] Lines
        {
            get
            {
                string[] lines = null;
                System.Data.DataRow[] res = m_configTable.Select(m_configTable.ClActiveColumn.ColumnName + " = TRUE");
                if (res.Length > 0)
                {
                    lines = new string[res.Length];

                    int count = 0;
                    foreach(System.Data.DataRow row in res)
                    {
                        Pos.Define.DsConfiguration.TbInfoPrintRow infoRow = (DsConfiguration.TbInfoPrintRow)row;
                        lines[count++] = infoRow.ClText;
                    }
                }
                return lines;
            }
            set
            {
                m_configTable.Clear();
                // A null value throws only after the table has already been cleared.
                foreach (string line in value)
                {
                    m_configTable.AddTbInfoPrintRow(true, line);
                }
            }
        }
    }
}
