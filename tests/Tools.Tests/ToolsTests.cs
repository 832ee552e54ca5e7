/*
 * These tests run three helper tools in-process: BackupRestoreDB.SelesaiHapus,
 * UpdateOnline.FrmUpdateOnline and UpdateLocal.FrmMain. A tiny compiled CymeNo.exe reveals whether
 * a tool started it by writing a marker file. A background thread presses OK on every message box
 * and collects their captions, so the tests can assert on the last one shown. Database tests build
 * a Firebird file with isql-fb in a fresh temp folder and link /usr/bin/gbak into it. Update tests
 * share files in the startup folder (CymeNo.exe, TempUpdate.txt, Donwload/CymeNo.zip), which Clean
 * removes afterwards.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.CSharp;
using Xunit;

public class ToolsTests
{
    /// <summary>
    /// The tools run from this folder too, so update tests place their input files here and share
    /// them.
    /// </summary>
    static readonly string Bin = Application.StartupPath;

    // A small CymeNo.exe of the test's own; started, it writes the returned marker file.
    static string MakeCymeNo(string path)
    {
        // For example, dir/CymeNo.exe gets the marker dir/CymeNo.exe.started. The path is embedded
        // in a verbatim string, so backslashes need no escaping.
        string marker = path + ".started";
        var p = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path };
        var r = new CSharpCodeProvider().CompileAssemblyFromSource(p,
            "class C { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"ok\"); } }");
        Assert.False(r.Errors.HasErrors);
        return marker;
    }

    static bool WaitFor(string file, int tries = 100)
    {
        // The loop polls every 100 ms. The default 100 tries wait about 10 s; the 20 tries used in
        // negative checks wait about 2 s before concluding nothing started.
        for (int i = 0; i < tries && !File.Exists(file); i++) Thread.Sleep(100);
        return File.Exists(file);
    }

    // Runs the program's message loop, answering each MessageBox with OK (as a user would);
    // returns the texts of the boxes shown.
    static List<string> RunAnsweringMessageBoxes(Action run)
    {
        var texts = new List<string>();
        bool done = false;
        // Every 200 ms the thread looks for visible forms whose type is named MessageBoxForm. It
        // records each caption in the order seen and sets DialogResult on the form's own thread
        // through Invoke, which closes the modal box.
        var clicker = new Thread(() =>
        {
            while (!done)
            {
                Thread.Sleep(200);
                // OpenForms can change while it is being enumerated, throwing
                // InvalidOperationException; that pass is skipped and the next one retries.
                try
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            texts.Add(f.Text);
                            f.Invoke(new Action(() => f.DialogResult = DialogResult.OK));
                        }
                }
                catch (InvalidOperationException) { }
            }
        }) { IsBackground = true };
        clicker.Start();
        // Setting done in finally stops the loop even when run throws; being a background thread,
        // it also cannot keep the process alive.
        try { run(); } finally { done = true; }
        return texts;
    }

    static string Run(string file, string args)
    {
        var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
        // Output is read to the end before waiting, so a full output pipe cannot block the child
        // while the parent waits for it.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    // An install folder of the test's own (gbak.exe = Debian's gbak, a CymeNo.exe) as the current
    // directory; runs SelesaiHapus on it and returns the captions of the message boxes shown.
    static List<string> RunSelesaiHapus(string dir)
    {
        Run("ln", "-s /usr/bin/gbak " + Path.Combine(dir, "gbak.exe"));
        string cwd = Environment.CurrentDirectory;
        // The form runs with dir as current directory, and the old one is restored even if the run
        // throws.
        Environment.CurrentDirectory = dir;
        try
        {
            var form = new BackupRestoreDB.SelesaiHapus();
            // The form's private field database is set to the folder through reflection before it
            // runs.
            typeof(BackupRestoreDB.SelesaiHapus).GetField("database", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, dir);
            return RunAnsweringMessageBoxes(() => Application.Run(form));
        }
        finally { Environment.CurrentDirectory = cwd; }
    }

    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tools-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Ellevel.axt in dir with a table T holding the row 'disimpan'.</summary>
    static string MakeDatabase(string dir)
    {
        // isql-fb runs a script that creates the database with table T and one row, committed so a
        // later connection can read it.
        string db = Path.Combine(dir, "Ellevel.axt");
        File.WriteAllText(Path.Combine(dir, "c.sql"), "CREATE DATABASE '" + db + "' USER 'SYSDBA' PASSWORD 'masterkey';\n"
            + "CREATE TABLE T (NAMA VARCHAR(20));\nINSERT INTO T VALUES ('disimpan');\nCOMMIT;\n");
        Run("isql-fb", "-q -i " + Path.Combine(dir, "c.sql"));
        return db;
    }

    static string ReadNama(string dir, string db)
    {
        File.WriteAllText(Path.Combine(dir, "q.sql"), "SELECT NAMA FROM T;\n");
        return Run("isql-fb", "-q " + db + " -i " + Path.Combine(dir, "q.sql"));
    }

    [Fact]
    public void BackupRestoreDB_CompactsDatabaseAndStartsCymeNo()
    {
        string dir = NewDir(), db = MakeDatabase(dir);
        string started = MakeCymeNo(Path.Combine(dir, "CymeNo.exe"));

        var texts = RunSelesaiHapus(dir);

        // Success is judged by the last caption, "Selesai". The Ellevel.fbk file must be gone and
        // the row must still be readable.
        Assert.Equal("Selesai", texts[texts.Count - 1]);
        Assert.False(File.Exists(Path.Combine(dir, "Ellevel.fbk")));
        Assert.Contains("disimpan", ReadNama(dir, db));
        Assert.True(WaitFor(started));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void BackupRestoreDB_WithoutBackup_ReportsErrorAndStartsNothing()
    {
        string dir = NewDir();
        string started = MakeCymeNo(Path.Combine(dir, "CymeNo.exe"));

        var texts = RunSelesaiHapus(dir);

        // No database was made, so the test expects an "Error" caption, no Ellevel.axt created,
        // and no marker within about 2 s.
        Assert.Equal("Error", texts[texts.Count - 1]);
        Assert.False(File.Exists(Path.Combine(dir, "Ellevel.axt")));
        Assert.False(WaitFor(started, 20));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void BackupRestoreDB_RestoreFails_KeepsDatabase()
    {
        string dir = NewDir(), db = MakeDatabase(dir);
        // A text file named Ellevel_ plus today's date as yyyy_MM_dd plus .axt sits beside the
        // real database. The test expects the run to fail while the original row stays readable.
        File.WriteAllText(Path.Combine(dir, string.Format("Ellevel_{0:yyyy_MM_dd}.axt", DateTime.Now)), "salinan lama");
        string started = MakeCymeNo(Path.Combine(dir, "CymeNo.exe"));

        var texts = RunSelesaiHapus(dir);

        Assert.Equal("Error", texts[texts.Count - 1]);
        Assert.Contains("disimpan", ReadNama(dir, db));
        Assert.False(WaitFor(started, 20));
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A null argument array suits a parameterless Main; the captions of the boxes shown are
    /// returned.
    /// </summary>
    static List<string> RunMain(Type form) => RunAnsweringMessageBoxes(() => form.Assembly.EntryPoint.Invoke(null, null));

    [Fact]
    public void UpdateOnline_ExtractsDownloadedZipAndStartsCymeNo()
    {
        string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
        string started = MakeCymeNo(tmp);
        Directory.CreateDirectory(Path.Combine(Bin, "Donwload"));
        using (var zip = new ZipFile())
        {
            // An empty directory name puts the entry at the zip root, renamed to CymeNo.exe.
            zip.AddFile(tmp, "").FileName = "CymeNo.exe";
            zip.Save(Path.Combine(Bin, "Donwload", "CymeNo.zip"));
        }
        try
        {
            // No message box is expected, and CymeNo.exe in Bin must match the compiled program
            // byte for byte.
            Assert.Empty(RunMain(typeof(UpdateOnline.FrmUpdateOnline)));

            Assert.Equal(File.ReadAllBytes(tmp), File.ReadAllBytes(Path.Combine(Bin, "CymeNo.exe")));
            Assert.True(WaitFor(started));
        }
        finally { Clean(Path.Combine(Bin, "Donwload", "CymeNo.zip"), tmp, started); }
    }

    [Fact]
    public void UpdateOnline_BrokenZip_ReportsErrorAndStartsNothing()
    {
        string started = MakeCymeNo(Path.Combine(Bin, "CymeNo.exe"));
        Directory.CreateDirectory(Path.Combine(Bin, "Donwload"));
        File.WriteAllText(Path.Combine(Bin, "Donwload", "CymeNo.zip"), "unduhan terputus");
        // the form stays open on "Install Error"; the user closes it
        var closer = new System.Threading.Timer(_ =>
        {
            try
            {
                foreach (Form f in Application.OpenForms)
                    if (f is UpdateOnline.FrmUpdateOnline)
                        f.BeginInvoke(new Action(() => { if (f.Controls["label1"].Text == "Install Error") f.Close(); }));
            }
            catch (InvalidOperationException) { }
        }, null, 500, 500);
        try
        {
            // Exactly one message box is expected before the form closes.
            Assert.Single(RunMain(typeof(UpdateOnline.FrmUpdateOnline)));

            Assert.False(WaitFor(started, 20));
        }
        finally { closer.Dispose(); Clean(Path.Combine(Bin, "Donwload", "CymeNo.zip"), started); }
    }

    [Fact]
    public void UpdateLocal_CopiesExeNamedInTempUpdateOverCymeNoAndStartsIt()
    {
        string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
        string started = MakeCymeNo(tmp);
        File.WriteAllText(Path.Combine(Bin, "CymeNo.exe"), "versi lama");
        // TempUpdate.txt holds the path of the new exe on its first line; the test expects it
        // copied over CymeNo.exe and the text file removed.
        File.WriteAllText(Path.Combine(Bin, "TempUpdate.txt"), tmp + Environment.NewLine);
        try
        {
            Assert.Empty(RunMain(typeof(UpdateLocal.FrmMain)));

            Assert.Equal(File.ReadAllBytes(tmp), File.ReadAllBytes(Path.Combine(Bin, "CymeNo.exe")));
            Assert.False(File.Exists(Path.Combine(Bin, "TempUpdate.txt")));
            Assert.True(WaitFor(started));
        }
        finally { Clean(tmp, started); }
    }

    [Fact]
    public void UpdateLocal_EmptyTempUpdate_KeepsCymeNo()
    {
        File.WriteAllText(Path.Combine(Bin, "CymeNo.exe"), "versi lama");
        File.WriteAllText(Path.Combine(Bin, "TempUpdate.txt"), "");
        try
        {
            // An empty TempUpdate.txt is expected to leave the placeholder CymeNo.exe unchanged
            // and still have the text file removed.
            Assert.Single(RunMain(typeof(UpdateLocal.FrmMain)));   // "File Not Found!"

            Assert.Equal("versi lama", File.ReadAllText(Path.Combine(Bin, "CymeNo.exe")));
            Assert.False(File.Exists(Path.Combine(Bin, "TempUpdate.txt")));
        }
        finally { Clean(); }
    }

    static void Clean(params string[] files)
    {
        // File.Delete does nothing for a missing file, so Clean can be called with files that were
        // never made. Bin's CymeNo.exe is deleted every time.
        foreach (var f in files) File.Delete(f);
        File.Delete(Path.Combine(Bin, "CymeNo.exe"));
    }
}
