/*
 * Reads and deletes stock-transfer records, reads stock-opname details, and answers item price,
 * barcode, unit and stock-alert lookups for the item repository, all over the shared Firebird
 * connection Conn. Each method opens its own command or adapter, runs one query or stored
 * procedure, and copies the result into a DataTable or a Pesan. Pesan results put "Berhasil" or
 * "error" in Status and the answer or exception message in Keterangan. Several lookups write the
 * class-level StrSql field before running it. DTHGSatuanPembelian combines per-unit prices with
 * other repository methods to build a pricing grid.
 */
using System;
using System.Data;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;
using Dapper;
using Dapper.Contrib.Extensions;
using MobileService.Helper;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Builds an ORDER BY fragment for transfer lists. Only the exact text "Descending" gives
        /// desc; any other value gives asc. For example ("GUDANG ASAL", "Descending") returns "
        /// GudangAsal desc". An unmatched SortBy falls back to the TANGGAL column.
        /// </summary>
        private static string FilterMutasiGudang(string SortBy, string pencarianSort)
        {

            var typeSort = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL": return " TglKirim " + typeSort;
                case "GUDANG ASAL": return " GudangAsal " + typeSort;
                case "GUDANG TUJUAN": return " GudangTujuan " + typeSort;
                case "NOBUKTI": return " nobukti " + typeSort;
                default: return " TANGGAL " + typeSort;
            }
        }

        /// <summary>
        /// Deletes one stock transfer through the HAPUSMUTASIGUDANG stored procedure, keyed by the
        /// NoBukti of the table's first row. Returns "Berhasil" on success, or the exception text
        /// otherwise.
        /// </summary>
        public string HapusMutasiStok(DataTable Obj, string defaultKodeUser)
        {
            string Keterangan;
            try
            {
                // An empty table throws here; the catch below then returns that message instead of
                // deleting anything.
                string Nobukti = Obj.Rows[0]["NoBukti"].ToString();

                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "HAPUSMUTASIGUDANG";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The Value assignment replaces whatever AddWithValue stored, so the procedure
                    // receives the document number and the caller's user code.
                    cmd.Parameters.AddWithValue("nomor", FbDbType.Char).Value = Nobukti;
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = defaultKodeUser;
                    cmd.ExecuteNonQuery();
                }
                Keterangan = "Berhasil";
            }
            catch (Exception ex)
            {
                Keterangan = ex.Message;
            }
            return Keterangan;
        }

        /// <summary>
        /// Returns one row per detail line of the transfer whose document number matches Nomor,
        /// with warehouse names resolved for both ends.
        /// </summary>
        public DataTable GetMutasistok(string Nomor)
        {
            DataTable a = new DataTable();
            try
            {
                // All joins are inner, so a transfer with no detail lines, or one whose warehouse
                // or item row is missing, returns no rows.
                var strsql = @"select ms.tglkirim as tanggal, ms.nobukti, g1.nama as gudangasal,
                    g2.nama as gudangtujuan, ms.keterangan, dms.jumlahkirim as jumlah, ms.kodeuser1,
                    b.nama, trim(dms.serial) as serial, b.namasatuan as satuan
                    from mutasistok ms
                    inner join gudang g1 on (g1.kode = ms.kodegudang1)
                    inner join gudang g2 on (g2.kode = ms.kodegudang2)
                    inner join detailmutasistok dms on (ms.nomor = dms.nomormutasistok)
                    inner join barang b on (dms.kodebarang = b.kode)
                    where ms.nobukti = @Nomor";

                using (var adapter = new FbDataAdapter(strsql, Conn))
                {
                    adapter.SelectCommand.CommandType = CommandType.Text;
                    // A null number is bound as an empty string, which yields an empty table
                    // rather than a binding error.
                    adapter.SelectCommand.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                    adapter.Fill(a);
                    adapter.Dispose();
                }
                return a;
            }
            catch (Exception)
            {
                throw;
            }
            return a;
        }

        /// <summary>
        /// Builds a fixed-schema table of stock-opname lines for one opname number, reading each
        /// row by hand so that database nulls become empty strings, zero or the current time.
        /// </summary>
        public DataTable GetStokOpname(string Nomor)
        {
            DataTable a = new DataTable();

            // Rows.Add below fills columns by position, so these Columns.Add calls and the
            // argument list must stay in the same order.
            a.Columns.Add("Nobukti");
            a.Columns.Add("Barcode");
            a.Columns.Add("NamaBarang");
            a.Columns.Add("Tanggal");
            a.Columns.Add("Satuan");
            a.Columns.Add("JumlahTercatat", typeof(Double));
            a.Columns.Add("JumlahFisik", typeof(Double));
            a.Columns.Add("NilaiSelisih", typeof(Double));
            a.Columns.Add("HargaBeli", typeof(Double));
            a.Columns.Add("Selisih", typeof(Double));
            a.Columns.Add("Gudang");
            a.Columns.Add("Penyesuaian");
            a.Columns.Add("Keterangan");
            a.Columns.Add("Akunpenyesuaian");
            a.Columns.Add("Kodeakun");
            a.Columns.Add("Operator");

            try
            {
                // The serial subquery joins every serial of the adjustment detail rows linked by
                // nomorproyek into one list. Only opnames with status '1' are returned, sorted by
                // item name.
                var strsql = @"select so.tanggal, so.nobukti, b.barcode, b.kode,
					b.nama, (select list(trim(serial)) from detailpenyesuaianstok dps
					where dps.nomorproyek=so.nomor) as serial,
					so.kodeuser , sb.nama as satuan, dso.jumlahtercatat,
					dso.jumlahfisik, dso.jumlahselisih, dso.nilaiselisih,
					CASE WHEN dso.stspenyesuaian = '0' THEN 'TIDAK' else 'IYA' END as Penyesuaian,
					g.nama as gudang_, so.keterangan, dso.hargabeli1, a.kode as kodeakun, a.nama as akunpenyesuaian
					from stokopname so
					inner join detailstokopname dso on (so.nomor=dso.nomorstokopname)
					inner join barang b on (dso.kodebarang = b.kode)
					inner join satuanbarang sb on (dso.idsatuan = sb.id)
					inner join gudang g on (g.kode = so.kodegudang)
					left outer join akun a on (a.kode=dso.akunpenyesuaian)
					where so.status = '1' and so.nomor = @Nomor order by nama";

                using (var cmd = new FbCommand(strsql, Conn))
                {
                    cmd.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var nobukti = dr["Nobukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                            var barcode = dr["barcode"] is DBNull ? string.Empty : dr["barcode"].ToString();

                            var serial = dr["serial"] is DBNull ? string.Empty : dr["serial"].ToString();
                            // When serials exist they are appended to the item name. For example
                            // "Pensil" with serials "A1,A2" becomes "Pensil - A1,A2".
                            var plussSerial = serial == string.Empty ? string.Empty : " - " + serial;

                            var namabarang = dr["nama"] is DBNull ? string.Empty : dr["nama"].ToString() + plussSerial;

                            // A null date is replaced by the current time instead of being left
                            // empty.
                            var tanggal = dr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                            var satuan = dr["satuan"] is DBNull ? string.Empty : dr["satuan"].ToString();
                            // Numeric values are read back through their text form; null becomes
                            // 0.
                            var jumlahtercatat = dr["jumlahtercatat"] is DBNull ? 0 : Double.Parse(dr["jumlahtercatat"].ToString());

                            var jumlahfisik = dr["jumlahfisik"] is DBNull ? 0 : Double.Parse(dr["jumlahfisik"].ToString());

                            var nilaiselisih = dr["nilaiselisih"] is DBNull ? 0 : Double.Parse(dr["nilaiselisih"].ToString());
                            var hargabeli = dr["hargabeli1"] is DBNull ? 0 : Double.Parse(dr["hargabeli1"].ToString());
                            var selisih = dr["jumlahselisih"] is DBNull ? 0 : Double.Parse(dr["jumlahselisih"].ToString());
                            var gudang = dr["gudang_"] is DBNull ? string.Empty : dr["gudang_"].ToString();
                            var stspenyesuaian = dr["penyesuaian"] is DBNull ? string.Empty : dr["penyesuaian"].ToString();
                            var keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                            var kode = dr["kodeakun"] is DBNull ? string.Empty : dr["kodeakun"].ToString();
                            var akunpenyesuaian = dr["akunpenyesuaian"] is DBNull ? string.Empty : dr["akunpenyesuaian"].ToString();
                            var kodeuser = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                            // Akunpenyesuaian comes before Kodeakun here to match the column order
                            // above.
                            a.Rows.Add(nobukti, barcode, namabarang, tanggal, satuan, jumlahtercatat,
                                jumlahfisik, nilaiselisih, hargabeli, selisih, gudang, stspenyesuaian, keterangan, akunpenyesuaian, kode, kodeuser);
                        }

                    }
                }

                return a;
            }
            catch (Exception)
            {
                throw;
            }
            return a;
        }

        /// <summary>
        /// Lists items or services with their buy price so they can be adjusted. Penyesuaian is
        /// always 0 and NilaiAkhir equals NilaiAwal. For example, hargabeli2 15000 gives 15000, 0,
        /// 15000.
        /// </summary>
        public DataTable GetDataHargaBeli(string Kategori, string SubKategori, bool AktifPeriodeTanggal, DateTime date1, DateTime date2, bool NonAktifBarang, string baseStatusJBarang)
        {
            DataTable a = new DataTable();
            a.Columns.Add("Kode");
            a.Columns.Add("Nama");
            a.Columns.Add("Satuan");
            a.Columns.Add("NilaiAwal");
            a.Columns.Add("Penyesuaian");
            a.Columns.Add("NilaiAkhir");
            a.Columns.Add("Keterangan");
            a.Columns.Add("StsHarga");
            a.Columns.Add("IDHarga");
            a.Columns.Add("IDSatuan");
            // Both ids are looked up even when the matching filter is "Semua"; each id comes back
            // in Keterangan. Exceptions from these lookups are not caught here.
            Pesan p1 = GetIDKategori(Kategori, baseStatusJBarang);
            Pesan p2 = GetIDSubKategori(SubKategori, baseStatusJBarang);
            // "Semua" drops the category or subcategory condition; any other value adds a
            // placeholder that is bound below.
            var jasaKategori = Kategori == "Semua" ? String.Empty : " and b.idjenis = @idjenis ";
            var jasaSubKategori = SubKategori == "Semua" ? String.Empty : "  and b.idmerk = @idmerk ";
            // The flag picks exactly one activity state: true lists only inactive rows ('0'),
            // false only active ones ('1').
            var jasaAktifBarang = NonAktifBarang == true ? "  and b.statusaktif = '0' " : "  and b.statusaktif = '1' ";
            var jasaPeriodeTanggal = string.Empty;
            // When enabled, keeps rows whose change date falls in date1..date2, inclusive at both
            // ends, with the dates written into the SQL text.
            jasaPeriodeTanggal = AktifPeriodeTanggal != true ? string.Empty : " and cast(b.tglubah as date) between '" + date1.ToString("yyyy/MM/dd") + "' and '" + date2.ToString("yyyy/MM/dd") + "' ";

            try
            {
                var strsql = string.Empty;
                // Goods use statusbarang 1 and may filter by subcategory. Services use
                // statusbarang 2, and their query has no subcategory condition.
                if (baseStatusJBarang == "Barang")
                {
                    strsql = string.Format(@"select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.hargabeli2, b.statushargajual from barang b 
                    where b.statusbarang=1 {0} {1} {2} {3}", jasaKategori, jasaSubKategori, jasaPeriodeTanggal, jasaAktifBarang);
                }
                else if (baseStatusJBarang == "Jasa")
                {
                    strsql = string.Format(@"select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.hargabeli2, b.statushargajual from barang b 
                    where b.statusbarang=2 {0} {1} {2}", jasaKategori, jasaPeriodeTanggal, jasaAktifBarang);
                }

                using (var cmd = new FbCommand(strsql, Conn))
                {
                    // Parameters are bound only if their placeholder made it into the SQL. This
                    // keeps the Jasa query, which never contains @idmerk, from getting an extra
                    // parameter.
                    if (strsql.Contains("@idjenis"))
                    {
                        cmd.Parameters.AddWithValue("@idjenis", p1.Keterangan ?? string.Empty);
                    }
                    if (strsql.Contains("@idmerk"))
                    {
                        cmd.Parameters.AddWithValue("@idmerk", p2.Keterangan ?? string.Empty);
                    }
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var kode = dr["kode"] is DBNull ? string.Empty : dr["kode"].ToString();
                            var nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            var satuan = dr["namasatuan"] is DBNull ? string.Empty : dr["namasatuan"].ToString();
                            var nilaiawal = dr["hargabeli2"] is DBNull ? 0 : Double.Parse(dr["hargabeli2"].ToString());
                            var penyesuaian = 0;
                            var nilaiakhir = nilaiawal + penyesuaian;
                            var ketnya = "";
                            var stsharga = dr["statushargajual"] is DBNull ? string.Empty : dr["statushargajual"].ToString();
                            var ketharga = string.Empty;
                            // A null unit id becomes "0". The IDHarga column always receives an
                            // empty string.
                            var idsatuan = dr["idsatuan"] is DBNull ? "0" : dr["idsatuan"].ToString();
                            a.Rows.Add(kode, nama, satuan, nilaiawal, penyesuaian, nilaiakhir, ketnya, stsharga, ketharga, idsatuan);
                        }

                    }
                }

                return a;

            }
            catch (Exception)
            {
                throw;
            }

            return a;
        }

        /// <summary>
        /// Lists active items whose stock is below their minimum. If the query fails, the exception
        /// is swallowed and the table is returned as it stands, usually empty.
        /// </summary>
        public DataTable GetListStokMinimal()
        {
            DataTable a = new DataTable();
            try
            {
                var strsql = "SELECT KODE, NAMA, JUMLAH, JUMLAHMINIMAL FROM BARANG WHERE STATUSAKTIF=1 AND JUMLAH < JUMLAHMINIMAL";
                using (FbDataAdapter adapter = new FbDataAdapter(strsql, Conn))
                {
                    adapter.SelectCommand.CommandType = CommandType.Text;
                    adapter.Fill(a);
                    adapter.Dispose();
                }
                return a;
            }
            catch (Exception)
            {
            }
            return a;
        }

        /// <summary>
        /// Lists active goods that expire within JumlahHari days and have not yet expired, soonest
        /// first.
        /// </summary>
        public DataTable GetListExpiredDate(int JumlahHari, string defaultLainLainNotifikasiExpiredDateTerdekat)
        {
            DataTable a = new DataTable();
            var strsql = string.Empty;
            // "Ya" uses only the expiry stored on the item. Any other value uses whichever is
            // earlier: the item's expiry or the earliest expiry on its purchase detail lines. That
            // second query also drops items that have no purchase lines, because of the inner
            // join.
            if (defaultLainLainNotifikasiExpiredDateTerdekat == "Ya")
            {
                // Example: with JumlahHari 30, an item expiring 10 days from now is listed. One
                // expiring in 40 days, or one that expired yesterday, is not.
                strsql = "select kode, nama, expired from ( select b.kode, b.nama, b.expired as expired, b.expired as expiredbarang, b.expired as expiredkartustok from barang b where b.statusaktif=1 and b.statusbarang=1 group by b.kode, b.nama, b.expired) where datediff(day from current_date to cast(expired as date)) <= '" + JumlahHari.ToString() + "' and expired >= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' order by expired";
            }
            else
            {
                strsql = "select kode, nama, expired from ( select b.kode, b.nama, case when b.expired > min(ks.expired1) then min(ks.expired1) else b.expired end as expired, b.expired as expiredbarang, min(ks.expired1) as expiredkartustok from barang b inner join detailpembelian ks on (ks.kodebarang=b.kode) where b.statusaktif=1 and b.statusbarang=1 group by b.kode, b.nama, b.expired) where datediff(day from current_date to cast(expired as date)) <= '" + JumlahHari.ToString() + "' and expired >= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' order by expired";
            }

            try
            {
                // Failures are swallowed, as in the minimum-stock list, and leave the table empty.
                using (FbDataAdapter adapter = new FbDataAdapter(strsql, Conn))
                {
                    adapter.SelectCommand.CommandType = CommandType.Text;
                    adapter.Fill(a);
                    adapter.Dispose();
                }
                return a;
            }
            catch (Exception)
            {
            }
            return a;
        }

        /// <summary>
        /// Reports in Keterangan "true" if any barcode-detail row already holds this barcode, and
        /// "false" otherwise. A null barcode is searched as an empty string.
        /// </summary>
        public Pesan GetDuplicateBarcode(string Barcode)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = "false";

                StrSql = "SELECT DETAILBARCODE.* FROM DETAILBARCODE WHERE BARCODE = @Barcode ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@Barcode", Barcode ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = "true";
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag;
                return p;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Duplicate check used when a barcode is changed. A row counts only if its barcode equals
        /// Barcode and differs from BarcodeUbah. So passing the same value for both always gives
        /// "false", even if that barcode exists.
        /// </summary>
        public Pesan GetDuplicateUbahBarcode(string Barcode, string BarcodeUbah)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = "false";

                StrSql = "SELECT DETAILBARCODE.* FROM DETAILBARCODE WHERE BARCODE = @Barcode AND BARCODE <> @BarcodeUbah";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@Barcode", Barcode ?? string.Empty);
                    cmd.Parameters.AddWithValue("@BarcodeUbah", BarcodeUbah ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = "true";
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag;
                return p;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns every column of every branch row. Errors are swallowed and give an empty table.
        /// </summary>
        public DataTable GetListCabang()
        {
            DataTable a = new DataTable();
            var strsql = string.Empty;
            strsql = "SELECT * FROM CABANG ";
            try
            {
                using (FbDataAdapter adapter = new FbDataAdapter(strsql, Conn))
                {
                    adapter.SelectCommand.CommandType = CommandType.Text;
                    adapter.Fill(a);
                    adapter.Dispose();
                }
                return a;
            }
            catch (Exception)
            {
            }
            return a;
        }

        /// <summary>
        /// Reports "true" if the item code appears on any stock-card entry whose transaction code
        /// is not 'BR0001', and "false" otherwise. Both sides are upper-cased, so the match ignores
        /// case.
        /// </summary>
        public Pesan GetCekHapusBarang(string Kode)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = "false";

                StrSql = "select distinct kodebarang from kartustok where upper(kodebarang)=@Kode and kodetransaksi <> 'BR0001' ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    // A null Kode throws here; the catch turns that into an "error" result.
                    cmd.Parameters.AddWithValue("@Kode", Kode.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = dr["kodebarang"] is DBNull ? "false" : "true";
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag;
                return p;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns the item's hargajual1 as text. A missing item or a null price both give "0".
        /// </summary>
        public Pesan GetHargaJual(string KodeBarang)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = 0.00;

                StrSql = "select hargajual1 from barang where kode=@KodeBarang ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = dr["hargajual1"] is DBNull ? 0.00 : double.Parse(dr["hargajual1"].ToString());
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag.ToString();
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns the selling price stored for one unit of an item, or "0" when no such unit row
        /// exists or the price is null.
        /// </summary>
        public Pesan GetHargaJualSatuan(string KodeBarang, string IDSatuan)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = 0.00;

                StrSql = "select hargajual from detailsatuan where kodebarang=@KodeBarang and idsatuan=@IDSatuan";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@IDSatuan", IDSatuan ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = dr["hargajual"] is DBNull ? 0.00 : double.Parse(dr["hargajual"].ToString());
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag.ToString();
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns the price-status flag of the first active item matching the code, ignoring case.
        /// If no active item matches or the flag is null, it defaults to "1".
        /// </summary>
        public Pesan GetCekStatusHargaJual(string Kode)
        {
            Pesan p = new Pesan();
            try
            {
                var flag = 1;

                StrSql = "select first 1 b.STATUSHARGAJUAL from Barang b where statusaktif = 1 and upper(kode)=@Kode ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@Kode", Kode.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            flag = dr["STATUSHARGAJUAL"] is DBNull ? 1 : int.Parse(dr["STATUSHARGAJUAL"].ToString());
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = flag.ToString();
                return p;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Converts a buy price given for a unit into the price of one base unit: HargaBeli divided
        /// by the unit's conversion value, rounded to a whole number. For example, 12000 with NILAI
        /// 12 gives "1000". If no unit row matches, the result is "0".
        /// </summary>
        public Pesan GetHargaBeliPembelian(string KodeBarang, string IDSatuan, double HargaBeli)
        {
            Pesan p = new Pesan();
            try
            {
                double flag = 0.00;

                StrSql = "SELECT DETAILSATUAN.NILAI FROM DETAILSATUAN WHERE DETAILSATUAN.KODEBARANG =@KodeBarang AND DETAILSATUAN.IDSATUAN=@IDSatuan";

                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@IDSatuan", IDSatuan ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Math.Round uses banker's rounding by default, so 2.5 becomes 2. A
                            // zero NILAI does not throw for double division; it gives infinity, or
                            // NaN when HargaBeli is also 0.
                            flag = dr["Nilai"] is DBNull ? 0.00 : Math.Round(HargaBeli / double.Parse(dr["Nilai"].ToString()), 0);
                        }
                    }
                }

                p.Status = "Berhasil";
                p.Keterangan = flag.ToString();
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns the unit name stored on the item row, or an empty string if the item is not
        /// found.
        /// </summary>
        public Pesan GetSatuanTerkecil(string KodeBarang)
        {
            Pesan p = new Pesan();
            try
            {
                string NamaSatuan = string.Empty;

                StrSql = "SELECT NAMASATUAN FROM BARANG WHERE KODE=@KodeBarang";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            NamaSatuan = dr["NAMASATUAN"] is DBNull ? string.Empty : dr["NAMASATUAN"].ToString();
                        }
                    }
                }
                p.Status = "Berhasil";
                p.Keterangan = NamaSatuan;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Builds the per-unit purchase pricing grid for one item, ordered by stored buy price.
        /// Each row gives the unit name, its conversion value, the item's average and last buy
        /// prices scaled to that unit, a margin for each from HitungHelper.DiskonPersen, the unit's
        /// selling price and its id.
        /// </summary>
        public DataTable DTHGSatuanPembelian(string KodeBarang)
        {
            DataTable a = new DataTable();
            a.Columns.Add("BSATUAN");
            a.Columns.Add("BNILAI");
            a.Columns.Add("BHARGABELI1");
            a.Columns.Add("BMARGIN1");
            a.Columns.Add("BHARGABELI2");
            a.Columns.Add("BMARGIN2");
            a.Columns.Add("BHARGAJUAL");
            a.Columns.Add("BIDSATUAN");

            StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILHARGASATUAN.HARGABELI, DETAILHARGASATUAN.HARGAJUAL, DETAILHARGASATUAN.IDSATUAN, DETAILSATUAN.NILAI FROM DETAILHARGASATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILHARGASATUAN.IDSATUAN) INNER JOIN DETAILSATUAN ON(DETAILSATUAN.KODEBARANG= DETAILHARGASATUAN.KODEBARANG AND DETAILSATUAN.IDSATUAN= DETAILHARGASATUAN.IDSATUAN) WHERE DETAILHARGASATUAN.KODEBARANG = @KodeBarang ORDER BY DETAILHARGASATUAN.HARGABELI ASC";

            try
            {
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var IDSatuan = dr["IDSATUAN"] is DBNull ? "0" : dr["IDSATUAN"].ToString();
                            // The average and last buy prices come from other repository methods
                            // and are fetched again for every row. Each is rounded before it is
                            // multiplied by the unit's conversion value. For example, an average
                            // of 1000.4 with a conversion of 12 gives 12000.
                            var harga1 = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            var harga2 = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            var hargajual = dr["HARGAJUAL"] is DBNull ? 0 : double.Parse(dr["HARGAJUAL"].ToString());
                            // Each margin passes the selling price minus the cost, and the cost
                            // itself, to DiskonPersen.
                            a.Rows.Add(dr["NamaSatuan"], dr["Nilai"],
                               Math.Round(harga1, 0),
                                 HitungHelper.DiskonPersen(hargajual - harga1, harga1, 2).ToString(),
                               Math.Round(harga2, 0),
                                 HitungHelper.DiskonPersen(hargajual - harga2, harga2, 2).ToString(),
                                   hargajual,
                                   dr["IDSatuan"]);
                        }
                    }
                }

                // When the item has no unit price rows, the grid falls back to the unit search
                // list. Each entry gets conversion 1, zero buy prices and margins, and its listed
                // price as the selling price.
                if (a.Rows.Count == 0)
                {
                    var ListCariSatuanBarang = GetListCariSatuanBarang(KodeBarang, 1, "", "", "");
                    Console.WriteLine("ListCariSatuanBarang: " + ListCariSatuanBarang.Count.ToString());
                    foreach (var o in ListCariSatuanBarang)
                    {
                        a.Rows.Add(o.Nama, 1, 0, 0, 0, 0, o.Harga, o.Id);
                    }
                }

            }
            catch (Exception)
            {
                // Unlike the list methods above, errors here are rethrown to the caller.
                throw;
            }

            return a;
        }


    }
}
