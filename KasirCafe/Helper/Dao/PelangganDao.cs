/*
 * Reads and writes customer records (PELANGGAN), their customer types (JENISPELANGGAN) and their
 * receivable balances in a Firebird database through the shared MainProgram.Conn. The search and
 * type-list methods fill DataTables. The lookups by code or by card number turn each row into a
 * PelangganInput through MapPelanggan, which runs GetIDJenisPelanggan and GetSaldoPiutang as
 * further queries on the same connection for every row. Simpan sends a whole PelangganInput to the
 * simpanpelanggan stored procedure, and IsNomorKartuDuplicate checks card numbers before such a
 * save. None of these methods opens or closes the connection.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace KasirCafe.Helper.Dao
{
    public class PelangganDao
    {
        /// <summary>
        /// Finds active customers (STATUSAKTIF = 1) whose name or code contains the text, ignoring
        /// case. The input is uppercased and single quotes are doubled before it is spliced into
        /// the SQL, so O'Neil becomes O''NEIL inside the literal. An empty string gives '%%' and
        /// matches every active customer, while null throws at ToUpper. The inner join drops
        /// customers with no matching type row.
        /// </summary>
        public static DataTable GetCariPelanggan(string NamaOrKode)
        {
            DataTable dtBarang = new DataTable();

            string strSql = string.Format(@"SELECT PELANGGAN.NAMA, ALAMAT, TELP, JENISPELANGGAN.NAMA AS NAMAJENISPELANGGAN, 
                KODE, PELANGGAN.IDJENISPELANGGAN  FROM PELANGGAN
                INNER JOIN JENISPELANGGAN ON(JENISPELANGGAN.ID = PELANGGAN.IDJENISPELANGGAN)
                WHERE PELANGGAN.STATUSAKTIF = 1 
                AND(UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(PELANGGAN.KODE) LIKE '%{0}%') 
                ORDER BY NAMA ", NamaOrKode.ToUpper().Replace("'", "''"));

            try
            {
                using (var dataAdapter = new FbDataAdapter(strSql, MainProgram.Conn))
                {
                    dataAdapter.SelectCommand.CommandType = CommandType.Text;
                    dataAdapter.Fill(dtBarang);
                    dataAdapter.Dispose();
                }
                return dtBarang;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static DataTable GetDTJenisPelanggan()
        {
            DataTable dt = new DataTable();
            // The first branch adds one row with an empty name and ID 0 ahead of all the real
            // types. Because it is FIRST 1 taken from JENISPELANGGAN itself, an empty type table
            // yields no rows at all, not even the blank one.
            string strSql = string.Format(@"SELECT FIRST 1 '' AS NAMA, 0 AS ID FROM JENISPELANGGAN
                UNION ALL
                SELECT NAMA, ID FROM JENISPELANGGAN ");

            try
            {
                using (var dataAdapter = new FbDataAdapter(strSql, MainProgram.Conn))
                {
                    dataAdapter.SelectCommand.CommandType = CommandType.Text;
                    dataAdapter.Fill(dt);
                    dataAdapter.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Matches the type name exactly but without regard to case, by uppercasing both sides. It
        /// returns 0 when no type matches or the id is NULL. If several types share a name, the
        /// first row read wins. A null name throws at ToUpper.
        /// </summary>
        public static int GetIDJenisPelanggan(string NamaJenisPelanggan)
        {
            int id = 0;
            string strSql = "select id from jenisPelanggan where upper(nama)=@Nama ";
            using (var cmd = new FbCommand(strSql, MainProgram.Conn))
            {
                cmd.Parameters.AddWithValue("@Nama", NamaJenisPelanggan.ToUpper());
                using (var dtr = cmd.ExecuteReader())
                {
                    if (dtr.Read())
                    { id = dtr["id"] is DBNull ? 0 : int.Parse(dtr["id"].ToString()); }
                }
            }
            return id;
        }

        /// <summary>
        /// Passes every field to the simpanpelanggan procedure by parameter name. perintah is
        /// converted to a smallint by StatusHelper.statusCommand, so the procedure decides from
        /// that value what kind of save to do.
        /// </summary>
        public static void Simpan(PelangganInput obj, BaseTUHL perintah)
        {
            using (var cmd = MainProgram.Conn.CreateCommand())
            {
                byte[] byteimage = null;
                cmd.CommandText = "simpanpelanggan";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("kode", FbDbType.VarChar).Value = obj.Kode;
                cmd.Parameters.AddWithValue("KodeCabang", FbDbType.VarChar).Value = obj.KodeCabang;
                // KodeSales is always sent as an empty string and StatusHargaPenjualan always as
                // 1, whatever the input object holds.
                cmd.Parameters.AddWithValue("KodeSales", FbDbType.VarChar).Value = "";  
                cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = obj.KodeUser;
                cmd.Parameters.AddWithValue("kota_", FbDbType.Integer).Value = obj.Kota_;
                cmd.Parameters.AddWithValue("idjenispelanggan", FbDbType.Integer).Value = obj.IdJenisPelanggan;
                cmd.Parameters.AddWithValue("nama", FbDbType.Text).Value = obj.Nama;
                cmd.Parameters.AddWithValue("alamat", FbDbType.Text).Value = obj.Alamat;
                cmd.Parameters.AddWithValue("kodepos", FbDbType.Text).Value = obj.KodePos;
                cmd.Parameters.AddWithValue("telp", FbDbType.Text).Value = obj.Telp;
                cmd.Parameters.AddWithValue("norek", FbDbType.Text).Value = obj.NoRek;
                cmd.Parameters.AddWithValue("bank", FbDbType.Text).Value = obj.Bank;
                cmd.Parameters.AddWithValue("npwp", FbDbType.Text).Value = obj.NPWP;
                cmd.Parameters.AddWithValue("pkp", FbDbType.Text).Value = obj.PKP;
                // Dates go to the procedure as text in year/month/day order, not as DateTime
                // values.
                cmd.Parameters.AddWithValue("tglpkp", FbDbType.Date).Value = obj.TglPKP.ToString("yyyy/MM/dd");
                cmd.Parameters.AddWithValue("saldopiutang", FbDbType.Double).Value = obj.SaldoPiutang;
                cmd.Parameters.AddWithValue("maxsaldopiutang", FbDbType.Double).Value = obj.MaxSaldoPiutang;
                cmd.Parameters.AddWithValue("nomorkartu", FbDbType.Text).Value = obj.NomorKartu;
                cmd.Parameters.AddWithValue("tglterbit", FbDbType.Date).Value = obj.TglTerbit.ToString("yyyy/MM/dd");
                cmd.Parameters.AddWithValue("tglexpired", FbDbType.Date).Value = obj.TglExpired.ToString("yyyy/MM/dd");
                // ToArray copies the whole stream buffer whatever its current Position, and a null
                // Foto sends a null parameter.
                if (obj.Foto != null) byteimage = obj.Foto.ToArray();
                cmd.Parameters.AddWithValue("foto", FbDbType.Binary).Value = byteimage;
                cmd.Parameters.AddWithValue("keterangan", FbDbType.Text).Value = obj.Keterangan;
                cmd.Parameters.AddWithValue("statusaktif", FbDbType.SmallInt).Value = obj.StatusAktif;
                cmd.Parameters.AddWithValue("StatusHargaPenjualan", FbDbType.SmallInt).Value = 1;
                cmd.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = obj.StatusUbah;
                cmd.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Takes at most the first six characters of the trimmed code, so " ABC1234 " is searched
        /// as "ABC123". The SQL trims the stored code as well, so padding on either side does not
        /// block a match. Returns an empty list when nothing matches, and null input throws at
        /// Trim.
        /// </summary>
        public static List<PelangganInput> GetPelangganByKode(string kode)
        {
            string kodeTrim = kode.Trim();
            if (kodeTrim.Length > 6)
                kodeTrim = kodeTrim.Substring(0, 6);

            var list = new List<PelangganInput>();
            using (var cmd = new FbCommand { CommandType = CommandType.Text, Connection = MainProgram.Conn })
            {
                cmd.CommandText = @"
            SELECT 
                pelanggan.kode, kota_ AS namakota,
                idjenispelanggan, jenispelanggan.nama AS namajenispelanggan, pelanggan.nama,
                alamat, kodepos, telp,
                norek, bank, npwp,
                pkp, tglpkp,
                maxsaldopiutang, nomorkartu, tglterbit,
                tglexpired, foto, keterangan,
                statusaktif
            FROM pelanggan
            INNER JOIN jenispelanggan 
                ON jenispelanggan.id = pelanggan.idjenispelanggan
            WHERE TRIM(pelanggan.kode) = @Kode";
                cmd.Parameters.AddWithValue("@Kode", kodeTrim);

                using (var dtr = cmd.ExecuteReader())
                {
                    while (dtr.Read())
                    {
                        list.Add(MapPelanggan(dtr));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Compares the card number exactly, without trimming. It throws when no customer matches,
        /// so a caller that gets a list back always gets at least one entry. Several entries come
        /// back only if the same card number is stored more than once.
        /// </summary>
        public static List<PelangganInput> GetPelangganByNomorKartu(string nomorKartu)
        {
            var list = new List<PelangganInput>();
            using (var cmd = new FbCommand { CommandType = CommandType.Text, Connection = MainProgram.Conn })
            {
                cmd.CommandText = @"
            SELECT 
                pelanggan.kode, kota_ as namakota,
                idjenispelanggan, jenispelanggan.nama as namajenispelanggan, pelanggan.nama,
                alamat, kodepos, telp,
                norek, bank, npwp,
                pkp, tglpkp,
                maxsaldopiutang, nomorkartu, tglterbit,
                tglexpired, foto, keterangan,
                statusaktif
            FROM pelanggan
            INNER JOIN jenispelanggan 
                ON (jenispelanggan.id = pelanggan.idjenispelanggan)
            WHERE pelanggan.nomorkartu = @NomorKartu";
                cmd.Parameters.AddWithValue("@NomorKartu", nomorKartu);

                using (var dtr = cmd.ExecuteReader())
                {
                    while (dtr.Read())
                    {
                        list.Add(MapPelanggan(dtr));
                    }
                }
            }

            if (list.Count == 0)
                throw new Exception("Data pelanggan berdasarkan nomor kartu tidak ditemukan.");

            return list;
        }

        /// <summary>
        /// Builds one PelangganInput from the reader's current row, giving NULL columns a default:
        /// empty text, 0, StatusAktif 1, or DateTime.Now for dates. A NULL NoRek becomes "UMUM".
        /// Date and number columns are read through ToString and then parsed with the current
        /// culture.
        /// </summary>
        private static PelangganInput MapPelanggan(FbDataReader dtr)
        {
            // IdJenisPelanggan is found again from the type name through GetIDJenisPelanggan
            // rather than read from the selected idjenispelanggan column. SaldoPiutang is worked
            // out fresh by GetSaldoPiutang. Each of these runs one extra query per row while the
            // outer reader is still open.
            var obj = new PelangganInput
            {
                Kode = dtr["Kode"] is DBNull ? string.Empty : dtr["Kode"].ToString(),
                NamaKota = dtr["NamaKota"] is DBNull ? string.Empty : dtr["NamaKota"].ToString(),
                NamaJenisPelanggan = dtr["NamaJenisPelanggan"] is DBNull ? string.Empty : dtr["NamaJenisPelanggan"].ToString(),
                IdJenisPelanggan = GetIDJenisPelanggan(dtr["NamaJenisPelanggan"].ToString()),
                Nama = dtr["Nama"] is DBNull ? string.Empty : dtr["Nama"].ToString(),
                Alamat = dtr["Alamat"] is DBNull ? string.Empty : dtr["Alamat"].ToString(),
                KodePos = dtr["KodePos"] is DBNull ? string.Empty : dtr["KodePos"].ToString(),
                Telp = dtr["Telp"] is DBNull ? string.Empty : dtr["Telp"].ToString(),
                NoRek = dtr["NoRek"] is DBNull ? "UMUM" : dtr["NoRek"].ToString(),
                Bank = dtr["Bank"] is DBNull ? string.Empty : dtr["Bank"].ToString(),
                NPWP = dtr["NPWP"] is DBNull ? string.Empty : dtr["NPWP"].ToString(),
                PKP = dtr["PKP"] is DBNull ? string.Empty : dtr["PKP"].ToString(),
                TglPKP = dtr["TglPKP"] is DBNull ? DateTime.Now : DateTime.Parse(dtr["TglPKP"].ToString()),
                SaldoPiutang = GetSaldoPiutang(dtr["Kode"].ToString()),
                MaxSaldoPiutang = dtr["MaxSaldoPiutang"] is DBNull ? 0 : double.Parse(dtr["MaxSaldoPiutang"].ToString()),
                NomorKartu = dtr["NomorKartu"] is DBNull ? string.Empty : dtr["NomorKartu"].ToString(),
                TglTerbit = dtr["TglTerbit"] is DBNull ? DateTime.Now : DateTime.Parse(dtr["TglTerbit"].ToString()),
                TglExpired = dtr["TglExpired"] is DBNull ? DateTime.Now : DateTime.Parse(dtr["TglExpired"].ToString()),
                Keterangan = dtr["Keterangan"] is DBNull ? string.Empty : dtr["Keterangan"].ToString(),
                StatusAktif = dtr["StatusAktif"] is DBNull ? 1 : int.Parse(dtr["StatusAktif"].ToString())
            };
            // Foto is set only when the column holds bytes; otherwise it keeps the value the
            // PelangganInput constructor gives it.
            if (!dtr["foto"].Equals(DBNull.Value))
            {
                byte[] byteimage = (byte[])dtr["foto"];
                obj.Foto = new MemoryStream(byteimage);
            }
            return obj;
        }

        /// <summary>
        /// Counts the customers holding this card number, leaving out kodePelanggan when one is
        /// given. Example: if customer P1 holds card C01, ("C01", "P1") counts 0 and returns false,
        /// while ("C01") counts 1 and returns true. A null card number is compared as an empty
        /// string, and stored NULL cards never match the equality test.
        /// </summary>
        public static bool IsNomorKartuDuplicate(string nomorKartu, string kodePelanggan = null)
        {
            // Only this fixed clause text is spliced into the SQL; both values are still bound as
            // parameters.
            var excludeClause = string.IsNullOrEmpty(kodePelanggan)
                ? ""
                : "AND KODE <> @KodePelanggan";

            string sql = string.Format(@"
        SELECT COUNT(*) 
        FROM PELANGGAN 
        WHERE NOMORKARTU = @NomorKartu
        {0}", excludeClause);

            using (var cmd = new FbCommand(sql, MainProgram.Conn))
            {
                cmd.Parameters.AddWithValue("@NomorKartu", nomorKartu ?? "");
                if (!string.IsNullOrEmpty(kodePelanggan))
                    cmd.Parameters.AddWithValue("@KodePelanggan", kodePelanggan);

                object result = cmd.ExecuteScalar();
                int count = Convert.ToInt32(result);
                return count > 0;
            }
        }

        /// <summary>
        /// Sums posisi * (potongan + jumlah) over every detail row of every receivable belonging to
        /// the customer. Example: the rows (posisi 1, potongan 0, jumlah 100) and (posisi -1,
        /// potongan 5, jumlah 45) give 100 - 50 = 50. A row with a NULL potongan or jumlah makes
        /// its product NULL, and SUM skips it.
        /// </summary>
        public static double GetSaldoPiutang(string KodePelanggan)
        {
            double SaldoPiutang = 0;
            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select pl.kode, pl.nama, pl.alamat, sum(dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from detailpiutang dp inner join piutang p on(p.nomor = dp.nomorpiutang) inner join pelanggan pl on(pl.kode = p.kodepelanggan) where pl.kode = @KodePelanggan group by pl.kode, pl.nama, pl.alamat ";
                cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan ?? "");
                using (var dtr = cmd.ExecuteReader())
                {
                    // A customer with no receivable rows yields no group, so the result stays 0.
                    // If the grouping yields more than one row, the last one read wins.
                    while (dtr.Read())
                    { SaldoPiutang = dtr["saldoPiutang"] is DBNull ? 0 : Convert.ToDouble(dtr["saldoPiutang"].ToString()); }
                }
            }

            return SaldoPiutang;
        }


        /// <summary>
        /// Unlike GetSaldoPiutang, this total leaves out potongan and only sums jumlah * posisi. It
        /// filters on PIUTANG.KODEPELANGGAN without joining PELANGGAN. SUM over no rows gives NULL,
        /// which becomes 0. Given a payment's NoBukti, only the rows recorded up to that payment's
        /// last row are summed, so the total is the balance as it stood right after that payment.
        /// </summary>
        public static double GetTotalPiutang(string KodePelanggan, string NoBukti = null)
        {
            double totalPiutang = 0;
            using (var cmd = new FbCommand())
            {
                cmd.CommandText = "SELECT SUM(DP.JUMLAH*DP.POSISI) AS JUMLAH FROM DETAILPIUTANG DP INNER JOIN PIUTANG P ON(P.NOMOR = DP.NOMORPIUTANG) WHERE P.KODEPELANGGAN = @KodePelanggan";
                if (NoBukti != null)
                {
                    // The cutoff depends on DETAILPIUTANG.ID growing in the order rows are
                    // recorded. If NoBukti matches no row for this customer, MAX gives NULL, DP.ID
                    // <= NULL excludes every row, and the result is 0.
                    cmd.CommandText += " AND DP.ID <= (SELECT MAX(D.ID) FROM DETAILPIUTANG D INNER JOIN PIUTANG B ON(B.NOMOR = D.NOMORPIUTANG) WHERE B.KODEPELANGGAN = @KodePelanggan AND B.NOBUKTI = @NoBukti)";
                    cmd.Parameters.AddWithValue("@NoBukti", NoBukti);
                }
                cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan ?? "");
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                using (var dtr = cmd.ExecuteReader())
                {
                    // An aggregate with no GROUP BY always returns exactly one row, so Read
                    // succeeds even when the customer has no receivables.
                    if (dtr.Read())
                    { totalPiutang = dtr["JUMLAH"] is DBNull ? 0 : Convert.ToDouble(dtr["JUMLAH"].ToString()); }
                }
            }

            return totalPiutang;
        }
    }
}
