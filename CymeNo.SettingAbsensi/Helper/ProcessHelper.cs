/*
 * Manages a Windows Task Scheduler task in the root folder, named after the executable without its
 * .exe suffix, for example CymeNo.SettingAbsensi. CreateTaskForDailyRun registers a daily trigger
 * that starts the executable from the application base directory with the argument autodelete.
 * DeleteTask removes that task if it exists.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;

namespace CymeNo.SettingAbsensi.Helper
{
    public class ProcessHelper
    {
        public static void DeleteTask(string appName)
        {
            appName = appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                     ? appName.Replace(".exe", "")
                     : appName;

            using (TaskService ts = new TaskService())
            {
                // A missing task is skipped, so deleting twice does no harm.
                var existTask = ts.GetTask(appName);
                if (existTask != null)
                {
                    ts.RootFolder.DeleteTask(appName, true);
                }
            }
        }

        public static void CreateTaskForDailyRun(string appName, DateTime? time = null)
        {
            appName = appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                    ? appName.Replace(".exe", "")
                    : appName;

            var exeFile = $"{appName}.exe";

            using (TaskService ts = new TaskService())
            {
                var taskDef = ts.NewTask();
                taskDef.RegistrationInfo.Description = "Daily task scheduler";

                var trigger = new DailyTrigger(1);
                // This value sets both the first run date and the daily time of day; with no value
                // the task starts now.
                trigger.StartBoundary = time ?? DateTime.Now;
                trigger.DaysInterval = 1; //every 1 day(s)
                taskDef.Triggers.Add(trigger);

                taskDef.Actions.Add(new ExecAction(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeFile), "autodelete"));

                ts.RootFolder.RegisterTaskDefinition(appName, taskDef);
            }
        }
    }
}
