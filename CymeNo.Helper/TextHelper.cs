/*
 * Title-cases text with a culture captured once, and builds a range label from two values.
 */
using System.Globalization;
using System.Threading;

namespace CymeNo.Helper
{
    public class TextHelper
    {
        /// <summary>
        /// Captured from whichever thread first touches this class, so later culture changes do not
        /// affect it.
        /// </summary>
        static CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        static TextInfo textInfo = cultureInfo.TextInfo;

        public static string ToTitleCase(object Text)
        {
            // All-uppercase words stay as they are, and a null Text throws.
            return textInfo.ToTitleCase(Text.ToString());
        }

        public static string KeteranganJumlahJual(string NilaiAwal, string NilaiAkhir)
        {
            // A NilaiAkhir of '-1' yields '-'. Otherwise ('5','10') gives 'Jumlah antara 5 sampai
            // 10 ' with a trailing space.
            if (NilaiAkhir == "-1") return "-";
            else
                return string.Format("Jumlah antara {0} sampai {1} ", NilaiAwal, NilaiAkhir);
        }
    }
}
