/*
 * Builds a 6 cm order slip as text through StringBuilderHelper and sends it raw to the named
 * printer, adding a paper-cut command when Penjualan.AutoCutter is set.
 */
namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    using System;
    using System.Text;
    using KasirCafe.Helper;
    using KasirCafe.Laporan.PrintDirect.InterfaceNota;
    using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
    using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
    using CymeNo.Settings;

    public class MiniPOS6cmOrderDapur : IMiniPOS6cmOrderDapur
    {
        public void Cetak(string NoBukti, int? NoUrutPesananBaru, int IDGroupPrinter, EnumPrintNota printNota, int jumlahKarakter, string printerName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // The helper's result replaces the empty builder; if it returns null, nothing is
                // printed and no error is shown.
                sb = StringBuilderHelper.CreateNota6cmOrderDapur(NoBukti, NoUrutPesananBaru, IDGroupPrinter, printNota, jumlahKarakter);

                if (sb != null)
                {
                    // The cut command goes after the slip text so the paper is cut only once the
                    // whole slip has printed.
                    if (Penjualan.AutoCutter) sb.Append(ESCCommand.CutPaper());
                    RawPrinter.SendStringToPrinter(printerName, sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user in a message box and not rethrown, so the
                // caller carries on.
                MsgHelper.MsgError("Cetak Printer MiniPOS6cmOrderDapur ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }
    }
}
