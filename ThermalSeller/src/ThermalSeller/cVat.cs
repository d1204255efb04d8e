using System;
using System.Data;
using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    /// <summary>
    /// The nine tax rates of the fiscal printer. Row position is the VAT index 0..8; ClValue is in
    /// 1/100 %, -1 when the printer does not define that rate.
    /// </summary>
    public class cVat
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(cVat));
        private const int VAT_COUNT = cItem.MAX_VAT - cItem.MIN_VAT + 1;
        private DsConfiguration.TbVatsDataTable m_configTable;

        public void Init(DsConfiguration.TbVatsDataTable Source)
        {
            m_configTable = Source;
            // Every rate starts undefined; the printer's table fills them on the first connect.
            m_configTable.Clear();
            for (int i = 0; i < VAT_COUNT; i++)
            {
                DsConfiguration.TbVatsRow row = (DsConfiguration.TbVatsRow)m_configTable.NewRow();
                row.ClID = i;
                row.ClName = ((char)('A' + i)).ToString();
                row.ClValue = -1;
                row.ClVAlueShow = cItem.UNDEFINED_VAT;
                m_configTable.Rows.Add(row);
            }
        }

        public void Load(DsConfiguration.TbVatsDataTable Source)
        {
            // Rates are found by row position, so a table without all nine complete rows is
            // rejected and the caller falls back to Init.
            if (Source.Rows.Count != VAT_COUNT)
                throw new Exception("Tabela poreskih stopa mora imati " + VAT_COUNT + " stopa!");
            foreach (DataRow row in Source.Rows)
                foreach (DataColumn column in Source.Columns)
                    if (row.IsNull(column)) throw new NoNullAllowedException(column.ColumnName);
            m_configTable = Source;
        }

        /// <summary>
        /// Takes the printer's rates in percent (-1 = not defined) and returns true when any
        /// stored rate changed, so the caller saves the configuration.
        /// </summary>
        public bool Load(decimal[] Rates)
        {
            bool changed = false;
            for (int i = 0; i < VAT_COUNT; i++)
            {
                DsConfiguration.TbVatsRow row = (DsConfiguration.TbVatsRow)m_configTable.Rows[i];
                int value = Rates[i] < 0 ? -1 : (int)decimal.Round(Rates[i] * 100, 0, MidpointRounding.AwayFromZero);
                if (row.ClValue == value) continue;
                m_log.Info("Poreska stopa " + row.ClName + ": " + row.ClValue + " -> " + value);
                row.ClValue = value;
                row.ClVAlueShow = value < 0 ? cItem.UNDEFINED_VAT : (value / 100M).ToString("0.00", Digits.Neutral);
                changed = true;
            }
            return changed;
        }

        public int this[int VatIndex]
        {
            get { return ((DsConfiguration.TbVatsRow)m_configTable.Rows[VatIndex]).ClValue; }
        }

        public string GetValueShow(int VatIndex)
        {
            return ((DsConfiguration.TbVatsRow)m_configTable.Rows[VatIndex]).ClVAlueShow;
        }

        public DsConfiguration.TbVatsDataTable Table { get { return m_configTable; } }
    }
}
