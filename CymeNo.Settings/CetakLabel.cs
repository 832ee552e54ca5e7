/*
 * Reads and stores the label width and height, with defaults 250 and 121, kept in
 * Helper.SettingsCetakLabel.Default.
 */
using System;

namespace CymeNo.Settings
{
    public class CetakLabel
    {
        public static int LebarLabel { get { return Helper.SettingsCetakLabel.Default.LebarLabel; } }
        public static int TinggiLabel { get { return Helper.SettingsCetakLabel.Default.TinggiLabel; } }
        /// <summary>
        /// Value must be a boxed int. Each matched case persists at once, and any other EnumSave
        /// member does nothing.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.LebarLabel: Helper.SettingsCetakLabel.Default.LebarLabel = (int)Value; Helper.SettingsCetakLabel.Default.Save(); break;
                case EnumSave.TinggiLabel: Helper.SettingsCetakLabel.Default.TinggiLabel = (int)Value; Helper.SettingsCetakLabel.Default.Save(); break;
            }

        }
    }
}
