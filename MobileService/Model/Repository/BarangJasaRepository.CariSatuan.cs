/*
 * Reads and updates item data in a Firebird database for the mobile service: rack name, settings,
 * unit lists with sale or purchase prices, barcode for printing, serial numbers, item status, and
 * minimum-stock and flag fields. The two unit-list methods share one pattern. A first query
 * resolves the typed code or barcode to one active item and its price mode, SQLHargaJualGS or
 * SQLHargaJualGSPembelian then builds a second query from that mode, and
 * TambahParameterHargaSatuan binds its parameters, which it can only do after the command text is
 * set. Most methods run on the Conn member, while SimpanUbahStokMinimal and GetDetailSerial take
 * their connection from DBConnection.GetInstance(). Failures are reported differently:
 * Pesan-returning methods put "error" and the message in the result, the unit lists rethrow, and
 * the barcode and serial lookups return an empty or partial result.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Returns the rack name of the item whose kode matches exactly, in Keterangan with Status
        /// "Berhasil". A missing row and a null namarak both give an empty Keterangan, so callers
        /// can't tell them apart. Any exception becomes Status "error" with the exception message
        /// instead of being thrown.
        /// </summary>
        public Pesan GetNamaRak(string Kode)
        {
            Pesan hasil = new Pesan();
            try
            {
                var namarak = "";
                using (var cmd = new FbCommand()){
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select b.namarak from barang as b where b.kode=@kode;";
                    // A null code is sent as an empty string, so the query still runs and simply
                    // finds nothing rather than binding a null.
                    cmd.Parameters.AddWithValue("@kode", Kode ?? string.Empty);
                    using (var r = cmd.ExecuteReader()){
                        // Only the first row is read.
                        if (r.Read()){
                            namarak = r["namarak"] is DBNull ? string.Empty : r["namarak"].ToString();
                        }

                    }
                }
                hasil.Status = "Berhasil";
                hasil.Keterangan = namarak;
            }
            catch (Exception ex)
            {
                hasil.Status = "error";
                hasil.Keterangan = ex.Message;
            }
            return hasil;
        }
        /// <summary>
        /// Lists the units of one item found by code or barcode, with stock and sale price per
        /// unit, filtered by a search on the unit name. The price source follows the item's
        /// statushargajual mode, with a fallback to the detailsatuan table, and in "DataPenjualan"
        /// mode the customer's price status can replace the price. Returns an empty list when the
        /// item isn't found or has mode 0; exceptions are rethrown.
        /// </summary>
        public System.Collections.Generic.IList<AtributBarang> GetListCariSatuanBarang(string Kode, int IDJenisPelanggan, string NamaCari, string KodePelanggan, string enumTransaksi)
        {
            System.Collections.Generic.List<AtributBarang> hasil = new System.Collections.Generic.List<AtributBarang>();
            try
            {
                string strSqlMain, kodeBarang = string.Empty;
                int statusHargaJual = 0;
                var stok = "0";
                // The item is found by its code, cast to text and compared exactly, or
                // case-insensitively by the barcode on the item or on any of its unit barcodes.
                // Only active items count, and "first 1 ... order by nama" keeps the
                // alphabetically first match when a barcode hits several.
                strSqlMain = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and (cast(b.kode as varchar(100)) = @Kode or UPPER(B.Barcode) = UPPER(@Kode) or UPPER(db.Barcode) = UPPER(@Kode)) order by B.nama";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection =  Conn;
                    cmd.CommandText = strSqlMain;
                    cmd.Parameters.AddWithValue("@Kode", Kode ?? string.Empty);
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // kodeBarang stays empty when no row is found, which is what the test
                            // below checks.
                            kodeBarang = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                            // statushargajual selects the price source below. A null reads as 0,
                            // which skips the price lookup, and a non-integer text makes int.Parse
                            // throw.
                            statusHargaJual = r["statushargajual"] is DBNull ? 0 : int.Parse(r["statushargajual"].ToString());
                            // Stock is kept as text and parsed to double later for each unit; a
                            // null jumlah is treated as "0".
                            stok = r["Jumlah"] is DBNull ? "0" : r["Jumlah"].ToString();

                        }
                    }
                }
                
                // With no matching item or a price mode of 0, the method returns the empty list
                // without a second query.
                if (kodeBarang != string.Empty && statusHargaJual !=0)
                {
                    // Kode is replaced by the resolved item code, so that GetNilaiPerSatuanBarang
                    // and GetHargaBarangPenjualan below receive the item code even when the caller
                    // passed a barcode.
                    Kode = kodeBarang;
                    using (FbCommand cmd = new FbCommand())
                    {
                        cmd.Connection =  Conn;
                        // Modes 1 to 5 map to BaseTipeHargaJual values; any other value throws,
                        // and the outer catch rethrows it to the caller. SQLHargaJualGS has
                        // dedicated queries only for JenisSatuan, PelangganMultiSatuan and
                        // JumlahMultiSatuan, so modes 2 and 4 get the same detailsatuan query as
                        // None.
                        if (statusHargaJual == 1)
                            cmd.CommandText =SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                        else if (statusHargaJual == 2)
                            cmd.CommandText = SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanPelanggan, kodeBarang, IDJenisPelanggan, NamaCari);
                        else if (statusHargaJual == 3)
                            cmd.CommandText =SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                        else if (statusHargaJual == 4)
                            cmd.CommandText = SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJumlah, kodeBarang, IDJenisPelanggan, NamaCari);
                        else if (statusHargaJual == 5)
                            cmd.CommandText = SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                        else
                            throw new Exception("Detail Satuan tidak dapat ditampilkan!");
                        // Must follow the CommandText assignment, because
                        // TambahParameterHargaSatuan reads the text to decide whether to bind
                        // @IDJenisPelanggan.
                        TambahParameterHargaSatuan(cmd, kodeBarang, IDJenisPelanggan, NamaCari);

                        using (FbDataReader r = cmd.ExecuteReader())
                        {
                            // The first row is handled here and the rest in the while loop with
                            // the same steps. If the chosen price table has no rows for this item
                            // and name filter, the else branch falls back to the detailsatuan
                            // query.
                            if (r.Read())
                            {
                                AtributBarang col = new AtributBarang();
                                col.Id  = r["idsatuan"] is DBNull ? 0 : int.Parse(r["idsatuan"].ToString());
                                col.Nama = r["Satuan"] is DBNull ? string.Empty : r["Satuan"].ToString();
                                // Stock in this unit is the base stock divided by
                                // GetNilaiPerSatuanBarang for the unit, rounded to two decimals. A
                                // stock of 120 with a value of 12 gives "10", and with a value of
                                // 7 it gives 17.142…, stored as "17.14".
                                col.Jumlah = Math.Round(double.Parse(stok) / GetNilaiPerSatuanBarang(Kode, col.Id.ToString()), 2).ToString();
                                var Harga = r["HargaJual"] is DBNull ? 0 : double.Parse(r["HargaJual"].ToString());
                                // Only the exact text "DataPenjualan" applies the customer's price
                                // rule; every other transaction value keeps the price from the
                                // query.
                                if (enumTransaksi == "DataPenjualan")
                                {
                                    // The customer's status picks the price. Status 1 keeps the
                                    // query's HargaJual, while 2 uses HargaRataRata and 3 uses
                                    // HargaTerakhir from GetHargaBarangPenjualan, both rounded to
                                    // whole numbers, so 1234.6 becomes 1235. Any other status
                                    // leaves col.Harga unassigned.
                                    int statushargapenjualan = PelangganRepository.GetStatusHargaPenjualan(KodePelanggan);
                                    if (statushargapenjualan == 1)
                                    {
                                        col.Harga = Harga;
                                    }
                                    else if (statushargapenjualan == 2)
                                    {
                                        var hpp = GetHargaBarangPenjualan(Kode, col.Id);
                                        Harga = hpp.HargaRataRata;
                                        col.Harga = Math.Round(hpp.HargaRataRata, 0);
                                    }
                                    else if (statushargapenjualan == 3)
                                    {
                                        var hbt = GetHargaBarangPenjualan(Kode, col.Id);
                                        Harga = hbt.HargaTerakhir;
                                        col.Harga = Math.Round(hbt.HargaTerakhir, 0);
                                    }

                                }
                                else
                                {
                                    col.Harga = Harga;
                                }

                                hasil.Add(col);

                                // Same mapping as the first row; the customer status is fetched
                                // again for every row.
                                while (r.Read())
                                {
                                    col = new AtributBarang();
                                    col.Id = r["idsatuan"] is DBNull ? 0 : int.Parse(r["idsatuan"].ToString());
                                    col.Nama = r["Satuan"] is DBNull ? string.Empty : r["Satuan"].ToString();
                                    col.Jumlah = Math.Round(double.Parse(stok) / GetNilaiPerSatuanBarang(Kode, col.Id.ToString()), 2).ToString();
                                    Harga = r["HargaJual"] is DBNull ? 0 : double.Parse(r["HargaJual"].ToString());
                                    if (enumTransaksi == "DataPenjualan")
                                    {
                                        int statushargapenjualan = PelangganRepository.GetStatusHargaPenjualan(KodePelanggan);
                                        if (statushargapenjualan == 1)
                                        {
                                            col.Harga = Harga;
                                        }
                                        else if (statushargapenjualan == 2)
                                        {
                                            var hpp = GetHargaBarangPenjualan(Kode, col.Id);
                                            Harga = hpp.HargaRataRata;
                                            col.Harga = Math.Round(hpp.HargaRataRata, 0);
                                        }
                                        else if (statushargapenjualan == 3)
                                        {
                                            var hbt = GetHargaBarangPenjualan(Kode, col.Id);
                                            Harga = hbt.HargaTerakhir;
                                            col.Harga = Math.Round(hbt.HargaTerakhir, 0);
                                        }
                                    }
                                    else
                                    {
                                        col.Harga = Harga;
                                    }


                                    hasil.Add(col);
                                }
                            }
                            else
                            {
                                // Fallback when the mode-specific price table has no rows: the
                                // None type yields the plain detailsatuan query, bound the same
                                // way.
                                using (FbCommand cmdKosong = new FbCommand())
                                {
                                    cmdKosong.Connection =  Conn;
                                    cmdKosong.CommandText = SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual.None, kodeBarang, IDJenisPelanggan, NamaCari);
                                    TambahParameterHargaSatuan(cmdKosong, kodeBarang, IDJenisPelanggan, NamaCari);
                                    using (FbDataReader rKosong = cmdKosong.ExecuteReader())
                                    {
                                        while (rKosong.Read())
                                        {
                                            // Rows from this fallback get Id, Nama and Harga but
                                            // no Jumlah, unlike the rows above.
                                            AtributBarang col = new AtributBarang();
                                            col.Id = rKosong["idsatuan"] is DBNull ? 0 : int.Parse(rKosong["idsatuan"].ToString());
                                            col.Nama = rKosong["Satuan"] is DBNull ? string.Empty : rKosong["Satuan"].ToString();
                                            var Harga = rKosong["HargaJual"] is DBNull ? 0 : double.Parse(rKosong["HargaJual"].ToString());
                                            if (enumTransaksi == "DataPenjualan")
                                            {
                                                int statushargapenjualan = PelangganRepository.GetStatusHargaPenjualan(KodePelanggan);
                                                if (statushargapenjualan == 1)
                                                {
                                                    col.Harga = Harga;
                                                }
                                                else if (statushargapenjualan == 2)
                                                {
                                                    var hpp = GetHargaBarangPenjualan(Kode, col.Id);
                                                    Harga = hpp.HargaRataRata;
                                                    col.Harga = Math.Round(hpp.HargaRataRata, 0);
                                                }
                                                else if (statushargapenjualan == 3)
                                                {
                                                    var hbt = GetHargaBarangPenjualan(Kode, col.Id);
                                                    Harga = hbt.HargaTerakhir;
                                                    col.Harga = Math.Round(hbt.HargaTerakhir, 0);
                                                }

                                            }
                                            else
                                            {
                                                col.Harga = Harga;
                                            }
                                            hasil.Add(col);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return hasil;
            }
            catch (Exception)
            {
                // Rethrows with the original stack, so database and parse errors reach the caller
                // instead of being wrapped in a Pesan.
                throw;
            }
        }
           
        /// <summary>
        /// Returns the Nilai of one setting row, looked up by kodesetting, in Keterangan. No row or
        /// a null value gives an empty string, and errors give Status "error" with the message.
        /// </summary>
        public Pesan GetStrSetting(string KodeSetting)
        {
            Pesan hasil = new Pesan();
            try
            {
                string str = string.Empty;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                    cmd.Parameters.AddWithValue("@kodesetting", KodeSetting ?? string.Empty);
                    cmd.Connection= Conn;
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (r.Read()){
                            str = r["NIlai"] is DBNull ? string.Empty : r["NIlai"].ToString();
                        }
                    }
                }
                hasil.Status = "Berhasil";
                hasil.Keterangan = str;
            }
            catch (Exception ex)
            {
                hasil.Status = "error";
                hasil.Keterangan = ex.Message;
            }
             return hasil;
        }
        /// <summary>
        /// Purchase counterpart of GetListCariSatuanBarang. It uses the same item lookup by code or
        /// barcode, but prices come from SQLHargaJualGSPembelian and are read from the hargabeli
        /// column, with no customer rule. Exceptions are rethrown.
        /// </summary>
        public  System.Collections.Generic.IList<AtributBarang> GetListCariSatuanBarangPembelian(string Kode, int IDJenisPelanggan, string NamaCari)
        {
            Pesan pesan = GetStrSetting("S04");
            System.Collections.Generic.List<AtributBarang> hasil = new System.Collections.Generic.List<AtributBarang>();
            try
            {
                string strSqlMain, kodeBarang = string.Empty;
                int statusHargaJual = 0;
                var stok = "0";
                // Same lookup as in the sale list: active items matched by exact code or
                // case-insensitive barcode, alphabetically first.
                strSqlMain = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and (cast(b.kode as varchar(100)) = @Kode or UPPER(B.Barcode) = UPPER(@Kode) or UPPER(db.Barcode) = UPPER(@Kode)) order by B.nama";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection  = Conn;
                    cmd.CommandText = strSqlMain;
                    cmd.Parameters.AddWithValue("@Kode", Kode ?? string.Empty);
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            kodeBarang = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                            statusHargaJual = r["statushargajual"] is DBNull ? 0 : int.Parse(r["statushargajual"].ToString());
                            stok = r["Jumlah"] is DBNull ? "0" : r["Jumlah"].ToString();

                        }
                    }
                }


                {
                    // The item must be found and have a non-zero price mode, even though the
                    // purchase query text does not depend on that mode.
                    if (kodeBarang != string.Empty && statusHargaJual != 0)
                    {
                        Kode = kodeBarang;
                        using (FbCommand cmd = new FbCommand())
                        {
                            cmd.Connection = Conn;
                            // SQLHargaJualGSPembelian returns the same text for every
                            // BaseTipeHargaJual, so these branches differ only in that modes
                            // outside 1 to 5 throw.
                            if (statusHargaJual == 1)
                                cmd.CommandText=SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                            else if (statusHargaJual == 2)
                                cmd.CommandText=SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanPelanggan, kodeBarang, IDJenisPelanggan, NamaCari);
                            else if (statusHargaJual == 3)
                                cmd.CommandText=SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                            else if (statusHargaJual == 4)
                                cmd.CommandText=SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJumlah, kodeBarang, IDJenisPelanggan, NamaCari);
                            else if (statusHargaJual == 5)
                                cmd.CommandText=SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan, kodeBarang, IDJenisPelanggan, NamaCari);
                            else
                                throw new Exception("Detail Satuan tidak dapat ditampilkan!");
                            // Binds @KodeBarang and @NamaCari after the text is set; the purchase
                            // query has no @IDJenisPelanggan, so that parameter is not added.
                            TambahParameterHargaSatuan(cmd, kodeBarang, IDJenisPelanggan, NamaCari);

                            using (FbDataReader r = cmd.ExecuteReader())
                            {
                                if (r.Read())
                                {
                                    AtributBarang col = new AtributBarang();
                                    col.Id = r["idsatuan"] is DBNull ? 0 : int.Parse(r["idsatuan"].ToString());
                                    col.Nama = r["Satuan"] is DBNull ? string.Empty : r["Satuan"].ToString();
                                    // Same unit-stock division as in the sale list: a stock of 60
                                    // over a value of 6 gives "10".
                                    col.Jumlah = Math.Round(double.Parse(stok) / GetNilaiPerSatuanBarang(Kode,col.Id.ToString()), 2).ToString();
                                    // hargabeli is computed in SQL as hargabeli1 times nilai, so
                                    // no further price rule applies here.
                                    col.Harga= r["HargaBeli"] is DBNull ? 0 : double.Parse(r["HargaBeli"].ToString());
                                    hasil.Add(col);
                                    while (r.Read())
                                    {
                                        col = new AtributBarang();
                                        col.Id = r["idsatuan"] is DBNull ? 0 : int.Parse(r["idsatuan"].ToString());
                                        col.Nama = r["Satuan"] is DBNull ? string.Empty : r["Satuan"].ToString();
                                        col.Jumlah = Math.Round( double.Parse(stok) / GetNilaiPerSatuanBarang(Kode, col.Id.ToString()), 2).ToString();
                                        col.Harga = r["HargaBeli"] is DBNull ? 0 : double.Parse(r["HargaBeli"].ToString());
                                        hasil.Add(col);
                                    }
                                }
                                else
                                {
                                    // The fallback runs with the None type; its rows carry no
                                    // Jumlah.
                                    using (FbCommand cmdKosong = new FbCommand())
                                    {
                                        cmdKosong.Connection = Conn;
                                        cmdKosong.CommandText = SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual.None, kodeBarang, IDJenisPelanggan, NamaCari);
                                        TambahParameterHargaSatuan(cmdKosong, kodeBarang, IDJenisPelanggan, NamaCari);
                                        using (FbDataReader rKosong = cmdKosong.ExecuteReader())
                                        {
                                            while (rKosong.Read())
                                            {
                                                AtributBarang col = new AtributBarang();
                                                col.Id = rKosong["idsatuan"] is DBNull ? 0 : int.Parse(rKosong["idsatuan"].ToString());
                                                col.Nama = rKosong["Satuan"] is DBNull ? string.Empty : rKosong["Satuan"].ToString();
                                                col.Harga = rKosong["HargaBeli"] is DBNull ? 0 : double.Parse(rKosong["HargaBeli"].ToString());
                                                hasil.Add(col);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }
                return hasil;


            }
            catch (Exception)
            {
                throw;
            }
          
        }
        /// <summary>
        /// Chooses the sale price query text. The value arguments are not put into the text but
        /// bound later by TambahParameterHargaSatuan. Each query returns the columns Satuan,
        /// idsatuan and hargajual, filtered by item code and by a LIKE on the upper-case unit name.
        /// </summary>
        private static string SQLHargaJualGS(CymeNo.Helper.Enums.BaseTipeHargaJual baseTipe, string KodeBarang, int IDJenisPelanggan, string NamaCari)
        {
            if (baseTipe == CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan)
            {
                var strSql = "Select sb.nama as Satuan, dhs.idsatuan, dhs.hargajual from detailhargasatuan dhs inner join barang b on(b.kode = dhs.kodebarang) inner join satuanbarang sb on(sb.id = dhs.idsatuan) where dhs.kodebarang = @KodeBarang and upper(sb.nama) like @NamaCari ";
                return strSql;
            }
            else if (baseTipe == CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan)
            {
                // Only this query uses @IDJenisPelanggan, restricting prices to the customer type.
                var strSql = "Select sb.nama as Satuan, dhpm.idsatuan, dhpm.hargajual from detailhargapelangganmultisatuan dhpm inner join barang b on(b.kode = dhpm.kodebarang) inner join satuanbarang sb on(sb.id = dhpm.idsatuan) where dhpm.kodebarang = @KodeBarang and upper(sb.nama) like @NamaCari and dhpm.idjenispelanggan = @IDJenisPelanggan";
                return strSql;
            }
            else if (baseTipe == CymeNo.Helper.Enums.BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan)
            {
                // Picks the quantity tier whose range covers zero (nilaiAwal <= 0 <= nilaiAkhir),
                // so a tier starting at 1 would not match.
                var strSql = "Select sb.nama as Satuan, dh.idsatuan, dh.hargajual from detailhgjumlahjualsatuan dh inner join barang b on(b.kode = dh.kodebarang) inner join satuanbarang sb on(sb.id = dh.idsatuan) where dh.kodebarang = @KodeBarang and upper(sb.nama) like @NamaCari and dh.nilaiAwal <= 0 and dh.nilaiAkhir >= 0 ";
                return strSql;
            }
            else
            {
                // Used for None and also for the Pelanggan and Jumlah modes.
                var strSql = "Select sb.nama as Satuan, ds.idsatuan, ds.hargajual from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and upper(sb.nama) like @NamaCari ";
                return strSql;
            }
        }
        /// <summary>
        /// Returns one purchase-price query whatever baseTipe is. Price per unit is hargabeli1
        /// times nilai, so a base purchase price of 1,500 and a nilai of 12 give 18,000.
        /// </summary>
        private static string SQLHargaJualGSPembelian(CymeNo.Helper.Enums.BaseTipeHargaJual baseTipe, string KodeBarang, int IDJenisPelanggan, string NamaCari)
        {
            var strSql = @"Select sb.nama as Satuan, ds.idsatuan, (b.hargabeli1*nilai) as hargabeli
						from detailsatuan ds
						inner join barang b on ds.kodebarang = b.kode
						inner join satuanbarang sb on ds.idsatuan = sb.id
						where ds.kodebarang = @KodeBarang and upper(sb.nama) like @NamaCari ";
            return strSql;
        }
        /// <summary>
        /// Binds the parameters the price queries use; the command text must already be set.
        /// </summary>
        private static void TambahParameterHargaSatuan(FbCommand cmd, string KodeBarang, int IDJenisPelanggan, string NamaCari)
        {
            cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang);
            // Wraps the upper-cased search text in wildcards, so "ktk" becomes "%KTK%" and matches
            // any unit name containing KTK. An empty NamaCari gives "%%", which matches every
            // non-null name, and a null NamaCari throws here.
            cmd.Parameters.AddWithValue("@NamaCari", "%" + NamaCari.ToUpper() + "%");
            // Added only when the text refers to it, so queries without the placeholder get no
            // extra parameter.
            if (cmd.CommandText.Contains("@IDJenisPelanggan"))
                cmd.Parameters.AddWithValue("@IDJenisPelanggan", IDJenisPelanggan.ToString());
        }
        
        /// <summary>
        /// Returns at most one BarcodeCetak: the first barcode of the item and unit, joined to
        /// detailsatuan for its sale price, so a unit with no detailsatuan row yields nothing.
        /// Errors are swallowed and give the empty list.
        /// </summary>
        public  System.Collections.Generic.IList<BarcodeCetak> GetBarcodeBarang(string KodeBarang, string IDSatuan)
        {
            var hasil = new System.Collections.Generic.List<BarcodeCetak>();
            try
            {
                string strSql = "select first 1 detailbarcode.barcode, b.nama, ds.hargajual from detailbarcode inner join barang b on(b.kode = detailbarcode.kodebarang) inner join detailsatuan ds on(ds.kodebarang = detailbarcode.kodebarang and ds.idsatuan = detailbarcode.idsatuan) where detailbarcode.kodebarang = @kodebarang and detailbarcode.idsatuan = @idsatuan ";
                using (FbCommand cmd = new FbCommand(strSql, Conn))
                {
                cmd.Parameters.AddWithValue("@kodebarang", KodeBarang ?? string.Empty);
                cmd.Parameters.AddWithValue("@idsatuan", IDSatuan ?? string.Empty);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                if (r.Read())
                {
                    BarcodeCetak BC = new BarcodeCetak();
                    BC.Barcode = r["barcode"] is DBNull ? string.Empty : r["barcode"].ToString();
                    BC.Nama = r["nama"] is DBNull ? string.Empty : r["nama"].ToString();
                    BC.HargaJual = r["hargajual"] is DBNull ? 0 : double.Parse(r["hargajual"].ToString());
                    hasil.Add(BC);
                    

                }
                }
                }
                return hasil;
            }
            catch (Exception)
            {
                return hasil;
             }
            
        }
        public string SimpanUbahStokMinimal(string Kode, double Nominal,string @base)
        {
            string str;
            try
            {
                using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    if (@base == "Ubah")
                    {
                        cmd.CommandText = "UPDATE BARANG SET JUMLAHMINIMAL = @JUMLAHMINIMAL WHERE(KODE = @KODE);";
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.AddWithValue("@JUMLAHMINIMAL", FbDbType.Numeric).Value = Nominal;
                        cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                        cmd.ExecuteNonQuery();

                    }
                }
                str = "Berhasil";
            }
            catch (Exception exception)
            {
                str = exception.Message;
            }
            return str;
        }

        /// <summary>
        /// Returns the serial numbers of an item with their warehouse name, trimmed note and
        /// warehouse code. Rows with STATUS 0 are left out, and the rest are ordered by
        /// DETAILSERIAL.ID. On error the table is returned as it stands instead of throwing.
        /// </summary>
        public System.Data.DataTable GetDetailSerial(string Kode)
        {

            System.Data.DataTable table = new System.Data.DataTable();
            System.Data.DataTable table2;
            try
            {
                // The inner join drops serials whose KODEGUDANG has no GUDANG row.
                string selectCommandText = "SELECT SERIAL, G.NAMA AS NAMAGUDANG, TRIM(DETAILSERIAL.KETERANGAN) AS KETERANGAN, DETAILSERIAL.KODEGUDANG FROM DETAILSERIAL INNER JOIN GUDANG G ON(G.KODE = DETAILSERIAL.KODEGUDANG) WHERE DETAILSERIAL.KODEBARANG = @KODEBARANG AND DETAILSERIAL.STATUS <> 0 ORDER BY DETAILSERIAL.ID";
                using (FbDataAdapter adapter = new FbDataAdapter(selectCommandText,DBConnection.GetInstance().GetConnection()))
                {
                    adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
                    adapter.SelectCommand.Parameters.AddWithValue("@KODEBARANG", Kode ?? string.Empty);
                    // Fill opens the connection if it is closed and closes it again afterwards, so
                    // no explicit Open is needed here.
                    adapter.Fill(table);
                    adapter.Dispose();
                }
                table2 = table;
            }
            catch (Exception)
            {
                return table;
            }
            return table2;
        }
        /// <summary>
        /// Reports an active item's STATUSBARANG in Keterangan. A null value reads as "1", and no
        /// matching active item gives an empty string. Codes are compared in upper case on both
        /// sides, and a null Kode fails at ToUpper and comes back as Status "error".
        /// </summary>
        public Pesan GetCekStatusBarang(string Kode)
        {
            Pesan hasil = new Pesan();
            try
            {
                var str = "";
                // The text is stored in the StrSql member rather than a local, so it stays on the
                // instance after the call.
                StrSql= "select first 1 b.STATUSBARANG from Barang b where statusaktif = 1 and upper(kode)=@kode ";
                using (FbCommand cmd=new FbCommand(StrSql,Conn))
                {
                    cmd.Parameters.AddWithValue("@kode", Kode.ToUpper());
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            str = r["STATUSBARANG"] is DBNull ? "1" : r["STATUSBARANG"].ToString();

                        }
                    }
                }
                hasil.Status = "Berhasil";
                hasil.Keterangan = str.ToString();
            }
            catch (Exception ex)
            {
                hasil.Status = "error";
                hasil.Keterangan = ex.Message;
            }
            return hasil;

        }
        /// <summary>
        /// Sets a named flag column of BARANG to 1 or 0, for one item or, when All is true, for
        /// every row. Returns "Berhasil", the exception message, or a validation message for a bad
        /// field name.
        /// </summary>
        public string GetSimpanStatusStokMinDanOPriceBarang(string KodeBarang, string NamaField, bool StatusAktif, bool All)
        {
            string str;
            try
            {
                // The field name is formatted straight into the SQL, so only plain identifiers
                // pass. "STATUSSTOKMIN" is accepted, while "A;B" or "A B" is rejected before any
                // command is built.
                if (!System.Text.RegularExpressions.Regex.IsMatch(NamaField ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_$]*$"))
                    return "Nama field tidak valid!";
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    // With All set, the statement has no WHERE clause and updates every item row.
                    if (All)
                        cmd.CommandText = string.Format("UPDATE BARANG SET {0} = @STATUSAKTIF", NamaField);
                    else
                        cmd.CommandText = string.Format("UPDATE BARANG SET {0} = @STATUSAKTIF WHERE (KODE = @KODE)", NamaField);
                    
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = KodeBarang;
                    // true is stored as 1 and false as 0.
                    cmd.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                    cmd.ExecuteNonQuery();

                }
                str = "Berhasil";
            }
            catch (Exception exception)
            {
                str = exception.Message;
            }
            return str;

        }

    }
}
