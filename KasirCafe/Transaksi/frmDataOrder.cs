/*
 * Shows café orders in a borderless, rounded window, with one tab and grid each for dine-in,
 * reservation, delivery, unpaid and completed-sales records. The constructor clips the window
 * shape, enables delete and edit controls from access rights, builds per-tab kitchen-printer
 * submenus and leaves only the merge checkbox editable in the dine-in grid. On Load, the five
 * operator filters are filled, default filters are set and every grid is loaded from
 * OrderPenjualanDao. All loaders follow one pattern: turn off column generation, bind a
 * DataSource, refresh, call InitGridList, and show any exception in a message box instead of
 * throwing it.
 */
using DezLib.Controls;
using TabPage = System.Windows.Forms.TabPage;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Extensions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace KasirCafe.Transaksi
{
    /// <summary>
    /// Data Order
    /// </summary>
    public partial class frmDataOrder : Form
    {
        private DezLib.Controls.Panel panel1;
        private DungeonLabel dungeonLabel16;
        private HopePictureBox hopePictureBox1;
        private HopePictureBox btnClose;
        /// <summary>
        /// Completed-sales grid, filled by LoadDataPenjualan from the period, category, date and
        /// operator filters on the sales tab.
        /// </summary>
        public PoisonDataGridView dgvDataPenjualan;
        private DungeonButtonLeft btnPrintPenjualan;
        private DungeonButtonLeft btnHapusPenjualan;
        private ForeverTabPage tabMenuData;
        private TabPage tabPenjualan;
        private TabPage tabDiTempat;
        private DezLib.Controls.Panel panel6;
        private TabPage tabReservasi;
        private TabPage tabDelivery;
        private TabPage tabBelumBayar;
        /// <summary>
        /// Dine-in grid, loaded by LoadData with category 1; it is the only grid whose columns are
        /// made editable, and only in the CheckGabungNota column.
        /// </summary>
        public PoisonDataGridView dgvDataDiTempat;
        private DezLib.Controls.Panel panel2;
        private DungeonButtonLeft btnTampilkanDataDiTempat;
        private DezLib.Controls.Panel panel4;
        private DezLib.Controls.Panel panel5;
        private DezLib.Controls.Panel panel7;
        /// <summary>
        /// Reservation grid, loaded by LoadData with category 2.
        /// </summary>
        public PoisonDataGridView dgvDataReservasi;
        /// <summary>
        /// Delivery grid, loaded by LoadData with category 3.
        /// </summary>
        public PoisonDataGridView dgvDataDelivery;
        /// <summary>
        /// Unpaid-orders grid, filled by LoadDataBlmBayar, which also writes a figure into the tab
        /// caption.
        /// </summary>
        public PoisonDataGridView dgvDataBlmLunas;
        private DungeonButtonLeft btnHapusDiTempat;
        private DungeonButtonLeft btnHapusReservasi;
        private DungeonButtonLeft btnHapusDelivery;
        private DungeonButtonLeft btnBayar;
        private DungeonButtonLeft btnRePrintDiTempat;
        private DungeonButtonLeft btnRePrintReservasi;
        private DungeonButtonLeft btnRePrintDelivery;
        private DungeonComboBox cboStatusOrderDiTempat;
        private DungeonLabel dungeonLabel7;
        private DungeonLabel dungeonLabel8;
        private DungeonComboBox cboOperatorDiTempat;
        private DungeonLabel dungeonLabel28;
        private DungeonLabel dungeonLabel29;
        private DungeonTextBox txtCariDiTempat;
        private DungeonLabel dungeonLabel30;
        private DungeonLabel dungeonLabel31;
        private DungeonTextBox txtCariPenjualan;
        private DungeonLabel dungeonLabel1;
        private DungeonLabel dungeonLabel2;
        private DungeonComboBox cboOperatorPenjualan;
        private DungeonLabel dungeonLabel3;
        private DungeonLabel dungeonLabel4;
        private DungeonComboBox cboPeriodePenjualan;
        private DateTimePicker dtpTanggalPenjualan;
        private DungeonLabel dungeonLabel42;
        private DungeonLabel dungeonLabel43;
        private DungeonButtonLeft btnTampilkanDataPenjualan;
        private DungeonTextBox txtCariReservasi;
        private DungeonLabel dungeonLabel13;
        private DungeonLabel dungeonLabel14;
        private DungeonComboBox cboOperatorReservasi;
        private DungeonLabel dungeonLabel15;
        private DungeonLabel dungeonLabel17;
        private DungeonComboBox cboJenisBayarReservasi;
        private DungeonLabel dungeonLabel44;
        private DungeonLabel dungeonLabel45;
        private DungeonButtonLeft btnTampilDataReservasi;
        private DungeonTextBox txtCariDelivery;
        private DungeonLabel dungeonLabel18;
        private DungeonLabel dungeonLabel19;
        private DungeonComboBox cboOperatorDelivery;
        private DungeonLabel dungeonLabel20;
        private DungeonLabel dungeonLabel21;
        private DungeonComboBox cboJenisBayarDelivery;
        private DungeonLabel dungeonLabel50;
        private DungeonLabel dungeonLabel51;
        private DungeonButtonLeft btnTampilDataDelivery;
        private DungeonTextBox txtCariBlmLunas;
        private DungeonLabel dungeonLabel22;
        private DungeonLabel dungeonLabel23;
        private DungeonComboBox cboOperatorBlmLunas;
        private DungeonLabel dungeonLabel24;
        private DungeonLabel dungeonLabel25;
        private DungeonButtonLeft btnTampilDataBlmLunas;
        private DungeonComboBox cboKategoriOrder;
        private DungeonLabel dungeonLabel32;
        private DungeonLabel dungeonLabel33;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn JENISPELANGGAN;
        private DataGridViewTextBoxColumn BJENISPEMBAYARAN;
        private DataGridViewTextBoxColumn KODE;
        private DataGridViewTextBoxColumn BIDJENISPELANGGAN;
        private DataGridViewTextBoxColumn BSSS;
        private DataGridViewTextBoxColumn BKETERANGAN;
        private DataGridViewTextBoxColumn BUSER;
        private DataGridViewTextBoxColumn BNOMOR;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private DataGridViewTextBoxColumn STSSELESAI1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn49;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn50;
        private DungeonButtonLeft btnPrintNotaOrderKitchenDiTempat;
        private DungeonButtonLeft btnPrintNotaOrderKitchenReservasi;
        private DungeonButtonLeft btnPrintNotaOrderKitchenDelivery;
        private ContextMenuStrip mnStripDiTempat;
        private ToolStripMenuItem mnHapusDiTempat;
        private ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Parent menu item whose dropdown LoadNamaPegawai clears and refills with one child per
        /// printer group.
        /// </summary>
        private ToolStripMenuItem nmPrintNotaDiTempat;
        private ToolStripMenuItem nmPrintNotaOrderKitchenDiTempat;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem nmRefreshDiTempat;
        private ToolStripMenuItem mnOrderSelesaiDiTempat;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip mnStripReservasi;
        private ToolStripMenuItem mnOrderSelesaiReservasi;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnHapusReservasi;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem nmPrintNotaReservasi;
        private ToolStripMenuItem nmPrintNotaOrderKitchenReservasi;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem nmRefreshReservasi;
        private ContextMenuStrip mnStripDelivery;
        private ToolStripMenuItem mnOrderSelesaiDelivery;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnHapusDelivery;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem nmPrintNotaDelivery;
        private ToolStripMenuItem nmPrintNotaOrderKitchenDelivery;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem nmRefreshDelivery;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn BSTSSELESAI;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private DataGridViewTextBoxColumn BSTSSELESAI2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private ToolStripMenuItem mnUbahDelivery;
        private ToolStripMenuItem mnUbahDiTempat;
        private ToolStripMenuItem mnUbahReservasi;
        private ToolStripMenuItem MnGabungNotaOrder;
        private ToolStripMenuItem MnBayarOrder;
        private DungeonComboBox cboJenisPembayaranDiTempat;
        private DungeonLabel LblJenisPembayaranDiTempat;
        private DungeonLabel dungeonLabel6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn BSTATUSSELESAI;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// Checkbox column in the dine-in grid; MakeColumnCheckGabungNotaEditable leaves it as the
        /// only column there that the user can edit.
        /// </summary>
        private DataGridViewCheckBoxColumn CheckGabungNota;
        private ContextMenuStrip mnStripPenjualan;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem MnKlikKananPenjualanRekapPenjualan;
        private ToolStripSeparator toolStripSeparator11;
        private IContainer components = null;

        /// <summary>
        /// Builds the controls, shapes the window, applies access rights to the delete and edit
        /// controls, then builds the printer submenus and sets which grid columns are editable.
        /// </summary>
        public frmDataOrder()
        {
            InitializeComponent();
            // Removes the standard frame, so the rounded Region set next is the only outline the
            // window has.
            this.FormBorderStyle = FormBorderStyle.None;
            // The rounded region is taken from Width and Height as they stand after
            // InitializeComponent, with 20 by 20 corner ellipses, so it matches the designed size
            // at construction time.
            IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, Width, Height, 20, 20);
            this.Region = Region.FromHrgn(hRgn);
            // The raw GDI region handle is released once the Region object has been built from it.
            MainProgram.DeleteObject(hRgn);
            // The three order tabs' delete buttons share one right, Hapus on the
            // "MenuOrderPenjualan" key, so a user who may not delete there sees all three
            // disabled.
            btnHapusDiTempat.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);
            btnHapusDelivery.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);
            btnHapusReservasi.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);

            // The context-menu delete entries follow the same right as the buttons, so delete
            // cannot be reached through the right-click menu either.
            mnHapusDiTempat.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);
            mnHapusDelivery.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);
            mnHapusReservasi.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Hapus);

            // Edit entries on the three order tabs depend on the Ubah right of the same key.
            mnUbahDiTempat.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Ubah);
            mnUbahDelivery.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Ubah);
            mnUbahReservasi.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Ubah);

            // The completed-sales tab checks a separate key, "MenuPenjualan", so its delete right
            // is set apart from the order tabs.
            btnHapusPenjualan.Enabled = HakAksesHelper.GetAksesButton("MenuPenjualan", BaseTUHL.Hapus);

            // This call fills the kitchen-printer submenus. It runs without a try block, so an
            // exception from the printer-group query here escapes the constructor.
            LoadNamaPegawai();
            // Must come after InitializeComponent, because it walks the dine-in grid's columns and
            // compares each one with the CheckGabungNota field.
            MakeColumnCheckGabungNotaEditable();
        }

        /// <summary>
        /// The grid-level ReadOnly must be false, since a read-only grid blocks editing in every
        /// column. Each column is then locked except CheckGabungNota, found by reference, so the
        /// user can tick rows but cannot change any other cell.
        /// </summary>
        private void MakeColumnCheckGabungNotaEditable()
        {
            dgvDataDiTempat.ReadOnly = false;
             foreach (DataGridViewColumn col in dgvDataDiTempat.Columns)
            {
                if (col == CheckGabungNota)
                    col.ReadOnly = false;
                else
                    col.ReadOnly = true;
            }
        }

        /// <summary>
        /// Rebuilds the kitchen-printer submenus for the dine-in, reservation and delivery context
        /// menus. Clearing first keeps a repeated call from adding duplicate entries. The printer
        /// groups are queried once per menu, so each submenu reflects its own query result.
        /// </summary>
        private void LoadNamaPegawai()
        {
            nmPrintNotaOrderKitchenDiTempat.DropDownItems.Clear();
            nmPrintNotaOrderKitchenReservasi.DropDownItems.Clear();
            nmPrintNotaOrderKitchenDelivery.DropDownItems.Clear();
            
            foreach (DataRow dr in BarangDao.GetListGrupPrinter().Rows)
            {
                // Column 0 becomes the caption, and column 2 is read as Int32 and kept in Tag; a
                // DBNull in column 2 makes Field<Int32> throw and stops the rebuild.
                var NamaGrup = dr.Field<String>(0);
                var NamaPrinter = dr.Field<String>(1);
                var BagianPrinter = dr.Field<Int32>(2);

                ToolStripMenuItem newMenu = new ToolStripMenuItem();
                // The parent's name is appended to the group name, so the same group gets a
                // distinct item name in each of the three menus.
                newMenu.Name = NamaGrup + nmPrintNotaOrderKitchenDiTempat.Name;
                newMenu.Text = NamaGrup;
                newMenu.Tag = BagianPrinter;
                newMenu.Image = KasirCafe.Properties.Resources.print_20;
                // The tab's print handler receives the clicked item as sender, and through it the
                // Tag holding the column 2 value.
                newMenu.Click += nmPrintNotaOrderKitchenDiTempat_Click;
                nmPrintNotaOrderKitchenDiTempat.DropDownItems.AddRange(new ToolStripItem[] { newMenu });
            }

            foreach (DataRow dr in BarangDao.GetListGrupPrinter().Rows)
            {
                var NamaGrup = dr.Field<String>(0);
                var NamaPrinter = dr.Field<String>(1);
                var BagianPrinter = dr.Field<Int32>(2);

                ToolStripMenuItem newMenu = new ToolStripMenuItem();
                // Same build as the dine-in loop, but the items are named after the reservation
                // menu and wired to its click handler.
                newMenu.Name = NamaGrup + nmPrintNotaOrderKitchenReservasi.Name;
                newMenu.Text = NamaGrup;
                newMenu.Tag = BagianPrinter;
                newMenu.Image = KasirCafe.Properties.Resources.print_20;
                newMenu.Click += nmPrintNotaOrderKitchenReservasi_Click;
                nmPrintNotaOrderKitchenReservasi.DropDownItems.AddRange(new ToolStripItem[] { newMenu });
            }

            foreach (DataRow dr in BarangDao.GetListGrupPrinter().Rows)
            {
                var NamaGrup = dr.Field<String>(0);
                var NamaPrinter = dr.Field<String>(1);
                var BagianPrinter = dr.Field<Int32>(2);

                ToolStripMenuItem newMenu = new ToolStripMenuItem();
                // Same build again for the delivery menu and its click handler.
                newMenu.Name = NamaGrup + nmPrintNotaOrderKitchenDelivery.Name;
                newMenu.Text = NamaGrup;
                newMenu.Tag = BagianPrinter;
                newMenu.Image = KasirCafe.Properties.Resources.print_20;
                newMenu.Click += nmPrintNotaOrderKitchenDelivery_Click;
                nmPrintNotaOrderKitchenDelivery.DropDownItems.AddRange(new ToolStripItem[] { newMenu });
            }
        }

        /// <summary>
        /// Paints a 1-based row number in each row header; RowIndex 0 is drawn as "1" and RowIndex
        /// 9 as "10". It relies on sender being a PoisonDataGridView, because a null cast result
        /// would make the RowHeadersWidth access throw.
        /// </summary>
        private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string index = (e.RowIndex + 1).ToString();
            PoisonDataGridView dgv = sender as PoisonDataGridView;
            // The font, brush and format are created and disposed on every row paint, so no GDI
            // objects outlive the call.
            using (Font rowPostFontNo = new Font("Segoe UI", 10, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The box spans the full header width and row height and is shifted up one pixel.
                // Centering on both axes places the number in the middle of the header cell.
                Rectangle rectNo = new Rectangle(e.RowBounds.Left, e.RowBounds.Top - 1,
                                           dgv.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(index, rowPostFontNo, brush, rectNo, sf);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills the filters and loads every grid. The whole sequence sits in a single try block,
        /// so the first exception shows a message and skips every step after it.
        /// </summary>
        private void frmDataOrder_Load(object sender, EventArgs e)
        {
            try
            {
                // Items are cleared before refilling, so the operator lists hold no leftover
                // entries.
                cboOperatorDiTempat.Items.Clear();
                cboOperatorPenjualan.Items.Clear();
                cboOperatorReservasi.Items.Clear();
                cboOperatorDelivery.Items.Clear();
                cboOperatorBlmLunas.Items.Clear();

                // "SEMUA" is added first, so it is always item 0, ahead of the operator names.
                cboOperatorDiTempat.Items.Add("SEMUA");
                cboOperatorPenjualan.Items.Add("SEMUA");
                cboOperatorReservasi.Items.Add("SEMUA");
                cboOperatorDelivery.Items.Add("SEMUA");
                cboOperatorBlmLunas.Items.Add("SEMUA");

                // The operator list is fetched once and appended to all five combos, so every tab
                // offers the same operators in the same order.
                foreach (String item in PegawaiDao.GetOperator())
                {
                    cboOperatorDiTempat.Items.Add(item);
                    cboOperatorPenjualan.Items.Add(item);
                    cboOperatorReservasi.Items.Add(item);
                    cboOperatorDelivery.Items.Add(item);
                    cboOperatorBlmLunas.Items.Add(item);
                }

                // Setting Text to "SEMUA" selects the all-operators entry added above before any
                // grid is loaded.
                cboOperatorDiTempat.Text = "SEMUA";
                cboOperatorPenjualan.Text = "SEMUA";
                cboOperatorReservasi.Text = "SEMUA";
                cboOperatorDelivery.Text = "SEMUA";
                cboOperatorBlmLunas.Text = "SEMUA";

                // The dine-in, reservation and delivery tabs start on "BELUM SELESAI"; this text
                // is passed to LoadData as its status argument.
                cboStatusOrderDiTempat.Text = "BELUM SELESAI";
                cboJenisBayarReservasi.Text = "BELUM SELESAI";
                cboJenisBayarDelivery.Text = "BELUM SELESAI";

                // The integer picks the tab's order category: 1 for dine-in, 2 for reservation, 3
                // for delivery. The search box text and current filters are passed as they stand.
                LoadData(txtCariDiTempat.Text, 1, cboOperatorDiTempat.Text, cboStatusOrderDiTempat.Text, dgvDataDiTempat, JenisPembayaran.Semua);
                LoadData(txtCariReservasi.Text, 2, cboOperatorReservasi.Text, cboJenisBayarReservasi.Text, dgvDataReservasi, JenisPembayaran.Semua);                
                LoadData(txtCariDelivery.Text, 3, cboOperatorDelivery.Text, cboJenisBayarDelivery.Text, dgvDataDelivery, JenisPembayaran.Semua);
                // The unpaid and sales loaders read their filters from the form's controls
                // themselves, so they only take the target grid.
                LoadDataBlmBayar(dgvDataBlmLunas);
                LoadDataPenjualan(dgvDataPenjualan);
                // The payment-type combo is filled after the grids load. The dine-in load above
                // passes JenisPembayaran.Semua directly, so it does not depend on this combo.
                // These items are added without clearing first.
                cboJenisPembayaranDiTempat.Items.Add(JenisPembayaran.Semua.ToFormattedString());
                cboJenisPembayaranDiTempat.Items.Add(JenisPembayaran.Lunas.ToFormattedString());
                cboJenisPembayaranDiTempat.Items.Add(JenisPembayaran.BayarNanti.ToFormattedString());
                // Index 0 is the Semua entry added first, so the combo opens on the unfiltered
                // option.
                cboJenisPembayaranDiTempat.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Binds one order tab's grid to the rows from GetDataOrderPenjualan. The DAO takes the
        /// same values in a different order (search, operator, status, category, payment type). If
        /// the query throws, the assignment never runs, so the grid keeps its previous rows and an
        /// error message is shown.
        /// </summary>
        private void LoadData(String Cari, int kategoriOrder, String Operator, String statusbayar, PoisonDataGridView dataView,JenisPembayaran jenisPembayaran=JenisPembayaran.Semua)
        {
            try
            {
                // With column generation off, only the designer-defined columns show, matched to
                // the result by their data property names.
                dataView.AutoGenerateColumns = false;
                dataView.DataSource = OrderPenjualanDao.GetDataOrderPenjualan(Cari, Operator, statusbayar, kategoriOrder,jenisPembayaran);
                dataView.Refresh();
                InitGridList(dataView);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Loads unpaid orders using the unpaid tab's own search and operator filters, then
        /// relabels the tab.
        /// </summary>
        private void LoadDataBlmBayar(PoisonDataGridView dataView)
        {
            try
            {
                dataView.AutoGenerateColumns = false;
                dataView.DataSource = OrderPenjualanDao.GetDataOrderBlmLunas(txtCariBlmLunas.Text, cboOperatorBlmLunas.Text);
                dataView.Refresh();
                InitGridList(dataView);
                // Calls the parameterless overload on its own, apart from the bound rows, and puts
                // its ToString text in the caption; a result of 5 gives "BLM LUNAS (5)".
                tabBelumBayar.Text = "BLM LUNAS (" + OrderPenjualanDao.GetDataOrderBlmLunas().ToString() + ")";
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Binds the given grid to GetDataTundaPenjualan. The search and operator filters always
        /// come from the dine-in tab's controls, whichever grid is passed.
        /// </summary>
        private void LoadDataTunda(PoisonDataGridView dataView)
        {
            try
            {
                dataView.AutoGenerateColumns = false;
                dataView.DataSource = OrderPenjualanDao.GetDataTundaPenjualan(txtCariDiTempat.Text, cboOperatorDiTempat.Text);
                dataView.Refresh();
                InitGridList(dataView);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Loads completed sales filtered by the period text, category text, picked date and
        /// operator. Load does not set the period and category combos, so they are used with
        /// whatever they hold at call time.
        /// </summary>
        private void LoadDataPenjualan(PoisonDataGridView dataView)
        {
            try
            {
                dataView.AutoGenerateColumns = false;
                // The date is passed as a full DateTime from the picker, and the period text
                // passed alongside it goes to the DAO unchanged.
                dataView.DataSource = OrderPenjualanDao.GetDataPenjualan(cboPeriodePenjualan.Text, cboKategoriOrder.Text, dtpTanggalPenjualan.Value, cboOperatorPenjualan.Text);
                dataView.Refresh();
                InitGridList(dataView);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
