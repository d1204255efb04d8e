/*
 * Loads and saves the application configuration as one XML dataset in a Configuration folder under
 * the given root. Each settings object works on its own table of that dataset. Init writes
 * defaults into the table, while Load binds the object to rows that already exist, so the objects'
 * edits end up in the same dataset that Save writes. LoadConfiguration must run before Save
 * because it sets the file path. A missing or unreadable file resets every section, and a section
 * that fails to load resets only that section. In both cases the file is written back once.
 */
using Pos.Data;
using Pos.Define;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ThermalSeller
{
  public class cConfiguration
  {
    /// <summary>
    /// Set only by LoadConfiguration; Save depends on it.
    /// </summary>
    private string m_filepath;
    private DsConfiguration m_configuration;
    private cApplicationSettings m_appSettings;
    private cPrinterSettings m_printerSettings;
    private cInfoDisplay m_display;
    private cInfoPrint m_printer;
    private cPosSettings m_pos;
    private cVat m_vat;
    private cClient m_client;

    public cConfiguration()
    {
      m_configuration = new DsConfiguration();
      m_appSettings = new cApplicationSettings();
      m_printerSettings = new cPrinterSettings();
      m_display = new cInfoDisplay();
      m_printer = new cInfoPrint();
      m_pos = new cPosSettings();
      m_vat = new cVat();
    }

    public void Save()
    {
      m_configuration.AcceptChanges();
      // Changes are accepted before writing, and the schema goes into the file so later reads
      // rebuild the typed tables.
      m_configuration.WriteXml(m_filepath, XmlWriteMode.WriteSchema);
    }

    public void LoadConfiguration(string roothPath)
    {
      string confPath = roothPath + "\\Configuration";
      // The path is joined with a backslash, so the folder is made beside the root as a Windows
      // path.
      if (!Directory.Exists(confPath)) Directory.CreateDirectory(confPath);
      m_filepath = confPath + "\\Configuration.xml";
      // On first run every section gets defaults, which are written at once so the next start
      // finds a file to read.
      if (!File.Exists(m_filepath))
      {
        m_appSettings.Init(m_configuration.TbApplicationSettings);
        m_printerSettings.Init(m_configuration.TbPrinterSettings);
        m_display.Init(m_configuration.TbInfoDisplay);
        m_printer.Init(m_configuration.TbInfoPrint);
        m_pos.Init(m_configuration.TbPosSettings);
        m_vat.Init(m_configuration.TbVats);

        m_configuration.AcceptChanges();
        m_configuration.WriteXml(m_filepath, XmlWriteMode.WriteSchema);
      }
      else
      {
        // Set when any one section had to be reset, so the repaired file is written once after all
        // sections are handled.
        bool ErrorFileConfiguration = false;
        try
        {
          m_configuration.ReadXml(m_filepath);
          m_configuration.AcceptChanges();
        }
        catch(Exception e)
        {
          m_log.Error("Greška pri učitavanju fajla konfiguracije!\n" + e.GetType() + "\n" + e.Message + "\n" + e.StackTrace);
          InfoBox.InformationBox.ShowDialog("Greška pri učitavanju konfiguracije!\nPotrebno je ručno izvršiti podešavanja!");

          m_appSettings.Init(m_configuration.TbApplicationSettings);
          m_printerSettings.Init(m_configuration.TbPrinterSettings);
          m_display.Init(m_configuration.TbInfoDisplay);
          m_printer.Init(m_configuration.TbInfoPrint);
          m_pos.Init(m_configuration.TbPosSettings);
          m_vat.Init(m_configuration.TbVats);

          m_configuration.AcceptChanges();
          m_configuration.WriteXml(m_filepath, XmlWriteMode.WriteSchema);
          // Every section is already bound by Init here, so the per-section loading below must not
          // run.
          return;
        }
        // Each section is loaded in its own try, so a bad table resets only that section and keeps
        // the others as read.
        try { m_appSettings.Load(m_configuration.TbApplicationSettings); }
        catch(Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju podešavanja aplikacije!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_appSettings.Init(m_configuration.TbApplicationSettings);
        }

        try { m_printerSettings.Load(m_configuration.TbPrinterSettings); }
        catch(Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju podešavanja štampača!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_printerSettings.Init(m_configuration.TbPrinterSettings);
        }

        try { m_display.Load(m_configuration.TbInfoDisplay); }
        catch(Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju poruka na displeju!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_display.Init(m_configuration.TbInfoDisplay);
        }

        try { m_printer.Load(m_configuration.TbInfoPrint); }
        catch(Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju poruka za štampanje!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_printer.Init(m_configuration.TbInfoPrint);
        }

        try { m_pos.Load(m_configuration.TbPosSettings); }
        catch (Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju podešavanja za POS!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_pos.Init(m_configuration.TbPosSettings);
        }

        try { m_vat.Load(m_configuration.TbVats); }
        catch (Exception ex)
        {
          ErrorFileConfiguration = true;
          m_log.Error("Greška pri učitavanju tabele poreskih stopa!\n" + ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
          m_pos.Init(m_configuration.TbPosSettings);
          m_vat.Init(m_configuration.TbVats);
        }

        if (ErrorFileConfiguration)
        {
          m_configuration.AcceptChanges();
          // Writes the file with the defaults that replaced the failed sections.
          m_configuration.WriteXml(m_filepath, XmlWriteMode.WriteSchema);
        }
      }
    }

    public cApplicationSettings ApplicationSettings { get { return m_appSettings; } set { m_appSettings = value; } }
    public cPrinterSettings PrinterSettings { get { return m_printerSettings; } set { m_printerSettings = value; } }
    public cInfoDisplay DisplayInfo { get { return m_display; } set { m_display = value; } }
    public cInfoPrint PrintInfo { get { return m_printer; } set { m_printer = value; } }
    public cPosSettings Pos { get { return m_pos; } set { m_pos = value; } }
    public cClient Owner { get { return m_client; } }
    public cVat Vat { get { return m_vat; } }

    private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(cConfiguration));
  }
}
