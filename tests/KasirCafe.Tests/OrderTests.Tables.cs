/*
 * Drives MainForm's table, order-list, menu and receipt paths through Ui: helpers put an item on
 * the order with Menu, choose a new table with PilihMejaBaru, then save it with Tunda, settle it
 * with BayarNanti or pay it exactly with Lunas, each returning the highest order or sale number
 * holding that item. Tests assert on the database through Ui.Scalar, or on the text appended to a
 * spool file after a length recorded beforehand. SETTING rows such as S24 and S67 and the receipt
 * type are changed for one test and restored in finally blocks. Item, table and group names carry
 * clock-tick suffixes to keep reruns apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KasirCafe.FormHelper;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.ucMenu;
using Xunit;

namespace KasirCafe.Tests
{
    /// <summary>
    /// Tables (move, guests, rename), the order list's finish/reprint/summary, the menu's categories and
    /// search, and kitchen slips by printer group.
    /// </summary>
    public partial class OrderTests
    {
        /// <summary>
        /// The handler is set before the table picker opens because the picker is modal and must be
        /// answered inside the click; the highest order number holding the item is taken to be this
        /// order, which holds while no other order with that item is saved in between.
        /// </summary>
        static string Tunda(MainForm main, Ui ui, string kode, string meja)
        {
            ui.OnForm = f => PilihMejaBaru(f, meja);
            Menu(main, kode);
            Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
            Ui.Field<Button>(main, "btnTunda").PerformClick();
            return (string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", kode);
        }

        /// <summary>
        /// Settles an item on a new table with BAYAR NANTI, paying what is given in cash now; returns the order's number.
        /// </summary>
        static string BayarNanti(MainForm main, Ui ui, string kode, string meja, string tunai)
        {
            ui.OnForm = f =>
            {
                // The table picker is checked first; only then is frmBayar answered.
                if (PilihMejaBaru(f, meja)) return true;
                if (!(f is frmBayar b)) return false;
                // The payment type is chosen by its display text.
                Ui.Field<ComboBox>(b, "cboJenisPembayaran").Text = "BAYAR NANTI";
                Ui.Field<Control>(b, "txtTunai").Text = tunai;
                Ui.Field<Button>(b, "btnBayar").PerformClick();
                return true;
            };
            Menu(main, kode);
            Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
            main.btnBayar.PerformClick();
            // Read from the order tables, since settling this way still leaves an order number.
            return (string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", kode);
        }

        /// <summary>
        /// Pays an item directly on a new table (Uang Pas) and prints what FrmPilihCetakNotaBayar is ticked with
        /// (its boxes by name); returns the sale's number.
        /// </summary>
        static string Lunas(MainForm main, Ui ui, string kode, params string[] cetak)
        {
            // A fresh table per call: ticks ending in 12345 give L12345.
            string meja = "L" + DateTime.Now.Ticks % 100000;
            ui.OnForm = f =>
            {
                if (PilihMejaBaru(f, meja)) return true;
                if (f is FrmPilihCetakNotaBayar pc)
                {
                    // Each of the three boxes is set from cetak, so any not passed is unticked:
                    // passing only "cbNotaKasir" prints the cashier receipt alone, and passing
                    // nothing prints nothing.
                    foreach (string cb in new[] { "cbNotaKasir", "cbNotaDapurAll", "cbNotaDapurKategori" }) Ui.Field<CheckBox>(pc, cb).Checked = cetak.Contains(cb);
                    Ui.Field<Button>(pc, "btnCetak").PerformClick();
                    return true;
                }
                if (!(f is frmBayar b)) return false;
                // The exact-amount button fills the payment before Bayar is pressed.
                Ui.Field<Button>(b, "btnUangPas").PerformClick();
                Ui.Field<Button>(b, "btnBayar").PerformClick();
                return true;
            };
            Menu(main, kode);
            Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
            main.btnBayar.PerformClick();
            // A paid sale is read from DETAILPENJUALAN, not from the order tables.
            return (string)Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", kode);
        }

        static ucAddMeja Tile(frmDataMeja dm, string meja)
        {
            // Finds the tile showing the table's name in the first FlowLayoutPanel of the table
            // form; First throws if no tile has that name.
            return dm.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ucAddMeja>().First(x => Ui.Field<Control>(x, "txtNamaMeja").Text == meja);
        }

        static string Baca(long awal, string struk = Struk, string tanda = "")
        {
            string s = "";
            // Pumps messages in 100 ms steps, up to 50 times or about 5 s, until text after awal
            // exists and contains tanda; an empty tanda only waits for any text.
            for (int i = 0; i < 50 && !(s.Length > 0 && s.Contains(tanda)); i++)
            {
                Ui.Pump(100);
                // Skip drops the bytes before awal, so an awal past the end gives an empty string.
                s = Encoding.ASCII.GetString(File.ReadAllBytes(struk).Skip((int)awal).ToArray());
            }
            return s;
        }

        /// <summary>
        /// From a booked table's tile: the number of guests (frmTambahKetOrang), then the order moved to a free
        /// table (frmGantiMeja).
        /// </summary>
        [Fact]
        public void Order_MovedToAnotherTable_WithItsGuests()
        {
            // Both table names use tick suffixes, so they differ from tables left by earlier runs.
            string kode = Ui.Item("MIE UJI", 15000), meja = "A" + DateTime.Now.Ticks % 100000, baru = "B" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                string nomor = Tunda(main, ui, kode, meja);
                // The target table is created free before the picker opens, so it is offered in
                // frmGantiMeja.
                MejaDao.Simpan(string.Empty, baru, "1", BaseTUHL.Tambah);
                ui.OnForm = f =>
                {
                    if (f is frmDataMeja dm)
                    {
                        // Both tile handlers run on the same open table form, the guest count
                        // first and then the move.
                        Ui.Call(Tile(dm, meja), "mnKeteranganOrang_Click", dm, EventArgs.Empty);
                        Ui.Call(Tile(dm, meja), "btnTransferMeja_Click", dm, EventArgs.Empty);
                        return false;
                    }
                    // Tombol finds the form's button by its caption.
                    if (f is frmTambahKetOrang o) { o.nmOrang.Value = 4; Tombol(o, "SIMPAN").PerformClick(); return true; }
                    if (f is frmGantiMeja g)
                    {
                        // The destination is chosen by ID, since table names are not looked up
                        // here.
                        g.cboMeja.SelectedValue = MejaDao.GetIDMeja(baru);
                        Tombol(g, "SIMPAN").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                // The join reads the order's current table name and its guest count: a move to
                // B12345 with four guests gives "B12345 4".
                Assert.Equal(baru + " 4", Ui.Scalar("SELECT M.NAMA || ' ' || O.KETORANG FROM ORDERMEJA OM JOIN MEJA M ON M.ID = OM.IDMEJA JOIN ORDERPENJUALAN O ON O.NOMOR = OM.NOMORORDER WHERE OM.NOMORORDER = @p0", nomor));
            }
        }

        /// <summary>
        /// A table already chosen comes back ticked in the picker; choosing again keeps just that table.
        /// </summary>
        [Fact]
        public void Table_ChosenAgain_StaysTheOnlyOne()
        {
            string meja = "P" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // The first pick sets the table on the order.
                ui.OnForm = f => PilihMejaBaru(f, meja);
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                // The second time the picker is only confirmed; the table chosen before comes back
                // ticked, so btnPilih keeps just that one.
                ui.OnForm = f => { if (f is frmDataMeja dm) dm.btnPilih.PerformClick(); return true; };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Assert.Equal(meja, main.txtMeja.Text);
                // _idMeja holds the table's ID as a string.
                Assert.Equal(MejaDao.GetIDMeja(meja).ToString(), main._idMeja);
            }
        }

        /// <summary>
        /// A table renamed from its tile (frmMeja).
        /// </summary>
        [Fact]
        public void Table_RenamedFromItsTile()
        {
            string meja = "C" + DateTime.Now.Ticks % 100000;
            // The table exists before MainForm starts, so its tile is on the table form.
            MejaDao.Simpan(string.Empty, meja, "1", BaseTUHL.Tambah);
            int id = MejaDao.GetIDMeja(meja);
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                ui.OnForm = f =>
                {
                    if (f is frmDataMeja dm) { Ui.Call(Tile(dm, meja), "btnUbah_Click", dm, EventArgs.Empty); return false; }
                    if (f is frmMeja m) { m.txtNamaMeja.Text = meja + "X"; Tombol(m, "SIMPAN").PerformClick(); return true; }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                // STATUS stays 1, the value passed to MejaDao.Simpan when the table was made,
                // while the name gains X.
                Assert.Equal(meja + "X 1", Ui.Scalar("SELECT NAMA || ' ' || STATUS FROM MEJA WHERE ID = @p0", id));
            }
        }

        /// <summary>
        /// The order list marks an order complete and reprints it through its print preview (6 cm receipt).
        /// </summary>
        [Fact]
        public void OrderList_MarksComplete_AndReprints()
        {
            string kode = Ui.Item("KUE UJI", 11000), meja = "E" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                string nomor = Tunda(main, ui, kode, meja);
                // The reprint uses the 6 cm type; the finally block restores NOTA 8CM.
                CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 6CM");
                long awal = new FileInfo(Struk).Length;
                try
                {
                    ui.OnForm = f =>
                    {
                        // The password form is answered first, in case the order list is locked.
                        if (Ui.Password(f)) return true;
                        if (f is Transaksi.frmDataOrder d)
                        {
                            // The row is found by its order number in the Nomor column.
                            var row = d.dgvDataDiTempat.Rows.Cast<DataGridViewRow>().First(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor);
                            d.dgvDataDiTempat.CurrentCell = row.Cells[1];
                            // The print item opens a PrintPreviewDialog, answered by the branch
                            // below.
                            Ui.Field<ToolStripMenuItem>(d, "nmPrintNotaDiTempat").PerformClick();
                            // Runs the context menu's Opening handler, as a right-click would,
                            // before the complete item is chosen.
                            Ui.Call(d, "mnStripDiTempat_Opening", d, new System.ComponentModel.CancelEventArgs());
                            Ui.Field<ToolStripMenuItem>(d, "mnOrderSelesaiDiTempat").PerformClick();
                            return false;
                        }
                        // Clicks the first item of the preview's toolstrip (Controls[1]) to print.
                        if (f is PrintPreviewDialog p) { ((ToolStrip)p.Controls[1]).Items[0].PerformClick(); return false; }
                        return false;
                    };
                    Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                }
                finally { CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 8CM"); }
                Assert.Equal("1", Ui.Scalar("SELECT STATUSSELESAI FROM ORDERPENJUALAN WHERE NOMOR = @p0", nomor).ToString());
                // Waits until the item name reaches the spool before checking for the order
                // number.
                string struk = Baca(awal, Struk, "KUE UJI");
                Assert.Contains(nomor, struk);
                Assert.Contains("KUE UJI", struk);
            }
        }

        /// <summary>
        /// The sales tab's summary (Rekap Penjualan) for the day, printed from its preview.
        /// </summary>
        [Fact]
        public void OrderList_PrintsTheDaySummary()
        {
            using (var ui = new Ui())
            {
                // A paid sale of 12,000 made first, so the day's summary has at least one sale.
                Assert.NotNull(Bayar(ui, "12000"));
                // The expected total sums today's active sales that have a customer row, as the
                // printed summary should.
                double total = Convert.ToDouble(Ui.Scalar("SELECT SUM(P.TOTALHARGA) FROM PENJUALAN P JOIN PELANGGAN L ON L.KODE = P.KODEPELANGGAN WHERE P.STATUSAKTIF = 1 AND CAST(P.TANGGAL AS DATE) = CURRENT_DATE"));
                long awal = new FileInfo(Struk).Length;
                using (var main = Ui.Start())
                {
                    ui.OnForm = f =>
                    {
                        if (Ui.Password(f)) return true;
                        if (f is Transaksi.frmDataOrder d)
                        {
                            Ui.Call(d, "btnTampilkanDataPenjualan_Click", d, EventArgs.Empty);
                            Ui.Field<ToolStripMenuItem>(d, "MnKlikKananPenjualanRekapPenjualan").PerformClick();
                            return false;
                        }
                        if (f is PrintPreviewDialog p) { ((ToolStrip)p.Controls[1]).Items[0].PerformClick(); return false; }
                        return false;
                    };
                    Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                }
                string struk = Baca(awal, Struk, "Total");
                Assert.Contains("REKAP PENJUALAN", struk);
                // Any dot in the formatted total is escaped so the regex matches it literally.
                Assert.Matches(@"Total\s*:\s*" + NumberHelper.Separator(total).Replace(".", @"\.") + @"\s", struk);
            }
        }

        /// <summary>
        /// Adds a printer group, takes the highest ID with that name as the new one and assigns its
        /// printer; a name reused across runs resolves to the newest row.
        /// </summary>
        static int Grup(string nama, string printer)
        {
            BarangDao.GetTambahGrupPrinter(nama);
            int id = Convert.ToInt32(Ui.Scalar("SELECT MAX(ID) FROM MERKBARANG WHERE NAMA = @p0", nama));
            BarangDao.GetUpdateListGrupPrinter(id.ToString(), printer);
            return id;
        }

        static string[] Tiles(MainForm main)
        {
            // Waits up to 300 pumps of 100 ms, about 30 s, for backgroundWorker1 to finish loading
            // the tiles, then pumps 300 ms more so its completion updates land.
            for (int i = 0; i < 300 && Ui.Field<System.ComponentModel.BackgroundWorker>(main, "backgroundWorker1").IsBusy; i++) Ui.Pump(100);
            Ui.Pump(300);
            // Returns each tile's item code in display order.
            return Ui.Field<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls.OfType<ucAddMenu>().Select(x => Ui.Field<string>(x, "KodeBarang")).ToArray();
        }

        /// <summary>
        /// A category button (a printer group) shows only its items; the search box finds an item by name.
        /// </summary>
        [Fact]
        public void Menu_ByCategory_AndSearch()
        {
            string nama = "KAT" + DateTime.Now.Ticks % 100000;
            int grup = Grup(nama, "POS58");
            string kode = Ui.Item("SOTO " + nama, 18000), lain = Ui.Item("BAKSO " + nama, 16000);
            Ui.Scalar("UPDATE BARANG SET IDMERK = @p0 WHERE KODE = @p1", grup, kode);
            using (var main = Ui.Start())
            {
                // The category button is found by its Tag, which holds the group ID as a string.
                var tombol = Ui.Field<FlowLayoutPanel>(main, "flMenuKategori").Controls.Cast<Control>().First(b => (string)b.Tag == grup.ToString());
                Ui.Call(main, "newButtonKategori_Click", tombol, EventArgs.Empty);
                // Only the item assigned to the group shows; the other item stays out.
                Assert.Equal(new[] { kode }, Tiles(main));
                Ui.Field<Control>(main, "txtCari").Text = "BAKSO " + nama;
                // The search replaces the category's tiles with the one matching item.
                Ui.Call(main, "btnCariMenu_Click", main, EventArgs.Empty);
                Assert.Equal(new[] { lain }, Tiles(main));
            }
        }

        /// <summary>
        /// The search button pressed while a category is still loading does not throw (the worker is busy).
        /// </summary>
        [Fact]
        public void Search_WhileACategoryLoads()
        {
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // The first category is clicked and the search runs at once, while the worker is
                // still loading.
                Ui.Call(main, "newButtonKategori_Click", Ui.Field<FlowLayoutPanel>(main, "flMenuKategori").Controls[0], EventArgs.Empty);
                Ui.Call(main, "btnCariMenu_Click", main, EventArgs.Empty);
                // Waits out the load, so the test ends only after the worker has finished.
                Tiles(main);
            }
        }

        /// <summary>
        /// A saved order, or a sale paid directly with the kitchen slips ticked (no order: slips of the sale), sends
        /// each printer group's items to that group's printer (CUPS queues DAPUR, BAR).
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void KitchenSlips_GoToEachGroupsPrinter(bool lunas)
        {
            // The spool files of the DAPUR and BAR queues, whose lengths are taken before the
            // order.
            string n = (DateTime.Now.Ticks % 100000).ToString(), dapur = "/var/spool/receipts/DAPUR", bar = "/var/spool/receipts/BAR";
            string nasi = Ui.Item("NASGOR " + n, 20000), es = Ui.Item("ESJERUK " + n, 8000);
            // Each item goes into its own group, and each group prints to its own queue.
            Ui.Scalar("UPDATE BARANG SET IDMERK = @p0 WHERE KODE = @p1", Grup("DAPUR" + n, "DAPUR"), nasi);
            Ui.Scalar("UPDATE BARANG SET IDMERK = @p0 WHERE KODE = @p1", Grup("BAR" + n, "BAR"), es);
            long awalDapur = new FileInfo(dapur).Length, awalBar = new FileInfo(bar).Length;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // The drink is added first, so the order or sale holds both items.
                Menu(main, es);
                // When lunas is true only the per-category kitchen slip is ticked; otherwise the
                // order is saved on table K plus the suffix.
                string nomor = lunas ? Lunas(main, ui, nasi, "cbNotaDapurKategori") : Tunda(main, ui, nasi, "K" + n);
                // No error message containing "kesalahan" may appear.
                Assert.Empty(ui.Messages.Where(m => m.Contains("kesalahan")));
                string slipDapur = Baca(awalDapur, dapur, "NASGOR"), slipBar = Baca(awalBar, bar, "ESJERUK");
                Assert.Contains(nomor, slipDapur);
                Assert.Contains("NASGOR " + n, slipDapur);
                // Each slip holds only its own group's item.
                Assert.DoesNotContain("ESJERUK", slipDapur);
                Assert.Contains("ESJERUK " + n, slipBar);
                Assert.DoesNotContain("NASGOR", slipBar);
            }
        }

        /// <summary>
        /// A sale with exclusive tax (S24 = 2, 10 %) paid directly: its receipt (6 cm) has the tax line.
        /// </summary>
        [Fact]
        public void TaxedSale_ReceiptHasTheTaxLine()
        {
            string kode = Ui.Item("PAJAK UJI", 55000);
            // Restored to '0' in the finally block.
            Ui.Scalar("UPDATE SETTING SET NILAI = '2' WHERE KODESETTING = 'S24'");
            long awal = new FileInfo(Struk).Length;
            try
            {
                using (var main = Ui.Start())
                using (var ui = new Ui())
                {
                    CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 6CM");
                    Lunas(main, ui, kode, "cbNotaKasir");
                }
            }
            finally
            {
                Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'S24'");
                CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 8CM");
            }
            // 55,000 plus 10 % gives 5,500 tax and a total of 60,500; the regex allows any spacing
            // and the row of = between.
            Assert.Matches(@"Sub Total\s*:\s*55,000\s+Pajak\s*:\s*5,500\s+=+\s+Total Harga\s*:\s*60,500", Baca(awal, Struk, "Total Harga"));
        }

        /// <summary>
        /// A sale with exclusive tax (S24 = 2) on StringBuilderHelper's 8 cm text, with no 6 cm text built before:
        /// its own tax mode gives the PPN line.
        /// </summary>
        [Fact]
        public void TaxedSale_8cmText_HasTheTaxLine()
        {
            string kode = Ui.Item("PAJAK LEBAR", 55000);
            // The same 987 is passed to CreateNota8cm below.
            Ui.Scalar("UPDATE BARANG SET IDMERK = 987 WHERE KODE = @p0", kode);
            Ui.Scalar("UPDATE SETTING SET NILAI = '2' WHERE KODESETTING = 'S24'");
            try
            {
                using (var main = Ui.Start())
                using (var ui = new Ui())
                {
                    // Lunas is called with no box ticked, so nothing is printed; the 8 cm text is
                    // built directly from the returned sale number.
                    string nota = KasirCafe.Laporan.PrintDirect.PrintDirectHelper.StringBuilderHelper.CreateNota8cm(Lunas(main, ui, kode), 987,
                        KasirCafe.Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaPenjualan, 48).ToString();
                    Assert.Matches(@"PPN\s*:\s*5,500", nota);
                }
            }
            finally { Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'S24'"); }
        }

        /// <summary>
        /// A sale with service (S67, Penjualan Default Service, 10 %) and neither discount nor tax: its receipt (6 cm,
        /// 8 cm) ends with the total that includes the service.
        /// </summary>
        [Theory]
        [InlineData("NOTA 6CM")]
        [InlineData("NOTA 8CM")]
        public void ServiceSale_ReceiptTotalHasTheService(string tipe)
        {
            string kode = Ui.Item("SERVIS UJI", 50000);
            // Restored to '0' in the finally block.
            Ui.Scalar("UPDATE SETTING SET NILAI = '10' WHERE KODESETTING = 'S67'");
            long awal = new FileInfo(Struk).Length;
            try
            {
                using (var main = Ui.Start())
                using (var ui = new Ui())
                {
                    CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, tipe);
                    Lunas(main, ui, kode, "cbNotaKasir");
                }
            }
            finally
            {
                Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'S67'");
                CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 8CM");
            }
            // 50,000 plus 10 % gives 5,000 service and 55,000 total; waiting for "Kembali" reads
            // the receipt through to its end.
            Assert.Matches(@"Sub Total\s*:\s*50,000\s+Servis\s*:\s*5,000\s+=+\s+Total Harga\s*:\s*55,000", Baca(awal, Struk, "Kembali"));
        }

        /// <summary>
        /// With exclusive tax (S24 = 2, default 10 %), a discount typed on MainForm keeps the tax on the discounted
        /// amount: 100,000 less 10 % is 90,000, tax 9,000.
        /// </summary>
        [Fact]
        public void Discount_KeepsExclusiveTax()
        {
            string kode = Ui.Item("IGA UJI", 100000);
            // Both settings are restored together in the finally block.
            Ui.Scalar("UPDATE SETTING SET NILAI = '1' WHERE KODESETTING = 'S62'");
            Ui.Scalar("UPDATE SETTING SET NILAI = '2' WHERE KODESETTING = 'S24'");
            try
            {
                using (var main = Ui.Start())
                {
                    Menu(main, kode);
                    // Before the discount the tax is 10 % of 100,000, which is 10000.
                    Assert.Equal("10000", main.txtPajakRp.Text);
                    var t = Ui.Field<TextBox>(main, "txtPotonganPersen");
                    // The box is focused first, as a user typing into it would be.
                    t.Focus();
                    t.Text = "10";
                    // A 10 % discount leaves 90,000, so the tax becomes 9000.
                    Assert.Equal("9000", main.txtPajakRp.Text);
                }
            }
            finally { Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING IN ('S62', 'S24')"); }
        }

        /// <summary>
        /// With inclusive tax (S24 = 1), an item scanned by its barcode beside a taxed tile (10 %): the tile's tax
        /// of 10,000 shows, and the order saved on a table (Tunda) has both lines.
        /// </summary>
        [Fact]
        public void ScannedItem_BesideATaxedTile_IsSavedOnTheTable()
        {
            string scan = Ui.Item("SCAN UJI", 12000), teh = Ui.Item("TEH PAJAK UJI", 10000), meja = "M" + DateTime.Now.Ticks % 100000;
            // The scanned item gets a unit price row and a barcode, "89" followed by its code.
            Ui.Scalar("UPDATE BARANG SET STATUSHARGAJUAL = 1 WHERE KODE = @p0", scan);
            Ui.Scalar("INSERT INTO DETAILHARGASATUAN (KODEBARANG, IDSATUAN, HARGABELI, HARGAJUAL) VALUES (@p0, 1, 1000, 12000)", scan);
            Ui.Scalar("INSERT INTO DETAILBARCODE (KODEBARANG, IDSATUAN, BARCODE, KETERANGAN) VALUES (@p0, 1, @p1, '0')", scan, "89" + scan);
            // Only the tile item is taxed, at 10 %.
            Ui.Scalar("UPDATE BARANG SET STATUSPAJAK = 1, PAJAKPERSEN = 10 WHERE KODE = @p0", teh);
            Ui.Scalar("UPDATE SETTING SET NILAI = '1' WHERE KODESETTING = 'S24'");
            try
            {
                using (var main = Ui.Start())
                using (var ui = new Ui())
                {
                    var box = Ui.Field<Control>(main, "txtScanBarcode");
                    box.Text = "89" + scan;
                    // Enter in the barcode box adds the scanned item to the order.
                    Ui.Call(main, "txtScanBarcode_KeyDown", box, new KeyEventArgs(Keys.Enter));
                    Menu(main, teh);
                    // 10 % of the tile item's 10,000 gives 1000; the scanned item adds no tax.
                    Assert.Equal("1000", main.txtPajakRp.Text);
                    ui.OnForm = f => PilihMejaBaru(f, meja);
                    Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                    Ui.Field<Button>(main, "btnTunda").PerformClick();
                    // The newest order holding the scanned item has both lines.
                    Assert.Equal(2L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(*) FROM DETAILORDERPENJUALAN WHERE NOMORORDERPENJUALAN = (SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0)", scan)));
                }
            }
            finally { Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'S24'"); }
        }
    }
}
