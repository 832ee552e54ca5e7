/*
 * Sets up a borderless form with rounded corners whose three tab pages and add/delete buttons are
 * switched on or off from access rights. Rights are looked up per menu key and per action in the
 * constructor, so which parts are usable is fixed when the form is built. Three layout methods
 * then give grid columns their headers, alignments, number and date formats, widths and
 * visibility. They index columns that must already exist, so they only work once a grid has been
 * filled with data. One layout is shared by any grid passed in, the detail layout takes a
 * caller-chosen header, and the transfer layout always targets dgvDataTransferKas.
 */
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Model;
using CymeNo.Settings;
using DezLib.Controls;
using KasirCafe.Laporan;

namespace KasirCafe.DataMaster
{
    public partial class frmDataTransaksiKas : Form
    {
        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.ForeverTabPage foreverTabPage1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private DezLib.Controls.DungeonLabel lblJudul;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.DungeonButtonLeft btnHapusKasMasuk;
        private DezLib.Controls.DungeonButtonLeft btnTambahKasMasuk;
        private DezLib.Controls.DungeonButtonLeft btnHapusKasKeluar;
        private DezLib.Controls.DungeonButtonLeft btnTambahKasKeluar;
        private DezLib.Controls.DungeonButtonLeft btnHapusTransferKas;
        private DezLib.Controls.DungeonButtonLeft btnTambahTransferKas;
        /// <summary>
        /// The three grids are public, so code outside the form can reach them directly. The layout
        /// methods below only touch their columns, not the rows.
        /// </summary>
        public DezLib.Controls.PoisonDataGridView dgvDataKasMasuk;
        public DezLib.Controls.PoisonDataGridView dgvDataKasKeluar;
        public DezLib.Controls.PoisonDataGridView dgvDataTransferKas;
        private DezLib.Controls.Panel panel2;
        private System.Windows.Forms.DateTimePicker dtpTanggal;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonComboBox cboPeriode;
        private DezLib.Controls.DungeonComboBox cboJenisTransaksi;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonComboBox cboUser;
        private DezLib.Controls.DungeonLabel dungeonLabel7;
        private DezLib.Controls.DungeonLabel dungeonLabel8;
        private DezLib.Controls.DungeonComboBox cboJenisKas;
        private DezLib.Controls.DungeonLabel dungeonLabel5;
        private DezLib.Controls.DungeonLabel dungeonLabel6;
        private DezLib.Controls.DungeonTextBox txtNoBukti;
        private DezLib.Controls.DungeonLabel dungeonLabel12;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel9;
        private DezLib.Controls.DungeonLabel dungeonLabel10;
        private DezLib.Controls.DungeonTextBox txtJenisPemasukkan;
        private DezLib.Controls.DungeonButtonLeft btnTampilkanData;
        private DezLib.Controls.Panel panel3;
        private DezLib.Controls.DungeonButtonLeft btnTampilkanData1;
        private DezLib.Controls.DungeonLabel dungeonLabel13;
        private DezLib.Controls.DungeonLabel dungeonLabel14;
        private DezLib.Controls.DungeonLabel dungeonLabel15;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private DezLib.Controls.DungeonTextBox txtJenisPemasukkan1;
        private DezLib.Controls.DungeonComboBox cboUser1;
        private DezLib.Controls.DungeonLabel dungeonLabel17;
        private DezLib.Controls.DungeonLabel dungeonLabel18;
        private DezLib.Controls.DungeonComboBox cboJenisKas1;
        private DezLib.Controls.DungeonLabel dungeonLabel19;
        private DezLib.Controls.DungeonLabel dungeonLabel20;
        private DezLib.Controls.DungeonComboBox cboJenisTransaksi1;
        private DezLib.Controls.DungeonLabel dungeonLabel21;
        private DezLib.Controls.DungeonLabel dungeonLabel22;
        private DezLib.Controls.DungeonComboBox cboPeriode1;
        private System.Windows.Forms.DateTimePicker dtpTanggal1;
        private DezLib.Controls.DungeonLabel dungeonLabel23;
        private DezLib.Controls.DungeonLabel dungeonLabel24;
        private DezLib.Controls.DungeonTextBox txtNoBukti1;
        private DezLib.Controls.Panel panel4;
        private DezLib.Controls.DungeonTextBox txtNoBukti2;
        private DezLib.Controls.DungeonButtonLeft btnTampilkanData2;
        private DezLib.Controls.DungeonLabel dungeonLabel27;
        private DezLib.Controls.DungeonLabel dungeonLabel28;
        private DezLib.Controls.DungeonComboBox cboUser2;
        private DezLib.Controls.DungeonLabel dungeonLabel29;
        private DezLib.Controls.DungeonLabel dungeonLabel30;
        private DezLib.Controls.DungeonComboBox cboJenisKasTujuan;
        private DezLib.Controls.DungeonLabel dungeonLabel31;
        private DezLib.Controls.DungeonLabel dungeonLabel32;
        private DezLib.Controls.DungeonComboBox cboJenisKasAsal;
        private DezLib.Controls.DungeonLabel dungeonLabel33;
        private DezLib.Controls.DungeonLabel dungeonLabel34;
        private DezLib.Controls.DungeonComboBox cboPeriode2;
        private System.Windows.Forms.DateTimePicker dtpTanggal2;
        private DezLib.Controls.DungeonLabel dungeonLabel35;
        private DezLib.Controls.DungeonLabel dungeonLabel36;
        private DezLib.Controls.DungeonLabel lblKasMasuk;
        private DezLib.Controls.DungeonLabel lblKasKeluar;
        private DezLib.Controls.DungeonLabel lblTotalTransferKas;
        /// <summary>
        /// Holds designer components that need disposing. It starts as null and stays null if the
        /// designer adds no such components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form and applies its shape and permissions. Every step after
        /// InitializeComponent reads controls or sizes that InitializeComponent creates, so it has
        /// to run first.
        /// </summary>
        public frmDataTransaksiKas()
        {
            InitializeComponent();
            // Removing the border also removes the caption and system frame. The rounded region
            // set next would otherwise clip them at the corners.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // The region is built from Width and Height as they are at this moment. If the form is
            // resized later, the clipping shape stays the same, so any size change has to rebuild
            // the region.
            System.IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, this.Width, this.Height, 20, 20);
            this.Region = System.Drawing.Region.FromHrgn(hRgn);
            // Region.FromHrgn makes its own copy of the region data. The raw handle is no longer
            // needed once that copy exists and is released here so it does not stay allocated.
            MainProgram.DeleteObject(hRgn);

            //Hak Akses
            tabPage1.Enabled = HakAksesHelper.GetAksesButton("MenuKasMasuk", BaseTUHL.Lihat);
            tabPage2.Enabled = HakAksesHelper.GetAksesButton("MenuKasKeluar", BaseTUHL.Lihat);
            tabPage3.Enabled = HakAksesHelper.GetAksesButton("MenuMutasiKas", BaseTUHL.Lihat);

            // The Tambah right is checked separately from Lihat. A user can therefore see a tab
            // yet be unable to add entries on it.
            btnTambahKasMasuk.Enabled = HakAksesHelper.GetAksesButton("MenuKasMasuk", BaseTUHL.Tambah);
            btnTambahKasKeluar.Enabled = HakAksesHelper.GetAksesButton("MenuKasKeluar", BaseTUHL.Tambah);
            btnTambahTransferKas.Enabled = HakAksesHelper.GetAksesButton("MenuMutasiKas", BaseTUHL.Tambah);

            // The Hapus right is also looked up on its own. All nine flags come from separate
            // calls, so any mix of view, add and delete rights is possible for each menu key.
            btnHapusKasMasuk.Enabled = HakAksesHelper.GetAksesButton("MenuKasMasuk", BaseTUHL.Hapus);
            btnHapusKasKeluar.Enabled = HakAksesHelper.GetAksesButton("MenuKasKeluar", BaseTUHL.Hapus);
            btnHapusTransferKas.Enabled = HakAksesHelper.GetAksesButton("MenuMutasiKas", BaseTUHL.Hapus);
        }

        /// <summary>
        /// Applies the list layout to whichever grid is passed in. This lets one method serve any
        /// grid whose columns follow the NumberCellDataKasMasukKeluar positions. Every column is
        /// reached through the Columns indexer, so the grid must already have those columns. If one
        /// is missing, the indexer fails instead of skipping it.
        /// </summary>
        private void InitGridList(PoisonDataGridView gridView)
        {
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].HeaderText = "TANGGAL";
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The date pattern pads day and month to two digits and adds a four-digit year. The
            // "/" takes the current culture's date separator. The format only applies if the cell
            // holds a DateTime, not a preformatted string.
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].DefaultCellStyle.Format = "dd/MM/yyyy";
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDataKasMasukKeluar.Tanggal].Width = 130;

            gridView.Columns[NumberCellDataKasMasukKeluar.Nomor].HeaderText = "NOMOR";
            gridView.Columns[NumberCellDataKasMasukKeluar.Nomor].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDataKasMasukKeluar.Nomor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The Nomor column is hidden but not removed. Its cells still hold values that code
            // can read from a selected row, even though the user never sees them.
            gridView.Columns[NumberCellDataKasMasukKeluar.Nomor].Visible = false;

            // In this layout the NO BUKTI header and cells are centred. The detail layout below
            // left-aligns the same kind of column.
            gridView.Columns[NumberCellDataKasMasukKeluar.NoBukti].HeaderText = "NO BUKTI";
            gridView.Columns[NumberCellDataKasMasukKeluar.NoBukti].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDataKasMasukKeluar.NoBukti].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDataKasMasukKeluar.NoBukti].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDataKasMasukKeluar.NoBukti].Width = 140;

            gridView.Columns[NumberCellDataKasMasukKeluar.JenisKas].HeaderText = "JENIS KAS";
            gridView.Columns[NumberCellDataKasMasukKeluar.JenisKas].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDataKasMasukKeluar.JenisKas].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDataKasMasukKeluar.JenisKas].Width = 100;

            gridView.Columns[NumberCellDataKasMasukKeluar.Total].HeaderText = "TOTAL";
            gridView.Columns[NumberCellDataKasMasukKeluar.Total].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridView.Columns[NumberCellDataKasMasukKeluar.Total].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // With "#,0.###", 1500 shows as 1,500 and 12.34567 shows as 12.346. Up to three
            // decimals appear and trailing zeros are dropped. Group and decimal marks follow the
            // current culture, and the format applies only to numeric cell values.
            gridView.Columns[NumberCellDataKasMasukKeluar.Total].DefaultCellStyle.Format = "#,0.###";
            gridView.Columns[NumberCellDataKasMasukKeluar.Total].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDataKasMasukKeluar.Total].Width = 90;

            gridView.Columns[NumberCellDataKasMasukKeluar.Keterangan].HeaderText = "KETERANGAN";
            gridView.Columns[NumberCellDataKasMasukKeluar.Keterangan].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDataKasMasukKeluar.Keterangan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // KETERANGAN gets the widest fixed width. Unlike the date, number and total columns,
            // it has no auto-size mode, so it stays at 300 until resized.
            gridView.Columns[NumberCellDataKasMasukKeluar.Keterangan].Width = 300;

            gridView.Columns[NumberCellDataKasMasukKeluar.User].HeaderText = "USER";
            gridView.Columns[NumberCellDataKasMasukKeluar.User].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDataKasMasukKeluar.User].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDataKasMasukKeluar.User].Width = 120;
        }

        /// <summary>
        /// Lays out the detail grid using the NumberCellDetailKasMasukKeluar column positions. The
        /// caller supplies the header text for one column, so the same layout can label it
        /// differently for each use. The grid must already have every indexed column.
        /// </summary>
        private void DetailInitGridList(PoisonDataGridView gridView, string Jenis)
        {
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].HeaderText = "TANGGAL";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].DefaultCellStyle.Format = "dd/MM/yyyy";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Tanggal].Width = 130;

            gridView.Columns[NumberCellDetailKasMasukKeluar.Nomor].HeaderText = "NOMOR";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Nomor].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Nomor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Nomor].Visible = false;

            gridView.Columns[NumberCellDetailKasMasukKeluar.NoBukti].HeaderText = "NO BUKTI";
            gridView.Columns[NumberCellDetailKasMasukKeluar.NoBukti].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.NoBukti].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.NoBukti].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDetailKasMasukKeluar.NoBukti].Width = 140;

            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisKas].HeaderText = "JENIS KAS";
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisKas].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisKas].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisKas].Width = 110;

            // The JenisPemasukkan column is the only header taken from the Jenis argument. If
            // Jenis is null or empty, that header simply shows nothing.
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisPemasukkan].HeaderText = Jenis;
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisPemasukkan].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisPemasukkan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.JenisPemasukkan].Width = 200;

            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].HeaderText = "JUMLAH";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Jumlah uses the same "#,0.###" pattern as TOTAL. For example, 250000 appears as
            // 250,000 under an en-US style culture.
            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].DefaultCellStyle.Format = "#,0.###";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Jumlah].Width = 90;

            gridView.Columns[NumberCellDetailKasMasukKeluar.Catatan].HeaderText = "CATATAN";
            gridView.Columns[NumberCellDetailKasMasukKeluar.Catatan].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.Catatan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // CATATAN keeps a fixed width of 300 with no auto-size mode. This matches the way
            // KETERANGAN is set in the list layout.
            gridView.Columns[NumberCellDetailKasMasukKeluar.Catatan].Width = 300;

            gridView.Columns[NumberCellDetailKasMasukKeluar.User].HeaderText = "USER";
            gridView.Columns[NumberCellDetailKasMasukKeluar.User].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.User].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridView.Columns[NumberCellDetailKasMasukKeluar.User].Width = 120;
        }

        /// <summary>
        /// Takes no grid argument and always lays out dgvDataTransferKas by the NumberCellMutasiKas
        /// positions. That grid must already have those columns when this runs.
        /// </summary>
        private void InitGridList1()
        {
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].HeaderText = "TANGGAL";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].DefaultCellStyle.Format = "dd/MM/yyy";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Tanggal].Width = 130;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.Nomor].HeaderText = "NOMOR";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Nomor].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Nomor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // As in the other layouts, Nomor is hidden but stays in the grid. Its cell values
            // remain readable from rows.
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Nomor].Visible = false;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.NoBukti].HeaderText = "NOBUKTI";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.NoBukti].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.NoBukti].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.NoBukti].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.NoBukti].Width = 140;

            // The transfer grid shows two cash columns, KAS ASAL and KAS TUJUAN, where the other
            // layouts show a single JENIS KAS column. Both are left-aligned and auto-sized to the
            // displayed cells.
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasAsal].HeaderText = "KAS ASAL";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasAsal].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasAsal].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasAsal].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasAsal].Width = 110;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasTujuan].HeaderText = "KAS TUJUAN";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasTujuan].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasTujuan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasTujuan].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.KasTujuan].Width = 110;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].HeaderText = "JUMLAH";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // Jumlah here uses the same "#,0.###" pattern as the other two layouts. For example,
            // 1234.5 becomes 1,234.5 under a culture with comma grouping.
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].DefaultCellStyle.Format = "#,0.###";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Jumlah].Width = 90;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.Keterangan].HeaderText = "KETERANGAN";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Keterangan].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Keterangan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Keterangan].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // In this layout KETERANGAN is also auto-sized to the displayed cells, unlike the
            // fixed KETERANGAN and CATATAN columns in the other two layouts.
            dgvDataTransferKas.Columns[NumberCellMutasiKas.Keterangan].Width = 300;

            dgvDataTransferKas.Columns[NumberCellMutasiKas.User].HeaderText = "USER";
            dgvDataTransferKas.Columns[NumberCellMutasiKas.User].HeaderCell
                .Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.User].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDataTransferKas.Columns[NumberCellMutasiKas.User].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // USER is the last column set in each of the three layouts, with a width of 120. Only
            // the transfer layout also gives it an auto-size mode.
            dgvDataTransferKas.Columns[NumberCellMutasiKas.User].Width = 120;
        }
    }
}
