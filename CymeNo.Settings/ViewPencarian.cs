/*
 * Keeps the search-view flags and one display count in Helper.SettingsViewPencarian.Default. Each
 * getter reads the current value, and Save changes and persists one of them.
 */
using System;

namespace CymeNo.Settings
{
    public class ViewPencarian
    {
        public static bool DataPasien { get { return Helper.SettingsViewPencarian.Default.DataPasien; } }
        public static bool DataBarang { get { return Helper.SettingsViewPencarian.Default.DataBarang; } }
        public static bool DataPelanggan { get { return Helper.SettingsViewPencarian.Default.DataPelanggan; } }

        /// <summary>
        /// This is the only value here that is not a flag. It is an int, so its Save case needs a
        /// boxed int rather than a bool.
        /// </summary>
        public static int TampilDataPasien { get { return Helper.SettingsViewPencarian.Default.TampilDataPasien; } }
        public static bool DataPembelian { get { return Helper.SettingsViewPencarian.Default.DataPembelian; } }
        public static bool DataPenjualan { get { return Helper.SettingsViewPencarian.Default.DataPenjualan; } }
        /// <summary>
        /// Each matched case assigns and then saves, so a failed cast throws before either step and
        /// leaves the value and the persisted settings unchanged. Unmatched EnumSave members are
        /// ignored. A null Value throws for every case here, because each one unboxes to bool or
        /// int.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.DataPasien: Helper.SettingsViewPencarian.Default.DataPasien = (bool)Value; Helper.SettingsViewPencarian.Default.Save(); break;
                case EnumSave.DataBarang: Helper.SettingsViewPencarian.Default.DataBarang = (bool)Value; Helper.SettingsViewPencarian.Default.Save(); break;
                case EnumSave.DataPelanggan: Helper.SettingsViewPencarian.Default.DataPelanggan = (bool)Value; Helper.SettingsViewPencarian.Default.Save(); break;
                case EnumSave.TampilDataPasien: Helper.SettingsViewPencarian.Default.TampilDataPasien = (int)Value; Helper.SettingsViewPencarian.Default.Save(); break;
                case EnumSave.DataPembelian: Helper.SettingsViewPencarian.Default.DataPembelian = (bool)Value; Helper.SettingsViewPencarian.Default.Save(); break;
                case EnumSave.DataPenjualan: Helper.SettingsViewPencarian.Default.DataPenjualan = (bool)Value; Helper.SettingsViewPencarian.Default.Save(); break;
            }
        }
    }
}
