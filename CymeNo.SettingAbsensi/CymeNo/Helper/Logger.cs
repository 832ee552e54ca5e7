/*
 * Configures NLog in code so that every event goes to the console. Events from Debug to Fatal also
 * go to a JSON file in the log folder of the application base directory. EvaluateFileName turns a
 * caller's name into a format string with a {0} slot. That slot is filled with nothing for the
 * live file and with a numbered suffix for archives. Calling ConfigureNLogConfig replaces any
 * configuration NLog already had.
 */
namespace CymeNo.Helper
{
    using NLog.Config;
    using NLog.Targets;

    class Logger
    {
        /// <summary>
        /// Falls back to the default file name "EllevelLogFile.json".
        /// </summary>
        internal static void ConfigureNLogConfig()
        {
            ConfigureNLogConfig(null);
        }

        internal static void ConfigureNLogConfig(string fileName)
        {
            var configuration = new LoggingConfiguration();

            fileName = EvaluateFileName(fileName);

            var fileTarget = new FileTarget("logfile")
            {
                FileName = ("${basedir}/log/" + string.Format(fileName, "")),
                ArchiveFileName = ("${basedir}/log/archives/" + string.Format(fileName, "-{#}")),
                ArchiveAboveSize = 5242880, // 5mb / 5.242.880
                Layout = new NLog.Layouts.JsonLayout
                {
                    Attributes =
                    {
                        // message format
                        new NLog.Layouts.JsonAttribute("time", "${longdate}"),
                        new NLog.Layouts.JsonAttribute("level", "${level}"),
                        new NLog.Layouts.JsonAttribute("logger", "${logger}"),
                        new NLog.Layouts.JsonAttribute("message", "${message}"),
                        new NLog.Layouts.JsonAttribute("exception", "${exception:format=ToString,Data:maxInnerExceptionLevel=10}")
                    }
                },
            };

            configuration.AddTarget("logfile", fileTarget);

            var consoleTarget = new ConsoleTarget("logconsole");
            configuration.AddTarget("logconsole", consoleTarget);

            configuration.AddRuleForAllLevels(consoleTarget, "*");

            // Trace events reach only the console, because this file rule starts at Debug.
            configuration.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, fileTarget, "*");

            NLog.LogManager.Configuration = configuration;
        }

        private static string EvaluateFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = "EllevelLogFile.json";
            }

            // The check ignores case, so "Data.JSON" is cut to "Data" before the placeholder is
            // added.
            if (!fileName.ToUpper().EndsWith(".JSON"))
            {
                fileName += "{0}.json";
            }
            else
            {
                fileName = fileName.Substring(0, (fileName.Length - 5));
                fileName += "{0}.json";
            }

            // Slashes become dashes, so "a/b" gives a file directly in the log folder rather than
            // a subfolder.
            fileName = fileName.Replace("/", "-").Replace("\\", "-");
            return fileName;
        }

    }
}
