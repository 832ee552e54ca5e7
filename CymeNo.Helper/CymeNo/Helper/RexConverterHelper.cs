using System;

namespace CymeNo.Helper
{
    public class RexConverterHelper
    {

        public static string ConvertStringToHex(string asciiString)
        {
            string hex = "";

            //convert the characters to their Hex equivalent
            foreach (char c in asciiString)
            {
                int tmp = (int)c;
                hex = hex + string.Format("{0:x2}", Convert.ToUInt32(tmp.ToString()));
            }

            return hex;

        }

        public static string ConvertHexToString(string HexValue)
        {
            string StrValue = "";

            //run through the whole string converting all hex
            //characters to bytes to chars
            while (HexValue.Length > 0)
            {

                StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();

                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }


            return StrValue;
        }
    }
}
