/*
 * Converts text to a string of hex digits and back, writing two hex digits for each character.
 */
using System;

namespace KasirCafe.Helper
{
    public class RexConverterHelper
    {
        public static string ConvertStringToHex(String asciiString)
        {
            string hex = "";
            foreach (char c in asciiString)
            {
                int tmp = c;
                // x2 pads to at least two lowercase digits, e.g. "Ab" gives "4162"; characters
                // above 0xFF give more than two digits and do not convert back correctly.
                hex += String.Format("{0:x2}", (uint)System.Convert.ToUInt32(tmp.ToString()));
            }
            return hex;
        }


        public static string ConvertHexToString(String HexValue)
        {
            string ascii = "";
            while (HexValue.Length > 0)
            {
                // Reads two hex digits on each pass, so an input of odd length makes Substring
                // throw when only one digit is left.
                ascii += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();        
                HexValue=HexValue.Substring(2, HexValue.Length - 2);
            }
            return ascii;
        }
    }
}
