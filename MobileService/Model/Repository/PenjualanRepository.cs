/*
 * Reads and changes sales records in a Firebird database and looks up items for a new sale line
 * with their selling price and discount. The sales list, per-name list and sale detail run SQL
 * through Dapper on the injected context connection. The item lookups, price helpers and serial
 * check build FbCommand objects on the connection from DBConnection.GetInstance() instead. Item
 * lookup has two paths. GetKodeOrBarcode finds the item by code or barcode and then reads one row
 * from a price query picked by the item's price mode. GetBarangFromKodeOptimized reads the item
 * row and then runs the price, percent discount and customer price-status lookups one after
 * another before it fills the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dapper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Helper;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;
using CymeNo;
using System.Net.Http;
using Newtonsoft.Json;
using MobileService;
using System.Data;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Connection holder for the Dapper queries. The FbCommand-based methods below use Conn
        /// instead.
        /// </summary>
        private readonly IDbContextFbird _context;
        /// <summary>
        /// Builds the SQL text for the sales-list queries from the filter arguments.
        /// </summary>
        private QueryHelper queryHelper = new QueryHelper();
        public PenjualanRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Evaluated again on each access. Every FbCommand below takes its connection from the
        /// DBConnection instance through this property or a direct call.
        /// </summary>
        private static FbConnection Conn => DBConnection.GetInstance().GetConnection();

        /// <summary>
        /// Returns the sales that match the date range and the customer, operator, transaction
        /// type, transaction kind and warehouse filters. QueryHelper turns these into one SQL
        /// string.
        /// </summary>
        public IList<Penjualan> GetAllPenjualan(string tglAwal, string tglAkhir, string Pelanggan, string Operator, string Tipetransaksi, string Jenistransaksi, string Gudang)
        {
            // Date arguments arrive with underscores as separators, e.g. "dd_MM_yyyy", and are
            // turned into "dd/MM/yyyy" before they reach the query builder. A null date throws
            // here, before the try block.
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            var listpenjualan = new List<Penjualan>();
            try
            {
                 var query = queryHelper.QueryPenjualan(tglAwal, tglAkhir, Pelanggan, Operator, Tipetransaksi, Jenistransaksi, Gudang);
                listpenjualan = _context.Conn.Query<Penjualan>(query).ToList();
            }
            catch (Exception ex)
            {
                // Any failure from the query builder or Dapper is rethrown as a plain Exception
                // that carries only the original message, so the inner exception and stack are not
                // passed on.
                throw new Exception(ex.Message);
            }
            return listpenjualan;
        }

        /// <summary>
        /// Same pattern as GetAllPenjualan, but it filters only by the name argument inside the
        /// date range.
        /// </summary>
        public IList<Penjualan> GetByNamePenjualan(string name, string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            var listpenjualan = new List<Penjualan>();
            try
            {
                var query = queryHelper.QueryPenjualanByName(tglAwal, tglAkhir, name);
                listpenjualan = _context.Conn.Query<Penjualan>(query).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return listpenjualan;
        }

        /// <summary>
        /// Returns one row per detail line of a single sale. The header fields (customer, totals,
        /// payment) repeat on every row.
        /// </summary>
        public IList<DetailPenjualan> GetDetailPenjualan(string nobukti)
        {
            var listdetailpenjualan = new List<DetailPenjualan>();
            try
            {
                // The argument is matched against p.nomor, not against a nobukti column. Only
                // active sales with statuspenjualan 0 or 1 qualify, and 1 is shown as KREDIT while
                // 0 is shown as TUNAI. Tunai adds cash, credit card and debit card together. All
                // joins are left outer, so a sale with no detail lines still gives one row with
                // null item fields.
                var query = @"select p.nobukti, pl.nama as namapelanggan, pl.alamat, pl.telp,
							case when p.statuspenjualan = 1 then 'KREDIT' else 'TUNAI' end as statuspenjualan,
							p.tanggal, p.jatuhtempo, p.subtotal, p.potonganrp, p.ppnrp, p.biayalain, p.kembali, p.totalharga,
							(p.tunai + p.kartukredit + p.kartudebit) as tunai, p.kredit, p.kembali, p.uangmukaorder,
							b.nama, trim(dp.serial) as serial, dp.jumlah, sb.nama as satuan, dp.hargajual as harga,
							dp.diskontotal, dp.jumlahharga, p.kodeuser
							from penjualan p
							left outer join pelanggan pl on(pl.kode = p.kodepelanggan)
							left outer join detailpenjualan dp on(dp.nomorpenjualan = p.nomor)
							left outer join barang b on(b.kode = dp.kodebarang)
							left outer join satuanbarang sb on(sb.id = dp.idsatuan)
							where p.statusaktif = 1 and p.statuspenjualan in (0,1) and p.nomor = @nobukti";

                listdetailpenjualan = _context.Conn.Query<DetailPenjualan>(query, new { nobukti }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return listdetailpenjualan;
        }

        /// <summary>
        /// Deletes a sale through the hapuspenjualan stored procedure in its 'hapus' mode. It
        /// returns 1 when the call completes and 0 when any exception is raised, and the exception
        /// itself is discarded.
        /// </summary>
        public int HapusPenjualan(string nobukti, string kodeuser)
        {
            int valid = 0;
            try
            {
                var query = @"EXECUTE procedure hapuspenjualan(@nobukti, @kodeuser, 'hapus')";
                // The procedure is run through Query, and the rows it returns are not used. Only
                // whether the call throws decides the result.
                var listpenerimaan = _context.Conn.Query<Penjualan>(query, new { nobukti, kodeuser }).ToList();
                valid = 1;
            }
            catch (Exception ex)
            {
            }
            return valid;
        }

        /// <summary>
        /// Reports whether an item is serial-tracked. Keterangan holds "true" or "false", and
        /// Status is "Berhasil". On a database error Status becomes "error" and Keterangan holds
        /// the message.
        /// </summary>
        public Pesan StatusSerialBarang(string KodeBarang)
        {
            var pesan = new Pesan();

            try
            {
                var getBarang = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "Select StatusSerial from barang b where b.kode=@kode ";
                    cmd.Parameters.AddWithValue("@kode", KodeBarang);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // A null StatusSerial maps to "false", a value of "1" maps to "true",
                            // and any other value maps to "false". An unknown item code also ends
                            // as "false", through the else branch.
                            getBarang = dr["StatusSerial"].ToString() == DBNull.Value.ToString() ? "false" : dr["StatusSerial"].ToString() == "1" ? "true" : "false";
                        }
                        else
                        {
                            getBarang = "false";
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = getBarang;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Finds an item by code or barcode and returns at most one priced sale line. It returns an
        /// empty list when the item is not found, has no unit, or has price mode 0 or above 5. If
        /// no price row is found in either query it also returns empty.
        /// </summary>
        public IList<PenjualanDT> GetKodeOrBarcode(string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual)
        {
            var listpenjualanDT = new List<PenjualanDT>();
            string querybarang = string.Empty;

            // The search text is spliced into the SQL with single quotes doubled. It matches the
            // item code as text, or the item barcode, or a barcode in detailbarcode, ignoring case
            // on the barcodes. When several rows match, "first 1" with "order by B.nama" keeps the
            // one whose name sorts first.
            querybarang =
                @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual
                from detailbarcode db inner join Barang b  on (b.kode = db.kodebarang)
                inner join satuanbarang sb on (sb.id = db.idsatuan)
                where statusaktif = 1 and
					 (cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + @"' 
						or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + @"' 
						or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + @"')
				order by B.nama";

            string kodeBarang = string.Empty;
            int IDSatuan = 0;
            int statushargajual = 0;
            int StatusDiskonJual = 0;
            // The default quantity is parsed once. A non-numeric value leaves jumlah at 0, and
            // jumlah is only passed to the quantity-based price modes 4 and 5.
            double.TryParse(defaultPenjualanDefaultJumlahJual, out double jumlah);

            using (var cmd = new FbCommand())
            {
                cmd.Connection = Conn;
                cmd.CommandText = querybarang;

                using (var dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kodeBarang = dr["Kode"] is DBNull ? string.Empty  : dr["Kode"].ToString();
                        // A requested unit of "0" means the unit comes from the matched barcode
                        // row. Any other value is parsed and used as is, so a non-numeric unit id
                        // throws FormatException here.
                        IDSatuan = _IDSatuan == "0" ? (dr["idsatuan"] is DBNull ? 0 : int.Parse(dr["idsatuan"].ToString())) : int.Parse(_IDSatuan);
                        statushargajual = dr["statushargajual"] is DBNull ? 0 : int.Parse(dr["statushargajual"].ToString());
                        StatusDiskonJual = dr["StatusDiskonJual"] is DBNull ? 0 : int.Parse(dr["StatusDiskonJual"].ToString());
                    }
                }
            }

            // All three values must be set for pricing to go ahead. An unmatched item leaves
            // kodeBarang empty, and a null price mode leaves statushargajual at 0, so both of
            // these yield an empty list.
            if (kodeBarang != string.Empty && IDSatuan != 0 && statushargajual != 0)
            {
                using (var cmd = new FbCommand())
                {


                    cmd.Connection = Conn;
                    // Price mode picks the price query. The modes are 1 by unit, 2 by customer
                    // type, 3 by customer type and unit, 4 by quantity and 5 by quantity and unit.
                    // Only modes 4 and 5 receive the parsed quantity, and the others receive 0.
                    if (statushargajual == 1)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", kodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (statushargajual == 2)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelanggan", kodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (statushargajual == 3)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelangganMultiSatuan", kodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (statushargajual == 4)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlah", kodeBarang, IDSatuan, jumlah, IDJenisPelanggan);
                    else if (statushargajual == 5)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlahMultiSatuan", kodeBarang, IDSatuan, jumlah, IDJenisPelanggan);
                    else
                        return listpenjualanDT;
                    // Parameters are added after the command text is set, with the same values as
                    // the SQLHargaJual call for modes 4 and 5. For the other modes the quantity
                    // passed here is the parsed default rather than 0.
                    AddParameterHargaJual(cmd, kodeBarang, IDSatuan, jumlah, IDJenisPelanggan);

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            var penjualanDT = new PenjualanDT();
                            penjualanDT.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            penjualanDT.NamaBarang = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            penjualanDT.Jumlah = defaultPenjualanDefaultJumlahJual.ToString();
                            penjualanDT.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            penjualanDT.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            // GetDiskonBarang is only called when the price row has a non-null
                            // discount column. Otherwise the discount is "0". The status code is
                            // first turned into a discount mode name by GetStatusDiskonJual.
                            penjualanDT.DiskonPersen = dr["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(penjualanDT.Kode, IDJenisPelanggan, penjualanDT.Jumlah, Convert.ToDouble(penjualanDT.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                            penjualanDT.DiskonRp = dr["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(penjualanDT.Kode, IDJenisPelanggan, penjualanDT.Jumlah, Convert.ToDouble(penjualanDT.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                            // Line total is the unit price minus the discount amount and is not
                            // multiplied by quantity. For example, HargaJual 10000 with DiskonRp
                            // 500 gives 9500. It is forced to "0" when the default quantity text
                            // is exactly "0".
                            penjualanDT.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : defaultPenjualanDefaultJumlahJual.ToString() == "0" ? "0" : (Convert.ToDouble(penjualanDT.HargaJual) - Convert.ToDouble(penjualanDT.DiskonRp)).ToString();
                            penjualanDT.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            penjualanDT.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            penjualanDT.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            penjualanDT.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            // Flag columns become true only when their text is exactly "1". Null
                            // and any other value become false.
                            penjualanDT.StatusStokMinus = (dr["StatusStokMinus"] is DBNull ? 0 : dr["StatusStokMinus"].ToString() == "1" ? 1 : 0) == 1;
                            penjualanDT.StatusOpenPrice = (dr["StatusOpenPrice"] is DBNull ? 0 : dr["StatusOpenPrice"].ToString() == "1" ? 1 : 0) == 1;
                            penjualanDT.StsUbahDiskon = (dr["statusubahdiskon"] is DBNull ? 0 : dr["statusubahdiskon"].ToString() == "1" ? 1 : 0) == 1;
                            penjualanDT.PajakPersen = dr["PajakPersen"] is DBNull ? "0" : dr["PajakPersen"].ToString();
                            penjualanDT.StatusPajak = (dr["StatusPajak"] is DBNull ? 0 : dr["StatusPajak"].ToString() == "1" ? 1 : 0) == 1;

                            listpenjualanDT.Add(penjualanDT);
                        }
                        else
                        {
                            // When the mode-specific price query finds no row, the by-unit price
                            // query is tried with quantity 0 and its row is mapped the same way.
                            // If that also finds nothing, the list stays empty.
                            using (var cmd2 = new FbCommand())
                            {
                                cmd2.Connection = Conn;
                                cmd2.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", kodeBarang, IDSatuan, 0, IDJenisPelanggan);
                                AddParameterHargaJual(cmd2, kodeBarang, IDSatuan, 0, IDJenisPelanggan);

                                using (var dr2 = cmd2.ExecuteReader())
                                {
                                    if (dr2.Read())
                                    {
                                        var penjualanDT = new PenjualanDT();
                                        penjualanDT.Kode = dr2["Kode"] is DBNull ? string.Empty : dr2["Kode"].ToString();
                                        penjualanDT.NamaBarang = dr2["Nama"] is DBNull ? string.Empty : dr2["Nama"].ToString();
                                        penjualanDT.Jumlah = defaultPenjualanDefaultJumlahJual.ToString();
                                        penjualanDT.Satuan = dr2["Satuan"] is DBNull ? string.Empty : dr2["Satuan"].ToString();
                                        penjualanDT.HargaJual = dr2["HargaJual"] is DBNull ? string.Empty : dr2["HargaJual"].ToString();
                                        penjualanDT.DiskonPersen = dr2["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(penjualanDT.Kode, IDJenisPelanggan, penjualanDT.Jumlah, Convert.ToDouble(penjualanDT.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                                        penjualanDT.DiskonRp = dr2["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(penjualanDT.Kode, IDJenisPelanggan, penjualanDT.Jumlah, Convert.ToDouble(penjualanDT.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                                        penjualanDT.JumlahHarga = dr2["JumlahHarga"] is DBNull ? string.Empty : defaultPenjualanDefaultJumlahJual.ToString() == "0" ? "0" : (Convert.ToDouble(penjualanDT.HargaJual) - Convert.ToDouble(penjualanDT.DiskonRp)).ToString();
                                        penjualanDT.Berat = dr2["Berat"] is DBNull ? string.Empty : dr2["Berat"].ToString();
                                        penjualanDT.IDSatuan = dr2["IDSatuan"] is DBNull ? string.Empty : dr2["IDSatuan"].ToString();
                                        penjualanDT.IDJenisPelanggan = dr2["IDJenisPelanggan"] is DBNull ? string.Empty : dr2["IDJenisPelanggan"].ToString();
                                        penjualanDT.KodePegawai = dr2["KodePegawai"] is DBNull ? string.Empty : dr2["KodePegawai"].ToString();
                                        penjualanDT.StatusStokMinus = (dr2["StatusStokMinus"] is DBNull ? 0 : dr2["StatusStokMinus"].ToString() == "1" ? 1 : 0) == 1;
                                        penjualanDT.StatusOpenPrice = (dr2["StatusOpenPrice"] is DBNull ? 0 : dr2["StatusOpenPrice"].ToString() == "1" ? 1 : 0) == 1;
                                        penjualanDT.StsUbahDiskon = (dr2["statusubahdiskon"] is DBNull ? 0 : dr2["statusubahdiskon"].ToString() == "1" ? 1 : 0) == 1;
                                        penjualanDT.PajakPersen = dr2["PajakPersen"] is DBNull ? "0" : dr2["PajakPersen"].ToString();
                                        penjualanDT.StatusPajak = (dr2["StatusPajak"] is DBNull ? 0 : dr2["StatusPajak"].ToString() == "1" ? 1 : 0) == 1;

                                        listpenjualanDT.Add(penjualanDT);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return listpenjualanDT;
        }

        /// <summary>
        /// Builds one sale line for an item code. It reads the item row, then works out the selling
        /// price from the item's price mode, the percent discount, and the customer's price status.
        /// </summary>
        public IList<PenjualanDT> GetBarangFromKodeOptimized(string kode, int idSatuan, int idJenisPelanggan, string kodePelanggan, string defaultPenjualanDefaultJumlahJual)
        {
            List<PenjualanDT> listPenjualanDT = new List<PenjualanDT>();
            DateTime timeStart = DateTime.Now;
            string barangQuery = @"
				select 
					b.kode, b.nama,
					satuanbarang.nama as namasatuan,
					b.hargajual1, b.hargajual2, b.hargajual3,
					b.berat, b.idsatuan,
					b.statushargajual, b.statusstokminus,
					b.statusopenprice, b.statusubahdiskon,
					b.statuspajak, b.pajakpersen, b.statusserial,
					b.statusdiskonjual
				from barang b
				inner join satuanbarang on satuanbarang.id = b.idsatuan
				where kode = @p_kode
			";
            var barang = new PenjualanDT();

            // variable extra
            int statusHargaJual = 1;
            // The second and third price columns are read into hargaJual2 and hargaJual3, but only
            // hargaJual1 is used as the fallback price below.
            double hargaJual1, hargaJual2, hargaJual3;
            bool statusSerial = false;
            // Discount mode used when the item's statusdiskonjual column is null. Otherwise the
            // column's code is mapped through GetStatusDiskonJual.
            string statusDiskonJual = "DiskonPelanggan";

            using (var barangCommand = Conn.CreateCommand())
            {
                barangCommand.CommandText = barangQuery;
                // Typed as Char to match the kode column. The reader below takes columns by
                // position, so the order of the select list must not change.
                barangCommand.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char)
                {
                    Value = kode
                });
                using (var barangReader = barangCommand.ExecuteReader())
                {
                    if (barangReader.Read())
                    {
                        barang.Kode = barangReader.IsDBNull(0) ? "" : barangReader.GetString(0);
                        barang.NamaBarang = barangReader.IsDBNull(1) ? "" : barangReader.GetString(1);
                        barang.Satuan = barangReader.IsDBNull(2) ? "" : barangReader.GetString(2);
                        hargaJual1 = barangReader.IsDBNull(3) ? 0 : barangReader.GetDouble(3);
                        hargaJual2 = barangReader.IsDBNull(4) ? 0 : barangReader.GetDouble(4);
                        hargaJual3 = barangReader.IsDBNull(5) ? 0 : barangReader.GetDouble(5);
                        barang.HargaJual = hargaJual1.ToString();
                        barang.Berat = barangReader.IsDBNull(6) ? "0" : barangReader.GetDouble(6).ToString();
                        barang.IDSatuan = barangReader.IsDBNull(7) ? "0" : barangReader.GetInt32(7).ToString();
                        // A null price mode falls back to 1, which uses the default branch of the
                        // price switch below (the unit price table).
                        statusHargaJual = barangReader.IsDBNull(8) ? 1 : barangReader.GetInt32(8);
                        barang.StatusStokMinus = !barangReader.IsDBNull(9) && barangReader.GetString(9) == "1";
                        barang.StatusOpenPrice = !barangReader.IsDBNull(10) && barangReader.GetString(10) == "1";
                        barang.StsUbahDiskon = !barangReader.IsDBNull(11) && barangReader.GetString(11) == "1";
                        barang.StatusPajak = !barangReader.IsDBNull(12) && barangReader.GetString(12) == "1";
                        barang.PajakPersen = barangReader.IsDBNull(13) ? "0" : barangReader.GetInt32(13).ToString();
                        statusSerial = !barangReader.IsDBNull(14) && barangReader.GetString(14) == "1";
                        statusDiskonJual = barangReader.IsDBNull(15) ? statusDiskonJual : GetStatusDiskonJual(barangReader.GetInt32(15));
                        listPenjualanDT.Add(barang);
                    }
                }
            }

			if (listPenjualanDT.Count == 0)
            {
				// An unknown code gives a one-element list holding a blank PenjualanDT rather than
				// an empty list, so callers must check the Kode field, which is null in this case.
				return new List<PenjualanDT>() { barang };
            }

			TimeSpan elapsedTillBarang = DateTime.Now - timeStart;
			timeStart = DateTime.Now;

			barang.Jumlah = defaultPenjualanDefaultJumlahJual.ToString();
			// Reassigns hargaJual1 from the first price column read above. The out argument also
			// makes it definitely assigned on this path, which the lambdas that capture it need.
			double.TryParse(barang.HargaJual, out hargaJual1);
			double diskonBarangPersen = 0;

			// The Task objects are only constructed here, and nothing runs until RunSynchronously
			// is called below.
			Task<double> task1 = new Task<double>(() =>
			{
				System.Diagnostics.Debug.WriteLine("Task Harga Jual started.");
				double hargaJual = 0;
				// Price by mode: 2 by customer type, 3 by customer type and unit, 4 by quantity, 5
				// by quantity and unit. Any other value, including 1, uses the unit price table.
				// For modes 4 and 5 a default quantity that is not a number falls back to
				// hargaJual1.
				switch (statusHargaJual)
				{
					case 2: hargaJual = GetHargaJualPelanggan(barang.Kode, idJenisPelanggan); break;
					case 3: hargaJual = GetHargaJualPelangganMultiSatuan(barang.Kode, idSatuan, idJenisPelanggan); break;
					case 4:
						if (double.TryParse(barang.Jumlah, out double jumlah))
						{
							hargaJual = GetHargaJualJumlahJual(barang.Kode, jumlah);
						}
						else
						{
							hargaJual = hargaJual1;
						}
						break;
					case 5:
						if (double.TryParse(barang.Jumlah, out double jumlah2))
						{
							hargaJual = GetHargaJualJumlahJualMultiSatuan(barang.Kode, jumlah2, idSatuan);
						}
						else
						{
							hargaJual = hargaJual1;
						}
						break;
					default: hargaJual = GetHargaJualMultiSatuan(barang.Kode, idSatuan);
						break;
				}
				System.Diagnostics.Debug.WriteLine("Task Harga Jual completed.");
				return hargaJual;
			});
			Task<double> task2 = new Task<double>(() =>
			{
				System.Diagnostics.Debug.WriteLine("Task Diskon barang persen started.");
				// Percent discount depends on the discount mode, the customer type and the default
				// quantity text. The amount in money is worked out after all tasks finish.
				double diskonBarangPersen1 = GetDiskonbarangPersenPenjualanOptimized(barang.Kode, statusDiskonJual, idJenisPelanggan, defaultPenjualanDefaultJumlahJual);
				System.Diagnostics.Debug.WriteLine("Task Diskon barang persen completed.");
				return diskonBarangPersen1;
			});
			Task<int> task3 = new Task<int>(() =>
			{
				// The customer's price status is read by code and stored on the line without
				// changing the price.
				return PelangganRepository.GetStatusHargaPenjualan(kodePelanggan);
			});
			task1.RunSynchronously(); // one after another: they share the one connection
			task2.RunSynchronously();
			task3.RunSynchronously();
			// Each task has already run to completion on this thread, so WaitAll returns at once.
			// An exception in any task surfaces here as an AggregateException.
			Task.WaitAll(task1, task2, task3);
			hargaJual1 = task1.Result;
			diskonBarangPersen = task2.Result;
			// Discount amount is the percent of the unit price. For example, 10 percent of 20000
			// gives 2000, and JumlahHarga below becomes 18000, again not multiplied by quantity.
			double diskonBarangRP = (diskonBarangPersen / 100) * hargaJual1;
			barang.HargaJual = hargaJual1.ToString();
			barang.DiskonPersen = diskonBarangPersen.ToString();
			barang.DiskonRp = diskonBarangRP.ToString();
			barang.JumlahHarga = defaultPenjualanDefaultJumlahJual.ToString() == "0" ? "0" : (hargaJual1 - diskonBarangRP).ToString();
			barang.IDJenisPelanggan = idJenisPelanggan.ToString();
			// Serial-tracked items carry "1". Others carry an empty string.
			barang.Serial = statusSerial ? "1" : "";
			barang.StatusHargaJualPelanggan = task3.Result;
			TimeSpan elapsedHargaDiskon = DateTime.Now - timeStart;
			return new List<PenjualanDT>() { barang };
		}

        // GET HARGA JUAL
        private static double GetHargaJualMultiSatuan(string kodeBarang, int idSatuan)
        {
            // Each call creates its own command on the shared Conn connection, which the using
            // block disposes after the reader is consumed.
            using (FbCommand cmd = Conn.CreateCommand())
            {
                string query = @"
            select *
            from detailhargasatuan dhs
            where dhs.kodebarang = @p_kode
                and dhs.idsatuan = @p_idsatuan;
                ";
                cmd.CommandText = query;

                // Parameter names must match the @p_ placeholders in the query text.
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char)
                {
                    Value = kodeBarang
                });
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer)
                {
                    Value = idSatuan
                });

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    return ReadHargaJual(reader);
                }
            }
        }

        /// <summary>
        /// Price from detailhargapelanggan for the item and customer type. It does not depend on
        /// the unit, which is why mode 2 ignores the requested unit.
        /// </summary>
        private static double GetHargaJualPelanggan(string kodeBarang, int idJenisPelanggan)
        {
            using (FbCommand cmd = Conn.CreateCommand())
            {
                string query = @"
                select *
                from detailhargapelanggan dhp
                where dhp.kodebarang = @p_kode
                    and dhp.idjenispelanggan = @p_idjenispelanggan
                ";
                cmd.CommandText = query;

                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char)
                {
                    Value = kodeBarang
                });
                cmd.Parameters.Add(new FbParameter("@p_idjenispelanggan", FbDbType.Integer)
                {
                    Value = idJenisPelanggan
                });

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    return ReadHargaJual(reader);
                }
            }
        }

        /// <summary>
        /// Price from detailhargapelangganmultisatuan, matched on item, unit and customer type
        /// together. It is used by price mode 3.
        /// </summary>
        private static double GetHargaJualPelangganMultiSatuan(string kodeBarang, int idSatuan, int idJenisPelanggan)
        {
            using (FbCommand cmd = Conn.CreateCommand())
            {
                string query = @"
                select *
                from detailhargapelangganmultisatuan dhp
                where dhp.kodebarang = @p_kode
                    and dhp.idsatuan = @p_idsatuan
                    and dhp.idjenispelanggan = @p_idjenispelanggan
                ";
                cmd.CommandText = query;

                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char)
                {
                    Value = kodeBarang
                });
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer)
                {
                    Value = idSatuan
                });
                cmd.Parameters.Add(new FbParameter("@p_idjenispelanggan", FbDbType.Integer)
                {
                    Value = idJenisPelanggan
                });

                // The reader is disposed after ReadHargaJual returns, so that method must finish
                // reading before the value is returned.
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    return ReadHargaJual(reader);
                }
            }
        }
    }
}
