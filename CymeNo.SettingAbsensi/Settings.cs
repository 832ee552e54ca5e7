/*
 * Form for editing the auto-delete settings. The constructor loads the saved settings into the
 * controls, and the checkbox enables or disables the controls that depend on it. Simpan saves the
 * settings and replaces the daily scheduled task. If replacing the task fails, the previous
 * settings file is written back. When the old task had already been removed, a task is also
 * recreated at the previous time, so the settings and the schedule stay in step.
 */
using CymeNo.SettingAbsensi.Helper;
using NLog;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CymeNo.SettingAbsensi
{
    public partial class Settings : Form
    {
        private readonly ILogger _logger;

        public Settings()
        {
            InitializeComponent();

            _logger = NLog.LogManager.GetCurrentClassLogger();

            try
            {
                var dto = new DeletePhotosDto();
                dto = dto.GetFromSetting();

                // When this changes the box from unchecked, CheckedChanged runs and enables the
                // dependent controls, which the designer leaves disabled.
                CbAktifkanHapusFotoOtomatis.Checked = dto.AutoDeleteActivated;
                // The NumericUpDown accepts only 1 to 1000; a stored value outside that range
                // throws, the catch logs it, and the remaining controls keep their designer
                // values.
                NumTgl.Value = dto.DeleteAfter;
                // Only the time of day matters; today's date is attached so the picker holds a
                // full DateTime.
                DtpCek.Value = DateTime.Now.Date.Add(dto.DeleteTime);

                InitComboBoxValues();

                // The designer's items are replaced by the DeletePhotosInterval texts, so this
                // lookup and GetIntervalFromValue match the combo's entries; an enum value missing
                // from the dictionary throws and is logged.
                cboIntervalHapus.SelectedItem = DeletePhotosInterval.GetPairs()[dto.DeleteInterval];
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
            }
        }

        private void InitComboBoxValues()
        {
            cboIntervalHapus.Items.Clear();
            cboIntervalHapus.Items.AddRange(DeletePhotosInterval.GetValues().ToArray());
        }

        private void CbAktifkanHapusFotoOtomatis_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cboIntervalHapus.Enabled =
                    NumTgl.Enabled =
                    LblTimeCek.Enabled =
                    DtpCek.Enabled = CbAktifkanHapusFotoOtomatis.Checked;

                lblInterval.Enabled = cboIntervalHapus.Enabled;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private void BtnSimpan_Click(object sender, EventArgs e)
        {
            try
            {
                var activated = CbAktifkanHapusFotoOtomatis.Checked;
                var fotoAfter = (int)NumTgl.Value;
                var interval = DeletePhotosInterval.GetIntervalFromValue(cboIntervalHapus.Text);

                // Read before saving, so it holds the previous settings for the rollback below.
                var current = new DeletePhotosDto().GetFromSetting();

                var dto = new DeletePhotosDto
                {
                    AutoDeleteActivated = activated,
                    DeleteAfter = fotoAfter,
                    DeleteInterval = interval,
                    DeleteTime = DtpCek.Value.TimeOfDay
                };

                dto.SaveSettings();

                var taskDeleted = false;
                try
                {
                    SettingAbsensi.Helper.ProcessHelper.DeleteTask("CymeNo.SettingAbsensi.exe");
                    taskDeleted = true;
                    // The task is recreated even when auto-delete is unchecked; DeletePhotos.Run
                    // then returns early because the saved settings are inactive.
                    SettingAbsensi.Helper.ProcessHelper.CreateTaskForDailyRun("CymeNo.SettingAbsensi.exe", DtpCek.Value);

                    MessageBox.Show("Data berhasil di simpan.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                catch (Exception exTask)
                {
                    current.SaveSettings();
                    _logger?.Error(exTask);

                    // The previous task is recreated only if the delete above succeeded, so a task
                    // that was never removed is not registered again.
                    if (taskDeleted)
                    {
                        try
                        {
                            SettingAbsensi.Helper.ProcessHelper.CreateTaskForDailyRun("CymeNo.SettingAbsensi.exe", DateTime.Now.Date.Add(current.DeleteTime));
                        }
                        catch (Exception exRestore)
                        {
                            _logger?.Error(exRestore);
                        }
                    }

                    MessageBox.Show(exTask.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
