/*
 * A dialog that moves an amount from one cash account to another within the default branch. On
 * Load it fills both lists with the same cash names and preselects the default cash as the source.
 * Saving, from the button or F5, checks the amount and the two choices, turns both names into
 * codes and stores one transfer record. Errors while loading or saving are shown and keep the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using MobileService.Model.Entity;

namespace KasirCafe.DataMaster
{
    /// <summary>
    /// The transfer between cash accounts of frmDataTransaksiKas (mode MutasiKas), saved through
    /// SIMPANMUTASIKAS.
    /// </summary>
    public class frmMutasiKas : Form
    {
        public readonly EnumTransaksi ModeTransaksi;
        public ComboBox cboKasAsal, cboKasTujuan;
        public DateTimePicker dtpTanggal;
        public TextBox txtNoBukti, txtJumlah, txtKeterangan;
        public Button btnSimpan;

        public frmMutasiKas(string judul, EnumTransaksi modeTransaksi)
        {
            ModeTransaksi = modeTransaksi;
            Text = judul;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(480, 320);
            // The six labels run at y = 24, 60, 96, 132, 168 and 204, one 36 px row for each field
            // placed below them.
            string[] label = { "KAS ASAL", "KAS TUJUAN", "TANGGAL", "NO BUKTI", "JUMLAH", "KETERANGAN" };
            for (int i = 0; i < label.Length; i++)
                Controls.Add(new Label { Text = label[i], Location = new Point(20, 24 + i * 36), AutoSize = true });
            cboKasAsal = new ComboBox { Location = new Point(180, 20), Width = 280, DropDownStyle = ComboBoxStyle.DropDownList };
            cboKasTujuan = new ComboBox { Location = new Point(180, 56), Width = 280, DropDownStyle = ComboBoxStyle.DropDownList };
            dtpTanggal = new DateTimePicker { Location = new Point(180, 92), Width = 280 };
            // The proof number starts as OTOMATIS and goes to the save as typed.
            txtNoBukti = new TextBox { Location = new Point(180, 128), Width = 280, Text = "OTOMATIS" };
            txtJumlah = new TextBox { Location = new Point(180, 164), Width = 280, Text = "0", TextAlign = HorizontalAlignment.Right };
            txtKeterangan = new TextBox { Location = new Point(180, 200), Width = 280 };
            btnSimpan = new Button { Text = "SIMPAN (F5)", Location = new Point(260, 270), Size = new Size(100, 32) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(370, 270), Size = new Size(90, 32), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cboKasAsal, cboKasTujuan, dtpTanggal, txtNoBukti, txtJumlah, txtKeterangan, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            KeyPreview = true;
            // With KeyPreview on, F5 from any field runs the same handler as SIMPAN.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) btnSimpan_Click(btnSimpan, e); };
            btnSimpan.Click += btnSimpan_Click;
            Load += (s, e) =>
            {
                try
                {
                    cboKasAsal.Items.AddRange(KasDao.GetKasNama().ToArray());
                    // Both lists hold the same names, but only the source gets a default. The
                    // destination stays empty until chosen, so it must be picked before saving.
                    cboKasTujuan.Items.AddRange(KasDao.GetKasNama().ToArray());
                    cboKasAsal.Text = KasDao.GetNamaKas(MainProgram.DefaultKodeKas);
                }
                catch (Exception ex) { MsgHelper.MsgError(ex.Message); }
            };
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            try
            {
                double jumlah;
                // Text that is not a number, zero and negative amounts are refused. For example,
                // the starting "0" asks for JUMLAH.
                if (!double.TryParse(txtJumlah.Text, out jumlah) || jumlah <= 0) { MsgHelper.MsgRequire("JUMLAH"); return; }
                // A single message covers a missing source, a missing destination, or both.
                if (cboKasAsal.Text == string.Empty || cboKasTujuan.Text == string.Empty) { MsgHelper.MsgNotSelected("KAS"); return; }
                // Source and destination are compared by name, so choosing the same cash twice is
                // refused before any code lookup.
                if (cboKasAsal.Text == cboKasTujuan.Text) { MsgHelper.MsgWarning("Kas asal dan kas tujuan tidak boleh sama!"); return; }
                // The source code is looked up here. The destination code is looked up inside the
                // record initializer below.
                string kodeKas1 = KasDao.GetKodeKas(cboKasAsal.Text);

                // Both branch codes are the default branch, so every transfer made here stays
                // inside one branch.
                KasDao.SimpanMutasiKas(new TMutasiKas
                {
                    KodeCabang1 = MainProgram.DefaultKodeCabang,
                    KodeCabang2 = MainProgram.DefaultKodeCabang,
                    KodeUser = MainProgram.KodeUser,
                    Tanggal = dtpTanggal.Value,
                    NoBukti = txtNoBukti.Text,
                    KodeKas1 = kodeKas1,
                    KodeKas2 = KasDao.GetKodeKas(cboKasTujuan.Text),
                    Jumlah = jumlah,
                    Keterangan = txtKeterangan.Text
                });
                // OK is set only after SimpanMutasiKas returns. An exception from it is caught
                // below and keeps the dialog open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors from lookups or the save are shown here, and the entered values stay in
                // place for another try.
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
