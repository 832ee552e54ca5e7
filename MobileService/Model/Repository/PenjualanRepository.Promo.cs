/*
 * Looks up, lists, checks and saves sales promotions in the Firebird database through the shared
 * connection Conn. Three lookups find a promo for one item code and unit under different period
 * rules: a date range, a date plus a time window, or a weekday plus a time window. Each turns the
 * first matching row into a six-column DataTable. The other methods list active promos, check for
 * duplicate codes and for use in sales, load a promo for editing and search items. Saving,
 * updating and deleting go through stored procedures. None of these methods opens or closes Conn;
 * the write methods report failure as the returned exception message, and the two check methods
 * report it in a Pesan.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using NLog;
using System;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        #region PROMO PENJUALAN
        /// <summary>
        /// Finds a promo for the item and unit whose date range covers TglTransaksi. Returns an
        /// empty table when nothing matches and at most one row otherwise. With no ORDER BY, the
        /// database decides which promo comes first when several overlap.
        /// </summary>
        public DataTable GetDataBarangPromoPeriodeTangal(string KodeBarang, string IDSatuan, DateTime TglTransaksi)
        {
            // IDPromo and the three status columns are int while the values written into them are
            // strings, so the DataRow converts on assignment; for example "2" is stored as 2.
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("IDPromo", typeof(int));
            dt.Columns.Add("JenisPromo", typeof(int));
            dt.Columns.Add("StatusDiskon", typeof(int));
            dt.Columns.Add("JenisDiskon", typeof(int));
            dt.Columns.Add("DiskonPersen", typeof(string));
            dt.Columns.Add("DiskonRp", typeof(string));


            // Only the date part of TglTransaksi goes into the literal, and both promo bounds are
            // cast to date, so the range is inclusive by day. For example, a promo running from
            // day 2 to day 5 matches any transaction time on days 2 through 5.
            var sql =
            string.Format(@"select p.id, b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice,
            b.statusubahdiskon, b.hargajual1, dp.diskonpersen, dp.diskonrp, 0 as JumlahHarga,
            b.berat, b.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen,
            b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen, p.jenispromo, p.statusdiskon, dp.statusdiskon as jenisdiskon from promo p
            inner join detailpromo dp on (dp.idpromo=p.id)
            inner join barang b on(b.kode = dp.kodebarang)
            inner join satuanbarang sb on(sb.id = b.idsatuan)
            where cast(p.tglmulai as date) <= '{0}' and
            cast(p.tglberakhir as date) >= '{0}' and dp.kodebarang=@kodebarang and dp.idsatuan = @idsatuan",
            TglTransaksi.ToString("yyyy/MM/dd"));

            using (FbCommand com = new FbCommand())
            {
                com.Connection = Conn;
                com.CommandText = sql;
                // The promo detail must match both the item code and the unit id, so the same item
                // sold in another unit finds no promo here.
                com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                using (FbDataReader reader = com.ExecuteReader())
                {
                    // Only the first row is read; any further matches are ignored.
                    if (reader.Read())
                    {
                        // Null columns become empty strings before they are copied into the row.
                        string JenisPromo = (reader["jenispromo"]) is DBNull ? string.Empty : (reader["jenispromo"]).ToString();
                        string StatusDiskon = (reader["statusdiskon"]) is DBNull ? string.Empty : (reader["statusdiskon"]).ToString();
                        string JenisDiskon = (reader["jenisdiskon"]) is DBNull ? string.Empty : (reader["jenisdiskon"]).ToString();
                        string IDPromo = (reader["id"]) is DBNull ? string.Empty : (reader["id"]).ToString();
                        // Type 2 is the value GetDataPromo labels DISKON. Only that type copies
                        // the detail's percent and amount discounts; every other type stores 0 in
                        // both, so callers always get a number-like value in these string columns.
                        if (JenisPromo == "2")
                        {
                            string DiskonPersen = (reader["diskonpersen"]) is DBNull ? string.Empty : (reader["diskonpersen"]).ToString();
                            string DIskonRp = (reader["diskonrp"]) is DBNull ? string.Empty : (reader["diskonrp"]).ToString();
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            drDiskon["DiskonPersen"] = DiskonPersen;
                            drDiskon["DiskonRp"] = DIskonRp;
                            dt.Rows.Add(drDiskon);
                        }
                        else
                        {
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            // The int 0 is stored as "0" because both discount columns are string
                            // columns.
                            drDiskon["DiskonPersen"] = 0;
                            drDiskon["DiskonRp"] = 0;
                            dt.Rows.Add(drDiskon);
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Same shape and result as GetDataBarangPromoPeriodeTangal, but only for promos with
        /// STATUSPERIODE 2. These must cover the date in Tanggal and also have a time window
        /// covering the clock time in Jam.
        /// </summary>
        public DataTable GetDataBarangPromoPeriodeTanggalJam(string KodeBarang, string IDSatuan, DateTime Tanggal, DateTime Jam)
        {
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("IDPromo", typeof(int));
            dt.Columns.Add("JenisPromo", typeof(int));
            dt.Columns.Add("StatusDiskon", typeof(int));
            dt.Columns.Add("JenisDiskon", typeof(int));
            dt.Columns.Add("DiskonPersen", typeof(string));
            dt.Columns.Add("DiskonRp", typeof(string));


            // Tanggal supplies only the date and Jam only the time, formatted as HH:mm, so seconds
            // are dropped. With a window of 10:00 to 14:00, a Jam of 14:00:45 becomes '14:00' and
            // still matches, because both bounds are inclusive. A window whose start is later than
            // its end can match no time.
            var sql =
            string.Format(@"select p.id, b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice,
            b.statusubahdiskon, b.hargajual1, dp.diskonpersen, dp.diskonrp, 0 as JumlahHarga,
            b.berat, b.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen,
            b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen, p.jenispromo, p.statusdiskon, dp.statusdiskon as jenisdiskon from promo p
            inner join detailpromo dp on (dp.idpromo=p.id)
            inner join barang b on(b.kode = dp.kodebarang)
            inner join satuanbarang sb on(sb.id = b.idsatuan)
            where p.STATUSPERIODE=2 AND cast(p.tglmulai as date) <= '{0}' and
            cast(p.tglberakhir as date) >= '{0}' AND JAMMULAI <= '{1}' AND JAMBERAKHIR >='{1}'
            and dp.kodebarang=@kodebarang and dp.idsatuan = @idsatuan",
            Tanggal.ToString("yyyy/MM/dd"),Jam.ToString("HH:mm"));

            using (FbCommand com = new FbCommand())
            {
                com.Connection = Conn;
                com.CommandText = sql;
                com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                using (FbDataReader reader = com.ExecuteReader())
                {
                    // As in the date-only lookup, only the first matching promo is turned into a
                    // row.
                    if (reader.Read())
                    {
                        string JenisPromo = (reader["jenispromo"]) is DBNull ? string.Empty : (reader["jenispromo"]).ToString();
                        string StatusDiskon = (reader["statusdiskon"]) is DBNull ? string.Empty : (reader["statusdiskon"]).ToString();
                        string JenisDiskon = (reader["jenisdiskon"]) is DBNull ? string.Empty : (reader["jenisdiskon"]).ToString();
                        string IDPromo = (reader["id"]) is DBNull ? string.Empty : (reader["id"]).ToString();
                        // Type 2 keeps the detail discounts; other types get 0 for both, mirroring
                        // the date-only lookup.
                        if (JenisPromo == "2")
                        {
                            string DiskonPersen = (reader["diskonpersen"]) is DBNull ? string.Empty : (reader["diskonpersen"]).ToString();
                            string DIskonRp = (reader["diskonrp"]) is DBNull ? string.Empty : (reader["diskonrp"]).ToString();
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            drDiskon["DiskonPersen"] = DiskonPersen;
                            drDiskon["DiskonRp"] = DIskonRp;
                            dt.Rows.Add(drDiskon);
                        }
                        else
                        {
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            drDiskon["DiskonPersen"] = 0;
                            drDiskon["DiskonRp"] = 0;
                            dt.Rows.Add(drDiskon);
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Lookup for promos with STATUSPERIODE 3, keyed by a weekday number and a time window. No
        /// date range is checked for this period type.
        /// </summary>
        public DataTable GetDataBarangPromoPeriodeHari(string KodeBarang, string IDSatuan, int IDHari, DateTime Jam)
        {
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("IDPromo", typeof(int));
            dt.Columns.Add("JenisPromo", typeof(int));
            dt.Columns.Add("StatusDiskon", typeof(int));
            dt.Columns.Add("JenisDiskon", typeof(int));
            dt.Columns.Add("DiskonPersen", typeof(string));
            dt.Columns.Add("DiskonRp", typeof(string));


            // HARI is matched with LIKE '%n%', so the day number only has to appear somewhere in
            // the stored HARI text. The time comparison works as in the date-and-time lookup, at
            // minute precision.
            var sql =
            string.Format(@"select p.id, b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice,
            b.statusubahdiskon, b.hargajual1, dp.diskonpersen, dp.diskonrp, 0 as JumlahHarga,
            b.berat, b.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen,
            b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen, p.jenispromo, p.statusdiskon, dp.statusdiskon as jenisdiskon from promo p
            inner join detailpromo dp on (dp.idpromo=p.id)
            inner join barang b on(b.kode = dp.kodebarang)
            inner join satuanbarang sb on(sb.id = b.idsatuan)
            where p.HARI LIKE '%{0}%' AND p.STATUSPERIODE=3 AND JAMMULAI <= '{1}' AND JAMBERAKHIR >='{1}'
            and dp.kodebarang=@kodebarang and dp.idsatuan = @idsatuan",
            IDHari, Jam.ToString("HH:mm"));

            using (FbCommand com = new FbCommand())
            {
                com.Connection = Conn;
                com.CommandText = sql;
                com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                using (FbDataReader reader = com.ExecuteReader())
                {
                    // Only the first row is read, giving zero or one result row as in the other
                    // lookups.
                    if (reader.Read())
                    {
                        string JenisPromo = (reader["jenispromo"]) is DBNull ? string.Empty : (reader["jenispromo"]).ToString();
                        string StatusDiskon = (reader["statusdiskon"]) is DBNull ? string.Empty : (reader["statusdiskon"]).ToString();
                        string JenisDiskon = (reader["jenisdiskon"]) is DBNull ? string.Empty : (reader["jenisdiskon"]).ToString();
                        string IDPromo = (reader["id"]) is DBNull ? string.Empty : (reader["id"]).ToString();
                        // The split between type 2 and the other types is the same as in the two
                        // lookups above.
                        if (JenisPromo == "2")
                        {
                            string DiskonPersen = (reader["diskonpersen"]) is DBNull ? string.Empty : (reader["diskonpersen"]).ToString();
                            string DIskonRp = (reader["diskonrp"]) is DBNull ? string.Empty : (reader["diskonrp"]).ToString();
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            drDiskon["DiskonPersen"] = DiskonPersen;
                            drDiskon["DiskonRp"] = DIskonRp;
                            dt.Rows.Add(drDiskon);
                        }
                        else
                        {
                            DataRow drDiskon = dt.NewRow();
                            drDiskon["IDPromo"] = IDPromo;
                            drDiskon["JenisPromo"] = JenisPromo;
                            drDiskon["StatusDiskon"] = StatusDiskon;
                            drDiskon["JenisDiskon"] = JenisDiskon;
                            drDiskon["DiskonPersen"] = 0;
                            drDiskon["DiskonRp"] = 0;
                            dt.Rows.Add(drDiskon);
                        }
                    }
                }
            }

            return dt;
        }

        #endregion

        #region DATA PROMO
        /// <summary>
        /// Get Data Promo
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataPromo()
        {
            // Lists only promos with STATUSAKTIF '1', sorted by code. The type is shown as DISKON
            // for jenispromo 2 and POTONGAN for any other value, including null, and AKTIF is a
            // constant text.
            var dtSource = new DataTable();
            var sql =
            string.Format(@"SELECT KODEPROMO, CASE WHEN PROMO.jenispromo = 2 THEN 'DISKON' ELSE 'POTONGAN' END AS JENISPROMO,
                'AKTIF' AS AKTIF, PROMO.id FROM PROMO
                WHERE PROMO.STATUSAKTIF = '1'
                ORDER BY KODEPROMO ");

            // Fill runs the query on Conn; as a DbDataAdapter, it opens a closed connection itself
            // and restores its state afterwards.
            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.Fill(dtSource);
                da.Dispose();
            }
            return dtSource;
        }

        /// <summary>
        /// cek apakah ada kode promo yang sama di db firebird atau belum
        /// </summary>
        /// <param name="KodePromo">kodepromo yang ingin di cek</param>
        /// <param name="KodePromoUbah">kode promo yang tidak di cek (untuk kasus Ubah)</param>
        /// <returns>Entity.Pesan</returns>
        public Pesan CekKodeSamaPromo(string KodePromo, string KodePromoUbah)
        {
            // Status is "Berhasil" with Keterangan "True" or "False" from bool.ToString, or
            // "error" with the exception message. Callers must compare these strings.
            Pesan Msg = new Pesan();
            try
            {
                bool a = false;
                using (var cmdgetkode = new FbCommand())
                {
                    // Excluding KodePromoUbah lets an edit keep its own code. When KodePromo
                    // equals KodePromoUbah, no row can match, so the result is "False". When an
                    // edit renames A to B, the result is "True" only if another promo already uses
                    // B.
                    cmdgetkode.CommandText = "SELECT kodepromo FROM PROMO p WHERE p.KODEPROMO = @kodepromo and p.KODEPROMO <> @kodepromoubah  ";
                    cmdgetkode.Connection = Conn;
                    cmdgetkode.CommandType = CommandType.Text;
                    cmdgetkode.Parameters.AddWithValue("@kodepromo", KodePromo);
                    cmdgetkode.Parameters.AddWithValue("@kodepromoubah", KodePromoUbah);
                    using (FbDataReader getkode = cmdgetkode.ExecuteReader())
                    {
                        if (getkode.Read())
                        {
                            // The equality filter means a row that is read always has a non-null
                            // kodepromo, so reading any row yields true.
                            a = getkode["kodepromo"] is DBNull ? false : true;
                        }
                    }

                    Msg.Status = "Berhasil";
                    Msg.Keterangan = a.ToString();
                    return Msg;
                }
            }
            catch (Exception e)
            {
                Msg.Status = "error";
                Msg.Keterangan = e.Message;
                return Msg;
            }
        }

        /// <summary>
        /// Simpan Data Promo (store procedure simpanpromo)
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public string SimpanPromo(DataTable Obj)
        {
            // Returns "Berhasil" only after the procedure runs without an exception; any failure
            // returns its message instead.
            string result = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "simpanpromo";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    // Only the first row of Obj is used. An empty table makes Rows[0] throw, and
                    // the catch returns that message.
                    cmd.Parameters.AddWithValue("kodepromo", FbDbType.VarChar).Value = Obj.Rows[0]["KodePromo"];
                    cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Rows[0]["Nama"];
                    // The end date comes from a column named TglBerkhir, so the caller's table
                    // must use that exact name. A DBNull in any of the date or time columns makes
                    // Convert.ToDateTime throw, which ends up as the returned message.
                    cmd.Parameters.AddWithValue("tglmulai", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["tglmulai"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("tglberakhir", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglBerkhir"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("hari", FbDbType.VarChar).Value = Obj.Rows[0]["Hari"];
                    // Only the time of day is sent for the start and end times, while the two
                    // dates above carry a full timestamp.
                    cmd.Parameters.AddWithValue("jammulai", FbDbType.Time).Value = Convert.ToDateTime(Obj.Rows[0]["JamMulai"]).ToString("HH:mm:ss");
                    cmd.Parameters.AddWithValue("jamberakhir", FbDbType.Time).Value = Convert.ToDateTime(Obj.Rows[0]["JamBerakhir"]).ToString("HH:mm:ss");
                    cmd.Parameters.AddWithValue("totalpenjualan", FbDbType.Numeric).Value = Obj.Rows[0]["TotalPenjualan"];
                    cmd.Parameters.AddWithValue("potonganpersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    cmd.Parameters.AddWithValue("potonganrp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    // JenisPromo is the value the lookups test against 2. StatusPeriode 2 and 3
                    // are the values the date-and-time and weekday lookups select on.
                    cmd.Parameters.AddWithValue("jenispromo", FbDbType.SmallInt).Value = Obj.Rows[0]["JenisPromo"];
                    cmd.Parameters.AddWithValue("statussyaratpromo", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusSyaratPromo"];
                    cmd.Parameters.AddWithValue("statusjenispelanggan", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusJenisPelanggan"];
                    cmd.Parameters.AddWithValue("statusdiskon", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusDiskon"];
                    cmd.Parameters.AddWithValue("statusperiode", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPeriode"];
                    cmd.Parameters.AddWithValue("statuskelipatan", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusKelipatan"];
                    cmd.Parameters.AddWithValue("ItemPromo", FbDbType.VarChar).Value = Obj.Rows[0]["ItemPromo"];

                    // ExecuteNonQuery runs the stored procedure on Conn. Whatever it does with
                    // these values happens on the database side.
                    cmd.ExecuteNonQuery();
                }

                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Ubah Data Promo (store procedure ubahpromo)
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="IDPromo"></param>
        /// <returns></returns>
        public string UpdatePromo(DataTable Obj, string IDPromo)
        {
            // Same inputs and result strings as SimpanPromo, plus the promo id passed to
            // ubahpromo.
            string result = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "ubahpromo";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    // IDPromo arrives as a string and is bound as is, ahead of the fields read
                    // from the first row of Obj.
                    cmd.Parameters.AddWithValue("IDPromo", FbDbType.Integer).Value = IDPromo;
                    cmd.Parameters.AddWithValue("kodepromo", FbDbType.VarChar).Value = Obj.Rows[0]["KodePromo"];
                    cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Rows[0]["Nama"];
                    cmd.Parameters.AddWithValue("tglmulai", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["tglmulai"]).ToString("yyyy/MM/dd HH:mm:ss");
                    // The same TglBerkhir column name as in SimpanPromo is required here.
                    cmd.Parameters.AddWithValue("tglberakhir", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglBerkhir"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("hari", FbDbType.VarChar).Value = Obj.Rows[0]["Hari"];
                    cmd.Parameters.AddWithValue("jammulai", FbDbType.Time).Value = Convert.ToDateTime(Obj.Rows[0]["JamMulai"]).ToString("HH:mm:ss");
                    cmd.Parameters.AddWithValue("jamberakhir", FbDbType.Time).Value = Convert.ToDateTime(Obj.Rows[0]["JamBerakhir"]).ToString("HH:mm:ss");
                    cmd.Parameters.AddWithValue("totalpenjualan", FbDbType.Numeric).Value = Obj.Rows[0]["TotalPenjualan"];
                    cmd.Parameters.AddWithValue("potonganpersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    cmd.Parameters.AddWithValue("potonganrp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    cmd.Parameters.AddWithValue("jenispromo", FbDbType.SmallInt).Value = Obj.Rows[0]["JenisPromo"];
                    cmd.Parameters.AddWithValue("statussyaratpromo", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusSyaratPromo"];
                    cmd.Parameters.AddWithValue("statusjenispelanggan", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusJenisPelanggan"];
                    cmd.Parameters.AddWithValue("statusdiskon", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusDiskon"];
                    cmd.Parameters.AddWithValue("statusperiode", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPeriode"];
                    cmd.Parameters.AddWithValue("statuskelipatan", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusKelipatan"];
                    cmd.Parameters.AddWithValue("ItemPromo", FbDbType.VarChar).Value = Obj.Rows[0]["ItemPromo"];

                    // Any exception from the procedure, or from reading Obj above, becomes the
                    // returned string instead of "Berhasil".
                    cmd.ExecuteNonQuery();
                }

                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Hapus Promo (store procedure hapuspromo)
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public string DeletePromo(DataTable Obj)
        {
            // Returns "Berhasil" or the exception message, like the other write methods.
            string result = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "hapuspromo";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    // Only the KodePromo column of the first row is read and handed to hapuspromo
                    // under the parameter name IDPromo.
                    cmd.Parameters.AddWithValue("IDPromo", FbDbType.VarChar).Value = Obj.Rows[0]["KodePromo"];
                    cmd.ExecuteNonQuery();
                }

                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// untuk cari barang pada saat isi promo baru
        /// </summary>
        /// <param name="NamaCari"></param>
        /// <param name="KodeGudang"></param>
        /// <param name="enumPencarian"></param>
        /// <param name="ComboKriteria2"></param>
        /// <param name="ComboTextKriteria1"></param>
        /// <param name="IDJenisPelanggan"></param>
        /// <returns></returns>
        public DataTable GetCBPromo(string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, string IDJenisPelanggan)
        {
            // Searches sellable active items for the promo form and returns at most 100 rows, one
            // per item and unit, ordered by item name and then unit factor.
            var dtSource = new DataTable();
            string sql = string.Empty;

            // One @namacari parameter is used three times, so the text can match anywhere in the
            // name, code or barcode.
            string kondisiCari = " (upper(barang.Nama) like @namacari or " +
                        "upper(barang.kode) like @namacari or " +
                        "upper(barang.barcode) like @namacari) ";


            // In the Gudang case the warehouse filter goes inside the stock subqueries. When
            // GetKriteria1 returns an empty string, the stock is filtered by @kodegudang;
            // otherwise its text replaces that filter.
            if (enumPencarian == "Gudang")
            {
                string strKriteria1 = GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty ? " and g.kodegudang = @kodegudang " : GetKriteria1(enumPencarian, ComboTextKriteria1);

                // In this branch the price is multiplied by the unit factor: nilai 12 and
                // hargajual 1000 give 12000. jumlahorder is divided by the same factor, so 24
                // becomes 2. When no detailgudang row matches, the stock shows 0. Each subquery
                // must return at most one row per item.
                sql = string.Format(@"Select first 100 kode, barang.Nama, sb.nama as namasatuan, 
                        ds.nilai * ds.hargajual as Hargajual1,
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) is null
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) end as Jumlah,
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang
                        inner join detailsatuan ds on (ds.kodebarang=barang.kode) 
                        inner join satuanbarang sb on(sb.id = ds.idsatuan) 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {1} and
                        statusaktif = 1  and statusjual=1 order by barang.nama, ds.nilai ", strKriteria1, kondisiCari);


            }
            else
            {

                // Outside the Gudang case the stock is always filtered by @kodegudang, and the
                // price is ds.hargajual unchanged. The text from GetKriteria1 is appended after
                // the active and sellable filters.
                sql = string.Format(@"Select first 100 kode, barang.Nama, sb.nama as namasatuan, ds.hargajual as Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and
                        g.kodegudang = @kodegudang) is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = @kodegudang) end as Jumlah, 
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang 
                        inner join detailsatuan ds on (ds.kodebarang=barang.kode) 
                        inner join satuanbarang sb on(sb.id = ds.idsatuan) 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {0} and 
                        statusaktif = 1  and statusjual=1 {1} order by barang.nama, ds.nilai ", kondisiCari, GetKriteria1(enumPencarian, ComboTextKriteria1));
            }

            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                // The search text is uppercased and wrapped in wildcards; for example, "teh"
                // becomes "%TEH%", to match the upper() comparisons. A null NamaCari throws here,
                // and nothing in this method catches it.
                da.SelectCommand.Parameters.AddWithValue("@namacari", "%" + NamaCari.ToUpper() + "%");
                // @kodegudang is bound only when the final SQL text contains it. The Gudang branch
                // can drop it when GetKriteria1 returns text of its own.
                if (sql.Contains("@kodegudang"))
                {
                    da.SelectCommand.Parameters.AddWithValue("@kodegudang", KodeGudang);
                }
                da.Fill(dtSource);
                da.Dispose();
            }
            return dtSource;
        }

        /// <summary>
        /// mengambil data untuk kebutuhan ubah di form promo
        /// </summary>
        /// <param name="IDPromo"></param>
        /// <returns>Datatable</returns>
        public DataTable GetDataUbah(string IDPromo)
        {
            // Returns one row per promo detail for the given id, or an empty table when the id is
            // unknown. Because the joins are inner, detail lines whose item or unit row is missing
            // are left out.
            var dtSource = new DataTable();
            // JENISPROMO is always the text 'Diskon' and idjenispelanggan always '0' here,
            // whatever the stored promo holds.
            var sql =
            string.Format(@"
                SELECT KODEPROMO, 'Diskon' AS JENISPROMO, StatusPeriode, promo.tglmulai, promo.tglberakhir,
                promo.jammulai, promo.jamberakhir, promo.hari,
                dp.kodebarang, b.nama as namabarang, dp.jumlah, sb.nama as namasatuan, dp.statusdiskon, dp.diskonrp,
                dp.diskonpersen, '' as namajenispelanggan, '0' as idjenispelanggan, dp.idsatuan, PROMO.id FROM PROMO
                inner join detailpromo dp on (dp.idpromo=promo.id)
                inner join barang b on (b.kode=dp.kodebarang)
                inner join satuanbarang sb on (sb.id=dp.idsatuan)
                WHERE PROMO.id = @idpromo ");

            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.Parameters.AddWithValue("@idpromo", IDPromo);
                da.Fill(dtSource);
                da.Dispose();
            }
            return dtSource;
        }

        /// <summary>
        /// cek apakah ada kode promo yang ada di penjualan, yang digunakan pada saat 
        /// mau merubah/menghapus
        /// </summary>
        /// <param name="idPromo"></param>
        /// <returns>Entity.Pesan</returns>
        public Pesan CekKodePromoDiPenjualan(string idPromo)
        {
            // Reports in Keterangan whether any sales detail line refers to the promo, as "True"
            // or "False". Errors come back as Status "error" with the message.
            Pesan Msg = new Pesan();
            try
            {
                bool a = false;
                var sql =
                string.Format(@"SELECT IDPROMO FROM DETAILPENJUALAN WHERE IDPROMO=@idpromo");
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@idpromo", idPromo);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The equality filter excludes null IDPROMO values, so any row that is
                            // read means the promo has been used.
                            a = reader["IDPROMO"] is DBNull ? false : true;
                        }
                    }
                    
                    Msg.Status = "Berhasil";
                    Msg.Keterangan = a.ToString();
                    return Msg;
                }
            }
            catch (Exception e)
            {
                Msg.Status = "error";
                Msg.Keterangan = e.Message;
                return Msg;
            }
        }

        #endregion
    }
}
