/*
 * Runs the services screen: it prints fiscal reports, deletes the printer's PLU base, and edits
 * the display message, receipt message and POS terminal settings kept in Global.Configuration.
 * Init must be called with the main form before any button or key is handled, because every action
 * reports through Owner. ShowControl copies the configuration into the controls, and
 * buttonSave_Click checks the controls and writes them back. Each printer action stops the
 * scrolling display messages while it runs, and every action restarts them in its finally block,
 * whether it succeeded or failed.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using log4net;

namespace ThermalSeller
{
    public partial class ucServices : UserControl
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(ucServices));
        /// <summary>
        /// Main form, set by Init; each action uses it to disable the controls and to show status
        /// text.
        /// </summary>
        private FmMain Owner;

        public ucServices()
        {
            InitializeComponent();
            // Both pickers start at today, so an unchanged period report covers only the current
            // day.
            dateTimeStart.Value = dateTimeEnd.Value = DateTime.Today;
        }

        /// <summary>
        /// Only stores the owner.
        /// </summary>
        public void Init(FmMain owner, ProgressBar pb)
        {
            Owner = owner;
        }

        /// <summary>
        /// Shows what the configuration holds now; unsaved edits are dropped.
        /// </summary>
        public void ShowControl()
        {
            Show();
            cInfoDisplay display = Global.Configuration.DisplayInfo;
            checkBoxDisplay.Checked = display.Active;
            textBoxDisplay.Text = display.DisplayText;
            // Speed must lie within numSpeed's range of 1 to 20, or setting Value throws
            // ArgumentOutOfRangeException.
            numSpeed.Value = display.Speed;
            dateTimeTimeout.Value = display.Timeout;

            // Lines returns only active rows, so the rows are read as active and then set back.
            cInfoPrint print = Global.Configuration.PrintInfo;
            bool active = print.Active;
            print.Active = true;
            // A null row list shows as an empty box.
            textBoxLines.Lines = print.Lines ?? new string[0];
            print.Active = active;
            checkBoxPrint.Checked = active;

            cPosSettings pos = Global.Configuration.Pos;
            checkBoxPos.Checked = pos.Active;
            pos.LoadPosComboBoxes(comboBoxPosPort, comboBoxPosBaud);
            buttonXReport.Focus();
        }

        /// <summary>
        /// F7 X report, F8 Z report, F9 period report, F10 delete the PLU base, F11 save.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            // Other keys return without setting Handled, so the caller can still process them.
            // PerformClick raises Click only when the button can be selected, so a hidden or
            // disabled button ignores its key even though the key is marked handled.
            switch (e.KeyCode)
            {
                default: return;
                case Keys.F7: e.Handled = true; buttonXReport.PerformClick(); break;
                case Keys.F8: e.Handled = true; buttonZReport.PerformClick(); break;
                case Keys.F9: e.Handled = true; buttonPeriod.PerformClick(); break;
                case Keys.F10: e.Handled = true; buttonDeletePlu.PerformClick(); break;
                case Keys.F11: e.Handled = true; buttonSave.PerformClick(); break;
            }
        }

        private void buttonXReport_Click(object sender, EventArgs e)
        {
            // Unlike the Z report and PLU deletion, the X report runs without asking for
            // confirmation.
            PrinterCommand("X izveštaj", Global.ThermalPrinter.PrintXReport);
        }

        private void buttonZReport_Click(object sender, EventArgs e)
        {
            if (Confirm("Da li ste sigurni da želite da odštampate Z izveštaj?"))
                PrinterCommand("Z izveštaj", Global.ThermalPrinter.PrintZReport);
        }

        private void buttonPeriod_Click(object sender, EventArgs e)
        {
            // The delegate reads the pickers when it runs, and .Date drops the time, so both ends
            // are whole days.
            PrinterCommand("Periodični izveštaj", delegate { Global.ThermalPrinter.PrintPeriodReport(dateTimeStart.Value.Date, dateTimeEnd.Value.Date); });
        }

        private void buttonDeletePlu_Click(object sender, EventArgs e)
        {
            if (Confirm("Da li ste sigurni da želite da obrišete bazu artikala (PLU) u fiskalnom štampaču?"))
                PrinterCommand("Brisanje PLU baze", Global.ThermalPrinter.DeletePLUBase);
        }

        private bool Confirm(string text)
        {
            // Any answer but Yes, including closing the box, counts as no.
            return InformationBox.ShowDialog(text, "SERVISI", Icons.Question, Buttons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Runs one printer action and reports it by name: "X izveštaj" first shows "X
        /// izveštaj...", then either "X izveštaj - uspešno završeno." or the error text in the
        /// status label and in a dialog box.
        /// </summary>
        private void PrinterCommand(string name, Action command)
        {
            try
            {
                Owner.onControlEnable(false);
                Owner.NotifyLabel(name + "...");
                // The scrolling display text shares the port with the command.
                Global.ThermalPrinter.EndMessages();
                command();
                Owner.NotifyLabel(name + " - uspešno završeno.");
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace on separate lines.
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(name + " - greška!\n" + ex.Message);
                InformationBox.ShowDialog(name + " - greška!\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Owner.onControlEnable(true);
                // Restarts the messages even after a failure, so they do not stay stopped.
                Global.ThermalPrinter.StartMessages();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                Owner.onControlEnable(false);
                // The baud text is parsed first. Empty or non-numeric text throws FormatException
                // into the catch block before any setting is changed.
                int baudRate = Convert.ToInt32(comboBoxPosBaud.Text);
                // Whitespace-only rows are dropped. Kept rows are not trimmed, so their spaces
                // count toward the length limit.
                string[] lines = Array.FindAll(textBoxLines.Lines, delegate (string line) { return line.Trim().Length > 0; });
                int max = Global.ThermalPrinter.TextMaxLength;
                foreach (string line in lines)
                {
                    // A limit of zero or less means no limit. With a limit of 32, a 40-character
                    // row shows the warning, and the return skips saving while finally still
                    // re-enables the controls.
                    if (max > 0 && line.Length > max)
                    {
                        InformationBox.ShowDialog("Linija \"" + line + "\" je duža od " + max + " karaktera!", "SERVISI", Icons.Warning);
                        return;
                    }
                }

                cInfoDisplay display = Global.Configuration.DisplayInfo;
                display.Active = checkBoxDisplay.Checked;
                display.DisplayText = textBoxDisplay.Text;
                display.Speed = (int)numSpeed.Value;
                // Stores the whole DateTime, of which the picker edits only minutes and seconds.
                display.Timeout = dateTimeTimeout.Value;

                cInfoPrint print = Global.Configuration.PrintInfo;
                print.Lines = lines;
                print.Active = checkBoxPrint.Checked;

                cPosSettings pos = Global.Configuration.Pos;
                pos.Active = checkBoxPos.Checked;
                pos.PortName = comboBoxPosPort.Text;
                pos.BaudRate = baudRate;

                Global.Configuration.Save();
                // StartMessages (finally) picks up the new text only once the running one has ended.
                Global.ThermalPrinter.EndMessages();
                Owner.NotifyLabel("Podešavanja uspešno sačuvana.");
                InformationBox.ShowDialog("Podešavanja uspešno sačuvana.", "SERVISI", Icons.Success);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel("Greška prilikom snimanja podešavanja!\n" + ex.Message);
                InformationBox.ShowDialog("Greška prilikom snimanja podešavanja!\n" + ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Owner.onControlEnable(true);
                Global.ThermalPrinter.StartMessages();
            }
        }
    }
}
