/*
 * Holds the general start-up, paging and automatic backup settings of Helper.SettingsUmum.Default
 * behind static getters, with Save changing one of them per call. Save unboxes Value to the
 * property's type, assigns it and persists the instance immediately, so each call is a separate
 * write.
 */
using System;

namespace CymeNo.Settings
{
    public class Umum
    {
        public static bool StartUPAbsenMasuk { get { return Helper.SettingsUmum.Default.StartUPAbsenMasuk; } }
        public static bool StartUPAbsenKeluar { get { return Helper.SettingsUmum.Default.StartUPAbsenKeluar; } }
        public static bool StartUPDataAbsen { get { return Helper.SettingsUmum.Default.StartUPDataAbsen; } }
        public static bool StartUPKomisiPegawai { get { return Helper.SettingsUmum.Default.StartUPKomisiPegawai; } }
        public static string BackgroundApp { get { return Helper.SettingsUmum.Default.BackgroundApp; } }
        public static int JumlahDataBarangPerPage { get { return Helper.SettingsUmum.Default.JumlahDataBarangPerPage; } }
        /// <summary>
        /// This is returned as a string, not a DateTime, so callers must parse it in whatever
        /// format Save was given.
        /// </summary>
        public static string StartDateBackupOtomatis { get { return Helper.SettingsUmum.Default.StartDateBackupOtomatis; } }
        public static string FolderSimpan { get { return Helper.SettingsUmum.Default.FolderSimpan; } }
        public static bool AktikkanOtomatisBackupDB { get { return Helper.SettingsUmum.Default.AktikkanOtomatisBackupDB; } }
        /// <summary>
        /// The bool cases need a boxed bool and JumlahDataBarangPerPage needs a boxed int; a null
        /// Value throws for those, while the string cases store null. An EnumSave member that
        /// belongs to another settings class matches no case and is ignored without saving.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.StartUPAbsenMasuk: Helper.SettingsUmum.Default.StartUPAbsenMasuk = (bool)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.StartUPAbsenKeluar: Helper.SettingsUmum.Default.StartUPAbsenKeluar = (bool)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.StartUPDataAbsen: Helper.SettingsUmum.Default.StartUPDataAbsen = (bool)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.StartUPKomisiPegawai: Helper.SettingsUmum.Default.StartUPKomisiPegawai = (bool)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.BackgroundApp: Helper.SettingsUmum.Default.BackgroundApp = (string)Value; Helper.SettingsUmum.Default.Save(); break;
                // There is no range check here, so a page size of 0 or a negative number is stored
                // as given.
                case EnumSave.JumlahDataBarangPerPage: Helper.SettingsUmum.Default.JumlahDataBarangPerPage = (int)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.StartDateBackupOtomatis: Helper.SettingsUmum.Default.StartDateBackupOtomatis = (string)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.FolderSimpan: Helper.SettingsUmum.Default.FolderSimpan = (string)Value; Helper.SettingsUmum.Default.Save(); break;
                case EnumSave.AktikkanOtomatisBackupDB: Helper.SettingsUmum.Default.AktikkanOtomatisBackupDB = (bool)Value; Helper.SettingsUmum.Default.Save(); break;
            }
        }
    }
}
