/*
 * Drives the mobile transaction requests end to end: each fact sends requests through the shared
 * gateway fixture's Ask and checks the replies, and some also check the database through Sql. The
 * constructor upserts one item with its unit row, a supplier and a customer, so the facts can run
 * in any order and be run again. Beli and Jual save a cash or credit purchase or sale of item
 * TRX01 and return the number that Saved takes from the reply. Stok reads that item's stock in
 * warehouse G00001, and Bayar builds the payment body for debts and receivables. Most facts
 * compare a stock or balance before and after their own requests, so data left by earlier facts or
 * runs stays out of the expected values.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static MobileService.Tests.GatewayFixture;

namespace MobileService.Tests
{
    // Transaction request groups (sales, café, purchases, returns, payables/receivables, cash, partner sales), typed at
    // the gateway stand-in as the mobile app sends them. The item, supplier and customer go straight into the
    // database; every transaction is made through the requests.
    [Collection("MobileService")]
    public class TransactionJobsTests
    {
        /// <summary>
        /// The fixture comes from the xUnit collection "MobileService", so every class in that
        /// collection shares one gateway, and xUnit does not run their tests in parallel.
        /// </summary>
        private readonly GatewayFixture gateway;
        /// <summary>
        /// Captured once when the class is first used, so every request in a run carries the same
        /// date and time, both as the transaction date and as both ends of each date range.
        /// </summary>
        private static readonly string Now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

        public TransactionJobsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            // Fails every fact at construction when the fixture has no registration, before any
            // request is sent.
            Assert.NotNull(gateway.Registered);
            // The upsert updates the same row on a rerun instead of failing on the key. The buy
            // price 1000 and sell price 1500 are the prices that Beli and Jual multiply by.
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargabeli1, hargajual1, statusjual, statusaktif) values ('TRX01', 'TRX01', 'BARANG UJI TRANSAKSI', 1, 1000, 1500, 1, 1) matching (kode)");
            // The unit-1 detail row for TRX01, with the same buy and sell prices as the item
            // itself.
            Sql("update or insert into detailsatuan (kodebarang, idsatuan, nilai, hargabeli, hargajual) values ('TRX01', 1, 1, 1000, 1500) matching (kodebarang, idsatuan)");
            Sql("update or insert into supplier (kode, nama, alamat, statusaktif) values ('SP9901', 'SUPPLIER UJI', '', 1) matching (kode)");
            // Customer type 11 is the IDJenisPelanggan sent in the barcode lookups below.
            Sql("update or insert into pelanggan (kode, idjenispelanggan, nama, alamat, nomorkartu, statusaktif) values ('990101', 11, 'PELANGGAN UJI', '', '990101', 1) matching (kode)");
        }

        /// <summary>
        /// Fields alternate as name, value, name, value…
        /// </summary>
        private JToken Ask(string header, params string[] fields) => gateway.Ask(header, fields);

        // a save answers {Status: success, Keterangan: its number}
        private static string Saved(JToken reply)
        {
            // The whole reply is the assertion message, so a refused save shows the service's own
            // answer.
            Assert.True((string)reply["Status"] == "success", reply.ToString());
            // Trimmed so that the number compares equal when it is sent back in later requests and
            // SQL parameters.
            return ((string)reply["Keterangan"]).Trim();
        }

        /// <summary>
        /// The total is jumlah × 1000 and is paid wholly in cash or wholly on credit. For example,
        /// Beli(5, true) gives SubTotal 5000, Tunai 0, Kredit 5000 and StatusPembelian "1", which
        /// is the 5000 debt checked in the credit purchase fact.
        /// </summary>
        private string Beli(int jumlah, bool kredit) => Saved(Ask("simpan_pembelian", "status", "SimpanPembelian", "data", JsonConvert.SerializeObject(new
        {
            KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "SP9901", KodeUser = "ADMIN", NoBukti = "",
            Tanggal = Now, JatuhTempo = Now, SubTotal = jumlah * 1000, TotalHarga = jumlah * 1000, Tunai = kredit ? 0 : jumlah * 1000,
            Kredit = kredit ? jumlah * 1000 : 0, StatusPembelian = kredit ? "1" : "0", StatusBiaya = "0", Keterangan = "uji beli",
            ItemBeli = Item("TRX01", 1, jumlah, 1000, 0, 0, 0, 0, 0, jumlah * 1000, 1500, ""), ItemSerial = ""
        })));

        /// <summary>
        /// The total is jumlah × 1500. The status picks the save variant: the partner sale passes
        /// SimpanPenjualanMitra. For example, Jual(2, true) puts Kredit at 3000, the rise in the
        /// receivable checked later.
        /// </summary>
        private string Jual(int jumlah, bool kredit, string status = "SimpanPenjualan") => Saved(Ask("simpan_penjualan", "status", status, "data", JsonConvert.SerializeObject(new
        {
            NomorKerjasamaMitra = "", NomorTunda = "", NomorOrder = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001",
            KodePelanggan = "990101", KodeSales = "", KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = Now, JatuhTempo = Now,
            SubTotal = jumlah * 1500, TotalHarga = jumlah * 1500, Tunai = kredit ? 0 : jumlah * 1500, Kredit = kredit ? jumlah * 1500 : 0,
            StatusPenjualan = kredit ? "1" : "0", StatusBiaya = "0", Keterangan = "uji jual",
            ItemJual = Item("TRX01", "", 1, jumlah, 1500, 0, 0, 0, 0, 0, jumlah * 1500, "", ""), ItemMinimal = "", ItemSerial = ""
        })));

        /// <summary>
        /// The stock comes back as text in Keterangan and is parsed to a double so that differences
        /// can be computed.
        /// </summary>
        private double Stok() => double.Parse((string)Ask("get_jumlahstok_penjualan", "KodeBarang", "TRX01", "KodeGudang", "G00001", "ID", "1")["Keterangan"]);

        /// <summary>
        /// Builds a one-element array. kodeKolom and itemKolom name the party field and the
        /// item-list field, so the same body serves supplier debts (KodeSupplier, ItemHutang) and
        /// customer receivables (KodePelanggan, ItemPiutang). TotalBayar is sent as text.
        /// </summary>
        private static string Bayar(string kodeKolom, string kode, string itemKolom, string nomor, double jumlah) => JsonConvert.SerializeObject(new[] { new JObject
        {
            ["NomorKerjasamaMitra"] = "", ["RefPembayaranMitra"] = "", ["KodeCabang"] = "PST", ["KodeTransaksi"] = "", ["KodeUser"] = "ADMIN",
            [kodeKolom] = kode, ["KodeKas"] = "KS0001", ["NoBukti"] = "", ["NoGiro"] = "", ["Tanggal"] = Now, ["IdShift"] = "1",
            ["TotalBayar"] = jumlah.ToString(), ["SaldoDeposit"] = "0", ["TotalPotongan"] = "0", ["ReturTanpaNota"] = "0",
            ["Keterangan"] = "bayar", ["Status"] = "0", [itemKolom] = Item(nomor, jumlah, 0, "bayar")
        } });

        [Fact]
        public void A_sale_takes_its_items_from_stock_with_its_total_and_its_deletion_puts_them_back()
        {
            // Buys 10 first so that stock for the sale of 3 exists whatever earlier facts left.
            Beli(10, false);
            // Taken after the purchase, so only the sale and its deletion move the stock from
            // here.
            var before = Stok();

            var nomor = Jual(3, false);
            var detail = (JArray)Ask("get_detail_penjualan", "data", nomor);
            // One detail line: 3 × 1500 = 4500, compared as text.
            Assert.Equal("4500", (string)detail.Single()["TotalHarga"]);
            Assert.Equal(before - 3, Stok());

            // Deleting the sale must return exactly the 3 units it took.
            Assert.Equal("success", (string)Ask("hapus_penjualantoko", "data", JsonConvert.SerializeObject(new { Nomor = nomor, KodeUser = "ADMIN", Keterangan = "batal" }))["Status"]);
            Assert.Equal(before, Stok());
        }

        [Fact]
        public void A_scanned_code_answers_its_item_for_the_sale()
        {
            // Single throws unless the code answers exactly one row.
            var item = ((JArray)Ask("get_kodebarcode_penjualan_optimized", "kode", "TRX01", "ID", "1", "IDJenisPelanggan", "11", "data", "990101", "defaultPenjualanDefaultJumlahJual", "1")).Single();
            Assert.Equal("BARANG UJI TRANSAKSI", (string)item["NamaBarang"]);
            Assert.Equal("PCS", (string)item["Satuan"]);

            // priced by quantity: the price of the default quantity; no price for the customer's type: the unit's price
            foreach (var (kode, status) in new[] { ("TRXQ1", 4), ("TRXP1", 2) })
            {
                // Both items are identical apart from their price status, so the two lookups below
                // differ only by how the price is chosen.
                Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargajual1, statushargajual, statusjual, statusaktif) values (?, ?, 'BARANG UJI HARGA', 1, 1500, ?, 1, 1) matching (kode)", kode, kode, status);
                // detailbarcode is not upserted, so deleting first keeps exactly one barcode row
                // per item on every run.
                Sql("delete from detailbarcode where kodebarang = ?", kode);
                Sql("insert into detailbarcode (kodebarang, idsatuan, barcode) values (?, 1, ?)", kode, kode);
                Sql("update or insert into detailhargasatuan (kodebarang, idsatuan, hargajual) values (?, 1, 1500) matching (kodebarang, idsatuan)", kode);
            }
            // A tier from quantity 1 to 9 at 1200. The default quantity 1 falls inside it, so
            // TRXQ1 answers 1200 instead of its 1500.
            Sql("update or insert into detailhgjumlahjual (kodebarang, nilaiawal, nilaiakhir, hargajual) values ('TRXQ1', 1, 9, 1200) matching (kodebarang)");
            Assert.Equal(1200, (double)((JArray)Ask("get_kodebarcode_penjualan", "kode", "TRXQ1", "ID", "0", "IDJenisPelanggan", "11", "defaultPenjualanDefaultJumlahJual", "1")).Single()["JumlahHarga"]);
            // TRXP1 has no tier row and answers the 1500 of its unit price.
            Assert.Equal(1500, (double)((JArray)Ask("get_kodebarcode_penjualan", "kode", "TRXP1", "ID", "0", "IDJenisPelanggan", "11", "defaultPenjualanDefaultJumlahJual", "1")).Single()["JumlahHarga"]);
        }

        [Fact]
        public void A_credit_purchase_is_a_debt_that_its_payment_clears_and_its_deletion_takes_its_stock_back()
        {
            // Taken without buying first; only the credit purchase of 5 should move it.
            var before = Stok();
            var nomor = Beli(5, true);
            Assert.Equal(before + 5, Stok());
            // An exact match, so it holds only while SP9901 owes nothing else. The other credit
            // purchase in this class is paid in full within its own fact.
            Assert.Equal("5000", (string)Ask("get_saldohutang_supplier", "kode", "SP9901")["Keterangan"]);

            // Pays the whole 5000 against this purchase's number.
            Assert.Equal("success", (string)Ask("simpan_bayar_hutang", "data", Bayar("KodeSupplier", "SP9901", "ItemHutang", nomor, 5000))["Status"]);
            Assert.Equal("0", (string)Ask("get_saldohutang_supplier", "kode", "SP9901")["Keterangan"]);

            var tunai = Beli(2, false);
            // A cash purchase of 2 is saved and then deleted. The stock must return to before + 5,
            // so the deletion removes only that purchase's 2 units.
            Assert.Equal("success", (string)Ask("hapus_data_pembelian", "data", JsonConvert.SerializeObject(new { Nomor = tunai, KodeUser = "ADMIN", KeteranganHapus = "batal" }))["Status"]);
            Assert.Equal(before + 5, Stok());
        }

        [Fact]
        public void The_purchase_list_sorted_by_supplier_or_by_kind_of_payment_lists_a_purchase()
        {
            // Saved so that both sort orders have a purchase of today to list.
            var nomor = Beli(1, false);
            foreach (var urut in new[] { "PELANGGAN", "JENIS TRANSAKSI" })
                Assert.Contains(Ask("get_pembelian", "ModeForm", "DataPembelian", "Gudang", "SEMUA", "Cari", "", "tglAwal", Now, "tglAkhir", Now, "Supplier", "SEMUA",
                    "Operator", "SEMUA", "JenisTransaksi", "SEMUA", "Tipetransaksi", "SEMUA", "NameSorting", urut, "sort", "ASC", "DefaultNamaJenisPelanggan", "UMUM"),
                    p => (string)p["Nomor"] == nomor);
        }

        [Fact]
        public void A_credit_sale_is_a_receivable_that_its_payment_clears()
        {
            // Buys 2 so that the credit sale of 2 has stock.
            Beli(2, false);
            var saldo = double.Parse((string)Ask("get_saldopiutang_pelanggan", "kode", "990101")["Keterangan"]);
            var nomor = Jual(2, true);
            // 2 × 1500 = 3000 added to the customer's receivable.
            Assert.Equal(saldo + 3000, double.Parse((string)Ask("get_saldopiutang_pelanggan", "kode", "990101")["Keterangan"]));
            // The receivables list must show the customer with the same raised balance as the
            // balance request.
            Assert.Contains((JArray)Ask("get_data_piutang", "Nama", "SEMUA", "CariNamaOrKode", "990101", "Alamat", "", "Kota", "", "NameSorting", "KODE", "NamaSales", "Semua", "sort", "ASC"),
                p => (string)p["KODE"] == "990101" && (double)p["SALDOPIUTANG"] == saldo + 3000);

            // Paying 3000 against the sale brings the receivable back to its balance before the
            // sale.
            Assert.Equal("success", (string)Ask("simpan_piutang", "data", Bayar("KodePelanggan", "990101", "ItemPiutang", nomor, 3000))["Status"]);
            Assert.Equal(saldo, double.Parse((string)Ask("get_saldopiutang_pelanggan", "kode", "990101")["Keterangan"]));
        }

        [Fact]
        public void A_paid_credit_sale_fails_the_detail_check_and_its_payment_lowers_the_history_balance()
        {
            Beli(1, false);
            var nomor = Jual(1, true);
            // Pays the whole 1500 of the sale, so nothing remains on it.
            Assert.Equal("success", (string)Ask("simpan_piutang", "data", Bayar("KodePelanggan", "990101", "ItemPiutang", nomor, 1500))["Status"]);
            Assert.Equal("error", (string)Ask("get_cekdetail_piutang", "data", nomor)["Status"]);
            // Today's payment history for the customer; its last row is compared below.
            var histori = (JArray)Ask("get_historibayar_piutang", "tglAwal", Now, "tglAkhir", Now, "Nama", "PELANGGAN UJI", "Cari", "", "data", "true");
            // The last history row's Saldo must equal the balance the balance request reports
            // after the payment.
            Assert.Equal(double.Parse((string)Ask("get_saldopiutang_pelanggan", "kode", "990101")["Keterangan"]), (double)histori.Last()["Saldo"]);
        }

        [Fact]
        public void A_debt_payment_lowers_the_history_balance()
        {
            var nomor = Beli(2, true);
            // 2 × 1000 = 2000, the whole debt of this purchase.
            Assert.Equal("success", (string)Ask("simpan_bayar_hutang", "data", Bayar("KodeSupplier", "SP9901", "ItemHutang", nomor, 2000))["Status"]);
            var histori = (JArray)Ask("get_historibayar_hutang", "tglAwal", Now, "tglAkhir", Now, "Nama", "SUPPLIER UJI", "Cari", "", "data", "true");
            Assert.Equal(double.Parse((string)Ask("get_saldohutang_supplier", "kode", "SP9901")["Keterangan"]), (double)histori.Last()["Saldo"]);
        }

        [Fact]
        public void A_cafe_order_takes_its_table()
        {
            // The reply is not checked; the table is looked up by its name next.
            Ask("simpan_meja", "ID", "", "Nama", "MEJA TRX", "status", "1", "perintah", "Tambah");
            var meja = (string)((JArray)Ask("get_data_meja", "Nama", "MEJA TRX", "status", "true")).First()["ID"];
            // A walk-in order for customer 000000 of 2 × 1500 = 3000. Totals go as text, and the
            // table ID is padded to five characters.
            var order = Saved(Ask("simpan_orderpenjualan_cafe", "paramStr1", "Tidak", "data", JsonConvert.SerializeObject(new[] { new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "000000", KodeSales = "", KodeUser = "ADMIN",
                IDShift = "1", NoBukti = "", Tanggal = Now, TglKirim = Now, SubTotal = "3000", PotonganRp = "0", PotonganPersen = "0", PPnRp = "0",
                PPnPersen = "0", ServiceRp = "0", ServicePersen = "0", BiayaLain = "0", TotalHarga = "3000", Tunai = "0", Kredit = "0", StatusBiaya = "0",
                StatusPPn = "0", StatusHitungPPn = "0", StatusOrder = "1", StatusTambahOrder = "0", StatusKategoriOrder = "1", StatusJenisBayar = "1",
                Keterangan = "order uji", KetMeja = "MEJA TRX", AtasNama = "TAMU", ItemJual = Item("TRX01", "", 1, 2, 1500, 0, 0, 0, 0, 0, 3000, ""),
                ItemMeja = meja.PadRight(5)
            } })));

            // The order marks its table as in use.
            Assert.Equal("True", (string)Ask("get_dipakai_meja", "ID", meja)["Keterangan"]);
            // The table's orders include this one with its total of 3000.
            Assert.Contains((JArray)Ask("get_dataorder_meja", "tglAwal", Now, "ID", meja), o => (string)o["NOMOR"] == order && (double)o["TOTALHARGA"] == 3000);
        }

        [Fact]
        public void A_sales_return_brings_its_item_back_into_stock()
        {
            // Buying 4 and selling 4 leaves the stock as it was. The baseline is read after both,
            // so only the return moves it.
            Beli(4, false);
            var nomor = Jual(4, false);
            var before = Stok();
            // Returns 1 unit at 1500. The item's first field is the sale's number, so the return
            // refers to that sale.
            Assert.Equal("success", (string)Ask("simpan_returpenjualan", "data", JsonConvert.SerializeObject(new[] { new
            {
                Nomor = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "990101", KodeSales = "", KodeTransaksi = "",
                KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = Now, TglKembali = Now, SubTotal = "1500", PotonganRp = "0", PotonganPersen = "0",
                PPnRp = "0", PPnPersen = "0", BiayaLain = "0", TotalHarga = "1500", Keterangan = "retur uji", Status = "2",
                ItemRetur = Item(nomor, "TRX01", 1, 1, 1500, 0, 0, 0, 0, 0, 1500, "", "")
            } }))["Status"]);

            Assert.Equal(before + 1, Stok());
            // Both list requests find the return by its Keterangan text "retur uji" with a total
            // of 1500.
            Assert.Contains((JArray)Ask("get_data_penjualan", "ModeForm", "DataReturPenjualan", "tglAwal", Now, "tglAkhir", Now, "Cari", "retur uji", "Operator", "SEMUA", "DefaultNamaJenisPelanggan", "UMUM"),
                r => (double)r["Total"] == 1500);
            Assert.Contains((JArray)Ask("get_penjualan", "ModeForm", "DataReturPenjualan", "Gudang", "SEMUA", "Cari", "retur uji", "tglAwal", Now, "tglAkhir", Now, "Pelanggan", "SEMUA",
                "Operator", "SEMUA", "JenisTransaksi", "SEMUA", "Tipetransaksi", "", "NameSorting", "TANGGAL", "sort", "ASC", "DefaultNamaJenisPelanggan", "UMUM"), r => (double)r["Total"] == 1500);

            // in the profit recap a return's gross profit is its negated sales less its negated cost, under either cost setting
            foreach (var hargaPokok in new[] { "0", "1" })
            {
                // Rows with a negative quantity are the returns in the recap.
                var returRekap = ((JArray)Ask("get_laporanlabarugirekap_penjualan", "Pelanggan", "SEMUA", "Operator", "SEMUA", "jenis", "SEMUA", "data", "SEMUA", "Nama", "SEMUA",
                    "tglAwal", Now, "tglAkhir", Now, "defaultBarangTampilHargaPokok", hargaPokok, "status", "true")).Where(r => (double)r["JUMLAH"] < 0).ToList();
                Assert.NotEmpty(returRekap);
                // For example, a row with HARGATOTAL -1500 and HARGAPOKOK -1000 must show
                // LABAKOTOR -500.
                Assert.All(returRekap, r => Assert.Equal((double)r["HARGATOTAL"] - (double)r["HARGAPOKOK"], (double)r["LABAKOTOR"]));
            }
        }

        [Fact]
        public void Cash_in_raises_the_cash_balance()
        {
            // Balance of cash account KS0001 before the entry.
            var saldo = double.Parse((string)Ask("get_saldo_kas", "data", "KS0001")["Keterangan"]);
            Assert.Equal("success", (string)Ask("save_masukkeluar_kas", "data", JsonConvert.SerializeObject(new
            {
                IdShift = 1, Itemkas = Item("410101", 25000, "masuk"), Keterangan = "kas masuk uji", KodeCabang = "PST", KodeKas = "KS0001",
                KodePartner = "", KodeUser = "ADMIN", NoBukti = "", NomorKerjasamaMitra = "", PosisiKas = 1, Subtotal = 25000, Tanggal = Now
            }))["Status"]);
            // The cash-in entry of 25000 must raise the balance by exactly that.
            Assert.Equal(saldo + 25000, double.Parse((string)Ask("get_saldo_kas", "data", "KS0001")["Keterangan"]));
        }

        [Fact]
        public void A_deposit_history_searched_by_text_opens_with_the_partners_balance_before_its_dates()
        {
            // One day earlier, in the same format as Now.
            var kemarin = DateTime.Now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss");
            // The same steps run for customer and supplier deposits. tabel holds the table and its
            // key column, so one SQL query serves both. The supplier body still names its code
            // KodePelanggan.
            foreach (var (simpan, histori, tabel, kode) in new[] { ("simpan_deposit", "get_historipelanggan_deposit", "deposit where kodepelanggan", "990101"),
                ("simpan_supplier_deposit", "get_historisupplier_deposit", "depositsupplier where kodesupplier", "SP9901") })
            {
                // 10000 deposited yesterday and 4000 today.
                foreach (var (tanggal, jumlah) in new[] { (kemarin, "10000"), (Now, "4000") })
                    Assert.Equal("success", (string)Ask(simpan, "data", JsonConvert.SerializeObject(new[] { new { KodeCabang = "PST", KodeKas = "KS0001", KodePelanggan = kode,
                        KodeUser = "ADMIN", Tanggal = tanggal, NoBukti = "", Posisi = "1", Jumlah = jumlah, Keterangan = "setor " + jumlah, RefPenjualan = "" } }))["Status"]);
                // The expected opening balance is the sum of jumlah × posisi for every deposit of
                // this party dated before today, including those from earlier runs. Yesterday's
                // deposit makes the sum non-empty.
                var saldoAwal = Convert.ToDouble(Sql("select sum(jumlah * posisi) from " + tabel + " = ? and tanggal < current_date", kode));
                // The history covers today only and is searched for "setor 4000", yet its first
                // row's saldo must still be the balance carried from before today, which includes
                // yesterday's 10000.
                Assert.Equal(saldoAwal, (double)((JArray)Ask(histori, "tglAwal", Now, "tglAkhir", Now, "filter", kode, "data", "setor 4000")).First()["saldo"]);
            }
        }

        [Fact]
        public void A_partner_sale_is_saved_and_the_partner_check_reads_the_partnerships_as_written()
        {
            Assert.Equal("false", (string)Ask("get_pelanggan_kerjasama", "kode", "990101")["Keterangan"]);
            // Upserting the partnership for the customer must turn the check to "true".
            Sql("update or insert into kerjasamamitra (nomor, kodepelanggan) values ('KSM-TRX1', '990101') matching (nomor)");
            Assert.Equal("true", (string)Ask("get_pelanggan_kerjasama", "kode", "990101")["Keterangan"]);

            Beli(1, false);
            var nomor = Jual(1, false, "SimpanPenjualanMitra");
            // A sale saved through the partner variant is stored with kodetransaksi PJ0009.
            Assert.Equal("PJ0009", Sql("select kodetransaksi from penjualan where nomor = ?", nomor));
        }

        [Fact]
        public void The_trial_checks_answer_from_the_data_as_written()
        {
            Assert.Equal("true", (string)Ask("get_trialversi_app")["Keterangan"]);
            Beli(1, false);
            Jual(1, false);
            // Counted after a sale has been saved, so the count is at least one. The service must
            // answer the same count as text.
            var count = Convert.ToInt32(Sql("select count(*) from penjualan where statusaktif = 1"));
            Assert.Equal(count.ToString(), (string)Ask("get_jumlah_transaksi", "NamaTabel", "PENJUALAN")["Keterangan"]);
        }
    }
}
