/*
 * Previews a 6 cm kitchen-order ticket for a transaction and sends it as raw text to a named
 * printer from a replacement toolbar button. PrintPreview stores the transaction number, the
 * new-order sequence number, the printer group id, the printer name and the mode in static fields.
 * It then sizes the page from the receipt query's row count and shows the dialog.
 * CreateNota6cmOrderDapur builds the ticket text from those fields for both outputs. The preview
 * lays the text out at 36 columns and the printed ticket at 32. Because the fields are static, a
 * later call replaces everything an open preview reads.
 */
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Properties;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewMiniPOS6cmOrderDapur
    {
        private static string _NoBukti = string.Empty;
        private static string _TglTargetSelesai = "-";
        private static double UangKembali;
        private static string TextUangBayar;
        private static double Dibayar;
        private static string TextKembali;        
        private static double JumlahHemat = 0;
        private static string JenisPelanggan = string.Empty;
        private static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static double TotalHarga = 0;
        private static double Tunai = 0;
        private static double Kredit = 0;
        private static double _JmlItems = 0;
        private static double Biayalain;
        private static double Potongan;
        private static double PPN;
        private static double DpOrder;
        private static DateTime JatuhTempo;
        private static double TotalDiskonRp;
        private static string KodeCustomer = string.Empty;
        private static string _Sales = string.Empty;
        private static string JenisPenjualan;
        /// <summary>
        /// The printer group and the new-order sequence number go only to CreateNota6cmOrderDapur,
        /// both for the preview and for the raw ticket.
        /// </summary>
        private static int _idGroupPrinter = 0;
        private static PrintDocument printDoc;
        private static EnumPrintNota _printNota = EnumPrintNota.PrintNota;
        private static string _printerName = string.Empty;

        private static int _NoUrutPesananBaru;

        public static void PrintPreview(string NoBukti, int NoUrutPesananBaru, int idGroupPrinter, string printerName, EnumPrintNota printNota)
        {
            try
            {
                _printerName = printerName;
                _NoBukti = NoBukti;
                _printNota = printNota;
                _idGroupPrinter = idGroupPrinter;
                _NoUrutPesananBaru = NoUrutPesananBaru;

                // The height query gets only the number and mode, so the page height follows the
                // row count whatever the group or sequence. For example, 4 rows add 160, giving a
                // 290 by 440 page.
                int HeightTransaksi = panggildatabase() * 40;

                printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;
                PaperSize pkCustomSize1 = new PaperSize("NotaSize", 290, 280 + HeightTransaksi);
                printDoc.DefaultPageSettings.PaperSize = pkCustomSize1;
                printDoc.DefaultPageSettings.Landscape = false; //set landscape to false for making it portrait.

                ToolStripButton printButton = new ToolStripButton();

                printButton.Image = Resources.print_20;
                printButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // The new button replaces the first toolbar item, so clicking it runs the raw
                // print below instead of the dialog's own print.
                printButton.Click += new EventHandler(printPreview_PrintClick);
                ((System.Windows.Forms.ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);

                ((System.Windows.Forms.ToolStrip)printPreview.Controls[1]).Items.Insert(0, printButton);
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.ShowDialog();
                printPreview.Dispose();
                // The document is disposed once the dialog closes, yet the static field keeps
                // referring to it until the next call replaces it.
                printDoc.Dispose();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                // The printed ticket is laid out at 32 columns, while PrintPage lays out the
                // preview at 36.
                int charSize = 32;
                string lines = StringPrinter.PrintChar('=', charSize);

                StringBuilder printChar = new StringBuilder();

                printChar.Append(StringBuilderHelper.CreateNota6cmOrderDapur(_NoBukti, _NoUrutPesananBaru, _idGroupPrinter, _printNota, charSize).ToString());

                // Six line feeds and a condensed-off command follow the ticket. Paper is cut only
                // when AutoCutter is on.
                printChar.Append(ESCCommand.LineFeed(6));
                printChar.Append(ESCCommand.FontCondensedOff());
                if (CymeNo.Settings.Penjualan.AutoCutter)
                {
                    printChar.Append(ESCCommand.CutPaper());
                }

                // Sent as one raw string to the named printer; failures are shown in a message
                // box.
                RawPrinter.SendStringToPrinter(_printerName, printChar.ToString());
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        
        /// <summary>
        /// Counts rows of the full StrSQL receipt query rather than one limited to the kitchen
        /// group.
        /// </summary>
        private static int panggildatabase()
        {
            int tinggi = 0;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;

                cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, _printNota);

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    DataTable Items = new DataTable();
                    Items.Load(dr);

                    tinggi = Items.Rows.Count;
                }
            }
            return tinggi;
        }


        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            float PageWidth = 4;
            float LinesPerPage = 0;

            // Drawn as one string at x 4, y 0 on a single page, with nothing setting HasMorePages.
            e.Graphics.DrawString(StringBuilderHelper.CreateNota6cmOrderDapur(_NoBukti, _NoUrutPesananBaru, _idGroupPrinter, _printNota, 36).ToString(), FontFooter, Brushes.Black, PageWidth, LinesPerPage, new StringFormat());
            
        }

    }
}
