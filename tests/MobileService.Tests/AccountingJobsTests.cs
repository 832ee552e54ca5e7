/*
 * Checks accounting, stock, payroll, asset, report and system requests by posting them through the
 * shared gateway fixture and asserting on the replies. Employees, items and some sales rows are
 * written straight into the database with Sql; everything else is created through the requests the
 * tests check. Bodies are serialized with Json and sent as the data field. Ok reads the reply's
 * status under either casing. Most tests save something, then read it back through a list or
 * report request and compare a number worked out in the test, such as a salary of 125000 or a
 * profit of 1500.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static MobileService.Tests.GatewayFixture;

namespace MobileService.Tests
{
    // Accounting, stock, payroll and report request groups, typed at the gateway stand-in as the mobile app sends them, on data made here
    // (employees and items straight into the database, the rest through the requests).
    [Collection("MobileService")]
    public class AccountingJobsTests
    {
        /// <summary>
        /// Given by the "MobileService" collection; its Registered value is asserted in the
        /// constructor and split for the user sync.
        /// </summary>
        private readonly GatewayFixture gateway;
        /// <summary>
        /// Day-only date in the yyyy-MM-dd form the list requests take for tglAwal and tglAkhir.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        public AccountingJobsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            Assert.NotNull(gateway.Registered);
        }

        /// <summary>
        /// Fields are passed as alternating name and value strings after the header.
        /// </summary>
        private JToken Ask(string header, params string[] fields) => gateway.Ask(header, fields);

        /// <summary>
        /// Newtonsoft serialization with default settings, used for every data body.
        /// </summary>
        private static string Json(object o) => JsonConvert.SerializeObject(o);


        /// <summary>
        /// Ensures job position 9011 exists and upserts an active employee under it; returning the
        /// code lets a test write Pegawai(...) inline.
        /// </summary>
        private static string Pegawai(string kode, string nama)
        {
            Sql("update or insert into jabatan (id, nama) values (9011, 'KASIR TES') matching (id)");
            Sql("update or insert into pegawai (kode, nama, idjabatan, statusaktif) values (?, ?, 9011, 1) matching (kode)", kode, nama);
            return kode;
        }

        /// <summary>
        /// Some handlers answer with "Status" and others with "status"; whichever is present is
        /// returned, or null when neither is.
        /// </summary>
        private static string Ok(JToken reply) => (string)(reply["Status"] ?? reply["status"]);

        [Fact]
        public void Stock_opname_of_an_item_is_listed_with_its_difference()
        {
            // A fresh item for the opname, so the recorded quantity of 0 holds.
            Sql("update or insert into barang (kode, nama, idsatuan, hargabeli1, hargajual1) values ('B9900001', 'OPNAME TES', 1, 1000, 1500) matching (kode)");
            // Recorded 0 and counted 7 give a difference of 7, posted to adjustment account
            // 510103.
            var saved = Ask("save_stokopname_barang", "data", Json(new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeUser = "ADMIN", NoBukti = "SO-TES-1", Tanggal = DateTime.Now, Keterangan = "opname tes",
                KodeBarang = "B9900001", IDSatuan = 0, JumlahTercatat = 0, JumlahFisik = 7, JumlahSelisih = 7, Catatan = "", AkunPenyesuaian = "510103",
                ItemStok = "", StsPenyesuaian = 0, StsTransaksi = 0
            }));
            Assert.Equal("success", Ok(saved));

            var list = Ask("get_all_stok_opname", "tglAwal", Today, "tglAkhir", Today);
            // The opname is found in today's list by its proof number under Nomor, and its Selisih
            // must be 7.
            Assert.Equal(7, (double)list.Single(o => (string)o["Nomor"] == "SO-TES-1")["Selisih"]);
        }

        [Fact]
        public void Stock_opname_detail_holds_its_adjustment_account()
        {
            Sql("update or insert into barang (kode, nama, idsatuan, hargabeli1, hargajual1) values ('B9900003', 'OPNAME AKUN TES', 1, 1000, 1500) matching (kode)");
            Assert.Equal("success", Ok(Ask("save_stokopname_barang", "data", Json(new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeUser = "ADMIN", NoBukti = "SO-TES-3", Tanggal = DateTime.Now, Keterangan = "",
                KodeBarang = "B9900003", IDSatuan = 1, JumlahTercatat = 0, JumlahFisik = 2, JumlahSelisih = 2, Catatan = "", AkunPenyesuaian = "510103",
                ItemStok = "", StsPenyesuaian = 0, StsTransaksi = 0
            }))));

            // The detail request needs the opname's number, which is read from the database by its
            // proof number.
            var detail = Ask("get_detail_stokopname", "data", (string)Sql("select nomor from stokopname where nobukti = 'SO-TES-3'")).Single();
            Assert.Equal("510103", (string)detail["Kodeakun"]);
            // Besides the account code, the detail returns the account's name.
            Assert.Equal("SELISIH PERSEDIAAN", (string)detail["Akunpenyesuaian"]);
        }
        [Fact]
        public void Attendance_with_a_shift_is_listed()
        {
            var kode = Pegawai("PG9001", "ABSEN TES");
            // The shift's ID is not in the reply, so it is read back by name and passed into the
            // attendance row.
            Assert.Equal("success", Ok(Ask("simpan_shift", "Nama", "PAGI TES", "data", Item(1, "08:00:00", "16:00:00", 1))));
            var shift = Ask("get_all_shift", "status", "1", "Nama", "PAGI TES", "data", "Aktif").First();

            Assert.Equal("success", Ok(Ask("simpan_absen", "data", Json(new
            {
                KodeCabang = "PST", KodePegawai = kode, Tarif_ = "50000", JamMasuk = DateTime.Today.AddHours(8), JamKeluar = DateTime.Today.AddHours(16),
                JamKerja = "08:00", IDShift = (int)shift["Id"], Keterangan = "HADIR", Status = 1
            }))));

            // Today's attendance of this employee must show the shift's name.
            var absen = Ask("get_absensi_all", "NamaPegawai", "ABSEN TES", "tglAwal", Today, "tglAkhir", Today, "NameSorting", "", "sort", "", "data", "desktop");
            Assert.Equal("PAGI TES", (string)absen.Single()["NamaShift"]);
        }

        [Fact]
        public void Attendance_without_an_exit_time_is_listed()
        {
            var kode = Pegawai("PG9004", "MASUK TES");
            // The row is written directly with no jamkeluar, so it stands for someone who has
            // clocked in but not out; it must still be listed.
            Sql("insert into absensi (kodecabang, kodepegawai, tarif_, jammasuk, status) values ('PST', ?, 40000, ?, 1)", kode, DateTime.Today.AddHours(8));
            var absen = Ask("get_absensi_all", "NamaPegawai", "MASUK TES", "tglAwal", Today, "tglAkhir", Today, "NameSorting", "", "sort", "", "data", "desktop");
            Assert.Equal(kode, (string)absen.Single()["KodePegawai"]);
        }

        [Fact]
        public void Salary_is_the_attendance_rates_and_its_days_are_then_paid()
        {
            var kode = Pegawai("PG9002", "GAJI TES");
            // Three finished days, yesterday back to three days ago, each at a rate of 40000.
            foreach (var day in new[] { 1, 2, 3 })
                Sql("insert into absensi (kodecabang, kodepegawai, tarif_, jammasuk, jamkeluar, status) values ('PST', ?, 40000, ?, ?, 1)",
                    kode, DateTime.Today.AddDays(-day).AddHours(8), DateTime.Today.AddDays(-day).AddHours(17));
            // Gives one row per day that has not yet been paid, each with its rate; 3 × 40000 =
            // 120000.
            var days = Ask("get_jumlah_absen", "KodePegawai", kode, "tglAwal", Today);
            var gaji = days.Sum(d => (double)d["Tarif"]);
            Assert.Equal(120000, gaji);

            // The gross pay of 120000, plus 10000 income, minus 5000 deductions, gives the 125000
            // checked below; paramStr2 lists the paid attendance IDs, joined by commas.
            var saved = Ask("simpan_gaji", "data", Json(new
            {
                KodeCabang = "PST", KodePegawai = kode, KodeUser = "ADMIN", NoBukti = "GJ-TES-1", BulanGaji = DateTime.Today, Tanggal = DateTime.Now,
                GajiKotor = gaji, Penghasilan = 10000, Potongan = 5000, JumlahKasbon = 0, Keterangan = "", Status = 1, ItemGaji = ""
            }), "paramStr1", "", "paramStr2", string.Join(",", days.Select(d => (string)d["IDAbensi"])), "paramStr3", "", "Posisi", "", "paramStr4", "", "paramStr5", "");
            Assert.Equal("success", Ok(saved));

            var list = Ask("get_gaji_all", "NamaPegawai", "GAJI TES", "tglAwal", Today, "tglAkhir", Today, "status", "SEMUA", "UrutBerdasarkan", "TANGGAL", "enumPencarian", "Ascending");
            Assert.Equal(125000, (double)list.Single()["TotalGaji"]);
            // The saved salary takes those attendance days, so none is left to pay.
            Assert.Empty(Ask("get_jumlah_absen", "KodePegawai", kode, "tglAwal", Today));

            // paying it (0 = the salary's total) from the cash marks it paid
            Assert.Equal("success", Ok(Ask("simpan_bayargaji", "data", Json(new
            {
                KodeCabang = "PST", KodeKas = "KS0001", KodeUser = "ADMIN", NoBukti = "", Tanggal = DateTime.Now, TotalBayar = 125000, Keterangan = "",
                ItemGaji = Item((string)list.Single()["Nomor"], 0)
            }))));
            var paid = Ask("get_gaji_all", "NamaPegawai", "GAJI TES", "tglAwal", Today, "tglAkhir", Today, "status", "DIBAYAR", "UrutBerdasarkan", "TANGGAL", "enumPencarian", "Ascending");
            // Filtering by "DIBAYAR" finds the salary, now marked "SUDAH", and the payment history
            // holds the 125000.
            Assert.Equal("SUDAH", (string)paid.Single()["StatusBayar"]);
            Assert.Contains(Ask("get_histori_bayargaji", "Cari", "", "tglAwal", Today, "tglAkhir", Today, "JenisKas", "Semua", "Operator", "ADMIN", "NameSorting", "USER", "sort", "Ascending"),
                h => (double)h["TotalBayar"] == 125000);
        }

        [Fact]
        public void Salary_components_cash_advances_and_commissions_answer()
        {
            var kode = Pegawai("PG9003", "KASBON TES");
            // "perintah" "0" saves a new component; it is then found by name with Posisi 1.
            Assert.Equal("success", Ok(Ask("simpan_komponengaji", "perintah", "0", "data", Json(new { KomponenGaji = "TUNJANGAN TES", Jumlah = 25000, Posisi = "1", StatusKomponen = "0", StatusAktif = "1" }))));
            Assert.Contains(Ask("get_komponengaji_all", "NamaKomponenGaji", "TUNJANGAN TES", "Posisi", "1", "KodePegawai", "", "status", "false"), k => (string)k["KomponenGaji"] == "TUNJANGAN TES");

            Assert.Equal("success", Ok(Ask("simpan_kasbon", "data", Json(new { KodeCabang = "PST", KodeKas = "KS0001", KodePegawai = kode, KodeUser = "ADMIN", NoBukti = "KB-TES-1", Nomor = "", Posisi = 1, Tanggal = DateTime.Now, Jumlah = 30000, Keterangan = "kasbon tes" }))));
            // The advance balance comes back as text in Keterangan and must read 30000.
            Assert.Equal(30000, double.Parse((string)Ask("get_kasbon_pegawai", "KodePegawai", kode)["Keterangan"]));

            Sql("update or insert into barang (kode, nama, idsatuan) values ('B9900004', 'KOMISI TES', 1) matching (kode)");
            // A sale and its detail row are written directly so the commission report has a line
            // for this employee: 2 units at 1500, with 500 commission.
            Sql("update or insert into penjualan (nomor, tanggal, statusaktif) values ('PJ-KOM-TES', ?, 1) matching (nomor)", DateTime.Now);
            Sql("update or insert into detailpenjualan (id, nomorpenjualan, kodebarang, kodepegawai, jumlah, hargajual, komisipegawairp) values (990001, 'PJ-KOM-TES', 'B9900004', ?, 2, 1500, 500) matching (id)", kode);
            var komisi = Ask("get_all_komisi", "tglAwal", Today, "tglAkhir", Today).Single(k => (string)k["NomorPenjualan"] == "PJ-KOM-TES");
            Assert.Equal("KASBON TES", (string)komisi["NamaPegawai"]);
            // The commission line reports the employee's name and a sales total of 2 × 1500 =
            // 3000.
            Assert.Equal(3000, double.Parse((string)komisi["TotalJual"]));
        }
        /// <summary>
        /// lines is read as flat triples of account, debit and credit; ("610102", 15000, 0,
        /// "110101", 0, 15000) gives two journal rows, and a trailing item short of three is
        /// dropped by the integer division.
        /// </summary>
        private string Jurnal(string noBukti, DateTime tanggal, params object[] lines) => Json(new[] { new
        {
            KodeCabang = "PST", NoBukti = noBukti, KodeTransaksi = "JU0001", KodeUser = "ADMIN", Tanggal = tanggal, Keterangan = noBukti,
            ItemJurnal = string.Concat(Enumerable.Range(0, lines.Length / 3).Select(i => Item(lines[3 * i], lines[3 * i + 1], lines[3 * i + 2], "")))
        } });

        [Fact]
        public void General_journal_goes_to_the_ledger_and_an_unbalanced_one_is_refused()
        {
            var day = new DateTime(2025, 2, 10);
            // Debit 15000 against credit 15000 is saved; the second journal, with credit 1000,
            // must be refused with "error".
            Assert.Equal("success", Ok(Ask("simpan_jurnal", "data", Jurnal("JU-TES-1", day, "610102", 15000, 0, "110101", 0, 15000))));
            Assert.Equal("error", Ok(Ask("simpan_jurnal", "data", Jurnal("JU-TES-2", day, "610102", 15000, 0, "110101", 0, 1000))));

            Assert.Contains(Ask("get_jurnal_umum", "tglAwal", "2025-02-01", "tglAkhir", "2025-02-28", "Nama", ""), j => j.ToString().Contains("JU-TES-1"));
            // The ledger filtered by that account name shows the 15000 debit on 610102.
            var ledger = Ask("get_laporan_bukubesar", "tglAwal", "2025-02-01", "tglAkhir", "2025-02-28", "Nama", "BEBAN OPERASIONAL", "Kategori", "SEMUA");
            Assert.Equal(15000, (double)ledger.Single(r => (string)r["Kode"] == "610102")["Debet"]);

            // The delete takes the proof number as Nomor, and the journal must then be gone from
            // February's list.
            Assert.Equal("success", Ok(Ask("hapus_jurnal", "data", Json(new[] { new { Nomor = "JU-TES-1" } }), "defaultUser", "ADMIN")));
            Assert.DoesNotContain(Ask("get_jurnal_umum", "tglAwal", "2025-02-01", "tglAkhir", "2025-02-28", "Nama", ""), j => j.ToString().Contains("JU-TES-1"));
        }

        [Fact]
        public void General_journal_is_found_by_its_proof_number()
        {
            Assert.Equal("success", Ok(Ask("simpan_jurnal", "data", Jurnal("JU-TES-3", new DateTime(2025, 3, 10), "610102", 5000, 0, "110101", 0, 5000))));
            // The search text is lowercase while the proof number is uppercase, so the list must
            // match without regard to case.
            Assert.Contains(Ask("get_jurnal_umum", "tglAwal", "2025-03-01", "tglAkhir", "2025-03-31", "Nama", "ju-tes-3"), j => j.ToString().Contains("JU-TES-3"));
            Assert.Equal("success", Ok(Ask("hapus_jurnal", "data", Json(new[] { new { Nomor = "JU-TES-3" } }), "defaultUser", "ADMIN")));
        }

        [Fact]
        public void Profit_and_loss_and_balance_sheet_of_a_purchase_and_a_sale()
        {
            // Upserts B9900003 with prices and a unit row, so it can be bought and sold here.
            Sql("update or insert into barang (kode, barcode, nama, idsatuan, hargabeli1, hargajual1, statusjual, statusaktif) values ('B9900003', 'B9900003', 'LABA TES', 1, 1000, 1500, 1, 1) matching (kode)");
            Sql("update or insert into detailsatuan (kodebarang, idsatuan, nilai, hargabeli, hargajual) values ('B9900003', 1, 1, 1000, 1500) matching (kodebarang, idsatuan)");
            var day = new DateTime(2025, 6, 15, 10, 0, 0);
            // Buys 10 at 1000 (10000) on the same day as the sale, so there is stock at a cost of
            // 1000.
            Assert.Equal("success", Ok(Ask("simpan_pembelian", "status", "SimpanPembelian", "data", Json(new
            {
                KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodeSupplier = "000000", KodeUser = "ADMIN", NoBukti = "", Tanggal = day, JatuhTempo = day,
                SubTotal = 10000, TotalHarga = 10000, Tunai = 10000, Kredit = 0, StatusPembelian = "0", StatusBiaya = "0", Keterangan = "laba tes",
                ItemBeli = Item("B9900003", 1, 10, 1000, 0, 0, 0, 0, 0, 10000, 1500, ""), ItemSerial = ""
            }))));
            Assert.Equal("success", Ok(Ask("simpan_penjualan", "status", "SimpanPenjualan", "data", Json(new
            {
                NomorKerjasamaMitra = "", NomorTunda = "", NomorOrder = "", KodeCabang = "PST", KodeGudang = "G00001", KodeKas = "KS0001", KodePelanggan = "000000",
                KodeSales = "", KodeUser = "ADMIN", IDShift = "1", NoBukti = "", Tanggal = day, JatuhTempo = day, SubTotal = 4500, TotalHarga = 4500, Tunai = 4500,
                Kredit = 0, StatusPenjualan = "0", StatusBiaya = "0", Keterangan = "laba tes",
                ItemJual = Item("B9900003", "", 1, 3, 1500, 0, 0, 0, 0, 0, 4500, "", ""), ItemMinimal = "", ItemSerial = ""
            }))));

            // 3 sold at 1500 that cost 1000: sales 4500, cost of sales 3000, profit 1500
            var lr = Ask("get_laporan_labarugi", "tglAwal", "2025-06-01", "tglAkhir", "2025-06-30", "jenis", "bertingkat");
            // Account 410101 carries the sales of 4500.
            Assert.Equal(4500, lr.Where(r => (string)r["kodeakun"] == "410101").Sum(r => (double)r["jumlah"]));
            // Negating jumlah times posisi turns the signed rows into one net figure: sales of
            // 4500 and a cost of 3000 on opposite posisi give 1500.
            Assert.Equal(1500, lr.Sum(r => -(double)r["jumlah"] * (int)r["posisi"]));
            // The dashboard's sales total for that single day is the same 4500.
            Assert.Equal(4500, (double)Ask("get_data_dashboard", "tglAwal", "2025-06-15", "tglAkhir", "2025-06-15", "data", "", "namakas", "SEMUA")["Totalpenjualan"]);

            var neraca = Ask("get_laporan_neraca", "tglAwal", "2025-01-01", "tglAkhir", "2025-06-30");
            // Sums the balance sheet rows whose account code starts with the given digit.
            Func<string, double> total = k => neraca.Where(r => ((string)r["kodeakun"]).StartsWith(k)).Sum(r => (double)r["jumlah"]);
            // Assets (accounts starting 1) must equal liabilities (2) plus equity (3).
            Assert.Equal(total("1"), total("2") + total("3"));
        }

        [Fact]
        public void Multi_period_cash_flow_sums_the_lines_of_one_account()
        {
            var day = new DateTime(2025, 3, 12, 10, 0, 0);
            // A cash-out (PosisiKas -1) of two lines on account 610102, 10000 and 5000, 15000 in
            // all.
            Assert.Equal("success", Ok(Ask("save_masukkeluar_kas", "data", Json(new { IdShift = 1, Itemkas = Item("610102", 10000, "kertas", "610102", 5000, "tinta"),
                Keterangan = "arus kas tes", KodeCabang = "PST", KodeKas = "KS0001", KodePartner = "", KodeUser = "ADMIN", NoBukti = "", NomorKerjasamaMitra = "",
                PosisiKas = -1, Subtotal = 15000, Tanggal = day }))));

            // Two periods: the day of the entry and the day after it.
            var periode = Json(new { Count = 2, Periode1Start = day.Date, Periode1End = day.Date, Periode2Start = day.Date.AddDays(1), Periode2End = day.Date.AddDays(1) });
            var arus = Ask("get_multistandar_aruskas", "JenisKas", "", "data", periode);
            // The first period's amount for 610102 must add up to -15000, the two lines together
            // with the outflow sign.
            Assert.Equal(-15000, arus.Where(r => (string)r["KODEAKUN"] == "610102").Sum(r => (double)r["JUMLAH1"]));
        }

        [Fact]
        public void Fixed_asset_is_saved_and_a_closed_month_is_locked()
        {
            var saved = Ask("simpan_aset", "perintah", "Tambah", "data", Json(new[] { new
            {
                // Cost 1200000 over 12, at 100000 a month; 1200000 / 12 = 100000.
                IdKelompok = 1, AkunAset = "150101", AkunPenyusutan = "610103", AkunAkumulasi = "150102", noaset = "AT-TES-1", Nama = "KOMPUTER TES",
                TanggalBeli = DateTime.Today, TanggalHitung = DateTime.Today, HargaPerolehan = 1200000, NilaiResidu = 0, UmurEkonomis = 12, Metode = 0,
                PenyusutanPerBulan = 100000, AkumPenyusutan = 0, NilaiBuku = 1200000
            } }));
            Assert.Equal("success", Ok(saved));
            Assert.Contains(Ask("get_all_aset", "Kelompok", "Semua", "Cari", "KOMPUTER TES", "tglAwal", Today, "status", "false", "NameSorting", "NAMA", "sort", "Ascending"), a => a.ToString().Contains("AT-TES-1"));
            // The request that reads the starting period must answer with success.
            Assert.Equal("success", Ok(Ask("get_periodeawal")));

            // closing May 2025 with a month's depreciation locks the month; a second closing of it is refused
            var tutup = Json(new[] { new
            {
                KodeCabang = "PST", KodeTransaksi = "TB0001", KodeUser = "ADMIN", Otorisasi = "ADMIN", Periode = new DateTime(2025, 5, 1), TotalTutupBuku = 100000,
                Keterangan = "tutup buku tes", ItemPenyusutan = Item("610103", "150102", 100000), StatusPenyusutan = 1, StatusKunciTransaksi = 1
            } });
            // Any date inside May asks about that month: open before the closing and locked after
            // it.
            Assert.Equal("False", (string)Ask("cek_tutupbulan", "tglAwal", "2025-05-10")["Keterangan"]);
            Assert.Equal("success", Ok(Ask("simpan_tutupbuku", "data", tutup)));
            Assert.Equal("True", (string)Ask("cek_tutupbulan", "tglAwal", "2025-05-10")["Keterangan"]);
            // Posting the same closing a second time must be refused.
            Assert.Equal("error", Ok(Ask("simpan_tutupbuku", "data", tutup)));
        }

        [Fact]
        public void A_fully_depreciated_asset_keeps_its_residual_value()
        {
            var bought = DateTime.Today.AddYears(-2);
            Assert.Equal("success", Ok(Ask("simpan_aset", "perintah", "Tambah", "data", Json(new[] { new
            {
                // Cost 1200000 with a residual value of 200000, bought two years ago and given a
                // life of 1.
                IdKelompok = 1, AkunAset = "150101", AkunPenyusutan = "610103", AkunAkumulasi = "150102", noaset = "AT-TES-2", Nama = "MEJA TES",
                TanggalBeli = bought, TanggalHitung = bought, HargaPerolehan = 1200000, NilaiResidu = 200000, UmurEkonomis = 1, Metode = 0,
                PenyusutanPerBulan = 83333, AkumPenyusutan = 0, NilaiBuku = 1200000
            } }))));

            // a year's life, bought two years ago: depreciated down to its residual value
            var aset = Ask("get_all_aset", "Kelompok", "Semua", "Cari", "MEJA TES", "tglAwal", Today, "status", "false", "NameSorting", "NAMA", "sort", "Ascending").Single();
            // NoUrut11 comes back formatted, so only its digits are kept; they must read 1000000,
            // the 1200000 cost less the 200000 residual.
            Assert.Equal("1000000", new string(((string)aset["NoUrut11"]).Where(char.IsDigit).ToArray()));
        }

        [Fact]
        public void Item_export_has_the_attribute_row()
        {
            // The export must include a row with code ATRIBUTBARANG and unit PCS.
            Assert.Contains(Ask("get_barang_export"), b => (string)b["Kode"] == "ATRIBUTBARANG" && (string)b["xNamaSatuan"] == "PCS");
        }

        [Fact]
        public void Login_and_menus_of_the_administrator()
        {
            // A right password gives one row with "BENAR"; a wrong one gives no rows at all.
            Assert.Equal("BENAR", (string)Ask("loginMK2", "username", "ADMIN", "password", "admin").Single()["Hasil"]);
            Assert.Empty(Ask("loginMK2", "username", "ADMIN", "password", "salah"));
            Assert.NotEmpty(Ask("get_menuanak", "username", "ADMIN"));
            // the attendance login takes the name in any case, and so does its rights lookup
            Assert.Equal("Success", (string)Ask("login_absensi", "username", "admin", "password", "admin").Single()["status"]);
        }

        [Fact]
        public void System_names_answer_as_the_data_is_written()
        {
            // Setting T02 must read "01".
            Assert.Equal("01", (string)Ask("get_str_setting", "kode", "T02")["Keterangan"]);

            // the script's text (FbScript parses what it is given)
            Assert.Equal("success", Ok(Ask("execute_script", "data", "CREATE TABLE TES_SKRIP (ID INTEGER);\nINSERT INTO TES_SKRIP VALUES (42);\n")));
            Assert.Equal(42, (int)Ask("print_all", "data", "select id from tes_skrip").Single()["ID"]);
        }
        [Fact]
        public void The_daily_journal_is_rebuilt_from_the_journal()
        {
            var day = new DateTime(2025, 4, 5);
            Assert.Equal("success", Ok(Ask("simpan_jurnal", "data", Jurnal("CB-TES-1", day, "610102", 20000, 0, "110101", 0, 20000))));

            // The sum is DBNull while no daily rows exist for that date and account.
            Func<object> harian = () => Sql("select sum(jumlah) from detailjurnalharian where tanggal = ? and kodeakun = '110101'", day);
            // Clears the day's daily rows, so only a rebuild can bring the sum back.
            Sql("delete from detailjurnalharian where tanggal = ?", day);
            // The opening-cash request for the journal's date is what starts the rebuild.
            Assert.Equal("success", Ok(Ask("get_tsaldoawal_kas", "kode", "KS0001", "tglAwal", "2025-04-05")));
            // Polls up to 50 times at 200 ms (10 seconds) until rows appear.
            for (int i = 0; i < 50 && harian() is DBNull; i++) System.Threading.Thread.Sleep(200);
            // The rebuilt daily rows for 110101 must add up to the journal's 20000, compared as a
            // decimal.
            Assert.Equal(20000m, harian());
        }
        [Fact]
        public void Access_rights_saved_for_a_user_type_are_read_back_and_users_sync()
        {
            Assert.Equal("success", Ok(Ask("simpan_jenisuser_hakakses", "Nama", "KASIR TES")));
            // Last picks the most recent user type with this name, should earlier runs have left
            // others.
            var id = (string)Ask("get_jenisuser_hakakses").Last(j => (string)j["Nama"] == "KASIR TES")["ID"];
            // One rights row for the new type, built with Item(3, 1, 0, 0, 0).
            Assert.Equal("success", Ok(Ask("simpan_hakakses", "data", Json(new[] { new { idjenisuser = id, itemhakakses = Item(3, 1, 0, 0, 0) } }))));

            var hak = Ask("get_hakakses", "data", "MenuKasMasuk", "jenis", id).Single();
            // For MenuKasMasuk the type may view but not add.
            Assert.Equal(new[] { "1", "0" }, new[] { (string)hak["statuslihat"], (string)hak["statustambah"] });
            // The fourth space-separated word of Registered is sent as the sync data.
            var idCloud = gateway.Registered.Split(' ')[3];
            Assert.Equal("success", Ok(Ask("sync_datauser", "data", idCloud)));
        }
    }
}
