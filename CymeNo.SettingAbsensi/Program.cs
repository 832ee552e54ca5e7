/*
 * Entry point that picks a mode from the first command-line argument, compared without regard to
 * case. No argument opens the Settings form, autodelete runs DeletePhotos.Run as the scheduled
 * task does, and setupdefaultsettings writes the default removal settings. Any other argument does
 * nothing.
 */
using CymeNo.SettingAbsensi;
using NLog;
using System;
using System.Windows.Forms;


namespace CymeNo.SettingAbsensi
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The null logger keeps the logging calls below working if NLog setup fails; the
            // failure itself is swallowed.
            ILogger logger = NLog.LogManager.CreateNullLogger();
            try
            {
                // This name produces the log file log/CymeNo.SettingAbsensi.json.
                CymeNo.Helper.Logger.ConfigureNLogConfig("CymeNo.SettingAbsensi");
                logger = NLog.LogManager.GetCurrentClassLogger();
            }
            catch (Exception) { }

            if (args.Length == 0)
            {
                logger.Info("Run form settings.");
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Settings());
            }
            else if (args[0].Equals("autodelete", StringComparison.OrdinalIgnoreCase))
            {
                logger.Info("Auto delete started.");
                var delete = new DeletePhotos();
                delete.Run();
                logger.Info("Auto delete finished.");
            }
            else if (args[0].Equals("setupdefaultsettings", StringComparison.OrdinalIgnoreCase))
            {
                logger.Info("Create default settings..");
                var delete = new DeletePhotos();
                var result = delete.SetupDefaultSettings();
                logger.Info($"Status create default settings: {result}");
            }
        }
    }
}
