/*
 * Wraps the one settings row of a typed configuration table, so the rest of the program reads and
 * writes the application options as plain properties. Init and Load both bind the wrapper to the
 * table passed in. The properties then read and write that row directly, so a change lands in the
 * caller's table without any copy step.
 */
using System.Data;
using Pos.Define;

namespace ThermalSeller
{
    /// <summary>
    /// Holds the single application settings row. Init or Load must run before the properties are
    /// used.
    /// </summary>
    public class cApplicationSettings
    {
        /// <summary>
        /// These are replaced on each Init or Load. Until one of them has run, m_configRow is null
        /// and any property access throws a NullReferenceException.
        /// </summary>
        private DsConfiguration.TbApplicationSettingsDataTable m_configTable;
        private DsConfiguration.TbApplicationSettingsRow m_configRow;

        public void Init(DsConfiguration.TbApplicationSettingsDataTable Source)
        {
            m_configTable = Source;
            // Defaults: every option off, and one table (the minimum ucSettings allows).
            m_configTable.Clear();
            // NewRow only builds a detached row with the table's schema; it joins the table at
            // Rows.Add below, after every value is set.
            m_configRow = (DsConfiguration.TbApplicationSettingsRow)m_configTable.NewRow();
            m_configRow.ClAlowMinusQuntity = false;
            m_configRow.ClEnableDiscount = false;
            m_configRow.ClEnableStorno = false;
            m_configRow.ClAutoClientDiscount = false;
            m_configRow.ClDisplayItem = false;
            m_configRow.ClRestaurantMode = false;
            m_configRow.ClTableCount = 1;
            m_configRow.ClWightBarcodeMode = false;
            m_configTable.Rows.Add(m_configRow);
        }

        public void Load(DsConfiguration.TbApplicationSettingsDataTable Source)
        {
            m_configTable = Source;
            // An empty table or a missing value throws, and the caller then falls back to Init.
            m_configRow = (DsConfiguration.TbApplicationSettingsRow)Source.Rows[0];
            // Every column is checked, not only those the properties use, so a null in any one
            // column rejects the row; rows after the first are ignored.
            foreach (DataColumn column in Source.Columns)
                if (m_configRow.IsNull(column)) throw new NoNullAllowedException(column.ColumnName);
        }

        /// <summary>
        /// Each property maps straight to one column of the row and the setters do no checks, so
        /// for example a TableCount of 0 is stored as given.
        /// </summary>
        public bool AlowMinusQuntity { get { return m_configRow.ClAlowMinusQuntity; } set { m_configRow.ClAlowMinusQuntity = value; } }
        public bool EnableDiscount { get { return m_configRow.ClEnableDiscount; } set { m_configRow.ClEnableDiscount = value; } }
        public bool EnableStorno { get { return m_configRow.ClEnableStorno; } set { m_configRow.ClEnableStorno = value; } }
        public bool AutoClientDiscount { get { return m_configRow.ClAutoClientDiscount; } set { m_configRow.ClAutoClientDiscount = value; } }
        public bool DisplayItem { get { return m_configRow.ClDisplayItem; } set { m_configRow.ClDisplayItem = value; } }
        public bool RestaurantMode { get { return m_configRow.ClRestaurantMode; } set { m_configRow.ClRestaurantMode = value; } }
        public int TableCount { get { return m_configRow.ClTableCount; } set { m_configRow.ClTableCount = value; } }
        public bool WightBarcodeMode { get { return m_configRow.ClWightBarcodeMode; } set { m_configRow.ClWightBarcodeMode = value; } }
    }
}
