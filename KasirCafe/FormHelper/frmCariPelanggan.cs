/*
 * A customer search whose grid is refilled from PelangganDao.GetCariPelanggan on Load and on every
 * change of the search text. Choosing a row, by PILIH or a double-click, writes that row's KODE,
 * IDJENISPELANGGAN and NAMA into MainForm and closes with OK. TAMBAH and UBAH open the customer
 * entry form without blocking this one, and refresh the grid when it closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Finds a customer by name or code; the chosen one becomes the customer of the order on
    /// MainForm (code, customer type and name). TAMBAH and UBAH open frmPelanggan, which on saving
    /// passes its customer to MainForm and closes this search too.
    /// </summary>
    public class frmCariPelanggan : Form
    {
        public TextBox txtCari;
        public DataGridView dgvData;
        public Button btnTambah, btnUbah;
        private readonly MainForm _MainForm;

        public frmCariPelanggan(MainForm mainForm)
        {
            _MainForm = mainForm;
            Text = "CARI PELANGGAN";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            txtCari = new TextBox { Dock = DockStyle.Top };
            // With a read-only grid and full-row selection, CurrentRow is the chosen customer.
            // Each row is a DataRowView of the returned table, which UBAH and Pilih cast to.
            dgvData = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            var btnPilih = new Button { Text = "PILIH", Dock = DockStyle.Bottom, Height = 34 };
            // The Fill grid is added first, so the search box and the bottom buttons docked after
            // it take their edges and the grid gets the space left over.
            Controls.Add(dgvData);
            Controls.Add(txtCari);
            Controls.Add(btnPilih);
            btnTambah = new Button { Text = "TAMBAH", Dock = DockStyle.Bottom, Height = 34 };
            btnUbah = new Button { Text = "UBAH", Dock = DockStyle.Bottom, Height = 34 };
            Controls.Add(btnUbah);
            Controls.Add(btnTambah);
            btnTambah.Click += (s, e) => Entri(BaseTUHL.Tambah, "TAMBAH PELANGGAN", string.Empty, string.Empty);
            btnUbah.Click += (s, e) =>
            {
                // An empty result has no current row, so UBAH then does nothing.
                if (dgvData.CurrentRow == null) return;
                DataRowView r = (DataRowView)dgvData.CurrentRow.DataBoundItem;
                // The customer to change is passed by its KODE and NAMA columns.
                Entri(BaseTUHL.Ubah, "UBAH PELANGGAN", r["KODE"].ToString(), r["NAMA"].ToString());
            };
            // Every keystroke runs a new query. If it throws, the error is shown and the grid
            // keeps its previous rows.
            txtCari.TextChanged += (s, e) => Cari();
            btnPilih.Click += (s, e) => Pilih();
            dgvData.CellDoubleClick += (s, e) => Pilih();
            Load += (s, e) => Cari();
        }

        private void Cari()
        {
            try { dgvData.DataSource = PelangganDao.GetCariPelanggan(txtCari.Text); }
            catch (Exception ex) { MsgHelper.MsgError(ex.Message); }
        }

        private void Entri(BaseTUHL perintah, string judul, string kode, string nama)
        {
            // Shown owned, not modal: on saving, frmPelanggan closes this search (SelectForm), which
            // a disabled owner would ignore.
            var frm = new KasirCafe.DataMaster.frmPelanggan(judul, perintah, kode, nama, false, true, EnumTransaksi.DataPenjualan, this);
            // The reload only runs while this search is still open and visible, since saving in
            // the entry form may already have closed it.
            frm.FormClosed += (s, e) => { if (!IsDisposed && Visible) Cari(); };
            frm.Show(this);
        }

        private void Pilih()
        {
            if (dgvData.CurrentRow == null) return;
            DataRowView r = (DataRowView)dgvData.CurrentRow.DataBoundItem;
            // The customer code and customer type go into MainForm fields, and the name is shown
            // in txtAtasNama.
            _MainForm._KodePelanggan = r["KODE"].ToString();
            _MainForm._IDJenisPelanggan = r["IDJENISPELANGGAN"].ToString();
            _MainForm.txtAtasNama.Text = r["NAMA"].ToString();
            // When the search was opened with ShowDialog, setting OK closes it and reports the
            // choice to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
