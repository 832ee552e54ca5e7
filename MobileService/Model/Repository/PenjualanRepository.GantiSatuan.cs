/*
 * Reads sales data from a Firebird database for this partial repository: a price line for an item
 * in a chosen unit, the header and lines of one sale, and the salesperson's name for a sale.
 * GetGantiSatuan first reads the item's price mode and discount mode, then builds a price query
 * through SQLHargaJual and AddParameterHargaJual, and fills discounts through GetDiskonBarang and
 * GetStatusDiskonJual. GetGantiSatuan and GetSalesPenjualan run on the shared Conn, while
 * GetPenjualan takes its connection from DBConnection.GetInstance(). GetPenjualan flattens a
 * header-plus-lines join into a numbered list, and GetSalesPenjualan reports its result or any
 * exception through a Pesan.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Returns a list with zero or one PenjualanDT priced for item Kode in unit IDSatuan,
        /// quantity Jumlah and customer type IDJenisPelanggan. An unknown item, a price mode of 0
        /// or outside 1–5, or an empty Kode or zero IDSatuan all give an empty list.
        /// </summary>
        public IList<PenjualanDT> GetGantiSatuan(string Kode, int IDSatuan,
           double Jumlah, string IDJenisPelanggan)
        {
            List<PenjualanDT> l_Penjualans = new List<PenjualanDT>();

            // Matches Kode against the item code cast to text, the item barcode, or a per-unit
            // barcode in detailbarcode, only for active items. "first 1" ordered by name picks one
            // row when several match.
            string strSQL = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan," +
                            "b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db " +
            "left outer join Barang b  on(b.kode = db.kodebarang) " +
            "inner join satuanbarang sb on(sb.id = db.idsatuan) " +
            "where statusaktif = 1 and(cast(b.kode as varchar(100)) = @Kode1 " +
            "or UPPER(B.Barcode) = @Kode2 or UPPER(db.Barcode) = @Kode3) " +
            "order by B.nama";
            // Holds the item's price-mode number, not a price. It stays 0 when no item row is
            // read, which skips all pricing below.
            int HargaJual = 0;
            int StatusDiskonJual = 1;
            using (FbCommand Comm = new FbCommand())
            {
                Comm.Connection = Conn;
                Comm.CommandText = strSQL;
                Comm.Parameters.AddWithValue("@Kode1", Kode);
                Comm.Parameters.AddWithValue("@Kode2", Kode);
                Comm.Parameters.AddWithValue("@Kode3", Kode);
                using (FbDataReader Reader = Comm.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        // A null statushargajual becomes 0, which also skips pricing. A null
                        // StatusDiskonJual becomes 0, not the initial 1.
                        HargaJual = Reader["statushargajual"] is DBNull ? 0 : int.Parse(Reader["statushargajual"].ToString());
                        StatusDiskonJual = Reader["StatusDiskonJual"] is DBNull ? 0 : int.Parse(Reader["StatusDiskonJual"].ToString());
                    }
                }
            }

            // Kode and IDSatuan are checked only here, after the item lookup has already run with
            // them.
            if (Kode != string.Empty && IDSatuan != 0 && HargaJual != 0)
            {
                using (FbCommand Comm = new FbCommand())
                {
                    Comm.Connection = Conn;
                    // Modes 1–3 pass 0 as the quantity to SQLHargaJual, so their price query does
                    // not depend on Jumlah. Modes 4 and 5 pass the real Jumlah. Any other mode
                    // returns the empty list before any price query runs.
                    if (HargaJual == 1) Comm.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", Kode, IDSatuan, 0, IDJenisPelanggan);
                    else if (HargaJual == 2) Comm.CommandText = SQLHargaJual("HargaJualBerdasarkanPelanggan", Kode, IDSatuan, 0, IDJenisPelanggan);
                    else if (HargaJual == 3) Comm.CommandText = SQLHargaJual("HargaJualBerdasarkanPelangganMultiSatuan", Kode, IDSatuan, 0, IDJenisPelanggan);
                    else if (HargaJual == 4) Comm.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlah", Kode, IDSatuan, Jumlah, IDJenisPelanggan);
                    else if (HargaJual == 5) Comm.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlahMultiSatuan", Kode, IDSatuan, Jumlah, IDJenisPelanggan);
                    else return l_Penjualans;
                    // Binds the values for the generated query text, and always receives the real
                    // Jumlah, even in modes 1–3.
                    AddParameterHargaJual(Comm, Kode, IDSatuan, Jumlah, IDJenisPelanggan);

                    using (FbDataReader Reader = Comm.ExecuteReader())
                    {
                        // Only the first row of the price query is used.
                        if (Reader.Read())
                        {
                            // tampil harga normal
                            PenjualanDT l_Penjualan = new PenjualanDT();
                            l_Penjualan.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                            l_Penjualan.NamaBarang = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                            // Quantity, price and the other numbers are kept as their database
                            // string forms, and null becomes an empty string.
                            l_Penjualan.Jumlah = Reader["Jumlah"] is DBNull ? string.Empty : Reader["Jumlah"].ToString();
                            l_Penjualan.Satuan = Reader["Satuan"] is DBNull ? string.Empty : Reader["Satuan"].ToString();
                            l_Penjualan.HargaJual = Reader["HargaJual"] is DBNull ? string.Empty : Reader["HargaJual"].ToString();
                            // The database discount column only decides whether a discount is
                            // computed: null gives "0", otherwise GetDiskonBarang recalculates it
                            // from the price parsed as a double (an empty price counts as 0, so
                            // "15000" becomes 15000.0), the mapped discount mode, and the name of
                            // the figure wanted.
                            l_Penjualan.DiskonPersen = Reader["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(l_Penjualan.Kode, IDJenisPelanggan, Jumlah.ToString(), double.Parse(l_Penjualan.HargaJual == string.Empty ? "0" : l_Penjualan.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                            l_Penjualan.DiskonRp = Reader["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(l_Penjualan.Kode, IDJenisPelanggan, Jumlah.ToString(), double.Parse(l_Penjualan.HargaJual == string.Empty ? "0" : l_Penjualan.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                            l_Penjualan.JumlahHarga = Reader["JumlahHarga"] is DBNull ? string.Empty : Reader["JumlahHarga"].ToString();
                            l_Penjualan.Berat = Reader["Berat"] is DBNull ? string.Empty : Reader["Berat"].ToString();
                            l_Penjualan.IDSatuan = Reader["IDSatuan"] is DBNull ? string.Empty : Reader["IDSatuan"].ToString();
                            l_Penjualan.IDJenisPelanggan = Reader["IDJenisPelanggan"] is DBNull ? string.Empty : Reader["IDJenisPelanggan"].ToString();
                            l_Penjualan.KodePegawai = Reader["KodePegawai"] is DBNull ? string.Empty : Reader["KodePegawai"].ToString();
                            // Only the string "1" counts as true; null, "0" or any other value
                            // gives false.
                            l_Penjualan.StatusStokMinus = (Reader["StatusStokMinus"] is DBNull ? 0 : Reader["StatusStokMinus"].ToString() == "1" ? 1 : 0) != 0;
                            l_Penjualan.StatusOpenPrice = (Reader["StatusOpenPrice"] is DBNull ? 0 : Reader["StatusOpenPrice"].ToString() == "1" ? 1 : 0) != 0;
                            l_Penjualans.Add(l_Penjualan);
                        }
                        else
                        {
                            // Runs only when the mode's price query returns no row, and falls back
                            // to the jenis-satuan price query.
                            using (FbCommand CommProm = new FbCommand()) //Tampil harga Promo
                            {
                                CommProm.Connection = Conn;
                                // Unlike mode 1 in the main query, this call passes the real
                                // Jumlah instead of 0.
                                CommProm.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", Kode, IDSatuan, Jumlah, IDJenisPelanggan);
                                AddParameterHargaJual(CommProm, Kode, IDSatuan, Jumlah, IDJenisPelanggan);

                                using (FbDataReader ReaderProm = CommProm.ExecuteReader())
                                {
                                    if (ReaderProm.Read())
                                    {
                                        PenjualanDT l_Penjualan = new PenjualanDT();
                                        l_Penjualan.Kode = ReaderProm["Kode"] is DBNull ? string.Empty : ReaderProm["Kode"].ToString();
                                        l_Penjualan.NamaBarang = ReaderProm["Nama"] is DBNull ? string.Empty : ReaderProm["Nama"].ToString();
                                        l_Penjualan.Jumlah = ReaderProm["Jumlah"] is DBNull ? string.Empty : ReaderProm["Jumlah"].ToString();
                                        l_Penjualan.Satuan = ReaderProm["Satuan"] is DBNull ? string.Empty : ReaderProm["Satuan"].ToString();
                                        l_Penjualan.HargaJual = ReaderProm["HargaJual"] is DBNull ? string.Empty : ReaderProm["HargaJual"].ToString();
                                        // Uses the same discount rule as the main branch: null
                                        // gives "0", otherwise GetDiskonBarang computes the value.
                                        l_Penjualan.DiskonPersen = ReaderProm["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(l_Penjualan.Kode, IDJenisPelanggan, Jumlah.ToString(), double.Parse(l_Penjualan.HargaJual == string.Empty ? "0" : l_Penjualan.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                                        l_Penjualan.DiskonRp = ReaderProm["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(l_Penjualan.Kode, IDJenisPelanggan, Jumlah.ToString(), double.Parse(l_Penjualan.HargaJual == string.Empty ? "0" : l_Penjualan.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                                        l_Penjualan.JumlahHarga = ReaderProm["JumlahHarga"] is DBNull ? string.Empty : ReaderProm["JumlahHarga"].ToString();
                                        l_Penjualan.Berat = ReaderProm["Berat"] is DBNull ? string.Empty : ReaderProm["Berat"].ToString();
                                        l_Penjualan.IDSatuan = ReaderProm["IDSatuan"] is DBNull ? string.Empty : ReaderProm["IDSatuan"].ToString();
                                        l_Penjualan.IDJenisPelanggan = ReaderProm["IDJenisPelanggan"] is DBNull ? string.Empty : ReaderProm["IDJenisPelanggan"].ToString();
                                        l_Penjualan.KodePegawai = ReaderProm["KodePegawai"] is DBNull ? string.Empty : ReaderProm["KodePegawai"].ToString();
                                        l_Penjualan.StatusStokMinus = (ReaderProm["StatusStokMinus"] is DBNull ? 0 : ReaderProm["StatusStokMinus"].ToString() == "1" ? 1 : 0) != 0;
                                        l_Penjualan.StatusOpenPrice = (ReaderProm["StatusOpenPrice"] is DBNull ? 0 : ReaderProm["StatusOpenPrice"].ToString() == "1" ? 1 : 0) != 0;
                                        l_Penjualans.Add(l_Penjualan);
                                    }
                                }

                            }
                        }

                      
                    }
                }

            }
            // If the fallback query also finds no row, the list is still empty.
            return l_Penjualans;
        }

        //Tampil Detail Penjualan
        public IList<EViewDetail> GetPenjualan(string Nomor)
        {
            // Gets one entry per joined detail row. Header fields are filled only on the first
            // entry, and No numbers the entries from 1.
            List<EViewDetail> detPenjualans = new List<EViewDetail>();
            using (FbCommand Comm = new FbCommand())
            {
                Comm.CommandType = CommandType.Text;
                // Uses the singleton connection instead of the Conn field used by the other two
                // methods.
                Comm.Connection = DBConnection.GetInstance().GetConnection();
                // Each row repeats the sale header next to one detail line. Inactive sales and
                // status 2 are excluded. The tunai column already sums cash, credit card, debit
                // card and down payment. Because the joins are left outer, a sale with no lines
                // still gives one row, with null line fields.
                Comm.CommandText = @"select p.nobukti, pl.nama as namapelanggan, pl.alamat, pl.telp,
                case when p.statuspenjualan = 1 then 'KREDIT' else 'TUNAI' end as statuspenjualan,
                p.tanggal, p.jatuhtempo, p.subtotal, p.potonganrp, p.ppnrp, p.biayalain, p.totalharga,
                (p.tunai + p.kartukredit + p.kartudebit + p.uangmukaorder) as tunai, p.kredit, p.kembali, p.uangmukaorder,
                b.nama, trim(dp.serial) as serial, dp.jumlah, sb.nama as satuan, dp.hargajual as harga,
                dp.diskontotal, dp.jumlahharga, p.kodeuser, kas.nama as namakas, dp.kodepegawai 
                from penjualan p
                left outer join pelanggan pl on(pl.kode = p.kodepelanggan)
                left outer join detailpenjualan dp on(dp.nomorpenjualan = p.nomor)
                left outer join barang b on(b.kode = dp.kodebarang)
                left outer join satuanbarang sb on(sb.id = dp.idsatuan)
                left outer join kas on (kas.kode=p.kodekas)
                where p.statusaktif = 1 and p.statuspenjualan <> 2 and p.nomor = @Nomor";
                Comm.Parameters.AddWithValue("@Nomor", Nomor);

                using (FbDataReader Reader = Comm.ExecuteReader())
                {
                    // The counter starts at 1 and goes up after every added entry, whether it
                    // comes from the first row or the loop.
                    int l_No = 1;
                    // No matching sale gives an empty list.
                    if (Reader.Read())
                    {
                        EViewDetail meView = new EViewDetail();
                        meView.Nobukti = Reader["Nobukti"] is DBNull ? string.Empty : Reader["NoBukti"].ToString();
                        meView.NamaPelanggan = Reader["NamaPelanggan"] is DBNull ? "" : Reader["NamaPelanggan"].ToString();
                        meView.Alamat = Reader["Alamat"] is DBNull ? "-" : Reader["Alamat"].ToString();
                        meView.Telp = Reader["Telp"] is DBNull ? "-" : Reader["Telp"].ToString();
                        meView.StatusPenjualan = Reader["StatusPenjualan"] is DBNull ? "-" : Reader["StatusPenjualan"].ToString();
                        // A null date falls back to the current time, not to a fixed value.
                        meView.tanggal = Reader["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["tanggal"].ToString());
                        meView.jatuhtempo = Reader["jatuhtempo"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["jatuhtempo"].ToString());
                        meView.subtotal = Reader["subtotal"] is DBNull ? 00 : double.Parse(Reader["subtotal"].ToString());
                        meView.potonganrp = Reader["potonganrp"] is DBNull ? 00 : double.Parse(Reader["potonganrp"].ToString());
                        meView.ppnrp = Reader["ppnrp"] is DBNull ? 00 : double.Parse(Reader["ppnrp"].ToString());
                        meView.biayalain = Reader["biayalain"] is DBNull ? 00 : double.Parse(Reader["biayalain"].ToString());
                        meView.totalharga = Reader["totalharga"] is DBNull ? 00 : double.Parse(Reader["totalharga"].ToString());
                        meView.kodeuser = Reader["kodeuser"] is DBNull ? string.Empty : Reader["kodeuser"].ToString();
                        // Adds back the change to the summed payment. With cash 50000, cards 0 and
                        // down payment 10000, SQL tunai is 60000, and kembali 5000 gives 65000. If
                        // tunai is null the result is 0, whatever kembali holds.
                        meView.tunai = Reader["tunai"] is DBNull ? 0.00 : (double.Parse(Reader["tunai"].ToString()) + (Reader["kembali"] is DBNull ? 0 : double.Parse(Reader["kembali"].ToString())));
                        meView.kembali = Reader["kembali"] is DBNull ? 00 : double.Parse(Reader["kembali"].ToString());
                        // Adds the raw down payment to the summed SQL tunai column, not to
                        // meView.tunai. With the numbers above this gives 10000 + 60000 = 70000.
                        meView.uangmukaorder = (Reader["uangmukaorder"] is DBNull ? 0 : double.Parse(Reader["uangmukaorder"].ToString())) + (Reader["Tunai"] is DBNull ? 0 : double.Parse(Reader["Tunai"].ToString()));
                        meView.kredit = Reader["kredit"] is DBNull ? 00 : double.Parse(Reader["kredit"].ToString());
                        // The cash-account name is blanked when the payment total computed above
                        // is 0.
                        meView.namakas = Reader["namakas"] is DBNull || meView.tunai == 00 ? "" : Reader["namakas"].ToString();
                        meView.No = l_No;
                        string l_Serial = Reader["serial"] is DBNull ? string.Empty : Reader["serial"].ToString();
                        string l_Ket = l_Serial == string.Empty ? string.Empty : " - " + l_Serial;
                        // A non-empty trimmed serial is appended as " - serial". When the item
                        // name is null, the entry becomes an empty string and the serial is
                        // dropped too.
                        meView.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString() + l_Ket;
                        meView.Jumlah = Reader["Jumlah"] is DBNull ? "0" : Reader["Jumlah"].ToString();
                        meView.Satuan = Reader["satuan"] is DBNull ? string.Empty : Reader["satuan"].ToString();
                        meView.Harga = Reader["Harga"] is DBNull ? 00 : double.Parse(Reader["Harga"].ToString());
                        meView.DiskonRp = Reader["diskontotal"] is DBNull ? 00 : double.Parse(Reader["diskontotal"].ToString());
                        meView.JmlHarga = Reader["jumlahharga"] is DBNull ? 00 : double.Parse(Reader["jumlahharga"].ToString());
                        meView.Keterangan = string.Empty;
                        meView.KodePegawai = Reader["KodePegawai"] is DBNull ? string.Empty : Reader["KodePegawai"].ToString();
                        detPenjualans.Add(meView);
                        l_No += 1;
                        // Later rows fill only the line fields, so their header fields keep the
                        // EViewDetail defaults.
                        while (Reader.Read())
                        {
                            meView = new EViewDetail();
                            meView.No = l_No;
                            l_Serial = Reader["serial"] is DBNull ? string.Empty : Reader["serial"].ToString();
                            l_Ket = l_Serial == string.Empty ? string.Empty : " - " + l_Serial;
                            meView.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString() + l_Ket;
                            meView.Jumlah = Reader["Jumlah"] is DBNull ? "0" : Reader["Jumlah"].ToString();
                            meView.Satuan = Reader["satuan"] is DBNull ? string.Empty : Reader["satuan"].ToString();
                            meView.Harga = Reader["Harga"] is DBNull ? 00 : double.Parse(Reader["Harga"].ToString());
                            meView.DiskonRp = Reader["diskontotal"] is DBNull ? 00 : double.Parse(Reader["diskontotal"].ToString());
                            meView.JmlHarga = Reader["jumlahharga"] is DBNull ? 00 : double.Parse(Reader["jumlahharga"].ToString());
                            meView.Keterangan = string.Empty;
                            meView.KodePegawai = Reader["KodePegawai"] is DBNull ? string.Empty : Reader["KodePegawai"].ToString();
                            detPenjualans.Add(meView);
                            l_No += 1;
                        }
                    }

                }
            }
            // Lines keep the order in which the reader returns them, since the query has no ORDER
            // BY.
            return detPenjualans;
        }

        //Tampil Nama Sales
        public Pesan GetSalesPenjualan(string Nomor)
        {
            // Always returns a Pesan: on success, Status "Berhasil" and Keterangan holding the
            // name; on any exception, Status "error" and Keterangan holding its message.
            Pesan l_Pesan = new Pesan();
            try
            {
                // Stays "-" when no row matches, so an unknown sale number still reports success.
                string Nama = "-";
                // The inner join means a sale whose kodesales has no matching sales row also
                // yields no row, and so "-".
                string strSQL = @"select sales.nama as namasales from penjualan
					inner join sales on(sales.kode = penjualan.kodesales)
					where nomor = @Nomor";
                using (FbCommand l_Command = new FbCommand())
                {
                    l_Command.Connection = Conn;
                    l_Command.CommandText = strSQL;
                    l_Command.Parameters.AddWithValue("@Nomor", Nomor);
                    using (FbDataReader l_Reader = l_Command.ExecuteReader())
                    {
                        if (l_Reader.Read())
                        {
                            // Only the first row is read, and a null name also becomes "-".
                            Nama = l_Reader["namasales"] is DBNull ? "-" : l_Reader["namasales"].ToString();
                        }
                    }
                }
                l_Pesan.Status = "Berhasil";
                l_Pesan.Keterangan = Nama;
            }
            catch (Exception exp)
            {
                // Any exception, from a failed connection or a failed query alike, is caught here
                // instead of reaching the caller.
                l_Pesan.Status = "error";
                l_Pesan.Keterangan = exp.Message;
            }
            return l_Pesan;
        }

    }
}
