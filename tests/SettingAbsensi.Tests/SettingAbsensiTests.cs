/*
 * These tests drive the attendance-settings program in two ways: through its entry point with the
 * scheduler's argument, and through its Settings form. They then check the photo-deletion settings
 * file and the photo files under Resources. All three tests read and write the same settings file,
 * and the autodelete test also writes rows to the live absensi table. Each test saves or deletes
 * settings before it runs the program, so the run starts from a known file.
 */
using CymeNo.Helper.Koneksi;
using CymeNo.SettingAbsensi;
using CymeNo.SettingAbsensi.Helper;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SettingAbsensiTests
{
    /// <summary>
    /// This is the path the program itself uses, so writing it here changes what the program reads,
    /// and reading it back shows what the program wrote.
    /// </summary>
    static readonly string SettingsFile = DeletePhotosDtoExtensions.DeletePhotosSettingsPath;

    // The program's own start: Program.Main with the scheduler's argument.
    static void RunMain(string arg) =>
        typeof(Settings).Assembly.EntryPoint.Invoke(null, new object[] { new[] { arg } });

    [Fact]
    public void AutoDelete_RemovesPhotosOfRowsOnOrBeforeCutoff()
    {
        // Photos are looked for in Resources next to the test binaries, so placeholder files are
        // created there.
        var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        Directory.CreateDirectory(dir);
        string oldFoto = Path.Combine(dir, "TST_ABS_OLD.jpg"), newFoto = Path.Combine(dir, "TST_ABS_NEW.jpg");
        File.WriteAllText(oldFoto, "x");
        File.WriteAllText(newFoto, "x");
        using (var conn = new FbConnection(DBConnection.ConnectionString()))
        {
            conn.Open();
            // One row is dated 30 days before today at 08:00 and the other 29 days before. With
            // DeleteAfter 30 in Hari, the test expects only the first row's photo to be removed.
            foreach (var (foto, days) in new[] { ("TST_ABS_OLD", -30), ("TST_ABS_NEW.jpg", -29) })
                using (var cmd = new FbCommand("insert into absensi (kodepegawai, jammasuk, jamkeluar, status, foto) values ('TSTABS', @j, @j, 1, @f)", conn))
                {
                    cmd.Parameters.AddWithValue("@j", DateTime.Now.Date.AddDays(days).AddHours(8));
                    cmd.Parameters.AddWithValue("@f", foto);
                    cmd.ExecuteNonQuery();
                }
        }
        // The settings are saved before the run, so the autodelete run is expected to act on these
        // values.
        new DeletePhotosDto { AutoDeleteActivated = true, DeleteInterval = DeleteInterval.Hari, DeleteAfter = 30 }.SaveSettings();

        RunMain("autodelete");

        Assert.False(File.Exists(oldFoto));
        Assert.True(File.Exists(newFoto));
        // The kept photo is removed by hand; the inserted rows stay in the table.
        File.Delete(newFoto);
    }

    [Fact]
    public void SetupDefaultSettings_TurnsOnTwelveMonths()
    {
        // With the file gone, the assertions can only pass on what setupdefaultsettings writes.
        File.Delete(SettingsFile);

        RunMain("setupdefaultsettings");

        var dto = new DeletePhotosDto().GetFromSetting();
        Assert.True(dto.AutoDeleteActivated);
        Assert.Equal(DeleteInterval.Bulan, dto.DeleteInterval);
        Assert.Equal(12, dto.DeleteAfter);
    }

    [Fact]
    public void SettingsForm_Save_SchedulerFails_RestoresOldSettings()
    {
        // Apart from DeleteAfter 5, every field keeps its default value; these are the settings
        // that must survive the failed save.
        var old = new DeletePhotosDto { DeleteAfter = 5 };
        old.SaveSettings();
        using (var form = new Settings())
        {
            form.Show();
            ((CheckBox)form.Controls["CbAktifkanHapusFotoOtomatis"]).Checked = true;
            ((NumericUpDown)form.Controls["NumTgl"]).Value = 7;
            ((ComboBox)form.Controls["cboIntervalHapus"]).SelectedItem = "Hari";
            string shown = null;
            // This is a WinForms timer, so it ticks on the UI thread. While PerformClick is
            // blocked in the modal box, that box's loop still pumps messages. So the tick can find
            // the box captioned "Error", record it and close it, which lets the click return.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Error");
                if (box == null) return;
                shown = box.Text;
                timer.Stop();
                box.Close();
            };
            timer.Start();

            ((Button)form.Controls["BtnSimpan"]).PerformClick();

            Assert.Equal("Error", shown);
        }
        // After the scheduler fails, the file must hold exactly the serialized old settings, not
        // the values entered in the form.
        Assert.Equal(old.Serialize(), File.ReadAllText(SettingsFile));
    }
}
