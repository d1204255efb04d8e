/*
 * Holds the single row of the POS settings table in the configuration dataset. Init clears the
 * table and adds a default row: inactive, 9600 baud, and the first listed port. Load binds to the
 * first existing row. The properties read and write that row directly, so their changes are saved
 * with the dataset. Init or Load must run before any property or LoadPosComboBoxes is used.
 */
using Pos.Data;
using Pos.Define;
using System;
using System.Windows.Forms;

namespace ThermalSeller
{
  public class cPosSettings
  {
    private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(cPosSettings));
    private const Int32 DEFAULT_BAUD_RATE = 9600;
    DsConfiguration.TbPosSettingsDataTable m_configTable;
    DsConfiguration.TbPosSettingsRow m_configRow;

    public void Init(DsConfiguration.TbPosSettingsDataTable Source)
    {
      m_configTable = Source;
      m_configTable.Clear();
      m_configRow = (DsConfiguration.TbPosSettingsRow)m_configTable.NewRow();
      m_configRow.ClActive = false;
      m_configRow.ClBaudRate = DEFAULT_BAUD_RATE;
      m_configRow.ClPort = PrinterDefine.Ports[0];
      m_configTable.Rows.Add(m_configRow);
    }

    public void Load(DsConfiguration.TbPosSettingsDataTable Source)
    {
      m_configTable = Source;
      // Throws on an empty table, and the caller then falls back to Init.
      m_configRow = (DsConfiguration.TbPosSettingsRow)Source.Rows[0];
    }

    public void LoadPosComboBoxes(ComboBox comboboxPort, ComboBox comboboxBaudRate)
    {
      comboboxPort.DataSource = PrinterDefine.Ports;
      // IndexOf gives -1 when the stored value is not in the list, and an index of -1 leaves the
      // combo box with no selection.
      comboboxPort.SelectedIndex = comboboxPort.Items.IndexOf(m_configRow.ClPort);
      comboboxBaudRate.DataSource = PrinterDefine.BaudRates;
      comboboxBaudRate.SelectedIndex = comboboxBaudRate.Items.IndexOf(m_configRow.ClBaudRate);
    }

    public bool Active { get { return m_configRow.ClActive; } set { m_configRow.ClActive = value; } }
    public string PortName { get { return m_configRow.ClPort; } set { m_configRow.ClPort = value; } }
    public Int32 BaudRate { get { return m_configRow.ClBaudRate; } set { m_configRow.ClBaudRate = value; } }
  }
}
