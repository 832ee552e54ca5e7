/*
 * Groups the sales settings read from Helper.SettingsPenjualan.Default: receipt printing, the
 * customer display and the printer kind. Getters return the live values. Save updates one setting
 * per call and then calls Save() on that same instance, so the change is persisted at once. Most
 * cases unbox Value directly, but the two receipt text counts are parsed from their string form,
 * so they accept either text or a number.
 */
using System;

namespace CymeNo.Settings
{
    public class Penjualan
    {
        #region CetakNota
        public static string PrinterNameCetakNota { get { return Helper.SettingsPenjualan.Default.PrinterNameCetakNota; } }
        public static string TipeNota { get { return Helper.SettingsPenjualan.Default.TipeNota; } }
        public static decimal JmlKarakter { get { return Helper.SettingsPenjualan.Default.JmlKarakter; } }
        public static decimal JmlBarisKosong { get { return Helper.SettingsPenjualan.Default.JmlBarisKosong; } }
        public static bool AutoCutter { get { return Helper.SettingsPenjualan.Default.AutoCutter; } }
        public static bool Cashdrawer { get { return Helper.SettingsPenjualan.Default.Cashdrawer; } }
        public static decimal JmlCetakNota { get { return Helper.SettingsPenjualan.Default.JmlCetakNota; } }
        #endregion
        #region Customer Display
        public static bool CustomerDisplay { get => Helper.SettingsPenjualan.Default.CustomerDisplay; }
        public static string CDPort { get => Helper.SettingsPenjualan.Default.CDPort; }
        public static string CDBaris1 { get => Helper.SettingsPenjualan.Default.CDBaris1; }
        public static string CDBaris2 { get => Helper.SettingsPenjualan.Default.CDBaris2; }
        public static bool CDTampilRupiah { get => Helper.SettingsPenjualan.Default.CDTampilRupiah; }
        public static string CDPosisiText { get => Helper.SettingsPenjualan.Default.CDPosisiText; }
        public static int CDJumlahColumn { get => Helper.SettingsPenjualan.Default.CDJumlahColumn; }
        #endregion
        #region Others
        public static string JenisPrinter { get => Helper.SettingsPenjualan.Default.JenisPrinter; }
        #endregion
        /// <summary>
        /// Cases are grouped by region, customer display first. The order has no effect, since at
        /// most one case matches a given save value.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.CustomerDisplay: Helper.SettingsPenjualan.Default.CustomerDisplay = (bool)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDPort: Helper.SettingsPenjualan.Default.CDPort = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDBaris1: Helper.SettingsPenjualan.Default.CDBaris1 = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDBaris2: Helper.SettingsPenjualan.Default.CDBaris2 = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDTampilRupiah: Helper.SettingsPenjualan.Default.CDTampilRupiah = (bool)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDPosisiText: Helper.SettingsPenjualan.Default.CDPosisiText = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.CDJumlahColumn: Helper.SettingsPenjualan.Default.CDJumlahColumn = (int)Value; Helper.SettingsPenjualan.Default.Save(); break;

                case EnumSave.PrinterNameCetakNota: Helper.SettingsPenjualan.Default.PrinterNameCetakNota = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.TipeNota: Helper.SettingsPenjualan.Default.TipeNota = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;
                // Value.ToString() is used so that either a string or a boxed number works: ""
                // becomes "0" and stores 0, and both "40" and the int 40 store 40m. Decimal.Parse
                // uses the current culture's number format and throws FormatException on
                // non-numeric text, while a null Value throws at ToString(). In both failures the
                // setting is left unchanged and nothing is saved.
                case EnumSave.JmlKarakter: Helper.SettingsPenjualan.Default.JmlKarakter = Decimal.Parse(String.IsNullOrEmpty(Value.ToString()) ? "0" : Value.ToString()); Helper.SettingsPenjualan.Default.Save(); break;
                // This uses the same parsing as JmlKarakter, so an empty entry stores 0 rather
                // than failing.
                case EnumSave.JmlBarisKosong: Helper.SettingsPenjualan.Default.JmlBarisKosong = Decimal.Parse(String.IsNullOrEmpty(Value.ToString()) ? "0" : Value.ToString()); Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.AutoCutter: Helper.SettingsPenjualan.Default.AutoCutter = (bool)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.Cashdrawer: Helper.SettingsPenjualan.Default.Cashdrawer = (bool)Value; Helper.SettingsPenjualan.Default.Save(); break;
                // Unlike the two counts above, this value is unboxed, so it needs a boxed decimal;
                // a string such as "2" throws InvalidCastException.
                case EnumSave.JmlCetakNota: Helper.SettingsPenjualan.Default.JmlCetakNota = (decimal)Value; Helper.SettingsPenjualan.Default.Save(); break;
                case EnumSave.JenisPrinter: Helper.SettingsPenjualan.Default.JenisPrinter = (string)Value; Helper.SettingsPenjualan.Default.Save(); break;

            }

        }
    }
}
