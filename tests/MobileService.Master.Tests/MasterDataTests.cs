/*
 * Runs master data requests end to end through the program's own handler. Gateway starts a
 * WebSocket server on a free loopback port, connects a client to it, and builds FrmMain on its own
 * STA thread. Ask then feeds each request straight into FrmMain's handler. Every reply the handler
 * sends over the client lands in the server's Device session and goes into a shared queue that Ask
 * reads. MasterDataTests share one Gateway through IClassFixture, seed rows with Gateway.Sql, and
 * stamp every code and name with the start time so that reruns against the same database do not
 * collide.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace MobileService.Master.Tests
{
    // The program's main window FrmMain, made and run on its own UI thread as Program does, gets each request as the
    // gateway sends it through its handler _ws_OnMessage (called, as by the socket, from another thread) with a live
    // WebSocket connection; the reply it sends is read at the other end. The database is bin/Ellevel.axt
    // (db/setup.sh), opened by the program's own DBConnection from the install folder bin/.
    public class Gateway : IDisposable
    {
        /// <summary>
        /// Its "/productService" endpoint receives what FrmMain sends back over the client socket.
        /// </summary>
        private readonly WebSocketServer server;
        /// <summary>
        /// Passed to the handler as the connection it answers on, so replies travel over a real
        /// socket to the server.
        /// </summary>
        private readonly WebSocket socket;
        /// <summary>
        /// Created on the UI thread; the tests reach it only through reflection and, for shutdown,
        /// through Invoke.
        /// </summary>
        private FrmMain form;
        /// <summary>
        /// Static because WebSocketSharp makes the Device instances itself and a session has no
        /// other way to reach the fixture; a BlockingCollection is FIFO by default, so replies are
        /// taken in the order they arrive.
        /// </summary>
        private static readonly BlockingCollection<string> replies = new BlockingCollection<string>();

        private class Device : WebSocketBehavior
        {
            /// <summary>
            /// Every text frame the server gets is queued unchanged, and Ask parses it.
            /// </summary>
            protected override void OnMessage(MessageEventArgs e) => replies.Add(e.Data);
        }

        public Gateway()
        {
            // Binding to port 0 makes the operating system pick a free port; the listener is
            // stopped again so the WebSocket server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new WebSocketServer(port);
            server.AddWebSocketService<Device>("/productService");
            server.Start();
            // Connect blocks until the handshake finishes, so the socket is open before the first
            // Ask.
            socket = new WebSocket($"ws://127.0.0.1:{port}/productService");
            socket.Connect();
            var ready = new ManualResetEventSlim();
            // Reading Handle creates the window handle on this thread, so form.Invoke later
            // marshals to it; ready is set only after that. Application.Run with no form keeps the
            // message loop alive until ExitThread.
            var ui = new Thread(() => { form = new FrmMain(); var handle = form.Handle; ready.Set(); Application.Run(); });
            // Windows Forms needs a single threaded apartment on the thread that owns its windows.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the loop is never ended.
            ui.IsBackground = true;
            ui.Start();
            ready.Wait();
        }

        // fields: name, value, name, value …; an object value is sent as its JSON text (as the app sends "data")
        public JToken Ask(string header, params object[] fields)
        {
            // Each field goes in as {"value": ...} and the header goes under "headerX". For
            // example, Ask("get_kodeotomatis", "data", "SUPPLIER") sends
            // {"headerX":{"value":"get_kodeotomatis"},"data":{"value":"SUPPLIER"}}.
            var request = new JObject { ["headerX"] = new JObject { ["value"] = header } };
            // Fields are read in name and value pairs; an odd count makes fields[i + 1] throw.
            // Strings are sent as they are, and anything else is sent as JSON text, so new { Id =
            // 0 } becomes the string {"Id":0}.
            for (int i = 0; i < fields.Length; i += 2)
                request[(string)fields[i]] = new JObject
                {
                    ["value"] = fields[i + 1] is string s ? s : JsonConvert.SerializeObject(fields[i + 1])
                };
            // Opcode is internal to WebSocketSharp, so it is fetched by name; 1 is the text frame
            // opcode of the WebSocket protocol.
            var text = Enum.ToObject(typeof(WebSocket).Assembly.GetType("WebSocketSharp.Opcode"), 1);
            // MessageEventArgs has only a non-public constructor. It is built from the opcode and
            // the UTF-8 bytes of the compact JSON, as if the frame had just arrived.
            var message = Activator.CreateInstance(typeof(MessageEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { text, Encoding.UTF8.GetBytes(request.ToString(Formatting.None)) }, null);
            // The handler runs on the calling test thread, not on the UI thread, just as a socket
            // library raises messages from its own thread. The client socket is passed both as the
            // sender and as the third argument.
            typeof(FrmMain).GetMethod("_ws_OnMessage", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new[] { socket, message, socket });
            // Waits up to 30 seconds for a reply; a timeout fails the test and names the header.
            Assert.True(replies.TryTake(out var line, TimeSpan.FromSeconds(30)), "no reply to " + header);
            var reply = JObject.Parse(line);
            // The echoed header ties the reply to this request, so a reply to another request is
            // caught here.
            Assert.Equal(header, (string)reply["HeaderX"]);
            // Data is itself a JSON string, so it is parsed a second time. It may hold an array of
            // rows or an object with Status and Keterangan.
            return JToken.Parse((string)reply["Data"]);
        }

        // data the tests put straight into the program's database
        public static object Sql(string sql, params object[] args)
        {
            // The database file sits in the test run's base directory, the program's install
            // folder.
            var db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ellevel.axt");
            // Each call opens its own connection and closes it on return, separate from the
            // connection the program holds.
            using (var con = new FbConnection($"Server=localhost;User=SYSDBA;Password=masterkey;Database={db};Charset=UTF8"))
            using (var cmd = new FbCommand(sql, con))
            {
                con.Open();
                // Parameters are positional and fill the "?" placeholders in the order given.
                foreach (var a in args) cmd.Parameters.Add(new FbParameter { Value = a });
                // The same method runs plain statements and single value queries; callers of the
                // insert and update forms ignore the result.
                return cmd.ExecuteScalar();
            }
        }

        // item strings: fields of 50 characters, rows one after another (db/210, db/245)
        public static string Item(params object[] fields) => string.Concat(fields.Select(f => Convert.ToString(f).PadRight(50)));

        public void Dispose()
        {
            // ExitThread has to run on the UI thread to end that thread's message loop, so it goes
            // through the form's Invoke before the sockets close.
            form.Invoke(new Action(Application.ExitThread));
            socket.Close();
            server.Stop();
        }
    }

    /// <summary>
    /// xUnit creates one Gateway for all facts in this class and disposes it after the last one.
    /// </summary>
    public class MasterDataTests : IClassFixture<Gateway>
    {
        // item strings: fields of 50 characters, row after row (db/460_master_procedures.sql)
        private static string Item(params object[] fields) => string.Concat(fields.Select(f => Convert.ToString(f).PadRight(50)));

        /// <summary>
        /// Set once per run; the shortened forms cut leading digits, so a stamp of 093512 gives
        /// "3512" with Substring(2).
        /// </summary>
        private static readonly string Stamp = DateTime.Now.ToString("HHmmss");
        private readonly Gateway gw;

        public MasterDataTests(Gateway gw) { this.gw = gw; }

        /// <summary>
        /// When Status is anything but "success", the test fails with the handler's Keterangan as
        /// its message.
        /// </summary>
        private void Ok(JToken pesan) => Assert.True((string)pesan["Status"] == "success", (string)pesan["Keterangan"]);

        /// <summary>
        /// Keterangan of get_kodeotomatis holds the next code for the table; the supplier test
        /// expects the number after its first two characters to rise by one after a save.
        /// </summary>
        private string NextCode(string table)
        {
            var pesan = gw.Ask("get_kodeotomatis", "data", table);
            Ok(pesan);
            return (string)pesan["Keterangan"];
        }

        /// <summary>
        /// Takes (string, string, string, double, ...) arguments, so C# picks this overload for
        /// item payloads for save_barangjasa. Calls such as Item(2, 12, ...) or Item(kode, 1, 4,
        /// "", "") fall to the params overload above and give padded item strings.
        /// </summary>
        private static object Item(string kode, string nama, string barcode, double jumlahAwal, string itemSatuan = "", double jumlah = 0) => new
        {
            KodeUser = "ADMIN", TglTransaksi = DateTime.Now, Kode = kode, KodeSupplier = "000000", IdJenis = 1, IdSatuan = 1,
            Nama = nama, HargaBeli1 = 1000, HargaJual1 = 1500, Barcode = barcode, StatusBarang = 1, StatusJual = 1,
            StatusAktif = 1, Expired = DateTime.Today.AddYears(1), JumlahAwal = jumlahAwal, ItemSatuan = itemSatuan, Jumlah = jumlah,
        };

        [Fact]
        public void Account_saved_is_found_in_the_account_search()
        {
            // For a stamp of 093512 the code is "113512", under parent account 110000.
            var akun = new { Kode = "11" + Stamp.Substring(2), Nama = "KAS UJI " + Stamp, LevelAkun = "3", KodeAkunInduk = "110000",
                             SaldoNormal = "1", Klasifikasi = "1", SaldoAwal = 0 };
            Ok(gw.Ask("simpan_akun", "data", akun, "perintah", "Tambah"));

            var found = gw.Ask("get_cari_akun", "Nama", akun.Nama, "Kategori", "", "JenisKas", "true", "DebetOrKredit", "1", "TampilkanSemua", "false");
            // Single also checks that exactly one account carries the stamped name.
            Assert.Equal(akun.Kode, (string)found.Single()["KodeAkun"]);
        }

        [Fact]
        public void Warehouse_saved_is_listed_and_a_second_one_with_its_name_is_refused()
        {
            // "G" plus the last five stamp digits, e.g. "G93512".
            var gudang = new { Kode = "G" + Stamp.Substring(1), Nama = "GUDANG UJI " + Stamp, Alamat = "", Keterangan = "", StatusAktif = "1" };
            Ok(gw.Ask("simpan_gudang", "data", gudang, "perintah", "Tambah"));
            var list = gw.Ask("get_cari_gudang", "CariNamaOrKode", gudang.Nama, "StatusNonAktif", "false", "NameSorting", "Kode", "sort", "ASC");
            Assert.Contains(list, g => (string)g["Kode"] == gudang.Kode);

            // Same name under a different code; the handler has to refuse it with "sudah
            // terdaftar" in Keterangan.
            var twin = gw.Ask("simpan_gudang", "data", new { Kode = "GX" + Stamp.Substring(2), gudang.Nama, Alamat = "", Keterangan = "", StatusAktif = "1" }, "perintah", "Tambah");
            Assert.Equal("error", (string)twin["Status"]);
            Assert.Contains("sudah terdaftar", (string)twin["Keterangan"]);
        }

        [Fact]
        public void Supplier_takes_the_generated_code_with_its_opening_payable_and_the_generator_moves_on()
        {
            var kode = NextCode("SUPPLIER");
            // The supplier save takes an array of rows, here holding one.
            var row = new[] { new { kode, KodeCabang = "PST", KodeUser = "ADMIN", Kota = "BANDUNG", Nama = "SUPPLIER UJI " + Stamp,
                Alamat = "JL UJI", KodePos = "", Telp = "", NoRek = "", Bank = "", NPWP = "", PKP = "", tglpkp = DateTime.Today,
                SaldoHutang = 250000, LeadTime = 3, foto = "", Keterangan = "", Status = 1, StatusUbah = 0 } };
            Ok(gw.Ask("simpan_supplier", "data", row, "perintah", "Tambah"));

            // The opening payable comes back as text in Keterangan.
            Assert.Equal("250000", (string)gw.Ask("get_saldoawalhutang_supplier", "kode", kode)["Keterangan"]);
            Assert.Equal("BANDUNG", (string)gw.Ask("get_loaddataubah_supplier", "data", kode).Single()["NAMAKOTA"]);
            // For example, if the generated code has 41 after its first two characters, the next
            // one must have 42.
            Assert.Equal(int.Parse(kode.Substring(2)) + 1, int.Parse(NextCode("SUPPLIER").Substring(2)));
        }

        [Fact]
        public void Employee_and_user_saved_are_read_back_as_the_user_to_change()
        {
            // The user is saved with the employee's Kode, which links the two records.
            var kode = "PGU" + Stamp;
            Ok(gw.Ask("save_pegawai", "data", new { Kode = kode, Nama = "PEGAWAI UJI " + Stamp, TglLahir = DateTime.Today, Kota = "BOGOR",
                TglMasuk = DateTime.Today, TglKeluar = DateTime.Today.AddYears(5), StatusAktif = "1", ItemGaji = "" }, "perintah", "Tambah"));
            var user = "U" + Stamp;
            Ok(gw.Ask("save_user", "data", new { Kode = kode, KodeUser = user, Pass = CymeNo.Helper.EncryptorHelper.Encrypt("x", true), KodeCabang = "PST", KodeGudang = "G00001",
                KodeKas = "KS0001", IdJenisUser = "1", StatusGudang = "0", StatusKas = "0", Status = "1", StatusGantiTanggal = "0",
                StatusIzinkanHapusItem = "0", AksesDashBoard = "1", StatusAturStok = "1", StatusPerbaikanBarang = "0" }, "perintah", "Tambah"));

            // Non-empty means the new user was found by name.
            Assert.NotEmpty(gw.Ask("get_loaddataubah_user", "username", user));

            // Job 9012 and the city are written directly so the employee passes the Kota filter
            // below; "update or insert ... matching" lets the statement run again on later runs.
            Gateway.Sql("update or insert into jabatan (id, nama) values (9012, 'JABATAN UJI') matching (id)");
            Gateway.Sql("update pegawai set idjabatan = 9012, kota_ = 'BOGOR' where kode = ?", kode);
            Assert.Contains(gw.Ask("get_pegawai_all", "CariNamaOrKode", kode, "Alamat", "", "Kota", "BOGOR", "StatusNonAktif", "false", "NameSorting", "KODE", "sort", "ASC"),
                p => (string)p["Kode"] == kode);
        }

        [Fact]
        public void An_active_user_is_read_back_as_active_to_change()
        {
            // ADMIN comes from the seed; StatusAktif must come back as a JSON boolean true.
            Assert.True((bool)gw.Ask("get_loaddataubah_user", "username", "ADMIN").Single()["StatusAktif"]);
        }

        [Fact]
        public void Item_with_a_second_unit_opens_as_saved_its_card_holds_the_opening_and_a_transfer_and_it_cannot_be_deleted()
        {
            var kode = NextCode("BARANG");
            // Opening quantity 0, a second unit given by the padded string, and jumlah 10; the
            // item card is expected to show 10.
            Ok(gw.Ask("save_barangjasa", "data", Item(kode, "BARANG UJI " + Stamp, "U" + Stamp, 0, Item(2, 12, 10000, 15000, 0, 0), jumlah: 10)));

            var card = gw.Ask("get_loaddataubah_barang", "kode", kode, "Harga", "0").Single();
            Assert.Equal("PCS", (string)card["NamaSatuan"]);
            Assert.Equal(10, (double)card["Jumlah"]);

            // A new warehouse that receives the transfer, made in this test so its code is unique
            // to the run.
            var tujuan = "GM" + Stamp.Substring(2);
            Ok(gw.Ask("simpan_gudang", "data", new { Kode = tujuan, Nama = "GUDANG TUJUAN " + Stamp, Alamat = "", Keterangan = "", StatusAktif = "1" }, "perintah", "Tambah"));
            // The item string moves 4 of the item out of G00001.
            var mutasi = new[] { new { KodeCabang = "PST", KodeGudang1 = "G00001", KodeGudang2 = tujuan, KodeUser = "ADMIN",
                NoBukti = "MG" + Stamp, Tanggal = DateTime.Now, Keterangan = "", ItemStok = Item(kode, 1, 4, "", ""), Itemminimal = "" } };
            Ok(gw.Ask("simpan_mutasistok", "data", mutasi));
            var today = DateTime.Today.ToString("yyyy-MM-dd");
            // Single proves that exactly one transfer carries this run's document number.
            Assert.Equal("MG" + Stamp, (string)gw.Ask("get_data_mutasistok", "Cari", "MG" + Stamp, "tglAwal", today, "tglAkhir", today, "KasAsal", "Semua",
                "KasTujuan", "Semua", "NameSorting", "GUDANG TUJUAN", "sort", "Ascending").Single()["NOBUKTI"]);
            var kartu = gw.Ask("get_cari_kartustok", "KodeBarang", kode, "KodeCabang", "PST", "Nama", "GUDANG UTAMA", "tglAwal", today, "tglAkhir", today, "penjualanDecimal", "0");
            // Running balance of the card: 0 before, 10 after the opening quantity, then 10 − 4 =
            // 6 after the transfer.
            Assert.Equal(new[] { 0d, 10, 6 }, kartu.Select(r => (double)r["SaldoBarang"]));

            // An item with stock card rows is expected to be refused with Status "error".
            var hapus = gw.Ask("delete_barangjasa", "data", new { Kode = kode });
            Assert.Equal("error", (string)hapus["Status"]);
        }

        [Fact]
        public void Units_found_by_the_items_barcode_give_its_stock_in_each_unit()
        {
            string kode = "SB" + Stamp, barcode = "BC" + Stamp;
            // Unit 9021 is worth 12 base units, set in detailsatuan below; the item has 24 in
            // stock.
            Gateway.Sql("update or insert into satuanbarang (id, nama, status) values (9021, 'BOX TES', 1) matching (id)");
            Gateway.Sql("insert into barang (kode, nama, barcode, idsatuan, jumlah, hargabeli1, hargajual1, statusbarang, statushargajual, statusaktif) values (?, ?, ?, 1, 24, 1000, 1500, 1, 1, 1)", kode, "BARANG BARCODE " + Stamp, barcode);
            Gateway.Sql("insert into detailbarcode (kodebarang, idsatuan, barcode) values (?, 1, ?)", kode, barcode);
            // iif gives the base unit 1 a value of 1 and unit 9021 a value of 12.
            Gateway.Sql("insert into detailsatuan (kodebarang, idsatuan, nilai) select ?, id, iif(id = 1, 1, 12) from satuanbarang where id in (1, 9021)", kode);
            Gateway.Sql("insert into detailhargasatuan (kodebarang, idsatuan, hargajual) select ?, id, 1500 from satuanbarang where id in (1, 9021)", kode);

            // The barcode resolves to the item through detailbarcode.
            var units = gw.Ask("get_carisatuan_barang", "kode", barcode, "ID", "11", "Cari", "", "Pelanggan", "000000", "jenis", "");
            // 24 in stock divided by 12 per box gives 2.
            Assert.Equal("2", (string)units.Single(u => (int)u["Id"] == 9021)["Jumlah"]);
        }

        [Fact]
        public void Item_attribute_saved_is_listed_for_its_kind_of_item()
        {
            var nama = "DUS" + Stamp;
            // Id 0 with Tambah adds a new unit row.
            Ok(gw.Ask("save_atribut_barang", "data", new { Id = 0, Nama = nama, Status = "1" }, "NamaTabel", "SATUANBARANG", "perintah", "Tambah"));

            var list = gw.Ask("get_atribut_barang", "NamaTabel", "SATUANBARANG", "Tipe", "", "baseStatusJBarang", "Barang", "Nama", nama, "defaultdisplay", "");
            Assert.Contains(list, a => (string)a["Nama"] == nama);
        }

        [Fact]
        public void Unit_renamed_is_listed_under_its_new_name()
        {
            JToken Units(string nama) => gw.Ask("get_atribut_barang", "NamaTabel", "SATUANBARANG", "Tipe", "", "baseStatusJBarang", "Barang", "Nama", nama, "defaultdisplay", "");
            var nama = "BOX" + Stamp;
            Ok(gw.Ask("save_atribut_barang", "data", new { Id = 0, Nama = nama, Status = "1" }, "NamaTabel", "SATUANBARANG", "perintah", "Tambah"));
            // The new row's Id is read from the listing, because the save reply does not return it
            // here.
            var id = (int)Units(nama).Single(a => (string)a["Nama"] == nama)["Id"];

            // Ubah with that Id renames the unit; the listing under the new name must show the
            // same Id.
            Ok(gw.Ask("save_atribut_barang", "data", new { Id = id, Nama = "KARTON" + Stamp, Status = "1" }, "NamaTabel", "SATUANBARANG", "perintah", "Ubah"));
            Assert.Contains(Units("KARTON" + Stamp), a => (int)a["Id"] == id);
        }

        [Fact]
        public void Salesman_and_customer_saved_are_read_back()
        {
            // The generated salesman code is used again as the customer's KodeSales.
            var sales = NextCode("SALES");
            Ok(gw.Ask("simpan_sales", "data", new { Kode = sales, Kota_ = "BOGOR", Nama = "SALES UJI " + Stamp, TglLahir = DateTime.Today,
                JenisKelamin = "L", TglMasuk = DateTime.Today, TglKeluar = DateTime.Today.AddYears(1), StatusAktif = 1 }, "perintah", "Tambah"));
            Assert.Equal("BOGOR", (string)gw.Ask("get_loaddataubah_sales", "data", sales).Single()["NamaKota"]);

            var kode = NextCode("PELANGGAN");
            Ok(gw.Ask("simpan_pelanggan", "data", new { Kode = kode, KodeCabang = "PST", KodeSales = sales, KodeUser = "ADMIN", Kota_ = "DEPOK",
                IdJenisPelanggan = 11, Nama = "PELANGGAN UJI " + Stamp, Alamat = "JL UJI", TglPKP = DateTime.Today, SaldoPiutang = 50000,
                TglTerbit = DateTime.Today, TglExpired = DateTime.Today.AddYears(1), StatusAktif = 1 }, "perintah", "Tambah"));
            Assert.Contains(gw.Ask("get_cari_pelanggan", "Nama", "PELANGGAN UJI " + Stamp, "Alamat", ""), p => (string)p["Kode"] == kode);
        }

        [Fact]
        public void Searches_matching_a_code_or_a_name_find_the_row_by_its_longest_name()
        {
            // '%name%' is two longer than the name: a name column of 100 (items 200) is searched for up to 98 (198)
            string Long(string head, int length) => (head + Stamp + " ").PadRight(length, 'N');
            // For a stamp of 093512, Long("PRODUSEN ", 98) is "PRODUSEN 093512 " padded with N up
            // to 98 characters.
            var produsen = new { Kode = NextCode("PRODUSEN"), KodeCabang = "PST", KodeUser = "ADMIN", Nama = Long("PRODUSEN ", 98), Alamat = "", Status = 1 };
            Ok(gw.Ask("simpan_produsen", "data", produsen, "perintah", "Tambah"));
            Assert.Equal(produsen.Kode, (string)gw.Ask("get_cari_produsen", "Nama", produsen.Nama, "Alamat", "").Single()["Kode"]);

            // The supplier payload uses a lowercase kode, as in the supplier test above, and is
            // sent as an array.
            var supplier = new { kode = NextCode("SUPPLIER"), KodeCabang = "PST", KodeUser = "ADMIN", Kota = "", Nama = Long("SUPPLIER ", 98),
                Alamat = "", KodePos = "", Telp = "", NoRek = "", Bank = "", NPWP = "", PKP = "", tglpkp = DateTime.Today, SaldoHutang = 0,
                LeadTime = 0, foto = "", Keterangan = "", Status = 1, StatusUbah = 0 };
            Ok(gw.Ask("simpan_supplier", "data", new[] { supplier }, "perintah", "Tambah"));
            Assert.Equal(supplier.kode, (string)gw.Ask("get_cari_supplier", "Nama", supplier.Nama, "Alamat", "").Single()["Kode"]);

            var sales = new { Kode = NextCode("SALES"), Kota_ = "", Nama = Long("SALES ", 98), StatusAktif = 1 };
            Ok(gw.Ask("simpan_sales", "data", sales, "perintah", "Tambah"));
            Assert.Equal(sales.Kode, (string)gw.Ask("get_all_sales", "CariNamaOrKode", sales.Nama, "Alamat", "", "Kota", "", "StatusNonAktif", "false",
                "NameSorting", "KODE", "sort", "ASC").Single()["Kode"]);

            var pelanggan = new { Kode = NextCode("PELANGGAN"), KodeCabang = "PST", KodeUser = "ADMIN", Kota_ = "", IdJenisPelanggan = 11,
                Nama = Long("PELANGGAN ", 98), Alamat = "", StatusAktif = 1 };
            Ok(gw.Ask("simpan_pelanggan", "data", pelanggan, "perintah", "Tambah"));
            Assert.Equal(pelanggan.Kode, (string)gw.Ask("get_cari_pelanggan", "Nama", pelanggan.Nama, "Alamat", "").Single()["Kode"]);
            // A second customer search path, matched on the same full length name.
            Assert.Equal(pelanggan.Kode, (string)gw.Ask("get_alldata_pelanggan", "Cari", pelanggan.Nama, "status", "1", "NameSorting", "KODE").Single()["Kode"]);

            // Items get 198 characters, two short of their 200 character name column.
            string barang = NextCode("BARANG"), nama = Long("BARANG ", 198);
            Ok(gw.Ask("save_barangjasa", "data", Item(barang, nama, "", 1)));
            Assert.Equal(barang, (string)gw.Ask("get_saldoawal_barang", "enumPencarian", "Tipe", "Kategori", "SEMUA", "Gudang", "SEMUA", "Cari", nama,
                "TextUrut", "KODE", "pencarianSort", "ASC", "StatusNonAktif", "false").Single()["Kode"]);
        }

        [Fact]
        public void Item_that_allows_a_discount_change_but_no_open_price_says_so()
        {
            var kode = "UD" + Stamp;
            // The item forbids an open price (0) and allows a discount change (1); the reply must
            // say "True".
            Gateway.Sql("update or insert into barang (kode, nama, idsatuan, statusbarang, statusaktif, statusopenprice, statusubahdiskon) values (?, ?, 1, 1, 1, 0, 1) matching (kode)", kode, "UBAH DISKON " + Stamp);

            var ubahDiskon = gw.Ask("get_statusubahdiskon_barang", "kode", kode);
            Ok(ubahDiskon);
            Assert.Equal("True", (string)ubahDiskon["Keterangan"]);
        }

        [Fact]
        public void Menu_list_of_one_warehouse_keeps_to_the_chosen_category()
        {
            string makanan = "MAKANAN " + Stamp, minuman = "MINUMAN " + Stamp;
            // Fixed ids are renamed each run, so older items that share the category are left out
            // by the EndsWith(Stamp) filter below.
            Gateway.Sql("update or insert into jenisbarang (id, nama, status) values (9201, ?, 3) matching (id)", makanan);
            Gateway.Sql("update or insert into jenisbarang (id, nama, status) values (9202, ?, 3) matching (id)", minuman);
            // Both items have status 3, like their categories, so both are menu items in different
            // categories.
            Gateway.Sql("update or insert into barang (kode, nama, idjenis, idsatuan, statusbarang, statusaktif) values (?, ?, 9201, 1, 3, 1) matching (kode)", "MK" + Stamp, "MENU NASI " + Stamp);
            Gateway.Sql("update or insert into barang (kode, nama, idjenis, idsatuan, statusbarang, statusaktif) values (?, ?, 9202, 1, 3, 1) matching (kode)", "MN" + Stamp, "MENU TEH " + Stamp);

            var menu = gw.Ask("get_by_barangjasa_dt", "enumPencarian", "Jenis", "Kategori", "SEMUA", "SubKategori", "SEMUA", "Gudang", "GUDANG UTAMA",
                "Kategori2", makanan, "Cari", Stamp, "StatusNonAktif", "false", "data", "true", "ViewData", "100", "KeteranganMultiSatuan", "Tidak",
                "DefaultKodeGudang", "G00001", "defaultBarangTampilkanDataBarangMultiSatuan", "0");
            // Among this run's rows, only the item in the chosen category may appear.
            Assert.Equal(new[] { "MK" + Stamp }, menu.Select(b => (string)b["Kode"]).Where(k => k.EndsWith(Stamp)));
        }

        [Fact]
        public void Price_adjustment_sets_the_items_selling_price()
        {
            var kode = NextCode("BARANG");
            Ok(gw.Ask("save_barangjasa", "data", Item(kode, "BARANG HARGA " + Stamp, "", 0)));
            // StsHarga "1" with IDHarga "0" targets the base selling price, which must read back
            // as 2000.
            var harga = new[] { new { StsHarga = "1", NilaiAkhir = 2000, Kode = kode, IDSatuan = 1, IDHarga = "0" } };
            Ok(gw.Ask("simpan_hargajual_penyesuaianharga", "data", harga, "IDJenisPelanggan", "11"));

            Assert.Equal(2000, (double)gw.Ask("get_loaddataubah_barang", "kode", kode, "Harga", "0").Single()["HargaJual1"]);
        }

        [Fact]
        public void Price_adjustment_of_zero_percent_keeps_the_selling_price()
        {
            var kode = "PH" + Stamp;
            // Buy price 1000 and sell price 1500, both on the item and on its base unit row.
            Gateway.Sql("update or insert into barang (kode, nama, idsatuan, hargabeli1, hargajual1, statusbarang, statushargajual, statusaktif) values (?, ?, 1, 1000, 1500, 1, 1, 1) matching (kode)", kode, "HARGA NOL " + Stamp);
            Gateway.Sql("update or insert into detailhargasatuan (kodebarang, idsatuan, hargabeli, hargajual) values (?, 1, 1000, 1500) matching (kodebarang, idsatuan)", kode);

            var harga = gw.Ask("get_hargajual_penyesuaianharga", "Tipe", "Persen", "Penyesuaian", "0", "jenis", "Semua", "Kategori", "Semua", "SubKategori", "Semua", "baseStatusJBarang", "Barang")
                .Single(h => (string)h["Kode"] == kode);
            // 0 percent of 1500 adds nothing, so NilaiAkhir stays 1500.
            Assert.Equal(1500, (double)harga["NilaiAkhir"]);
        }

        [Fact]
        public void Price_adjustment_of_the_default_customer_type_price_sets_the_items_selling_price()
        {
            var kode = "PP" + Stamp;
            // statushargajual 2 with a customer type price row 990301 for type 11; the save names
            // that row in IDHarga.
            Gateway.Sql("update or insert into barang (kode, nama, idsatuan, hargabeli1, hargajual1, statusbarang, statushargajual, statusaktif) values (?, ?, 1, 1000, 1500, 1, 2, 1) matching (kode)", kode, "HARGA JENIS " + Stamp);
            Gateway.Sql("update or insert into detailhargapelanggan (id, kodebarang, idjenispelanggan, hargajual) values (990301, ?, 11, 1500) matching (id)", kode);
            var harga = new[] { new { StsHarga = "2", NilaiAkhir = 2000, Kode = kode, IDSatuan = 1, IDHarga = "990301" } };
            Ok(gw.Ask("simpan_hargajual_penyesuaianharga", "data", harga, "IDJenisPelanggan", "11"));

            Assert.Equal(2000, (double)gw.Ask("get_loaddataubah_barang", "kode", kode, "Harga", "0").Single()["HargaJual1"]);
        }

        [Fact]
        public void Price_adjustment_detail_leaves_the_number_another_save_has_taken()
        {
            Ok(gw.Ask("simpan_master_penyesuaianharga", "ID", "11", "kode", "ADMIN", "tglAwal", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Tipe", "1",
                "jenis", "1", "data", "10", "Keterangan", "UJI " + Stamp));
            // Taking a value with gen_id(..., 1) stands for another save using the next number.
            var taken = Convert.ToInt64(Gateway.Sql("select gen_id(gen_penyesuaianharga_id, 1) from rdb$database"));
            Ok(gw.Ask("simpan_detail_penyesuaianharga", "data", new[] { new { Kode = "PD" + Stamp, IDSatuan = 1, Penyesuaian = 1, NilaiAwal = 1000,
                NilaiAkhir = 1100, Keterangan = "" } }));
            // gen_id(..., 0) reads the generator without moving it, so equality shows the detail
            // save drew no new number.
            Assert.Equal(taken, Convert.ToInt64(Gateway.Sql("select gen_id(gen_penyesuaianharga_id, 0) from rdb$database")));
        }

        [Fact]
        public void Stock_conversion_saved_is_read_back_with_both_sides()
        {
            var a = NextCode("BARANG");
            // Item a starts with 5 in stock and item b with 0; a conversion in one warehouse turns
            // a into b.
            Ok(gw.Ask("save_barangjasa", "data", Item(a, "BAHAN UJI " + Stamp, "", 5)));
            var b = NextCode("BARANG");
            Ok(gw.Ask("save_barangjasa", "data", Item(b, "HASIL UJI " + Stamp, "", 0)));
            var nobukti = "KV" + Stamp;
            var konversi = new[] { new { KodeCabang = "PST", KodeGudang1 = "G00001", KodeGudang2 = "G00001", KodeUser = "ADMIN", NoBukti = nobukti,
                Tanggal = DateTime.Now, Keterangan = "", ItemA = Item(a, 1, 2, 1000), ItemB = Item(b, 1, 1, 2000), ItemMinimal = "",
                ItemMutasi = "", ItemMinimal2 = "" } };
            Ok(gw.Ask("simpan_konversistok", "data", konversi));

            var rows = gw.Ask("get_dt_konversistok", "data", nobukti);
            // Sorted as numbers, the two sides come back with Posisi -1 and 1.
            Assert.Equal(new[] { "-1", "1" }, rows.Select(r => (string)r["Posisi"]).OrderBy(int.Parse));
        }

        [Fact]
        public void Item_priced_by_unit_is_in_the_stock_cards_item_list_and_among_the_buy_prices_changed_today()
        {
            var kode = NextCode("BARANG");
            var nama = "BARANG KARTU " + Stamp;
            // Priced by unit: StatusHargaJual 1 with a padded ItemHarga string and no second unit.
            Ok(gw.Ask("save_barangjasa", "data", new { KodeUser = "ADMIN", TglTransaksi = DateTime.Now, Kode = kode, KodeSupplier = "000000", IdJenis = 1,
                IdSatuan = 1, Nama = nama, HargaBeli1 = 1000, HargaJual1 = 1500, Barcode = "", StatusBarang = 1, StatusJual = 1, StatusAktif = 1,
                Expired = DateTime.Today.AddYears(1), StatusHargaJual = 1, ItemHarga = Item(0, 1, 0, 0, 1000, 1500, 0), ItemSatuan = "" }));

            Assert.Equal(kode, (string)gw.Ask("get_databarang_kartustok", "Nama", nama).Single()["Kode"]);
            var today = DateTime.Today.ToString("yyyy-MM-dd");
            // The save counts as a buy price change made today.
            Assert.Contains(gw.Ask("get_dthargabeli_barang", "Kategori", "Semua", "SubKategori", "Semua", "status", "true", "tglAwal", today,
                "tglAkhir", today, "StatusNonAktif", "false", "baseStatusJBarang", "Barang"), b => (string)b["Kode"] == kode);
        }

        [Fact]
        public void Stock_card_of_all_items_filtered_by_a_supplier_named_in_mixed_case_lists_its_item()
        {
            string kode = "KS" + Stamp, supplier = "Toko Kartu " + Stamp;
            // The mixed case name is used as the supplier filter exactly as stored.
            Gateway.Sql("insert into supplier (kode, nama) values (?, ?)", kode, supplier);
            Gateway.Sql("insert into barang (kode, nama, idsatuan, kodesupplier, statusbarang, statushargajual, statusaktif) values (?, ?, 1, ?, 1, 1, 1)", kode, "BARANG SUPPLIER " + Stamp, kode);

            var today = DateTime.Today.ToString("yyyy-MM-dd");
            var kartu = gw.Ask("get_semuabarang_kartustok", "KodeBarang", "BARANG SUPPLIER " + Stamp, "jenis", "Semua", "Tipetransaksi", "", "Nama", "Semua",
                "TextUrut", "NAMA", "sort", "Ascending", "tglAwal", today, "tglAkhir", today, "Supplier", supplier);
            Assert.Equal(kode, (string)kartu.Single()["Kode"]);
        }

        [Fact]
        public void Package_details_under_the_fifo_cost_setting_list_the_ingredient_at_its_last_buy_price()
        {
            string paket = "PK" + Stamp, bahan = "HP" + Stamp;
            // The ingredient's hargabeli2 is 1200 and its hargabeli1 is 1000. Only the package's
            // detail row is written for PK.
            Gateway.Sql("insert into barang (kode, nama, idsatuan, hargabeli1, hargabeli2, statusbarang, statusaktif) values (?, ?, 1, 1000, 1200, 1, 1)", bahan, "BAHAN PAKET " + Stamp);
            Gateway.Sql("insert into detailsatuan (kodebarang, idsatuan, nilai) values (?, 1, 1)", bahan);
            Gateway.Sql("insert into detailbahan (kodebarang, kodebahan, idsatuan, jumlah) values (?, ?, 1, 2)", paket, bahan);

            var detail = gw.Ask("get_detailpaket_barang", "kode", paket, "defaultBarangTampilHargaPokok", "2").Single();
            Assert.Equal(bahan, (string)detail["Kode"]);
            // With defaultBarangTampilHargaPokok "2", the detail must show 1200, the hargabeli2
            // value.
            Assert.Equal(1200, (double)detail["HargaBeli"]);
        }

        [Fact]
        public void Salary_saved_is_listed_when_no_order_or_the_name_order_is_chosen()
        {
            var jabatan = "JABATAN UJI " + Stamp;
            // The job is saved by name only; its ID is looked up through get_jabatan.
            Ok(gw.Ask("simpan_jabatan", "Nama", jabatan));
            var kode = "PGG" + Stamp;
            Ok(gw.Ask("save_pegawai", "data", new { Kode = kode, Nama = "PEGAWAI GAJI " + Stamp, TglLahir = DateTime.Today, Kota = "BOGOR",
                IDJabatan = (string)gw.Ask("get_jabatan").Single(j => (string)j["Nama"] == jabatan)["ID"], TglMasuk = DateTime.Today,
                TglKeluar = DateTime.Today.AddYears(5), StatusAktif = "1", ItemGaji = "" }, "perintah", "Tambah"));
            // A salary of 100000 with no income, cuts or cash advance, so TotalGaji must be
            // 100000.
            Ok(gw.Ask("simpan_gaji", "data", new { KodeCabang = "PST", KodePegawai = kode, KodeUser = "ADMIN", NoBukti = "GJ" + Stamp,
                BulanGaji = DateTime.Today, Tanggal = DateTime.Now, GajiKotor = 100000, Penghasilan = 0, Potongan = 0, JumlahKasbon = 0,
                Keterangan = "", Status = 1, ItemGaji = "" }, "paramStr1", "", "paramStr2", "", "paramStr3", "", "Posisi", "", "paramStr4", "", "paramStr5", ""));

            var today = DateTime.Today.ToString("yyyy-MM-dd");
            var list = gw.Ask("get_gaji_all", "NamaPegawai", "PEGAWAI GAJI " + Stamp, "tglAwal", today, "tglAkhir", today, "status", "SEMUA",
                "UrutBerdasarkan", "", "enumPencarian", "Ascending");
            Assert.Equal(100000, (double)list.Single()["TotalGaji"]);
            // Choosing the name order must still return the one row.
            Assert.Single(gw.Ask("get_gaji_all", "NamaPegawai", "PEGAWAI GAJI " + Stamp, "tglAwal", today, "tglAkhir", today, "status", "SEMUA",
                "UrutBerdasarkan", "NAMA BARANG/JASA", "enumPencarian", "Ascending"));

            // deleting the unpaid salary answers success (0: it was not paid)
            var hapus = gw.Ask("hapus_gaji", "data", (string)list.Single()["Nomor"]);
            // The Nomor used for the delete is the one read from the listing above.
            Ok(hapus);
            Assert.Equal("0", (string)hapus["Keterangan"]);
        }
    }
}
