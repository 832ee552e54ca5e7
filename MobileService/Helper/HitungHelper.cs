/*
 * Rupiah arithmetic helpers on doubles, each rounding its result with Math.Round, which by default
 * sends exact halves to the nearest even number. The discount methods apply a percentage to an
 * amount, and DiskonPersen works the other way, turning a rupiah discount back into a percentage.
 * The rest round plain sums, differences, products and quotients, and one counts minutes between
 * two dates.
 */
using System;

namespace MobileService.Helper
{
    public class HitungHelper
    {
        ///<summary>Menghitung Rupiah Setelah Diskon (-)</summary>
        /// <param name="Persen">Persen diperoleh dari HitungDiskonPersen</param>
        /// <param name="Rupiah">Rupiah yang di potong diskon persennya</param>
        public static double DiskonRupiahMin(double Persen, double Rupiah)
        {
            double result = 0;
            if (Persen == 0) return Rupiah;
            // The discount is rounded before subtracting: Persen 50 on Rupiah 5 gives 2.5, which
            // rounds to 2, so the result is 3.
            double HasilHitungDiskon = System.Math.Round(Rupiah * (Persen / 100), 0);
            result = Rupiah - HasilHitungDiskon;
            return result;
        }

        ///<summary>Menghitung nilai diskon dalam rupiah</summary>
        ///<param name="Persen">Persen diperoleh dari HitungDiskonPersen</param>
        ///<param name="Rupiah">Rupiah yang di potong diskon persennya</param>
        public static double DiskonRupiahFull(double Persen, double Rupiah)
        {
            double result = 0;
            // Unlike DiskonRupiahMin, a zero percent returns 0 here, since only the discount
            // amount is returned.
            if (Persen == 0) return result;
            double HasilHitungDiskon = System.Math.Round(Rupiah * (Persen / 100), 0);
            result = HasilHitungDiskon;
            return result;
        }

        ///<summary>Menghitung Rupiah Setelah Diskon(+)</summary>
        ///<param name="Persen">Persen diperoleh dari HitungDiskonPersen</param>
        ///<param name="Rupiah">Rupiah yang di potong diskon persennya</param>
        public static double DiskonRupiahPlus(double Persen, double Rupiah)
        {
            double result = 0;
            if (Persen == 0) return Rupiah;
            double HasilHitungDiskon = System.Math.Round(Rupiah * (Persen / 100), 0);
            // Persen 25 on Rupiah 10000 adds 2500, giving 12500.
            result = Rupiah + HasilHitungDiskon;
            return result;
        }

        ///<summary>Menghitung Diskon Dalam Persen</summary>
        ///<param name="DiskonRp">rupiah diskon diperoleh dari HitungPotonganRupiah</param>
        ///<param name="Harga">rupiah diskon diperoleh dari HitungPotonganRupiah</param>
        public static double DiskonPersen(double DiskonRp, double Harga, int DecimalPlace = 2)
        {
            double result = 0;
            // A zero or negative DiskonRp returns 0, and a zero Harga with a positive DiskonRp
            // gives infinity. Example: 1000 of 3000 gives 33.33 with the default two places.
            if (DiskonRp == 0 || DiskonRp < 0) return result;
            double HasilHitung = System.Math.Round(DiskonRp / Harga * 100, DecimalPlace);
            result = HasilHitung;
            return result;
        }

        public static double Pembagian(double Value1, double Value2)
        {
            double result = 0;
            // A zero divisor returns 0 instead of infinity or NaN. Otherwise 7 / 2 = 3.5 rounds to
            // 4, while 5 / 2 = 2.5 rounds to 2.
            if (Value2 == 0) return result;
            double HasilHitung = System.Math.Round(Value1 / Value2, 0);
            result = HasilHitung;
            return result;
        }

        public static double Perkalian(double Value1, double Value2)
        {
            double result = 0;
            if (Value2 == 0) return result;
            double HasilHitung = System.Math.Round(Value1 * Value2, 0);
            result = HasilHitung;
            return result;
        }

        public static double Penjumlahan(double Value1, double Value2)
        {
            double result = 0;
            double HasilHitung = System.Math.Round(Value1 + Value2, 0);
            result = HasilHitung;
            return result;
        }

        public static double Pengurangan(double Value1, double Value2)
        {
            double result = 0;
            double HasilHitung = System.Math.Round(Value1 - Value2, 0);
            result = HasilHitung;
            return result;
        }

        public static Int64 HitungSelisihMenit(DateTime Nilai1, DateTime Nilai2)
        {
            Int64 result = 0;
            // The count is Nilai2 minus Nilai1, so it is negative when Nilai2 is the earlier time.
            result = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, Nilai1, Nilai2, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            return result;
        }
    }
}
