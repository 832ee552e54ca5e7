/*
 * Prints a sales recap for a date range from amounts the caller has already worked out, without
 * running any database query. Cetak builds the text from top to bottom: setting headers, title,
 * period and user, then one line for each payment type and a total. It sends the finished text to
 * the named printer in one call. Each amount goes through NumberHelper.Separator and is placed in
 * a 32-character label-and-value line. Any exception is shown as an error message and not passed
 * on.
 */
using System;
using System.Text;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;
using KasirCafe;

using KasirCafe.Laporan;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;


namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    /// <summary>
    /// Holds the figures for one recap. Cetak only reads the fields, so repeated calls print the
    /// same text.
    /// </summary>
    public class MiniPOSRekap6cm : KasirCafe.Laporan.PrintDirect.InterfaceNota.IMiniPOSRekap6cm
    {

        private string _printerName = string.Empty;
        private System.DateTime _Date1 = DateTime.Now;
        private System.DateTime _Date2 = DateTime.Now;
        private string _User = string.Empty;
        /// <summary>
        /// These amounts belong to each instance. The constructor sets them, and Cetak prints
        /// the values given to this instance.
        /// </summary>
        private double _Tunai = 0;
        private double _Kredit = 0;
        private double _Kkredit = 0;
        private double _Kdebet = 0;
        private double _Total = 0;


        /// <summary>
        /// Stores every figure as given. Total is printed exactly as passed and is not compared
        /// with the sum of the four payment amounts.
        /// </summary>
        public MiniPOSRekap6cm(string printerName, System.DateTime Date1, System.DateTime Date2, string User,
            double Tunai, double Kredit, double Kkredit, double Kdebet, double Total)
        {
            _printerName = printerName;
            _Date1 = Date1;
            _Date2 = Date2;
            _User = User;

            _Tunai = Tunai;
            _Kredit = Kredit;
            _Kkredit = Kkredit;
            _Kdebet = Kdebet;
            _Total = Total;
        }


        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;


        /// <summary>
        /// JumlahKarakter sets the width of headers, rules and padding. The label and value columns
        /// inside the amount lines stay fixed at 32.
        /// </summary>
        public void Cetak(int JumlahKarakter, int lineFeed)
        {
            try
            {
                var strFormatData = new StringBuilder();

                // A blank first line is added, followed by setting headers 1 to 5; each header
                // that equals the empty string is skipped.
                strFormatData.AppendLine(string.Empty);

                //HEADER
                if (Helper.SettingAppHelper.Header1 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header1, JumlahKarakter));
                if (Helper.SettingAppHelper.Header2 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header2, JumlahKarakter));
                if (Helper.SettingAppHelper.Header3 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header3, JumlahKarakter));
                if (Helper.SettingAppHelper.Header4 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header4, JumlahKarakter));
                if (Helper.SettingAppHelper.Header5 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header5, JumlahKarakter));

                // Create Garis pemisah
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                strFormatData.AppendLine(CreateHeader("REKAP PENJUALAN", JumlahKarakter));
                // The two dates are compared as dd/MM/yyyy text, so two times on the same day
                // print a single date. A real range is 10 + 1 + 10 = 21 characters, which fits the
                // 22 left after the label at width 32.
                if (_Date1.ToString("dd/MM/yyyy") == _Date2.ToString("dd/MM/yyyy"))
                    strFormatData.AppendLine(CreatePeriode(_Date1.ToString("dd/MM/yyyy"), JumlahKarakter));
                else
                    strFormatData.AppendLine(CreatePeriode(_Date1.ToString("dd/MM/yyyy") + "-" + _Date2.ToString("dd/MM/yyyy"), JumlahKarakter));
                // The user line shows MainProgram.KodeUser as it is at print time.
                strFormatData.AppendLine(CreateUser(MainProgram.KodeUser, JumlahKarakter));
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                // Each double becomes text under the current culture before Separator formats it.
                // The lines print in this order: cash, credit, debit card, credit card, then the
                // total.
                strFormatData.AppendLine(CreateFooterTotal("Tunai", Helper.NumberHelper.Separator(_Tunai.ToString()), JumlahKarakter));
                strFormatData.AppendLine(CreateFooterTotal("Kredit", Helper.NumberHelper.Separator(_Kredit.ToString()), JumlahKarakter));
                strFormatData.AppendLine(CreateFooterTotal("Kartu Debit", Helper.NumberHelper.Separator(_Kdebet.ToString()), JumlahKarakter));
                strFormatData.AppendLine(CreateFooterTotal("Kartu Kredit", Helper.NumberHelper.Separator(_Kkredit.ToString()), JumlahKarakter));
                strFormatData.AppendLine(CreateFooterTotal("Total", Helper.NumberHelper.Separator(_Total.ToString()), JumlahKarakter));
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // Nothing is sent unless every line above was built without an exception.
                RawPrinter.SendStringToPrinter(_printerName, strFormatData.ToString());
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

        #region Method

        /// <summary>
        /// Longer text is cut to fixedLength. The rest is centred with half the spare space,
        /// rounded down, on each side, and PadRight adds one more space on the right when the spare
        /// count is odd. For example, a 10-character header at width 32 gets 11 spaces before it
        /// and 11 after.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string Data = s;
            string strspace = string.Empty;
            ////panjang string data harus lbh pendek dr panjang keteriakan
            if (Data.Length > fixedLength)
                Data = Data.Substring(0, fixedLength);

            ////jml karakter yg akan ditambahkan
            int JmlKarakter = fixedLength - Data.Length;

            ////tambah spasi sebelum & dibelakang header
            for (int i = 1; i <= JmlKarakter / 2; i++)
                strspace += " ";

            //   //gabungkan spasi+header spasi
            string Val = strspace + Data + strspace;


            return Val.PadRight(fixedLength);

        }
        /// <summary>
        /// Produces a full-width rule made of the given character.
        /// </summary>
        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 21),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("+", 1),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.PrintChar('-', 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// "Periode : " is 10 characters, so the value gets width - 10, which is 22 at width 32.
        /// </summary>
        private static string CreatePeriode(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Periode : ", 10),
                (s.PadRight(jumlahKarakter - 10))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// "User    : " is also 10 characters, which keeps the user value in the same column as the
        /// period value.
        /// </summary>
        private static string CreateUser(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("User    : ", 10),
                (s.PadRight(jumlahKarakter - 10))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// A 15-character label, " : " and a 14-character right-aligned value make 32. "Kartu
        /// Kredit", at 12 characters, is the longest label used and fits.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(LblName, 15),
                " : ",
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 14))
                   .PadRight(jumlahKarakter);
        }


        #endregion
    }
}
