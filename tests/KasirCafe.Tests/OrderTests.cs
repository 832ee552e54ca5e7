/*
 * End-to-end tests drive MainForm and its dialogs the way a cashier would, then check the database
 * rows and the bytes added to the receipt spool file. Each test starts a MainForm and adds items
 * through the menu tiles or the scan box. It then sets a form handler on the Ui object that
 * answers each dialog the flow opens (table, payment, print, order list), returning true for the
 * forms it drove and false otherwise. Controls and handlers are named as strings, so a renamed one
 * is not caught at build time. The SETTING rows D11 and S62 are set back to '0' in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KasirCafe.FormHelper;
using KasirCafe.ucMenu;
using Xunit;

namespace KasirCafe.Tests
{
    /// <summary>
    /// The till's jobs as MainForm joins them: menu tiles, tables, order, payment, receipt.
    /// </summary>
    public partial class OrderTests
    {
        /// <summary>
        /// Receipt spool file. Tests note its length before a sale and read only the bytes added
        /// after that point, so earlier receipts in the file never match.
        /// </summary>
        const string Struk = "/var/spool/receipts/POS58";

        /// <summary>
        /// Adds one unit of the item with code kode, as a double-click on its menu tile does. The
        /// first test calls it twice for the coffee and once for the bread, which gives 2 x 15,000
        /// + 10,000 = 40,000.
        /// </summary>
        static void Menu(MainForm main, string kode)
        {
            // First throws when no tile in flowLayoutPanel1 carries this KodeBarang, so a missing
            // item fails the test here rather than later.
            var t = Ui.Field<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls.OfType<ucAddMenu>().First(x => Ui.Field<string>(x, "KodeBarang") == kode);
            // The double-click handler is invoked directly, with the tile as sender, instead of
            // simulating mouse input.
            Ui.Call(t, "hopePictureBox1_DoubleClick", t, EventArgs.Empty);
        }

        /// <summary>
        /// Searches only the form's top-level controls, so a button nested inside a panel would not
        /// be found and First would throw.
        /// </summary>
        static Button Tombol(Form f, string text)
        {
            return f.Controls.OfType<Button>().First(b => b.Text == text);
        }

        /// <summary>
        /// Adds a table through frmDataMeja/frmMeja and ticks it for the order (MainForm's table button).
        /// </summary>
        static bool PilihMejaBaru(Form f, string meja)
        {
            // The same helper answers both dialogs. btnTambah is expected to bring up frmMeja,
            // which the second branch fills in, so a tile with the name meja exists once the click
            // returns.
            if (f is frmDataMeja dm)
            {
                dm.btnTambah.PerformClick();
                // Tiles are matched by the text of their txtNamaMeja box, which is why every test
                // uses a fresh table name.
                var tile = dm.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ucAddMeja>()
                    .First(x => Ui.Field<Control>(x, "txtNamaMeja").Text == meja);
                // The table must be ticked before btnPilih, or nothing is chosen for the order.
                Ui.Field<CheckBox>(tile, "cbPilihMeja").Checked = true;
                dm.btnPilih.PerformClick();
                return true;
            }
            // When frmMeja is opened by itself, it only needs the name and SIMPAN.
            if (f is frmMeja fm) { fm.txtNamaMeja.Text = meja; Tombol(fm, "SIMPAN").PerformClick(); return true; }
            return false;
        }

        [Fact]
        public void Order_OfTwoItems_PaidInCash_GivesSale_Stock_AndReceipt()
        {
            // The bread's code later finds the sale number, and the coffee's code checks the stock
            // rows.
            string kopi = Ui.Item("KOPI UJI", 15000), roti = Ui.Item("ROTI UJI", 10000);
            // Ticks modulo 100000 gives a table name such as "M12345" (0–99999, unpadded), so a
            // run is unlikely to reuse a table left by an earlier run.
            string meja = "M" + DateTime.Now.Ticks % 100000;
            // The file length before the sale marks where this sale's receipt bytes begin.
            long awal = new FileInfo(Struk).Length;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // Items are added before any handler is set, because adding them opens no dialog.
                Menu(main, kopi); Menu(main, kopi); Menu(main, roti);
                // One handler serves the whole payment flow: new table, cash payment and print
                // choice. Whichever dialog comes up, it is matched by its type.
                ui.OnForm = f =>
                {
                    if (PilihMejaBaru(f, meja)) return true;
                    // Only the cashier receipt is ticked before printing, so only that receipt's
                    // text is expected in the spool file.
                    if (f is FrmPilihCetakNotaBayar pc) { Ui.Field<CheckBox>(pc, "cbNotaKasir").Checked = true; Ui.Field<Button>(pc, "btnCetak").PerformClick(); return true; }
                    if (f is frmBayar b)
                    {
                        // 50,000 cash against a 40,000 total should leave 10,000 change, as the
                        // assertions below expect.
                        Ui.Field<Control>(b, "txtTunai").Text = "50000";
                        ((Button)Ui.Field<Control>(b, "btnBayar")).PerformClick();
                        return true;
                    }
                    return false;
                };
                // Choosing the table runs before the payment, since the asserted txtMeja value
                // must come from this step.
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Assert.Equal(meja, main.txtMeja.Text);
                // The total box shows a thousands separator ("40,000"), unlike the raw numbers
                // stored in the database.
                Assert.Equal("40,000", Ui.Field<Control>(main, "txtTotal").Text);
                main.btnBayar.PerformClick();

                // MAX picks the highest sale number that has a bread line, taken here as the sale
                // just made.
                string nomor = (string)Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", roti);
                // Firebird's || joins the NUMERIC columns as text with two decimals: total
                // 40000.00, cash 40000.00 after change, change 10000.00 (50,000 − 40,000).
                Assert.Equal("40000.00 40000.00 10000.00", Ui.Scalar("SELECT TOTALHARGA || ' ' || TUNAI || ' ' || KEMBALI FROM PENJUALAN WHERE NOMOR = @p0", nomor));
                // JUMLAH times POSISI summed over this sale's stock rows for the coffee must be
                // −2: two cups leave the stock.
                Assert.Equal(-2m, Ui.Scalar("SELECT SUM(JUMLAH * POSISI) FROM KARTUSTOK WHERE NOMOR = @p0 AND KODEBARANG = @p1", nomor, kopi));
                // A paid order clears the order grid.
                Assert.Equal(0, main.dgvData.Rows.Count);
                string struk = "";
                // The receipt is written asynchronously to the test, so the file is read again
                // every 100 ms, up to 50 times (about 5 seconds), until "Kembali" shows up.
                for (int i = 0; i < 50 && !struk.Contains("Kembali"); i++)
                {
                    Ui.Pump(100);
                    // Skip drops the bytes that were there before the sale. ASCII is enough for
                    // text checks, though non-ASCII bytes would become '?'.
                    struk = Encoding.ASCII.GetString(File.ReadAllBytes(Struk).Skip((int)awal).ToArray());
                }
                Assert.Contains(nomor, struk);
                Assert.Contains("KOPI UJI", struk);
                Assert.Contains("ROTI UJI", struk);
                // \s* lets any padding surround the colon in the change line.
                Assert.Matches(@"Kembali\s*:\s*10,000", struk);
            }
        }
    

        /// <summary>
        /// With Tampilkan Logo (D11 = 1) the receipt starts with the logo of logocafe.json (temp.jpg, written at the
        /// start) as an ESC/POS raster image: GS v 0, 2 bytes a row, 2 rows, the left 8 dots black.
        /// </summary>
        [Fact]
        public void Receipt_WithTheLogo_StartsWithItsRasterImage()
        {
            // The logo is written as JSON beside the test binaries. The finally block deletes it
            // so other tests print no logo.
            string kode = Ui.Item("LOGO UJI", 10000), json = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logocafe.json");
            using (var logo = new System.Drawing.Bitmap(16, 2))
            {
                // 16 x 2 pixels, with columns 0–7 black and 8–15 white. Each row then packs into
                // two raster bytes, 0xFF then 0x00.
                for (int x = 0; x < 16; x++) for (int y = 0; y < 2; y++) logo.SetPixel(x, y, x < 8 ? System.Drawing.Color.Black : System.Drawing.Color.White);
                // The bitmap is disposed as soon as its string form is in the file.
                File.WriteAllText(json, "{\"StringLogo\":\"" + Helper.ImageHelper.ImageToString(logo) + "\"}");
            }
            // D11 is turned on before MainForm starts, and the finally block sets it back to '0'
            // even if the sale fails.
            Ui.Scalar("UPDATE SETTING SET NILAI = '1' WHERE KODESETTING = 'D11'");
            // Measured before MainForm starts, so the receipt that holds the logo lies wholly
            // after this offset.
            long awal = new FileInfo(Struk).Length;
            string nomor;
            try
            {
                using (var main = Ui.Start())
                using (var ui = new Ui())
                {
                    nomor = Lunas(main, ui, kode, "cbNotaKasir");
                }
            }
            finally
            {
                // Runs whether or not the sale succeeded, so a failure here does not leave the
                // logo on for later tests.
                Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'D11'");
                File.Delete(json);
            }
            Baca(awal, Struk, "Kembali");
            // Code page 28591 (ISO-8859-1) maps each byte to the char of the same value, so 0xFF
            // survives as '\xFF'. ASCII would turn it into '?'.
            string struk = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Struk).Skip((int)awal).ToArray());
            // The GS v 0 header: mode 0, width 2 bytes (xL=2, xH=0), height 2 rows (yL=2, yH=0),
            // then the rows FF 00 and FF 00 from the bitmap.
            int gambar = struk.IndexOf("\x1Dv0\0\x02\0\x02\0\xFF\0\xFF\0");
            // Passes only if the image is found (not −1) and comes no later than the sale number.
            // If nomor is missing, the range [0, −1] is empty and the test fails.
            Assert.InRange(gambar, 0, struk.IndexOf(nomor));
        }

        /// <summary>
        /// An order saved on a table (Tunda), added to later from the table's tile (Pesanan Baru), then paid from the
        /// order list (frmDataOrder, dine-in tab, Bayar).
        /// </summary>
        [Fact]
        public void Order_SavedOnTable_AddedToLater_PaidFromOrderList()
        {
            // 8,000 + 20,000 makes the 28,000 total that is asserted once both parts are paid.
            string teh = Ui.Item("TEH UJI", 8000), nasi = Ui.Item("NASI UJI", 20000);
            string meja = "M" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // For this step the handler only creates and ticks the table.
                ui.OnForm = f => PilihMejaBaru(f, meja);
                Menu(main, teh);
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                // Tunda saves the order on the table without paying it, and clears the grid.
                Ui.Field<Button>(main, "btnTunda").PerformClick();
                // The saved order's number is found through its tea line and reused in every later
                // step.
                string nomor = (string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", teh);
                Assert.NotNull(nomor);
                Assert.Equal(0, main.dgvData.Rows.Count);

                // Opening the table again now goes through the existing tile's add-menu link
                // instead of creating a table.
                ui.OnForm = f =>
                {
                    if (f is frmDataMeja dm)
                    {
                        var tile = dm.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ucAddMeja>()
                            .First(x => Ui.Field<Control>(x, "txtNamaMeja").Text == meja);
                        Ui.Call(tile, "lblTambahMenu_Click", tile, EventArgs.Empty);
                        return true;
                    }
                    // Yes answers the frmPesan prompt that comes up on the way back into the saved
                    // order.
                    if (f is frmPesan p) { p.DialogResult = DialogResult.Yes; return true; }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                // The saved tea line is loaded back into the grid before the rice is added.
                Assert.Equal(1, main.dgvData.Rows.Count);
                Menu(main, nasi);
                Ui.Field<Button>(main, "btnTunda").PerformClick();
                // The subquery's ORDER BY NOURUT fixes the order in which Firebird's LIST joins
                // the values. The original tea line carries 1 and the added rice line carries 2.
                Assert.Equal("1 2", Ui.Scalar("SELECT LIST(STATUSTAMBAHMENU, ' ') FROM (SELECT STATUSTAMBAHMENU FROM DETAILORDERPENJUALAN WHERE NOMORORDERPENJUALAN = @p0 ORDER BY NOURUT)", nomor));

                ui.OnForm = f =>
                {
                    // The password prompt, if shown, is answered first; it guards the order list.
                    if (Ui.Password(f)) return true;
                    if (f is Transaksi.frmDataOrder d)
                    {
                        // The row is found by the order number in the Nomor column, so other open
                        // orders in the list do not matter.
                        var row = d.dgvDataDiTempat.Rows.Cast<DataGridViewRow>().First(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor);
                        // Bayar acts on the current row, so the current cell must sit in the
                        // chosen row first.
                        d.dgvDataDiTempat.CurrentCell = row.Cells[1];
                        Ui.Field<ToolStripMenuItem>(d, "MnBayarOrder").PerformClick();
                        return true;
                    }
                    if (f is frmBayar b)
                    {
                        Ui.Field<Button>(b, "btnUangPas").PerformClick();
                        Ui.Field<Button>(b, "btnBayar").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                // The sale is linked to the order through NOMORORDER. Its total is 28000.00, and
                // the order's STATUSORDER and STATUSJENISBAYAR must read 0 and 2.
                Assert.Equal("28000.00 0 2", Ui.Scalar("SELECT P.TOTALHARGA || ' ' || O.STATUSORDER || ' ' || O.STATUSJENISBAYAR FROM PENJUALAN P JOIN ORDERPENJUALAN O ON O.NOMOR = P.NOMORORDER WHERE O.NOMOR = @p0", nomor));
                Assert.Equal(0, main.dgvData.Rows.Count);
            }
        }
    

        /// <summary>
        /// Adds an item on a new table and pays <paramref name="tunai"/> in cash; frmBayar is closed if it stays open.
        /// Returns the sale number of the item, or null when none was saved.
        /// </summary>
        static string Bayar(Ui ui, string tunai)
        {
            // Each call uses a fresh table name and the 12,000 ES UJI item, so the refusals below
            // compare cash against 12,000.
            string kode = Ui.Item("ES UJI", 12000), meja = "M" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            {
                Menu(main, kode);
                ui.OnForm = f =>
                {
                    if (PilihMejaBaru(f, meja)) return true;
                    if (f is frmBayar b)
                    {
                        Ui.Field<Control>(b, "txtTunai").Text = tunai;
                        Ui.Field<Button>(b, "btnBayar").PerformClick();
                        // After a refused payment frmBayar is still open, and Batal closes it so
                        // the flow can end. After a paid one the click is expected to do nothing.
                        Ui.Field<Button>(b, "btnBatal").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                main.btnBayar.PerformClick();
            }
            // as string turns a NULL MAX (no sale line for this item) into null, which tells a
            // refused payment.
            return Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", kode) as string;
        }

        [Fact]
        public void Paying_LessThanTheTotal_IsRefused()
        {
            using (var ui = new Ui())
            {
                // 10,000 cash is short of the 12,000 total.
                Assert.Null(Bayar(ui, "10000"));
                Assert.Contains("Uang Tunai kurang!", ui.Messages);
            }
        }

        /// <summary>
        /// A sale into a cash account other than the default, chosen in frmBayar, is refused once that account is closed.
        /// </summary>
        [Fact]
        public void Paying_IntoAClosedChosenCashAccount_IsRefused()
        {
            string kode = Ui.Item("ES UJI", 12000), meja = "M" + DateTime.Now.Ticks % 100000;
            // UPDATE OR INSERT ... MATCHING (KODE) lets the account row be written again on each
            // run without a duplicate-key error.
            Ui.Scalar("UPDATE OR INSERT INTO KAS (KODE, NAMA, KODEAKUN, STATUSAKTIF) VALUES ('KS0K9', 'LACI K9', '110101', 1) MATCHING (KODE)");
            // The closing row for account KS0K9 is dated now, so a sale into that account is
            // refused from the start of the test.
            Ui.Scalar("INSERT INTO TUTUPTRANSAKSI (ID, KODEKAS, KODEUSER, TANGGAL) VALUES (GEN_ID(GEN_TUTUPTRANSAKSI_ID, 1), 'KS0K9', 'ADMIN', CURRENT_TIMESTAMP)");
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                Menu(main, kode);
                ui.OnForm = f =>
                {
                    if (PilihMejaBaru(f, meja)) return true;
                    if (!(f is frmBayar b)) return false;
                    // The account is chosen by its display name, so the combo box must list LACI
                    // K9.
                    Ui.Field<ComboBox>(b, "cboJenisKas").Text = "LACI K9";
                    Ui.Field<Button>(b, "btnUangPas").PerformClick();
                    Ui.Field<Button>(b, "btnBayar").PerformClick();
                    Ui.Field<Button>(b, "btnBatal").PerformClick();
                    return true;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                main.btnBayar.PerformClick();
                Assert.Contains("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!", ui.Messages);
            }
            // Checked after MainForm is disposed: the refused sale must have left no sale line for
            // the item.
            Assert.Null(Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", kode) as string);
        }

        /// <summary>
        /// The trial (no serial in P10) refuses a sale once 50 sales exist; filler sales are removed afterwards.
        /// </summary>
        [Fact]
        public void TrialVersion_RefusesTheSale_After50Sales()
        {
            // Counts every existing sale so that only the rows still needed to reach 50 are added.
            int ada = Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM PENJUALAN"));
            try
            {
                // With 47 sales already there, this adds TRIAL-47, TRIAL-48 and TRIAL-49. With 50
                // or more it adds none. The finally below deletes every number starting with
                // TRIAL-.
                for (int i = ada; i < 50; i++)
                    Ui.Scalar("INSERT INTO PENJUALAN (NOMOR, TANGGAL, STATUSAKTIF) VALUES (@p0, CURRENT_TIMESTAMP, 0)", "TRIAL-" + i);
                using (var ui = new Ui())
                {
                    Assert.Null(Bayar(ui, "12000"));
                    Assert.Contains(ui.Messages, m => m.StartsWith("Trial versi hanya dibatasi dengan 50 data transaksi"));
                }
            }
            finally { Ui.Scalar("DELETE FROM PENJUALAN WHERE NOMOR STARTING WITH 'TRIAL-'"); }
        }

        /// <summary>
        /// Discount, tax and service as MainForm's boxes work them out: 100,000 less 10 % is 90,000, plus 10 % tax
        /// (9,000) is 99,000, plus 10 % service on that (9,900) is 108,900.
        /// </summary>
        [Fact]
        public void Discount_Tax_AndService_FollowEachOther()
        {
            string kode = Ui.Item("STEAK UJI", 100000);
            Ui.Scalar("UPDATE SETTING SET NILAI = '1' WHERE KODESETTING = 'S62'"); // Penjualan Ganti Potongan, as frmPengaturan saves it
            try
            {
                using (var main = Ui.Start())
                {
                    Menu(main, kode);
                    // All three percents are 10, typed in this order: discount, then tax, then
                    // service.
                    foreach (var (box, nilai) in new[] { ("txtPotonganPersen", "10"), ("txtPajakPersen", "10"), ("txtServicePersen", "10") })
                    {
                        var t = Ui.Field<TextBox>(main, box);
                        // Each box is focused before its text changes, as when a cashier types
                        // into it.
                        t.Focus();
                        t.Text = nilai;
                    }
                    // The rupiah boxes hold plain numbers ("10000"), while txtTotal is formatted
                    // with a separator.
                    Assert.Equal("10000", Ui.Field<TextBox>(main, "txtPotonganRp").Text);
                    Assert.Equal("9000", main.txtPajakRp.Text);
                    Assert.Equal("9900", main.txtServiceRp.Text);
                    // Each step works on the previous result: 100,000 − 10,000 = 90,000, + 9,000 =
                    // 99,000, + 9,900 = 108,900.
                    Assert.Equal("108,900", Ui.Field<TextBox>(main, "txtTotal").Text);
                }
            }
            finally { Ui.Scalar("UPDATE SETTING SET NILAI = '0' WHERE KODESETTING = 'S62'"); }
        }
    

        /// <summary>
        /// The order's customer (frmCariPelanggan) and a line's note (frmEditCatatan) reach the saved order; the
        /// order list then deletes it with a reason (FrmKeteranganHapus).
        /// </summary>
        [Fact]
        public void Order_ForACustomer_WithANote_DeletedWithAReason()
        {
            // ToString("D5") pads the remainder to five digits, so the customer code always has
            // six characters: a remainder of 42 gives "900042".
            string kode = Ui.Item("JUS UJI", 9000), meja = "M" + DateTime.Now.Ticks % 100000, pelanggan = "9" + (DateTime.Now.Ticks % 100000).ToString("D5");
            // The name is "BUDI " plus the code, so it is unique per run and shows up in the
            // ATASNAMA check below.
            Ui.Scalar("INSERT INTO PELANGGAN (KODE, IDJENISPELANGGAN, NAMA, STATUSAKTIF) VALUES (@p0, 11, @p1, 1)", pelanggan, "BUDI " + pelanggan);
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                ui.OnForm = f =>
                {
                    if (PilihMejaBaru(f, meja)) return true;
                    if (f is frmCariPelanggan cp)
                    {
                        cp.txtCari.Text = pelanggan;
                        // The grid is taken to hold the new customer at index 0 once the search
                        // text is typed.
                        cp.dgvData.CurrentCell = cp.dgvData.Rows[0].Cells[0];
                        Tombol(cp, "PILIH").PerformClick();
                        return true;
                    }
                    if (f is frmEditCatatan c) { c.txtCatatan.Text = "TANPA GULA"; Tombol(c, "SIMPAN").PerformClick(); return true; }
                    return false;
                };
                Ui.Call(main, "btnCariPelanggan_Click", main, EventArgs.Empty);
                Menu(main, kode);
                // The note goes to the current row, so the single order line is made current
                // before the note menu is called.
                main.dgvData.CurrentCell = main.dgvData.Rows[0].Cells[0];
                // The handler fills frmEditCatatan with TANPA GULA and saves it.
                Ui.Call(main, "nmCatatan_Click", main, EventArgs.Empty);
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Ui.Field<Button>(main, "btnTunda").PerformClick();
                string nomor = (string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", kode);
                // Joins the order header and its line: e.g. "900042 BUDI 900042 TANPA GULA", built
                // from code, name and note.
                Assert.Equal(pelanggan + " BUDI " + pelanggan + " TANPA GULA", Ui.Scalar("SELECT O.KODEPELANGGAN || ' ' || O.ATASNAMA || ' ' || D.CATATAN FROM ORDERPENJUALAN O JOIN DETAILORDERPENJUALAN D ON D.NOMORORDERPENJUALAN = O.NOMOR WHERE O.NOMOR = @p0", nomor));

                ui.OnForm = f =>
                {
                    if (Ui.Password(f)) return true;
                    if (f is Transaksi.frmDataOrder d)
                    {
                        var row = d.dgvDataDiTempat.Rows.Cast<DataGridViewRow>().First(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor);
                        d.dgvDataDiTempat.CurrentCell = row.Cells[1];
                        // The delete handler is given its own button as sender.
                        Ui.Call(d, "btnHapusDiTempat_Click", Ui.Field<Control>(d, "btnHapusDiTempat"), EventArgs.Empty);
                        // The list is closed by hand once the delete is done, so the call that
                        // opened it returns.
                        d.Close();
                        return true;
                    }
                    if (f is CymeNo.FrmHelper.FrmKeteranganHapus k) { k.txtKeterangan.Text = "SALAH PESAN"; Tombol(k, "OK").PerformClick(); return true; }
                    return false;
                };
                Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                // The order row itself is gone, not just marked.
                Assert.Equal(0, Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM ORDERPENJUALAN WHERE NOMOR = @p0", nomor)));
                // The reason typed into FrmKeteranganHapus is logged against the deleted order's
                // number.
                Assert.Equal("SALAH PESAN", Ui.Scalar("SELECT KETERANGAN FROM LOGHAPUSDATA WHERE REFNOMOR = @p0", nomor));
            }
        }
    

        /// <summary>
        /// Two open orders merged in the order list (Gabung Nota) and paid as one sale.
        /// </summary>
        [Fact]
        public void TwoOrders_MergedInTheOrderList_ArePaidAsOneSale()
        {
            string roti = Ui.Item("ROTI GABUNG", 10000), susu = Ui.Item("SUSU GABUNG", 7000);
            var nomor = new System.Collections.Generic.List<string>();
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // Each item is saved as its own order on its own table, giving two order numbers.
                foreach (string kode in new[] { roti, susu })
                {
                    // Declared inside the loop, so each handler lambda captures its own table
                    // name.
                    string meja = "G" + DateTime.Now.Ticks % 100000;
                    ui.OnForm = f => PilihMejaBaru(f, meja);
                    Menu(main, kode);
                    Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                    Ui.Field<Button>(main, "btnTunda").PerformClick();
                    nomor.Add((string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", kode));
                }
                ui.OnForm = f =>
                {
                    if (Ui.Password(f)) return true;
                    if (f is Transaksi.frmDataOrder d)
                    {
                        // Merge mode is switched on before the orders are ticked in the
                        // CheckGabungNota column.
                        Ui.Field<ToolStripMenuItem>(d, "MnGabungNotaOrder").PerformClick();
                        // Only the two orders made here are ticked; any other open orders in the
                        // list stay out.
                        foreach (DataGridViewRow r in d.dgvDataDiTempat.Rows)
                            if (nomor.Contains(r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString()))
                                r.Cells[Transaksi.NumberCellDataPenjualan.CheckGabungNota].Value = true;
                        // Bayar then takes both ticked orders to one frmBayar.
                        Ui.Field<ToolStripMenuItem>(d, "MnBayarOrder").PerformClick();
                        return true;
                    }
                    if (f is frmBayar b)
                    {
                        Ui.Field<Button>(b, "btnUangPas").PerformClick();
                        Ui.Field<Button>(b, "btnBayar").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                string jual = (string)Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", susu);
                // The merged sale has 10,000 + 7,000 = 17,000 and two sale lines, one from each
                // order.
                Assert.Equal("17000.00 2", Ui.Scalar("SELECT TOTALHARGA || ' ' || (SELECT COUNT(*) FROM DETAILPENJUALAN WHERE NOMORPENJUALAN = P.NOMOR) FROM PENJUALAN P WHERE NOMOR = @p0", jual));
                // Counts the two orders whose STATUSORDER is not 0 after payment; none may remain.
                Assert.Equal(0, Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM ORDERPENJUALAN WHERE NOMOR IN (@p0, @p1) AND STATUSORDER <> 0", nomor[0], nomor[1])));
            }
        }
    

        /// <summary>
        /// A delivery paid later (BAYAR NANTI) with a down payment is kept as an open order owing the rest.
        /// </summary>
        [Fact]
        public void Delivery_PaidLater_WithADownPayment_StaysAnOrder()
        {
            string kode = Ui.Item("PIZZA UJI", 12000), meja = "D" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // The order category is set before the order is built.
                Ui.Field<ComboBox>(main, "cboKategoriOrder").Text = "DELIVERY";
                string nomor = BayarNanti(main, ui, kode, meja, "5000");
                // The order is stored as category 3 and payment type 1. The 5,000 down payment
                // goes in TUNAI and KREDIT holds the rest: 12,000 − 5,000 = 7,000.
                Assert.Equal("3 1 5000.00 7000.00", Ui.Scalar("SELECT STATUSKATEGORIORDER || ' ' || STATUSJENISBAYAR || ' ' || TUNAI || ' ' || KREDIT FROM ORDERPENJUALAN WHERE NOMOR = @p0", nomor));
                // No sale line exists yet, because the order is still unpaid.
                Assert.Null(Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", kode) as string);
            }
        }
    

        /// <summary>
        /// An order on a table settled with BAYAR NANTI is listed in the order list's unpaid tab (BLM LUNAS) and paid
        /// there (BAYAR, frmBayarOrder).
        /// </summary>
        [Fact]
        public void Order_PaidLater_IsListedUnpaid_AndPaidFromThatTab()
        {
            string kode = Ui.Item("BAKMI UJI", 15000), meja = "L" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // "0" settles with no down payment, so the full 15,000 is still owed.
                string nomor = BayarNanti(main, ui, kode, meja, "0");
                bool listed = false, gone = false;
                ui.OnForm = f =>
                {
                    if (Ui.Password(f)) return true;
                    if (f is Transaksi.frmDataOrder d)
                    {
                        // A function rather than a row, so each call searches the grid again.
                        // After paying, it returns null once the order has left the unpaid tab.
                        Func<DataGridViewRow> row = () => d.dgvDataBlmLunas.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor);
                        TabControl tabs = Ui.Field<TabControl>(d, "tabMenuData");
                        TabPage tab = Ui.Field<TabPage>(d, "tabBelumBayar");
                        if (tabs.TabPages.Contains(tab)) tabs.SelectedTab = tab; // choosing a tab not shown hangs Mono
                        // Records whether the order was listed. Paying is only tried when it was,
                        // and gone stays false otherwise.
                        if (listed = row() != null)
                        {
                            d.dgvDataBlmLunas.CurrentCell = row().Cells[1];
                            (tab.Controls.Find("btnBayar", true).FirstOrDefault() as Button)?.PerformClick(); // the tab's own BAYAR
                            // If the tab has no btnBayar, the ?. skips the click, and gone stays
                            // false so the assertion fails with both flags in its message.
                            gone = row() == null;
                        }
                        // Unlike the branches that finish a dialog, this one returns false after
                        // paying.
                        return false;
                    }
                    if (f is Transaksi.frmBayarOrder bo)
                    {
                        Ui.Field<Button>(bo, "btnUangPas").PerformClick();
                        Ui.Field<Button>(bo, "btnBayar").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                Assert.True(listed && gone, "listed " + listed + ", gone after paying " + gone);
                // With no down payment the whole 15,000 is paid in cash.
                Assert.Equal("15000.00 15000.00", Ui.Scalar("SELECT TOTALHARGA || ' ' || TUNAI FROM PENJUALAN WHERE NOMORORDER = @p0", nomor));
            }
        }

        /// <summary>
        /// An order with a down payment, paid from the unpaid tab (frmBayarOrder) in banknotes: cash short of what is
        /// left is refused, what is left is taken with no change.
        /// </summary>
        [Fact]
        public void Order_WithADownPayment_PaidFromTheUnpaidTab_TakesWhatIsLeft()
        {
            string kode = Ui.Item("SOTO UJI", 15000), meja = "L" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // 5,000 down on a 15,000 item leaves 10,000 to pay.
                string nomor = BayarNanti(main, ui, kode, meja, "5000");
                ui.OnForm = f =>
                {
                    if (Ui.Password(f)) return true;
                    if (f is Transaksi.frmDataOrder d)
                    {
                        TabControl tabs = Ui.Field<TabControl>(d, "tabMenuData");
                        TabPage tab = Ui.Field<TabPage>(d, "tabBelumBayar");
                        if (tabs.TabPages.Contains(tab)) tabs.SelectedTab = tab;
                        // Throws if the order is not in the unpaid tab, failing the test here.
                        d.dgvDataBlmLunas.CurrentCell = d.dgvDataBlmLunas.Rows.Cast<DataGridViewRow>().First(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor).Cells[1];
                        (tab.Controls.Find("btnBayar", true).FirstOrDefault() as Button)?.PerformClick();
                        return false;
                    }
                    if (f is Transaksi.frmBayarOrder bo)
                    {
                        // One 5,000 note alone is short of the 10,000 left. The Bayar click after
                        // it should raise the shortage message asserted below.
                        Ui.Field<Button>(bo, "btnUang5Ribu").PerformClick();
                        Ui.Field<Button>(bo, "btnBayar").PerformClick(); // 5,000 of the 10,000 left
                        Ui.Field<Button>(bo, "btnUang5Ribu").PerformClick();
                        Ui.Field<Button>(bo, "btnBayar").PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnHistoriOrder_Click", main, EventArgs.Empty);
                Assert.Contains("Uang tunai masih kurang!!", ui.Messages);
                // LIST uses a comma between rows, so one exact string also proves that only one
                // sale was made. Cash is 10,000 with 0 change: the two 5,000 notes together cover
                // what is left.
                Assert.Equal("15000.00 5000.00 10000.00 0.00", Ui.Scalar("SELECT LIST(TOTALHARGA || ' ' || UANGMUKA || ' ' || TUNAI || ' ' || KEMBALI) FROM PENJUALAN WHERE NOMORORDER = @p0", nomor));
            }
        }
    

        /// <summary>
        /// Gives order line `row` a discount of 10 % through FrmUbahDiskon (MainForm's Ubah Diskon menu).
        /// </summary>
        static void Diskon10(MainForm main, Ui ui, int row)
        {
            // Replaces any earlier handler, so only FrmUbahDiskon is answered while the menu runs.
            ui.OnForm = f =>
            {
                if (!(f is CymeNo.FrmHelper.FrmUbahDiskon d)) return false;
                var persen = Ui.Field<TextBox>(d, "TxtDiskonPersen");
                // The percent box is focused before its text is set, as in the discount test
                // above.
                persen.Focus();
                persen.Text = "10";
                Ui.Field<Button>(d, "btnSimpan").PerformClick();
                return true;
            };
            // Selection is cleared first so the menu acts on line row alone.
            main.dgvData.ClearSelection(); main.dgvData.Rows[row].Selected = true;
            Ui.Call(main, "MnUbahDiskon_Click", main, EventArgs.Empty);
        }

        /// <summary>
        /// A line discount's receipt (NOTA 6CM) shows its percent, as setting D23 (Tampilkan Persen Diskon Pada Nota,
        /// "1" in the seed) says from the start, the settings form never opened: 2 x 30,000 less 10 %.
        /// </summary>
        [Fact]
        public void Receipt_OfADiscountedLine_ShowsItsPercent_AsStored()
        {
            string kode = Ui.Item("ES UJI", 30000);
            long awal = new FileInfo(Struk).Length;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                // The receipt type is saved before the order, so the receipt printed by this sale
                // uses NOTA 6CM.
                CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 6CM");
                Menu(main, kode);
                Diskon10(main, ui, 0);
                Lunas(main, ui, kode, "cbNotaKasir");
            }
            // The parentheses and % are escaped, and \s* allows any padding before the amount. 10
            // % of 60,000 is the 6,000 expected here.
            Assert.Matches(@"Diskon \(10%\)\s*-6,000", Baca(awal, Struk, "Kembali"));
        }

        /// <summary>
        /// Order lines: an item discount through FrmUbahDiskon, a quantity typed in the grid, a line removed;
        /// the subtotal follows each.
        /// </summary>
        [Fact]
        public void OrderLines_ItemDiscount_Quantity_AndRemoval_UpdateTheSubtotal()
        {
            string sate = Ui.Item("SATE UJI", 20000), krupuk = Ui.Item("KRUPUK UJI", 5000);
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                Menu(main, sate); Menu(main, krupuk);
                var g = main.dgvData;
                Diskon10(main, ui, 0);
                // The grid's Total cell holds a plain number: 20,000 less 10 % is 18,000.
                Assert.Equal("18000", g.Rows[0].Cells[NumberCellsDataOrder.Total].Value.ToString());

                // Writing Value from code does not raise CellEndEdit, so the handler is called on
                // the next line for column QTY, row 1.
                g.Rows[1].Cells[NumberCellsDataOrder.QTY].Value = "3";
                Ui.Call(main, "dgvData_CellEndEdit", g, new DataGridViewCellEventArgs(NumberCellsDataOrder.QTY, 1));
                // 18,000 + 3 x 5,000 = 33,000.
                Assert.Equal("33,000", Ui.Field<TextBox>(main, "txtSubTotal").Text);

                g.ClearSelection(); g.Rows[1].Selected = true;
                // Removes the selected krupuk line, leaving only the discounted sate.
                Ui.Call(main, "mnHapusRows_Click", main, EventArgs.Empty);
                // Only the 18,000 sate line is left.
                Assert.Equal("18,000", Ui.Field<TextBox>(main, "txtSubTotal").Text);
            }
        }

        /// <summary>
        /// A scanned item priced by quantity (price rule 4) takes the price of the tier that holds one item,
        /// not its unit price.
        /// </summary>
        [Fact]
        public void ScannedItem_PricedByQuantity_TakesThePriceOfItsTier()
        {
            // The barcode is "899" followed by the item code without its first character.
            string teh = Ui.Item("TEH UJI", 15000), barcode = "899" + teh.Substring(1);
            // STATUSHARGAJUAL 4 makes the price depend on quantity.
            Ui.Scalar("UPDATE BARANG SET STATUSHARGAJUAL = 4 WHERE KODE = @p0", teh);
            Ui.Scalar("INSERT INTO DETAILBARCODE (KODEBARANG, IDSATUAN, BARCODE) VALUES (@p0, 1, @p1)", teh, barcode);
            // The unit row sets one item per unit at 15,000, the price the scan must not take.
            Ui.Scalar("INSERT INTO DETAILSATUAN (KODEBARANG, IDSATUAN, NILAI, HARGAJUAL) VALUES (@p0, 1, 1, 15000)", teh);
            // A tier from 1 to 10 items at 12,000. A single scanned item falls inside it.
            Ui.Scalar("INSERT INTO DETAILHGJUMLAHJUAL (KODEBARANG, NILAIAWAL, NILAIAKHIR, HARGAJUAL) VALUES (@p0, 1, 10, 12000)", teh);
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                var scan = Ui.Field<Control>(main, "txtScanBarcode");
                scan.Text = barcode;
                // Enter in the scan box is sent straight to its KeyDown handler to add the scanned
                // item.
                Ui.Call(main, "txtScanBarcode_KeyDown", scan, new KeyEventArgs(Keys.Enter));
                // The line takes the tier's 12,000, not the 15,000 unit price.
                Assert.Equal("12000", main.dgvData.Rows[0].Cells[NumberCellsDataOrder.HargaJual].Value.ToString());
            }
        }
    }
}
