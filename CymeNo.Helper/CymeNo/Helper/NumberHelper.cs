/*
 * Formats numbers with thousands grouping and strips the grouping again, always under the current
 * thread culture, so separators and decimal marks follow that culture.
 */
using System;

namespace CymeNo.Helper
{
    public class NumberHelper
    {

        /// <summary>
        /// Parses, then rounds to a whole number with grouping; under en-US "1234567.8" gives
        /// "1,234,568", and unparsable text throws FormatException.
        /// </summary>
        public static String Separator(String Nilai)
        {
            String result = "0";

            result = string.Format("{0:#,##0}", double.Parse(Nilai.ToString()));
            return result;
        }

        public static String Separator(double Nilai)
        {
            String result = "0";
            // "###,#0" also groups and keeps at least one digit, so 0 gives "0" and 1234.6 gives
            // "1,235" under en-US.
            result = string.Format("{0:###,#0}", Nilai);
            return result;
        }

        public static String Separator(decimal Nilai)
        {
            String result = "0";
            result = string.Format("{0:###,#0}", Nilai);
            return result;

        }
        public static String RemoveSeparator(String Nilai)
        {
            // double.Parse accepts group separators by default, so "1,234,568" becomes "1234568"
            // under en-US.
            return double.Parse(Nilai).ToString();
        }

        public static String RemoveSeparator(object Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

        public static String RemoveSeparator(decimal Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

        public static String RemoveSeparator(double Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

    }
}
