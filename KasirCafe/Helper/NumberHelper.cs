/*
 * Formats numbers as text with thousands separators and removes the separators again, using the
 * current culture's number format. The string overloads parse with double.Parse, so non-numeric
 * text throws.
 */
using System;

namespace KasirCafe.Helper
{
    public class NumberHelper
    {
        #region Thousand Separator Helper
        public static string Separator(string Nilai)
        {
            string sep = "0";
            // The #,##0 pattern groups thousands and rounds away the fraction, e.g. "1234567.6"
            // becomes "1,234,568" where the culture groups with commas.
            sep = string.Format("{0:#,##0}", double.Parse(Nilai.ToString()));
            return sep;
        }

        public static string Separator(double Nilai)
        {
            string sep = "0";
            sep = string.Format("{0:###,#0}", Nilai);
            return sep;
        }

        public static string Separator(decimal Nilai)
        {
            string sep = "0";
            sep = string.Format("{0:###,#0}", Nilai);
            return sep;
        }


        public static string RemoveSeparator(string Nilai)
        {
            // double.Parse accepts group separators by default, so "1,234,567" returns "1234567".
            return double.Parse(Nilai).ToString();
        }

        public static string RemoveSeparator(Object Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

        public static string RemoveSeparator(decimal Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

        public static string RemoveSeparator(double Nilai)
        {
            return double.Parse(Nilai.ToString()).ToString();
        }

        #endregion
    }
}
