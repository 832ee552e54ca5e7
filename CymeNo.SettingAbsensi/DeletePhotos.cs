/*
 * Removes photo files listed in the absensi table and can install default removal settings. Run
 * reads the saved settings and asks PhotosAbsensiRepository for the paths of photos older than the
 * configured cutoff. It then deletes each of those files that exists. SetupDefaultSettings
 * switches the saved settings to twelve months when removal is off or set to SimpanSemuaFoto, and
 * then replaces the daily scheduled task.
 */
using CymeNo.Helper;
using CymeNo.SettingAbsensi.Helper;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace CymeNo.SettingAbsensi
{
    class DeletePhotos
    {
        private readonly ILogger _logger;

        public DeletePhotos()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();
        }

        public void Run()
        {
            try
            {
                var dto = new DeletePhotosDto();

                dto = dto.GetFromSetting();

                if (!dto.AutoDeleteActivated)
                {
                    return;
                }

                var repo = new PhotosAbsensiRepository();
                var photoPaths = repo.GetPhotoPaths(dto);

                Delete(photoPaths);
            }
            catch (Exception ex)
            {
                // Failures while loading settings or querying the database are logged and not
                // rethrown.
                _logger.Error(ex);
            }
        }

        private void Delete(IEnumerable<string> paths)
        {

            foreach (var path in paths)
            {
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                catch (Exception ex)
                {
                    // Each file is handled on its own, so one file that cannot be deleted does not
                    // stop the rest.
                    _logger.Error(ex);
                }
            }
        }

        public bool SetupDefaultSettings()
        {
            var dto = new DeletePhotosDto();

            dto = dto.GetFromSetting();

            // Settings that are already active with an interval other than SimpanSemuaFoto are
            // left untouched and reported as success.
            if (!dto.AutoDeleteActivated || dto.DeleteInterval == DeleteInterval.SimpanSemuaFoto)
            {
                dto.AutoDeleteActivated = true;
                dto.DeleteInterval = DeleteInterval.Bulan;
                dto.DeleteAfter = 12;

                // Saving happens outside the try below, so a failure to write the settings file
                // reaches the caller.
                dto.SaveSettings();

                try
                {
                    _logger?.Info("Create Task for auto delete photos with default settings.");
                    SettingAbsensi.Helper.ProcessHelper.DeleteTask("CymeNo.SettingAbsensi.exe");
                    // The task starts from the current moment and runs daily; the DeleteTime that
                    // was loaded stays in the file but is not used for this schedule.
                    SettingAbsensi.Helper.ProcessHelper.CreateTaskForDailyRun("CymeNo.SettingAbsensi.exe", DateTime.Now);
                    _logger?.Info("Success create Task for default settings.");
                    return true;
                }
                catch (Exception ex)
                {
                    _logger?.Error(ex);
                    return false;
                }
            }

            return true;
        }
    }
}
