/*
 * A dialog for one cash-in or cash-out entry, with all of its layout built in code. On Load it
 * fills the cash and account lists. Saving, from the button or F5, checks the amount, the cash and
 * the account, then checks the balance for a cash out. It then stores one cash record and prints
 * its slip when asked. The number of the saved record is kept in Nomor for the caller, and any
 * exception while loading or saving is shown as an error and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.PengaturanHelper;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using MobileService.Model.Entity;

namespace KasirCafe.DataMaster
{
    /// <summary>
    /// The cash-in or cash-out entry of frmDataTransaksiKas (mode KasMasuk or KasKeluar): one
    /// account line saved through SIMPANTRANSAKSIKAS, then the cash slip when Cetak is ticked.
    /// A cash out above the balance is refused while the setting forbids minus cash.
    /// </summary>
    public class frmKasMasukKeluar : Form
    {
        /// <summary>
        /// This is fixed at construction. KasKeluar makes the record an outflow, and every other
        /// value is saved as an inflow.
        /// </summary>
        public readonly EnumTransaksi ModeTransaksi;
        public ComboBox cboKas, cboAkun;
        public DateTimePicker dtpTanggal;
        public TextBox txtNoBukti, txtJumlah, txtKeterangan;
        public CheckBox chkCetak;
        public Button btnSimpan;
        /// <summary>
        /// Nomor stays empty until a save succeeds. It then holds the number returned by
        /// KasDao.SimpanKasMasukOrKeluar, which is also the key passed to the slip printout.
        /// </summary>
        public string Nomor = string.Empty;

        public frmKasMasukKeluar(string judul, EnumTransaksi modeTransaksi)
        {
            ModeTransaksi = modeTransaksi;
            Text = judul;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(480, 320);
            // The fourth label follows the mode: KasKeluar asks for the expense type, and any
            // other mode asks for the income type.
            string[] label = { "KAS", "TANGGAL", "NO BUKTI", modeTransaksi == EnumTransaksi.KasMasuk ? "JENIS PEMASUKAN" : "JENIS PENGELUARAN", "JUMLAH", "KETERANGAN" };
            for (int i = 0; i < label.Length; i++)
                Controls.Add(new Label { Text = label[i], Location = new Point(20, 24 + i * 36), AutoSize = true });
            cboKas = new ComboBox { Location = new Point(180, 20), Width = 280, DropDownStyle = ComboBoxStyle.DropDownList };
            dtpTanggal = new DateTimePicker { Location = new Point(180, 56), Width = 280 };
            // The proof number starts as OTOMATIS. It is passed to the save as typed, so it stays
            // OTOMATIS unless the user replaces it.
            txtNoBukti = new TextBox { Location = new Point(180, 92), Width = 280, Text = "OTOMATIS" };
            cboAkun = new ComboBox { Location = new Point(180, 128), Width = 280, DropDownStyle = ComboBoxStyle.DropDownList };
            // The amount is free text and is only parsed when saving.
            txtJumlah = new TextBox { Location = new Point(180, 164), Width = 280, Text = "0", TextAlign = HorizontalAlignment.Right };
            txtKeterangan = new TextBox { Location = new Point(180, 200), Width = 280 };
            chkCetak = new CheckBox { Text = "CETAK NOTA", Location = new Point(180, 236), AutoSize = true, Checked = true };
            btnSimpan = new Button { Text = "SIMPAN (F5)", Location = new Point(260, 270), Size = new Size(100, 32) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(370, 270), Size = new Size(90, 32), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cboKas, dtpTanggal, txtNoBukti, cboAkun, txtJumlah, txtKeterangan, chkCetak, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            // KeyPreview lets the form see F5 before the focused control, so F5 runs the same save
            // handler as the button from any field.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) btnSimpan_Click(btnSimpan, e); };
            btnSimpan.Click += btnSimpan_Click;
            Load += frmKasMasukKeluar_Load;
        }

        private void frmKasMasukKeluar_Load(object sender, EventArgs e)
        {
            try
            {
                // The cash names are added before the default cash is chosen by name, because the
                // DropDownList combo can only show a text that is among its items.
                cboKas.Items.AddRange(KasDao.GetKasNama().ToArray());
                cboKas.Text = KasDao.GetNamaKas(MainProgram.DefaultKodeKas);
                // Only account names are listed. On save, the chosen name is turned back into a
                // code through AkunDao.GetKodeAkun.
                foreach (var akun in AkunDao.GetInOrOutDTs()) cboAkun.Items.Add(akun.NamaAkun);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            try
            {
                double jumlah;
                // Text that is not a number, zero and negative amounts are all refused. For
                // example, the starting text "0" fails here and the JUMLAH prompt is shown.
                if (!double.TryParse(txtJumlah.Text, out jumlah) || jumlah <= 0) { MsgHelper.MsgRequire("JUMLAH"); return; }
                if (cboKas.Text == string.Empty) { MsgHelper.MsgNotSelected("KAS"); return; }
                if (cboAkun.Text == string.Empty) { MsgHelper.MsgNotSelected("AKUN"); return; }
                string kodeKas = KasDao.GetKodeKas(cboKas.Text);
                // A cash out is stored with position -1, and every other mode with 1.
                int posisi = ModeTransaksi == EnumTransaksi.KasKeluar ? -1 : 1;

                // The balance check applies only to a cash out, and it only blocks when the
                // minus-cash setting reads Tidak. For example, with a balance of 50000, an amount
                // of 75000 is refused under Tidak but saved under any other setting value.
                if (posisi == -1 && jumlah > KasDao.GetSaldoKas(kodeKas)
                    && PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainIzinkanKasMinus)) == EnumStatusYaTidak.Tidak)
                {
                    MsgHelper.MsgWarning("Saldo kas tidak mencukupi!");
                    return;
                }

                // The amount is formatted with the invariant culture, so the packed item string
                // always uses a dot as decimal separator. For example, 12500.5 becomes "12500.5"
                // on any regional setting.
                string jml = jumlah.ToString(CultureInfo.InvariantCulture);
                // Itemkas packs the single account line into three 50-character fields: the
                // account code, the amount, and the description cut or padded to 50. For example,
                // code A1 with 25000 becomes "A1" plus 48 spaces, then "25000" plus 45 spaces,
                // then the description. Status is always 1 and the partner code is always empty.
                Nomor = KasDao.SimpanKasMasukOrKeluar(new KasMasukOrKeluarDT
                {
                    KodeCabang = MainProgram.DefaultKodeCabang,
                    KodeKas = kodeKas,
                    KodeUser = MainProgram.KodeUser,
                    KodePartner = string.Empty,
                    NoBukti = txtNoBukti.Text,
                    Tanggal = dtpTanggal.Value,
                    Subtotal = jumlah,
                    PosisiKas = posisi,
                    Status = 1,
                    Keterangan = txtKeterangan.Text,
                    Itemkas = AkunDao.GetKodeAkun(cboAkun.Text).PadRight(50) + jml.PadRight(50) + txtKeterangan.Text.PadRight(50).Substring(0, 50)
                });

                // The slip is printed in the 6 cm cash-in layout, keyed by the Nomor just returned
                // by the save.
                if (chkCetak.Checked)
                    PrintOptionHelper.PrintMiniPOSKasMasuk(EnumPrintNota.NotaKasMasuk, EnumPrintTipeNota.KasMasuk6cm, Nomor);
                // OK is set only after the save and the print have both finished. If printing
                // throws, the catch below keeps the dialog open even though the record was already
                // stored.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any parse, lookup, save or print exception ends up here as a message, and the
                // dialog stays open.
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
