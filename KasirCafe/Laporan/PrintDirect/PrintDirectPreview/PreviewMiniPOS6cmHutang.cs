/*
 * Previews and prints a 6 cm note whose text comes entirely from
 * StringBuilderHelper.CreateNota6cmHutang. PrintPreview stores the note number, printer name and
 * note kind in static fields and sizes the paper from the row count of StrSQLHutang. It then shows
 * a PrintPreviewDialog whose first toolbar button is replaced. That button sends the same
 * 32-column text, followed by printer control sequences, straight to the named printer through
 * RawPrinter instead of through the PrintDocument.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Properties;
using CymeNo.Settings;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewMiniPOS6cmHutang
    {

        private static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        /// <summary>
        /// The 9-point monospaced face that PrintPage draws with, which keeps the padded columns
        /// aligned.
        /// </summary>
        private static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);

        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static string KodeCustomer = string.Empty;
        private static string _Sales = string.Empty;
        private static string JenisPelanggan = string.Empty;

        private static PrintDocument printDoc = null;
        /// <summary>
        /// Used only by the replacement print button, which writes raw data to this printer.
        /// </summary>
        private static string _printerName = string.Empty;
        private static string _Nomor = string.Empty;
        private static EnumPrintNota _printNota = EnumPrintNota.NotaPenjualan;

        public static void PrintPreview(string Nomor,string printerName, EnumPrintNota printNota)
        {
            try
            {
                // The three fields are set first because panggildatabase, PrintPage and the print
                // button all read them.
                _printerName = printerName;
                _Nomor = Nomor;
                _printNota = printNota;
                // Each row of the query adds 40 hundredths of an inch to the 320 base height of
                // the 260-wide page.
                int Height = panggildatabase() * 40;
                //======
                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                PrintPreviewDialog PPD = new PrintPreviewDialog();
                PPD.Document = printDoc;

                PaperSize paper = new PaperSize("NotaSize", 260, 320+Height);
                printDoc.DefaultPageSettings.PaperSize = paper;
                printDoc.DefaultPageSettings.Landscape = false;
                //---------Tambah Tombol di toolbar printpreview----------
                ToolStripButton tombol = new ToolStripButton();
                tombol.Image = Resources.print_20;
                tombol.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // The replacement button prints through printPreview_PrintClick rather than the
                // dialog's own print action.
                tombol.Click += printPreview_PrintClick;
                //PPD.Controls[1] is toolbar container
                ((ToolStrip)(PPD.Controls[1])).Items.RemoveAt(0);//remove print
                ((ToolStrip)(PPD.Controls[1])).Items.Insert(0, tombol);//insert new print
                PPD.WindowState = FormWindowState.Maximized;
                PPD.ShowDialog();
                PPD.Dispose();
                printDoc.Dispose();

            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as a plain Exception carrying the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        // Custom print action
        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                int fixedLength = 32;//karakter yg terpakai
                string garispemisah = StringPrinter.PrintChar('=', fixedLength);
                var BuildHeaderValnenix = new StringBuilder();
                // The same builder as the preview is used, so the printed text matches what the
                // dialog showed.
                BuildHeaderValnenix.Append(StringBuilderHelper.CreateNota6cmHutang(_Nomor,_printNota, fixedLength).ToString());
                // Six line feeds follow the text before the condensed font is turned off and the
                // optional cut is added.
                BuildHeaderValnenix.Append(ESCCommand.LineFeed(6));
                BuildHeaderValnenix.Append(ESCCommand.FontCondensedOff());
                // A cut command is appended only when the sales setting turns on the auto cutter.
                if (Penjualan.AutoCutter)
                    BuildHeaderValnenix.Append(ESCCommand.CutPaper());
                RawPrinter.SendStringToPrinter(_printerName, BuildHeaderValnenix.ToString());
                //Print ke Printer
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        //=========
        private static int panggildatabase()
        {
         
            // Returns how many rows StrSQLHutang yields for the stored number, loading them into a
            // DataTable only to count them.
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQLHutang(_Nomor);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    DataTable sourceTable = new DataTable();
                    sourceTable.Load(dr);

                    return sourceTable.Rows.Count;
                }
            }

        }

        /// <summary>
        /// Draws the built note at (4, 0) in one call on a single page, so the height set in
        /// PrintPreview must hold all of it.
        /// </summary>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            float startx = 4;//Start From X and Y to LineOne
            float startY = 0;

            var BuildHeaderValnenix = new StringBuilder();
            BuildHeaderValnenix.Append(StringBuilderHelper.CreateNota6cmHutang(_Nomor, _printNota, 32).ToString());
            e.Graphics.DrawString(BuildHeaderValnenix.ToString(), FontFooter, Brushes.Black, startx, startY, new StringFormat());
        }
    }
}
