/*
 * Shows a preview of a receipt without prices for one transaction number, drawn on screen with
 * GDI+, and prints it as raw text to a receipt printer when the toolbar button is clicked.
 * PrintPreview stores its arguments in static fields, counts the query's rows to size the page,
 * then opens a modal dialog. PrintPage and printPreview_PrintClick read those fields later, so
 * they work only after PrintPreview has set them, and each new call overwrites them. The on-screen
 * text and the printed text both come from StringBuilderHelper.CreateNotaTanpaHarga with the same
 * arguments.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Text;
using System.Data;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewMiniPOS8cmTanpaHarga
    {
        static string _printerName = string.Empty;
        static string _Nomor = string.Empty;
        static int _JumlahKarakter = 32;
        static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static PrintDocument printDoc;
        private static EnumPrintNota _printNota;

        public static void PrintPreview(string Nomor, string printerName, EnumPrintNota printNota, int JumlahKarakter)
        {
            try
            {
                _printerName = printerName;
                _Nomor = Nomor;
                _printNota = printNota;
                _JumlahKarakter = JumlahKarakter;

                int Jumlah = panggildatabase();

                // The row count only sets the page height: each row adds 40 to a base of 320, so 3
                // rows give a page 293 wide and 440 high, in hundredths of an inch.
                int _space = Jumlah * 40;

                printDoc = new PrintDocument(); printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                PrintPreviewDialog MyPrintPreview = new PrintPreviewDialog();

                MyPrintPreview.Document = printDoc;
                PaperSize paperSize = new PaperSize("NotaSize", 293, 320 + _space);
                printDoc.DefaultPageSettings.PaperSize = paperSize;
                printDoc.DefaultPageSettings.Landscape = false;

                // This button replaces the first item of the dialog's toolbar, so clicking it runs
                // printPreview_PrintClick.
                ToolStripButton printSaveButton = new ToolStripButton();
                printSaveButton.Image = Properties.Resources.print_20;
                printSaveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printSaveButton.Click += printPreview_PrintClick;
                ((ToolStrip)MyPrintPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)MyPrintPreview.Controls[1]).Items.Insert(0, printSaveButton);
                ((Form)MyPrintPreview).WindowState = FormWindowState.Maximized;

                // ShowDialog blocks until the preview is closed, and the dialog is disposed right
                // after.
                MyPrintPreview.ShowDialog();
                MyPrintPreview.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as a new Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                string GarisPemisah = StringPrinter.PrintChar('=', _JumlahKarakter);


                StringBuilder sb = new StringBuilder();

                sb.Append(StringBuilderHelper.CreateNotaTanpaHarga(_Nomor, _printNota, _JumlahKarakter).ToString());

                // After the receipt text come six line feeds and condensed font off, plus a paper
                // cut when the AutoCutter setting is on. The whole string then goes to
                // _printerName in one call.
                sb.Append(ESCCommand.LineFeed(6));
                sb.Append(ESCCommand.FontCondensedOff());
                if (CymeNo.Settings.Penjualan.AutoCutter)
                    sb.Append(ESCCommand.CutPaper());

                RawPrinter.SendStringToPrinter(_printerName, sb.ToString());
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box rather than thrown, so the preview stays open.
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Runs the SQLNotaPrint.StrSQL query for _Nomor and _printNota on the shared
        /// MainProgram.Conn and returns only its row count. The connection is neither opened nor
        /// closed here, so it must already be open.
        /// </summary>
        static int panggildatabase()
        {
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = SQLNotaPrint.StrSQL(_Nomor, _printNota);

                using (FbDataReader Rdr = Cm.ExecuteReader())
                {
                    DataTable Dt = new DataTable();
                    Dt.Load(Rdr);
                    return Dt.Rows.Count;
                }
            }
        }

        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 4;
            float yPos = 0;
            // Draws the whole text in one call at x 4 (the value held in linesPerPage), y 0, in
            // monospaced Courier New so padded columns line up. HasMorePages stays false, so
            // everything goes on one page.
            e.Graphics.DrawString(StringBuilderHelper.CreateNotaTanpaHarga(_Nomor, _printNota, _JumlahKarakter).ToString(), FontFooter, Brushes.Black, linesPerPage, yPos, new StringFormat());
        }
    }
}
