/*
 * Converts text to lowercase hexadecimal, two digits per character, and back.
 */
using System;
using System.Windows.Forms;
namespace CymeNo.Helper
{
    public class RexConverterHelper
    {
        public static string ConvertStringToHex(String asciiString)
        {
            string hex = "";
            foreach (char c in asciiString)
            {
                int tmp = c;
                // Writes each char's UTF-16 value, so 'A' gives '41'. Values above 0xFF give more
                // than two digits, which ConvertHexToString cannot split back.
                hex += String.Format("{0:x2}", System.Convert.ToUInt32(tmp.ToString()));
            }
            return hex;
        }

        public static string ConvertHexToString(String HexValue)
        {
            string StrValue = "";
            while (HexValue.Length > 0)
            {
                StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                // Input length must be even, because an odd trailing digit makes Substring throw
                // ArgumentOutOfRangeException.
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return StrValue;
        }
    }
}
