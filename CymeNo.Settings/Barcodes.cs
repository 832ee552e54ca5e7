/*
 * Wraps the barcode printing settings of Helper.SettingsBarcodes.Default behind static getters and
 * a single Save entry point that updates one value and persists it. Values that were never set
 * come from the defaults on SettingsBarcodes: UkuranX 130, UkuranY 69, MarginAtas 2, MarginKiri 0
 * and TampilkanHarga true.
 */
using System;

namespace CymeNo.Settings
{
    public class Barcodes
    {
        public static string DefaultPrinterName { get { return Helper.SettingsBarcodes.Default.DefaultPrinterName; } }
        public static string TipePrinterBarcode { get { return Helper.SettingsBarcodes.Default.TipePrinterBarcode; } }
        /// <summary>
        /// This is kept as a string with default "1", so callers that need a column count must
        /// parse it themselves.
        /// </summary>
        public static string JmlKolom { get { return Helper.SettingsBarcodes.Default.JmlKolom; } }
        public static decimal UkuranX { get { return Helper.SettingsBarcodes.Default.UkuranX; } }
        public static decimal UkuranY { get { return Helper.SettingsBarcodes.Default.UkuranY; } }
        public static decimal MarginAtas { get { return Helper.SettingsBarcodes.Default.MarginAtas; } }
        public static decimal MarginKiri { get { return Helper.SettingsBarcodes.Default.MarginKiri; } }
        public static bool TampilkanHarga { get { return Helper.SettingsBarcodes.Default.TampilkanHarga; } }
        /// <summary>
        /// Each case casts Value by unboxing, so the four size and margin cases need a boxed
        /// decimal: passing 2 as an int throws InvalidCastException rather than converting. A null
        /// Value stores null for the string cases and throws for the decimal and bool cases. After
        /// the assignment, Save() writes the instance's current values.
        /// </summary>
        public static void Save(EnumSave save, Object Value)
        {
            switch (save)
            {
                case EnumSave.DefaultPrinterName: Helper.SettingsBarcodes.Default.DefaultPrinterName = (string)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.TipePrinterBarcode: Helper.SettingsBarcodes.Default.TipePrinterBarcode = (string)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.JmlKolom: Helper.SettingsBarcodes.Default.JmlKolom = (string)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.UkuranX: Helper.SettingsBarcodes.Default.UkuranX = (decimal)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.UkuranY: Helper.SettingsBarcodes.Default.UkuranY = (decimal)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.MarginAtas: Helper.SettingsBarcodes.Default.MarginAtas = (decimal)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.MarginKiri: Helper.SettingsBarcodes.Default.MarginKiri = (decimal)Value; Helper.SettingsBarcodes.Default.Save(); break;
                case EnumSave.TampilkanHarga: Helper.SettingsBarcodes.Default.TampilkanHarga = (bool)Value; Helper.SettingsBarcodes.Default.Save(); break;
            }

        }
    }
}
