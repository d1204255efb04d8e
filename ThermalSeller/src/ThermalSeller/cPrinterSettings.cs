using System;
using System.Data;
using System.Windows.Forms;
using Pos.Define;

namespace ThermalSeller
{
    /// <summary>
    /// Holds the single fiscal printer settings row. Init or Load must run before the properties
    /// are used.
    /// </summary>
    public class cPrinterSettings
    {
        private const Int32 DEFAULT_BAUD_RATE = 9600;
        private DsConfiguration.TbPrinterSettingsDataTable m_configTable;
        private DsConfiguration.TbPrinterSettingsRow m_configRow;

        public void Init(DsConfiguration.TbPrinterSettingsDataTable Source)
        {
            m_configTable = Source;
            // The default is the built-in printer without a device, so the register starts before
            // a fiscal printer is set up.
            m_configTable.Clear();
            m_configRow = (DsConfiguration.TbPrinterSettingsRow)m_configTable.NewRow();
            m_configRow.ClPrnPrinterName = PrinterType.Zero.ToString();
            m_configRow.ClPrnPortName = PrinterDefine.Ports[0];
            m_configRow.ClPrnBaudRate = DEFAULT_BAUD_RATE;
            m_configTable.Rows.Add(m_configRow);
        }

        public void Load(DsConfiguration.TbPrinterSettingsDataTable Source)
        {
            m_configTable = Source;
            // An empty table or a missing value throws, and the caller then falls back to Init.
            m_configRow = (DsConfiguration.TbPrinterSettingsRow)Source.Rows[0];
            foreach (DataColumn column in Source.Columns)
                if (m_configRow.IsNull(column)) throw new NoNullAllowedException(column.ColumnName);
        }

        /// <summary>
        /// Offers the printer models FiscalPrinter.GetFiscalPrinter creates, and the known ports
        /// and baud rates; the stored values are selected.
        /// </summary>
        public void LoadPrinterComboBoxes(ComboBox comboboxName, ComboBox comboboxPort, ComboBox comboboxBaudRate)
        {
            comboboxName.DataSource = Array.FindAll(Enum.GetNames(typeof(PrinterType)), name => name != PrinterType.Undefined.ToString());
            comboboxName.SelectedIndex = comboboxName.Items.IndexOf(m_configRow.ClPrnPrinterName);
            comboboxPort.DataSource = PrinterDefine.Ports;
            comboboxPort.SelectedIndex = comboboxPort.Items.IndexOf(m_configRow.ClPrnPortName);
            comboboxBaudRate.DataSource = PrinterDefine.BaudRates;
            comboboxBaudRate.SelectedIndex = comboboxBaudRate.Items.IndexOf(m_configRow.ClPrnBaudRate);
        }

        public string PrnPrinterName { get { return m_configRow.ClPrnPrinterName; } set { m_configRow.ClPrnPrinterName = value; } }
        public string PrnPortName { get { return m_configRow.ClPrnPortName; } set { m_configRow.ClPrnPortName = value; } }
        public Int32 PrnBaudRate { get { return m_configRow.ClPrnBaudRate; } set { m_configRow.ClPrnBaudRate = value; } }
    }
}
