/*
 * Queries a Firebird database through the shared connection Conn to do three things: load a sale
 * stored under a given NomorTunda with its detail lines, delete such a sale through a stored
 * procedure, and look up per-product figures. The figures are the quantity still open on an order,
 * stock per unit, selling price, discount, order balance, discount status and order price. Each
 * Pesan-returning method reports Status "Berhasil" with the number as text in Keterangan, or
 * "error" with the exception message, so callers must check Status before parsing Keterangan.
 * GetHargaJual relies on StatusHargaJualBarang to choose a price query, and JumlahAmbil subtracts
 * what JumlahBertahap sums from earlier sales. Static helpers also use Conn, so Conn is a static
 * member shared by every call.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Builds the sale from one joined query in which each row is one detail line carrying a
        /// copy of the sale header. Returns a list with zero or one element. It is empty when no
        /// row comes back, which includes a sale with no detailpenjualan rows, or one whose
        /// customer, warehouse, product or unit row is missing, since those are inner joins.
        /// </summary>
        public IList<OPenjualanDT> GetTundaPenjualans(string NomorTunda)
        {
            List<OPenjualanDT> DataList = new List<OPenjualanDT>();

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;

                // Only sales is outer-joined, so a sale without a matching salesperson still
                // loads, with NamaSales null and Sales therefore empty.
                cmd.CommandText = "select p.nomor, p.nobukti, p.nomororder, p.kodepelanggan, pl.nama as NamaPelanggan, "
                                    + " pl.alamat, p.keterangan, p.statuspenjualan, p.tanggal, p.jamselesai, p.tunai, p.kredit, "
                                    + " p.kodesales, sl.nama as namasales, p.kodegudang, gd.nama as namagudang, p.statusppn, "
                                    + " p.statusbiaya, p.subtotal, p.potonganpersen, p.potonganrp, p.ppnpersen, p.ppnrp, p.biayalain, "
                                    + " p.totalharga, dp.kodebarang, b.nama as namabarang, dp.jumlah, sb.nama as satuan, dp.hargajual, "
                                    + " dp.diskonpersen, dp.diskontotal, dp.diskonitem, dp.jumlahharga, b.berat, dp.idsatuan, "
                                    + " pl.idjenispelanggan, dp.kodepegawai, b.statusstokminus, b.statusopenprice, dp.pajakrp, dp.pajakpersen, "
                                    + " b.statuspajak, p.StatusHitungPPn, dp.kodedokter, dp.serial, b.statusubahdiskon "
                                    + " from penjualan p INNER join pelanggan pl on(pl.kode = p.kodepelanggan) "
                                    + " left outer join sales sl on(sl.kode= p.kodesales) "
                                    + " inner join gudang gd on(gd.kode = p.kodegudang) "
                                    + " inner join detailpenjualan dp on(dp.nomorpenjualan = p.nomor) "
                                    + " inner join barang b on(b.kode = dp.kodebarang) "
                                    + " inner join satuanbarang sb on(sb.id = dp.idsatuan) "
                                    + " where p.nomor = @NomorTunda";
                // A null NomorTunda is sent as an empty string, which matches only a sale whose
                // nomor is empty.
                cmd.Parameters.AddWithValue("@NomorTunda", NomorTunda ?? string.Empty);

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Header fields are read from the first row only; later rows repeat the same
                    // header values because of the join and are read only for their detail
                    // columns.
                    if (dr.Read())
                    {
                        OPenjualanDT item = new OPenjualanDT();
                        // Each nullable column maps to a default when DBNull: text columns to an
                        // empty string, numbers to 0.
                        item.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        item.NomorOrder = dr["nomororder"] is DBNull ? string.Empty : dr["nomororder"].ToString();
                        item.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        item.Pelanggan = dr["NamaPelanggan"] is DBNull ? string.Empty : dr["NamaPelanggan"].ToString();
                        item.KodePelanggan = dr["KodePelanggan"] is DBNull ? string.Empty : dr["KodePelanggan"].ToString();
                        item.Sales = dr["NamaSales"] is DBNull ? string.Empty : dr["NamaSales"].ToString();
                        item.KodeSales = dr["KodeSales"] is DBNull ? string.Empty : dr["KodeSales"].ToString();
                        item.Gudang = dr["NamaGudang"] is DBNull ? string.Empty : dr["NamaGudang"].ToString();
                        item.KodeGudang = dr["KodeGudang"] is DBNull ? string.Empty : dr["KodeGudang"].ToString();
                        item.Alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                        item.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        // A null statuspenjualan becomes "2" rather than an empty string.
                        item.StatusOrder = dr["statuspenjualan"] is DBNull ? "2" : dr["statuspenjualan"].ToString();
                        // Int32.Parse throws on non-integer text, and nothing here catches it, so
                        // the exception leaves the method.
                        item.StatusPPn = dr["StatusPPn"] is DBNull ? 0 : Int32.Parse(dr["StatusPPn"].ToString());
                        item.StatusHitungPPn = dr["StatusHitungPPn"] is DBNull ? 0 : Int32.Parse(dr["StatusHitungPPn"].ToString());
                        item.StatusBiaya = dr["StatusBiaya"] is DBNull ? "0" : dr["StatusBiaya"].ToString();
                        // A null date falls back to the parsed literal; both the fallback and the
                        // column text go through DateTime.Parse, which uses the current culture.
                        item.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["Tanggal"].ToString());
                        item.TglKirim = dr["jamselesai"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["jamselesai"].ToString());
                        item.Tunai = dr["Tunai"] is DBNull ? 0 : Convert.ToDouble(dr["Tunai"].ToString());
                        item.Kredit = dr["Kredit"] is DBNull ? 0 : Convert.ToDouble(dr["Kredit"].ToString());
                        item.SubTotal = dr["SubTotal"] is DBNull ? 0 : Convert.ToDouble(dr["SubTotal"].ToString());
                        item.PotonganRp = dr["PotonganRp"] is DBNull ? 0 : Convert.ToDouble(dr["PotonganRp"].ToString());
                        item.PotonganPersen = dr["PotonganPersen"] is DBNull ? 0 : Convert.ToDouble(dr["PotonganPersen"].ToString());
                        item.PPnRp = dr["PPnRp"] is DBNull ? 0 : Convert.ToDouble(dr["PPnRp"].ToString());
                        item.PPnPersen = dr["PPnPersen"] is DBNull ? 0 : Convert.ToDouble(dr["PPnPersen"].ToString());
                        item.BiayaLain = dr["BiayaLain"] is DBNull ? 0 : Convert.ToDouble(dr["BiayaLain"].ToString());
                        item.TotalHarga = dr["TotalHarga"] is DBNull ? 0 : Convert.ToDouble(dr["TotalHarga"].ToString());

                        // The first detail line comes from the row already read by dr.Read()
                        // above, before the loop advances the reader.
                        List<PenjualanDT> itemDTs = new List<PenjualanDT>();
                        PenjualanDT itemDT = new PenjualanDT();
                        itemDT.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                        itemDT.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                        itemDT.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                        // Detail numbers stay as the text the reader produces, empty when null.
                        itemDT.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                        itemDT.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                        itemDT.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                        itemDT.DiskonRp = dr["diskontotal"] is DBNull ? string.Empty : dr["diskontotal"].ToString();
                        itemDT.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                        itemDT.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                        itemDT.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                        itemDT.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                        itemDT.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        // A flag is true only when the column text is exactly "1"; null, "0", "2"
                        // or any other value gives false.
                        itemDT.StatusStokMinus = (dr["StatusStokMinus"] is DBNull ? 0 : (dr["StatusStokMinus"].ToString() == "1" ? 1 : 0)) == 1;
                        itemDT.StatusOpenPrice = (dr["StatusOpenPrice"] is DBNull ? 0 : (dr["StatusOpenPrice"].ToString() == "1" ? 1 : 0)) == 1;
                        itemDT.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                        itemDT.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                        itemDT.StatusPajak = (dr["StatusPajak"] is DBNull ? 0 : (dr["StatusPajak"].ToString() == "1" ? 1 : 0)) == 1;
                        itemDT.KodeDokter = dr["KodeDokter"] is DBNull ? string.Empty : dr["KodeDokter"].ToString();
                        itemDT.Serial = dr["serial"] is DBNull ? string.Empty : dr["serial"].ToString();
                        itemDT.StsUbahDiskon = (dr["statusubahdiskon"] is DBNull ? 0 : (dr["statusubahdiskon"].ToString() == "1" ? 1 : 0)) == 1;
                        itemDTs.Add(itemDT);

                        // Each remaining row adds one more detail line mapped the same way, so
                        // three detail rows give one OPenjualanDT whose ItemJual has three
                        // entries.
                        while (dr.Read())
                        {
                            itemDT = new PenjualanDT();
                            itemDT.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                            itemDT.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                            itemDT.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            itemDT.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                            itemDT.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            itemDT.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                            itemDT.DiskonRp = dr["diskontotal"] is DBNull ? string.Empty : dr["diskontotal"].ToString();
                            itemDT.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                            itemDT.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            itemDT.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            itemDT.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            itemDT.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            itemDT.StatusStokMinus = (dr["StatusStokMinus"] is DBNull ? 0 : (dr["StatusStokMinus"].ToString() == "1" ? 1 : 0)) == 1;
                            itemDT.StatusOpenPrice = (dr["StatusOpenPrice"] is DBNull ? 0 : (dr["StatusOpenPrice"].ToString() == "1" ? 1 : 0)) == 1;
                            itemDT.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                            itemDT.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                            itemDT.StatusPajak = (dr["StatusPajak"] is DBNull ? 0 : (dr["StatusPajak"].ToString() == "1" ? 1 : 0)) == 1;
                            itemDT.KodeDokter = dr["KodeDokter"] is DBNull ? string.Empty : dr["KodeDokter"].ToString();
                            itemDT.Serial = dr["serial"] is DBNull ? string.Empty : dr["serial"].ToString();
                            itemDT.StsUbahDiskon = (dr["statusubahdiskon"] is DBNull ? 0 : (dr["statusubahdiskon"].ToString() == "1" ? 1 : 0)) == 1;
                            itemDTs.Add(itemDT);
                        }
                        // Assigned after the loop so ItemJual holds every line read.
                        item.ItemJual = itemDTs;
                        DataList.Add(item);
                    }
                }
            }
            return DataList;
        }

        /// <summary>
        /// Deletes sale Obj.Nomor through the stored procedure HAPUSTUNDAPENJUALAN and reports the
        /// outcome as text: "Berhasil" on success, otherwise the exception message, so no exception
        /// reaches the caller.
        /// </summary>
        public string HapusTundaPenjualanToko(PenjualanDB Obj)
        {
            string Result;
            try
            {
                using (FbCommand cb = new FbCommand())
                {
                    cb.CommandText = "HAPUSTUNDAPENJUALAN";
                    cb.CommandType = CommandType.StoredProcedure;
                    cb.Connection = Conn;
                    // AddWithValue first stores FbDbType.Char as the value; the chained .Value
                    // assignment then replaces it with Obj.Nomor, which is what the procedure
                    // receives.
                    cb.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.Nomor;
                    cb.ExecuteNonQuery();
                }
                // Reached only when ExecuteNonQuery returns without throwing.
                Result = "Berhasil";
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        /// <summary>
        /// Returns in Keterangan the quantity of KodeBarang still open on order NomorOrder: the
        /// ordered quantity minus the total already sold under that order. Example: 10 ordered and
        /// 4 sold gives "6". Nothing clamps the result, so 10 ordered and 12 sold gives "-2".
        /// </summary>
        public Pesan JumlahAmbil(string NomorOrder, string KodeBarang)
        {
            Pesan obj = new Pesan();
            try
            {
                double jumlah = 0;
                FbCommand s = new FbCommand();
                s.CommandText = "select dop.jumlah " +
                    "from detailorderpenjualan dop " +
                    "where dop.kodebarang = @KodeBarang and " +
                    "dop.nomororderpenjualan = @NomorOrder";
                s.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                s.Parameters.AddWithValue("@NomorOrder", NomorOrder ?? string.Empty);
                s.Connection = Conn;
                FbDataReader sr = s.ExecuteReader();
                // Only the first matching order line is read; if the product is not on the order
                // the result is "0" and JumlahBertahap is not called.
                if (sr.Read())
                {
                    // DBNull turns into an empty string through ToString, so a null quantity also
                    // ends as 0.
                    if (!string.IsNullOrEmpty(sr["Jumlah"].ToString()))
                    {
                        jumlah = double.Parse(sr["Jumlah"].ToString()) - JumlahBertahap(NomorOrder, KodeBarang);
                    }
                    else
                    {
                        jumlah = 0;
                    }
                }
                else
                {
                    jumlah = 0;
                }

                // Set only after every read and parse succeeds; any exception, including a parse
                // failure in JumlahBertahap, gives "error" with its message instead.
                obj.Status = "Berhasil";
                // double.ToString uses the current culture, so the decimal separator in Keterangan
                // follows the server settings.
                obj.Keterangan = jumlah.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
        /// <summary>
        /// Sums detailpenjualan quantities of KodeBarang over every sale whose nomororder equals
        /// NomorOrder. An aggregate query returns one row even with no matches; SUM is then null,
        /// ToString gives an empty string, and the result is 0. Exceptions are not caught here and
        /// surface in the caller's catch.
        /// </summary>
        private static double JumlahBertahap(string NomorOrder, string KodeBarang)
        {
            double jumlah = 0;
            FbCommand s = new FbCommand();
            s.CommandText = "select sum(dp.jumlah) as jumlah " +
                " from detailpenjualan dp " +
                " inner join penjualan p on (dp.nomorpenjualan = P.nomor) " +
                " where p.nomororder = @NomorOrder and dp.kodebarang = @KodeBarang";
            s.Parameters.AddWithValue("@NomorOrder", NomorOrder ?? string.Empty);
            s.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
            s.Connection = Conn;
            FbDataReader sr = s.ExecuteReader();
            if (sr.Read())
            {
                if (!string.IsNullOrEmpty(sr["jumlah"].ToString()))
                {
                    jumlah = double.Parse(sr["jumlah"].ToString());
                }
                else
                {
                    jumlah = 0;
                }
            }
            else
            {
                jumlah = 0;
            }
            return jumlah;
        }
        /// <summary>
        /// Returns the stock of KodeBarang in warehouse KodeGudang, converted to unit IDSatuan by
        /// dividing detailgudang.jumlah by that unit's detailsatuan.nilai. Example: 120 in stock
        /// with nilai 12 gives "10". A product that is not active or not sellable, or that lacks a
        /// row for that unit or warehouse, gives "0".
        /// </summary>
        public Pesan GetJumlahStok(string KodeBarang, string KodeGudang, int IDSatuan)
        {
            Pesan obj = new Pesan();
            try
            {
                double jumlah = 0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandType = CommandType.Text;
                    // IDSatuan is an int, so it is written into the text directly while the two
                    // string inputs go in as parameters.
                    cmd.CommandText =
                    "select distinct b.kode, (dg.jumlah/ds.nilai) as jumlah " +
                    "from Barang b " +
                    "inner join detailgudang dg on(dg.kodebarang = b.kode) " +
                    "inner join detailsatuan ds on(ds.kodebarang = b.kode) " +
                    "where b.statusaktif = 1 and b.statusjual = 1 and b.kode = @KodeBarang and ds.IDSATUAN = " + IDSatuan.ToString() + " and dg.kodegudang = @KodeGudang ";
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@KodeGudang", KodeGudang ?? string.Empty);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first row is used when several come back.
                        if (dr.Read())
                        {
                            jumlah = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = jumlah.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
        /// <summary>
        /// Looks up the selling price for one product, unit, quantity and IDJenisPelanggan. The
        /// price scheme stored on the product picks which key SQLHargaJual receives to build the
        /// command text. AddParameterHargaJual is then called on the same command before it runs.
        /// </summary>
        public Pesan GetHargaJual(string KodeBarang, string KodeGudang, int IDSatuan, double Jumlah, string IDJenisPelanggan)
        {
            Pesan obj = new Pesan();
            try
            {
                // A status of 0, which is returned when the product is not found, or any value
                // above 5, falls to the else branch and throws. The catch turns this into Status
                // "error" with that message.
                int cekBarang = PenjualanRepository.StatusHargaJualBarang(KodeBarang);
                double hargaJual = 0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandType = CommandType.Text;
                    if (cekBarang == 1)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    else if (cekBarang == 2)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelanggan", KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    else if (cekBarang == 3)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelangganMultiSatuan", KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    else if (cekBarang == 4)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlah", KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    else if (cekBarang == 5)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlahMultiSatuan", KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    else
                        throw new Exception("HargaJual dengan kodebarang '" + KodeBarang + "' tidak ditemukan!");
                    // Parameters are added only after CommandText is set, and with the same inputs
                    // passed to SQLHargaJual.
                    AddParameterHargaJual(cmd, KodeBarang, IDSatuan, Jumlah, IDJenisPelanggan);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // No matching row leaves the price 0 with Status "Berhasil", so a zero
                        // price does not signal an error.
                        if (dr.Read())
                        {
                            hargaJual = dr["HargaJual"] is DBNull ? 0 : double.Parse(dr["HargaJual"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = hargaJual.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// 0: default 
        /// 1: berdasarkan jenis satuan 
        /// 2: harga jual berdasarkan jenis pelanggan 
        /// 3: harga jual berdasarkan harga jual per satuan dan per jenis pelanggan 
        /// 4: harga jual berdasarkan jumlah penjualan 
        /// 5: harga jual berdasarkan jumlah penjualan pada multi satuan
        /// </summary>
        public static int StatusHargaJualBarang(string KodeBarang)
        {
            // Finds the product by code or barcode: the code cast to text, or the uppercased
            // barcode on barang or on detailbarcode, must equal KodeBarang. The input is not
            // uppercased, so a barcode with letters matches only when KodeBarang is given in upper
            // case. Rows start from detailbarcode, so a product without a detailbarcode row is not
            // found. When several rows match, first 1 with order by nama picks one. Only
            // statushargajual is read from the row.
            string caribarang = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, " +
                                                     " b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual " +
                                                     " from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) " +
                                                     " inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 " +
                                                     " and(cast(b.kode as varchar(100)) = @KodeBarang " +
                                                     " or UPPER(B.Barcode) = @KodeBarang " +
                                                     " or UPPER(db.Barcode) = @KodeBarang) " +
                                                     " order by B.nama";
            // Stays 0 when no row matches or the column is null; GetHargaJual treats 0 as not
            // found.
            int statushargajual = 0;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = Conn;
                cmd.CommandText = caribarang;
                cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // int.Parse throws on non-integer text and there is no catch here, so the
                        // exception goes to the caller.
                        statushargajual = dr["statushargajual"] is DBNull ? 0 : int.Parse(dr["statushargajual"].ToString());
                    }
                }
            }
            return statushargajual;
        }
        /// <summary>
        /// Returns a product discount. baseStatus chooses the table: "DiskonPelanggan" looks up
        /// detaildiskonpelanggan for IdJenisPelanggan, and "DiskonJumlahJual" looks up the
        /// detaildiskonjumlah row whose range nilaiAwal to nilaiAkhir, both ends inclusive,
        /// contains Jumlah. enumxValues chooses the form: "DiskonPersen" returns the stored value,
        /// and "DiskonRp" passes it with HargaJual through HitungHelper.DiskonRupiahFull. Any other
        /// enumxValues leaves the result 0.
        /// </summary>
        public Pesan GetDiskonBarangAPI(string KodeBarang, string IdJenisPelanggan, string Jumlah, double HargaJual, string baseStatus, string enumxValues)
        {
            Pesan obj = new Pesan();
            try
            {
                double diskon = 0;
                string result = string.Empty;
                // For any other baseStatus the command text stays empty and no parameters are
                // added.
                if (baseStatus == "DiskonPelanggan") //diskon pelanggan
                {
                    result = "select ddp.diskon as Diskon from detaildiskonpelanggan ddp where ddp.kodebarang = @KodeBarang and ddp.idjenispelanggan = @IdJenisPelanggan ";
                }
                else if (baseStatus == "DiskonJumlahJual") //diskon berdasarkan jumlah
                {
                    result = "select ddj.diskon as Diskon from detaildiskonjumlah ddj where ddj.kodebarang = @KodeBarang and ddj.nilaiAwal <= @Jumlah and ddj.nilaiAkhir >= @Jumlah ";
                }
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = result;
                    if (baseStatus == "DiskonPelanggan")
                    {
                        cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                        cmd.Parameters.AddWithValue("@IdJenisPelanggan", IdJenisPelanggan ?? string.Empty);
                    }
                    else if (baseStatus == "DiskonJumlahJual")
                    {
                        cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                        cmd.Parameters.AddWithValue("@Jumlah", Jumlah ?? string.Empty);
                    }
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is used; with no ORDER BY, overlapping
                        // ranges or duplicate rows leave the chosen row to the database.
                        if (dr.Read())
                        {
                            // The nested conditional binds as follows: DBNull gives 0, and a
                            // stored 0 gives 0 without calling the helper. Otherwise it computes
                            // HargaJual - (HargaJual - DiskonRupiahFull(d, HargaJual)), which
                            // equals the helper's result up to floating-point rounding.
                            if (enumxValues == "DiskonRp")
                                diskon = dr["Diskon"] is DBNull ? 0 : double.Parse(dr["Diskon"].ToString()) == 0 ? 0 : HargaJual - (HargaJual - HitungHelper.DiskonRupiahFull(double.Parse(dr["Diskon"].ToString()), HargaJual));
                            else if (enumxValues == "DiskonPersen")
                                diskon = dr["Diskon"] is DBNull ? 0 : double.Parse(dr["Diskon"].ToString());

                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = diskon.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
        /// <summary>
        /// Returns barang.jumlahorder expressed in unit IDSatuan, divided by that unit's
        /// detailsatuan.nilai and cast to numeric(15,0) so it carries no decimal part. A missing
        /// product or unit row gives "0".
        /// </summary>
        public Pesan GetSaldoJumlahOrder(string KodeBarang, string IDSatuan)
        {
            Pesan obj = new Pesan();
            try
            {
                double jumlah = 0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    // The unit filter sits in the join condition, so a product with no row for
                    // IDSatuan is dropped by the inner join rather than returned with a null.
                    cmd.CommandText = @"select cast(jumlahorder/detailsatuan.nilai as numeric(15,0)) as jumlah from barang
                inner join detailsatuan on (detailsatuan.kodebarang=barang.kode and detailsatuan.idsatuan=@IDSatuan)
                where barang.kode=@KodeBarang ";
                    cmd.Parameters.AddWithValue("@IDSatuan", IDSatuan ?? string.Empty);
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            jumlah = dr["jumlah"] is DBNull ? 0 : double.Parse(dr["jumlah"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = jumlah.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
        /// <summary>
        /// Returns the product's StatusDiskonJual as text, or "0" when the product is inactive or
        /// unknown or the column is null. The value is parsed with int.Parse, so non-integer text
        /// gives Status "error". It is stored in a double, so a stored 1 is returned as "1".
        /// </summary>
        public Pesan StatusDiskonBarang(string KodeBarang)
        {
            Pesan obj = new Pesan();
            try
            {
                double statusDiskon = 0;
                // first 1 limits the read to a single row even if the code matched more than one.
                string result = "select first 1 b.StatusDiskonJual from Barang b where b.statusaktif = 1 and b.kode = @KodeBarang ";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = result;
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            statusDiskon = dr["StatusDiskonJual"] is DBNull ? 0 : int.Parse(dr["StatusDiskonJual"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = statusDiskon.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
        /// <summary>
        /// Returns the hargajual of the first detailorderpenjualan line for KodeBarang on order
        /// NomorOrder, or "0" when the line or its value is missing. The price comes from the order
        /// as stored, not from the current price schemes used by GetHargaJual.
        /// </summary>
        public Pesan HargaJualOrder(string NomorOrder, string KodeBarang)
        {
            Pesan obj = new Pesan();
            try
            {
                double totalJumlah = 0;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select dop.hargajual from detailorderpenjualan dop where dop.kodebarang = @KodeBarang and dop.nomororderpenjualan = @NomorOrder";
                cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                cmd.Parameters.AddWithValue("@NomorOrder", NomorOrder ?? string.Empty);
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // A null hargajual becomes an empty string through ToString and so takes the 0
                    // branch.
                    if (!string.IsNullOrEmpty(dr["hargajual"].ToString()))
                    {
                        totalJumlah = double.Parse(dr["hargajual"].ToString());
                    }
                    else
                    {
                        totalJumlah = 0;
                    }
                }
                else
                {
                    totalJumlah = 0;
                }

                obj.Status = "Berhasil";
                obj.Keterangan = totalJumlah.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }
    }
}
