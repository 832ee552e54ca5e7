/*
 * Exercises the report, chart, export, stock opname and cash book requests end to end, first
 * booking a purchase and two sales through the same requests and then checking the numbers each
 * report returns for that day. The constructor posts the setup rows once for the whole class, and
 * most tests read them. Tests that need other figures make their own stamped item, and some use a
 * later day, so the shared day's totals stay as set. Barang, Beli and Jual are the helpers that
 * book rows: `Saved` checks each reply for success, and `Row` picks out the one row a test checks.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static MobileService.Master.Tests.Gateway;

namespace MobileService.Master.Tests
{
    // Reports, charts, export, stock opname and cash book, asked through the handler on a day of their own
    // (purchase 10 at 1000, cash sale 4 and credit sale 2 at 1500, all through the requests) so the totals are these.
    public class ReportJobsTests : IClassFixture<Gateway>
    {
        /// <summary>
        /// The time of day, such as "143205", makes every code and name in a run distinct from
        /// earlier runs.
        /// </summary>
        private static readonly string Stamp = DateTime.Now.ToString("HHmmss");
        /// <summary>
        /// The report day is taken from the stamp, so runs at different times tend to land on
        /// different days. Example: 143205 % 3000 = 2205, so the day is 2031-01-01 plus 2205 days.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2031, 1, 1).AddDays(int.Parse(Stamp) % 3000);
        private static readonly string Tgl = Day.ToString("yyyy-MM-dd");
        private static readonly string Kode = "RP" + Stamp, Nama = "LAPORAN UJI " + Stamp;
        private static string jualTunai;
        private readonly Gateway gw;

        /// <summary>
        /// xUnit builds a new instance for each test, while the Gateway fixture is shared by the
        /// whole class.
        /// </summary>
        public ReportJobsTests(Gateway gw)
        {
            this.gw = gw;
            // `jualTunai` is static and is set only at the end of the setup, so the setup runs
            // once for each run of the class. If it fails part way, the next test tries it again.
            if (jualTunai != null) return;
            Barang(Kode, Nama);
            // The upsert keeps this fixed customer code usable on every run. The sales and the
            // per-customer profit test rely on it.
            Sql("update or insert into pelanggan (kode, idjenispelanggan, nama, alamat, nomorkartu, statusaktif) values ('980101', 11, 'PELANGGAN LAPORAN', '', '980101', 1) matching (kode)");
            Beli(Kode, 10, Day);
            jualTunai = Jual(Kode, 4, false, Day);
            Jual(Kode, 2, true, Day);
        }

        /// <summary>
        /// Upserts the item with buy price 1000, sell price 1500 and minimum 20, plus its unit row.
        /// Calling it again for the same code leaves one row.
        /// </summary>
        private static void Barang(string kode, string nama)
        {
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, idjenis, kodesupplier, hargabeli1, hargajual1, jumlahminimal, statusbarang, statusjual, statusaktif) values (?, ?, ?, 1, 1, '000000', 1000, 1500, 20, 1, 1, 1) matching (kode)", kode, kode, nama);
            Sql("update or insert into detailsatuan (kodebarang, idsatuan, nilai, hargabeli, hargajual) values (?, 1, 1, 1000, 1500) matching (kodebarang, idsatuan)", kode);
        }

        /// <summary>
        /// Fails the test with the whole reply as the message unless Status is "success". It then
        /// returns Keterangan trimmed, which for a sale is the number the later requests are asked
        /// with.
        /// </summary>
        private static string Saved(JToken reply)
        {
            Assert.True((string)reply["Status"] == "success", reply.ToString());
            return ((string)reply["Keterangan"]).Trim();
        }

        /// <summary>
        /// Books a cash purchase: SubTotal, TotalHarga and Tunai are all `jumlah * harga`, so 10 at
        /// 1000 gives 10000 cash out.
        /// </summary>
        private void Beli(string kode, int jumlah, DateTime day, int harga = 1000) => Saved(gw.Ask("simpan_pembelian", "status", "SimpanPembelian", "data", new
        {
            KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "000000", KodeUser = "ADMIN", NoBukti = "",
            Tanggal = day, JatuhTempo = day, SubTotal = jumlah * harga, TotalHarga = jumlah * harga, Tunai = jumlah * harga, Kredit = 0, StatusPembelian = "0",
            StatusBiaya = "0", Keterangan = "beli lap", ItemBeli = Item(kode, 1, jumlah, harga, 0, 0, 0, 0, 0, jumlah * harga, 1500, ""), ItemSerial = ""
        }));

        /// <summary>
        /// Books a sale at 1500 a unit. The total goes to Tunai for cash or to Kredit with status
        /// "1" for credit, so 4 cash gives Tunai 6000 and 2 credit gives Kredit 3000.
        /// </summary>
        private string Jual(string kode, int jumlah, bool kredit, DateTime day) => Saved(gw.Ask("simpan_penjualan", "status", "SimpanPenjualan", "data", new
        {
            NomorKerjasamaMitra = "", NomorTunda = "", NomorOrder = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001",
            KodePelanggan = "980101", KodeSales = "", KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = day, JatuhTempo = day,
            SubTotal = jumlah * 1500, TotalHarga = jumlah * 1500, Tunai = kredit ? 0 : jumlah * 1500, Kredit = kredit ? jumlah * 1500 : 0,
            StatusPenjualan = kredit ? "1" : "0", StatusBiaya = "0", Keterangan = "jual lap",
            ItemJual = Item(kode, "", 1, jumlah, 1500, 0, 0, 0, 0, 0, jumlah * 1500, "", ""), ItemMinimal = "", ItemSerial = ""
        }));

        /// <summary>
        /// Uses `Single`, so the test fails if no row, or more than one row, has the trimmed value
        /// in the column.
        /// </summary>
        private JToken Row(JToken list, string kolom, string nilai) => list.Single(r => ((string)r[kolom]).Trim() == nilai);

        [Fact]
        public void Sales_reports_total_the_days_sales_and_the_items_profit()
        {
            // `Single` asserts the day has one summary row. Its 9000 is 4 × 1500 cash plus 2 ×
            // 1500 credit.
            var harian = gw.Ask("get_laporan_penjualanharian", "jenis", "SEMUA", "Operator", "SEMUA", "Pelanggan", "", "tglAwal", Tgl, "tglAkhir", Tgl).Single();
            Assert.Equal(9000, (double)harian["SUBTOTAL"]);

            // Date2 is the same day plus 23 hours, so the range covers the whole day. The 6 units
            // are the 4 cash and 2 credit units sold.
            var rekap = gw.Ask("laporan_perbarangrekap_penjualan", "data", new { Date1 = Day, Date2 = Day.AddHours(23) });
            Assert.Equal(6, (double)Row(rekap, "NAMABARANG", Nama)["JUMLAH"]);

            var laba = Row(gw.Ask("get_laporanlabarugistokrekap_persediaan", "jenisBarang", "SEMUA", "data", "SEMUA", "defaultBarangTampilHargaPokok", "0",
                "tglAwal", Tgl, "tglAkhir", Tgl), "KODEBARANG", Kode);
            // Sales are 6 × 1500 = 9000, cost is 6 × 1000 = 6000, and the gross profit is 9000 −
            // 6000 = 3000.
            Assert.Equal(new[] { 9000.0, 6000, 3000 }, new[] { (double)laba["HARGATOTAL"], (double)laba["HARGAPOKOK"], (double)laba["LABAKOTOR"] });
        }

        [Fact]
        public void Profit_recap_of_one_operator_or_one_supplier_keeps_to_it()
        {
            // the item profit recap, its per-sale list and the sales profit recap each keep to the chosen operator and supplier
            JToken Laba(string pesan, string op, string supplier) => pesan == "get_laporanlabarugirekap_penjualan"
                ? gw.Ask(pesan, "Pelanggan", "SEMUA", "Operator", op, "jenis", "SEMUA", "data", "SEMUA", "Nama", supplier,
                    "defaultBarangTampilHargaPokok", "0", "status", "true", "tglAwal", Tgl, "tglAkhir", Tgl)
                : gw.Ask(pesan, "Pelanggan", "SEMUA", "Operator", op, "jenisBarang", "SEMUA", "data", "SEMUA",
                    "Nama", supplier, "jenis", "HargaBeliRataRata", "tglAwal", Tgl, "tglAkhir", Tgl);
            // `Laba` sends the sales profit recap one set of keys ("jenis" SEMUA, "status" and the
            // cost flag). The other two requests get "jenisBarang" with the average-buy-price
            // "jenis".
            foreach (var pesan in new[] { "get_barangrekap_labarugi", "get_laporanbarang_labarugi", "get_laporanlabarugirekap_penjualan" })
            {
                // Sums JUMLAH over the item's rows, because a per-sale list may give the 4 and the
                // 2 as separate rows. Either way the total is 6.
                Assert.Equal(6, Laba(pesan, "ADMIN", "UMUM").Where(r => ((string)r["BARANGJASA"]).Trim() == Nama).Sum(r => (double)r["JUMLAH"]));
                // An operator or supplier other than the one that made the sales must drop the
                // item entirely.
                Assert.DoesNotContain(Laba(pesan, "KASIR LAIN", "SEMUA"), r => ((string)r["BARANGJASA"]).Trim() == Nama);
                Assert.DoesNotContain(Laba(pesan, "SEMUA", "SUPPLIER LAIN"), r => ((string)r["BARANGJASA"]).Trim() == Nama);
            }
        }

        [Fact]
        public void Stock_reports_show_what_is_left_and_what_was_sold()
        {
            var barang = Row(gw.Ask("get_laporandatabarang_persediaan", "Gudang", "SEMUA", "jenisBarang", "SEMUA", "SubKategori", "SEMUA", "Nama", "SEMUA",
                "TextUrut", "KODE", "defaultBarangTampilHargaPokok", "0"), "KODE", Kode);
            // The item's stock is 10 bought − 4 − 2 sold = 4.
            Assert.Equal(4, (double)barang["JUMLAH"]);
            var terakhir = gw.Ask("get_laporanhargabeliterakhir_persediaan", "KodeGudang", "SEMUA", "jenisBarang", "SEMUA", "Nama", "SEMUA", "SubKategori", "SEMUA", "TextUrut", "KODE");
            Assert.Equal(1000, (double)Row(terakhir, "KODE", Kode)["HARGABELI"]);

            // The minimum of 20 comes from Barang. The stock of 4 is under it, so the item is
            // listed.
            Assert.Contains(gw.Ask("get_laporanstok_minimal", "KodeGudang", "SEMUA", "jenisBarang", "SEMUA", "Nama", "SEMUA", "SubKategori", "SEMUA", "TextUrut", "KODE"),
                r => (string)r["KODE"] == Kode && (double)r["JMLMINIMAL"] == 20);

            var putar = Row(gw.Ask("get_laporanperputaranbarang_persediaan", "Operator", "SEMUA", "jenisBarang", "SEMUA", "data", "SEMUA", "Nama", "SEMUA",
                "tglAwal", Tgl, "tglAkhir", Tgl), "NAMABARANG", Nama);
            // Sold 6 and stock 4, the same figures as the sales and stock reports above.
            Assert.Equal(new[] { 6.0, 4 }, new[] { (double)putar["JMLJUAL"], (double)putar["JMLSTOK"] });
        }

        [Fact]
        public void Buy_prices_are_the_average_of_the_stock_bought_and_the_last_purchase()
        {
            // Uses an item of its own so the shared item's stock and buy price stay as the other
            // tests expect.
            string kode = "RA" + Stamp;
            Barang(kode, "RATA UJI " + Stamp);
            Beli(kode, 10, Day);
            // The second purchase is one hour later on the same day, so it counts as the last one.
            Beli(kode, 10, Day.AddHours(1), 2000);
            // The average is (10 × 1000 + 10 × 2000) / 20 = 1500, returned as text in Keterangan.
            Assert.Equal("1500", ((string)gw.Ask("get_hargabelirata_barang", "KodeBarang", kode)["Keterangan"]).Trim());
            var terakhir = gw.Ask("get_laporanhargabeliterakhir_persediaan", "KodeGudang", "SEMUA", "jenisBarang", "SEMUA", "Nama", "SEMUA", "SubKategori", "SEMUA", "TextUrut", "KODE");
            Assert.Equal(2000, (double)Row(terakhir, "KODE", kode)["HARGABELI"]);
        }

        [Fact]
        public void Charts_plot_the_days_sales_and_the_best_seller()
        {
            // The chart requests return their numbers as strings, so the test compares text: the
            // day's 9000, the 6 units sold and the 1500 sell price.
            Assert.Equal("9000", (string)gw.Ask("get_grafik_penjualan_harian", "tglAwal", Tgl, "tglAkhir", Tgl).Single()["Total"]);
            var laris = gw.Ask("get_grafik_penjualan_terlaris", "filter", "SEMUA", "limit", "10", "status", "0", "tglAwal", Tgl, "tglAkhir", Tgl);
            Assert.Equal("6", (string)Row(laris, "Nama", Nama)["Jumlahjual"]);
            Assert.Equal("1500", (string)gw.Ask("get_grafik_hargajual_perbarang", "data", Kode, "tglAwal", Tgl, "tglAkhir", Tgl).Single()["Hargajual"]);
        }

        [Fact]
        public void Export_gives_a_sale_with_its_rows_and_takes_an_item_in()
        {
            // Takes in a new stamped item with an opening quantity of 5. The "true" reply means
            // the code is now found.
            var ekspor = "EX" + Stamp;
            Saved(gw.Ask("simpan_barang_ekspor", "data", new
            {
                KodeUser = "ADMIN", TglTransaksi = Day, Kode = ekspor, KodeSupplier = "000000", IdJenis = 1, IdSatuan = 1, Nama = "EKSPOR " + Stamp,
                HargaBeli1 = 1000, HargaJual1 = 1500, Barcode = ekspor, StatusBarang = 1, StatusJual = 1, StatusAktif = 1, Expired = Day, JumlahAwal = 5,
                AkunPendapatan = "410101", PajakPersen = "10"
            }));
            Assert.Equal("true", (string)gw.Ask("get_cekbarang_export", "kode", ekspor)["Keterangan"]);

            // The cash sale's number from the setup brings back its total of 4 × 1500 = 6000 and
            // one detail row for 4 of the shared item.
            Assert.Equal(6000, (double)gw.Ask("get_datapenjualan_export", "Nomor", jualTunai).Single()["TOTALHARGA"]);
            var rows = gw.Ask("get_detailpenjualan_export", "Nomor", jualTunai).Single();
            Assert.Equal(Kode, (string)rows["KODEBARANG"]);
            Assert.Equal(4, (double)rows["JUMLAH"]);
        }

        [Fact]
        public void Stock_opname_is_summed_per_item_in_the_opname_report()
        {
            // A new item has nothing recorded, so the opname below counts 0 recorded against 3 on
            // hand.
            string kode = "SO" + Stamp, nobukti = "SO-" + Stamp;
            Barang(kode, "OPNAME LAPORAN " + Stamp);
            Saved(gw.Ask("save_stokopname_barang", "data", new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeUser = "ADMIN", NoBukti = nobukti, Tanggal = Day, Keterangan = "opname lap",
                KodeBarang = kode, IDSatuan = 1, JumlahTercatat = 0, JumlahFisik = 3, JumlahSelisih = 3, Catatan = "", AkunPenyesuaian = "510103",
                ItemStok = "", StsPenyesuaian = 0, StsTransaksi = 0
            }));

            // sorted by code, as the app asks by default
            var rekap = Row(gw.Ask("get_laporanstokopnamerekap_persediaan", "KodeGudang", "SEMUA", "jenisBarang", "SEMUA", "data", "SEMUA", "Nama", "SEMUA",
                "TextUrut", "KODE", "defaultBarangTampilHargaPokok", "0", "tglAwal", Tgl, "tglAkhir", Tgl), "KODEBARANG", kode);
            // The difference is 3 units, and its value is 3 × the buy price of 1000 = 3000.
            Assert.Equal(new[] { 3.0, 3000 }, new[] { (double)rekap["SELISIH"], (double)rekap["NILAISELISIH"] });
        }

        [Fact]
        public void Cash_book_lists_the_days_cash_in_and_out()
        {
            // Masuk and Keluar come back as strings, so Keluar is parsed before summing. The 6000
            // in is the cash sale, and 10000 is the setup purchase of 10 × 1000 paid in cash.
            var kas = gw.Ask("get_all_buku_kas", "tglAwal", Tgl, "tglAkhir", Tgl);
            Assert.Equal("6000", (string)Row(kas, "Nobukti", jualTunai)["Masuk"]);
            Assert.Equal(10000, kas.Sum(k => double.Parse((string)k["Keluar"])));
        }

        [Fact]
        public void A_sales_return_takes_its_cost_back_out_of_the_profit()
        {
            // an item and a day of its own, so the other reports keep their totals
            string kode = "RT" + Stamp, tgl = Day.AddDays(1).ToString("yyyy-MM-dd");
            Barang(kode, "RETUR LAPORAN " + Stamp);
            // Buys 2 at 1000 and sells both for cash (3000) on the next day. The sale's number is
            // then named in the return row.
            Beli(kode, 2, Day.AddDays(1));
            var nomor = Jual(kode, 2, false, Day.AddDays(1));
            // The return is sent as an array with one object, and its amounts are strings. It
            // takes back 1 unit at 1500.
            Saved(gw.Ask("simpan_returpenjualan", "data", new[] { new
            {
                Nomor = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "980101", KodeSales = "", KodeTransaksi = "",
                KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = Day.AddDays(1), TglKembali = Day.AddDays(1), SubTotal = "1500", PotonganRp = "0", PotonganPersen = "0",
                PPnRp = "0", PPnPersen = "0", BiayaLain = "0", TotalHarga = "1500", Keterangan = "retur lap", Status = "2",
                ItemRetur = Item(nomor, kode, 1, 1, 1500, 0, 0, 0, 0, 0, 1500, "", "")
            } }));

            var laba = Row(gw.Ask("get_barangrekap_labarugi", "Pelanggan", "SEMUA", "Operator", "SEMUA", "jenisBarang", "SEMUA", "data", "SEMUA", "Nama", "SEMUA",
                "jenis", "HargaBeliRataRata", "tglAwal", tgl, "tglAkhir", tgl), "KODEBARANG", kode);
            // After the return there is 2 − 1 = 1 unit left, sales are 3000 − 1500 = 1500, cost is
            // 2000 − 1000 = 1000, and profit is 1500 − 1000 = 500.
            Assert.Equal(new[] { 1.0, 1500, 1000, 500 }, new[] { (double)laba["JUMLAH"], (double)laba["HARGATOTAL"], (double)laba["HARGAPOKOK"], (double)laba["LABAKOTOR"] });
            // In the accounting profit report, the row with code 510101 must show the same 1000
            // left after the returned unit.
            var hpp = gw.Ask("get_labarugi_akuntansi", "tglAwal", tgl, "tglAkhir", tgl, "jenis", "Langsung").Single(r => (string)r["KODE"] == "510101");
            Assert.Equal(1000, (double)hpp["JUMLAH"]);
        }

        [Fact]
        public void Profit_per_sale_of_one_customer_takes_the_sales_discount_once()
        {
            // a sale of two rows with a 500 discount, on a day of its own, asked for its customer
            string kode = "LT" + Stamp, nomor = "PJ-LT-" + Stamp, tgl = Day.AddDays(2).ToString("yyyy-MM-dd");
            Barang(kode, "LABA NOTA " + Stamp);
            // Written straight to the tables with a 3000 subtotal, a 500 discount and a 2500
            // total, so only the report's arithmetic is tested.
            Sql("insert into penjualan (nomor, nobukti, kodetransaksi, kodepelanggan, tanggal, subtotal, potonganrp, totalharga, statuspenjualan, statusaktif) values (?, ?, 'PJ0001', '980101', ?, 3000, 500, 2500, 0, 1)", nomor, nomor, Day.AddDays(2));
            for (int i = 0; i < 2; i++)
                Sql("insert into detailpenjualan (nomorpenjualan, kodebarang, idsatuan, jumlah, hargajual, hargabeli1, hargabeli2, jumlahharga) values (?, ?, 1, 1, 1500, 1000, 1000, 1500)", nomor, kode);

            // The customer is asked by name, the one upserted in the constructor, and the range is
            // that single day, so one row is expected.
            var laba = gw.Ask("get_transaksi_labarugi", "Pelanggan", "PELANGGAN LAPORAN", "Operator", "SEMUA", "jenisBarang", "HARGA BELI RATA-RATA", "data", "SEMUA",
                "Nama", "SEMUA", "tglAwal", tgl, "tglAkhir", tgl).Single();
            // Cost is 2 rows × 1000 = 2000, and profit is 3000 − 500 − 2000 = 500. If the discount
            // were taken once per row, DISKONTOTAL would be 1000 and the profit 0.
            Assert.Equal(new[] { 3000.0, 500, 2000, 500 }, new[] { (double)laba["TOTAL"], (double)laba["DISKONTOTAL"], (double)laba["HPP"], (double)laba["LABAKOTOR"] });
        }

        [Fact]
        public void Sales_per_salesperson_list_a_return_of_two_rows_once_on_its_own_day()
        {
            // a sale of two rows by a salesperson, returned whole the next day; the return's day is asked
            string kode = "NS" + Stamp, sales = "SALES LAPORAN " + Stamp, jual = "PJ-NS-" + Stamp, retur = "RJ-NS-" + Stamp;
            Barang(kode, "NOTA SALES " + Stamp);
            // The salesperson's code is the same stamped string as the item code, and the report
            // is asked with the salesperson's name.
            Sql("update or insert into sales (kode, nama, statusaktif) values (?, ?, 1) matching (kode)", kode, sales);
            // The sale falls on day 3 and its return on day 4, and only day 4 is asked. The sale
            // therefore stays out of the rows.
            Sql("insert into penjualan (nomor, nobukti, kodetransaksi, kodepelanggan, kodesales, tanggal, subtotal, totalharga, statuspenjualan, statusaktif) values (?, ?, 'PJ0001', '980101', ?, ?, 3000, 3000, 0, 1)", jual, jual, kode, Day.AddDays(3));
            Sql("insert into returpenjualan (nomor, nobukti, kodepelanggan, kodesales, tanggal, subtotal, totalharga, statusaktif) values (?, ?, '980101', ?, ?, 3000, 3000, 1)", retur, retur, kode, Day.AddDays(4));
            for (int i = 0; i < 2; i++)
            {
                Sql("insert into detailpenjualan (nomorpenjualan, kodebarang, idsatuan, jumlah, hargajual, jumlahharga) values (?, ?, 1, 1, 1500, 1500)", jual, kode);
                Sql("insert into detailreturpenjualan (nomorreturpenjualan, nomorpenjualan, kodebarang, idsatuan, jumlah, hargajual, jumlahharga) values (?, ?, ?, 1, 1, 1500, 1500)", retur, jual, kode);
            }

            string tgl = Day.AddDays(4).ToString("yyyy-MM-dd");
            var rows = gw.Ask("get_laporan_penjualannotasales", "jenis", "SEMUA", "Pelanggan", "SEMUA", "data", sales, "tglAwal", tgl, "tglAkhir", tgl);
            // The return's number appears once for each of its two detail rows.
            Assert.Equal(2, rows.Count(r => (string)r["NOBUKTI"] == retur));
            // The rows add up to the return's 3000 taken once and negated. Counting it once per
            // row would give −6000.
            Assert.Equal(-3000, rows.Sum(r => (double)r["TOTAL"]));
        }
    }
}
