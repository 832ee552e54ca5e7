/*
 * Previews a payslip for one payroll number on a 6 cm receipt layout and, from the toolbar button,
 * prints it through PrintOptionHelper. PrintPreview stores the number in a static field, sizes the
 * page from a row count and opens a modal dialog. PrintPage queries the database itself each time
 * it renders: employee details come from the SQLNotaPrint query, and earnings and deductions come
 * from DETAILPENGGAJIAN rows with POSISI 1 and -1. Totals are summed while the rows are written,
 * and net pay is earnings minus deductions. Every line is padded to 32 characters so the
 * monospaced font keeps the amount column aligned.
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
    public class PreviewSlipGaji6cm
    {
        static string NoBukti = string.Empty;
        static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        /// <summary>
        /// This is the font PrintPage draws with. Courier New is monospaced, so padded columns stay
        /// aligned on paper.
        /// </summary>
        static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);
        static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        static string Alamat = MainProgram.Alamat;
        static string Telpon = MainProgram.Telp;
        static int JumlahDetail = 0;

        private static PrintDocument printDoc;

        public static void PrintPreview(string _NoBukti)
        {
            try
            {
                NoBukti = _NoBukti;

                // Each row of the SQLNotaPrint query adds 20 to a base height of 320, so 4 rows
                // give a page 260 wide and 400 high, in hundredths of an inch. The height comes
                // from this count alone, not from the earnings and deduction rows that PrintPage
                // draws.
                int Jumlah = panggildatabase();

                int _space = Jumlah * 20;

                printDoc = new PrintDocument(); printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                PrintPreviewDialog MyPrintPreview = new PrintPreviewDialog();

                MyPrintPreview.Document = printDoc;
                PaperSize paperSize = new PaperSize("NotaSize", 260, 320 + _space);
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
                // Both the dialog and printDoc are disposed once the preview closes; the next call
                // creates a new printDoc.
                printDoc.Dispose();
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
                // Prints through PrintOptionHelper with the stored NoBukti and the argument 1. The
                // text drawn by PrintPage is not used for it.
                PrintOptionHelper.PrintMiniPOS(EnumPrintNota.SlipGaji, EnumPrintTipeNota.SlipGaji6cm, NoBukti, 1);
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box rather than thrown, so the preview stays open.
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Runs the SQLNotaPrint.StrSQL query for NoBukti on the shared MainProgram.Conn and
        /// returns only its row count. The connection is neither opened nor closed here, so it must
        /// already be open.
        /// </summary>
        static int panggildatabase()
        {
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = SQLNotaPrint.StrSQL(NoBukti, EnumPrintNota.SlipGaji);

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
            JumlahDetail = 0;

            StringBuilder sb = new StringBuilder();

            // Only the first row of this query is read, for the employee details. If the query
            // returns no row, the header block is left out, but the earnings and deductions below
            // are still drawn.
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = SQLNotaPrint.StrSQL(NoBukti, EnumPrintNota.SlipGaji);

                using (FbDataReader Rdr = Cm.ExecuteReader())
                {
                    if (Rdr.Read())
                    {
                        sb.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, _JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, _JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, _JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, _JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, _JumlahKarakter));
                        sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));
                        sb.AppendLine(CreateHeader("SLIP GAJI", _JumlahKarakter));
                        sb.AppendLine(CreateNoBukti(NoBukti, _JumlahKarakter));
                        sb.AppendLine(CreateNama(Rdr["NAMAPEGAWAI"] is System.DBNull ? "-" : Rdr["NAMAPEGAWAI"].ToString(), _JumlahKarakter));
                        sb.AppendLine(CreateJabatan(Rdr["NAMAJABATAN"] is System.DBNull ? "-" : Rdr["NAMAJABATAN"].ToString(), _JumlahKarakter));
                        // BULANGAJI is parsed back from its string form and shown as the full
                        // month name and year, so the month name follows the current culture.
                        sb.AppendLine(CreateBulan(Rdr["BULANGAJI"] is System.DBNull ? "-" : DateTime.Parse(Rdr["BULANGAJI"].ToString()).ToString("MMMM yyyy"), _JumlahKarakter));
                        // The week line appears only when MINGGUGAJI has a value.
                        if (!(Rdr["MINGGUGAJI"] is System.DBNull))
                            sb.AppendLine(CreateMinggu(Rdr["MINGGUGAJI"] is System.DBNull ? "-" : Rdr["MINGGUGAJI"].ToString(), _JumlahKarakter));
                        sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));
                    }
                }
            }


            // Earnings section. The query is parameterised on @NOMOR, and a null NoBukti is sent
            // as an empty string.
            double Penghasilan = 0;
            sb.AppendLine(CreateJudulIsi("PENGHASILAN", _JumlahKarakter));
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = "SELECT P.NOBUKTI, KG.NAMA AS NAMAKOMPONENGAJI , DP.JUMLAH, DP.POSISI " +
                                    "FROM DETAILPENGGAJIAN DP " +
                                    "INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) " +
                                    "INNER JOIN KOMPONENGAJI KG ON(KG.ID = DP.IDKOMPONEN) " +
                                    "WHERE P.NOMOR = @NOMOR AND DP.POSISI = 1";
                Cm.Parameters.AddWithValue("@NOMOR", NoBukti ?? string.Empty);

                using (FbDataReader Rdr = Cm.ExecuteReader())
                {
                    while (Rdr.Read())
                    {
                        sb.AppendLine(CreateIsi(Rdr["NAMAKOMPONENGAJI"] is System.DBNull ? "-" : Rdr["NAMAKOMPONENGAJI"].ToString(),
                            Rdr["JUMLAH"] is System.DBNull ? "0" : NumberHelper.Separator(Rdr["JUMLAH"].ToString()),
                            _JumlahKarakter));
                        // A null amount prints as 0 and adds nothing. Otherwise the sum is parsed
                        // from the same column value that is formatted for the line.
                        Penghasilan = Penghasilan + (Rdr["JUMLAH"] is System.DBNull ? 0 : double.Parse(Rdr["JUMLAH"].ToString()));
                        JumlahDetail = JumlahDetail + 1;
                    }
                }
            }

            // The short rule puts "+" and ten dashes after 21 spaces, so it sits over the last 10
            // characters, where CreateIsi and CreateFooterTotal place amounts.
            sb.AppendLine(CreateGarisPemisahPendek(_JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("TOTAL PENGHASILAN", NumberHelper.Separator(Penghasilan), _JumlahKarakter));

            double Potongan = 0;

            // Deductions section. It follows the same steps as earnings but selects rows with
            // POSISI = -1.
            sb.AppendLine(string.Empty);
            sb.AppendLine(CreateJudulIsi("POTONGAN", _JumlahKarakter));
            using (FbCommand Cm = new FbCommand())
            {
                Cm.CommandType = CommandType.Text;
                Cm.Connection = MainProgram.Conn;
                Cm.CommandText = "SELECT P.NOBUKTI, KG.NAMA AS NAMAKOMPONENGAJI , DP.JUMLAH, DP.POSISI " +
                                    "FROM DETAILPENGGAJIAN DP " +
                                    "INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) " +
                                    "INNER JOIN KOMPONENGAJI KG ON(KG.ID = DP.IDKOMPONEN) " +
                                    "WHERE P.NOMOR = @NOMOR AND DP.POSISI = -1";
                Cm.Parameters.AddWithValue("@NOMOR", NoBukti ?? string.Empty);

                using (FbDataReader Rdr = Cm.ExecuteReader())
                {
                    while (Rdr.Read())
                    {
                        sb.AppendLine(CreateIsi(Rdr["NAMAKOMPONENGAJI"] is System.DBNull ? "-" : Rdr["NAMAKOMPONENGAJI"].ToString(),
                            Rdr["JUMLAH"] is System.DBNull ? "0" : NumberHelper.Separator(Rdr["JUMLAH"].ToString()),
                            _JumlahKarakter));
                        Potongan = Potongan + (Rdr["JUMLAH"] is System.DBNull ? 0 : double.Parse(Rdr["JUMLAH"].ToString()));
                        JumlahDetail = JumlahDetail + 1;
                    }
                }
            }

            sb.AppendLine(CreateGarisPemisahPendek(_JumlahKarakter));
            sb.AppendLine(CreateFooterTotal("TOTAL POTONGAN", NumberHelper.Separator(Potongan), _JumlahKarakter));

            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));
            // Net pay is earnings minus deductions: 3,000,000 and 500,000 give 2,500,000. It goes
            // below zero when deductions exceed earnings.
            sb.AppendLine(CreateFooterTotal("TOTAL GAJI", NumberHelper.Separator(Penghasilan - Potongan), _JumlahKarakter));
            sb.AppendLine(CreateGarisPemisah('=', _JumlahKarakter));

            // Draws the whole slip in one call at x 4 (held in linesPerPage), y 0, on a single
            // page.
            e.Graphics.DrawString(sb.ToString(), FontFooter, Brushes.Black, linesPerPage, yPos, new StringFormat());

        }

        /// <summary>
        /// Same centering rule as the recap: the padding is half the spare, rounded down, on each
        /// side, and longer text is cut to fixedLength.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            // s must not be null, since its Length is read first. An empty s becomes 32 spaces at
            // width 32.
            string _s = s;
            string Pad = string.Empty;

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
        /// Each label is 11 characters, so the value is padded to jumlahKarakter - 11, which is 21
        /// at width 32. A longer value is not cut and makes the line longer.
        /// </summary>
        private static string CreateNoBukti(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("No Bukti : ", 11),
                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Uses the same 11-character-label layout as CreateNoBukti, so a name longer than 21
        /// characters pushes the line past 32.
        /// </summary>
        private static string CreateNama(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("Nama     : ", 11),
                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        private static string CreateJabatan(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("Jabatan  : ", 11),
                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        private static string CreateBulan(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("Bulan    : ", 11),
                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        private static string CreateMinggu(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}",
                StringPrinter.FixedLength("Minggu   : ", 11),
                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Pads the title to jumlahKarakter - 11 and then to jumlahKarakter, so a short title such
        /// as the 11-character "PENGHASILAN" ends up 32 wide.
        /// </summary>
        private static string CreateJudulIsi(string Judul, int jumlahKarakter)
        {
            return string.Format("{0}",
                 Judul.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The widths 3, 19 and 10 add up to 32: a " - " marker, then the component name, then the
        /// amount in the last 10 characters, under the short rule.
        /// </summary>
        private static string CreateIsi(string KomponenGaji, string Jumlah, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}",
                StringPrinter.RightAlignment(" - ", 3),
                StringPrinter.FixedLength(KomponenGaji, 19),
                StringPrinter.RightAlignment(Jumlah, 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The widths 19, 3 and 10 also add up to 32, which keeps totals in the same 10-character
        /// column as the detail amounts.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}",
                StringPrinter.FixedLength(LblName, 19),
                " : ",
                StringPrinter.RightAlignment(Nilai, 10)).PadRight(jumlahKarakter);
        }
    }
}
