/*
 * Previews a sales recap for a date range on a 6 cm receipt layout, drawing a 32-character-wide
 * text block with GDI+. From the toolbar button it hands the same figures to PrintOptionHelper for
 * direct printing. PrintPreview copies its arguments into static fields that PrintPage and
 * printPreview_PrintClick read later, so those handlers use whatever the last call stored.
 * PrintPage builds the text line by line from the Create helpers, each of which pads its line to
 * the given width so the monospaced font keeps the columns aligned. The page height does not
 * depend on any data.
 */
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewRekap6cm
    {
        static DateTime _Date1;
        static DateTime _Date2;
        static string _User = string.Empty;
        static string _Supplier = string.Empty;
        static string _Jenis = string.Empty;
        static string _NoBukti = string.Empty;
        static double _Tunai = 0;
        static double _Kredit = 0;
        static double _Kkredit = 0;
        static double _Kdebet = 0;
        static double _Total = 0;

        static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        /// <summary>
        /// This is the font PrintPage draws with. Courier New is monospaced, so a character count
        /// maps directly to a width on paper.
        /// </summary>
        static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);
        static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        static string Alamat = MainProgram.Alamat;
        static string Telpon = MainProgram.Telp;

        private static PrintDocument printDoc;

        public static void PrintPreview(DateTime Date1, DateTime Date2, string User, double Tunai, double Kredit, double Kkredit, double Kdebet, double Total)
        {
            try
            {
                _Date1 = Date1;
                _Date2 = Date2;
                _User = User;
                _Tunai = Tunai;
                _Kredit = Kredit;
                _Kkredit = Kkredit;
                _Kdebet = Kdebet;
                _Total = Total;

                // The fixed 20 gives a page 260 wide and 300 high, in hundredths of an inch.
                int _space = 20;

                printDoc = new PrintDocument(); printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                PrintPreviewDialog MyPrintPreview = new PrintPreviewDialog();

                MyPrintPreview.Document = printDoc;
                PaperSize paperSize = new PaperSize("NotaSize", 260, 280 + _space);
                printDoc.DefaultPageSettings.PaperSize = paperSize;
                printDoc.DefaultPageSettings.Landscape = false;

                // This button takes the place of the dialog's first toolbar item, so clicking it
                // runs printPreview_PrintClick.
                ToolStripButton printSaveButton = new ToolStripButton();
                printSaveButton.Image = Properties.Resources.print_20;
                printSaveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printSaveButton.Click += printPreview_PrintClick;
                ((ToolStrip)MyPrintPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)MyPrintPreview.Controls[1]).Items.Insert(0, printSaveButton);
                ((Form)MyPrintPreview).WindowState = FormWindowState.Maximized;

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
                // Passes the stored figures straight through to PrintOptionHelper, so changes to
                // the layout in PrintPage do not change the printed output.
                PrintOptionHelper.PrintMiniPOSRekap(EnumPrintNota.RekapPenjualan, EnumPrintTipeNota.Rekap6cm, _Date1, _Date2, _User, _Tunai, _Kredit, _Kkredit, _Kdebet, _Total);
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box rather than thrown, so the preview stays open.
                MsgHelper.MsgError(ex.Message);
            }
        }

        static int panggildatabase()
        {
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = SQLNotaPrint.StrSQLRekap(_Date1, _Date2, _User, EnumPrintNota.RekapPenjualan);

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
            // The width is fixed at 32 here, not taken from any caller.
            int _JumlahKarakter = 32;
            float linesPerPage = 4;
            float yPos = 0;
            StringBuilder sb = new StringBuilder();
            // Starts with a blank line, then each of the five configured header lines that is not
            // empty, centred.
            sb.AppendLine(string.Empty);
            if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, _JumlahKarakter));
            if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, _JumlahKarakter));
            if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, _JumlahKarakter));
            if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, _JumlahKarakter));
            if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, _JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));
            sb.AppendLine(CreateHeader("REKAP PENJUALAN", _JumlahKarakter));
            // Both dates are compared as dd/MM/yyyy text, so times of day are ignored. Two values
            // on the same day print one date; otherwise the line shows "date-date", which is 21
            // characters and fits in the 22 left after the label.
            if (_Date1.ToString("dd/MM/yyyy") == _Date2.ToString("dd/MM/yyyy"))
                sb.AppendLine(CreatePeriode(_Date1.ToString("dd/MM/yyyy"), _JumlahKarakter));
            else
                sb.AppendLine(CreatePeriode(_Date1.ToString("dd/MM/yyyy") + "-" + _Date2.ToString("dd/MM/yyyy"), _JumlahKarakter));

            // The user line shows MainProgram.KodeUser rather than the _User value stored by
            // PrintPreview.
            sb.AppendLine(CreateUser(MainProgram.KodeUser, _JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));

            // Each amount is turned into text with double.ToString() before
            // NumberHelper.Separator, so the current culture's number format applies. Total is
            // printed as passed in and is not summed from the four lines above it.
            sb.AppendLine(CreateFooterTotal("Tunai", NumberHelper.Separator(_Tunai.ToString()), _JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Kredit", NumberHelper.Separator(_Kredit.ToString()), _JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Kartu Debit", NumberHelper.Separator(_Kdebet.ToString()), _JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Kartu Kredit", NumberHelper.Separator(_Kkredit.ToString()), _JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("Total", NumberHelper.Separator(_Total.ToString()), _JumlahKarakter));

            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));


            // Draws the whole block in one call at x 4 (held in linesPerPage), y 0, on a single
            // page.
            e.Graphics.DrawString(sb.ToString(), FontFooter, Brushes.Black, linesPerPage, yPos, new StringFormat());

        }

        /// <summary>
        /// Centers s within fixedLength characters. For example, "ABC" at 32 has 29 spare;
        /// half of it rounded down gives 14, so the line is 14 + 3 + 14 = 31 characters, then
        /// padded to 32.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            // s must not be null, since its Length is read first. An empty s gives 16 spaces on
            // each side, 32 in all.
            string _s = s;
            string Pad = string.Empty;

            // Text longer than fixedLength is cut to it, so _spacercount is never negative.
            if (_s.Length > fixedLength)
                _s = _s.Substring(0, fixedLength);

            int _spacercount = fixedLength - _s.Length;

            for (int x = 1; x <= _spacercount / 2; x++)
                Pad += " ";

            string Header = Pad + _s + Pad;

            return Header.PadRight(fixedLength);
        }

        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}",
                StringPrinter.FixedLength(string.Empty, 21),
                StringPrinter.FixedLength("+", 1),
                StringPrinter.PrintChar('-', 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The 10-character label is followed by s padded to jumlahKarakter - 10, which is 22 at
        /// width 32. PadRight never shortens, so a longer s makes the line longer than
        /// jumlahKarakter.
        /// </summary>
        private static string CreatePeriode(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("Periode : ", 10),
                s.PadRight(jumlahKarakter - 10)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Uses the same layout as CreatePeriode, with a 10-character label.
        /// </summary>
        private static string CreateUser(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("User    : ", 10),
                s.PadRight(jumlahKarakter - 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The widths 15 and 14 plus the three-character " : " add up to 32, so at PrintPage's
        /// width the final PadRight adds nothing. The value goes through RightAlignment with a
        /// width of 14.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}",
                StringPrinter.FixedLength(LblName, 15),
                " : ",
                StringPrinter.RightAlignment(Nilai, 14)).PadRight(jumlahKarakter);
        }
    }
}
