/*
 * Reads and updates item records in the barang table of a Firebird database through the shared
 * connection Conn. Most lookups take an item code, run a parameterized query for one column, and
 * return a Pesan with Status "Berhasil" and the value as text in Keterangan, or Status "error" and
 * the exception message. A missing row or a NULL column falls back to a default value instead of
 * failing. GetBarangJasaTablet builds a DataTable of active items with photos encoded as Base64,
 * and the two price lookups return purchase prices scaled by a unit factor from detailsatuan. No
 * method here opens or closes Conn, so it must already be open when any of them is called.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {

        /// <summary>
        /// Returns the code of every item whose foto column is not NULL, in whatever order the
        /// database returns them, since the query has no ORDER BY. With no such items the list is
        /// empty. Unlike the Pesan methods, this method catches no exceptions, so query errors
        /// reach the caller.
        /// </summary>
        public IList<string> GetBarangWithPhoto()
        {
            List<string> lstresult = new List<string>();

            string sql = "select kode from barang where foto is not null;";

            using (var cmd = new FbCommand(sql, Conn))
            {

                using (var reader = cmd.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // Column 0 is kode, the only column selected.
                        lstresult.Add(reader.GetString(0));
                    }

                }

            }

            return lstresult;

        }

        /// <summary>
        /// Returns the supplier code of one item. result starts empty, so an unknown item code and
        /// an item whose supplier is NULL both give Status "Berhasil" with an empty Keterangan, and
        /// the caller cannot tell the two cases apart.
        /// </summary>
        public Pesan GetKodeSupplierBarang(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                string result = "";
                string sql = "select b.kodesupplier from barang as b where b.kode=@KODE";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, so if several rows share the code, the extra
                        // rows are ignored.
                        if (reader.Read())
                        {
                            result = (reader["kodesupplier"] == DBNull.Value) ? string.Empty : reader["kodesupplier"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result;

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns the supplier name, following the same pattern as GetKodeSupplierBarang: empty
        /// text for an unknown code or a NULL name, and "error" with the exception message on
        /// failure.
        /// </summary>
        public Pesan GetNamaSupplierBarang(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                string result = "";
                string sql = "select b.namasupplier from barang as b where b.kode=@KODE";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = (reader["namasupplier"] == DBNull.Value) ? string.Empty : reader["namasupplier"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result;

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns the expiry date as text. When there is no row, or EXPIRED is NULL, it reports
        /// the far-future date 9998-01-01 rather than an empty value.
        /// </summary>
        public Pesan GetExpiredDateBarang(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                // The default covers the case where Read finds no row, because the conditional
                // below only runs when a row exists.
                DateTime result = DateTime.Parse("9998/01/01");
                string sql = "select b.EXPIRED from barang as b where b.kode=@KODE";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The database value is converted to text and parsed back, so both
                            // steps follow the current culture's date format.
                            result = (reader["EXPIRED"] == DBNull.Value) ? DateTime.Parse("9998/01/01") : DateTime.Parse(reader["EXPIRED"].ToString());
                        }
                    }
                }
                pesan.Status = "Berhasil";
                // DateTime.ToString uses the current culture, so the date format of Keterangan
                // depends on the machine the service runs on.
                pesan.Keterangan = result.ToString();

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns the item's minimum quantity as text. An unknown code or a NULL value gives "0".
        /// For a stored value of 5, Keterangan is "5".
        /// </summary>
        public Pesan GetJumlahMinimalBarang(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                double result = 0;
                string sql = "select b.jumlahminimal from barang as b where b.kode=@KODE;";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // If the value's text cannot be parsed as a double, the exception is
                            // caught below and the method returns Status "error".
                            result = (reader["jumlahminimal"] == DBNull.Value) ? 0 : double.Parse(reader["jumlahminimal"].ToString());
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns whether open pricing is enabled for the item, as the text "True" or "False".
        /// Only a stored value whose text is exactly "1" counts as true; NULL, 0, any other value,
        /// or an unknown code gives "False".
        /// </summary>
        public Pesan GetStatusOpenPrice(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                bool result = false;
                string sql = "select b.statusopenprice from barang as b where b.kode=@KODE;";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = (reader["statusopenprice"] == DBNull.Value) ? false : ((reader["statusopenprice"].ToString() == "1") ? true : false);
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns whether the discount may be changed for the item. It uses the same rule as
        /// GetStatusOpenPrice: only the text "1" gives "True", and everything else, including a
        /// missing row, gives "False".
        /// </summary>
        public Pesan GetStatusUbahDiskon(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                bool result = false;
                string sql = "select b.statusubahdiskon from barang as b where b.kode=@KODE;";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = (reader["statusubahdiskon"] == DBNull.Value) ? false : ((reader["statusubahdiskon"].ToString() == "1") ? true : false);
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Lists active items (STATUSAKTIF=1) whose name contains Nama, ignoring case, sorted by
        /// name. StatusBarang "0" means no status filter; any other value keeps only the items with
        /// that STATUSBARANG. If any step throws, the table is returned holding the rows added so
        /// far, which may be none, and the error is not reported.
        /// </summary>
        public DataTable GetBarangJasaTablet(string Nama, string StatusBarang)
        {
            DataTable result = new DataTable();
            // Rows.Add below fills cells by position, so the order of these columns must match its
            // argument order. SATUAN is filled from the NAMASATUAN column.
            result.Columns.Add("KODE");
            result.Columns.Add("NAMA");
            result.Columns.Add("NAMAJENIS");
            result.Columns.Add("IDSATUAN");
            result.Columns.Add("SATUAN");
            result.Columns.Add("HARGAJUAL1", typeof(double));
            result.Columns.Add("JUMLAH", typeof(double));
            result.Columns.Add("FOTO");
            result.Columns.Add("PAJAKPERSEN", typeof(double));
            result.Columns.Add("STATUSFAVORIT", typeof(int));
            result.Columns.Add("STATUSPAJAK", typeof(int));
            result.Columns.Add("STATUSBARANG", typeof(int));

            // The clause and its parameter are added together, in the branch below, so the
            // placeholder and its value stay in step.
            var filtstatusbarang = StatusBarang == "0" ? string.Empty : "AND STATUSBARANG=@STATUSBARANG";
            try
            {
                // Nama is placed into the LIKE pattern directly. It is uppercased to match
                // UPPER(NAMA), and its single quotes are doubled so they stay inside the literal.
                // For example, "kopi" becomes LIKE '%KOPI%', and an empty Nama gives '%%', which
                // matches every non-NULL name. A % or _ inside Nama acts as a wildcard. A null
                // Nama throws here, inside the try, so the method returns an empty table.
                var sql = string.Format(@"SELECT KODE, NAMA, NAMAJENIS, HARGAJUAL1, JUMLAH, IDSATUAN, NAMASATUAN, FOTO, PAJAKPERSEN, STATUSFAVORIT, STATUSPAJAK, STATUSBARANG FROM BARANG WHERE STATUSAKTIF=1 
                {1} AND UPPER(NAMA) LIKE '%{0}%' ORDER BY NAMA ASC", Nama.ToUpper().Replace("'", "''"), filtstatusbarang);

                using (var command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.CommandText = sql;
                    // This branch must use the same test as the one that built filtstatusbarang,
                    // otherwise the SQL and its parameters would not match.
                    if (StatusBarang != "0")
                    {
                        command.Parameters.AddWithValue("@STATUSBARANG", StatusBarang);
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var kode = reader["KODE"] is DBNull ? string.Empty : reader["KODE"].ToString();
                            var nama = reader["NAMA"] is DBNull ? string.Empty : reader["NAMA"].ToString();
                            var namaJenis = reader["NAMAJENIS"] is DBNull ? string.Empty : reader["NAMAJENIS"].ToString();
                            var idSatuan = reader["IDSATUAN"] is DBNull ? string.Empty : reader["IDSATUAN"].ToString();
                            var kodeSatuan = reader["NAMASATUAN"] is DBNull ? string.Empty : reader["NAMASATUAN"].ToString();
                            // Numeric columns are converted to text and parsed back. NULL becomes
                            // 0, so a missing price cannot be told apart from a price of zero.
                            var harga = reader["HARGAJUAL1"] is DBNull ? 0 : double.Parse(reader["HARGAJUAL1"].ToString());
                            var jumlah = reader["JUMLAH"] is DBNull ? 0 : double.Parse(reader["JUMLAH"].ToString());
                            // FOTO is read as a byte array and sent as Base64 text. A NULL photo
                            // stays null, which leaves the cell empty.
                            var foto = reader["FOTO"] is DBNull ? null : Convert.ToBase64String((byte[])reader["FOTO"]);
                            var persenPajak = reader["PAJAKPERSEN"] is DBNull ? 0 : double.Parse(reader["PAJAKPERSEN"].ToString());
                            var statusFavorit = reader["STATUSFAVORIT"] is DBNull ? 0 : int.Parse(reader["STATUSFAVORIT"].ToString());
                            var statusPajak = reader["STATUSPAJAK"] is DBNull ? 0 : int.Parse(reader["STATUSPAJAK"].ToString());
                            var statusBarang = reader["STATUSBARANG"] is DBNull ? 0 : int.Parse(reader["STATUSBARANG"].ToString());

                            result.Rows.Add(kode, nama, namaJenis, idSatuan, kodeSatuan, harga, jumlah, foto, persenPajak, statusFavorit, statusPajak, statusBarang);
                        }
                    }

                }

                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        /// <summary>
        /// Sets the favourite flag of one item. It returns "Berhasil" once the UPDATE runs, even if
        /// no row has that code and nothing changed; on failure it returns the exception message
        /// instead.
        /// </summary>
        public string SimpanStatusFavorit(string KodeBarang, int STATUSFAVORIT)
        {
            string hasilSimpan;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = @"UPDATE BARANG SET STATUSFAVORIT = @STATUSFAVORIT WHERE (KODE = @KODE)";
                    cmd.CommandType = CommandType.Text;
                    // The enum passed to AddWithValue is only the parameter's starting value;
                    // assigning Value on the same line replaces it with the actual item code.
                    cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = KodeBarang;
                    cmd.Parameters.AddWithValue("@STATUSFAVORIT", FbDbType.Char).Value = STATUSFAVORIT;

                    cmd.ExecuteNonQuery();
                }

                hasilSimpan = "Berhasil";
            }
            catch (Exception ex)
            {
                hasilSimpan = ex.Message;
            }

            return hasilSimpan;
        }

        #region satuan barang penjualan

        /// <summary>
        /// Returns the two purchase prices of an item, converted to the chosen unit by multiplying
        /// them by detailsatuan.nilai. For example, hargabeli1 = 2000 and nilai = 12 give
        /// HargaRataRata = 24000. Because of the inner join, a unit with no detailsatuan row for
        /// this item returns no row, so both prices stay 0 while IdSatuan and KodeBarang are still
        /// set. Exceptions are not caught.
        /// </summary>
        public static HargaBarangPenjualan GetHargaBarangPenjualan(string kodeBarang, int idSatuan)
        {
            // The result is a value type. Its key fields are filled in first, so the caller gets
            // them back even when the query finds nothing.
            HargaBarangPenjualan hargaBarangPenjualan = default(HargaBarangPenjualan);
            hargaBarangPenjualan.IdSatuan = idSatuan;
            hargaBarangPenjualan.KodeBarang = kodeBarang;

            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = @"
				select 
					hargabeli1 * ds.nilai as hargarata,
					hargabeli2 * ds.nilai as hargaakhir
				from barang
				inner join detailsatuan ds on ds.kodebarang=barang.kode
					and ds.idsatuan = @p_idsatuan
				where kode = @p_kode
				";
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer) { Value = idSatuan });
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char) { Value = kodeBarang });
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // IsDBNull is checked first because GetDouble cannot read NULL; a NULL
                        // price, or a NULL nilai, gives 0.
                        hargaBarangPenjualan.HargaRataRata = reader.IsDBNull(0) ? 0 : reader.GetDouble(0);
                        hargaBarangPenjualan.HargaTerakhir = reader.IsDBNull(1) ? 0 : reader.GetDouble(1);
                    }
                }
            }

            return hargaBarangPenjualan;
        }

        /// <summary>
        /// Instance version of GetHargaBarangPenjualan. It runs the same query with the same
        /// parameters and gives the same result, including 0 prices when no detailsatuan row exists
        /// for the unit.
        /// </summary>
        public HargaBarangPenjualan GetHargaBarangPenjualanAPI(string kodeBarang, int idSatuan)
        {
            HargaBarangPenjualan hargaBarangPenjualan = default(HargaBarangPenjualan);
            hargaBarangPenjualan.IdSatuan = idSatuan;
            hargaBarangPenjualan.KodeBarang = kodeBarang;

            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = @"
				select 
					hargabeli1 * ds.nilai as hargarata,
					hargabeli2 * ds.nilai as hargaakhir
				from barang
				inner join detailsatuan ds on ds.kodebarang=barang.kode
					and ds.idsatuan = @p_idsatuan
				where kode = @p_kode
				";
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer) { Value = idSatuan });
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char) { Value = kodeBarang });
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        hargaBarangPenjualan.HargaRataRata = reader.IsDBNull(0) ? 0 : reader.GetDouble(0);
                        hargaBarangPenjualan.HargaTerakhir = reader.IsDBNull(1) ? 0 : reader.GetDouble(1);
                    }
                }
            }

            return hargaBarangPenjualan;
        }

        #endregion

        #region Barang level harga

        /// <summary>
        /// Named column positions for a multi-unit price grid, from NamaSatuan at 0 to IDSatuan at
        /// 7. They are static fields that are not readonly, so assigning one changes it for every
        /// user.
        /// </summary>
        public class RowNumberMultiSatuan
        {
            public static int NamaSatuan = 0;
            public static int Nilai = 1;
            public static int HargaBeli1 = 2;
            public static int Margin1 = 3;
            public static int HargaBeli2 = 4;
            public static int Margin2 = 5;
            public static int HargaJual = 6;
            public static int IDSatuan = 7;
        }

        /// <summary>
        /// Returns whether price levels are enabled for the item, as "True" or "False". Only the
        /// text "1" counts as true; NULL, any other value, or an unknown code gives "False".
        /// </summary>
        public Pesan GetBarangLevelHarga(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                bool result = false;
                string sql = "select b.STATUSAKTIFKANLEVELHARGA from barang as b where b.kode=@KODE;";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = (reader["STATUSAKTIFKANLEVELHARGA"] == DBNull.Value) ? false : ((reader["STATUSAKTIFKANLEVELHARGA"].ToString() == "1") ? true : false);
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Reads the same column as GetBarangLevelHarga but parses it with int.Parse. A value that
        /// is not an integer therefore throws and gives Status "error" here, where
        /// GetBarangLevelHarga would give "False".
        /// </summary>
        public Pesan GetCekStatusLevelHarga(string Kode)
        {
            Pesan pesan = new Pesan();

            try
            {
                bool result = false;
                string sql = "select b.statusaktifkanlevelharga from Barang b where kode=@KODE";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", Kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            int isStatus = (reader["statusaktifkanlevelharga"] == DBNull.Value) ? 0 : int.Parse(reader["statusaktifkanlevelharga"].ToString());
                            result = isStatus == 1 ? true : false;
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }
        #endregion

        /// <summary>
        /// Returns the item's discount amount as raw text, looking the item up by barcode rather
        /// than by code. No matching row, or a NULL discount, gives "0". If several items share a
        /// barcode, only the first row returned is used.
        /// </summary>
        public Pesan GetDiskon(string Barcode)
        {
            Pesan pesan = new Pesan();

            try
            {
                string result = "0";
                string sql = "select b.diskonrp from barang as b where b.barcode=@BARCODE";

                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@BARCODE", Barcode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = (reader["DiskonRp"] == DBNull.Value) ? "0" : reader["DiskonRp"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = result;

            }
            catch (Exception ex)
            {
                pesan.Status = "error"; pesan.Keterangan = ex.Message;
            }

            return pesan;
        }
    }
}
