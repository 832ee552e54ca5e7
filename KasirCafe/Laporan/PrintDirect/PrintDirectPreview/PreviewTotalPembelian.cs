/*
 * Shows a print preview of a purchase recap note and can send the same recap as raw text to the
 * note printer. PrintTotal copies its arguments into static fields, wires PrintPage to a new
 * PrintDocument and opens a maximised preview whose first toolbar button is replaced by one that
 * calls Cetak. PrintPage draws the 40-column text in the preview, while Cetak rebuilds nearly the
 * same text and sends it to the printer named by Penjualan.PrinterNameCetakNota. Both read only
 * the static fields, so PrintTotal must run first. The Create helpers pad each label and value
 * into fixed columns.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewTotalPembelian
    {
        static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        /// <summary>
        /// Courier New 9 is the font PrintPage draws with, and a fixed-width face is what keeps the
        /// space-padded columns lined up on screen.
        /// </summary>
        static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);

        /// <summary>
        /// Static initialisers copy these values once, when the class is first used, so later
        /// changes to the MainProgram values are not seen here.
        /// </summary>
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        /// <summary>
        /// This static state is filled by PrintTotal and read by PrintPage and Cetak, which take no
        /// note data as parameters; until PrintTotal runs, the strings are empty and the amounts
        /// are zero.
        /// </summary>
        private static string _User = string.Empty;
        private static string _Supplier = string.Empty;
        private static string _Jenis = string.Empty;
        private static string _NoBukti = string.Empty;
        private static double _Total = 0;
        private static double _Bayar = 0;
        private static DateTime _TglTransaksi = new DateTime();
        private static DateTime _TglCetak = new DateTime();
        /// <summary>
        /// Holds the document of the preview that is currently open; each PrintTotal call replaces
        /// it, and it is disposed when the dialog closes.
        /// </summary>
        private static PrintDocument printDoc;

        /// <summary>
        /// Cetak dari preview tombol Print
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                // The toolbar print goes straight to the raw printer at 40 columns instead of
                // printing the PrintDocument, so what comes out is Cetak's text, not the drawn
                // preview page.
                Cetak(40, 6);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Builds the recap as plain text, JumlahKarakter columns per line, and hands the whole
        /// string to RawPrinter in one call.
        /// </summary>
        public static void Cetak(int JumlahKarakter, int lineFeed)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Starts with a blank line, then adds each configured header line that is not
                // empty, centred to the line width.
                sb.AppendLine(string.Empty);
                if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                sb.AppendLine(CreateHeader("NOTA PEMBELIAN (REKAP)", JumlahKarakter));
                sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // Detail rows use CreateFooterTotal, so each label sits in 9 columns and its value
                // is right-aligned after the " : ".
                sb.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("User", _User.ToString(), JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("Supplier", _Supplier.ToString(), JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), JumlahKarakter));

                // Like the preview page, this printed text has a separator before Total and a
                // Hutang line when Total and Bayar differ.
                sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("Total", NumberHelper.Separator(_Total.ToString()), JumlahKarakter));
                sb.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), JumlahKarakter));
                // Hutang is printed only when the amounts differ; for example, Total 50000 and
                // Bayar 30000 add a Hutang line of 20000, while Bayar 60000 would give -10000.
                if (_Total - _Bayar != 0)
                {
                    sb.AppendLine(CreateFooterTotal("Hutang", NumberHelper.Separator((_Total - _Bayar).ToString()), JumlahKarakter));
                }
                sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                // Unlike the preview, the user code and the print time go on two separate lines
                // here.
                sb.AppendLine(CreateUser(MainProgram.KodeUser, JumlahKarakter));
                sb.AppendLine(CreateUser(_TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
                sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // Any exception from building or sending ends up in the catch below as a message
                // box and is not thrown to the caller.
                PrintDirectHelper.RawPrinter.SendStringToPrinter(Penjualan.PrinterNameCetakNota, sb.ToString());

            }
            catch (Exception er)
            {
                MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + er.Message);
            }
        }

        /// <summary>
        /// Runs the recap query for the stored dates, user and NotaTotalPembelian type on the
        /// shared MainProgram.Conn, loads every row into a DataTable and returns only the row
        /// count.
        /// </summary>
        private static int panggildatabase()
        {
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = MainProgram.Conn;
                command.CommandText = SQLNotaPrint.StrSQLRekap(_TglTransaksi, _TglCetak, _User, PrintDirectEnums.EnumPrintNota.NotaTotalPembelian);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    dt.Load(reader);
                    return dt.Rows.Count;
                }
            }
        }

        /// <summary>
        /// Event Handler untuk halaman yang di cetak https://code.msdn.microsoft.com/windowsdesktop/more-about-printing-with-d6c4fa51
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The width is fixed at 40 columns, the same width the toolbar handler passes to
            // Cetak, so the preview and the raw print use the same line width.
            int JumlahKarakter = 40;
            float xPosIsi = 4;
            // The text is drawn from x 4, y 0 in a single DrawString call at the end; HasMorePages
            // is never set, so the preview always has one page.
            float yPosIsi = 0;

            // Repeats Cetak's layout line for line, except that the user code and the print time
            // are joined on one line with " | ".
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Empty);
            if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
            if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
            if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
            if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
            if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

            sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            sb.AppendLine(CreateHeader("NOTA PEMBELIAN (REKAP)", JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

            sb.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("User", _User.ToString(), JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Supplier", _Supplier.ToString(), JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), JumlahKarakter));

            sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Total", NumberHelper.Separator(_Total.ToString()), JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), JumlahKarakter));
            if (_Total - _Bayar != 0)
            {
                sb.AppendLine(CreateFooterTotal("Hutang", NumberHelper.Separator((_Total - _Bayar).ToString()), JumlahKarakter));
            }
            sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            // The 19-character timestamp plus " | " already take 22 columns; PadRight never
            // shortens text, so a combined text longer than 40 columns stays longer than the line
            // width.
            sb.AppendLine(CreateUser(MainProgram.KodeUser + " | " + _TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

            //Set Value HEADER
            e.Graphics.DrawString(sb.ToString(), FontFooter, Brushes.Black, xPosIsi, yPosIsi, new StringFormat());
        }

        /// <summary>
        /// Centres s within fixedLength using the same padding on both sides. E.g. "ABC" in 10 has
        /// 7 spare places, rounded down to 3 spaces each side, then padded on the right to 10
        /// characters. Text longer than fixedLength is cut to fixedLength.
        /// </summary>
        static string CreateHeader(string s, int fixedLength)
        {
            string t = s;
            string r = string.Empty;
            if (t.Length > fixedLength) t = t.Substring(0, fixedLength);
            int center = fixedLength - t.Length;
            for (int i = 1; i <= center / 2; i++) r += " ";
            string final = r + t + r;
            // Only matters when the spare space is odd: the one leftover column always lands on
            // the right.
            return final.PadRight(fixedLength);
        }

        /// <summary>
        /// Returns a separator made from the given character, built by StringPrinter.PrintChar from
        /// that character and the width as its count.
        /// </summary>
        static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// Places a rule of 10 dashes after 21 blank columns and a plus sign, then pads the result
        /// to the line width.
        /// </summary>
        static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}{2}",
                        StringPrinter.FixedLength(string.Empty, 21),
                        StringPrinter.FixedLength("+", 1),
                        StringPrinter.PrintChar('-', 10));
            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Indents s by 10 blank columns, pads it to the remaining width, then pads the whole line;
        /// PadRight never truncates, so an s longer than jumlahKarakter - 10 makes the line longer.
        /// </summary>
        static string CreateTglTransaksi(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength(string.Empty, 10),
                        s.PadRight(jumlahKarakter - 10));
            return final_.PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Asks FixedLength for the "Tgl cetak : " label at width 0, then pads s to jumlahKarakter
        /// - 10 and the line to jumlahKarakter.
        /// </summary>
        static string CreateTglCetak(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("Tgl cetak : ", 0),
                        s.PadRight(jumlahKarakter - 10));
            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// At a width of 40, s is padded to 30 and then to 40, so short text such as a user code
        /// ends up as a full 40-column line.
        /// </summary>
        static string CreateUser(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength(string.Empty, 0),
                        s.PadRight(jumlahKarakter - 10));
            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The columns are 9 for the label, 3 for " : " and 28 for the right-aligned value, 9 + 3 +
        /// 28 = 40, matching the width Cetak and PrintPage use; "Supplier", at 8 characters, is the
        /// longest label passed in.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}{2}",
                            StringPrinter.FixedLength(LblName, 9),
                            " : ",
                            StringPrinter.RightAlignment(Nilai, 28));

            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Cetak Preview, font Courier New dengan ukuran 9
        /// Layout nanti akan menggambarkan 40 karakter dalam 1 baris
        /// </summary>
        public static void PrintTotal(
            DateTime TglTransaksi,
            DateTime TglCetak,
            string NoBukti,
            string Supplier,
            string User,
            string Jenis,
            double Total,
            double Bayar)
        {
            try
            {
                // The values are stored before the document exists, because PrintPage and the
                // toolbar handler read these fields instead of taking arguments.
                _TglCetak = TglCetak;
                _TglTransaksi = TglTransaksi;
                _User = User;
                _NoBukti = NoBukti;
                _Supplier = Supplier;
                _Jenis = Jenis;
                _Total = Total;
                _Bayar = Bayar;

                // The extra page height is a fixed 20 here, so the paper is always 320 by 340
                // hundredths of an inch.
                int PanjangFooter = 20;
                printDoc = new PrintDocument();
                //Asign Event Handler dari kelas ini yg menggambarkan halaman di cetak
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;
                PaperSize psPrePrint = new PaperSize("NotaSize", 320, 320 + PanjangFooter);
                printDoc.DefaultPageSettings.PaperSize = psPrePrint;
                printDoc.DefaultPageSettings.Landscape = false;
                // Swaps the dialog's first toolbar item for a button that runs
                // printPreview_PrintClick; this relies on Controls[1] of the dialog being its
                // ToolStrip and on the print button being item 0.
                ToolStripButton btnPrintPrint = new ToolStripButton();
                btnPrintPrint.Image = Properties.Resources.print_20;
                btnPrintPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnPrintPrint.Click += new EventHandler(printPreview_PrintClick);
                ((ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)printPreview.Controls[1]).Items.Insert(0, btnPrintPrint);
                printPreview.WindowState = FormWindowState.Maximized;
                // ShowDialog blocks until the preview closes, so both disposals run only after
                // that; an exception thrown before them skips disposal and goes to the catch.
                printPreview.ShowDialog();
                printPreview.Dispose();
                printDoc.Dispose();
            }
            catch (Exception ex)
            {
                // Rethrows a new Exception that carries only the message, so the caller gets the
                // text but not the original type or stack trace.
                throw new Exception(ex.Message);
            }
        }
    }
}
