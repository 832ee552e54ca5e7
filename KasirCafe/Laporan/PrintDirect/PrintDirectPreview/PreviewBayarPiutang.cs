/*
 * Builds a receipt for a receivable payment as fixed-width text lines, shows it in a print
 * preview, and prints it straight to a receipt printer. PrintTotal must be called first: it stores
 * its arguments in static fields and opens the preview. The preview's PrintPage handler draws the
 * text with GDI+, and the toolbar's print button is swapped for one that calls Cetak, which
 * rebuilds the same lines and sends them as one raw string to the configured printer. Both paths
 * read the payment's balance through PelangganDao and lay out rows with the same padding helpers,
 * so widths are counted in characters, not pixels.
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
using KasirCafe.Helper.Dao;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewBayarPiutang
    {
        /// <summary>
        /// These fields carry the arguments of the last PrintTotal call to PrintPage and Cetak,
        /// which run as event handlers and receive no receipt data of their own; each PrintTotal
        /// call overwrites the previous values.
        /// </summary>
        private static string _User = string.Empty;
        private static string _Supplier = string.Empty;
        private static string _Jenis = string.Empty;
        private static string _NoBukti = string.Empty;
        private static DateTime _TglTransaksi;
        private static DateTime _TglCetak;
        private static string _Ref = string.Empty;
        private static double _Bayar = 0;
        private static double _Total = 0;
        private static string _KodeCustomer = string.Empty;

        private static Font FontHeader = new Font(
                                    "Courier New",
                                    11, FontStyle.Regular);

        private static Font FontIsi = new Font(
                                    "Courier New",
                                    11, FontStyle.Regular);

        /// <summary>
        /// PrintPage draws the whole receipt in this 9-point Courier New; a monospaced font is what
        /// keeps the space-padded columns lined up.
        /// </summary>
        private static Font FontFooter = new Font(
                                    "Courier New",
                                    9, FontStyle.Regular);

        private static Font FontFooter2 = new Font(
                                    "Courier New",
                                    9, FontStyle.Regular);


        /// <summary>
        /// Static initialisers copy these values from MainProgram once, when the class is first
        /// used, so later changes there are not seen here.
        /// </summary>
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static int JumlahDetail = 0;

        /// <summary>
        /// Replaced on each PrintTotal call and disposed after the preview dialog closes.
        /// </summary>
        static PrintDocument printDoc;
        /// <summary>
        /// Wired to the custom toolbar button in PrintTotal; it prints a 40-character-wide receipt
        /// through Cetak instead of sending the PrintDocument to a printer.
        /// </summary>
        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                Cetak(40, 6);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        /// <summary>
        /// Builds the receipt text with each row padded to JumlahKarakter characters and sends it
        /// in one piece to the printer named in the sales settings. Any exception inside, including
        /// a database failure while reading the balance, is caught and shown in a message box, so
        /// callers never receive it.
        /// </summary>
        public static void Cetak(int JumlahKarakter, int lineFeed)
        {
            try
            {
                JumlahDetail = 0;

                StringBuilder strBuilder = new StringBuilder();
                // The leading empty line puts a blank row above the first header.
                strBuilder.AppendLine(string.Empty);

                // Each of the five configurable header lines is printed only when it is set,
                // centred within the width; a header longer than the width is cut.
                if (SettingAppHelper.Header1 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                if (SettingAppHelper.Header2 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                if (SettingAppHelper.Header3 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                if (SettingAppHelper.Header4 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                if (SettingAppHelper.Header5 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                strBuilder.AppendLine(CreateHeader("NOTA BAYAR PIUTANG", JumlahKarakter));
                strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // Each row is a 13-character label, " : " and the value right-aligned in 24
                // characters, which fills exactly 40 when JumlahKarakter is 40; a larger width
                // only adds trailing spaces.
                strBuilder.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("User", _User.ToString(), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("Pelanggan", _Supplier.ToString(), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), JumlahKarakter));
                strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // The balance is read as it stood right after this payment (rows recorded up to
                // it), so a reprint after further payments still shows the balance of this one.
                double totalPiutang = PelangganDao.GetTotalPiutang(_KodeCustomer, _NoBukti);

                // That balance already has the payment taken off, so the opening balance is
                // rebuilt by adding the payment back; for example, 150,000 still owed after paying
                // 50,000 prints an opening balance of 200,000.
                strBuilder.AppendLine(CreateFooterTotal("Saldo Awal", NumberHelper.Separator(totalPiutang + _Bayar), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), JumlahKarakter));
                strBuilder.AppendLine(CreateFooterTotal("Saldo Akhir", NumberHelper.Separator(totalPiutang.ToString()), JumlahKarakter));
                strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                // The user code and the print time go on two separate lines here, whereas the
                // preview joins them on one.
                strBuilder.AppendLine(CreateUser(MainProgram.KodeUser, JumlahKarakter));
                strBuilder.AppendLine(CreateUser(_TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
                strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                // The whole receipt goes out in one raw write, so nothing passes through the
                // PrintDocument or its paper size.
                PrintDirectHelper.RawPrinter.SendStringToPrinter(CymeNo.Settings.Penjualan.PrinterNameCetakNota, strBuilder.ToString());
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Runs the rekap query for the stored dates and user and returns how many rows it yields,
        /// loading all of them into a DataTable to count them.
        /// </summary>
        private static int panggildatabase()
        {
            using (FbCommand DbCommand = new FbCommand())
            {
                DbCommand.CommandType = CommandType.Text;
                DbCommand.Connection = MainProgram.Conn;
                DbCommand.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQLRekap(_TglTransaksi, _TglCetak, _User, PrintDirectEnums.EnumPrintNota.NotaTotalPembelian);
                using (FbDataReader rd = DbCommand.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    dt.Load(rd);
                    return (dt.Rows.Count);
                }
            }
        }

        /// <summary>
        /// Runs each time the preview renders the document; it rebuilds the receipt at a fixed 40
        /// characters and draws it as one string at (4, 0). HasMorePages is never set, so the
        /// receipt is always a single page.
        /// </summary>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            int JumlahKarakter = 40;
            float xc = 4;
            float yx = 0;

            JumlahDetail = 0;

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine(string.Empty);

            if (SettingAppHelper.Header1 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
            if (SettingAppHelper.Header2 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
            if (SettingAppHelper.Header3 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
            if (SettingAppHelper.Header4 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
            if (SettingAppHelper.Header5 != string.Empty) strBuilder.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));
            
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            strBuilder.AppendLine(CreateHeader("NOTA BAYAR PIUTANG", JumlahKarakter));
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

            strBuilder.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), JumlahKarakter));
            strBuilder.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), JumlahKarakter));
            strBuilder.AppendLine(CreateFooterTotal("User", _User.ToString(), JumlahKarakter));
            // The customer row is labelled "Supplier" here and "Pelanggan" in Cetak, so the
            // preview and the printed receipt differ in that label.
            strBuilder.AppendLine(CreateFooterTotal("Supplier", _Supplier.ToString(), JumlahKarakter));
            strBuilder.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), JumlahKarakter));
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

            // Queried again on every render, so the preview shows the balance as stored at the
            // moment it is drawn.
            double totalPiutang = PelangganDao.GetTotalPiutang(_KodeCustomer, _NoBukti);

            strBuilder.AppendLine(CreateFooterTotal("Saldo Awal", NumberHelper.Separator(totalPiutang + _Bayar), JumlahKarakter));
            strBuilder.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), JumlahKarakter));
            strBuilder.AppendLine(CreateFooterTotal("Saldo Akhir", NumberHelper.Separator(totalPiutang.ToString()), JumlahKarakter));
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            // Joined with " | " on one line; for a 5-character user code the 19-character
            // timestamp gives 27 characters, padded to 40.
            strBuilder.AppendLine(CreateUser(MainProgram.KodeUser + " | " + _TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
            strBuilder.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

            // The line breaks from AppendLine split the string into rows; only a starting point is
            // given, so DrawString does not wrap, and a row longer than the page runs past its
            // edge.
            e.Graphics.DrawString(strBuilder.ToString(),
                                  FontFooter,
                                  Brushes.Black, xc, yx, new StringFormat());
        }

        private static string CreateHeader(string s, int fixedLength)
        {
            string x = s;
            string spcKanan = string.Empty;
            // Text longer than the width is cut to the width, so the padding count below is
            // never negative.
            if (x.Length > fixedLength) x = x.Substring(0, fixedLength);

            // Spare width to share between the two sides.
            int SisanyaBerapa = fixedLength - x.Length;

            // Both sides get the same number of spaces, half the spare width rounded down, so the text
            // is centred; for example, 10 characters in 40 gives 15 spaces on each side.
            for (int i = 1; i <= Math.Floor(SisanyaBerapa / 2.00); i++)
            {
                spcKanan += " ";
            }

            string lstRes = spcKanan + x + spcKanan;

            // When the spare width is odd, rounding down leaves one space short (7 characters in 40
            // gives 16 on each side, 39 in all), and PadRight adds it on the right, so the line
            // matches the set width.
            return lstRes.PadRight(fixedLength);
        }

        /// <summary>
        /// One full-width line of the given character, used with '=' to frame sections.
        /// </summary>
        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// A 21-character blank margin, a "+" and 10 dashes make 32 characters, then padded to the
        /// width.
        /// </summary>
        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 21);
            string xlabelMargin2 = PrintDirectHelper.StringPrinter.FixedLength("+", 1);
            string xPemisah = PrintDirectHelper.StringPrinter.PrintChar('-', 10);

            return string.Format("{0}{1}{2}", xlabelMargin, xlabelMargin2, xPemisah).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// A 10-character blank margin followed by the value padded to width minus 10; PadRight
        /// never shortens, so a longer value makes the line wider than the width.
        /// </summary>
        private static string CreateTglTransaksi(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 10);
            string xValue = s.PadRight(jumlahKarakter - 10);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The label "Tgl cetak : " followed by the value padded to width minus 10.
        /// </summary>
        private static string CreateTglCetak(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength("Tgl cetak : ", 0);
            string xValue = s.PadRight(jumlahKarakter - 10);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// With the empty label the value is padded to width minus 10 and then to the full width,
        /// ending as 40 characters at width 40; a longer value is kept whole, as PadRight does not
        /// cut.
        /// </summary>
        private static string CreateUser(string s, int jumlahKarakter)
        {
            string xlabelMargin = PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 0);
            string xValue = s.PadRight(jumlahKarakter - 10);

            return string.Format("{0}{1}", xlabelMargin, xValue).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// 13 + 3 + 24 = 40 characters for label, separator and value.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            string xLblName = PrintDirectHelper.StringPrinter.FixedLength(LblName, 13);
            string xTitik = " : ";
            string xValue = PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 24);
            return string.Format("{0}{1}{2}", xLblName, xTitik, xValue).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Stores the receipt data for the handlers and shows the preview modally; it returns only
        /// after the dialog has been closed.
        /// </summary>
        public static void PrintTotal(DateTime TglTransaksi, DateTime TglCetak,
                                    string NoBukti,
                                    string Supplier,
                                    string User,
                                    string Jenis,
                                    string Ref,
                                    double Bayar,
                                    string Kode)
        {
            try
            {
                _TglCetak = TglCetak;
                _TglTransaksi = TglTransaksi;
                _User = User;
                _NoBukti = NoBukti;
                _Supplier = Supplier;
                _Jenis = Jenis;
                _Ref = Ref;
                _Bayar = Bayar;
                _KodeCustomer = Kode;
                // A fixed extra height of 20, since this receipt has no detail rows to count.
                int panjang = 1 * 20;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;
                // PaperSize takes hundredths of an inch, so the page is 3.2 inches wide and 3.4
                // inches high.
                PaperSize ps = new PaperSize("NotaSize", 320, 320 + panjang);
               
                printDoc.DefaultPageSettings.PaperSize = ps;
                printDoc.DefaultPageSettings.Landscape = false;

                // This button replaces the first item of the toolbar, found by casting the
                // dialog's second control to ToolStrip, so clicking print calls Cetak rather than
                // printing the PrintDocument; the cast throws if that control is not a ToolStrip.
                ToolStripButton print = new ToolStripButton();
                print.Image = Properties.Resources.print_20;
                print.DisplayStyle = ToolStripItemDisplayStyle.Image;
                print.Click += new System.EventHandler(printPreview_PrintClick);
                ((ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)printPreview.Controls[1]).Items.Insert(0, print);
                printPreview.WindowState = FormWindowState.Maximized;
                // ShowDialog blocks until the preview closes; the dialog and document are then
                // disposed, so each call builds fresh ones.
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
    }
}
