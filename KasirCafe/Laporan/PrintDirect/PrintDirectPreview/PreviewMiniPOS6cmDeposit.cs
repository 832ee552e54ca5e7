/*
 * Previews a 6 cm deposit slip for a given number, and its replacement toolbar button sends the
 * slip as raw text to a named printer instead of printing through the PrintDocument. PrintPreview
 * stores the number, printer name and mode in static fields, sizes the page from the deposit
 * query's row count, and then shows the dialog. The on-screen page and the raw output are both
 * built by CreateNota6cmDeposit at 32 columns. The raw output then gets printer control sequences
 * appended before it is sent.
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
    public class PreviewMiniPOS6cmDeposit
    {
        /// <summary>
        /// Printer name that RawPrinter sends the slip to; it plays no part in the PrintDocument
        /// used for the on-screen preview.
        /// </summary>
        private static string _printerName = string.Empty;
        private static string _Nomor = string.Empty;
        private static string JenisPelanggan = string.Empty;
        private static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static string KodeCustomer = string.Empty;
        private static string _Sales = string.Empty;
        private static PrintDocument printDoc;
        private static EnumPrintNota _printNota = EnumPrintNota.PrintNota;

        public static void PrintPreview(string Nomor, string printerName, EnumPrintNota printNota)
        {
            try
            {
                _printerName = printerName;
                _Nomor = Nomor;
                _printNota = printNota;

                // Each deposit row adds 40 to a 320 base on a page 260 wide. For example, 3 rows
                // add 120, so the page is 260 by 440.
                int HeightTransaksi = panggildatabase() * 40;

                printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;
                PaperSize pkCustomSize1 = new PaperSize("NotaSize", 260, 320 + HeightTransaksi);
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
                // Using 32 columns here and in PrintPage keeps the preview and the printed slip
                // wrapped the same way.
                int charSize = 32;
                string lines = StringPrinter.PrintChar('=', charSize);

                StringBuilder printChar = new StringBuilder();

                printChar.Append(StringBuilderHelper.CreateNota6cmDeposit(_Nomor, _printNota, charSize).ToString());

                // Six line feeds and a condensed-off command follow the slip. The cut command is
                // added only when the AutoCutter setting is on.
                printChar.Append(ESCCommand.LineFeed(6));
                printChar.Append(ESCCommand.FontCondensedOff());
                if (CymeNo.Settings.Penjualan.AutoCutter)
                {
                    printChar.Append(ESCCommand.CutPaper());
                }

                // The whole job goes out as one string, and any failure while building or sending
                // it is shown in a message box.
                RawPrinter.SendStringToPrinter(_printerName, printChar.ToString());
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Counts the rows of the deposit query on the shared, already open connection; no rows
        /// leaves the 320 base height.
        /// </summary>
        private static int panggildatabase()
        {
            int tinggi = 0;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;

                cmd.CommandText = SQLNotaPrint.StrSQLDeposit(_Nomor, _printNota);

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

            e.Graphics.DrawString(StringBuilderHelper.CreateNota6cmDeposit(_Nomor, _printNota, 32).ToString(), FontFooter, Brushes.Black, PageWidth, LinesPerPage, new StringFormat());
        }
    }
}
