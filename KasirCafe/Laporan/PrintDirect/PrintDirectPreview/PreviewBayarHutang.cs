/*
 * Prints a supplier debt-payment receipt in two ways that share static state. PrintTotal stores
 * the payment details in static fields, then opens a maximized print preview whose page PrintPage
 * draws as plain monospaced text. The preview's first toolbar item is swapped for a button that
 * calls Cetak, which builds a similar text and sends it raw to the nota printer rather than
 * printing the previewed document. Both builders lay out their lines through the Create* helpers,
 * so PrintTotal must set the fields before either runs. The preview shows opening balance, payment
 * and closing balance, while the raw print shows a total looked up by reference and the payment.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Helper;
using CymeNo.Settings;
using KasirCafe.Helper.Dao;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewBayarHutang
    {
        /// <summary>
        /// Courier New is monospaced, so the fixed-width columns built by the helpers line up on
        /// screen; PrintPage draws with FontFooter.
        /// </summary>
        private static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);
        /// <summary>
        /// These copy the MainProgram values once, when the class's static fields are first
        /// initialised, so later changes there are not seen here.
        /// </summary>
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        private static int JumlahDetail = 0;
        /// <summary>
        /// Set by PrintTotal and read by PrintPage and Cetak; being static, they keep the last
        /// receipt's values between calls.
        /// </summary>
        private static DateTime _TglTransaksi, _TglCetak;
        private static string _User = string.Empty; 
        private static string _Supplier= string.Empty; 
        private static string _Jenis = string.Empty; 
        private static string _NoBukti = string.Empty; 
        private static string _Ref = string.Empty;
        private static double _Bayar = 0.00;
        private static double _Total = 0.00;
        /// <summary>
        /// The document the preview renders; each PrintTotal call creates and disposes it.
        /// </summary>
        private static PrintDocument printDoc;

        /// <summary>
        /// Handler for the replacement toolbar button: sends the receipt to the raw printer at 40
        /// columns instead of printing the previewed page, passing 6 as lineFeed.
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
        /// Builds the receipt as lines of JumlahKarakter width and sends it as one string to
        /// Penjualan.PrinterNameCetakNota. Any failure, including the database lookup for the
        /// total, is shown in a message box instead of being thrown.
        /// </summary>
        public static void Cetak(int JumlahKarakter, int lineFeed)
        {
            try
            {
                JumlahDetail = 0;
                StringBuilder strku = new StringBuilder();
                strku.AppendLine(string.Empty);
                // Each configured header is centred; empty header settings are skipped, so they
                // add no blank line.
                if (SettingAppHelper.Header1 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                if (SettingAppHelper.Header2 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                if (SettingAppHelper.Header3 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                if (SettingAppHelper.Header4 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                if (SettingAppHelper.Header5 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));
               
                strku.AppendLine(CreateGarisPemisah('=', JumlahKarakter));  
                strku.AppendLine(CreateHeader("NOTA BAYAR HUTANG", JumlahKarakter));                
                strku.AppendLine(CreateGarisPemisah('=', JumlahKarakter));                
                strku.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), JumlahKarakter));               
                strku.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), JumlahKarakter)); 
                 strku.AppendLine(CreateFooterTotal("User", _User.ToString(), JumlahKarakter)); 
                strku.AppendLine(CreateFooterTotal("Supplier", _Supplier.ToString(), JumlahKarakter));        
                strku.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), JumlahKarakter));        
                 
                // The total is read from the database by _Ref each time this runs, not taken from
                // PrintTotal's arguments.
                strku.AppendLine(CreateFooterTotal("Total", NumberHelper.Separator(HutangDao.GetSaldoCetakHutang(_Ref).ToString()), JumlahKarakter));
                strku.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), JumlahKarakter));                
                strku.AppendLine(CreateGarisPemisah('=', JumlahKarakter)); 

                // CreateUser pads to JumlahKarakter - 10 first, so a width below 10 makes PadRight
                // throw, which ends up in the message box.
                strku.AppendLine(CreateUser(MainProgram.KodeUser, JumlahKarakter));
                strku.AppendLine(CreateUser(_TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
                strku.AppendLine(CreateGarisPemisah('=', JumlahKarakter));               

                // No printer control codes are added here; the plain text goes out as built.
                RawPrinter.SendStringToPrinter(Penjualan.PrinterNameCetakNota, strku.ToString());
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Runs the recap query for the stored dates and user with the total-purchase nota type and
        /// returns its row count; it expects MainProgram.Conn to be open and lets query errors
        /// reach the caller.
        /// </summary>
        private static int panggildatabase()
        {
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = SQLNotaPrint.StrSQLRekap(_TglTransaksi, _TglCetak, _User, EnumPrintNota.NotaTotalPembelian);
                using (FbDataReader dRd = cmd.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    dt.Load(dRd);
                 return   dt.Rows.Count;
                }
            }
        }

        /// <summary>
        /// Preview page handler: rebuilds the receipt at a fixed 40 columns and draws it as one
        /// string at (4, 0). HasMorePages is never set, so everything has to fit on the single 320
        /// by 340 page.
        /// </summary>
        private static void PrintPage(Object sender, PrintPageEventArgs e)
        {
            int width = 40;
            float x = 4;
            float y = 0;
            JumlahDetail = 0;
            StringBuilder strku = new StringBuilder();
            strku.AppendLine(string.Empty);
            if (SettingAppHelper.Header1 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header1, width));
            if (SettingAppHelper.Header2 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header2, width));
            if (SettingAppHelper.Header3 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header3, width));
            if (SettingAppHelper.Header4 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header4, width));
            if (SettingAppHelper.Header5 != string.Empty) strku.AppendLine(CreateHeader(SettingAppHelper.Header5, width));
           
            strku.AppendLine(CreateGarisPemisah('=', width));  
            strku.AppendLine(CreateHeader("NOTA BAYAR HUTANG", width));                
            strku.AppendLine(CreateGarisPemisah('=', width));                
            strku.AppendLine(CreateFooterTotal("Tanggal", _TglTransaksi.ToString("dd/MM/yyyy"), width));               
            strku.AppendLine(CreateFooterTotal("NoBukti", _NoBukti.ToString(), width)); 
            strku.AppendLine(CreateFooterTotal("User", _User.ToString(), width)); 
            strku.AppendLine(CreateFooterTotal("Supplier", _Supplier.ToString(), width));        
            strku.AppendLine(CreateFooterTotal("Jenis", _Jenis.ToString(), width));     
            
            strku.AppendLine(CreateGarisPemisah('=', width));                 
            // This reads the supplier's debt as it stood right after this payment, which already
            // includes it, so it is shown as the closing balance, also on a later reprint.
            double saldoawal = SupplierDao.GetTotalHutang(SupplierDao.GetKodeSupplier(_Supplier), _NoBukti);
                
            // Example: if the lookup returns 150000 and _Bayar is 50000, Saldo Awal prints 200000,
            // Bayar 50000 and Saldo Akhir 150000.
            strku.AppendLine(CreateFooterTotal("Saldo Awal", NumberHelper.Separator((saldoawal + _Bayar)), width));
            strku.AppendLine(CreateFooterTotal("Bayar", NumberHelper.Separator(_Bayar.ToString()), width));      
            strku.AppendLine(CreateFooterTotal("Saldo Akhir", NumberHelper.Separator(saldoawal.ToString()), width));  
            strku.AppendLine(CreateGarisPemisah('=', width));

            strku.AppendLine(CreateUser(MainProgram.KodeUser + " | " + _TglCetak.ToString("dd/MM/yyyy HH:mm:ss"), width));
            strku.AppendLine(CreateGarisPemisah('=', width));

            // A default StringFormat is used, so the text's own spaces and newlines give the
            // layout.
            e.Graphics.DrawString(strku.ToString(), FontFooter, Brushes.Black, x, y, new StringFormat());
        }

        /// <summary>
        /// Centres s in fixedLength columns, cutting it to fixedLength first. Example: "ABC" at 40
        /// leaves a gap of 37, so 18 spaces go on each side for 39 characters and PadRight adds the
        /// 40th; an empty string gets 20 spaces each side.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string str = s;
            string str1 = string.Empty;
            string str2;
            if (str.Length > fixedLength) str = str.Substring(0, fixedLength);
            int i = fixedLength - str.Length;
            for (int j = 1; i / 2 >= j; j++)
            {
                str1 = str1 + " ";
            }
            str2 = str1 + str + str1;
            return str2.PadRight(fixedLength);
        }
              
        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// A short rule built from a 21-wide blank field, a "+" and ten dashes, padded to the line
        /// width; PadRight never shortens, so a smaller width leaves it as built.
        /// </summary>
        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(string.Empty, 0 + 21), StringPrinter.FixedLength("+", 1), StringPrinter.PrintChar('-', 10)).PadRight(jumlahKarakter);
        }
        
        private static string CreateTglTransaksi(string s, int jumlahKarakter)
        {
            // Indents s by a blank 10-wide field and pads it to the remaining width.
            return string.Format("{0}{1}", StringPrinter.FixedLength(string.Empty, 0 + 10), s.PadRight(jumlahKarakter - 10)).PadRight(jumlahKarakter);
        }

        private static string CreateTglCetak(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength("Tgl cetak : ", 0 + 0), s.PadRight(jumlahKarakter - 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The user line starts at the left margin; s is padded to width minus 10, then the whole
        /// line to the full width.
        /// </summary>
        private static string CreateUser(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength(string.Empty, 0 + 0), s.PadRight(jumlahKarakter - 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Label in a 13-wide field, " : ", then the value right-aligned in 24, which adds up to
        /// the 40 columns both builders use. The outer PadRight does not clip a longer result.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(LblName, 0+13),
                 " : " , 
                 StringPrinter.RightAlignment(Nilai, 0 + 24)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Stores the receipt data in the static fields, then shows the preview modally; the fields
        /// are set first because the preview calls PrintPage while it renders.
        /// </summary>
        public static void PrintTotal(DateTime TglTransaksi, DateTime TglCetak, string NoBukti, 
            string Supplier, string User, string Jenis, string Ref, double Bayar)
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
                int offset = 20;
                printDoc = new PrintDocument();
                printDoc.PrintPage += PrintPage;               
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = printDoc;

                // PaperSize is in hundredths of an inch, so the page is 3.2 inches wide and 3.4
                // inches tall with the 20 offset.
                PaperSize pSize = new PaperSize("NotaSize", 320, 320 + offset);
                printDoc.DefaultPageSettings.PaperSize = pSize;
                printDoc.DefaultPageSettings.Landscape = false;

                // This button replaces the first item of the preview's toolbar, so its print
                // action goes through Cetak to the raw printer.
                ToolStripButton btPrint = new ToolStripButton();
                btPrint.Image = Properties.Resources.print_20;
                btPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btPrint.Click += new EventHandler(printPreview_PrintClick);
                ((ToolStrip)printPreview.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)printPreview.Controls[1]).Items.Insert(0, btPrint);
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.ShowDialog();
                // ShowDialog blocks until the preview closes, so the dialog and document are
                // disposed only after that.
                printPreview.Dispose();
                printDoc.Dispose();
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the caller gets a plain Exception without the
                // inner exception's type or stack trace.
                throw new Exception(ex.Message);
            }
        }       
    }
}
