/*
 * Drives the mobile service end to end through the shared gateway fixture. Each test sends headed
 * requests with Ask, reads balances back through small numeric helpers, and checks that saving,
 * changing and deleting records moves those balances by exactly the amounts sent. The constructor
 * upserts the item, its unit row, two suppliers and one customer with direct SQL for every test
 * instance, so every test can rely on those codes existing. Now and Stamp are fixed once per run:
 * Now dates every request and bounds the list queries, and Stamp is appended to remarks so lookups
 * by remark pick out this run's rows.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static MobileService.Tests.GatewayFixture;

namespace MobileService.Tests
{
    // Cash, purchase, payable and receivable jobs not in TransactionJobsTests: opening balances, prints,
    // deposits, transfers and closings, purchase orders and returns, third-party debts. Item, suppliers and customer
    // go straight into the database; every transaction is made through the requests.
    [Collection("MobileService")]
    public class CashJobsTests
    {
        /// <summary>
        /// The one fixture instance xUnit shares across the "MobileService" collection, so all
        /// tests talk to the same running service and database.
        /// </summary>
        private readonly GatewayFixture gateway;
        /// <summary>
        /// Taken once when the class is first used, so every saved record and every date filter in
        /// a run carries the same second; list queries pass it as both the lower and the upper
        /// bound.
        /// </summary>
        private static readonly string Now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        /// <summary>
        /// Time of day only, e.g. 14:03:07 gives "140307", so remarks such as "hapus 140307" differ
        /// between runs started at different seconds.
        /// </summary>
        private static readonly string Stamp = DateTime.Now.ToString("HHmmss");

        public CashJobsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            // Waits for the registration line in the gateway's log and fails the test if none
            // comes; once found, the line is cached, so later tests do not wait again.
            Assert.NotNull(gateway.Registered);
            // "update or insert ... matching (kode)" rewrites the same row on every construction
            // instead of failing on a duplicate key; the buying price of 1000 is the unit cost the
            // purchase tests multiply by quantity.
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargabeli1, hargajual1, statusjual, statusaktif, statusbarang) values ('CSH01', 'CSH01', 'BARANG UJI KAS', 1, 1000, 1500, 1, 1, 1) matching (kode)");
            // The unit row for unit 1 with value 1, matching the item's idsatuan, so quantities in
            // item strings count single pieces.
            Sql("update or insert into detailsatuan (kodebarang, idsatuan, nilai, hargabeli, hargajual) values ('CSH01', 1, 1, 1000, 1500) matching (kodebarang, idsatuan)");
            // SP9902 serves purchases, deposits and extra payables, and SP9903 serves the opening
            // payable and the address filter; the two values bind in order to the two ? markers.
            foreach (var kode in new[] { "SP9902", "SP9903" })
                Sql("update or insert into supplier (kode, nama, alamat, statusaktif) values (?, ?, '', 1) matching (kode)", kode, "SUPPLIER KAS " + kode);
            // Customer 990102 is the one the deposit and receivable tests read and write.
            Sql("update or insert into pelanggan (kode, idjenispelanggan, nama, alamat, nomorkartu, statusaktif) values ('990102', 11, 'PELANGGAN KAS', '', '990102', 1) matching (kode)");
        }

        private JToken Ask(string header, params string[] fields) => gateway.Ask(header, fields);

        private static string Json(object o) => JsonConvert.SerializeObject(o);

        /// <summary>
        /// Passes the whole reply as the assertion message, so a failing save shows the service's
        /// own answer.
        /// </summary>
        private void Ok(JToken reply) => Assert.True((string)reply["Status"] == "success", reply.ToString());
        /// <summary>
        /// Balance requests return their figure in Keterangan as text, e.g. "40000", which parses
        /// to 40000.
        /// </summary>
        private double Number(string header, params string[] fields) => double.Parse((string)Ask(header, fields)["Keterangan"]);
        /// <summary>
        /// Stock of CSH01 in warehouse G00001 for unit ID 1; the purchase test compares it before
        /// and after each step.
        /// </summary>
        private double Stok() => Number("get_jumlahstok_penjualan", "KodeBarang", "CSH01", "KodeGudang", "G00001", "ID", "1");
        private double Hutang(string kode) => Number("get_saldohutang_supplier", "kode", kode);
        private double Piutang() => Number("get_saldopiutang_pelanggan", "kode", "990102");
        private double Kas() => Number("get_saldo_kas", "data", "KS0001");

        /// <summary>
        /// One-element JSON array paying jumlah against payable record nomor from cash KS0001;
        /// ItemHutang is four 50-character fields (nomor, amount, 0, "bayar"), 200 characters in
        /// all.
        /// </summary>
        private static string Bayar(string supplier, string nomor, double jumlah) => Json(new[] { new
        {
            NomorKerjasamaMitra = "", RefPembayaranMitra = "", KodeCabang = "PST", KodeTransaksi = "", KodeUser = "ADMIN", KodeSupplier = supplier,
            KodeKas = "KS0001", NoBukti = "", NoGiro = "", Tanggal = Now, IdShift = "1", TotalBayar = jumlah.ToString(), SaldoDeposit = "0",
            TotalPotongan = "0", ReturTanpaNota = "0", Keterangan = "bayar", Status = "0", ItemHutang = Item(nomor, jumlah, 0, "bayar")
        } });

        /// <summary>
        /// Purchase order from SP9902 for jumlah units of CSH01 at 1000 each, sent with "" for a
        /// new order and with the saved number for a change; e.g. jumlah 6 gives SubTotal and
        /// TotalHarga 6000 and a ten-field, 500-character ItemBeli ending in 6000.
        /// </summary>
        private static string Order(string nomor, int jumlah) => Json(new[] { new
        {
            Nomor = nomor, KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "SP9902", KodeUser = "ADMIN", NoBukti = nomor,
            Tanggal = Now, TglKirim = Now, SubTotal = jumlah * 1000, PotonganRp = 0, PotonganPersen = 0, PPnRp = 0, PPnPersen = 0, BiayaLain = 0,
            TotalHarga = jumlah * 1000, Tunai = 0, Kredit = 0, StatusBiaya = 0, StatusPPn = 0, StatusHitungPPn = 0, StatusOrder = 1,
            Keterangan = "order uji " + Stamp, ItemBeli = Item("CSH01", 1, jumlah, 1000, 0, 0, 0, 0, 0, jumlah * 1000)
        } });

        [Fact]
        public void Opening_balances_saved_are_listed()
        {
            // Single asserts exactly one cash account matches KS0001; its Kode is then sent back
            // as KodeAkun.
            var kas = ((JArray)Ask("get_saldoawal_kas", "Cari", "KS0001", "TextUrut", "KODE", "sort", "ASC")).Single();
            var awal = (double)kas["SaldoAwal"];
            // Raises the opening balance by 1000 and reads it back; the save that follows writes
            // the old value again, so the account is left as found.
            Ok(Ask("save_saldoawal_kas", "data", Json(new { KodeAkun = (string)kas["Kode"], SaldoAwal = (awal + 1000).ToString() })));
            Assert.Equal(awal + 1000, (double)Ask("get_saldoawal_kas", "Cari", "KS0001", "TextUrut", "KODE", "sort", "ASC").Single()["SaldoAwal"]);
            Ok(Ask("save_saldoawal_kas", "data", Json(new { KodeAkun = (string)kas["Kode"], SaldoAwal = awal.ToString() })));

            // The saved amount is absolute, not added, so the list must show exactly 40000 however
            // often the test runs.
            Ok(Ask("save_saldoawal_hutang", "data", Json(new { KodeUser = "ADMIN", KodeCabang = "PST", Kode = "SP9902", SaldoAwal = 40000 })));
            Assert.Equal(40000, (double)Ask("get_saldoawal_supplier", "CariNamaOrKode", "SP9902", "Alamat", "", "Kota", "", "NameSorting", "KODE", "sort", "ASC").Single()["SaldoAwal"]);
            Ok(Ask("save_saldoawal_piutang", "data", Json(new { KodeUser = "ADMIN", KodeCabang = "PST", Kode = "990102", SaldoAwal = 30000 })));
            Assert.Equal(30000, (double)Ask("get_saldoawal_pelanggan", "Nama", "Semua", "CariNamaOrKode", "990102", "Alamat", "", "Kota", "", "NameSorting", "ID", "sort", "ASC").Single()["SaldoAwal"]);
            // Opening stock of 12 with JumlahLama 0; the list returns Jumlah as the text "12".
            Ok(Ask("save_saldoawal_barang", "data", Json(new { KodeUser = "ADMIN", Kode = "CSH01", KodeCabang = "PST", KodeGudang = "G00001", IdSatuan = 1, Jumlah = "12", JumlahLama = "0", HargaBeli = 1000 })));
            Assert.Equal("12", (string)Ask("get_saldoawal_barang", "enumPencarian", "Tipe", "Kategori", "SEMUA", "Gudang", "SEMUA", "Cari", "CSH01", "TextUrut", "KODE", "pencarianSort", "ASC", "StatusNonAktif", "false").Single()["Jumlah"]);
        }

        [Fact]
        public void Supplier_opening_balances_are_filtered_by_address_and_city()
        {
            // Only SP9903 gets an address and city, so the filters below have one supplier to
            // single out.
            Sql("update supplier set alamat = 'JALAN KAS 3', kota_ = 'KOTA KAS 3' where kode = 'SP9903'");
            // "SP990" matches both seeded suppliers by code, which leaves the address and city
            // filters to narrow the result.
            JArray Saldo(string alamat, string kota) => (JArray)Ask("get_saldoawal_supplier", "CariNamaOrKode", "SP990", "Alamat", alamat, "Kota", kota, "NameSorting", "KODE", "sort", "ASC");
            // Lower-case "kas 3" still finds "JALAN KAS 3", so the test expects partial,
            // case-insensitive matching on the address.
            Assert.Equal("SP9903", (string)Saldo("kas 3", "").Single()["Kode"]);
            Assert.Equal("SP9903", (string)Saldo("", "kota kas").Single()["Kode"]);
        }

        [Fact]
        public void Cash_in_and_closing_print_as_the_cashier_app_reads_them()
        {
            // Cash-in of 25000 to account 410101 with PosisiKas 1; the stamped remark is the only
            // handle on the new record.
            Ok(Ask("save_masukkeluar_kas", "data", Json(new { IdShift = 1, Itemkas = Item("410101", 25000, "masuk"), Keterangan = "cetak " + Stamp, KodeCabang = "PST",
                KodeKas = "KS0001", KodePartner = "", KodeUser = "ADMIN", NoBukti = "", NomorKerjasamaMitra = "", PosisiKas = 1, Subtotal = 25000, Tanggal = Now })));
            // The save reply is not read for a number, so the transaction number comes from the
            // database by remark.
            var nomor = (string)Sql("select nomor from transaksikas where keterangan = ?", "cetak " + Stamp);
            // The print request takes a whole SQL select as its data; Single asserts that the
            // cash-in has exactly one detail row.
            var slip = Ask("print_kasmasuk", "data", "select 'KAS MASUK' as judul, tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.nomor = '" + nomor + "'").Single();
            Assert.Equal("25000", (string)slip["Jumlah"]);
            // The first 10 characters of Now are the date part, so the recap spans the whole of
            // today from 00:00:00 to 23:59:59.
            Assert.Contains((JArray)Ask("print_rekap_bukukas", "jenis", "KAS", "tglAwal", Now.Substring(0, 10) + " 00:00:00", "tglAkhir", Now.Substring(0, 10) + " 23:59:59"),
                r => (string)r["KODEAKUN"] == "410101" && (string)r["NAMAAKUN3"] == "KAS MASUK");

            // Closing with recorded 25000, actual 20000 and deposited 10000.
            Ok(Ask("simpan_tutuptransaksi", "data", Json(new { IdShift = 1, JumlahSebenarnya = 20000, JumlahSetor = 10000, JumlahTercatat = 25000, Keterangan = "tutup " + Stamp,
                KodeCabang1 = "PST", KodeCabang2 = "PST", KodeKas = "KS0001", KodeKas2 = "KS0001", KodeUser = "ADMIN", NoBukti = "", Otorisasi = "ADMIN", Penyesuaian = 1, Tanggal = Now })));
            // The closing is found by its saved date, reformatted as yyyy/MM/dd HH:mm:ss, and by
            // user ADMIN.
            var tutup = Ask("print_tutuptransaksi", "data", "select  pk.jumlahtercatat,pk.jumlahsebenarnya,(pk.jumlahsebenarnya-pk.jumlahtercatat) as selisihkas, tt.jumlahsetor, (tt.jumlahsebenarnya-tt.jumlahsetor) as sisasaldo,k1.nama as NamaKas1,k2.nama NamaKas2 from tutuptransaksi tt inner join mutasikas mk on (mk.nomor=tt.nomormutasikas) inner join perhitungankas pk on (pk.nomor=tt.nomorperhitungankas) inner join kas k1 on (k1.kode=mk.kodekas1) inner join kas k2 on(k2.kode=mk.kodekas2) where tt.tanggal='" + DateTime.Parse(Now).ToString("yyyy/MM/dd HH:mm:ss") + "' and tt.kodeuser='ADMIN'");
            // selisihkas is actual minus recorded, 20000 - 25000 = -5000, and sisasaldo is actual
            // minus deposited, 20000 - 10000 = 10000.
            Assert.Contains(tutup, t => (string)t["Selisihkas"] == "-5000" && (string)t["sisasaldo"] == "10000");
        }

        [Fact]
        public void Cash_book_opening_balance_is_the_accounts_opening_balance_plus_the_earlier_entries()
        {
            // The stamped name keeps this run's cash account apart from those made by earlier
            // runs.
            var nama = "KAS BUKU " + Stamp;
            // Kode is sent empty and read back by name below; the new account opens with 5000.
            Ok(Ask("save_kas", "perintah", "Tambah", "data", Json(new { Kode = "", KodeAkun = "", AkunKartuKredit = "", Nama = nama, NoRekening = "", Pemilik = "", SaldoKas = 5000, Keterangan = "" })));
            // Cash-in of 5000 to the new account, whose code is looked up by its name.
            Ok(Ask("save_masukkeluar_kas", "data", Json(new { IdShift = 1, Itemkas = Item("410101", 5000, "masuk"), Keterangan = "buku " + Stamp, KodeCabang = "PST",
                KodeKas = (string)Sql("select kode from kas where nama = ?", nama), KodePartner = "", KodeUser = "ADMIN", NoBukti = "", NomorKerjasamaMitra = "", PosisiKas = 1, Subtotal = 5000, Tanggal = Now })));
            // tglAkhir is tomorrow, so today's cash-in counts as earlier: 5000 opening + 5000 in =
            // 10000.
            var saldo = Ask("get_saldo_awal_buku_kas", "tglAkhir", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "namakas", nama).Single()["Saldo"];
            Assert.Equal(10000, double.Parse((string)saldo, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void A_transfer_a_closing_and_a_cash_in_are_deleted_and_the_cash_balance_is_back()
        {
            // Balance of KS0001 before anything is added; the test ends by comparing against it.
            var saldo = Kas();
            // Cash-in of 7000, a transfer of 5000 from KS0001 to itself, and a closing with
            // recorded and actual both 7000 and nothing deposited.
            Ok(Ask("save_masukkeluar_kas", "data", Json(new { IdShift = 1, Itemkas = Item("410101", 7000, "masuk"), Keterangan = "hapus " + Stamp, KodeCabang = "PST",
                KodeKas = "KS0001", KodePartner = "", KodeUser = "ADMIN", NoBukti = "", NomorKerjasamaMitra = "", PosisiKas = 1, Subtotal = 7000, Tanggal = Now })));
            Ok(Ask("save_mutasi_kas", "data", Json(new { KodeCabang1 = "PST", KodeCabang2 = "PST", KodeUser = "ADMIN", IdShift = 1, Tanggal = Now, NoBukti = "",
                KodeKas1 = "KS0001", KodeKas2 = "KS0001", Jumlah = 5000, Keterangan = "mutasi " + Stamp })));
            Ok(Ask("simpan_tutuptransaksi", "data", Json(new { IdShift = 1, JumlahSebenarnya = 7000, JumlahSetor = 0, JumlahTercatat = 7000, Keterangan = "hapus " + Stamp,
                KodeCabang1 = "PST", KodeCabang2 = "PST", KodeKas = "KS0001", KodeKas2 = "KS0001", KodeUser = "ADMIN", NoBukti = "", Otorisasi = "ADMIN", Penyesuaian = 1, Tanggal = Now })));

            // Lists today's transfers whose text matches this run's remark; the Single below
            // asserts there is exactly one.
            JArray Mutasi() => (JArray)Ask("get_mutasi_kas", "tglAwal", Now, "tglAkhir", Now, "Cari", "mutasi " + Stamp, "KasAsal", "SEMUA", "KasTujuan", "SEMUA", "Operator", "SEMUA", "NameSorting", "TANGGAL", "sort", "ASC");
            Ok(Ask("hapus_mutasi_kas", "data", Json(new { Nomor = (string)Mutasi().Single()["Nomor"] })));
            Assert.Empty(Mutasi());
            // The closing is picked by its remark and is null once it is gone, which the
            // Assert.Null below relies on.
            JToken Tutup() => ((JArray)Ask("get_tutuptransaksi_kas", "tglAwal", Now, "tglAkhir", Now, "User", "SEMUA", "Penyesuaian", "Semua")).SingleOrDefault(t => (string)t["Keterangan"] == "hapus " + Stamp);
            // The delete request is sent the whole listed row as compact JSON, not just a number.
            Ok(Ask("hapus_tutuptransaksi", "data", Tutup().ToString(Formatting.None)));
            Assert.Null(Tutup());
            Ok(Ask("hapus_masukkeluar_kas", "data", Json(new { Nomor = (string)Sql("select nomor from transaksikas where keterangan = ?", "hapus " + Stamp) })));
            // With the transfer, the closing and the cash-in all deleted, the balance must equal
            // the starting figure.
            Assert.Equal(saldo, Kas());
        }

        [Fact]
        public void Deposits_raise_and_withdrawals_lower_the_balance_and_deleted_ones_leave_it()
        {
            // Reads jumlah from the single row the deposit request returns for a customer or
            // supplier code.
            string Deposit(string header, string kode) => (string)Ask(header, "data", kode).Single()["jumlah"];
            var awal = double.Parse(Deposit("get_deposit_pelanggan", "990102"));
            // Posisi "1" deposits 20000 and "-1" withdraws 5000, a net change of +15000.
            foreach (var (posisi, jumlah) in new[] { ("1", "20000"), ("-1", "5000") })
                Ok(Ask("simpan_deposit", "data", Json(new[] { new { KodeCabang = "PST", KodeKas = "KS0001", KodePelanggan = "990102", KodeUser = "ADMIN",
                    Tanggal = Now, NoBukti = "", Posisi = posisi, Jumlah = jumlah, Keterangan = "deposit " + Stamp, RefPenjualan = "" } })));
            Assert.Equal(awal + 15000, double.Parse(Deposit("get_deposit_pelanggan", "990102")));

            // Picks the withdrawal row by its tarik of 5000 and this run's remark.
            var tarik = Ask("get_historipelanggan_deposit", "tglAwal", Now, "tglAkhir", Now, "filter", "990102", "data", "").Single(d => (double)d["tarik"] == 5000 && (string)d["keterangan"] == "deposit " + Stamp);
            Ok(Ask("hapus_deposit", "data", Json(new[] { new { Nomor = (string)tarik["nomor"] } })));
            // Deleting the 5000 withdrawal leaves only the deposit: start + 20000.
            Assert.Equal(awal + 20000, double.Parse(Deposit("get_deposit_pelanggan", "990102")));

            var supplier = double.Parse(Deposit("get_deposit_supplier", "SP9902"));
            // The supplier code goes in KodePelanggan; the supplier deposit of 30000 is then found
            // in the history by remark and deleted, which returns the balance to its start.
            Ok(Ask("simpan_supplier_deposit", "data", Json(new[] { new { KodeCabang = "PST", KodeKas = "KS0001", KodePelanggan = "SP9902", KodeUser = "ADMIN",
                Tanggal = Now, NoBukti = "", Posisi = "1", Jumlah = "30000", Keterangan = "deposit " + Stamp } })));
            Assert.Equal(supplier + 30000, double.Parse(Deposit("get_deposit_supplier", "SP9902")));
            var setor = Ask("get_historisupplier_deposit", "tglAwal", Now, "tglAkhir", Now, "filter", "SP9902", "data", "").Single(d => (string)d["keterangan"] == "deposit " + Stamp);
            Ok(Ask("hapus_supplier_deposit", "data", Json(new[] { new { Nomor = (string)setor["nomor"] } })));
            Assert.Equal(supplier, double.Parse(Deposit("get_deposit_supplier", "SP9902")));
        }

        [Fact]
        public void A_purchase_order_is_changed_and_deleted_and_a_purchase_return_and_its_deletion_move_the_stock()
        {
            // Creates the order with 4 units; its number is then read back by remark, and the
            // order is changed to 6 units.
            Ok(Ask("simpan_order_pembelian", "data", Order("", 4)));
            var order = (string)Sql("select nomor from orderpembelian where keterangan = ?", "order uji " + Stamp);
            Ok(Ask("simpan_ubahorder_pembelian", "data", Order(order, 6)));
            Assert.Equal(6, (double)Ask("get_detail_orderpembelian", "data", order).Single()["JUMLAH"]);
            // The delete carries the reason "batal" plus a "kode" field of ADMIN; afterwards the
            // order list filtered by remark must be empty.
            Ok(Ask("hapus_order_pembelian", "data", Json(new[] { new { Nomor = order, KeteranganHapus = "batal" } }), "kode", "ADMIN"));
            Assert.Empty(Ask("get_list_orderpembelian", "ModeForm", "OrderPembelian", "tglAwal", Now, "tglAkhir", Now, "Operator", "SEMUA", "Supplier", "SEMUA",
                "NameSorting", "TANGGAL", "sort", "ASC", "Cari", "order uji " + Stamp, "status", "SEMUA"));

            var stok = Stok();
            // Credit purchase of 5 units at 1000: SubTotal, TotalHarga and Kredit 5000, Tunai 0;
            // the reply's Keterangan carries the new purchase number.
            var beli = (string)Ask("simpan_pembelian", "status", "SimpanPembelian", "data", Json(new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "SP9902", KodeUser = "ADMIN", NoBukti = "", Tanggal = Now, JatuhTempo = Now,
                SubTotal = 5000, TotalHarga = 5000, Tunai = 0, Kredit = 5000, StatusPembelian = "1", StatusBiaya = "0", Keterangan = "beli " + Stamp,
                ItemBeli = Item("CSH01", 1, 5, 1000, 0, 0, 0, 0, 0, 5000, 1500, ""), ItemSerial = ""
            }))["Keterangan"];
            // The purchase number goes in wrapped in single quotes; its line total must be 5000.
            Assert.Equal(5000, (double)Ask("get_printbayar_hutang", "data", "'" + beli + "'").Single()["JMLHARGA"]);

            // Return of 2 units, worth 2000, from that purchase; ItemRetur starts with the
            // purchase number, and the reply's Keterangan carries the return number.
            var retur = Ask("simpan_returpembelian", "data", Json(new[] { new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "SP9902", KodeSales = "", KodeUser = "ADMIN", NoBukti = "", Tanggal = Now,
                TglKembali = Now, SubTotal = 2000, PotonganRp = 0, PotonganPersen = 0, PPnRp = 0, PPnPersen = 0, BiayaLain = 0, TotalHarga = 2000, Keterangan = "retur " + Stamp,
                StatusRetur = 1, ItemRetur = Item(beli, "CSH01", 1, 2, 1000, 0, 0, 0, 0, 0, 2000, ""), ItemMinimal = ""
            } }));
            // Stock is 5 bought minus 2 returned = 3 more than at the start, and the purchase's
            // payable is 5000 - 2000 = 3000.
            Assert.Equal(stok + 3, Stok());
            Assert.Equal(3000, (double)Ask("get_supplier_hutang", "kode", "SP9902").Single(h => (string)h["Nomor"] == beli)["Saldo"]);

            // Deleting the return restores the 2 units (+5), and deleting the purchase, whose Data
            // is the bare "1", brings stock back to the start.
            Ok(Ask("hapus_returpembelian", "data", Json(new[] { new { Nomor = (string)retur["Keterangan"], KodeUser = "ADMIN" } })));
            Assert.Equal(stok + 5, Stok());
            Assert.Equal("1", Ask("hapus_pembelian", "data", beli, "jenis", "ADMIN").ToString());
            Assert.Equal(stok, Stok());
        }

        [Fact]
        public void A_purchase_notes_items_are_offered_for_its_return()
        {
            // A 3-unit credit purchase whose number feeds the return lookup and is deleted at the
            // end.
            var beli = (string)Ask("simpan_pembelian", "status", "SimpanPembelian", "data", Json(new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "SP9902", KodeUser = "ADMIN", NoBukti = "", Tanggal = Now, JatuhTempo = Now,
                SubTotal = 3000, TotalHarga = 3000, Tunai = 0, Kredit = 3000, StatusPembelian = "1", StatusBiaya = "0", Keterangan = "nota retur " + Stamp,
                ItemBeli = Item("CSH01", 1, 3, 1000, 0, 0, 0, 0, 0, 3000, 1500, ""), ItemSerial = ""
            }))["Keterangan"];
            // With PERNOTAPEMBELIAN the lookup lists the items of the given purchase; Single
            // asserts CSH01 is the only one.
            var item = Ask("get_barang_returpembelian", "Cari", "PERNOTAPEMBELIAN", "kode", beli, "Nama", "").Single();
            Assert.Equal("CSH01", (string)item["KODE"]);
            // HARGAJUAL is expected to be 1000, the unit price on this purchase.
            Assert.Equal(1000, (double)item["HARGAJUAL"]);
            Assert.Equal("1", Ask("hapus_pembelian", "data", beli, "jenis", "ADMIN").ToString());
        }

        [Fact]
        public void An_opening_payable_is_cleared_by_its_payment()
        {
            // Payable of SP9903 before the opening balance is added.
            var saldo = Hutang("SP9903");
            Ok(Ask("save_saldoawal_hutang", "data", Json(new { KodeUser = "ADMIN", KodeCabang = "PST", Kode = "SP9903", SaldoAwal = 60000 })));
            Assert.Equal(saldo + 60000, Hutang("SP9903"));

            // The opening balance is the payable row whose Catatan is "SALDO AWAL HUTANG".
            var nomor = (string)Ask("get_supplier_hutang", "kode", "SP9903").Single(h => (string)h["Catatan"] == "SALDO AWAL HUTANG")["Nomor"];
            // Two payments of 20000 and 40000 add up to the 60000 opening balance, so the payable
            // must fall back to its starting figure.
            foreach (var bagian in new[] { 20000, 40000 })
                Ok(Ask("simpan_bayar_hutang", "data", Bayar("SP9903", nomor, bagian)));
            Assert.Equal(saldo, Hutang("SP9903"));
            // the slip of one of the two payments reads that payment alone
            var bayar = (string)Sql("select first 1 nomor from hutang where kodesupplier = 'SP9903' and keterangan = 'bayar'");
            // The reply's "cetak" array must hold a single row for SP9903.
            Assert.Equal("SP9903", (string)Ask("get_detailbayar_hutang", "NoBukti", bayar)["cetak"].Single()["KODESUPPLIER"]);
        }

        [Fact]
        public void Third_party_debts_raise_the_balances_and_their_deletion_takes_them_back()
        {
            var hutang = Hutang("SP9902");
            // Extra payable of 8000 on SP9902, found by its stamped Catatan and removed through
            // the payment delete request, after which the balance must return to its start.
            Ok(Ask("simpan_tambah_hutang", "data", Json(new[] { new { KodeCabang = "PST", KodeTransaksi = "", KodeUser = "ADMIN", KodeSupplier = "SP9902", KodeKas = "KS0001",
                NoBukti = "", Tanggal = Now, IdShift = "1", Jumlah = "8000", Keterangan = "lain " + Stamp } })));
            Assert.Equal(hutang + 8000, Hutang("SP9902"));
            var nomor = (string)Ask("get_supplier_hutang", "kode", "SP9902").Single(h => (string)h["Catatan"] == "lain " + Stamp)["Nomor"];
            Ok(Ask("hapus_bayar_hutang", "data", Json(new[] { new { Nomor = nomor } })));
            Assert.Equal(hutang, Hutang("SP9902"));

            var piutang = Piutang();
            // Same round trip for the receivable of customer 990102 with 9000.
            Ok(Ask("simpan_tambah_piutang", "data", Json(new[] { new { NomorKerjasamaMitra = "", RefPembayaranMitra = "", KodeCabang = "PST", KodeTransaksi = "",
                KodeUser = "ADMIN", KodePelanggan = "990102", KodeKas = "KS0001", NoBukti = "", Tanggal = Now, IdShift = "1", Jumlah = "9000", Keterangan = "lain " + Stamp } })));
            Assert.Equal(piutang + 9000, Piutang());
            nomor = (string)Ask("get_pelanggan_piutang", "kode", "990102").Single(p => (string)p["Catatan"] == "lain " + Stamp)["Nomor"];
            Ok(Ask("hapus_piutang", "data", Json(new[] { new { Nomor = nomor } })));
            Assert.Equal(piutang, Piutang());
        }
    }
}
