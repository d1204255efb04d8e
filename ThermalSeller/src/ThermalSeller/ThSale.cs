using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ThermalSeller
{
    /// <summary>
    /// Progress window of a charge. It runs its own message loop on a background thread, because
    /// the UI thread stays blocked in the printer calls while the receipt is printed.
    /// </summary>
    public class ThSale
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(ThSale));
        private readonly object locker = new object();
        private readonly string[] amounts;
        private Thread thread;
        private Form form;
        private Label labelText;
        private ProgressBar progress;

        public ThSale(string total, string paid, string change)
        {
            amounts = new string[] { total, paid, change };
        }

        public void Start()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                try
                {
                    Form f = CreateForm();
                    f.Shown += (s, e) => shown.Set();
                    lock (locker) { form = f; }
                    Application.Run(f);
                }
                catch (Exception ex) { m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); }
                finally { lock (locker) { form = null; } shown.Set(); }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne();
        }

        public void SetText(string text) { Call(() => { labelText.Text = text; }); }

        public void SetProgress(int value) { Call(() => { progress.Value = value; }); }

        /// <summary>The charge succeeded: the window closes.</summary>
        public void End() { Stop(); }

        /// <summary>The charge failed: the window closes before the caller shows its message. Safe to call again.</summary>
        public void Abort() { Stop(); }

        private void Call(Action action)
        {
            lock (locker)
            {
                if (form != null) form.Invoke(action);
            }
        }

        private void Stop()
        {
            lock (locker)
            {
                Form f = form;
                form = null;
                if (f != null) f.Invoke(new Action(f.Close));
            }
            // Application.Run returns once the window is closed, so after Join it is gone.
            if (thread != null) thread.Join();
        }

        private Form CreateForm()
        {
            Form f = new Form();
            f.Text = "Naplata";
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.ControlBox = false;
            f.ShowInTaskbar = false;
            f.TopMost = true;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ClientSize = new Size(360, 170);
            f.Font = new Font("Microsoft Sans Serif", 12F);
            string[] names = { "Ukupno:", "Uplaćeno:", "Kusur:" };
            for (int i = 0; i < names.Length; i++)
            {
                f.Controls.Add(new Label() { Text = names[i], Location = new Point(12, 12 + i * 28), Size = new Size(120, 24) });
                f.Controls.Add(new Label() { Text = amounts[i], Location = new Point(140, 12 + i * 28), Size = new Size(208, 24), TextAlign = ContentAlignment.MiddleRight, Font = new Font(f.Font, FontStyle.Bold) });
            }
            labelText = new Label() { Location = new Point(12, 100), Size = new Size(336, 24), ForeColor = Color.Navy };
            progress = new ProgressBar() { Location = new Point(12, 130), Size = new Size(336, 26) };
            f.Controls.Add(labelText);
            f.Controls.Add(progress);
            // Only Stop closes the window; the user cannot close it while the printer works.
            f.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing && form != null) e.Cancel = true; };
            return f;
        }
    }
}
