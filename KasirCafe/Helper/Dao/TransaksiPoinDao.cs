/*
 * Reads and writes customer point records in the transaksipoin table through the shared
 * MainProgram.Conn connection, which must be open before any call. A row's signed points are
 * jmlpoin multiplied by posisi: GetDataPoin lists them row by row, and GetTotalPoinPelanggan sums
 * them over the same whole-day date window. GetPoinTransaksi and GetPoinAktif each read a single
 * value. Simpan inserts through a stored procedure only in add mode, and HapusData deletes a
 * record by its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper.Model;
using System.Data;

namespace KasirCafe.Helper.Dao {
    public class TransaksiPoinDao {
        /// <summary>
        /// The window covers date1 from 00:00:00 through date2 at 23:59:59, so passing the same day
        /// twice returns that whole day. The dates are formatted into the SQL text, while the
        /// customer code is a parameter, with null sent as an empty string.
        /// </summary>
        public static List<TransaksiPoinDT> GetDataPoin(String KodePelanggan, DateTime date1, DateTime date2) {
            List<TransaksiPoinDT> list = new List<TransaksiPoinDT>();
            String SQL = "select tp.tanggal, tp.jenispoin, tp.posisi, tp.totaltransaksi, tp.jmlpoin * tp.posisi as poin, tp.keterangan, tp.nomor " +
                "from transaksipoin tp where tp.kodepelanggan = @KodePelanggan " +
                "and tp.tanggal between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' " +
                "order by tp.tanggal";
            using (FbCommand cmd = new FbCommand(SQL, MainProgram.Conn)) {
                cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan ?? String.Empty);
                using (FbDataReader dr = cmd.ExecuteReader()) {
                    // A 1-based row counter that follows the tanggal ordering of the query.
                    int no = 1;
                    while (dr.Read()) {
                        TransaksiPoinDT dt = new TransaksiPoinDT();
                        dt.No = no;
                        // A null tanggal falls back to the current time, and non-null values are
                        // parsed from their string form using the current culture.
                        dt.Tanggal = (dr["tanggal"]) is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                        String jenispoin = dr["jenispoin"] is DBNull ? String.Empty : dr["jenispoin"].ToString();
                        // jenispoin "1" with posisi "1" gives Penjualan. jenispoin "1" with any
                        // other posisi, null included, gives Retur Penjualan. Any other jenispoin,
                        // null included, gives Tukar Poin.
                        if(jenispoin == "1"){
                            String posisi = dr["posisi"] is DBNull ? String.Empty : dr["posisi"].ToString();
                            if(posisi == "1")
                                dt.JenisTransaksi = "Penjualan";
                            else
                                dt.JenisTransaksi = "Retur Penjualan";
                        }
                        else
                            dt.JenisTransaksi = "Tukar Poin";
                        // Null amounts become 0, and other values are parsed from their string
                        // form using the current culture.
                        dt.TotalTransaksi = (dr["totaltransaksi"]) is DBNull ? 0 : Double.Parse(dr["totaltransaksi"].ToString());
                        dt.Poin = (dr["poin"]) is DBNull ? 0 : Double.Parse(dr["poin"].ToString());
                        dt.Keterangan = (dr["Keterangan"]) is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dt.Nomor = (dr["nomor"]) is DBNull ? String.Empty : dr["nomor"].ToString();
                        list.Add(dt);
                        no++;
                    }
                }
            }
            return list;
        }

        public static double GetTotalPoinPelanggan(String KodePelanggan, DateTime date1, DateTime date2) {
            double poin = 0;
            // Uses the same date window as GetDataPoin, so this total equals the sum of the poin
            // column that GetDataPoin lists for the same arguments.
            String SQL = "select sum(tp.jmlpoin * tp.posisi) as Poin from transaksipoin tp where tp.kodepelanggan = @KodePelanggan " +
                "and tp.tanggal between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' ";
            using (FbCommand cmd = new FbCommand(SQL, MainProgram.Conn)) {
                cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan ?? String.Empty);
                using (FbDataReader dr = cmd.ExecuteReader()) {
                    // The aggregate returns one row, and SUM over no matching rows is NULL, which
                    // the next line turns into 0.
                    if (dr.Read()) {
                        poin = (dr["poin"]) is DBNull ? 0 : Double.Parse(dr["poin"].ToString());
                    }
                }
            }
            return poin;
        }

        public static double GetPoinTransaksi(String Nomor) {
            double poin = 0;
            // Returns jmlpoin from the first row with this reftransaksi, without the posisi sign,
            // or 0 when no row matches.
            String SQL = "select tp.jmlpoin from transaksipoin tp where tp.reftransaksi = @Nomor ";
            using (FbCommand cmd = new FbCommand(SQL, MainProgram.Conn)) {
                cmd.Parameters.AddWithValue("@Nomor", Nomor ?? String.Empty);
                using (FbDataReader dr = cmd.ExecuteReader()) {
                    if (dr.Read()) {
                        poin = (dr["jmlpoin"]) is DBNull ? 0 : Double.Parse(dr["jmlpoin"].ToString());
                    }
                }
            }
            return poin;
        }

        /// <summary>
        /// True when the first row read, from any customer, has an active window covering the whole
        /// given day and a non-null tanggal. The result is false when no row qualifies.
        /// </summary>
        public static bool GetPoinAktif(DateTime date1) {
            bool aktif = false;
            String SQL = "select tp.tanggal from transaksipoin tp where tp.tglawalaktif <= '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and tp.tglakhirtukar >= '" + date1.ToString("yyyy/MM/dd 23:59:59") + "' ";
            using (FbCommand cmd = new FbCommand(SQL, MainProgram.Conn)) {
                using (FbDataReader dr = cmd.ExecuteReader()) {
                    if (dr.Read())
                        aktif = dr["tanggal"] is DBNull ? false : true;
                }
            }
            return aktif;
        }

        public static void Simpan(TransaksiPoinTUHL Obj, BaseTUHL @base) {
            // Only BaseTUHL.Tambah performs an insert; any other value returns without touching
            // the database.
            if (@base == BaseTUHL.Tambah) {
                using (FbCommand cmd = MainProgram.Conn.CreateCommand()) {
                    cmd.CommandText = "SIMPANTRANSAKSIPOIN";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The FbDbType passed here becomes the parameter's initial value, and the
                    // assignment that follows replaces it with the object's field.
                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                    cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.KodePelanggan;
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal;
                    cmd.Parameters.AddWithValue("TotalTransaksi", FbDbType.Numeric).Value = Obj.TotalTransaksi;
                    cmd.Parameters.AddWithValue("Poin", FbDbType.Numeric).Value = Obj.Poin;
                    cmd.Parameters.AddWithValue("Posisi", FbDbType.SmallInt).Value = Obj.Posisi;
                    // The point transaction type is always sent as 0.
                    cmd.Parameters.AddWithValue("jenistransaksipoin", FbDbType.SmallInt).Value = 0;
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    cmd.Parameters.AddWithValue("RefTransaksi", FbDbType.VarChar).Value = Obj.RefTransaksi;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes every row whose nomor equals the given number; when no row matches, nothing is
        /// removed and no error is raised.
        /// </summary>
        public static void HapusData(String Nomor) {
            using (FbCommand cmd = MainProgram.Conn.CreateCommand()) {
                cmd.CommandText = "DELETE FROM TRANSAKSIPOIN WHERE NOMOR=@NOMOR;";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("NOMOR", FbDbType.Char).Value = Nomor;
                cmd.ExecuteNonQuery();
            }
        }

    }
}
