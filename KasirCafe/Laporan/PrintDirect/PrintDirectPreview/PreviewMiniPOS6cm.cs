/*
 * Shows a maximized print preview of a 6 cm receipt for one transaction number, and swaps the
 * preview's first toolbar button for one that prints through PrintOptionHelper. PrintPreview
 * stores the number and print mode in static fields, then counts the rows the receipt query
 * returns and uses that count to size a custom page before opening the dialog. While the dialog is
 * shown it raises PrintPage, which rebuilds the receipt text at 36 columns, and the replacement
 * button reads the same static fields. All state is static, so a later call overwrites what an
 * earlier preview reads.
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
using System.Windows.Forms;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewMiniPOS6cm
    {
        /// <summary>
        /// Set at the start of PrintPreview and read by panggildatabase, PrintPage and the print
        /// button; the values stay after the dialog closes.
        /// </summary>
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
        private static PrintDocument printDoc;
        private static EnumPrintNota _printNota = EnumPrintNota.PrintNota;

        public static void PrintPreview(string NoBukti, EnumPrintNota printNota)
        {
            try
            {
                _NoBukti = NoBukti;
                _printNota = printNota;

                // Each row of the receipt query adds 40 to the page height. With 5 rows this is
                // 200, which gives a 290 by 480 page in hundredths of an inch.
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
                // The new button takes the place of the first item on the dialog's toolbar, so
                // clicking it runs printPreview_PrintClick instead of the dialog's own print.
                printButton.Click += new EventHandler(printPreview_PrintClick);
                ((System.Windows.Forms.ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);

                ((System.Windows.Forms.ToolStrip)printPreview.Controls[1]).Items.Insert(0, printButton);
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.ShowDialog();
                printPreview.Dispose();

            }
            catch (Exception ex)
            {
                // Callers get a plain Exception that holds only the original message.
                throw new Exception(ex.Message);
            }
        }


        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                // Printing is handed off with the stored number and mode, the 6 cm type and a
                // count of 1. Errors show in a message box instead of leaving the click event.
                PrintOptionHelper.PrintMiniPOS(_printNota, EnumPrintTipeNota.Nota6cm, _NoBukti, 1);

            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        

        /// <summary>
        /// Runs the receipt query on the shared connection, which ExecuteReader needs to be already
        /// open, loads every row into a DataTable and returns the count. No rows gives 0, which
        /// leaves the 280 base height.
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

            // The whole receipt is one string drawn at x 4, y 0, whatever the variable names
            // suggest. HasMorePages is never set, so the text must fit the single page sized in
            // PrintPreview.
            e.Graphics.DrawString(StringBuilderHelper.CreateNota6cm(_NoBukti, _printNota, 36).ToString(), FontFooter, Brushes.Black, PageWidth, LinesPerPage, new StringFormat());
        }

    }
}
