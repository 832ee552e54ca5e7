/*
 * Formats display text with a title-caser and a phrase describing a quantity range.
 */
using System;
using System.Threading;
using System.Globalization;

namespace CymeNo.Helper
{
    public class TextHelper
    {
        /// <summary>
        /// Captured once, from the thread that first uses TextHelper; later culture changes don't
        /// reach ToTitleCase.
        /// </summary>
        private static CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        private static TextInfo textInfo = cultureInfo.TextInfo;

        public static string ToTitleCase(object Text)
        {

            return textInfo.ToTitleCase(Text.ToString());
        }

        /// <summary>
        /// "-1" as NilaiAkhir yields "-"; otherwise the phrase ends with a trailing space.
        /// </summary>
        public static String KeteranganJumlahJual(String NilaiAwal, String NilaiAkhir)
        {
            if (NilaiAkhir == "-1")
                return "-";
            else
                return string.Format("Jumlah antara {0} sampai {1} ", NilaiAwal, NilaiAkhir);
        }
    }
}
