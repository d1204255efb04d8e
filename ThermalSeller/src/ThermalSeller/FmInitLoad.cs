using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// Splash shown while the configuration, licences, data, printer and the main form's controls
    /// load. OK when everything loaded; on an error it is logged and shown, and the result is Abort.
    /// </summary>
    public partial class FmInitLoad : Form
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(FmInitLoad));
        private FmMain m_main;

        public FmInitLoad(FmMain main, string logoPath)
        {
            InitializeComponent();
            m_main = main;
            pictureLogo.Image = File.Exists(logoPath) ? Image.FromFile(logoPath) : Properties.Resources.DefaultLogo;
            labelVersion.Text = cData.GetAppVersion(Application.ProductVersion);
        }

        private void Notify(string text)
        {
            labelStatus.Text = text;
            labelStatus.Refresh();
        }

        // Loading starts once the splash is on screen. Synchronize hides and shows it again, which
        // under Mono raises Shown once more, so the handler runs only once.
        private void FmInitLoad_Shown(object sender, EventArgs e)
        {
            Shown -= FmInitLoad_Shown;
            Refresh();
            try
            {
                string data = Global.LocalFolder + "\\Data";
                Notify("Učitavanje konfiguracije...");
                Global.Configuration.LoadConfiguration(data);
                Global.license.LoadLicenses(Global.LocalFolder);
                Notify("Učitavanje baze podataka...");
                Global.dbThermal.Load(data);
                cApplicationSettings app = Global.Configuration.ApplicationSettings;
                Global.Sell.Init(app.RestaurantMode ? app.TableCount : 1);
                Notify("Povezivanje sa fiskalnim uređajem...");
                VirtualPrinter printer = Global.ThermalPrinter;
                printer.Init(Global.Configuration.DisplayInfo, Global.Configuration, Global.license);
                printer.Connect(printer.INIT_MESSAGE_1, printer.INIT_MESSAGE_2);
                printer.Synchronize(this);
                printer.StartMessages();
                Notify("Priprema ekrana...");
                m_main.LoadControls();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
                InfoBox.InformationBox.ShowDialog("Greška pri učitavanju aplikacije!\n" + ex.Message, "GREŠKA", InfoBox.Icons.Error);
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
