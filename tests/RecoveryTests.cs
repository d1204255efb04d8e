/*
 * Exercises the recovery form on real folders. Each test builds Data or License under the
 * application's startup folder and keeps archives or key files in a temporary folder. It then
 * presses one button through Click and checks which files are left. Click opens a new form and
 * sets the FileName of the named private file dialog by reflection. A 100 ms timer then accepts
 * every modal dialog and collects its label texts. The constructor puts the test folder at the
 * front of PATH and creates the temporary folder. Dispose restores the working directory and
 * deletes all three folders, so each test starts from nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pos.Define;
using ThermalRecovery;
using Xunit;

// FmRecovery works on Application.StartupPath (under dotnet test: the test host's folder) and finds
// 7za.exe on PATH (the stand-in is copied beside the tests).
public class RecoveryTests : IDisposable
{
    readonly string data = Path.Combine(Application.StartupPath, "Data"), lic = Path.Combine(Application.StartupPath, "License");
    /// <summary>
    /// cwd is taken before the test runs, so Dispose can put back the process-wide working
    /// directory that later tests share.
    /// </summary>
    readonly string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), cwd = Environment.CurrentDirectory;

    public RecoveryTests()
    {
        Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + ":" + Environment.GetEnvironmentVariable("PATH"));
        Directory.CreateDirectory(tmp);
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = cwd;
        foreach (string d in new[] { data, lic, tmp })
            if (Directory.Exists(d)) Directory.Delete(d, true);
    }

    // Clicks a button of the form, answers each dialog with its accept button; returns the texts shown.
    static List<string> Click(string button, string dialog = null, string file = null)
    {
        List<string> shown = new List<string>();
        using (FmRecovery fm = new FmRecovery())
        using (Timer timer = new Timer { Interval = 100 })
        {
            if (dialog != null)
                ((FileDialog)typeof(FmRecovery).GetField(dialog, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm)).FileName = file;
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because pressing an accept button can close a form
                // while the loop runs.
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (f.Modal)
                    {
                        shown.AddRange(f.Controls.OfType<Label>().Select(l => l.Text));
                        // The labels are read before the click, since the click may close the box.
                        f.AcceptButton.PerformClick();
                    }
            };
            fm.Show();
            // The timer starts before the click so it ticks inside the modal loop of any dialog
            // the click opens; PerformClick returns only after those dialogs close.
            timer.Start();
            ((Button)fm.Controls[button]).PerformClick();
        }
        return shown;
    }

    [Fact]
    public void LoadBackUp_RestoresDataSavedBySaveBackUP()
    {
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "Users.xml"), "<u/>");
        // The test expects 0 from SaveBackUP and exactly one Thermal*.7z archive in tmp
        // afterwards.
        Assert.Equal(0, FmRecovery.SaveBackUP(Application.StartupPath + "\\Data", tmp));
        // One file is changed and one is added after the backup, so the restore must replace the
        // folder, not merge into it.
        File.WriteAllText(Path.Combine(data, "Users.xml"), "changed");
        File.WriteAllText(Path.Combine(data, "new.xml"), "");

        Click("buttonLoadBackUp", "openFileBackup", Directory.GetFiles(tmp, "Thermal*.7z").Single());

        Assert.Equal(new[] { "Users.xml" }, Directory.GetFiles(data).Select(Path.GetFileName));
        Assert.Equal("<u/>", File.ReadAllText(Path.Combine(data, "Users.xml")));
    }

    [Fact]
    public void LoadBackUp_ShowsSevenZipErrorCodeAndKeepsData()
    {
        string bad = Path.Combine(tmp, "bad.7z");
        File.WriteAllText(bad, "no archive");
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "Users.xml"), "<u/>");

        // A file that is not an archive must produce an error text with the archiver's exit code,
        // and Data must stay as it was.
        Assert.Contains("Kod greške: 2.", Click("buttonLoadBackUp", "openFileBackup", bad));
        Assert.Equal("<u/>", File.ReadAllText(Path.Combine(data, "Users.xml")));
    }

    [Fact]
    public void NewLicense_ReplacesLicenseFolderWithChosenFile()
    {
        Directory.CreateDirectory(lic);
        File.WriteAllText(Path.Combine(lic, "old.xml"), "");
        string key = Path.Combine(tmp, "ThermalKey.xml");
        DsLicense.TbLicenceDataTable table = new DsLicense.TbLicenceDataTable();
        // The assertion below expects the license file to take its name from the second value,
        // AB123456.
        table.Rows.Add("100000001", "AB123456", "S1");
        table.WriteXml(key);

        Click("buttonNewLicense", "openFileLicense", key);

        Assert.Equal(new[] { "AB123456.xml" }, Directory.GetFiles(lic).Select(Path.GetFileName));
        // The chosen key file must be gone afterwards, which means it was moved and not copied.
        Assert.False(File.Exists(key));
    }

    [Fact]
    public void Reset_DeletesDataAndLicense()
    {
        Directory.CreateDirectory(data);
        Directory.CreateDirectory(lic);

        // No file dialog is involved, so only the message boxes are accepted.
        Click("buttonReset");

        Assert.False(Directory.Exists(data) || Directory.Exists(lic));
    }
}
