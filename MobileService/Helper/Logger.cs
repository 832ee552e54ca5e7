/*
 * Appends timestamped, tab-separated event lines to one log file under Utils.BASE_PATH. The file
 * starts over when it is missing or grows past the size limit.
 */
using System;
using System.IO;

namespace MobileService.Helper
{
    public static class Logger
    {
        internal static string BASE_LOG_FOLDER_MOBILE_SERVICE => Path.Combine(Utils.BASE_PATH, "log_mobile_service.txt");

        public static void log(string events, string message)
        {
            FileInfo fileInfo = new FileInfo(BASE_LOG_FOLDER_MOBILE_SERVICE);

            if (!fileInfo.Exists || fileInfo.Length / Utils.SIZE_IN_MB > 2)
            {
                // The empty block only creates or truncates the file before the append below.
                using (StreamWriter log = File.CreateText(BASE_LOG_FOLDER_MOBILE_SERVICE))
                {
                }
            }

            using (StreamWriter log = File.AppendText(BASE_LOG_FOLDER_MOBILE_SERVICE))
            {
                log.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{events}\t{message}");
            }
        }
    }

}
