/*
 * Prints a delivery-note receipt for one receipt number. The constructor stores the printer name
 * and number. Cetak takes the whole note text from StringBuilderHelper, adds a paper cut when the
 * auto-cutter setting is on, and sends the string raw to the printer. Any exception is shown as an
 * error message.
 */
using System;
using System.Text;

using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;

using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using CymeNo.Settings;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    public class MiniPOS8cmSuratJalan : IMiniPOS8cmSuratJalan
    {
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;

        public MiniPOS8cmSuratJalan(string printerName, string NoBukti)
        {
            this._printerName = printerName;
            this._NoBukti = NoBukti;
        }

        public void Cetak(PrintDirectEnums.EnumPrintNota jenisNota, int jumlahKarakter, int lineFeed, bool isCetakCustomer, bool isCetakSales)
        {

            #region Print Direct
            
            try
            {
                StringBuilder notaPrint = new StringBuilder();

                // Replaces the empty builder created above; the note's layout and content come
                // entirely from this helper.
                notaPrint = StringBuilderHelper.CreateNota8cmSuratJalan(_NoBukti, jenisNota, jumlahKarakter);

                if (Penjualan.AutoCutter)
                    notaPrint.Append(ESCCommand.CutPaper());
                RawPrinter.SendStringToPrinter(_printerName, notaPrint.ToString());

            }
            catch (Exception errMsg)
            {
                MsgHelper.MsgError("Cetak Printer MiniPOS8cm ada kesalahan!" + Environment.NewLine + errMsg.Message);
            }

            #endregion
        }
    }
}
