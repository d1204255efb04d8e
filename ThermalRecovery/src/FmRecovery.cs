/*
 * Provides a recovery form with three actions on folders under the application's startup folder:
 * restore the Data folder from a 7z archive, import a license XML file, and reset by deleting the
 * Data and License folders. Each button handler catches any exception, logs its type, message and
 * stack trace, and shows the message in an error box, so a failure never leaves the form.
 * Archiving and extraction run 7za.exe as a child process, wait for it to exit and return its exit
 * code, and a positive code counts as failure. SaveBackUP and LoadBackUp are static and use no
 * form state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace ThermalRecovery
{
	public partial class FmRecovery : System.Windows.Forms.Form
	{
		/// <summary>
		/// One logger shared by all instances; the three handlers write their caught exceptions
		/// here.
		/// </summary>
		static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(FmRecovery));
		
		private System.Windows.Forms.OpenFileDialog openFileBackup;
		private System.Windows.Forms.OpenFileDialog openFileLicense;
		private System.Windows.Forms.Button buttonLoadBackUp;
		private System.Windows.Forms.Button buttonNewLicense;
		private System.Windows.Forms.Button buttonReset;
		/// <summary>
		/// Released by Dispose only when it has been set.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		public FmRecovery()
		{
			InitializeComponent();
		}
	
                /// <summary>
                /// Lets the user pick a 7z archive and restores it into the Data folder through
                /// LoadBackUp; cancelling the dialog returns with nothing changed. A positive exit
                /// code is turned into a WarningException so it reaches the same catch as other
                /// failures, showing for example "Kod greške: 2.".
                /// </summary>
                private void buttonLoadBackUp_Click(object sender, System.EventArgs e)
                {
                        try
                        {
                                DialogResult iRes = openFileBackup.ShowDialog();

                                if(iRes != DialogResult.OK) return;

                                // For a startup folder of C:\App this is C:\App\Data, and
                                // LoadBackUp extracts the archive into C:\App.
                                string dataPath = Application.StartupPath + "\\Data";
                                int code = LoadBackUp(openFileBackup.FileName, dataPath);

                                if(code > 0)
                                        throw new System.ComponentModel.WarningException("Kod greške: " + code + ".");

                                InfoBox.InformationBox.ShowDialog("Podaci su uspešno importovani u aplikaciju.", "BACKUP", InfoBox.Icons.Done);
                        }
                        catch(Exception ex)
                        {
                                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error);
                        }
                }

                /// <summary>
                /// Replaces the license: the whole License folder is deleted first, then a cLicense
                /// object loads from the startup folder and adds the chosen file. If the delete
                /// throws, the catch below runs and no license is loaded or added.
                /// </summary>
                private void buttonNewLicense_Click(object sender, System.EventArgs e)
                {
                        try
                        {
                                DialogResult iRes = openFileLicense.ShowDialog();

                                // Repaints the form after the dialog closes so the area it covered
                                // is redrawn before the folder work runs.
                                this.Refresh();

                                if(iRes != DialogResult.OK) return;

                                string DestPath = Application.StartupPath + "\\License";
                                if(Directory.Exists(DestPath))
                                        Directory.Delete(DestPath, true);

                                Pos.Data.cLicense licence = new Pos.Data.cLicense();
                                licence.LoadLicenses(Application.StartupPath);
                                licence.AddLicence(openFileLicense.FileName);

                                InfoBox.InformationBox.ShowDialog("Licenca je uspešno importovana u aplikaciju!", "LICENCA", InfoBox.Icons.Done);
                        }
                        catch(Exception ex)
                        {
                                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error);
                        }
                }

                /// <summary>
                /// Resets the application only after the user answers Yes: Data and then License
                /// are deleted recursively. If deleting Data throws, the License folder is left as
                /// it was.
                /// </summary>
                private void buttonReset_Click(object sender, System.EventArgs e)
                {
                        try
                        {
                                string sMsg = "Da li ste sigurni da želite da resetujete aplikaciju?!!!";

                                DialogResult iRes = InfoBox.InformationBox.ShowDialog(sMsg, "RESET", InfoBox.Icons.Question, InfoBox.Buttons.YesNo);

                                this.Refresh();

                                if(iRes != DialogResult.Yes) return;

                                // Each folder is checked for existence first, so a missing folder
                                // is not an error.
                                DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "\\Data");
                                if(dir.Exists)
                                        dir.Delete(true);

                                DirectoryInfo diLic = new DirectoryInfo(Application.StartupPath + "\\License");
                                if(diLic.Exists)
                                        diLic.Delete(true);

                                InfoBox.InformationBox.ShowDialog("Svi podaci i podešavanja su resetovani.", "RESET", InfoBox.Icons.Done);
                        }
                        catch(Exception ex)
                        {
                                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error);
                        }
                }

                /// <summary>
                /// Packs SourcePath into a new archive named "Thermal" plus a timestamp in DestPath
                /// and returns the 7za exit code, where 0 means success. A file of the same name is
                /// deleted first, so the 7-Zip "a" command builds a fresh archive instead of adding
                /// to an old one.
                /// </summary>
                public static int SaveBackUP(string SourcePath, string DestPath)
                {
                        // With DestPath D:\Backup the result is D:\Backup\Thermal followed by the
                        // FileNameDateTime text and .7z.
                        string destinationFileName = DestPath + "\\Thermal" + Pos.Data.cData.FileNameDateTime(DateTime.Now, true) + ".7z";

                        if(File.Exists(destinationFileName))
                                File.Delete(destinationFileName);

                        m_log.Debug("Destination: " + destinationFileName);

                        Directory.SetCurrentDirectory(Application.StartupPath);
                        m_log.Debug("Application.StartupPath: " + Application.StartupPath);

                        ProcessStartInfo start = new ProcessStartInfo();
                        start.CreateNoWindow = false;
                        start.UseShellExecute = false;

                        start.FileName = "7za.exe";
                        start.WindowStyle = ProcessWindowStyle.Hidden;
                        // -t7z selects the 7z format and -mx=7 sets the compression level.
                        start.Arguments = "a -t7z \"" + destinationFileName + "\" \"" + SourcePath + "\" -mx=7";

                        Process p = Process.Start(start);
                        // Blocks the calling thread, which is the UI thread when called from a
                        // handler, until 7za ends; ExitCode can only be read after the process has
                        // exited.
                        p.WaitForExit();

                        return p.ExitCode;
                }

                /// <summary>
                /// Restores an archive into DestPath and returns the 7za exit code.
                /// </summary>
                public static int LoadBackUp(string sourcefileName, string DestPath)
                {
                        // The Data folder is set aside before extraction and put back when 7za
                        // reports a failure, so a bad archive does not cost the current data.
                        string oldPath = DestPath + ".old";
                        // A leftover .old folder from an earlier run is removed so the Move below
                        // does not fail because its target exists.
                        if(Directory.Exists(oldPath))
                                Directory.Delete(oldPath, true);
                        if(Directory.Exists(DestPath))
                                Directory.Move(DestPath, oldPath);

                        // DestPath exists even if the archive holds no Data folder, so the
                        // rollback delete below always finds it.
                        Directory.CreateDirectory(DestPath);
                        // 7za.exe is found in the application folder; the archive's top-level
                        // Data folder is extracted into DestPath's parent.
                        Directory.SetCurrentDirectory(Application.StartupPath);

                        ProcessStartInfo start = new ProcessStartInfo();

                        start.CreateNoWindow = false;
                        start.UseShellExecute = false;

                        start.FileName = "7za.exe";
                        start.WindowStyle = ProcessWindowStyle.Hidden;
                        // "x" keeps the stored paths, -o sets the output to DestPath's parent, and
                        // -y answers yes to every prompt, such as overwriting files.
                        start.Arguments = "x \"" + sourcefileName + "\" -o\"" + Path.GetDirectoryName(DestPath) + "\" -y";

                        Process p = Process.Start(start);
                        p.WaitForExit();

                        // Rollback happens only when an earlier folder was set aside; otherwise
                        // DestPath keeps whatever 7za wrote.
                        if(Directory.Exists(oldPath))
                        {
                                if(p.ExitCode > 0)
                                {
                                        Directory.Delete(DestPath, true);
                                        Directory.Move(oldPath, DestPath);
                                }
                                else
                                        Directory.Delete(oldPath, true);
                        }

                        return p.ExitCode;
                }

                /// <summary>
                /// Disposes the designer container, then the base form.
                /// </summary>
                protected override void Dispose( bool disposing )
                {
                        if( disposing && components != null )
                        {
                                components.Dispose();
                        }
                        base.Dispose( disposing );
                }
	}
}
