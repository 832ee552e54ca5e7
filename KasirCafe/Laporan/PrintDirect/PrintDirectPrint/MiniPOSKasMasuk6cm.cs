/*
 * Prints a cash-in slip for one voucher number to a named printer as plain text. Cetak runs one
 * query built from the voucher number and turns its rows into fixed-width lines with the private
 * Create helpers. It then hands the whole text to RawPrinter in a single call, after the reader
 * and command have been disposed. The label and value columns in the footer helpers add up to 32
 * characters, and every line is then padded to JumlahKarakter. Any failure is caught inside Cetak
 * and shown as an error message rather than passed to the caller.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Data;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe;

using KasirCafe.Laporan;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;


namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    /// <summary>
    /// Only the constructor sets the fields, so Cetak can be called more than once; each call
    /// reruns the query and prints again.
    /// </summary>
    public class MiniPOSKasMasuk6cm : KasirCafe.Laporan.PrintDirect.InterfaceNota.IMiniPOSKasMasuk6cm
    {

        private string _printerName = string.Empty;
        private string _Judul = string.Empty;
        private string _Nobukti = string.Empty;


        /// <summary>
        /// Only stores the arguments. No database or printer work happens until Cetak is called.
        /// </summary>
        public MiniPOSKasMasuk6cm(string printerName, string Nobukti)
        {
            _printerName = printerName;
            _Nobukti = Nobukti;
        }


        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;


        /* Kas Masuk */
        public void Cetak(int JumlahKarakter, int lineFeed)
        {
            // Exceptions from the query, the date parse or the printer send all land in the catch
            // below. The caller gets neither an exception nor a return value showing that the
            // print failed.
            try
            {
                var strFormatData = new StringBuilder();

                // The command runs on the shared MainProgram.Conn. Both using blocks end before
                // the printer call, so the reader is closed and the command disposed before
                // printing starts.
                using (FbCommand cmdsql = new FbCommand())
                {
                    cmdsql.CommandType = CommandType.Text;
                    cmdsql.Connection = MainProgram.Conn;
                    // The SQL text comes from a helper that is given the voucher number, the
                    // cash-in nota kind and the title field. Its result must contain the columns
                    // read below: tanggal, jeniskas, JenisAkun, Jumlah, Total, Keterangan and
                    // kodeuser.
                    cmdsql.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQLKasMasuk(_Nobukti, PrintDirectEnums.EnumPrintNota.NotaKasMasuk, _Judul);


                    using (FbDataReader rs = cmdsql.ExecuteReader())
                    {
                        // The first row is read here to print the header and the first detail. If
                        // the query returns no rows, this whole block is skipped and the printer
                        // receives only the closing '=' line.
                        if (rs.Read())
                        {

                            // Setting headers 1 to 5 follow. Any header that equals the empty
                            // string is left out completely, so an unused header leaves no blank
                            // gap.
                            strFormatData.AppendLine(string.Empty);

                            //HEADER
                            if (Helper.SettingAppHelper.Header1 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header1, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header2 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header2, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header3 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header3, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header4 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header4, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header5 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header5, JumlahKarakter));

                            // Create Garis pemisah
                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                            strFormatData.AppendLine(CreateHeader(_Judul, JumlahKarakter));

                            strFormatData.AppendLine(CreateGarisPemisah(' ', JumlahKarakter));

                            // A null tanggal prints "-". Otherwise the value's text is parsed back
                            // with DateTime.Parse under the current culture and shown as
                            // dd/MM/yyyy. That is 10 characters, which fits in the 22 left after
                            // the 10-character "Periode : " label at width 32.
                            strFormatData.AppendLine(CreatePeriode(rs["tanggal"] is DBNull ? "-" : System.DateTime.Parse(rs["tanggal"].ToString()).ToString("dd/MM/yyyy"), JumlahKarakter));


                            // A null jeniskas prints as an empty value, because DBNull.ToString
                            // returns an empty string.
                            strFormatData.AppendLine(CreateJenis(rs["jeniskas"].ToString(), JumlahKarakter));
                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                            //Data - 1
                            string NamaBarang = rs["JenisAkun"].ToString().PadRight(40).Substring(0, 32);
                            // NamaBarang above is padded to 40 and then cut to 32, so it is always
                            // exactly 32 characters. "Listrik" gains 25 trailing spaces, and a
                            // 45-character name loses its last 13.
                            string HargaBeli = Helper.NumberHelper.Separator(rs["Jumlah"].ToString());
                            // Total is read from the first row only and printed once at the
                            // bottom.
                            string HargaJual = Helper.NumberHelper.Separator(rs["Total"].ToString());
                            string Jumlah = rs["Keterangan"].ToString();
                            // The first row's kodeuser is the value that the footer prints on the
                            // right.
                            string Pelanggan = rs["kodeuser"].ToString();

                            // The footer date and time are taken when the slip is printed, not
                            // from the transaction date shown in the Periode line.
                            string Tanggal = KasirCafe.Laporan.PrintDirect.PrintDirectHelper.DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                            string Jam = KasirCafe.Laporan.PrintDirect.PrintDirectHelper.DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");

                            // Each detail takes two lines: the account name on the first and its
                            // amount, right-aligned, on the second.
                            strFormatData.AppendLine(CreateIsi1(NamaBarang, JumlahKarakter));
                            strFormatData.AppendLine(CreateIsi2(HargaBeli, string.Empty, JumlahKarakter));

                            // The remaining rows repeat the same two-line detail. HargaJual and
                            // Pelanggan keep the values taken from the first row.
                            while (rs.Read())
                            {
                                NamaBarang = rs["JenisAkun"].ToString().PadRight(40).Substring(0, 32);
                                HargaBeli = Helper.NumberHelper.Separator(rs["Jumlah"].ToString());
                                strFormatData.AppendLine(CreateIsi1(NamaBarang, JumlahKarakter));
                                strFormatData.AppendLine(CreateIsi2(HargaBeli, string.Empty, JumlahKarakter));
                            }

                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                            // The total printed is the first row's Total column. It is not summed
                            // from the Jumlah amounts listed above.
                            strFormatData.AppendLine(CreateFooterTotal("Total", HargaJual, JumlahKarakter));
                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                            /*Footer 2*/
                            strFormatData.AppendLine(CreateGarisPemisah(' ', JumlahKarakter));
                            strFormatData.AppendLine(CreateFooter2(Tanggal, Jam, Pelanggan, JumlahKarakter));
                        }
                    }
                }

                // This line is appended even when no row was found, so the text sent to the
                // printer is never empty.
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                // The text is sent in one piece only after every line has been built, so an
                // exception anywhere above means nothing reaches the printer.
                RawPrinter.SendStringToPrinter(_printerName, strFormatData.ToString());
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

        #region Method

        /// <summary>
        /// Centres text by putting the same number of spaces on both sides, then pads on the right
        /// up to the width. Half the spare is rounded down. Example: "REKAP PENJUALAN" (15 chars)
        /// at width 32 leaves 17; 8.5 gives 8, giving 8 + 15 + 8 = 31, then one space is padded
        /// on to reach 32.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            // A null s throws at Data.Length. Text longer than the width is cut to the width, so
            // JmlKarakter is never negative. An empty title comes out as 16 + 16 spaces at width
            // 32.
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
        /// Used both for '=' rules and, with a space character, for blank spacer lines of full
        /// width.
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
        /// "Periode : " is exactly 10 characters. The value is padded to width - 10, so at width 32
        /// a dd/MM/yyyy date plus 12 spaces fills the line.
        /// </summary>
        private static string CreatePeriode(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Periode : ", 10),
                (s.PadRight(jumlahKarakter - 10))).PadRight(jumlahKarakter);
        }

        private static string CreateUser(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("User    : ", 10),
                (s.PadRight(jumlahKarakter - 10))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// A 15-character label, three spaces and a 14-character right-aligned value make 32. The
        /// final PadRight only lengthens the line, so on narrower paper it stays 32 long.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(LblName, 15),
                "   ",
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 14))
                   .PadRight(jumlahKarakter);
        }

        private static string CreateFooterUser(string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 14))
                       .PadRight(jumlahKarakter);
        }

        /// <summary>
        /// "Jenis Kas  : " is 13 characters, which leaves width - 13 for the value.
        /// </summary>
        private static string CreateJenis(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Jenis Kas  : ", 13),
                (s.PadRight(jumlahKarakter - 13))).PadRight(jumlahKarakter);
        }

        private static string CreateKeterangan(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(" ", 0),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Given the 32-character name built in Cetak, the inner PadRight to width - 11 changes
        /// nothing at width 32. The outer one matters only on wider paper.
        /// </summary>
        private static string CreateIsi1(string NamaBarang, int jumlahKarakter)
        {
            return string.Format("{0}", (NamaBarang.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }


        /// <summary>
        /// The amounts are right-aligned together in one 32-char field, so on a 32-char paper width
        /// they end at the right margin.
        /// </summary>
        private static string CreateIsi2(string HargaBeli, string JumlahHarga, int jumlahKarakter)
        {
            // Cetak passes an empty second amount, which makes the first field the full 32
            // characters and the second field zero-width.
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(HargaBeli, 32 - JumlahHarga.Length),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(JumlahHarga, JumlahHarga.Length)).PadRight(jumlahKarakter);
        }


        /// <summary>
        /// The date in 10, one space, the time in 7 and the user code right-aligned in 14 add up to
        /// 32. dd/MM/yyyy fills its 10 exactly, and HH:mm uses 5 of its 7.
        /// </summary>
        private static string CreateFooter2(string Tanggal, string Jam, string Item, int jumlahKarakter)
        {
            return string.Format("{0} {1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(Tanggal, 10), KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(Jam, 7),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Item, 14)).PadRight(jumlahKarakter);
        }

        #endregion
    }
}
