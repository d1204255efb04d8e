/*
 * Starts the Windows Forms application. It sets visual styles, sends unhandled UI-thread
 * exceptions to a handler that logs them and shows an error box, loads log4net settings, sets the
 * dialog icon, moves the working directory to the local data folder, and then hands control to
 * Global.Run, logging exit when that returns.
 */
using Pos.Data;
using System;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using System.IO;
using InfoBox;

namespace ThermalSeller
{
    static class Program
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            
            // This is a relative path, so it resolves against the directory the process started
            // in, because the working directory only changes further down.
            FileInfo logCfg = new FileInfo("ThermalSeller.log4net.xml");
            XmlConfigurator.Configure(logCfg);

            InformationBox.SetIcon(ThermalSeller.Properties.Resources.Seller);

            m_log.Info("Application " + Application.ProductName + " v" + Application.ProductVersion + " started");
            
            Global.LocalFolder = cData.GetLocalFolder();
            // Later relative file paths resolve against Global.LocalFolder.
            System.IO.Directory.SetCurrentDirectory(Global.LocalFolder);

            Global.Run();

            m_log.Info("Application exit\n");
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)
        {
            m_log.Error(string.Format("{0}\n{1}\n{2}", ex.Exception.GetType(), ex.Exception.Message, ex.Exception.StackTrace));
            MessageBox.Show("Greška pri izvršavanju programa!\n" + ex.Exception.Message, "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
