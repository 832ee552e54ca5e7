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
    public class OrderTests
    {
        const string Struk = "/var/spool/receipts/POS58";

        static void Menu(MainForm main, string kode)
        {
            var t = Ui.Field<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls.OfType<ucAddMenu>().First(x => Ui.Field<string>(x, "KodeBarang") == kode);
            Ui.Call(t, "hopePictureBox1_DoubleClick", t, EventArgs.Empty);
        }

        static Button Tombol(Form f, string text)
        {
            return f.Controls.OfType<Button>().First(b => b.Text == text);
        }

        /// <summary>
        /// Adds a table through frmDataMeja/frmMeja and ticks it for the order (MainForm's table button).
        /// </summary>
        static bool PilihMejaBaru(Form f, string meja)
        {
            if (f is frmDataMeja dm)
            {
                dm.btnTambah.PerformClick();
                var tile = dm.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ucAddMeja>()
                    .First(x => Ui.Field<Control>(x, "txtNamaMeja").Text == meja);
                Ui.Field<CheckBox>(tile, "cbPilihMeja").Checked = true;
                dm.btnPilih.PerformClick();
                return true;
            }
            if (f is frmMeja fm) { fm.txtNamaMeja.Text = meja; Tombol(fm, "SIMPAN").PerformClick(); return true; }
            return false;
        }

        [Fact]
        public void Order_OfTwoItems_PaidInCash_GivesSale_Stock_AndReceipt()
        {
            string kopi = Ui.Item("KOPI UJI", 15000), roti = Ui.Item("ROTI UJI", 10000);
            string meja = "M" + DateTime.Now.Ticks % 100000;
            long awal = new FileInfo(Struk).Length;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                Menu(main, kopi); Menu(main, kopi); Menu(main, roti);
                ui.OnForm = f =>
                {
                    if (PilihMejaBaru(f, meja)) return true;
                    if (f is FrmPilihCetakNotaBayar pc) { Ui.Field<CheckBox>(pc, "cbNotaKasir").Checked = true; Ui.Field<Button>(pc, "btnCetak").PerformClick(); return true; }
                    if (f is frmBayar b)
                    {
                        Ui.Field<Control>(b, "txtTunai").Text = "50000";
                        ((Button)Ui.Field<Control>(b, "btnBayar")).PerformClick();
                        return true;
                    }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Assert.Equal(meja, main.txtMeja.Text);
                Assert.Equal("40,000", Ui.Field<Control>(main, "txtTotal").Text);
                main.btnBayar.PerformClick();

                string nomor = (string)Ui.Scalar("SELECT MAX(NOMORPENJUALAN) FROM DETAILPENJUALAN WHERE KODEBARANG = @p0", roti);
                Assert.Equal("40000.00 40000.00 10000.00", Ui.Scalar("SELECT TOTALHARGA || ' ' || TUNAI || ' ' || KEMBALI FROM PENJUALAN WHERE NOMOR = @p0", nomor));
                Assert.Equal(-2m, Ui.Scalar("SELECT SUM(JUMLAH * POSISI) FROM KARTUSTOK WHERE NOMOR = @p0 AND KODEBARANG = @p1", nomor, kopi));
                Assert.Equal(0, main.dgvData.Rows.Count);
                string struk = "";
                for (int i = 0; i < 50 && !struk.Contains("Kembali"); i++)
                {
                    Ui.Pump(100);
                    struk = Encoding.ASCII.GetString(File.ReadAllBytes(Struk).Skip((int)awal).ToArray());
                }
                Assert.Contains(nomor, struk);
                Assert.Contains("KOPI UJI", struk);
                Assert.Contains("ROTI UJI", struk);
                Assert.Matches(@"Kembali\s*:\s*10,000", struk);
            }
        }
    

        /// <summary>
        /// An order saved on a table (Tunda), added to later from the table's tile (Pesanan Baru), then paid from the
        /// order list (frmDataOrder, dine-in tab, Bayar).
        /// </summary>
        [Fact]
        public void Order_SavedOnTable_AddedToLater_PaidFromOrderList()
        {
            string teh = Ui.Item("TEH UJI", 8000), nasi = Ui.Item("NASI UJI", 20000);
            string meja = "M" + DateTime.Now.Ticks % 100000;
            using (var main = Ui.Start())
            using (var ui = new Ui())
            {
                ui.OnForm = f => PilihMejaBaru(f, meja);
                Menu(main, teh);
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Ui.Field<Button>(main, "btnTunda").PerformClick();
                string nomor = (string)Ui.Scalar("SELECT MAX(NOMORORDERPENJUALAN) FROM DETAILORDERPENJUALAN WHERE KODEBARANG = @p0", teh);
                Assert.NotNull(nomor);
                Assert.Equal(0, main.dgvData.Rows.Count);

                ui.OnForm = f =>
                {
                    if (f is frmDataMeja dm)
                    {
                        var tile = dm.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ucAddMeja>()
                            .First(x => Ui.Field<Control>(x, "txtNamaMeja").Text == meja);
                        Ui.Call(tile, "lblTambahMenu_Click", tile, EventArgs.Empty);
                        return true;
                    }
                    if (f is frmPesan p) { p.DialogResult = DialogResult.Yes; return true; }
                    return false;
                };
                Ui.Call(main, "btnCariMeja_Click", main, EventArgs.Empty);
                Assert.Equal(1, main.dgvData.Rows.Count);
                Menu(main, nasi);
                Ui.Field<Button>(main, "btnTunda").PerformClick();
                Assert.Equal("1 2", Ui.Scalar("SELECT LIST(STATUSTAMBAHMENU, ' ') FROM (SELECT STATUSTAMBAHMENU FROM DETAILORDERPENJUALAN WHERE NOMORORDERPENJUALAN = @p0 ORDER BY NOURUT)", nomor));

                ui.OnForm = f =>
                {
                    if (f is frmPassword pw) { pw.txtUsername.Text = "ADMIN"; pw.txtPassword.Text = "admin"; pw.btnLogin.PerformClick(); return true; }
                    if (f is Transaksi.frmDataOrder d)
                    {
                        var row = d.dgvDataDiTempat.Rows.Cast<DataGridViewRow>().First(r => r.Cells[Transaksi.NumberCellDataPenjualan.Nomor].Value.ToString() == nomor);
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
                Assert.Equal("28000.00 0 2", Ui.Scalar("SELECT P.TOTALHARGA || ' ' || O.STATUSORDER || ' ' || O.STATUSJENISBAYAR FROM PENJUALAN P JOIN ORDERPENJUALAN O ON O.NOMOR = P.NOMORORDER WHERE O.NOMOR = @p0", nomor));
                Assert.Equal(0, main.dgvData.Rows.Count);
            }
        }
    }
}
