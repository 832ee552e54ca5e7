/*
 * Drives the sales requests end to end: each test posts a request body through the gateway with
 * Ask, checks the reply with Ok, and feeds the number it returns into the next request. The
 * constructor upserts the test item TRX01 and customer 990101 before every test, so each test
 * starts from rows it can rely on. The helpers Jual, Promo, Cafe and Order build bodies whose
 * totals are worked out from a quantity at the fixed price of 1500. Now and Stamp are computed
 * once and shared by every test, so saved rows and the date-range searches agree. WithPoints
 * switches the point settings on only around the code that needs them.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static MobileService.Master.Tests.Gateway;

namespace MobileService.Master.Tests
{
    // The rest of the sales side: promos, exchanges, café order changes, sales orders, held sales and points,
    // each sent through FrmMain's handler as the app sends it; the test item and customer go straight into the database.
    public class SalesJobsTests : IClassFixture<Gateway>
    {
        /// <summary>
        /// Computed once when the class is loaded, so every sale date and every tglAwal/tglAkhir
        /// filter in a run uses the same instant, and today's searches find today's rows.
        /// </summary>
        private static readonly string Now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        /// <summary>
        /// Appended to promo codes, table names and descriptions so a search by Cari or by code
        /// matches only the rows of this run, not those of runs started in another second.
        /// </summary>
        private static readonly string Stamp = DateTime.Now.ToString("HHmmss");
        private readonly Gateway gw;

        // FrmMain connects to the gateway named in its settings as it starts and, on the gateway's socket_id, reads the
        // database on the socket's thread through the one shared connection: the first request waits for that to end
        private static readonly bool started = Wait();
        /// <summary>
        /// Returning true lets the constructor assert on started, which makes the type initializer,
        /// and its five-second sleep, finish before the first request is sent.
        /// </summary>
        private static bool Wait() { System.Threading.Thread.Sleep(5000); return true; }

        /// <summary>
        /// xUnit builds a new instance for each test, so these upserts run before every test;
        /// "update or insert ... matching" keeps them repeatable without duplicate rows.
        /// </summary>
        public SalesJobsTests(Gateway gw)
        {
            this.gw = gw;
            Assert.True(started);
            // TRX01 costs 1000 and sells at 1500; every derived total in this file starts from
            // that 1500.
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargabeli1, hargajual1, statusjual, statusaktif) values ('TRX01', 'TRX01', 'BARANG UJI TRANSAKSI', 1, 1000, 1500, 1, 1) matching (kode)");
            // Unit 1 of TRX01 has a conversion value of 1, so quantities in unit 1 count
            // one-for-one in stock.
            Sql("update or insert into detailsatuan (kodebarang, idsatuan, nilai, hargabeli, hargajual) values ('TRX01', 1, 1, 1000, 1500) matching (kodebarang, idsatuan)");
            // Customer 990101 has customer type 11, the same type the price-by-quantity lookup
            // asks for.
            Sql("update or insert into pelanggan (kode, idjenispelanggan, nama, alamat, nomorkartu, statusaktif) values ('990101', 11, 'PELANGGAN UJI', '', '990101', 1) matching (kode)");
        }

        /// <summary>
        /// Accepts either success word the handlers use, prints the whole reply when neither
        /// matches, and hands back Keterangan, which carries the result: a sale number, a stock
        /// count, or "True"/"False".
        /// </summary>
        private static string Ok(JToken pesan)
        {
            Assert.True((string)pesan["Status"] == "success" || (string)pesan["Status"] == "Berhasil", pesan.ToString());
            return (string)pesan["Keterangan"];
        }

        /// <summary>
        /// Every total is jumlah * 1500 - diskon: Jual(2, ...) posts 3000 and Jual(1, ..., diskon:
        /// 100) posts 1400, fully paid in cash. The return value is the saved sale number. Passing
        /// "SimpanTundaPenjualan" as status holds the sale instead, and nomorOrder ties it to a
        /// sales order.
        /// </summary>
        private string Jual(int jumlah, string keterangan, string status = "SimpanPenjualan", double diskon = 0, string nomorOrder = "") => Ok(gw.Ask("simpan_penjualan", "status", status, "data", new
        {
            NomorKerjasamaMitra = "", NomorTunda = "", NomorOrder = nomorOrder, KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001",
            KodePelanggan = "990101", KodeSales = "", KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = Now, JatuhTempo = Now,
            SubTotal = jumlah * 1500 - diskon, TotalHarga = jumlah * 1500 - diskon, Tunai = jumlah * 1500 - diskon, Kredit = 0, StatusPenjualan = "0", StatusBiaya = "0",
            Keterangan = keterangan, ItemJual = Item("TRX01", "", 1, jumlah, 1500, diskon, diskon, 0, 0, 0, jumlah * 1500 - diskon, "", ""), ItemMinimal = "", ItemSerial = ""
        }));

        /// <summary>
        /// The stock count comes back as text in Keterangan and is parsed so the tests can do
        /// arithmetic on it.
        /// </summary>
        private double Stok() => double.Parse(Ok(gw.Ask("get_jumlahstok_penjualan", "KodeBarang", "TRX01", "KodeGudang", "G00001", "ID", "1")));

        /// <summary>
        /// Valid from yesterday to tomorrow, from midnight through minute 1439 (23:59), so the
        /// promo is active whenever the test runs. periode goes into StatusPeriode and diskonRp
        /// into the item row.
        /// </summary>
        private static object[] Promo(string kode, int periode, double diskonRp) => new[] { new
        {
            KodePromo = kode, Nama = "PROMO UJI", tglmulai = DateTime.Today.AddDays(-1), TglBerkhir = DateTime.Today.AddDays(1), Hari = "",
            JamMulai = DateTime.Today, JamBerakhir = DateTime.Today.AddMinutes(1439), TotalPenjualan = 0, PotonganPersen = 0, PotonganRp = 0,
            JenisPromo = 2, StatusSyaratPromo = 0, StatusJenisPelanggan = 0, StatusDiskon = 1, StatusPeriode = periode, StatusKelipatan = 0,
            ItemPromo = Item("TRX01", 1, 1, 1, 0, diskonRp)
        } };

        /// <summary>
        /// The save reply carries no ID, so the ID is found by the promo code in the full list;
        /// Single fails if the code is missing or appears twice.
        /// </summary>
        private string SavePromo(string kode, double diskonRp)
        {
            Ok(gw.Ask("simpan_promo", "data", Promo(kode, 1, diskonRp)));
            return (string)gw.Ask("get_data_promo").Single(p => (string)p["KODEPROMO"] == kode)["ID"];
        }

        /// <summary>
        /// Gives null when no promo covers TRX01 today; SingleOrDefault throws if more than one
        /// does.
        /// </summary>
        private JToken PromoHariIni() => gw.Ask("get_periodetanggal_promo", "KodeBarang", "TRX01", "IDSatuan", "1", "tglAwal", Now).SingleOrDefault();

        [Fact]
        public void A_promo_is_saved_read_back_changed_and_deleted()
        {
            // The code must be unique per run so the list lookups in SavePromo and on the delete
            // find only this promo.
            var kode = "PR" + Stamp;
            var id = SavePromo(kode, 200);
            Assert.Equal("True", Ok(gw.Ask("get_barang_promo", "KodeBarang", "TRX01", "IDSatuan", "1", "tglAwal", Now)));
            Assert.Equal("TRX01", (string)gw.Ask("get_dataubah_promo", "ID", id).Single()["KODEBARANG"]);

            // Same code and dates, discount raised from 200 to 300; the next line reads 300 back
            // from today's promo lookup.
            Ok(gw.Ask("update_promo", "ID", id, "data", Promo(kode, 1, 300)));
            Assert.Equal("300", (string)PromoHariIni()["DiskonRp"]);

            Ok(gw.Ask("hapus_promo", "data", new[] { new { KodePromo = kode } }));
            Assert.DoesNotContain(gw.Ask("get_data_promo"), p => (string)p["KODEPROMO"] == kode);
            // After the delete, no promo covers TRX01 today, so the lookup must give null.
            Assert.Null(PromoHariIni());
        }

        [Fact]
        public void A_promo_discount_taken_into_a_sale_marks_the_promo_as_used()
        {
            var id = SavePromo("PS" + Stamp, 100);
            var promo = PromoHariIni();
            // The sale takes the promo's 100 as its discount: one item at 1500 posted as 1400.
            var nomor = Jual(1, "jual promo " + Stamp, diskon: (double)promo["DiskonRp"]);
            // Saving the sale alone is not enough: the promo only counts as used once its detail
            // row is written on the next request.
            Assert.Equal("False", Ok(gw.Ask("get_cekkodepenjualan_promo", "ID", id)));

            Ok(gw.Ask("update_detailpromo_penjualan", "data", new[] { new { IDPromo = (string)promo["IDPromo"], PromoPersen = "0",
                PromoRp = (string)promo["DiskonRp"], StatusPromo = "1", NomorPenjualan = nomor, KodeBarang = "TRX01" } }));
            Assert.Equal("True", Ok(gw.Ask("get_cekkodepenjualan_promo", "ID", id)));
            // The sale detail keeps the 100 that was passed into Jual as its total discount.
            Assert.Equal("100", (string)gw.Ask("get_detail_penjualan", "data", nomor).Single()["DiskonTotal"]);
            Ok(gw.Ask("hapus_promo", "data", new[] { new { KodePromo = id } }));
        }

        [Fact]
        public void An_exchange_takes_one_item_back_gives_two_and_is_listed_with_the_sales_returns()
        {
            // Two units are sold first so the exchange has a sale to refer to; the stock is read
            // only after that sale.
            var jual = Jual(2, "jual tukar " + Stamp);
            var before = Stok();
            // Posisi 1 is the single unit taken back (1500) and Posisi -1 the two units given
            // (3000); the customer pays the 1500 difference, which is TotalHarga and Tunai.
            var tukar = new
            {
                Nomor = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "990101", KodeSales = "", KodeTransaksi = "",
                KodeUser = "ADMIN", IdShift = 1, NoBukti = "OTOMATIS", Tanggal = Now, TanggalKembali = Now, TotalRetur = 1500, SubtotalTukar = 3000,
                PotonganRp = 0, PotonganPersen = 0, PpnRp = 0, PpnPersen = 0, BiayaLain = 0, TotalHarga = 1500, Keterangan = "tukar " + Stamp,
                StatusRetur = 2, Kembali = 0, Tunai = 1500, DetailreturKembaliBarang = new[]
                {
                    new { NomorPenjualan = jual, KodeBarang = "TRX01", KodePegawai = "", IdSatuan = 1, Jumlah = 1, Posisi = 1, HargaJual = 1500, JumlahHarga = 1500, Serial = "" },
                    new { NomorPenjualan = jual, KodeBarang = "TRX01", KodePegawai = "", IdSatuan = 1, Jumlah = 2, Posisi = -1, HargaJual = 1500, JumlahHarga = 3000, Serial = "" },
                }
            };
            // Keterangan holds two values joined by a comma: the proof number first, the
            // transaction number second.
            var saved = Ok(gw.Ask("simpan_kembalibaranginternal_retur", "data", tukar)).Split(',');
            // The follow-up jobs need the same body with the numbers just assigned, so it is
            // copied and filled in.
            var nomor = JObject.FromObject(tukar);
            nomor["NoBukti"] = saved[0];
            nomor["Nomor"] = saved[1];
            WithPoints(() =>
            {
                // Detail, points and journal are posted in this order, each with the same body,
                // while the point settings are on.
                foreach (var job in new[] { "simpan_kembalibarang_detailretur", "simpan_kembalibarangtransaksi_poinretur", "simpan_kembalibarang_jurnalretur" })
                    Ok(gw.Ask(job, "data", nomor.ToString()));
            });
            // 3000 given for 1500 taken back: a point for the 1500 more
            Assert.Equal("1", Ok(gw.Ask("get_poin_transaksi", "Nomor", saved[1])));

            // One unit in and two out leave the stock one lower than before the exchange.
            Assert.Equal(before - 1, Stok());
            // Among today's sales returns, the exchange is listed under its number with a total of
            // -1500.
            Assert.Contains(gw.Ask("get_list_returpenjualan", "Gudang", "SEMUA", "Cari", "", "tglAwal", Now, "tglAkhir", Now, "Pelanggan", "SEMUA",
                "Operator", "SEMUA", "JenisTransaksi", "SEMUA", "NameSorting", "TANGGAL", "sort", "ASC", "DefaultNamaJenisPelanggan", "UMUM"),
                r => (string)r["Nomor"] == saved[1] && (double)r["Total"] == -1500);
            // The journal check for this transaction must answer "False".
            Assert.Equal("False", Ok(gw.Ask("cek_tidakimbang_jurnal", "Nomor", saved[1])));
        }

        /// <summary>
        /// When baru is above 0 it replaces only the item row's quantity and amount; SubTotal and
        /// TotalHarga still follow jumlah. For example, Cafe(order, meja2, 4, 2, 1) posts totals of
        /// 6000 with one item at 1500. ItemMeja is the table ID padded with spaces to five
        /// characters.
        /// </summary>
        private static object[] Cafe(string nomor, string meja, int jumlah, int tambah, int baru = 0) => new[] { new
        {
            Nomor = nomor, KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "000000", KodeSales = "", KodeUser = "ADMIN",
            IDShift = "1", NoBukti = "", Tanggal = Now, TglKirim = Now, SubTotal = jumlah * 1500, PotonganRp = "0", PotonganPersen = "0", PPnRp = "0",
            PPnPersen = "0", ServiceRp = "0", ServicePersen = "0", BiayaLain = "0", TotalHarga = jumlah * 1500, Tunai = "0", Kredit = "0", StatusBiaya = "0",
            StatusPPn = "0", StatusHitungPPn = "0", StatusOrder = "1", StatusTambahOrder = tambah, StatusKategoriOrder = "1", StatusJenisBayar = "1",
            Keterangan = "cafe " + Stamp, KetMeja = "MEJA", AtasNama = "TAMU", ItemJual = Item("TRX01", "", 1, baru > 0 ? baru : jumlah, 1500, 0, 0, 0, 0, 0, (baru > 0 ? baru : jumlah) * 1500, ""),
            ItemMeja = meja.PadRight(5)
        } };

        /// <summary>
        /// The table is added by name, and its ID is then found in the active tables by that same
        /// name.
        /// </summary>
        private string Meja(string nama)
        {
            Ok(gw.Ask("simpan_meja", "ID", "", "Nama", nama, "status", "1", "perintah", "Tambah"));
            return (string)gw.Ask("get_data_meja", "Nama", nama, "status", "true").Single()["ID"];
        }

        [Fact]
        public void A_cafe_order_is_changed_moved_to_another_table_added_to_and_finished()
        {
            var meja1 = Meja("MEJA A" + Stamp);
            var meja2 = Meja("MEJA B" + Stamp);
            // "Tidak" in paramStr1 saves a new order for two items on the first table; the reply
            // is its number.
            var order = Ok(gw.Ask("simpan_orderpenjualan_cafe", "paramStr1", "Tidak", "data", Cafe("", meja1, 2, 1)));

            // The change posts three items, so the order's total becomes 4500.
            Ok(gw.Ask("simpan_ubahorderpenjualan_cafe", "data", Cafe(order, meja1, 3, 1)));
            Ok(gw.Ask("ubah_ketorang_meja", "Nomor", order, "data", "4"));
            Ok(gw.Ask("simpan_ganti_meja", "ID", meja1, "Nomor", order, "data", meja2));
            // After the move, the first table is no longer in use, and the order now sits on the
            // second table with the changed total and the guest count of 4.
            Assert.Equal("False", Ok(gw.Ask("get_dipakai_meja", "ID", meja1)));
            var onTable = gw.Ask("get_dataorder_meja", "tglAwal", Now, "ID", meja2).Single();
            Assert.Equal(order, (string)onTable["NOMOR"]);
            Assert.Equal(4500, (double)onTable["TOTALHARGA"]);
            Assert.Equal(4, (int)onTable["KETORANG"]);

            Assert.Equal("1", Ok(gw.Ask("get_nourut_meja", "Nomor", order)));
            // "Ya" adds to the existing order: baru puts one more item in, and the added rows then
            // sum to 4 (the 3 already there plus 1).
            Ok(gw.Ask("simpan_orderpenjualan_cafe", "paramStr1", "Ya", "data", Cafe(order, meja2, 4, 2, 1)));
            var added = gw.Ask("get_addpesanan_cafe", "Nomor", order).Single();
            Assert.Equal(4, added["ItemJual"].Sum(i => double.Parse((string)i["Jumlah"])));

            Ok(gw.Ask("simpan_orderpenjualan_selesai", "Nomor", order, "StatusNonAktif", "true"));
            // A finished order's STATUSSELESAI starts with "SELESAI".
            Assert.StartsWith("SELESAI", (string)gw.Ask("get_orderpenjualan_cafe", "Cari", "", "Operator", "SEMUA", "status", "SEMUA", "data", "1", "jenis", "Semua")
                .Single(o => (string)o["NOMOR"] == order)["STATUSSELESAI"]);
        }

        /// <summary>
        /// A sales order for customer 990101 whose totals are jumlah * 1500, unpaid (Tunai and
        /// Kredit "0").
        /// </summary>
        private static object[] Order(string nomor, int jumlah, string keterangan) => new[] { new
        {
            Nomor = nomor, KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "990101", KodeSales = "", KodeUser = "ADMIN",
            IDShift = "1", NoBukti = "", Tanggal = Now, TglKirim = Now, SubTotal = jumlah * 1500, PotonganRp = "0", PotonganPersen = "0", PPnRp = "0",
            PPnPersen = "0", BiayaLain = "0", TotalHarga = jumlah * 1500, Tunai = "0", Kredit = "0", NilaiDeposit = "0", StatusBiaya = "0", StatusPPn = "0",
            StatusHitungPPn = "0", StatusOrder = "1", Keterangan = keterangan, ItemJual = Item("TRX01", "", 1, jumlah, 1500, 0, 0, 0, 0, 0, jumlah * 1500, "")
        } };

        /// <summary>
        /// Searches today's sales orders by Cari; the tests pass the unique description, so at most
        /// their own order comes back.
        /// </summary>
        private JToken[] Orders(string cari) => gw.Ask("get_list_orderpenjualan", "ModeForm", "", "tglAwal", Now, "tglAkhir", Now, "Operator", "SEMUA",
            "Pelanggan", "SEMUA", "NameSorting", "TANGGAL", "sort", "ASC", "Cari", cari, "status", "SEMUA", "data", "SEMUA").ToArray();

        /// <summary>
        /// ModeForm "TundaPenjualan" limits the sales list to held sales of today that match Cari.
        /// </summary>
        private JToken[] Tunda(string cari) => gw.Ask("get_data_penjualan", "ModeForm", "TundaPenjualan", "tglAwal", Now, "tglAkhir", Now, "Cari", cari,
            "Operator", "SEMUA", "DefaultNamaJenisPelanggan", "UMUM").ToArray();

        [Fact]
        public void A_sales_order_is_changed_and_deleted_and_a_held_sale_is_deleted()
        {
            var ket = "order " + Stamp;
            Ok(gw.Ask("simpan_order_penjualan", "data", Order("", 2, ket)));
            // The save reply is not used for the number; it is read from the list by the
            // description.
            var nomor = (string)Orders(ket).Single()["Nomor"];
            Ok(gw.Ask("simpan_ubahorder_penjualan", "data", Order(nomor, 3, ket)));
            // The changed order holds a single item row with the new quantity of 3, and the list
            // total becomes 3 × 1500 = 4500.
            Assert.Equal("3", (string)gw.Ask("get_data_orderpenjualan", "data", nomor).Single()["ItemJual"].Single()["Jumlah"]);
            Assert.Equal(4500, (double)Orders(ket).Single()["Total"]);
            // The delete carries the user code and a reason; the order must then disappear from
            // the search.
            Ok(gw.Ask("hapus_order_penjualan", "kode", "ADMIN", "data", new[] { new { Nomor = nomor, keteranganhapus = "batal" } }));
            Assert.Empty(Orders(ket));

            var tunda = "tunda " + Stamp;
            // The same body as a sale, but the status holds it instead of saving it as a sale.
            Jual(1, tunda, "SimpanTundaPenjualan");
            var held = (string)Tunda(tunda).Single()["Nomor"];
            Ok(gw.Ask("hapus_tunda_penjualan", "data", new { Nomor = held }));
            Assert.Empty(Tunda(tunda));
        }

        [Fact]
        public void A_sale_that_takes_an_order_marks_it_taken_and_earns_a_point_for_every_1000_of_its_total()
        {
            WithPoints(() =>
            {
                var ket = "ambil " + Stamp;
                // An order of three items, total 4500, to be taken by the sale below.
                Ok(gw.Ask("simpan_order_penjualan", "data", Order("", 3, ket)));
                var order = (string)Orders(ket).Single()["Nomor"];
                // The customer's points are read before the sale so the test checks the increase,
                // not the total.
                var poin = double.Parse(Ok(gw.Ask("get_poin_pelanggan", "kode", "990101", "tglAwal", Now, "tglAkhir", Now)));

                var nomor = Jual(3, ket, nomorOrder: order);
                // 4500 at a point per 1000 earns 4 points, so only whole thousands count; the
                // customer's total rises by the same 4.
                Assert.Equal("4", Ok(gw.Ask("get_poin_transaksi", "Nomor", nomor)));
                Assert.Equal(poin + 4, double.Parse(Ok(gw.Ask("get_poin_pelanggan", "kode", "990101", "tglAwal", Now, "tglAkhir", Now))));
                // All three ordered items were taken, so nothing is left to take and the order is
                // listed as "SUDAH".
                Assert.Equal("0", Ok(gw.Ask("get_jumlahdiambil_orderpenjualan", "data", order, "kode", "TRX01")));
                Assert.Equal("SUDAH", (string)Orders(ket).Single()["Ambil"]);
            });
        }

        // points on (Q01), a point (Q04) for every 1000 (Q03), the settings put back after
        private static void WithPoints(Action test)
        {
            // Reads the current values first so the finally block can put them back.
            var setting = new[] { "Q01", "Q03", "Q04" }.ToDictionary(k => k, k => (string)Sql("select nilai from setting where kodesetting = ?", k));
            // Q03 becomes 1000 and Q01 and Q04 become 1 in a single update through iif.
            Sql("update setting set nilai = iif(kodesetting = 'Q03', '1000', '1') where kodesetting in ('Q01', 'Q03', 'Q04')");
            // The finally block restores the settings even when an assertion inside the test
            // fails, so the other tests see the values from before.
            try { test(); }
            finally
            {
                foreach (var s in setting) Sql("update setting set nilai = ? where kodesetting = ?", s.Value, s.Key);
            }
        }

        [Fact]
        public void Price_by_quantity_is_the_price_of_the_range_the_quantity_is_in()
        {
            // A separate item, so the price change does not touch the TRX01 used by the other
            // tests; its barcode row is written alongside it.
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargabeli1, hargajual1, statusjual, statusaktif) values ('HJ01', 'HJ01', 'BARANG HARGA JUMLAH', 1, 1000, 1500, 1, 1) matching (kode)");
            Sql("update or insert into detailbarcode (kodebarang, idsatuan, barcode) values ('HJ01', 1, 'HJ01') matching (kodebarang, idsatuan)");
            // StatusHargaJual "4" with two price rows; the assertions below expect quantity 3 to
            // price at 1500 and quantity 12 at 1200.
            Ok(gw.Ask("simpan_ubahhargajual_pembelian", "data", new[] { new { Kode = "HJ01", StatusHargaJual = "4",
                ItemHarga = Item(0, 1, 1, 9, 1000, 1500, 0) + Item(0, 1, 10, 99, 1000, 1200, 0) } }));
            // The lookup asks for customer type 11, the type of the test customer, in warehouse
            // G00001 and unit 1.
            string Harga(int jumlah) => Ok(gw.Ask("get_hargajual_penjualan", "KodeBarang", "HJ01", "KodeGudang", "G00001", "ID", "1",
                "Jumlah", jumlah.ToString(), "IDJenisPelanggan", "11"));
            Assert.Equal("1500", Harga(3));
            Assert.Equal("1200", Harga(12));
        }
    }
}
