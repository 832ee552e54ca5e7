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
    /// MainForm (code, customer type and name).
    /// </summary>
    public class frmCariPelanggan : Form
    {
        public TextBox txtCari;
        public DataGridView dgvData;
        private readonly MainForm _MainForm;

        public frmCariPelanggan(MainForm mainForm)
        {
            _MainForm = mainForm;
            Text = "CARI PELANGGAN";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            txtCari = new TextBox { Dock = DockStyle.Top };
            dgvData = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            var btnPilih = new Button { Text = "PILIH", Dock = DockStyle.Bottom, Height = 34 };
            Controls.Add(dgvData);
            Controls.Add(txtCari);
            Controls.Add(btnPilih);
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

        private void Pilih()
        {
            if (dgvData.CurrentRow == null) return;
            DataRowView r = (DataRowView)dgvData.CurrentRow.DataBoundItem;
            _MainForm._KodePelanggan = r["KODE"].ToString();
            _MainForm._IDJenisPelanggan = r["IDJENISPELANGGAN"].ToString();
            _MainForm.txtAtasNama.Text = r["NAMA"].ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
