/*
 * Starts the recovery tool. It enables visual styles, sends unhandled UI-thread exceptions to a
 * handler, configures log4net from an XML file, sets the InfoBox icon and runs FmRecovery as the
 * main form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace ThermalRecovery
{
    static class Program
    {
        static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before Application.Run, so exceptions thrown in form event handlers and
            // not caught there reach this handler.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // This relative file name is resolved against the current directory.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo("ThermalSeller.log4net.xml");
            log4net.Config.XmlConfigurator.Configure(fileInfo);

            InfoBox.InformationBox.SetIcon(Properties.Resources.Recovery);
            Application.Run(new FmRecovery());
        }

        /// <summary>
        /// Logs the exception and shows its message, after which the message loop keeps running.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)
        {
            m_log.Error(ex.Exception.GetType() + "\n" + ex.Exception.Message + "\n" + ex.Exception.StackTrace);
            MessageBox.Show("Greška pri izvršavanju programa!\n" + ex.Exception.Message, "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
