/*
 * Shows a print preview of the cash closing note for one date and user, and lets its print button
 * hand the same data to PrintOptionHelper for a Nota6cm note. PrintPreview stores the date and
 * user in static fields, counts the rows the closing query returns to size the page, then opens a
 * maximised preview whose first toolbar button is swapped. PrintPage runs the same query again and
 * lays out only the first row as 32-column text drawn in Courier New 9. The Create helpers build
 * fixed-width lines from labels and values.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewTutupTransaksi
    {
        static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);

        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        /// <summary>
        /// _Tanggal starts as the time the class is first used and _KodeUser starts empty;
        /// PrintPreview overwrites both before PrintPage or the print button reads them.
        /// </summary>
        private static DateTime _Tanggal = DateTime.Now;
        private static string _KodeUser = string.Empty;
        private static PrintDocument printDoc;

        public static void PrintPreview(DateTime Tanggal, string KodeUser)
        {
            try
            {
                _Tanggal = Tanggal;
                _KodeUser = KodeUser;

                // The page height grows by 20 hundredths of an inch for each row the query
                // returns: 0 rows gives 320, 1 row gives 340 and 3 rows give 380.
                int PanjangFooter = panggildatabase() * 20;
                printDoc = new PrintDocument();
                //Asign Event Handler dari kelas ini yg menggambarkan halaman di cetak
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;

                // The paper is 260 wide, narrower than the 320 of the purchase recap preview, and
                // the 32-column text is drawn inside it.
                PaperSize psPrePrint = new PaperSize("NotaSize", 260, 320 + PanjangFooter);
                printDoc.DefaultPageSettings.PaperSize = psPrePrint;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton btnPrintPrint = new ToolStripButton();
                btnPrintPrint.Image = Properties.Resources.print_20;
                btnPrintPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // The swapped-in button replaces the dialog's first toolbar item, relying on
                // Controls[1] being its ToolStrip; clicks go to printPreview_PrintClick instead of
                // printing the drawn page.
                btnPrintPrint.Click += new EventHandler(printPreview_PrintClick);
                ((ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)printPreview.Controls[1]).Items.Insert(0, btnPrintPrint);
                printPreview.WindowState = FormWindowState.Maximized;
                // Blocks until the preview is closed; the dispose calls run only after that and
                // are skipped if anything above throws.
                printPreview.ShowDialog();
                printPreview.Dispose();
                printDoc.Dispose();
            }
            catch (Exception ex)
            {
                // Only the message survives the rethrow; the original exception type and stack
                // trace are not passed on.
                throw new Exception(ex.Message);
            }
        }

        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                // Passes _Tanggal twice and the same user, just as the preview's own query does,
                // so the printed note is built from the same selection the preview showed.
                PrintOptionHelper.PrintTutupTransaksiKas(
                        PrintDirectEnums.EnumPrintNota.TutupTransaksiKas,
                        PrintDirectEnums.EnumPrintTipeNota.Nota6cm,
                        _Tanggal,
                        _Tanggal,
                        _KodeUser);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Runs the closing query for the stored date and user on MainProgram.Conn and returns how
        /// many rows it yields; PrintPreview uses the count only to size the page.
        /// </summary>
        private static int panggildatabase()
        {
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = MainProgram.Conn;
                command.CommandText = SQLNotaPrint.StrSQLRekap(_Tanggal, _Tanggal, _KodeUser, PrintDirectEnums.EnumPrintNota.TutupTransaksiKas);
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
            // Each line is 32 columns wide; every rule and value column below is sized from this
            // width through sGaris.
            int JumlahKarakter = 32;
            float xPosIsi = 4;
            // The finished text is drawn from x 4, y 0 in one DrawString call; HasMorePages is
            // never set, so the preview has a single page.
            float yPosIsi = 0;

            #region Data

            StringBuilder sb = new StringBuilder();
            // sGaris is built once and reused for every rule, and its length is what the
            // value-column width is computed from.
            string sGaris = PrintDirectHelper.StringPrinter.PrintChar('=', JumlahKarakter);
            // The query runs again at draw time instead of reusing the count query's result, so
            // the page shows what the database holds when the preview is rendered.
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = MainProgram.Conn;
                command.CommandText = SQLNotaPrint.StrSQLRekap(_Tanggal, _Tanggal, _KodeUser,
                    PrintDirectEnums.EnumPrintNota.TutupTransaksiKas);
                using (FbDataReader reader1 = command.ExecuteReader())
                {
                    // Only the first row is printed; with no rows, sb stays empty and the preview
                    // page is blank.
                    if (reader1.Read())
                    {
                        sb.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));
                        sb.Append(ESCCommand.CenterText());
                        sb.Append("NOTA TUTUP TRANSAKSI").Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));

                        // The value column is 32 - 18 - 3 = 11 characters, so an 18-column label,
                        // " : " and the value make up 32; rows with the 10-column labels end 8
                        // columns earlier.
                        int tabSpaceSize = 18; int JumlahKarakterlabel = sGaris.Length - tabSpaceSize - 3;
                        //BARIS PERTAMA
                        sb.Append(ESCCommand.LeftText());
                        sb.Append(StringPrinter.FixedLength("TGL SETOR ", 10));
                        // The date shows the full day name, the day, the short month and the year,
                        // with names taken from the current culture, and FixedLength gives it only
                        // 11 columns.
                        sb.Append(" : " + StringPrinter.FixedLength(_Tanggal.ToString("dddd, dd MMM yyyy"), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        //BARIS DARI
                        sb.Append(ESCCommand.LeftText());
                        sb.Append(StringPrinter.FixedLength("DARI", 10));
                        sb.Append(" : " + StringPrinter.FixedLength(reader1["NamaKas1"].ToString(), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));
                        //BARIS JUMLAH TERCATAT KAS
                        sb.Append(StringPrinter.FixedLength("JML TERCATAT KAS", tabSpaceSize));
                        // Amounts go through ToString and double.Parse under the current culture;
                        // a NULL column becomes an empty string, which double.Parse rejects with a
                        // FormatException that PrintPage does not catch.
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(reader1["jumlahtercatat"].ToString())), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        //BARIS JUMLAH SEBENARNYA KAS
                        sb.Append(StringPrinter.FixedLength("JML SEBENARNYA KAS", tabSpaceSize));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(reader1["JumlahSebenarnya"].ToString())), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(StringPrinter.FixedLength("SELISIH KAS", tabSpaceSize));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(reader1["Selisihkas"].ToString())), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));
                        //BARIS SETOR KE
                        sb.Append(StringPrinter.FixedLength("SETOR KE", 10));
                        sb.Append(" : " + StringPrinter.FixedLength(reader1["NamaKas2"].ToString(), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));
                        //BARIS JUMLAH SETOR
                        sb.Append(StringPrinter.FixedLength("JML SETOR", tabSpaceSize));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(reader1["jumlahsetor"].ToString())), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));
                        //BARIS SALDO
                        sb.Append(StringPrinter.FixedLength("SALDO " + reader1["NamaKas1"].ToString(), tabSpaceSize));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(reader1["sisasaldo"].ToString())), JumlahKarakterlabel)).Append(ESCCommand.LineFeed(1));
                        sb.Append(sGaris).Append(ESCCommand.LineFeed(1));

                        //LINE FEED
                        sb.Append(ESCCommand.LeftText());
                        // The footer stamps the clock time at the moment of drawing, not _Tanggal,
                        // followed by the user code.
                        sb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + _KodeUser).Append(ESCCommand.LineFeed(1));
                        sb.Append(ESCCommand.LineFeed(6));
                    }
                }
            }

            #endregion

            //Set Value HEADER
            e.Graphics.DrawString(sb.ToString(), FontFooter, Brushes.Black, xPosIsi, yPosIsi, new StringFormat());
        }

        #region Method : Monospace

        /// <summary>
        /// Centres s in fixedLength with equal padding on both sides and cuts anything longer; for
        /// example, "ABC" in 32 leaves 29 spare, 14 spaces on each side make 31, and PadRight adds
        /// the last space on the right.
        /// </summary>
        static string CreateHeader(string s, int fixedLength)
        {
            string t = s;
            string r = string.Empty;
            if (t.Length > fixedLength) t = t.Substring(0, fixedLength);
            int center = fixedLength - t.Length;
            for (int i = 1; i <= center / 2; i++) r += " ";
            string final = r + t + r;
            return final.PadRight(fixedLength);
        }

        /// <summary>
        /// Returns a separator made from the given character, built by StringPrinter.PrintChar with
        /// the width as its count.
        /// </summary>
        static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// Places a rule of 10 dashes after 21 blank columns and a plus sign, padded to the line
        /// width; at 32 columns, 21 + 1 + 10 fills the line exactly.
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
        /// The label strings in these helpers are exactly 11 characters, matching the FixedLength
        /// width of 11, so every colon falls in column 10; the value is padded to jumlahKarakter -
        /// 11, which is 21 at a 32-column width, and PadRight never shortens a longer value.
        /// </summary>
        static string CreateNoBukti(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("No Bukti : ", 11),
                        s.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }

        static string CreateNama(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("Nama     : ", 11),
                        s.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }

        static string CreateJabatan(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("Jabatan  : ", 11),
                        s.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }

        static string CreateBulan(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("Bulan    : ", 11),
                        s.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }

        static string CreateMinggu(string s, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}",
                        StringPrinter.FixedLength("Minggu   : ", 11),
                        s.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }


        /// <summary>
        /// Pads the title to jumlahKarakter - 11 and then to jumlahKarakter, so the net result is
        /// the title padded to the full width; longer titles are left unchanged.
        /// </summary>
        private static string CreateJudulIsi(string Judul, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}",
                        Judul.PadRight(jumlahKarakter - 11));
            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The columns are 3 for " - ", 19 for the item name and 10 for the right-aligned amount,
        /// 32 in all, matching the width PrintPage uses.
        /// </summary>
        private static string CreateIsi(string KomponenGaji, string Jumlah, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}{2}",
                            StringPrinter.RightAlignment(" - ", 3),
                            StringPrinter.FixedLength(KomponenGaji, 19),
                            StringPrinter.RightAlignment(Jumlah, 10));
            return final_.PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The line is 19 + 3 + 10 = 32 columns: the label, then " : ", then the value
        /// right-aligned in the last 10.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            string final_ = string.Empty;
            final_ = string.Format("{0}{1}{2}",
                            StringPrinter.FixedLength(LblName, 19),
                            " : ",
                            StringPrinter.RightAlignment(Nilai, 10));

            return final_.PadRight(jumlahKarakter);
        }
        #endregion
    }
}
