/*
 * Generates the next code or document number for master records and transactions by querying the
 * Firebird database through the shared MainProgram.Conn, which must already be open.
 * PasangKodeDepan supplies the letter prefix for a table name, and ReplaceNamaTabel folds the item
 * subtypes onto the BARANG table. KodeOtomatis, NomorOtomatis, NoBukti, IDPasien and BarcodeEmas
 * each combine these with a date, branch or sequence suffix. The methods only read from the
 * database, and an empty table or day yields the first value of the sequence.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace KasirCafe.Helper
{
    public class KodeOtomatisHelper
    {
        public static string KodeOtomatis(string namaTabel)
        {
            string kodedepan = PasangKodeDepan(namaTabel);

            // This is the starting value when no matching code exists. An item subtype gets its
            // one-letter prefix plus seven digits (B0000001). A two-letter prefix gets four digits
            // (KS0001, or 000001 for PELANGGAN, whose prefix is 00). Any other prefix, including
            // the empty one of an unlisted table, gets five digits (G00001).
            string kode = ReplaceNamaTabel(namaTabel) == "BARANG" ? kodedepan + "0000001" : kodedepan + (kodedepan.Length == 2 ? "0001" : "00001");

            string sql = @"SELECT right(max(kode),{0}) AS kode from {1}{2} ";

            string filterKhusus = string.Empty;

            // JASA, PAKET, MENU, LAINLAIN and BARANG rows share the BARANG table, so filtering on
            // the first letter of KODE keeps a separate sequence per subtype. These checks match
            // upper-case names only.
            if (namaTabel == "PAKET") filterKhusus = " WHERE SUBSTRING(KODE from 1 for 1) = 'K' ";
            else if (namaTabel == "JASA") filterKhusus = " WHERE SUBSTRING(KODE from 1 for 1) = 'J' ";
            else if (namaTabel == "BARANG") filterKhusus = " WHERE SUBSTRING(KODE from 1 for 1) = 'B' ";
            else if (namaTabel == "MENU") filterKhusus = " WHERE SUBSTRING(KODE from 1 for 1) = 'M' ";
            else if (namaTabel == "LAINLAIN") filterKhusus = " WHERE SUBSTRING(KODE from 1 for 1) = 'L' ";

            FbCommand cmd = new FbCommand();
            cmd.Connection = MainProgram.Conn;
            // The RIGHT width must equal the digit count of the default above: 6 for PELANGGAN, 7
            // for the item table, 4 after a two-letter prefix and 5 otherwise.
            if (ReplaceNamaTabel(namaTabel) == "PELANGGAN")
            {
                cmd.CommandText = string.Format(sql, "6", ReplaceNamaTabel(namaTabel), filterKhusus);
            }
            else
            {
                cmd.CommandText = string.Format(sql, ReplaceNamaTabel(namaTabel) == "BARANG" ? "7" : kodedepan.Length == 2 ? "4" : "5", ReplaceNamaTabel(namaTabel), filterKhusus);
            }

            FbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            // MAX over no rows returns NULL, which reads as an empty string and keeps the default;
            // otherwise the suffix is parsed and incremented. Example: the highest KAS code KS0009
            // gives suffix 0009, parsed as 9, so the result is KS0010. A non-numeric suffix makes
            // int.Parse throw.
            if (reader[0].ToString() != string.Empty)
            {
                if (ReplaceNamaTabel(namaTabel) == "BARANG")
                {
                    kode = kodedepan + (int.Parse(reader[0].ToString()) + 1).ToString("0000000");
                }
                else if (ReplaceNamaTabel(namaTabel) == "PELANGGAN")
                {
                    // Customer codes are six digits with no prefix. Any PL in the suffix becomes
                    // 00 before parsing, so 000041 becomes 000042.
                    kode = (int.Parse(reader[0].ToString().Replace("PL","00")) + 1).ToString("000000");
                }
                else
                {
                    // The format string pads but does not truncate, so after 9999 a two-letter
                    // sequence continues with five digits, e.g. KS9999 becomes KS10000.
                    if (kodedepan.Length == 2) kode = kodedepan + (int.Parse(reader[0].ToString()) + 1).ToString("0000");
                    else kode = kodedepan + (int.Parse(reader[0].ToString()) + 1).ToString("00000");
                }
            }
            reader.Close();
            cmd.Dispose();
            return kode;
        }
        private static string PasangKodeDepan(string namaTabel)
        {
            string kode = string.Empty;
            // Only this lookup ignores case; ReplaceNamaTabel, the subtype filters and the table
            // names in the SQL use the string as given. An unlisted name yields an empty prefix.
            switch (namaTabel.ToUpper())
            {
                case "PELANGGAN": kode = "00"; break;
                case "KAS": kode = "KS"; break;
                case "SUPPLIER": kode = "SP"; break;
                case "PEGAWAI": kode = "PG"; break;
                case "BARANG": kode = "B"; break;
                case "JASA": kode = "J"; break;
                case "PAKET": kode = "K"; break;
                case "MENU": kode = "M"; break;
                case "LAINLAIN": kode = "L"; break;
                case "PRODUSEN": kode = "PD"; break;
                case "SALES": kode = "SL";break;
                case "PEMBELIAN": kode = "PB"; break;
                case "RETURPEMBELIAN": kode = "RB"; break;
                case "PENJUALAN": kode = "PJ"; break;
                case "RETURPENJUALAN": kode = "RJ"; break;
                case "PIUTANG": kode = "PT"; break;
                case "HUTANG": kode = "HT"; break;
                case "ORDERPENJUALAN": kode = "OJ"; break;
                case "ORDERPEMBELIAN": kode = "OB"; break;
                case "KASMASUK": kode = "KM"; break;
                case "KASKELUAR": kode = "KK"; break;
                case "MUTASIKAS": kode = "MK"; break;
                case "PENYESUAIANSTOK": kode = "PS"; break;
                case "STOKOPNAME": kode = "SO"; break;
                case "TAMBAHHUTANG": kode = "TH"; break;
                case "TAMBAHPIUTANG": kode = "TP"; break;
                case "MUTASISTOK": kode = "MG"; break;
                case "MUTASIITEMTAMBAH": kode = "MS"; break;
                case "KASBON": kode = "KB"; break;
                case "PENGGAJIAN": kode = "PG"; break;
                case "PEMBAYARANGAJI": kode = "BG"; break;
                case "GUDANG": kode = "G"; break;
                case "HEWAN": kode = "H"; break;
                case "DOKTER": kode = "D"; break;
            }
            return kode;
        }
        private static string ReplaceNamaTabel(string NamaTabel)
        {
            switch (NamaTabel)
            {
                case "JASA": return "BARANG";
                case "PAKET": return "BARANG";
                case "MENU": return "BARANG";
                case "LAINLAIN": return "BARANG";
                default: return NamaTabel;
            }
        }
        public static string NomorOtomatis(string NamaTabel, DateTime date, string KodeCabang)
        {
            // This throws if KodeCabang has fewer than three characters. The branch part and
            // hyphen only filter existing numbers; the returned number starts with B plus the
            // table prefix.
            string kodecabang = KodeCabang.Substring(0, 3) + "-";
            string kodedepan = "B" + PasangKodeDepan(NamaTabel);
            string kodetanggal = date.ToString("yyMMdd");
            string kode = kodedepan + kodetanggal + "0001";
            string kodekhusus = kodecabang + kodedepan + kodetanggal;

            // The LEFT length comes from kodekhusus. For example, branch JKT with PENJUALAN gives
            // JKT-BPJ plus six date digits, 13 characters in all. The last four characters of the
            // highest match are incremented, and an empty day keeps suffix 0001.
            string sql = @"SELECT RIGHT (MAX(NOMOR), 4) AS KODE FROM {0} WHERE LEFT(NOMOR, {1}) = @kodekhusus ";

            FbCommand cmd = new FbCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Connection = MainProgram.Conn;
            cmd.CommandText = string.Format(sql, NamaTabel, kodekhusus.Length);
            cmd.Parameters.AddWithValue("@kodekhusus", kodekhusus);

            FbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            if (reader[0].ToString() != string.Empty)
            {
                kode = kodedepan + kodetanggal + (int.Parse(reader[0].ToString()) + 1).ToString("0000");
            }
            reader.Close();
            cmd.Dispose();
            return kode;
        }

        public static string IDPasien()
        {
            string kode = "01.00001";
            string sql = @"SELECT RIGHT(MAX(TRIM(NOMORKARTU)), 8) AS KODE FROM PELANGGAN  ";
            FbCommand cmd = new FbCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Connection = MainProgram.Conn;
            cmd.CommandText = sql;
            FbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            if (reader[0].ToString() != string.Empty)
            {
                // A stored maximum of 000000 restarts at the default 01.00001. Other values are
                // read as two digits, a dot and five digits; Substring(3, 5) throws on anything
                // shorter than eight characters.
                if (reader[0].ToString() == "000000") { reader.Close(); cmd.Dispose(); return kode; }

                // Example: 01.00042 becomes 01.00043, and 01.99999 rolls over to 02.00000, because
                // IDDepanPasien bumps the front part only when the back part is 99999.
                string iddepan = IDDepanPasien(reader[0].ToString().Substring(0, 2), reader[0].ToString().Substring(3, 5));
                string idbelakang = IDBelakangPasien(reader[0].ToString().Substring(3, 5));
                kode = iddepan + "." + idbelakang;
            }
            reader.Close();
            cmd.Dispose();
            return kode;
        }

        private static string IDDepanPasien(string IDDepan, string IDBelakang)
        {
            string iddepan = IDDepan;
            if (IDBelakang == "99999") iddepan = (int.Parse(IDDepan) + 1).ToString("00");
            return iddepan;
        }

        private static string IDBelakangPasien(string IDBelakang)
        {
            string idbelakang = IDBelakang;
            if (IDBelakang == "99999") idbelakang = "00000";
            else idbelakang = (int.Parse(IDBelakang) + 1).ToString("00000");
            return idbelakang;
        }

        /// <summary>
        /// Numbers by counting the rows dated on the given day and adding one, rather than reading
        /// a maximum. For example, three PENJUALAN rows on that day give BPJ, the yyMMdd date and
        /// 0004.
        /// </summary>
        public static string NoBukti(string NamaTabel, DateTime date, string KodeCabang)
        {
            string nomor = string.Empty;
            string kodedepan = "B" + PasangKodeDepan(NamaTabel);
            string kodetanggal = date.ToString("yyMMdd");

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // Some names are counted in a table with a different name. KASMASUK and KASKELUAR
                // share TRANSAKSIKAS and are told apart by KODETRANSAKSI. TAMBAHHUTANG and
                // TAMBAHPIUTANG count only HT0002 and PT0002 rows. Both mutation kinds count
                // MUTASISTOK by TGLKIRIM, so they share one daily count.
                if (NamaTabel == "KASMASUK" || NamaTabel == "KASKELUAR")
                {
                    string KodeExtra = NamaTabel == "KASMASUK" ? "KS0001" : "KS0002";
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='" + KodeExtra + "' AND TANGGAL BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, "TRANSAKSIKAS");
                }
                else if (NamaTabel == "TAMBAHHUTANG")
                {
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='HT0002' AND TANGGAL BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, "HUTANG");
                }
                else if (NamaTabel == "TAMBAHPIUTANG")
                {
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='PT0002' AND TANGGAL BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, "PIUTANG");
                }
                else if(NamaTabel == "MUTASISTOK")
                {
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TGLKIRIM BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, NamaTabel);
                }
                else if (NamaTabel == "MUTASIITEMTAMBAH")
                {
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TGLKIRIM BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, "MUTASISTOK");
                }
                else
                {
                    string sql = @"SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TANGGAL BETWEEN @awal AND @akhir ";
                    cmd.CommandText = string.Format(sql, NamaTabel);
                }
                cmd.Parameters.AddWithValue("@awal", date.Date);
                // The range runs from midnight to one second before the next midnight, which
                // covers the whole day at one-second resolution.
                cmd.Parameters.AddWithValue("@akhir", date.Date.AddDays(1).AddSeconds(-1));
                
                using(FbDataReader reader = cmd.ExecuteReader())
                {
                    // COUNT returns one row, 0 when nothing matches, so an empty day yields suffix
                    // 0001 through the increment.
                    if (reader.Read())
                    {
                        nomor = kodedepan + kodetanggal + (int.Parse(reader[0].ToString()) + 1).ToString("0000");
                    }
                    else nomor = kodedepan + kodetanggal + "0001";
                }
            }
            return nomor;
        }
        public static string BarcodeEmas(DateTime date, string KodeCabang)
        {
            // The branch part is three characters and yyMMdd six, which is why the query compares
            // LEFT(BARCODE, 9). A KodeCabang shorter than three characters throws.
            string kodecabang = KodeCabang.Substring(0, 3);
            string kodetanggal = date.ToString("yyMMdd");
            string kode = kodecabang + kodetanggal + "00000";
            string kodekhusus = kodecabang + kodetanggal;

            string sql = @"SELECT RIGHT (MAX(BARCODE), 5) AS KODE FROM DETAILBARCODEEMAS WHERE LEFT(BARCODE, 9) = @kodekhusus ";

            FbCommand cmd = new FbCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Connection = MainProgram.Conn;
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("@kodekhusus", kodekhusus);

            FbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            // With no barcode for that branch and day the suffix stays 00000; otherwise it is the
            // highest existing suffix, re-padded to five digits.
            if (reader[0].ToString() != string.Empty)
            {
                kode = kodecabang + kodetanggal + int.Parse(reader[0].ToString()).ToString("00000");
            }
            reader.Close();
            cmd.Dispose();
            return kode;
        }
    }
}
