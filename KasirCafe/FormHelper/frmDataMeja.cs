using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.ucMenu;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// The tables of the café as ucAddMeja tiles. The tiles gather the chosen tables in _ID and
    /// _Nama (comma-joined) and an opened order in _NomorOrder; btnPilih hands them to MainForm.
    /// </summary>
    public class frmDataMeja : Form
    {
        public string _ID = string.Empty;
        public string _Nama = string.Empty;
        public string _NomorOrder = string.Empty;
        public Button btnPilih;
        public Button btnTambah;
        private readonly MainForm _MainForm;
        private readonly List<string> _Meja;
        private readonly FlowLayoutPanel flMeja;

        public frmDataMeja(MainForm mainForm, List<string> meja, List<string> noMeja)
        {
            _MainForm = mainForm;
            _Meja = meja;
            _ID = string.Join(",", meja).Trim(',');
            _Nama = string.Join(",", noMeja).Replace("Pilih Meja", string.Empty).Trim(',');
            Name = "frmDataMeja";
            Text = "DATA MEJA";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 560);
            flMeja = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            btnPilih = new Button { Text = "PILIH", Dock = DockStyle.Bottom, Height = 36 };
            Controls.Add(flMeja);
            btnTambah = new Button { Text = "TAMBAH MEJA", Dock = DockStyle.Bottom, Height = 36 };
            Controls.Add(btnPilih);
            Controls.Add(btnTambah);
            btnPilih.Click += btnPilih_Click;
            btnTambah.Click += (s, e) => { using (var f = new frmMeja("TAMBAH MEJA", string.Empty, string.Empty, "1", this, BaseTUHL.Tambah)) f.ShowDialog(); };
            Load += (s, e) => LoadData();
        }

        public void LoadData()
        {
            flMeja.Controls.Clear();
            DateTime tanggal = DateTime.Now;
            foreach (DataRow meja in MejaDao.GetDataMeja(string.Empty, true).Rows)
            {
                string id = meja["ID"].ToString();
                string nama = meja["NAMA"].ToString();
                DataTable order = MejaDao.GetDataOrderMeja(tanggal, id);
                if (order.Rows.Count == 0)
                    flMeja.Controls.Add(new ucAddMeja(tanggal, string.Empty, id, nama, tanggal, string.Empty, 0, false, 0, _Meja.Contains(id), this));
                foreach (DataRow o in order.Rows)
                    flMeja.Controls.Add(new ucAddMeja(tanggal, o["NOMOR"].ToString(), id, nama, Convert.ToDateTime(o["TANGGAL"]),
                        o["ATASNAMA"].ToString(), o["TOTALHARGA"] is DBNull ? 0 : Convert.ToDouble(o["TOTALHARGA"]), true,
                        o["KETORANG"] is DBNull ? 0 : Convert.ToInt32(o["KETORANG"]), false, this));
            }
        }

        /// <summary>
        /// Hands the chosen tables to the order on MainForm.
        /// </summary>
        public void btnPilih_Click(object sender, EventArgs e)
        {
            _MainForm._idMeja = _ID;
            _MainForm.txtMeja.Text = _Nama.ToUpper();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The choice of frmPesan on a booked table: Yes (Pesanan Baru) adds items to the order, OK opens it to
        /// change, Abort opens it to pay.
        /// </summary>
        public void TambahOrBayarOrder(string nomorOrder, DialogResult pilihan)
        {
            if (pilihan == DialogResult.Yes)
            {
                // a new batch of items for the order: Tunda adds them to it (SimpanOrder)
                _MainForm.LoadDataTambahMenu(nomorOrder);
                _MainForm.TambahPesananBaru = Helper.PengaturanHelper.EnumStatusYaTidak.Ya;
            }
            else if (pilihan == DialogResult.OK) _MainForm.LoadDataOrder(nomorOrder, false);
            else if (pilihan == DialogResult.Abort) _MainForm.LoadDataOrder(nomorOrder, true);
            else return;
            Close();
        }
    }
}
