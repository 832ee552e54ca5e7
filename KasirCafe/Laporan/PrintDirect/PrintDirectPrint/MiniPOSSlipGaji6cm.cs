/*
 * Prints a payslip for one payroll number using three queries on MainProgram.Conn, run one after
 * another. The first query fills the employee block: name, position, month and an optional week.
 * The second and third list the earning components (POSISI = 1) and the deduction components
 * (POSISI = -1), adding each amount to a running total as it is printed. Net pay is earnings minus
 * deductions, worked out here rather than read from the database. All lines are built first and
 * sent to the printer in one call; any exception is shown as a message instead.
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
    /// Only the constructor sets the printer name and payroll number; Cetak reads them on every
    /// call.
    /// </summary>
    public class MiniPOSSlipGaji6cm : KasirCafe.Laporan.PrintDirect.InterfaceNota.IMiniPOSSlipGaji6cm
    {
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;

        /// <summary>
        /// Only stores the arguments. The queries run inside Cetak.
        /// </summary>
        public MiniPOSSlipGaji6cm(string printerName,string NoBukti)
        {
            _printerName = printerName;
            _NoBukti = NoBukti;
        }


        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;

        public void Cetak(int JumlahKarakter, int lineFeed)
        {
            try
            {
                var strFormatData = new StringBuilder();

                using (FbCommand cmdsql = new FbCommand())
                {
                    cmdsql.CommandType = CommandType.Text;
                    cmdsql.Connection = MainProgram.Conn;
                    // The header data comes from a helper-built query for the payslip kind, and
                    // only its first row is read.
                    cmdsql.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQL(_NoBukti, PrintDirectEnums.EnumPrintNota.SlipGaji);

                    using (FbDataReader rs = cmdsql.ExecuteReader())
                    {
                        // If no row is found, the headers, title and employee block are skipped.
                        // The earnings, deductions and totals below are still queried and printed.
                        if (rs.Read())
                        {

                            strFormatData.AppendLine(string.Empty);

                            //HEADER
                            if (Helper.SettingAppHelper.Header1 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header1, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header2 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header2, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header3 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header3, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header4 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header4, JumlahKarakter));
                            if (Helper.SettingAppHelper.Header5 != string.Empty) strFormatData.AppendLine(CreateHeader(Helper.SettingAppHelper.Header5, JumlahKarakter));

                            // Create Garis pemisah
                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                            strFormatData.AppendLine(CreateHeader("SLIP GAJI", JumlahKarakter));

                            // The number printed is the constructor argument, not a column from
                            // the row.
                            strFormatData.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                            strFormatData.AppendLine(CreateNama(rs["NAMAPEGAWAI"] is DBNull ? "-" : rs["NAMAPEGAWAI"].ToString(), JumlahKarakter));
                            strFormatData.AppendLine(CreateJabatan(rs["NAMAJABATAN"] is DBNull ? "-" : rs["NAMAJABATAN"].ToString(), JumlahKarakter));
                            // BULANGAJI is parsed from its text and shown as the full month name
                            // and year in the current culture. A null value prints "-".
                            strFormatData.AppendLine(CreateBulan(rs["BULANGAJI"] is DBNull ? "-" : System.DateTime.Parse(rs["BULANGAJI"].ToString()).ToString("MMMM yyyy"), JumlahKarakter));
                            // The week line is left out completely when MINGGUGAJI is null.
                            if (!(rs["MINGGUGAJI"] is DBNull) ) strFormatData.AppendLine(CreateMinggu(rs["MINGGUGAJI"] is DBNull ? "-" : rs["MINGGUGAJI"].ToString(), JumlahKarakter));
                            // Create Garis pemisah
                            strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        }
                    }
                }

                // Running total of the earning amounts. It stays 0 when no rows match, and the
                // section then prints only its title, the short rule and a zero total.
                var TotalPenghasilan = 0.0;
                strFormatData.AppendLine(CreateJudulIsi("PENGHASILAN", JumlahKarakter));
                using (FbCommand cmdsql = new FbCommand())
                {
                    cmdsql.CommandType = CommandType.Text;
                    cmdsql.Connection = MainProgram.Conn;
                    // Components with POSISI = 1 are earnings. The payroll number is passed as a
                    // parameter instead of being joined into the SQL text, and it is matched
                    // against P.NOMOR.
                    cmdsql.CommandText = "SELECT P.NOBUKTI, KG.NAMA AS NAMAKOMPONENGAJI , DP.JUMLAH, DP.POSISI FROM DETAILPENGGAJIAN DP " +
                                     "INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) INNER JOIN KOMPONENGAJI KG ON(KG.ID = DP.IDKOMPONEN) " +
                                     "WHERE P.NOMOR = @NoBukti AND DP.POSISI = 1";
                    cmdsql.Parameters.AddWithValue("@NoBukti", _NoBukti);
                    using (FbDataReader rs = cmdsql.ExecuteReader())
                    {
                        // Each row prints one component line and adds its amount in the same pass,
                        // so the printed lines and the total always cover the same rows.
                        while (rs.Read())
                        {
                            strFormatData.AppendLine(CreateIsi(
                                rs["NAMAKOMPONENGAJI"] is DBNull ? "-" : rs["NAMAKOMPONENGAJI"].ToString(),
                                rs["JUMLAH"] is DBNull ? "0" : Helper.NumberHelper.Separator(rs["JUMLAH"].ToString()),
                                JumlahKarakter));
                            // A null amount prints "0" and adds 0. Otherwise the value's text is
                            // parsed back as a double, and both the conversion and the parse use
                            // the current culture.
                            TotalPenghasilan += rs["JUMLAH"] is DBNull ? 0.0 : double.Parse(rs["JUMLAH"].ToString());
                        }
                    }
                }

                strFormatData.AppendLine(CreateGarisPemisahPendek(JumlahKarakter));
                // This total line uses the double overload of Separator on the summed value.
                strFormatData.AppendLine(CreateFooterTotal("TOTAL PENGHASILAN", Helper.NumberHelper.Separator(TotalPenghasilan), JumlahKarakter));

                // Running total of the deductions, built the same way as the earnings total.
                var TotalPotongan = 0.0;
                strFormatData.AppendLine(string.Empty);
                strFormatData.AppendLine(CreateJudulIsi("POTONGAN", JumlahKarakter));
                using (FbCommand cmdsql = new FbCommand())
                {
                    cmdsql.CommandType = CommandType.Text;
                    cmdsql.Connection = MainProgram.Conn;
                    // Components with POSISI = -1 are deductions, printed as positive amounts and
                    // subtracted only when the net pay is worked out.
                    cmdsql.CommandText = "SELECT P.NOBUKTI, KG.NAMA AS NAMAKOMPONENGAJI , DP.JUMLAH, DP.POSISI FROM DETAILPENGGAJIAN DP " +
                                     "INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) INNER JOIN KOMPONENGAJI KG ON(KG.ID = DP.IDKOMPONEN) " +
                                     "WHERE P.NOMOR = @NoBukti AND DP.POSISI = -1";
                    cmdsql.Parameters.AddWithValue("@NoBukti", _NoBukti);
                    using (FbDataReader rs = cmdsql.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            strFormatData.AppendLine(CreateIsi(
                                rs["NAMAKOMPONENGAJI"] is DBNull ? "-" : rs["NAMAKOMPONENGAJI"].ToString(),
                                rs["JUMLAH"] is DBNull ? "0" : Helper.NumberHelper.Separator(rs["JUMLAH"].ToString()),
                                JumlahKarakter));
                            TotalPotongan += rs["JUMLAH"] is DBNull ? 0.0 : double.Parse(rs["JUMLAH"].ToString());
                        }
                    }
                }

                strFormatData.AppendLine(CreateGarisPemisahPendek(JumlahKarakter));
                strFormatData.AppendLine(CreateFooterTotal("TOTAL POTONGAN", Helper.NumberHelper.Separator(TotalPotongan), JumlahKarakter));

                // Create Garis pemisah
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                // Net pay is earnings minus deductions. With earnings of 2500000 and 300000 and a
                // deduction of 200000, the lines print 2800000, 200000 and then 2600000.
                strFormatData.AppendLine(CreateFooterTotal("TOTAL GAJI", Helper.NumberHelper.Separator(TotalPenghasilan-TotalPotongan), JumlahKarakter));

                // Create Garis pemisah
                strFormatData.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                
                RawPrinter.SendStringToPrinter(_printerName, strFormatData.ToString());
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

        #region Method

        /// <summary>
        /// Longer text is cut to fixedLength, then centred. "SLIP GAJI" is 9 characters, which
        /// leaves 23 spare at width 32. That gives 11 spaces on each side for 31 characters, and
        /// PadRight adds the 32nd.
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
        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// 21 blanks, a '+' and 10 dashes make 32. The dashes cover columns 22 to 31, the same
        /// columns as the 10-wide amount in CreateIsi (3 + 19 before it) and in CreateFooterTotal
        /// (19 + 3 before it).
        /// </summary>
        private static string CreateGarisPemisahPendek(int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(string.Empty, 21),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("+", 1),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.PrintChar('-', 10)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Each employee-block label, such as "No Bukti : ", is 11 characters, so all their values
        /// start in the same column.
        /// </summary>
        private static string CreateNoBukti(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("No Bukti : ", 11),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        private static string CreateNama(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Nama     : ", 11),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        private static string CreateJabatan(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Jabatan  : ", 11),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        private static string CreateBulan(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Bulan    : ", 11),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        private static string CreateMinggu(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength("Minggu   : ", 11),
                (s.PadRight(jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The two PadRight calls together leave the title left-aligned and padded to the full
        /// width.
        /// </summary>
        private static string CreateJudulIsi(string Judul, int jumlahKarakter)
        {
            return string.Format("{0}", Judul.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The " - " marker takes 3 characters, the component name 19 and the right-aligned amount
        /// 10, for a total of 32.
        /// </summary>
        private static string CreateIsi(string KomponenGaji, string Jumlah, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(" - ", 3),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(KomponenGaji, 19),
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Jumlah, 10)).PadRight(jumlahKarakter);
        }


        /// <summary>
        /// A 19-character label, " : " and a 10-character right-aligned value make 32. "TOTAL
        /// PENGHASILAN", at 17 characters, is the longest label used.
        /// </summary>
        private static string CreateFooterTotal(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.FixedLength(LblName, 19),
                " : ",
                KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 10))
                   .PadRight(jumlahKarakter);
        }
        #endregion
    }
}
