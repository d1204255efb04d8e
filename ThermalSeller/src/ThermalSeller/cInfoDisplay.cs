/*
 * Holds the info display settings as the single row of a configuration table. Init clears the
 * table and adds one default row, while Load attaches to the row already at index 0. The four
 * properties read and write that row directly, so changes land in the caller's table, and either
 * Init or Load must run before any property is used.
 */
using System;
using System.Windows.Forms;

using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    public class cInfoDisplay
    {
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(cInfoDisplay));

        private DsConfiguration.TbInfoDisplayDataTable m_configTable;
        private DsConfiguration.TbInfoDisplayRow m_configRow;

        /// <summary>
        /// Discards every row in Source, then adds a default row: inactive, empty text, speed 1,
        /// and a timeout whose time of day is 0:01:00, dated January 1 of the current year.
        /// </summary>
        public void Init(DsConfiguration.TbInfoDisplayDataTable Source)
        {
            m_configTable = Source;
            m_configTable.Clear();

            m_configRow = m_configTable.NewRow() as DsConfiguration.TbInfoDisplayRow;
            m_configRow.ClActive = false;
            m_configRow.ClText = "";
            m_configRow.ClSpeed = 1;
            m_configRow.ClTimeout = new DateTime(DateTime.Now.Year, 1, 1, 0, 1, 0);
            m_configTable.Rows.Add(m_configRow);
        }

        /// <summary>
        /// Source must already hold at least one row; only the first is used.
        /// </summary>
        public void Load(DsConfiguration.TbInfoDisplayDataTable Source)
        {
            m_configTable = Source;
            m_configRow = Source.Rows[0] as DsConfiguration.TbInfoDisplayRow;
        }

        public bool Active
        {
            get
            {
                return m_configRow.ClActive;
            }
            set
            {
                m_configRow.ClActive = value;
            }
        }

        public string DisplayText
        {
            get
            {
                return m_configRow.ClText;
            }
            set
            {
                m_configRow.ClText = value;
            }
        }

        public int Speed
        {
            get
            {
                return m_configRow.ClSpeed;
            }
            set
            {
                m_configRow.ClSpeed = value;
            }
        }

        public DateTime Timeout
        {
            get
            {
                return m_configRow.ClTimeout;
            }
            set
            {
                m_configRow.ClTimeout = value;
            }
        }
    }

    /// <summary>
    /// Carries only the message and inner exception that Exception itself provides.
    /// </summary>
    public class PrinterException : Exception
    {
        // Constructs a new exception with no message and no inner exception. 
        public PrinterException()
            : base()
        {
        }

        // Constructs a new exception with 'message' but no inner exception. 
        public PrinterException(string message)
            : base(message)
        {
        }

        // Constructs a new exception with 'message' and inner exception. 
        public PrinterException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
