/*
 * Exposes the application's connection, backup and logo settings as static read-only properties
 * over the shared Helper.SettingApp.Default instance, and writes them back one at a time through
 * Save. Each getter reads the live value, so a change made by Save shows on the next read. Values
 * that were never set come from the defaults declared on SettingApp, for example StatusAppServer
 * true, BackupDatabaseOtomatis false and JamBackupDatabase 16:00:00.
 */
using System;

namespace CymeNo.Settings
{
    public class App
    {
        public static string IPAddress { get { return Helper.SettingApp.Default.IPAddress; } }
        public static string AlamatDatabase { get { return Helper.SettingApp.Default.AlamatDatabase; } }
        public static bool StatusAppServer { get { return Helper.SettingApp.Default.StatusAppServer; } }
        public static bool BackupDatabaseOtomatis { get { return Helper.SettingApp.Default.BackupDatabaseOtomatis; } }
        public static TimeSpan JamBackupDatabase { get { return Helper.SettingApp.Default.JamBackupDatabase; } }
        public static string AlamatBackupDatabaseOtomatis { get { return Helper.SettingApp.Default.AlamatBackupDatabaseOtomatis; } }
        public static string Logo { get { return Helper.SettingApp.Default.Logo; } }
        /// <summary>
        /// Sets the one setting chosen by save, then persists the SettingApp instance. Value must
        /// be a boxed object of exactly the property's type, such as a TimeSpan for
        /// JamBackupDatabase, or the unboxing cast throws InvalidCastException. An EnumSave member
        /// with no case here changes nothing and saves nothing.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.IPAddress: Helper.SettingApp.Default.IPAddress = (string)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.AlamatDatabase: Helper.SettingApp.Default.AlamatDatabase = (string)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.StatusAppServer: Helper.SettingApp.Default.StatusAppServer = (bool)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.BackupDatabaseOtomatis: Helper.SettingApp.Default.BackupDatabaseOtomatis = (bool)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.JamBackupDatabase: Helper.SettingApp.Default.JamBackupDatabase = (TimeSpan)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.AlamatBackupDatabaseOtomatis: Helper.SettingApp.Default.AlamatBackupDatabaseOtomatis = (string)Value; Helper.SettingApp.Default.Save(); break;
                case EnumSave.Logo: Helper.SettingApp.Default.Logo = (string)Value; Helper.SettingApp.Default.Save(); break;
            }

        }
    }
}
