/*
 * Runs the cashier's main order screen: it loads tax, discount, service and table rules from
 * settings, builds category buttons and keeps a grid of ordered items with their totals. Clicking
 * a category button, or searching, stores the chosen category in shared fields and starts the
 * background worker, so only one menu load runs at a time. Any row added or cell edit in the grid
 * re-sums the subtotal, and writing the subtotal text then recomputes discount, tax, total and
 * service. Payment reads those text boxes back, checks name and table, and hands everything to the
 * payment dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DezLib.Controls;
using KasirCafe.FormHelper;
using KasirCafe.Helper;
using KasirCafe.Helper.Model;
using KasirCafe.Helper.PengaturanHelper;
using KasirCafe.Transaksi;
using DateTimeHelper = CymeNo.Helper.DateTimeHelper;


namespace KasirCafe
{
    public partial class MainForm : Form
    {
        private DateTime _TanggalUbahOrder;
        public EnumJenisPajak JenisPajak;
        public long NilaiPajakPersen;
        public EnumStatusYaTidak PenjualanGantiPotongan;
        public EnumStatusYaTidak PenjualanGantiPajak;
        public EnumStatusYaTidak KunciMenuDenganPassword;
        public EnumStatusYaTidak TambahPesananBaru;

        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.Panel panel2;
        private DezLib.Controls.RichTextBoxEdit txtKeterangan;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DezLib.Controls.DungeonLabel dungeonLabel7;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private DezLib.Controls.DungeonLabel dungeonLabel13;
        private DezLib.Controls.DungeonLabel dungeonLabel14;
        private DezLib.Controls.DungeonButtonLeft btnCariPelanggan;
        private DezLib.Controls.DungeonButtonLeft btnHistoriOrder;
        private DezLib.Controls.DungeonButtonLeft btnPengaturan;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft2;
        private DezLib.Controls.HopeGroupBox hopeGroupBox2;
        private DezLib.Controls.DungeonLabel lblNamaPerusahaan;
        private DezLib.Controls.DungeonButtonLeft btnCariMenu;
        private DezLib.Controls.DungeonTextBox txtCari;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.DungeonButtonLeft btnTransaksiKas;
        private System.Windows.Forms.FlowLayoutPanel flMenuKategori;
        public DezLib.Controls.DungeonTextBox txtAtasNama;
        private DezLib.Controls.DungeonLabel dungeonLabel5;
        private DezLib.Controls.DungeonLabel dungeonLabel6;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonLabel dungeonLabel8;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DezLib.Controls.DungeonLabel lblTotal;
        private DezLib.Controls.DungeonButtonLeft btnDataTempat;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnUbahJumlah;
        private System.Windows.Forms.ToolStripMenuItem mnHapusRows;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private DezLib.Controls.Panel panel3;
        private DezLib.Controls.HopeGroupBox hopeGroupBox1;
        public DezLib.Controls.PoisonDataGridView dgvData;
        private DezLib.Controls.HopePictureBox hopePictureBox2;
        private DezLib.Controls.DungeonLabel LblStsTanggal;
        private DezLib.Controls.DungeonLabel lblUser;
        private DezLib.Controls.HopePictureBox hopePictureBox3;
        private System.Windows.Forms.Timer timer1;
        private DezLib.Controls.DungeonLabel dungeonLabel9;
        private DezLib.Controls.DungeonLabel dungeonLabel10;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel19;
        private KasirCafe.Helper.CustomComponent.RoundedTextBox txtScanBarcode;
        private DezLib.Controls.DungeonLabel lblAlamat;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnTunda;
        private DezLib.Controls.DungeonLabel dungeonLabel12;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private DezLib.Controls.DungeonComboBox cboKategoriOrder;
        private DezLib.Controls.DungeonButtonLeft btnCariMeja;
        public DezLib.Controls.DungeonTextBox txtMeja;
        private System.Windows.Forms.ToolStripMenuItem nmCatatan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private DezLib.Controls.DungeonLabel dungeonLabel15;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtPotonganRp;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtPotonganPersen;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtPajakPersen;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtTotal;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtSubTotal;
        private DezLib.Controls.AloneProgressBar aloneProgressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public AxataModernUI.Controls.AxataTextBoxSeparator txtPajakRp;
        public System.Windows.Forms.Button btnBayar;
        private DezLib.Controls.DungeonButtonLeft btnOpenCashDrawer;
        public AxataModernUI.Controls.AxataTextBoxSeparator txtServiceRp;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtServicePersen;
        private DezLib.Controls.DungeonLabel dungeonLabel17;
        private DezLib.Controls.DungeonLabel dungeonLabel18;
        private DezLib.Controls.DungeonLabel dungeonLabel20;
        private System.Windows.Forms.ToolStripMenuItem MnUbahDiskon;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn KODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BHARGAJUAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn BDISKONTOTAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn BDISKONITEM;
        private System.Windows.Forms.DataGridViewTextBoxColumn BDISKONPERSEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn BPAJAKRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn BPAJAKPERSEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn BIDJENISPELANGGAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn BIDSATUAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn BKODEPEGAWAI;
        private System.Windows.Forms.DataGridViewTextBoxColumn BSTATUSPAJAK;
        private System.Windows.Forms.DataGridViewTextBoxColumn BTAMBAHMENU;

        #region Constructor

        /// <summary>
        /// Public so other forms can set the customer code; it starts from the program's default
        /// customer and is passed to payment.
        /// </summary>
        public string _KodePelanggan = MainProgram.DefaultKodePelanggan;
        public string _IDJenisPelanggan = MainProgram.DefaultIDPelanggan;
        public string _NomorOrder = string.Empty;
        public Int32 _StatusJenisOrder = 1;
        /// <summary>
        /// Nullable and reset to 1 in the constructor as well, so every new form starts at the
        /// first add-on round.
        /// </summary>
        public Int32? _NoTambahMenu = 1;
        public string _idMeja = string.Empty;
        private string _Kategori = string.Empty;
        private string _ID = string.Empty;
        public int DefaultService = 0;
        /// <summary>
        /// When true, payment may go ahead with no table chosen; filled from settings in the
        /// constructor.
        /// </summary>
        public Boolean IzinkanTransaksiTanpaMeja = false;
        /// <summary>
        /// Order numbers passed to the merged-bill payment dialog; it is replaced by a fresh empty
        /// list after that dialog closes.
        /// </summary>
        private IList<string> _nomorOrders = new List<string>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only this form sets it; a caller can read it after the form closes to tell a logout from
        /// any other close.
        /// </summary>
        public bool IsLogout { get; private set; }

        public MainForm()
        {
            // Controls must exist before any line below touches them, so this call comes first.
            InitializeComponent();
            this._NoTambahMenu = 1;
            // The regional setting is applied before any number in this constructor is parsed.
            MainProgram.SetDefaultRegionalSetting();
            SettingAppHelper.GetConfigSetting();
            // Building the buttons also starts the FAVORIT menu load, because creating that button
            // fires its own click.
            LoadDataKategoriBarang();
            ActiveControl = txtCari;
            contextMenuStrip1.Renderer = new KasirCafe.Themes.ColorContexMenuStripHelper.MyRenderer();
            this.txtSubTotal.BackColor = SystemColors.Control;
            this.txtTotal.BackColor = SystemColors.Control;
            this.txtPajakRp.BackColor = SystemColors.Control;
            this.JenisPajak = PengaturanUmumHelper.GetSelectJenisPajak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainJenisPajak));
            // Int64.Parse throws unless the stored default PPN setting is a plain whole number,
            // which would stop the form from opening.
            this.NilaiPajakPersen = Int64.Parse(SettingAppHelper.GetNilaiSetting(KodeSettings.LainLainDefaultPpn));
            this.PenjualanGantiPotongan = PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.PenjualanGantiPotongan));
            this.PenjualanGantiPajak = PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainGantiPajak));
            this.KunciMenuDenganPassword = PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainKunciMenuDenganPassword));
            this.DefaultService = SettingAppHelper.TampilkanPenjualanDefaultService;
            this.IzinkanTransaksiTanpaMeja = SettingAppHelper.TampilkanPenjualanIzinkanTanpaMeja;
            // The service percent box starts from the settings default, so the service charge
            // applies before anyone edits it.
            this.txtServicePersen.Text = this.DefaultService.ToString();
            Kosong();
            InitGridList();

            // The handler goes on the inner text box of the custom control, which is the part that
            // actually gets focus.
            txtAtasNama.DungeonTB.Enter += txtAtasNama_Enter;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Shows the date from the Indonesian date helper and the 24-hour time joined by a
                // bar, all upper-case; any error simply skips this tick.
                this.LblStsTanggal.Text = string.Format("{0} | {1}", DateTimeHelper.TglIndonesia(DateTime.Now), DateTime.Now.ToString("HH:mm")).ToUpper();
            }
            catch (Exception)
            {
            }
        }

        private void dungeonButtonLeft2_Click(object sender, EventArgs e)
        {
            // The flag is set before Close so it is already true when whoever opened the form
            // checks it.
            this.IsLogout = true;
            Close();
        }

        private void dgvData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

            try
            {
                // Sums the third column of every row, with an empty cell counted as 0; a cell
                // holding text that is not a number throws, and the catch leaves the subtotal as
                // it was.
                double Hasil = dgvData.Rows.Cast<DataGridViewRow>().Sum(t => Convert.ToDouble(t.Cells[2].Value == null ? "0" : t.Cells[2].Value.ToString()));
                // Writing the subtotal text fires txtSubTotal_TextChanged, which recomputes tax,
                // total and service from it.
                txtSubTotal.Text = NumberHelper.Separator(Hasil);
            }
            catch (Exception)
            {
            }
            
        }
        #endregion

        #region PUBLIC FUNCTION

        /// <summary>
        /// Does the same subtotal re-sum as dgvData_RowsAdded, so edits to quantities or prices in
        /// existing rows also flow through to the total.
        /// </summary>
        private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                double Hasil = dgvData.Rows.Cast<DataGridViewRow>().Sum(t => Convert.ToDouble(t.Cells[2].Value == null ? "0" : t.Cells[2].Value.ToString()));
                txtSubTotal.Text = NumberHelper.Separator(Hasil);
            }
            catch (Exception)
            {
            }
            
        }

        private void LoadDataKategoriBarang()
        {
            try
            {
                // Clearing first means calling this again rebuilds the buttons without duplicating
                // them.
                flMenuKategori.Controls.Clear();
                // The order is fixed: FAVORIT first, then one button per category row from the
                // database, then BARANG and JASA last.
                flMenuKategori.Controls.Add(newButtonKategori("FAVORIT", "FAVORIT"));

                DataTable dtabelKategori = BarangHelper.GetKategoriMenuAll();
                foreach (DataRow dr in dtabelKategori.Rows)
                {
                    string Nama = dr["NAMA"].ToString();
                    string ID = dr["ID"].ToString();

                    // The ID column goes into the button's Tag, which the click handler reads back
                    // as the category key.
                    flMenuKategori.Controls.Add(newButtonKategori(Nama.ToUpper(), ID));
                }

                flMenuKategori.Controls.Add(newButtonKategori("BARANG", "BARANG"));
                flMenuKategori.Controls.Add(newButtonKategori("JASA", "JASA"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private DungeonButtonLeft newButtonKategori(string Nama, string ID)
        {
            DungeonButtonLeft btn = new DungeonButtonLeft();
            btn.BackColor = Color.Transparent;
            btn.BorderColor = Color.FromArgb(180, 180, 180);
            btn.Cursor = Cursors.Hand;
            // The last argument is the GDI character set; 0 means the default set.
            btn.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btn.Image = iconKategori(Nama);
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.InactiveColorA = Color.FromArgb(253, 252, 252);
            btn.InactiveColorB = Color.FromArgb(239, 237, 236);
            btn.Location = new Point(408, 3);
            // The name joins the label without spaces and the trimmed ID, for example "FAVORIT"
            // and "FAVORIT" give "FAVORITFAVORIT".
            btn.Name = Nama.Replace(" ", "").Trim() + ID.Trim();
            btn.Padding = new Padding(3, 0, 0, 0);
            btn.PressedColorA = Color.FromArgb(246, 132, 85);
            btn.PressedColorB = Color.FromArgb(231, 108, 57);
            btn.PressedContourColorA = Color.FromArgb(167, 167, 167);
            btn.PressedContourColorB = Color.FromArgb(167, 167, 167);
            btn.Size = new Size(140, 30);
            // Six leading spaces leave room for the left-aligned icon; the click handler strips
            // exactly that run to get the category name back.
            btn.Text = "      " + Nama.ToUpper();
            btn.Tag = ID;
            btn.TextAlignment = StringAlignment.Near;
            btn.Click += newButtonKategori_Click;
            // Firing the click here, during creation, loads the FAVORIT menu as soon as the
            // buttons are built.
            if (Nama == "FAVORIT") newButtonKategori_Click(btn, new EventArgs());
            return btn;
        }

        void newButtonKategori_Click(object sender, EventArgs e)
        {
            // Category name and ID are stored before the worker starts, so the load it begins
            // matches the button that was clicked.
            _Kategori = ((DungeonButtonLeft)sender).Text.Replace("      ", "");
            _ID = ((DungeonButtonLeft)sender).Tag.ToString();
            // A second click while a load is still running starts nothing and shows an error,
            // because RunWorkerAsync cannot start a worker that is already busy.
            if (!backgroundWorker1.IsBusy)
            {
                aloneProgressBar1.Visible = true;
                // RunWorkerAsync returns straight away, so this suspend and resume spans only the
                // start of the work, not the work itself.
                flowLayoutPanel1.SuspendLayout();
                backgroundWorker1.RunWorkerAsync();
                flowLayoutPanel1.ResumeLayout();
            }
            else
            {
                MsgHelper.MsgError("Maaf, Anda terlalu cepat menekan tombol menu!");
            }
        }

        private void btnCariMenu_Click(object sender, EventArgs e)
        {
            // Sets a category name of "SEMUA" but leaves _ID at whatever the last category button
            // stored.
            _Kategori = "SEMUA";
            // A busy worker is reported as in newButtonKategori_Click, not started again.
            if (!backgroundWorker1.IsBusy)
            {
                aloneProgressBar1.Visible = true;
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                MsgHelper.MsgError("Maaf, Anda terlalu cepat menekan tombol menu!");
            }
        }

        Image iconKategori(string Nama)
        {
            // The match ignores case; database categories other than MAKANAN and MINUMAN fall
            // through to the general food icon.
            switch (Nama.ToUpper())
            {
                case "FAVORIT":
                    return KasirCafe.Properties.Resources.favorite_20;
                case "MAKANAN":
                    return KasirCafe.Properties.Resources.restaurant_20;
                case "MINUMAN":
                    return KasirCafe.Properties.Resources.wine_bar_20;
                case "BARANG":
                    return KasirCafe.Properties.Resources.scan_stock_20;
                case "JASA":
                    return KasirCafe.Properties.Resources.motorcycle_delivery_multiple_boxes_20;
                default:
                    return KasirCafe.Properties.Resources.food_and_wine_20;
            }
        }

        #endregion

        private void btnCariPelanggan_Click(object sender, EventArgs e)
        {
            try
            {
                // With items already in the grid, switching customer needs confirmation, and the
                // grid is emptied before the search opens.
                if (dgvData.Rows.Count > 0)
                {
                    if (!MsgHelper.MsgKonfirmasi("Mengganti pelanggan akan merefresh semua data.\nLanjutkan?"))
                    {
                        return;
                    }
                    Kosong();
                }
                // The search dialog gets this form and is shown modally, so the note line below
                // runs only after it closes.
                frmCariPelanggan frm = new frmCariPelanggan(this);
                frm.ShowDialog();
                // The transaction note is rebuilt from whatever name is in the Atas Nama box once
                // the dialog closes.
                txtKeterangan.Text = KetTransaksiHelper.Penjualan(txtAtasNama.Text);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        #region Penjualan

        public void btnBayar_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in order: at least one item, then a customer name, then a table
                // unless settings allow a sale without one.
                if (dgvData.Rows.Count != 0)
                {
                    if (txtAtasNama.Text == string.Empty)
                    {
                        MsgHelper.MsgRequire("ATAS NAMA");
                        txtAtasNama.Focus();
                    }
                    else if (txtMeja.Text.Replace("Pilih Meja", string.Empty) == string.Empty && !IzinkanTransaksiTanpaMeja)
                    {
                        MsgHelper.MsgRequire("Meja");
                    }
                    else
                    {

                        // Which payment path runs depends only on whether sender is a MainForm; a
                        // click from the button itself passes the button, which takes the else
                        // branch.
                        MainForm v = (sender as MainForm);
                        if (v != null)
                        {
                            BayarDTO data = new BayarDTO()
                            {
                                NomorOrder = this._NomorOrder,
                                StatusJenisOrder = this._StatusJenisOrder,
                                KetMeja = txtMeja.Text,
                                Subtotal = Double.Parse(txtSubTotal.Text),
                                PotonganRp = Double.Parse(txtPotonganRp.Text),
                                PotonganPersen = Math.Round(Double.Parse(txtPotonganRp.Text) / Double.Parse(txtSubTotal.Text) * 100, 2),
                                PajakRp = Double.Parse(txtPajakRp.Text),
                                PajakPersen = Double.Parse(txtPajakPersen.Text),
                                ServiceRp = Double.Parse(txtServiceRp.Text),
                                ServicePersen = Double.Parse(txtServicePersen.Text),
                                Total = Double.Parse(txtTotal.Text),
                                Keterangan = txtKeterangan.Text,
                                KodePelanggan = this._KodePelanggan,
                                AtasNama = txtAtasNama.Text,
                                KodeUser = MainProgram.KodeUser
                            };

                            // The merged-bill dialog also gets the grid and the collected order
                            // numbers; after it closes the list is replaced and the form cleared
                            // for the next order.
                            var frm = frmBayar.CreateForBayarGabungNota(data, this.dgvData, this._nomorOrders);
                            frm.ShowDialog();
                            this._nomorOrders = new List<string>();
                            Kosong();
                        }
                        else
                        {
                            // Same percent rule as the merged path, rounded to two places, for the
                            // single-bill payment dialog.
                            double diskonPersen = Math.Round(Double.Parse(txtPotonganRp.Text) / Double.Parse(txtSubTotal.Text) * 100, 2);
                            frmBayar frmByr = new frmBayar(this._NomorOrder, this._StatusJenisOrder, txtMeja.Text,
                                Double.Parse(txtSubTotal.Text),
                                Double.Parse(txtPotonganRp.Text),
                                diskonPersen,
                                Double.Parse(txtPajakRp.Text),
                                Double.Parse(txtPajakPersen.Text),
                                Double.Parse(txtServiceRp.Text),
                                Double.Parse(txtServicePersen.Text),
                                Double.Parse(txtTotal.Text), 
                                txtKeterangan.Text, this.dgvData, this._KodePelanggan, txtAtasNama.Text, MainProgram.KodeUser);
                            // This path leaves the grid and the order list as they are after the
                            // dialog closes.
                            frmByr.ShowDialog();
                        }
                    }
                }
                else
                {
                    MsgHelper.MsgError("Belum ada data yang di pilih!");
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        #endregion

        #region MENU HISTORY PENJUALAN

        private void btnHistoriOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // When settings lock menus, the order history opens only if the password dialog
                // returns OK; the using block disposes that dialog either way.
                if(this.KunciMenuDenganPassword == EnumStatusYaTidak.Ya)
                {
                    using (frmPassword loginForm = new frmPassword("SILAHKAN LOGIN UNTUK AKSES MENU", "MenuMutasiKas", true, this))
                    {
                        DialogResult isKasir = loginForm.ShowDialog();
                        if (isKasir == DialogResult.OK)
                        {
                            frmDataOrder frm = new frmDataOrder();
                            frm.ShowDialog();
                        }
                    }
                } else
                {
                    frmDataOrder frm = new frmDataOrder();
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        #endregion

        #region EVENT MS DataGridView

        private void dgvData_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A right click selects only the row under the pointer, so the context menu acts
                // on that row.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hit = this.dgvData.HitTest(e.X, e.Y);

                    dgvData.ClearSelection();
                    // A click outside any row gives a row index of -1 and the indexer throws; the
                    // empty catch swallows it, leaving nothing selected.
                    dgvData.Rows[hit.RowIndex].Selected = true;
                }
            }
            catch (Exception)
            {
            }

        }

        #endregion

        private void txtSubTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // With a zero subtotal the tax is worked out from the percent box whatever the tax
                // type, on a total of minus the discount.
                if (double.Parse(txtSubTotal.Text) == 0)
                {
                    double SubTotal = double.Parse(this.txtSubTotal.Text);
                    double Potongan = double.Parse(this.txtPotonganRp.Text);
                    double Total = SubTotal - Potongan;
                    this.txtTotal.Text = Total.ToString();
                    double TotalPembayaran = double.Parse(this.txtTotal.Text);
                    double pTotal = 0;
                    double PajakPersen = double.Parse(this.txtPajakPersen.Text);
                    // Tax here is the total after discount times the percent, rounded to whole
                    // rupiah.
                    double Pajak = (Total * PajakPersen) / 100;
                    this.txtPajakRp.Text = Math.Round(Pajak, 0).ToString();
                    double PajakRp = double.Parse(this.txtPajakRp.Text);
                    pTotal = TotalPembayaran + PajakRp;
                    this.txtTotal.Text = NumberHelper.Separator(TotalPembayaran + double.Parse(this.txtPajakRp.Text));
                    this.lblTotal.Text = NumberHelper.Separator(TotalPembayaran + double.Parse(this.txtPajakRp.Text));
                    // HitungService runs after the total is written in both branches, so the
                    // service charge follows the new total.
                    HitungService();
                }
                else
                {
                    double SubTotal = double.Parse(this.txtSubTotal.Text);
                    double Potongan = double.Parse(this.txtPotonganRp.Text);
                    // The percent is guarded for zero but not used after this point.
                    double diskonPersen = SubTotal == 0 ? 0 : Potongan / SubTotal * 100;
                    double Total = SubTotal - Potongan;
                    this.txtTotal.Text = Total.ToString();
                    double TotalPembayaran = double.Parse(this.txtTotal.Text);
                    double pTotal = 0;
                    // Inclusive tax is taken as already inside the prices, so the payable amount
                    // is the total after discount and the tax boxes are left as they are.
                    if (this.JenisPajak == EnumJenisPajak.PajakInklusif)
                    {
                        pTotal = TotalPembayaran;
                    }
                    else if (this.JenisPajak == EnumJenisPajak.PajakEkslusif)
                    {
                        // Example for exclusive tax: subtotal 100,000, discount 10,000 and 10%
                        // gives tax 9,000 and a total of 99,000.
                        double PajakPersen = double.Parse(this.txtPajakPersen.Text);
                        double Pajak = (Total * PajakPersen) / 100;
                        this.txtPajakRp.Text = Math.Round(Pajak, 0).ToString();
                        double PajakRp = double.Parse(this.txtPajakRp.Text);
                        pTotal = TotalPembayaran + PajakRp;
                    }
                    else if (this.JenisPajak == EnumJenisPajak.NonPajak)
                    {
                        // With no tax, both tax boxes are forced to zero so payment reads zeros
                        // from them.
                        this.txtPajakPersen.Text = "0";
                        this.txtPajakRp.Text = "0";
                        double PajakRp = double.Parse(this.txtPajakRp.Text);
                        pTotal = TotalPembayaran;
                    }


                    // Total and the large total label get the same separator-formatted amount.
                    this.txtTotal.Text = NumberHelper.Separator(pTotal);
                    this.lblTotal.Text = NumberHelper.Separator(pTotal);
                    HitungService();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtPotongan_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only while the user is typing in the rupiah discount box, so values set in
                // code do not trigger this recompute.
                if (this.txtPotonganRp.Focused)
                {

                    // An empty box is set to "0"; because the box still has focus, that assignment
                    // runs this handler again with zero.
                    if (this.txtPotonganRp.Text == string.Empty)
                        this.txtPotonganRp.Text = "0";

                    double txtPotonganRp = double.Parse(this.txtPotonganRp.Text);
                    double subTotal = double.Parse(this.txtSubTotal.Text);
                    // A discount above the subtotal is refused and reset to 0, which again
                    // re-enters this handler and recomputes with no discount; with a zero subtotal
                    // only a zero discount passes.
                    if (txtPotonganRp > subTotal)
                    {
                        MsgHelper.MsgWarning("Diskon tidak boleh lebih dari " + txtSubTotal.Text + " !!!");
                        this.txtPotonganRp.Text = "0";
                    }
                    else
                    {
                        // Example: 25,000 off 200,000 shows 12.5 in the percent box.
                        double tPotonganPersen = txtPotonganRp / subTotal * 100;
                        this.txtPotonganPersen.Text = Math.Round(tPotonganPersen, 2).ToString();
                        double Total = subTotal - txtPotonganRp;

                        // The values are read again from the boxes, so the tax is worked out on
                        // the text now shown.
                        subTotal = double.Parse(this.txtSubTotal.Text);
                        txtPotonganRp = double.Parse(this.txtPotonganRp.Text);
                        Total = subTotal - txtPotonganRp;
                        double Pajak = 0;
                        // Here inclusive tax zeroes both tax boxes, while no-tax leaves them and
                        // just adds nothing.
                        if (this.JenisPajak == EnumJenisPajak.NonPajak)
                        {
                            Pajak = 0;
                        }
                        else if (this.JenisPajak == EnumJenisPajak.PajakEkslusif)
                        {
                            double PersenPajak = double.Parse(this.txtPajakPersen.Text);
                            // Exclusive example: a total of 175,000 after discount at 10% gives
                            // tax 17,500 and a total of 192,500.
                            double tPajak = (Total * PersenPajak) / 100;
                            this.txtPajakRp.Text = Math.Round(tPajak, 0).ToString();
                            Pajak = double.Parse(this.txtPajakRp.Text);
                        }
                        else if (this.JenisPajak == EnumJenisPajak.PajakInklusif)
                        {
                            this.txtPajakPersen.Text = "0";
                            this.txtPajakRp.Text = "0";
                            Pajak = double.Parse(this.txtPajakRp.Text);
                        }

                        this.txtPajakRp.Text = Math.Round(Pajak, 0).ToString();
                        Pajak = double.Parse(this.txtPajakRp.Text);
                        // The total is written here without the thousands separator, and the large
                        // total label is not updated by this handler.
                        this.txtTotal.Text = (Total + Pajak).ToString();
                    }

                    HitungService();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
        }

        private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row numbers shown in the header start at 1, so row index 0 is labelled "1".
            string nomor = (e.RowIndex + 1).ToString();
            PoisonDataGridView gridView = sender as PoisonDataGridView;
            using (Font gridFont = new Font("Segoe UI", 10, FontStyle.Bold))
            using (SolidBrush b = new SolidBrush(Color.Black))
            {
                StringFormat stringFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                // The box covers the row header width across the row's height, one pixel higher
                // than the row, with the number centred in it.
                Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top - 1, gridView.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(nomor, gridFont, b, rectangle, stringFormat);
                // The string format is disposed by hand because it sits outside the using blocks
                // that dispose the font and the brush.
                stringFormat.Dispose();
            }
        }
    }
}
