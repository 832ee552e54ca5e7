/*
 * Builds the full kitchen order slip text for one sale number through StringBuilderHelper, adds a
 * paper-cut command when the auto-cutter setting is on, and sends the text as one raw string to
 * the given printer. Any exception inside Cetak is caught and shown through MsgHelper.MsgError, so
 * callers never receive it.
 */
using CymeNo.Settings;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Printing;
using CymeNo.Helper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    //NOTE: Print all nota, tidak melihat data order makan bawa pulang atau di tempat, print kesemuanya
    public class MiniPOS6cmOrderDapurAll : IMiniPOS6cmOrderDapur
    {
        public void Cetak(string NoBukti,
                        int? NoUrutPesananBaru,
                        int IDGroupPrinter,
                        EnumPrintNota printNota,
                        int jumlahKarakter,
                        string printerName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb = StringBuilderHelper.CreateNota6cmOrderDapurAll(NoBukti, NoUrutPesananBaru, printNota, jumlahKarakter);

                // When the builder returns null, nothing is sent and no message is shown.
                if (sb != null)
                {
                    // The cut command is appended after all slip text, so it is the last thing in
                    // the data sent to the printer.
                    if (Penjualan.AutoCutter)
                        sb.Append(ESCCommand.CutPaper());

                    RawPrinter.SendStringToPrinter(printerName, sb.ToString());
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError("Cetak Printer MiniPOS6cmOrderDapur ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }
    }
}
