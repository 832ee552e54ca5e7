/*
 * Builds a cash-in voucher for one voucher number from the rows of a database query, shows it in a
 * print preview at 32 characters per line, and hands real printing to a shared print helper.
 * PrintPreview stores the voucher number and title in static fields, counts the query's rows to
 * size the paper, and opens the preview. PrintPage then runs the same query again, taking the
 * heading data, total and user from the first row and an account-and-amount pair from every row.
 * The preview's print button is swapped for one that passes the voucher number to
 * PrintOptionHelper.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewKasMasuk6cm
    {
        /// <summary>
        /// Set by PrintPreview and read by the row count, PrintPage and the print button, which run
        /// without arguments of their own.
        /// </summary>
        private static string _Nobukti = string.Empty;
        private static string _Judul = string.Empty;

        private static Font FontHeader = new Font(
                                    "Courier New",
                                    11, FontStyle.Regular);

        private static Font FontIsi = new Font(
                                    "Courier New",
                                    11, FontStyle.Regular);

        private static Font FontFooter = new Font(
                                    "Courier New",
                                    9, FontStyle.Regular);

        private static Font FontFooter2 = new Font(
                                    "Courier New",
                                    9, FontStyle.Regular);


        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static int JumlahDetail = 0;

        static PrintDocument printDoc;

        public static void PrintPreview(string Nobukti,string Judul)
        {
            try
            {
                _Nobukti = Nobukti;
                _Judul = Judul;
                // Each row adds 20 to the page height, so the preview page grows with the number
                // of detail lines.
                int panjang = (panggildatabase()) * 20;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;
                // In hundredths of an inch: 2.6 inches wide and 2.8 inches plus the rows high; for
                // 3 rows the height is 280 + 60 = 340.
                PaperSize ps = new PaperSize("NotaSize", 260, 280 + panjang);
                printDoc.DefaultPageSettings.PaperSize = ps;
                printDoc.DefaultPageSettings.Landscape = false;

                // This button replaces the first item of the dialog's toolbar, so printing goes to
                // PrintOptionHelper instead of the PrintDocument.
                ToolStripButton print = new ToolStripButton();
                print.Image = Properties.Resources.print_20;
                print.DisplayStyle = ToolStripItemDisplayStyle.Image;
                print.Click += new System.EventHandler(printPreview_PrintClick);
                ((ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)printPreview.Controls[1]).Items.Insert(0, print);
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.ShowDialog();
                printPreview.Dispose();
                printDoc.Dispose();
            }
            catch (Exception xc)
            {
                // Rethrown with only the message, so the original exception type and stack trace
                // are lost.
                throw new Exception(xc.Message);           
            }
        }
        /// <summary>
        /// Prints through PrintOptionHelper as the 6 cm cash-in type with the stored voucher
        /// number; this PrintDocument is not sent to a printer.
        /// </summary>
        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                PrintOptionHelper.PrintMiniPOSKasMasuk(PrintDirectEnums.EnumPrintNota.NotaKasMasuk, PrintDirectEnums.EnumPrintTipeNota.KasMasuk6cm,_Nobukti);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same query as PrintPage and counts its rows by loading them all into a
        /// DataTable; the page height matches the printed rows only if the data does not change
        /// between the two queries.
        /// </summary>
        private static int panggildatabase()
        {
            using (FbCommand DbCommand = new FbCommand())
            {
                DbCommand.CommandType = CommandType.Text;
                DbCommand.Connection = MainProgram.Conn;
                DbCommand.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQLKasMasuk(_Nobukti, PrintDirectEnums.EnumPrintNota.NotaKasMasuk, _Judul);
                using (FbDataReader rd = DbCommand.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    dt.Load(rd);
                    return (dt.Rows.Count);
                }
            }
        }

        /// <summary>
        /// Queries the database on each render. If the query returns no rows, nothing but the final
        /// '=' line is drawn.
        /// </summary>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            int JumlahKarakter = 32;
            float xc = 4;
            float yx = 0;

            JumlahDetail = 0;
            StringBuilder strBuilder = new StringBuilder();
            using (FbCommand DbCommand = new FbCommand()) 
            {
                DbCommand.CommandType =  CommandType.Text;
                DbCommand.Connection = MainProgram.Conn;
                DbCommand.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQLKasMasuk(_Nobukti, PrintDirectEnums.EnumPrintNota.NotaKasMasuk, _Judul);
                using (FbDataReader rd = DbCommand.ExecuteReader())
                {
                    // The first row is read on its own because it supplies the date, cash type,
                    // total and user; its detail lines are written before the loop, which then
                    // continues from the second row.
                    if (rd.Read())
                    {
                        strBuilder.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        strBuilder.AppendLine(CreateHeader(_Judul, JumlahKarakter));
                        strBuilder.AppendLine(CreateGarisPemisah(' ', JumlahKarakter));
                        // A null date prints as "-"; otherwise the value is turned into text,
                        // parsed back with the current culture and reformatted as day/month/year.
                        strBuilder.AppendLine(CreatePeriode(rd["tanggal"] is DBNull?"-":DateTime.Parse(rd["tanggal"].ToString()).ToString("dd/MM/yyyy"), JumlahKarakter));
                        strBuilder.AppendLine(CreateJenis(rd["jeniskas"].ToString(), JumlahKarakter));
                        strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                        //Print Detail

                        string Akun = rd["JenisAkun"].ToString().PadRight(40).Substring(0, 32);
                        string JML = NumberHelper.Separator( rd["Jumlah"].ToString());
                        // Total and kodeuser come from the first row only; values on later rows
                        // are not printed.
                        string Total = NumberHelper.Separator(rd["Total"].ToString());
                        string Keterangan = rd["Keterangan"].ToString();
                        string kodeuser = rd["kodeuser"].ToString();

                        // The footer's date and time are the moment of drawing, not the
                        // transaction's, so they change each time the preview renders.
                        string _tgl = PrintDirectHelper.DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string _jam = PrintDirectHelper.DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");

                        // Akun was padded to 40 and cut to its first 32 characters, so it is
                        // always exactly the line width and CreateIsi1's padding leaves it
                        // unchanged.
                        strBuilder.AppendLine(CreateIsi1(Akun, JumlahKarakter));
                        // The amount goes on its own line, right-aligned to the 32-column edge
                        // under the account name.
                        strBuilder.AppendLine(CreateIsi2(JML, string.Empty, JumlahKarakter));

                        while (rd.Read())
                        {
                            Akun = rd["JenisAkun"].ToString().PadRight(40).Substring(0, 32);
                            JML = NumberHelper.Separator(rd["Jumlah"].ToString());
                            strBuilder.AppendLine(CreateIsi1(Akun, JumlahKarakter));
                            strBuilder.AppendLine(CreateIsi2(JML, string.Empty, JumlahKarakter));
                        }
                        //akhir print detail
                        strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        // A 15-character label field, three spaces and the value right-aligned in
                        // 14 make 32 characters.
                        strBuilder.AppendLine(CreateFooterTotal("Total", Total, JumlahKarakter));
                        strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        strBuilder.AppendLine(CreateGarisPemisah(' ', JumlahKarakter));
                        // Date in 10, a space, time in 7 and the user code right-aligned in 14: 10
                        // + 1 + 7 + 14 = 32.
                        strBuilder.AppendLine(CreateFooter2(_tgl, _jam, kodeuser, JumlahKarakter));
                    }
                }
            }

            // Outside the reader block, so the closing line is drawn even when no row was found.
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            e.Graphics.DrawString(strBuilder.ToString(),
                                  FontFooter,
                                  Brushes.Black, xc, yx, new StringFormat());
        }

        /// <summary>
        /// Integer division floors half the spare width; a 13-character title in 32 leaves 19,
        /// giving 9 spaces on each side (31 characters), and PadRight adds the last one.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string x = s;
            string spcKanan = string.Empty;
            if (x.Length > fixedLength) x = x.Substring(0, fixedLength);

            int SisanyaBerapa = fixedLength - x.Length;

            for (int i = 1; i <= SisanyaBerapa / 2; i++)
            {
                spcKanan += " ";
            }

            string lstRes = spcKanan + x + spcKanan;

            return lstRes.PadRight(fixedLength);
        }

        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// 21 + 1 + 10 = 32 characters, the full line width here.
        /// </summary>
        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 21);
            string xlabelMargin2 = PrintDirectHelper.StringPrinter.FixedLength("+", 1);
            string xPemisah = PrintDirectHelper.StringPrinter.PrintChar('-', 10);

            return string.Format("{0}{1}{2}", xlabelMargin, xlabelMargin2, xPemisah).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// A 13-character label field and the value padded to width minus 10 (22 at width 32) give
        /// a 35-character row, mostly trailing spaces, since PadRight never shortens.
        /// </summary>
        private static string CreatePeriode(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength("Periode    : ", 13);
            string xValue = s.PadRight(jumlahKarakter - 10);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }


        /// <summary>
        /// "User    : " is 10 characters, matching its field.
        /// </summary>
        private static string CreateUser(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength("User    : ", 10);
            string xValue = s.PadRight(jumlahKarakter - 10);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// 15 + 3 + 14 = 32 characters for label, spaces and value.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            string xLblName = PrintDirectHelper.StringPrinter.FixedLength(LblName, 15);
            string xTitik = "   ";
            string xValue = PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 14);
            return string.Format("{0}{1}{2}", xLblName, xTitik, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The value is right-aligned in 14 characters, then padded on the right to the width.
        /// </summary>
        private static string CreateFooterUser(string Nilai, int jumlahKarakter)
        {
            string xValue = PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 14);
            return string.Format("{0}", xValue).PadRight(jumlahKarakter);
        }


        /// <summary>
        /// "Jenis Kas  : " is 13 characters; the value is padded to width minus 11.
        /// </summary>
        private static string CreateJenis(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength("Jenis Kas  : ", 13);
            string xValue = s.PadRight(jumlahKarakter - 11);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        private static string CreateKeterangan(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength(" ", 0);
            string xValue = s.PadRight(jumlahKarakter - 11);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Pads to width minus 11 and then to the full width, so a short name ends up the full
        /// width.
        /// </summary>
        private static string CreateIsi1(string NamaBarang, int jumlahKarakter)
        {
            string xValue = NamaBarang.PadRight(jumlahKarakter - 11);

            return string.Format("{0}", xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Each argument is right-aligned in 32 characters, so the first value ends at the 32nd
        /// column and the second, empty in PrintPage, follows as a further block.
        /// </summary>
        private static string CreateIsi2(string HargaBeli, string JumlahHarga, int jumlahKarakter)
        {
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.RightAlignment(HargaBeli, 32), PrintDirectHelper.StringPrinter.RightAlignment(JumlahHarga, 32)).PadRight(jumlahKarakter);
        }

        private static string CreateFooter2(string Tanggal, string Jam, string Item, int jumlahKarakter)
        {
            return string.Format("{0} {1}{2}", PrintDirectHelper.StringPrinter.FixedLength(Tanggal, 10), PrintDirectHelper.StringPrinter.FixedLength(Jam, 7), PrintDirectHelper.StringPrinter.RightAlignment(Item, 14)).PadRight(jumlahKarakter);
        }
    }
}
