using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using KasirCafe.Helper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectHelper
{
    /// <summary>
    /// ESC/POS commands for receipt printers, as text to append to a receipt.
    /// </summary>
    public class ESCCommand
    {
        private const string ESC = "\x1B";
        private const string GS = "\x1D";

        public static string InitializePrinter() { return ESC + "@"; }
        public static string LeftText() { return ESC + "a" + "\x00"; }
        public static string CenterText() { return ESC + "a" + "\x01"; }
        public static string FontCondensedOn() { return ESC + "!" + "\x01"; }
        public static string FontCondensedOff() { return ESC + "!" + "\x00"; }
        public static string LineSpacing(int dots) { return ESC + "3" + (char)dots; }
        public static string CutPaper() { return GS + "V" + "\x41" + "\x00"; }
        public static string LineFeed() { return "\n"; }
        public static string LineFeed(int lines) { return new string('\n', Math.Max(lines, 0)); }
    }

    /// <summary>
    /// Pads and cuts receipt columns to a fixed width.
    /// </summary>
    public class StringPrinter
    {
        public static string FixedLength(object value, int length)
        {
            string s = Convert.ToString(value) ?? string.Empty;
            if (length <= 0) return string.Empty;
            return s.Length > length ? s.Substring(0, length) : s.PadRight(length);
        }

        public static string RightAlignment(object value, int length)
        {
            string s = Convert.ToString(value) ?? string.Empty;
            if (length <= 0) return string.Empty;
            return s.Length > length ? s.Substring(0, length) : s.PadLeft(length);
        }

        public static string PrintChar(char c, int count)
        {
            return new string(c, Math.Max(count, 0));
        }
    }

    public class NumberPrinter
    {
        public static string NumberToString(object value)
        {
            return NumberHelper.Separator(Convert.ToDouble(value));
        }
    }

    public class DateTimePrinter
    {
        public static string DateToString(DateTime value, string format) { return value.ToString(format); }
        public static string TimeToStringJamMenit(DateTime value, string format) { return value.ToString(format); }
    }

    public class PengaturanPrinterHelper
    {
        /// <summary>
        /// The receipt footer lines that are set (Footer1 to Footer5).
        /// </summary>
        public static List<string> listOfFooterNota()
        {
            var list = new List<string>();
            foreach (string s in new[] { SettingAppHelper.Footer1, SettingAppHelper.Footer2, SettingAppHelper.Footer3, SettingAppHelper.Footer4, SettingAppHelper.Footer5 })
                if (!string.IsNullOrEmpty(s)) list.Add(s);
            return list;
        }
    }

    /// <summary>
    /// Sends raw text to a named printer queue (CUPS `lp -o raw`).
    /// </summary>
    public class RawPrinter
    {
        public static bool SendStringToPrinter(string printerName, string text)
        {
            var p = Process.Start(new ProcessStartInfo("lp", "-d \"" + printerName + "\" -o raw")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            byte[] bytes = Encoding.GetEncoding(437).GetBytes(text);
            p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
            p.StandardInput.Close();
            p.WaitForExit();
            return p.ExitCode == 0;
        }

        /// <summary>
        /// The logo is not sent: the text alone is printed.
        /// </summary>
        public static bool SendStringAndLogoToPrinter(string printerName, string text, bool cetakLogo)
        {
            return SendStringToPrinter(printerName, text);
        }

        /// <summary>
        /// Sends the ESC/POS drawer kick when open is true.
        /// </summary>
        public static void OpenCashDrawer(string printerName, bool open)
        {
            if (open)
                SendStringToPrinter(printerName, "\x1B" + "p" + "\x00" + "\x19" + "\xFA");
        }
    }
}
