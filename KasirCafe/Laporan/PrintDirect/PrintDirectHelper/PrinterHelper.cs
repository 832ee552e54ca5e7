using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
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
            return SendBytesToPrinter(printerName, Encoding.GetEncoding(437).GetBytes(text));
        }

        private static bool SendBytesToPrinter(string printerName, byte[] bytes)
        {
            var p = Process.Start(new ProcessStartInfo("lp", "-d \"" + printerName + "\" -o raw")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
            p.StandardInput.Close();
            p.WaitForExit();
            return p.ExitCode == 0;
        }

        /// <summary>
        /// Sends the logo (MainProgram.TempLogoPerusahaan, written at start from logocafe.json)
        /// centred as an ESC/POS raster image, GS v 0 m xL xH yL yH then one bit a dot (1 black,
        /// rows padded to whole bytes), and the text after it, aligned left again. Without a logo the text alone is
        /// printed. The third argument, false at every call, is not read.
        /// </summary>
        public static bool SendStringAndLogoToPrinter(string printerName, string text, bool cetakLogo)
        {
            var bytes = new List<byte>();
            if (LogoHelper.IsLogoExists())
                using (var logo = new Bitmap(MainProgram.TempLogoPerusahaan))
                {
                    int lebar = (logo.Width + 7) / 8;
                    bytes.AddRange(new byte[] { 0x1B, (byte)'a', 1, 0x1D, (byte)'v', (byte)'0', 0, (byte)(lebar % 256), (byte)(lebar / 256), (byte)(logo.Height % 256), (byte)(logo.Height / 256) });
                    for (int y = 0; y < logo.Height; y++)
                        for (int x = 0; x < lebar * 8; x++)
                        {
                            if (x % 8 == 0) bytes.Add(0);
                            if (x < logo.Width && logo.GetPixel(x, y).GetBrightness() < 0.5f)
                                bytes[bytes.Count - 1] |= (byte)(0x80 >> (x % 8));
                        }
                    bytes.AddRange(new byte[] { 0x1B, (byte)'a', 0 });
                }
            bytes.AddRange(Encoding.GetEncoding(437).GetBytes(text));
            return SendBytesToPrinter(printerName, bytes.ToArray());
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
