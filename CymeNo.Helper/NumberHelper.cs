/*
 * Formats numbers with thousands separators, rounding to whole numbers, and strips the separators
 * again. Every parse and format uses the current culture.
 */
using System;
namespace CymeNo.Helper
{
    public class NumberHelper
    {
        public static string Separator(string Nilai)
        {
            String result = "0";
            // double.Parse reads Nilai in the current culture. Under en-US, '1234567.8' becomes
            // '1,234,568'.
            result = String.Format("{0:#,##0}", double.Parse(Nilai.ToString()));
            return result;
        }

        public static string Separator(double Nilai)
        {
            String result = "0";
            // '###,#0' groups digits like '#,##0' and still prints 0 for zero. Under en-US, 1234.6
            // gives '1,235'.
            result = String.Format("{0:###,#0}", Nilai);
            return result;
        }

        public static string Separator(decimal Nilai)
        {
            string result = "0";
            result = String.Format("{0:###,#0}", Nilai);
            return result;
        }

        public static string RemoveSeparator(string Nilai)
        {
            // double.Parse accepts group separators by default, so '1,234' under en-US returns
            // '1234'.
            return double.Parse(Nilai).ToString();
        }

        public static string RemoveSeparator(object Nilai)
        {
            // A null Nilai throws NullReferenceException from ToString.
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
    }
}
