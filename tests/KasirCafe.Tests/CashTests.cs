/*
 * Drives KasirCafe's cash, customer, settings, closing and logout features end to end: each test
 * gets a logged-in MainForm from Ui.Start, then invokes its private click handlers by reflection
 * while the onForm callback answers whatever modal form opens. Results are checked three ways:
 * through the DAO and settings helpers, through raw SQL with Ui.Scalar, and by reading the bytes
 * appended to the POS58 spool file after an offset taken before the action. onForm is reassigned
 * inside each test and read at call time by the handler the constructor installs, so assigning it
 * before triggering the UI is enough. Tests seed their own rows with tick-based names or UPDATE OR
 * INSERT, so reruns against the same database do not collide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CymeNo.Settings;
using KasirCafe.DataMaster;
using KasirCafe.FormHelper;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using MobileService.Model.Entity;
using Xunit;

namespace KasirCafe.Tests
{
    /// <summary>
    /// KasirCafe through MainForm after login: customers, cash, password-locked menus, settings, closing, logout.
    /// Modal forms are answered by Ui as a user would (message boxes: Yes/OK, their texts kept; other forms: the
    /// test's handler, run after the tick so it may open dialogs itself; a password it leaves: ADMIN's).
    /// </summary>
    public class CashTests : IDisposable
    {
        /// <summary>
        /// Spool file of the POS58 queue; tests record its length first and read only the bytes
        /// that follow.
        /// </summary>
        private const string Slip = "/var/spool/receipts/POS58";
        /// <summary>
        /// Per-test handler for modal forms, returning true when it answered the form; the default
        /// no-op lets tests that open no dialogs skip it.
        /// </summary>
        private Func<Form, bool> onForm = f => false;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own Ui and
        /// its own handlers.
        /// </summary>
        private readonly Ui ui = new Ui();
        private readonly MainForm main;

        public CashTests()
        {
            // The lambda reads the onForm field on every call instead of capturing its value now,
            // so later assignments in a test take effect; when onForm returns false, Ui.Password
            // gets a chance to fill the password form.
            ui.OnForm = f => onForm(f) || Ui.Password(f);
            // Set before MainForm starts so the sales slips these tests read go to the POS58
            // queue.
            Penjualan.Save(EnumSave.PRINT_NAMA_PRINTER_PENJUALAN, "POS58");
            main = Ui.Start();
        }

        public void Dispose()
        {
            ui.Dispose();
            main.Close();
        }

        /// <summary>
        /// Runs a private event handler by name with the object itself as sender and empty event
        /// args, as a click would.
        /// </summary>
        private static void Call(object o, string method) => Ui.Call(o, method, o, EventArgs.Empty);

        /// <summary>The bytes the printer queue got after `from`, waiting for CUPS to write them.</summary>
        private static string Printed(long from, string expect)
        {
            // Starts empty so the loop below runs at least once.
            string text = string.Empty;
            // Polls up to 100 times at 100 ms, about 10 s, until expect appears; on timeout it
            // returns whatever was read, so the caller's asserts show the actual text.
            for (int i = 0; i < 100 && !text.Contains(expect); i++)
            {
                Thread.Sleep(100);
                var all = File.ReadAllBytes(Slip);
                // Decodes the bytes after from with code page 437; Min and Max clamp so a file
                // shorter than from gives an empty string instead of an error: from 500 and length
                // 300 give start 300 and count 0.
                text = Encoding.GetEncoding(437).GetString(all, (int)Math.Min(from, all.Length), (int)Math.Max(0, all.Length - from));
            }
            return text;
        }

        [Fact]
        public void CashIn_FromMainForm_IsListedWithItsDetail_AndTheSlipIsPrinted()
        {
            // Offset of the spool before the test; only bytes after it belong to this slip.
            long from = new FileInfo(Slip).Length;
            // Balance before the entry, so the assert below can check a rise of exactly 75,310.
            double saldo = KasDao.GetSaldoKas("KS0001");
            frmKasMasukKeluar entry = null;
            var lists = new List<DataGridView>();
            // The list form opens first; its add button opens the entry form modally, and that
            // nested form is answered by the second branch before the list's grid is captured, so
            // the grid already reflects the save.
            onForm = f =>
            {
                if (f is frmDataTransaksiKas kas)
                {
                    Call(kas, "btnTambahKasMasuk_Click");
                    lists.Add(kas.dgvDataKasMasuk);
                    kas.Close();
                    return true;
                }
                if (f is frmKasMasukKeluar k)
                {
                    entry = k;
                    k.cboAkun.Text = "PENDAPATAN LAIN-LAIN";
                    k.txtJumlah.Text = "75310";
                    k.txtKeterangan.Text = "SETOR MODAL K7";
                    // Saving closes the entry form; entry keeps it so its Nomor can be read after
                    // it closes.
                    k.btnSimpan.PerformClick();
                    return true;
                }
                return false;
            };
            Call(main, "btnTransaksiKas_Click");

            // The captured messages are the failure text, so a refused save shows the app's own
            // message.
            Assert.True(entry != null && entry.Nomor.StartsWith("KM"), string.Join("|", ui.Messages));
            Assert.Equal(saldo + 75310, KasDao.GetSaldoKas("KS0001"));
            // Single also asserts that the list form was opened exactly once.
            var rows = ((DataTable)lists.Single().DataSource).Rows.Cast<DataRow>();
            Assert.Contains(rows, r => r["nomor"].ToString() == entry.Nomor && r["catatan"].ToString() == "SETOR MODAL K7");
            // Waits for the thousands-separated amount; the Total line's padding is then compared
            // literally.
            string slip = Printed(from, "75,310");
            Assert.Contains("PENDAPATAN LAIN-LAIN", slip);
            Assert.Contains("Total                     75,310", slip);
        }

        [Fact]
        public void CashOut_AboveTheBalance_IsRefused_WhileMinusCashIsNotAllowed()
        {
            // Precondition: the minus-cash setting stored in the database must be "0", or the
            // refusal below would not apply.
            Assert.Equal("0", SettingAppHelper.GetNilaiSetting(KodeSettings.LainLainIzinkanKasMinus));
            double saldo = KasDao.GetSaldoKas("KS0001");
            // Row count before the attempt, to prove afterwards that nothing was inserted.
            int before = Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM TRANSAKSIKAS"));
            using (var k = new frmKasMasukKeluar("TAMBAH KAS KELUAR", EnumTransaksi.KasKeluar))
            {
                k.Show();
                k.cboAkun.Text = "BEBAN OPERASIONAL";
                // One thousand above the current balance, written with the invariant culture so a
                // fractional balance keeps a dot: a balance of 150000 gives "151000".
                k.txtJumlah.Text = (saldo + 1000).ToString(CultureInfo.InvariantCulture);
                // Printing is turned off so a refused save cannot leave a slip either.
                k.chkCetak.Checked = false;
                k.btnSimpan.PerformClick();
                // DialogResult None means the form stayed open instead of closing with a result.
                Assert.Equal(DialogResult.None, k.DialogResult);
            }
            // The message box was answered by Ui, which keeps its text in Messages.
            Assert.Contains(ui.Messages, m => m.Contains("Saldo kas tidak mencukupi!"));
            Assert.Equal(before, Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM TRANSAKSIKAS")));
            Assert.Equal(saldo, KasDao.GetSaldoKas("KS0001"));
        }

        [Fact]
        public void Transfer_MovesCashBetweenAccounts_AndIsListed()
        {
            // Creates or refreshes the second cash account idempotently, so reruns reuse KS0K7.
            Ui.Scalar("UPDATE OR INSERT INTO KAS (KODE, NAMA, KODEAKUN, STATUSAKTIF) VALUES ('KS0K7', 'BANK K7', '110201', 1) MATCHING (KODE)");
            // Adds a 40,000 entry on KS0001 ahead of the transfer; Itemkas is fixed-width, with
            // the account code, amount and note each padded to 50 characters.
            KasDao.SimpanKasMasukOrKeluar(new KasMasukOrKeluarDT { KodeKas = "KS0001", KodeUser = "ADMIN", NoBukti = "OTOMATIS", Tanggal = DateTime.Now,
                PosisiKas = 1, Itemkas = "310101".PadRight(50) + "40000".PadRight(50) + "MODAL".PadRight(50) });
            double asal = KasDao.GetSaldoKas("KS0001"), tujuan = KasDao.GetSaldoKas("KS0K7");
            DataTable list = null;
            onForm = f =>
            {
                if (f is frmDataTransaksiKas kas)
                {
                    Call(kas, "btnTambahTransferKas_Click");
                    list = (DataTable)kas.dgvDataTransferKas.DataSource;
                    kas.Close();
                    return true;
                }
                if (f is frmMutasiKas m)
                {
                    // The destination account is chosen by its display name, as typed into the
                    // combo.
                    m.cboKasTujuan.Text = "BANK K7";
                    m.txtJumlah.Text = "25000";
                    m.txtKeterangan.Text = "TRANSFER K7";
                    m.btnSimpan.PerformClick();
                    return true;
                }
                return false;
            };
            Call(main, "btnTransaksiKas_Click");

            // Assert.True with the messages as failure text shows why a transfer was refused.
            Assert.True(asal - 25000 == KasDao.GetSaldoKas("KS0001"), string.Join("|", ui.Messages));
            Assert.Equal(tujuan + 25000, KasDao.GetSaldoKas("KS0K7"));
            Assert.Contains(list.Rows.Cast<DataRow>(), r => r.ItemArray.Contains("TRANSFER K7"));
        }

        [Fact]
        public void LockedMenu_RefusesAWrongPassword_AndOpensForTheRightOne()
        {
            // Locks the menu on this MainForm, so opening the cash list first asks for
            // frmPassword.
            main.KunciMenuDenganPassword = KasirCafe.Helper.PengaturanHelper.EnumStatusYaTidak.Ya;
            var pesan = new List<string>();
            bool opened = false;
            onForm = f =>
            {
                if (f is frmPassword p)
                {
                    p.txtUsername.Text = "ADMIN";
                    // A wrong password leaves the dialog open with DialogResult None and a
                    // message, recorded before the retry replaces it.
                    p.txtPassword.Text = "salah";
                    p.btnLogin.PerformClick();
                    pesan.Add(p.lblPesan.Text + "|" + p.DialogResult);
                    // The retry uses the same dialog instance, which then lets the cash list open.
                    p.txtPassword.Text = "admin";
                    p.btnLogin.PerformClick();
                    return true;
                }
                if (f is frmDataTransaksiKas kas) { opened = true; kas.Close(); return true; }
                return false;
            };
            Call(main, "btnTransaksiKas_Click");

            // Single proves the password form appeared once: the retry happened inside the same
            // dialog.
            Assert.Equal("Username atau password salah, atau tidak punya akses!|None", pesan.Single());
            Assert.True(opened);
        }

        [Fact]
        public void NewCustomer_FromTheCustomerSearch_BecomesTheOrdersCustomer_AndIsFoundByCard()
        {
            // Card number unique per run from the clock: ticks ending in 12345678 give K712345678.
            string kartu = "K7" + DateTime.Now.Ticks % 100000000;
            onForm = f =>
            {
                if (f is frmCariPelanggan cari)
                {
                    cari.btnTambah.PerformClick();
                    // The customer form opened by the add button is owned by the search form and
                    // found through OwnedForms; Single asserts exactly one such form.
                    var p = (frmPelanggan)cari.OwnedForms.Single();
                    // Ui.Field reaches the form's private controls by their field names.
                    Ui.Field<Control>(p, "txtNama").Text = "PELANGGAN " + kartu;
                    Ui.Field<ComboBox>(p, "cboJenisPelanggan").Text = "UMUM";
                    Ui.Field<Control>(p, "txtNomorMember").Text = kartu;
                    Call(p, "btnSimpan_Click");
                    return true;
                }
                return false;
            };
            Call(main, "btnCariPelanggan_Click");

            // "000000" is the code the order falls back to when no customer is set, as Kosong
            // shows below.
            string kode = main._KodePelanggan;
            Assert.True(kode != "000000", string.Join("|", ui.Messages));
            Assert.Equal("PELANGGAN " + kartu, main.txtAtasNama.Text);
            Assert.Equal(kartu, Ui.Scalar("SELECT NOMORKARTU FROM PELANGGAN WHERE KODE = @p0", kode));

            // Kosong clears the order, which resets the customer to 000000.
            main.Kosong();
            Assert.Equal("000000", main._KodePelanggan);
            main.txtAtasNama.Text = kartu;
            // Invokes the private KeyDown handler with Return as if it were typed; a card number
            // in the name box then looks the customer up.
            main.GetType().GetMethod("txtAtasNama_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main, new object[] { main.txtAtasNama, new KeyEventArgs(Keys.Return) });
            Assert.Equal(kode, main._KodePelanggan);
            // The default customer row 000000 must keep its name UMUM, so picking another customer
            // did not overwrite it.
            Assert.Equal("UMUM", Ui.Scalar("SELECT NAMA FROM PELANGGAN WHERE KODE = '000000'"));
        }

        [Fact]
        public void Customer_EditedFromTheCustomerSearch_KeepsItsCard_AndIsSaved()
        {
            // Code is 8 followed by five tick digits, so ticks ending in 04217 give 804217 and the
            // card KB804217.
            string kode = "8" + (DateTime.Now.Ticks % 100000).ToString("D5"), kartu = "KB" + kode;
            Ui.Scalar("INSERT INTO PELANGGAN (KODE, IDJENISPELANGGAN, NAMA, NOMORKARTU, STATUSAKTIF) VALUES (@p0, 11, @p1, @p2, 1)", kode, "LAMA " + kode, kartu);
            onForm = f =>
            {
                if (!(f is frmCariPelanggan cari)) return false;
                // Typing the code filters the grid, so row 0 is the customer inserted above.
                cari.txtCari.Text = kode;
                cari.dgvData.CurrentCell = cari.dgvData.Rows[0].Cells[0];
                cari.btnUbah.PerformClick();
                var p = (frmPelanggan)cari.OwnedForms.Single();
                Ui.Field<Control>(p, "txtNama").Text = "BARU " + kode;
                Call(p, "btnSimpan_Click");
                return false; // a refused save leaves the search open: closed here
            };
            Call(main, "btnCariPelanggan_Click");

            // Name and card are read as one concatenated value: the new name with the card
            // unchanged.
            Assert.Equal("BARU " + kode + " " + kartu, Ui.Scalar("SELECT NAMA || ' ' || NOMORKARTU FROM PELANGGAN WHERE KODE = @p0", kode));
        }

        [Fact]
        public void Settings_SavedOnClose_AreReadBackAtTheNextStart_WithPrinterGroups()
        {
            Penjualan.Save(EnumSave.PRINT_TIPE_NOTA_PENJUALAN, "Nota 8cm"); // the setting's default
            // Unique group name per run, so reruns do not find an older group with the same name.
            string grup = "DAPUR K7 " + DateTime.Now.Ticks % 100000;
            var printers = new List<string>();
            onForm = f =>
            {
                // frmEditGroupPrinter is opened by btnTambah_Click below; the new group is named
                // and saved there.
                if (f is frmEditGroupPrinter g) { Ui.Field<Control>(g, "txtNama").Text = grup; Call(g, "btnSimpan_Click"); return true; }
                if (!(f is frmPengaturan p)) return false;
                var cboPrinter = Ui.Field<ComboBox>(p, "cboDefaultNamaPrinter");
                // Collects the printer names offered by the combo, which must include the POS58
                // queue.
                printers.AddRange(cboPrinter.Items.Cast<object>().Select(x => x.ToString()));
                cboPrinter.Text = "POS58";
                Ui.Field<ComboBox>(p, "cboKunciMenuDenganPassword").Text = "Tidak";
                // The tax and order-slip count set here are read back after the reload and from a
                // fresh MainForm below.
                Ui.Field<NumericUpDown>(p, "numPPn").Value = 11;
                Ui.Field<NumericUpDown>(p, "nmJmlCetakOrder").Value = 2;
                Call(p, "btnTambah_Click");
                // Collects each printer-group panel's label after the new group is added,
                // expecting PRINTER 'name' for it.
                printers.AddRange(Ui.Field<FlowLayoutPanel>(p, "flowLayoutPanel1").Controls.Cast<Control>().Select(c => Ui.Field<Label>(c, "lblKategoriPrinter").Text));
                printers.AddRange(new[] { "rdoNotaA4", "rdoNota21cm", "rdoNota9cm", "rdoNota8cm", "rdoNota6cm", "rdoNotaBesar" }
                    .Select(r => Ui.Field<RadioButton>(p, r)).Where(r => r.Checked).Select(r => "TIPE " + r.Text));
                p.Close();
                return true;
            };
            Call(main, "btnPengaturan_Click");

            // No "Not found" message may appear while the settings form loads or saves.
            Assert.DoesNotContain(ui.Messages, m => m.Contains("Not found"));
            Assert.Contains("POS58", printers);
            Assert.Contains("TIPE NOTA 8CM", printers);
            Assert.Contains("PRINTER '" + grup + "'", printers);
            // the next start: CymeNo.Settings reads its stored file again, MainForm reads the SETTING table
            var store = typeof(Penjualan).Assembly.GetType("CymeNo.Settings.Helper.SettingsPenjualan");
            ((System.Configuration.ApplicationSettingsBase)store.GetProperty("Default").GetValue(null)).Reload();
            // After the reload, the printer name comes from the stored settings file, proving that
            // closing the form saved it.
            Assert.Equal("POS58", Penjualan.PrinterNameCetakNota);
            var order = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("KasirCafe.Properties.Settings").GetProperty("Default").GetValue(null);
            order.Reload();
            Assert.Equal(2, order["NotaOrderJmlCetakNota"]); // Jumlah Cetak Order, the order slips MainForm prints
            // Restored to 1 and saved, so later tests print a single order slip.
            order["NotaOrderJmlCetakNota"] = 1;
            order.Save();
            // The new MainForm is never shown, so the lock and tax values must be read while it is
            // constructed.
            using (var next = new MainForm())
            {
                Assert.Equal(KasirCafe.Helper.PengaturanHelper.EnumStatusYaTidak.Tidak, next.KunciMenuDenganPassword);
                Assert.Equal(11, next.NilaiPajakPersen);
            }
            // The saved group's row holds the default printer chosen on the form.
            Assert.Equal("POS58", Ui.Scalar("SELECT DEFAULTPRINTER FROM MERKBARANG WHERE NAMA = @p0 AND STATUS = 3", grup));
            // Restores the lock and the default tax in the SETTING table for the other tests.
            SettingAppHelper.UpdateSetting(KodeSettings.LainLainKunciMenuDenganPassword, "1");
            SettingAppHelper.UpdateSetting(KodeSettings.LainLainDefaultPpn, "10");
        }

        /// <summary>
        /// A printer group whose stored printer is not installed here keeps it when the settings form opens and closes.
        /// </summary>
        [Fact]
        public void Settings_KeepAPrinterGroupsPrinter_NotInstalledHere()
        {
            string grup = "BAR K7 " + DateTime.Now.Ticks % 100000;
            // The group's printer is a name that is not an installed queue.
            Ui.Scalar("INSERT INTO MERKBARANG (NAMA, STATUS, DEFAULTPRINTER) VALUES (@p0, 3, 'PRINTER LAMA')", grup);
            try
            {
                // The settings form is only opened and closed, with nothing changed.
                onForm = f => { if (!(f is frmPengaturan p)) return false; p.Close(); return true; };
                Call(main, "btnPengaturan_Click");
                Assert.Equal("PRINTER LAMA", Ui.Scalar("SELECT DEFAULTPRINTER FROM MERKBARANG WHERE NAMA = @p0", grup));
            }
            finally { Ui.Scalar("DELETE FROM MERKBARANG WHERE NAMA = @p0", grup); }
        }

        [Fact]
        public void Closing_PrintsTheCountedCashAndTheDeposit_OfThatShift()
        {
            long from = new FileInfo(Slip).Length;
            // A fixed moment used both as the record's time and as both ends of the print and list
            // ranges, so both cover this record.
            var tanggal = new DateTime(2026, 12, 1, 21, 30, 0);
            // Recorded 500,000, counted 480,000, deposited 300,000: the difference is 480,000 −
            // 500,000 = −20,000, and counted less deposited is 480,000 − 300,000 = 180,000, which
            // the asserts below look for.
            KasDao.SimpanTutupTransaksi(new TUHLTutupTransaksi { KodeCabang1 = "PST", KodeCabang2 = "PST", KodeKas = "KS0001", KodeKas2 = "KS0001",
                KodeUser = "ADMIN", Tanggal = tanggal, NoBukti = "OTOMATIS", JumlahTercatat = 500000, JumlahSebenarnya = 480000, JumlahSetor = 300000,
                Penyesuaian = 1, Keterangan = "TUTUP K7" });
            // Prints directly as a 6 cm slip for this user and range, without a form.
            PrintOptionHelper.PrintTutupTransaksiKas(EnumPrintNota.TutupTransaksiKas, EnumPrintTipeNota.Nota6cm, tanggal, tanggal, "ADMIN");

            // Waits for SALDO in the new spool bytes before checking the amounts.
            string slip = Printed(from, "SALDO");
            Assert.Contains("NOTA TUTUP TRANSAKSI", slip);
            Assert.Contains("500,000", slip);
            Assert.Contains("-20,000", slip);
            Assert.Contains("180,000", slip);
            var list = KasDao.GetDataTutupTransaksi(tanggal, tanggal, "Semua", "Semua");
            // The list computes the same difference, −20,000, and keeps the deposit.
            Assert.Contains(list, t => t.Keterangan == "TUTUP K7" && t.Selisih == -20000 && t.Setor == 300000);
        }

        [Fact]
        public void Logout_RunsTheLoginAgain_WithAFreshMainForm()
        {
            // MainForms found by the timer, in the order they appeared.
            var mains = new List<MainForm>();
            int logins = 0;
            onForm = f =>
            {
                if (!(f is frmLogin l)) return false;
                l.txtUsername.Text = "ADMIN";
                l.txtPassword.Text = "admin";
                // The first two logins succeed and the third is cancelled, which ends the run; the
                // asserts below expect three logins and two MainForms.
                if (++logins < 3) l.btnLogin.PerformClick(); else l.btnBatal.PerformClick();
                return true;
            };
            // A WinForms timer ticks inside Login's message loop every 50 ms, finds each new
            // visible MainForm other than the test's own and presses its logout handler.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Skips the test's own MainForm and those already logged out, so each form is
                    // logged out once.
                    var m = Application.OpenForms.OfType<MainForm>().FirstOrDefault(x => x != main && x.Visible && !mains.Contains(x));
                    if (m == null) return;
                    mains.Add(m);
                    Call(m, "dungeonButtonLeft2_Click");
                };
                timer.Start();
                // Program.Login is private to the app, so it is found and invoked by reflection;
                // it returns only after the cancelled login.
                typeof(MainForm).Assembly.GetType("KasirCafe.Program").GetMethod("Login").Invoke(null, null);
                Application.DoEvents(); // the quit message of the last Application.Exit, so later loops run
            }

            Assert.Equal(3, logins);
            Assert.Equal(2, mains.Count);
            Assert.NotSame(mains[0], mains[1]);
            // Every MainForm it made was logged out and disposed.
            Assert.True(mains.All(m => m.IsLogout && m.IsDisposed));
        }

        [Fact]
        public void CashEntry_OfAClosedShift_IsNotDeletedFromTheList()
        {
            // A separate cash account, so closing its shift cannot affect other tests' entries on
            // KS0001.
            Ui.Scalar("UPDATE OR INSERT INTO KAS (KODE, NAMA, KODEAKUN, STATUSAKTIF) VALUES ('KS0K8', 'LACI K7', '110101', 1) MATCHING (KODE)");
            // The entry is saved first and the closing one minute later, so the entry falls inside
            // the closed shift.
            string nomor = KasDao.SimpanKasMasukOrKeluar(new KasMasukOrKeluarDT { KodeKas = "KS0K8", KodeUser = "ADMIN", NoBukti = "OTOMATIS",
                Tanggal = DateTime.Now, PosisiKas = 1, Itemkas = "310101".PadRight(50) + "1234".PadRight(50) + "LACI".PadRight(50) });
            KasDao.SimpanTutupTransaksi(new TUHLTutupTransaksi { KodeKas = "KS0K8", KodeKas2 = "KS0K8", KodeUser = "ADMIN", Tanggal = DateTime.Now.AddMinutes(1),
                NoBukti = "OTOMATIS", JumlahTercatat = 1234, JumlahSebenarnya = 1234, Penyesuaian = 1, Keterangan = "TUTUP LACI K7" });
            using (var kas = new frmDataTransaksiKas())
            {
                kas.Show();
                Call(kas, "btnTampilkanData_Click");
                // Selects only the row whose second column holds the new entry's number.
                foreach (DataGridViewRow r in kas.dgvDataKasMasuk.Rows) r.Selected = r.Cells[1].Value.ToString() == nomor;
                Call(kas, "btnHapusKasMasuk_Click");
            }
            Assert.Contains(ui.Messages, m => m.Contains("Data tidak bisa dihapus karena sudah tutup transaksi!!"));
            // The entry is still stored once after the delete was refused.
            Assert.Equal(1, Convert.ToInt32(Ui.Scalar("SELECT COUNT(*) FROM TRANSAKSIKAS WHERE NOMOR = @p0", nomor)));
        }
    }
}
