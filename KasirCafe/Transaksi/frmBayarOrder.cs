/*
 * Runs the cash payment dialog for one open order. On load it reads the order rows by number and
 * shows the total, the down payment and the change. The banknote buttons, the exact-money button
 * and typing in the cash field all recompute change or shortfall against the total minus the down
 * payment. Saving checks the cash and the closing periods, builds a cash sale from each order row,
 * passes it to the sale save routine and closes. The handlers share state only through the control
 * texts, which each one parses with double.Parse, so the load handler must fill the total before
 * any amount is computed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using MobileService.Model.Entity;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;


namespace KasirCafe.Transaksi
{
    /// <summary>
    /// This is the cash payment dialog for a single open order. Amounts are exchanged with the
    /// controls as separator-formatted text and parsed with double.Parse.
    /// </summary>
    public class frmBayarOrder : Form
    {
        #region **** INIT ****
        /// <summary>
        /// The empty default is what the load handler tests before querying. The save handler
        /// passes the value to the order lookup without that test.
        /// </summary>
        string _nomor = string.Empty;
        #endregion
        #region **** CONSTRUCTOR ****
        /// <summary>
        /// Nomor is the order number to pay. It is stored and looked up when the form loads and
        /// again when it saves.
        /// </summary>
        public frmBayarOrder(string Nomor)
        {
            // The controls must exist before the region is built, because Width and Height come
            // from the designer client size of 737 by 422.
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.None;
            // The form has no border and is clipped to a rounded shape with a radius of 20. This
            // uses the size at construction time, so resizing later does not update the shape.
            var hRgn = MainProgram.CreateRoundRectRgn(0, 0, Width, Height, 20, 20);
            Region = Region.FromHrgn(hRgn);
            // The GDI handle is released right after the Region is created from it.
            MainProgram.DeleteObject(hRgn);
            // The designer disables these two boxes, so they only display values. The grey
            // background matches that read-only role.
            txtUangMuka.BackColor = SystemColors.Control;
            txtKembali.BackColor = SystemColors.Control;

            // The order number is read on load and again when saving. It is not checked here.
            _nomor = Nomor;
        }
        #endregion
        #region **** BUTTON ****
        /// <summary>
        /// Shared by the title-bar close picture, the BATAL button and the Escape key. Closing here
        /// saves nothing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region **** FUNGSI \ PROSEDUR ****
        /// <summary>
        /// Errors from the order lookup are shown as a message, and the form stays open with
        /// whatever values were set before the failure.
        /// </summary>
        private void frmBayarOrder_Load(object sender, EventArgs e)
        {
            try
            {
                // With an empty order number nothing is loaded, and the designer default total
                // stays in place.
                if (_nomor != string.Empty)
                {
                    // If no rows come back, the designer defaults stay: a total of "10.000" and
                    // zeros in the amount boxes.
                    var oPenjualans = OrderPenjualanDao.GetOPenjualans(_nomor);
                    // When several rows come back, the last row's values are the ones displayed.
                    foreach (var item in oPenjualans)
                    {
                        // The other handlers parse this text back with double.Parse, so the
                        // formatted text must be something double.Parse accepts in the current
                        // culture.
                        lblTotal.Text = item.TotalHarga.Separator();

                        txtUangMuka.Text = item.Tunai.Separator();
                        // Change here is the down payment minus the total, so it is negative until
                        // cash is entered.
                        txtKembali.Text = (item.Tunai - item.TotalHarga).Separator();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        /// <summary>
        /// Puts the exact amount still owed into the cash field. Example: total 25.000 and down
        /// payment 5.000 give cash 20000 and change 0.
        /// </summary>
        private void btnUangPas_Click(object sender, EventArgs e)
        {
            try
            {
                // Exact money is the total minus the down payment. Change is forced to 0 even
                // though it is not recomputed against the total.
                double _tunai = double.Parse(lblTotal.Text) - double.Parse(txtUangMuka.Text);
                // Plain ToString writes the amount without thousand separators, for example
                // "20000".
                txtTunai.Text = _tunai.ToString();
                lblKembali.Text = "KEMBALI";
                txtKembali.Text = "0";
                // Focus goes back to the cash field, so later typing there is recalculated by its
                // TextChanged handler.
                txtTunai.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// All four banknote buttons use this handler, and each adds the value in its Tag: 5000,
        /// 20000, 50000 or 100000. Example: cash 20.000 plus the 50.000 button gives 70.000. With a
        /// total of 85.000 and no down payment, the difference is -15.000, shown under KURANG.
        /// </summary>
        private void btnUang5Ribu_Click(object sender, EventArgs e)
        {

            try
            {
                // A button with an empty Tag adds nothing. The Tag is set to 0 so the parse below
                // does not fail.
                if (((System.Windows.Forms.Button)sender).Tag.ToString() == "") ((System.Windows.Forms.Button)sender).Tag = 0;
                // A Tag that is not numeric makes this parse throw, and the catch shows the
                // message.
                double rupiah = double.Parse(((System.Windows.Forms.Button)sender).Tag.ToString());

                double tunai = double.Parse(txtTunai.Text);
                // After this line the text holds separators. It is parsed again below so that
                // change comes from the displayed value.
                txtTunai.Text = (tunai + rupiah).Separator();

                tunai = double.Parse(txtTunai.Text);
                // The amount owed uses the same total-minus-down-payment formula as the
                // exact-money and typing handlers.
                double total = double.Parse(lblTotal.Text) - double.Parse(txtUangMuka.Text);
                // A negative difference is a shortfall and is shown as a negative number under
                // KURANG. Zero or more is change under KEMBALI.
                if ((tunai - total) == 0)
                {
                    lblKembali.Text = "KEMBALI";
                    txtKembali.Text = "0";
                }
                else if ((tunai - total) < 0)
                {
                    lblKembali.Text = "KURANG";
                    txtKembali.Text = (tunai - total).Separator();
                }
                else
                {
                    lblKembali.Text = "KEMBALI";
                    txtKembali.Text = (tunai - total).Separator();
                }
                // Focus returns to the cash field so the cashier can keep typing or press another
                // banknote.
                txtTunai.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The checks run in this order: cash present with no shortfall, the cash drawer closing
        /// date, the closed year, and the closed month. Any failed check returns with a warning and
        /// leaves the form open.
        /// </summary>
        private void btnBayar_Click(object sender, EventArgs e)
        {
            try
            {
                // Formatting to text and parsing back drops anything below one second, so the
                // closing-date comparison works on whole seconds.
                DateTime tanggal = DateTime.Parse(dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
                // The closing date for the default cash drawer comes back as text and is parsed
                // here. Text that cannot be parsed throws before any check runs.
                DateTime tanggalTutupKas = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, dtpTanggal.Value));
                // This block repeats the two reads above with the same inputs and does not change
                // the results.
                if (txtTunai.Text != "0")
                {
                    tanggal = DateTime.Parse(dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
                    tanggalTutupKas = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, dtpTanggal.Value));
                }
                // Only the exact text "0" counts as no cash entered. An amount that leaves a
                // shortfall is refused as well.
                if (txtTunai.Text == "0" || double.Parse(txtKembali.Text) < 0)
                {
                    MsgHelper.MsgWarning("Uang tunai masih kurang!!");
                    return;
                }
                // A date on or before the date returned for the cash drawer counts as closed. It
                // is refused unless the setting allows transactions after closing.
                if (txtTunai.Text != "0" && tanggalTutupKas >= tanggal && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == PengaturanHelper.EnumStatusYaTidak.Tidak)
                {
                    MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
                    return;
                }
                // The year check uses the configured starting period, which is parsed as an int. A
                // non-numeric setting throws here, and the catch below shows the error.
                if (txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
                {
                    MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
                    return;
                }

                // The month check is given the raw picker value, while the year check gets a value
                // built by SetTanggalTutup from it.
                if (txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(dtpTanggal.Value))
                {
                    MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
                    return;
                }

                // Each returned order row is saved as its own cash sale. The form closes after the
                // first one, so the loop runs once.
                var oPenjualans = OrderPenjualanDao.GetOPenjualans(_nomor);
                foreach (var oPenjualan in oPenjualans)
                {
                    // A fresh record is filled for each order row, so no values carry over between
                    // rows.
                    PenjualanDB _penjualanDB = new PenjualanDB();
                    _penjualanDB.NomorKerjasamaMitra = string.Empty;
                    _penjualanDB.NomorTunda = string.Empty;
                    _penjualanDB.NomorOrder = oPenjualan.Nomor;
                    _penjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
                    _penjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
                    _penjualanDB.KodeKartuKredit = DBNull.Value.ToString();
                    _penjualanDB.KodeKartuDebit = DBNull.Value.ToString();
                    _penjualanDB.KodeKas = MainProgram.DefaultKodeKas;
                    _penjualanDB.KodePelanggan = oPenjualan.KodePelanggan;
                    _penjualanDB.KodeSales = string.Empty;
                    _penjualanDB.KodeTransaksi = KodeTransaksiHelper.PENJUALANTUNAI;
                    _penjualanDB.KodeUser = MainProgram.KodeUser;
                    _penjualanDB.IDShift = "0";
                    // "OTOMATIS" is passed as the receipt number to the save routine.
                    _penjualanDB.NoBukti = "OTOMATIS";
                    // The sale date is the full picker value, not the rounded value used in the
                    // checks. The due date is the time of saving.
                    _penjualanDB.Tanggal = dtpTanggal.Value;
                    _penjualanDB.JatuhTempo = DateTime.Now;
                    // Subtotal, discounts and total are copied from the order row. Tax,
                    // commissions and other costs are written as zero.
                    _penjualanDB.SubTotal = oPenjualan.SubTotal;
                    _penjualanDB.PotonganRp = oPenjualan.PotonganRp;
                    _penjualanDB.PotonganPersen = oPenjualan.PotonganPersen;
                    _penjualanDB.PPnRp = 0;
                    _penjualanDB.PPnPersen = 0;
                    _penjualanDB.KomisiSalesRp = 0;
                    _penjualanDB.KomisiSalesPersen = 0;
                    _penjualanDB.KomisiKasirRp = 0;
                    _penjualanDB.KomisiKasirPersen = 0;
                    _penjualanDB.BiayaLain = 0;
                    _penjualanDB.TotalHarga = oPenjualan.TotalHarga;
                    // Change and down payment are parsed from the displayed texts, so they are the
                    // values last shown on the dialog.
                    _penjualanDB.Kembali = double.Parse(txtKembali.Text);
                    _penjualanDB.UangMuka = double.Parse(txtUangMuka.Text);
                    // Stored cash is what was handed over minus the change, so it equals the
                    // amount kept. Example: 100000 tendered, 82000 change, 18000 kept.
                    _penjualanDB.Tunai = double.Parse(txtTunai.Text) - double.Parse(txtKembali.Text);
                    _penjualanDB.SaldoDeposit = 0;
                    _penjualanDB.Kredit = 0;
                    _penjualanDB.KartuDebit = 0;
                    _penjualanDB.KartuKredit = 0;
                    _penjualanDB.StatusPenjualan = "0";
                    _penjualanDB.StatusBiaya = "1";
                    _penjualanDB.StatusPPn = 0;
                    _penjualanDB.StatusHitungPPn = 0;
                    // The order category and customer name are carried over from the order row
                    // unchanged.
                    _penjualanDB.StatusKategoriOrder = oPenjualan.StatusKategoriOrder;
                    // 2 marks the payment type as cash.
                    _penjualanDB.StatusJenisBayar = 2;//TUNAI
                    _penjualanDB.Keterangan = "Penjualan Tunai";
                    _penjualanDB.AtasNama = oPenjualan.AtasNama;
                    _penjualanDB.KetMeja = string.Empty;
                    // Order lines are flattened into one fixed-width string. The true flag passed
                    // here is not read by ItemJual.
                    _penjualanDB.ItemJual = ItemJual(oPenjualan.ItemJual, true);
                    _penjualanDB.ItemSerial = string.Empty;

                    // The success message and the close only happen after this call returns. If it
                    // throws, the catch shows the error and the dialog stays open.
                    var _transaksi = PenjualanDao.SimpanPenjualanToko(_penjualanDB, BaseStatusPenjualan.SimpanPenjualan);
                    MsgHelper.MsgSave();

                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Builds a single string with 650 characters for each line whose item code is not empty.
        /// Example: two such lines give 1300 characters, and an empty list gives an empty string.
        /// </summary>
        private string ItemJual(List<PenjualanDT> Detail, bool Penjualan)
        {
            string _actions = string.Empty;
            // Every field is left-aligned in a column of this width.
            int _length = 50;

            foreach (var item in Detail)
            {
                // Lines with an empty item code are skipped entirely.
                if (item.Kode != string.Empty)
                {
                    var vKodeBarang = item.Kode;
                    var vKodePegawai = item.KodePegawai;
                    var vIDSatuan = item.IDSatuan;
                    // Decimal commas become dots, so a culture with a comma separator writes 1,5
                    // as 1.5.
                    var vJumlah = item.Jumlah.ToString().Replace(",", ".");

                    // HargaJual, PajakPersen and JumlahHarga are padded as they stand, so they are
                    // already text. Only Jumlah has its commas replaced.
                    var vHargaJual = item.HargaJual;
                    // Purchase price and the two cost fields are always written as "0" for each
                    // line.
                    var vHargaBeli = "0";
                    var vHPP = "0";
                    var vHargaPokokStok = "0";

                    // PajakRp is converted with plain ToString and no comma replacement, so it
                    // keeps the culture's decimal separator.
                    var vPajakRp = item.PajakRp.ToString();
                    var vPajakPersen = item.PajakPersen;
                    var vJumlahHarga = item.JumlahHarga;
                    // The serial column is always 50 spaces.
                    var vKodeSerial = string.Empty;
                    var vCatatan = item.Catatan;

                    // Each line becomes 13 fields, each padded to 50 characters, so 650 characters
                    // per line. A value longer than 50 is not cut, so it shifts every later field.
                    // A null field throws.
                    _actions += vKodeBarang.PadRight(_length) + vKodePegawai.PadRight(_length) + vIDSatuan.PadRight(_length) + vJumlah.PadRight(_length) + vHargaJual.PadRight(_length) +
                                vHargaBeli.PadRight(_length) + vHPP.PadRight(_length) + vHargaPokokStok.PadRight(_length) + vPajakRp.PadRight(_length) + vPajakPersen.PadRight(_length) +
                                vJumlahHarga.PadRight(_length) + vKodeSerial.PadRight(_length) + vCatatan.PadRight(_length);
                }
            }
            return _actions;
        }
        /// <summary>
        /// Recomputes change while the cashier types. It uses the same three-way split as the
        /// banknote handler: zero, shortfall or change.
        /// </summary>
        private void txtTunai_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only typing recalculates. When the field changes without focus, for example from
                // the banknote buttons, that handler does its own recalculation.
                if (txtTunai.Focused)
                {
                    double tunai = 0;
                    // A cleared field is reset to 0. This raises the event again, and that nested
                    // pass parses the 0.
                    if (txtTunai.Text == string.Empty)
                    {
                        txtTunai.Text = "0";
                    }
                    tunai = double.Parse(txtTunai.Text);
                    // Parse failures here, such as a partly typed value, fall to the empty catch
                    // and leave the previous change text on screen.
                    double total = double.Parse(lblTotal.Text) - double.Parse(txtUangMuka.Text);
                    if ((tunai - total) == 0)
                    {
                        lblKembali.Text = "KEMBALI";
                        txtKembali.Text = "0";
                    }
                    else if ((tunai - total) < 0)
                    {
                        lblKembali.Text = "KURANG";
                        txtKembali.Text = (tunai - total).Separator();
                    }
                    else
                    {
                        lblKembali.Text = "KEMBALI";
                        txtKembali.Text = (tunai - total).Separator();
                    }
                    // The field already has focus inside this branch.
                    txtTunai.Focus();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Only Escape is handled. Other keys pass through to the focused control.
        /// </summary>
        private void frmBayarOrder_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Escape triggers the same close as the button. This works because
                        // KeyPreview is set on the form.
                        btnClose_Click(btnClose, new EventArgs());
                        break;
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        #endregion
        #region **** DESIGNER ****
        private System.ComponentModel.IContainer components = null;

        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox2;
        private System.Windows.Forms.Button btnBayar;
        private System.Windows.Forms.Button btnBatal;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox1;
        private System.Windows.Forms.Button btnUangPas;
        private System.Windows.Forms.Button btnUang100Ribu;
        private System.Windows.Forms.Button btnUang50Ribu;
        private System.Windows.Forms.Button btnUang5Ribu;
        private System.Windows.Forms.Button btnUang20Ribu;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox3;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonLabel lblTunai;
        private DezLib.Controls.DungeonLabel lblKembali;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel12;
        /// <summary>
        /// Shows only the date as dd/MM/yyyy, but the full Value including the time of day is
        /// checked and saved.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpTanggal;
        private System.Windows.Forms.DateTimePicker dtpJam;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        /// <summary>
        /// The designer text "10.000" stays as the total when the load handler finds no order.
        /// </summary>
        private DezLib.Controls.DungeonLabel lblTotal;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonLabel dungeonLabel5;
        /// <summary>
        /// All three amount boxes use thousand separators and numeric-only input in the designer,
        /// and each starts at "0".
        /// </summary>
        private AxataModernUI.Controls.AxataTextBoxSeparator txtTunai;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtUangMuka;
        private AxataModernUI.Controls.AxataTextBoxSeparator txtKembali;

        /// <summary>
        /// The components container is disposed only when it is not null. The base Form then
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the event handlers. Load and KeyDown go to the form,
        /// TextChanged goes to the cash box, the four banknote buttons share one click handler, and
        /// BATAL reuses the close handler. KeyPreview is also set, which lets Escape reach the form
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new DezLib.Controls.Panel();
            this.foreverGroupBox3 = new DezLib.Controls.ForeverGroupBox();
            this.txtTunai = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.txtUangMuka = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.txtKembali = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.dungeonLabel4 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel5 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel2 = new DezLib.Controls.DungeonLabel();
            this.lblTotal = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel3 = new DezLib.Controls.DungeonLabel();
            this.lblTunai = new DezLib.Controls.DungeonLabel();
            this.lblKembali = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel11 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel12 = new DezLib.Controls.DungeonLabel();
            this.dtpTanggal = new System.Windows.Forms.DateTimePicker();
            this.dtpJam = new System.Windows.Forms.DateTimePicker();
            this.dungeonLabel1 = new DezLib.Controls.DungeonLabel();
            this.foreverGroupBox1 = new DezLib.Controls.ForeverGroupBox();
            this.btnUangPas = new System.Windows.Forms.Button();
            this.btnUang100Ribu = new System.Windows.Forms.Button();
            this.btnUang50Ribu = new System.Windows.Forms.Button();
            this.btnUang5Ribu = new System.Windows.Forms.Button();
            this.btnUang20Ribu = new System.Windows.Forms.Button();
            this.foreverGroupBox2 = new DezLib.Controls.ForeverGroupBox();
            this.btnBayar = new System.Windows.Forms.Button();
            this.btnBatal = new System.Windows.Forms.Button();
            this.hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            this.dungeonLabel16 = new DezLib.Controls.DungeonLabel();
            this.btnClose = new DezLib.Controls.HopePictureBox();
            this.panel1.SuspendLayout();
            this.foreverGroupBox3.SuspendLayout();
            this.foreverGroupBox1.SuspendLayout();
            this.foreverGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.panel1.Controls.Add(this.foreverGroupBox3);
            this.panel1.Controls.Add(this.foreverGroupBox1);
            this.panel1.Controls.Add(this.foreverGroupBox2);
            this.panel1.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(737, 393);
            this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            // 
            // foreverGroupBox3
            // 
            this.foreverGroupBox3.ArrowColorF = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox3.ArrowColorH = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.foreverGroupBox3.BaseColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox3.Controls.Add(this.txtTunai);
            this.foreverGroupBox3.Controls.Add(this.txtUangMuka);
            this.foreverGroupBox3.Controls.Add(this.txtKembali);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel4);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel5);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel2);
            this.foreverGroupBox3.Controls.Add(this.lblTotal);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel3);
            this.foreverGroupBox3.Controls.Add(this.lblTunai);
            this.foreverGroupBox3.Controls.Add(this.lblKembali);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel11);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel12);
            this.foreverGroupBox3.Controls.Add(this.dtpTanggal);
            this.foreverGroupBox3.Controls.Add(this.dtpJam);
            this.foreverGroupBox3.Controls.Add(this.dungeonLabel1);
            this.foreverGroupBox3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.foreverGroupBox3.Location = new System.Drawing.Point(0, 8);
            this.foreverGroupBox3.Name = "foreverGroupBox3";
            this.foreverGroupBox3.ShowArrow = true;
            this.foreverGroupBox3.ShowText = true;
            this.foreverGroupBox3.Size = new System.Drawing.Size(416, 385);
            this.foreverGroupBox3.TabIndex = 165;
            this.foreverGroupBox3.TextColor = System.Drawing.Color.Silver;
            // 
            // txtTunai
            // 
            this.txtTunai.AutoEnter = false;
            this.txtTunai.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtTunai.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTunai.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.txtTunai.EnterFocusColor = System.Drawing.Color.LightCyan;
            this.txtTunai.FocusSelectAllText = true;
            this.txtTunai.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTunai.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.txtTunai.LeaveFocusColor = System.Drawing.Color.White;
            this.txtTunai.LetterOnly = false;
            this.txtTunai.Location = new System.Drawing.Point(175, 177);
            this.txtTunai.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.txtTunai.MaxLength = 40;
            this.txtTunai.Name = "txtTunai";
            this.txtTunai.NumericOnly = true;
            this.txtTunai.SelectionText = true;
            this.txtTunai.Size = new System.Drawing.Size(217, 30);
            this.txtTunai.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.txtTunai.StyleManager = null;
            this.txtTunai.TabIndex = 108;
            this.txtTunai.Text = "0";
            this.txtTunai.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTunai.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.txtTunai.ThousandSeparator = true;
            this.txtTunai.UseCostumStyle = true;
            this.txtTunai.TextChanged += new System.EventHandler(this.txtTunai_TextChanged);
            // 
            // txtUangMuka
            // 
            this.txtUangMuka.AutoEnter = false;
            this.txtUangMuka.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtUangMuka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUangMuka.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.txtUangMuka.Enabled = false;
            this.txtUangMuka.EnterFocusColor = System.Drawing.Color.LightCyan;
            this.txtUangMuka.FocusSelectAllText = true;
            this.txtUangMuka.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUangMuka.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.txtUangMuka.LeaveFocusColor = System.Drawing.Color.White;
            this.txtUangMuka.LetterOnly = false;
            this.txtUangMuka.Location = new System.Drawing.Point(175, 139);
            this.txtUangMuka.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.txtUangMuka.MaxLength = 40;
            this.txtUangMuka.Name = "txtUangMuka";
            this.txtUangMuka.NumericOnly = true;
            this.txtUangMuka.SelectionText = true;
            this.txtUangMuka.Size = new System.Drawing.Size(217, 30);
            this.txtUangMuka.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.txtUangMuka.StyleManager = null;
            this.txtUangMuka.TabIndex = 107;
            this.txtUangMuka.Text = "0";
            this.txtUangMuka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUangMuka.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.txtUangMuka.ThousandSeparator = true;
            this.txtUangMuka.UseCostumStyle = true;
            // 
            // txtKembali
            // 
            this.txtKembali.AutoEnter = false;
            this.txtKembali.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtKembali.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKembali.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.txtKembali.Enabled = false;
            this.txtKembali.EnterFocusColor = System.Drawing.Color.LightCyan;
            this.txtKembali.FocusSelectAllText = true;
            this.txtKembali.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKembali.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.txtKembali.LeaveFocusColor = System.Drawing.Color.White;
            this.txtKembali.LetterOnly = false;
            this.txtKembali.Location = new System.Drawing.Point(175, 215);
            this.txtKembali.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.txtKembali.MaxLength = 40;
            this.txtKembali.Name = "txtKembali";
            this.txtKembali.NumericOnly = true;
            this.txtKembali.SelectionText = true;
            this.txtKembali.Size = new System.Drawing.Size(217, 30);
            this.txtKembali.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.txtKembali.StyleManager = null;
            this.txtKembali.TabIndex = 106;
            this.txtKembali.Text = "0";
            this.txtKembali.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKembali.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.txtKembali.ThousandSeparator = true;
            this.txtKembali.UseCostumStyle = true;
            // 
            // dungeonLabel4
            // 
            this.dungeonLabel4.AutoSize = true;
            this.dungeonLabel4.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel4.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel4.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel4.Location = new System.Drawing.Point(21, 145);
            this.dungeonLabel4.Name = "dungeonLabel4";
            this.dungeonLabel4.Size = new System.Drawing.Size(82, 18);
            this.dungeonLabel4.TabIndex = 104;
            this.dungeonLabel4.Text = "UANG MUKA";
            // 
            // dungeonLabel5
            // 
            this.dungeonLabel5.AutoSize = true;
            this.dungeonLabel5.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel5.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel5.Location = new System.Drawing.Point(158, 145);
            this.dungeonLabel5.Name = "dungeonLabel5";
            this.dungeonLabel5.Size = new System.Drawing.Size(13, 18);
            this.dungeonLabel5.TabIndex = 105;
            this.dungeonLabel5.Text = ":";
            // 
            // dungeonLabel2
            // 
            this.dungeonLabel2.AutoSize = true;
            this.dungeonLabel2.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel2.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel2.Location = new System.Drawing.Point(18, 18);
            this.dungeonLabel2.Name = "dungeonLabel2";
            this.dungeonLabel2.Size = new System.Drawing.Size(90, 18);
            this.dungeonLabel2.TabIndex = 102;
            this.dungeonLabel2.Text = "TOTAL ORDER";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoEllipsis = true;
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.lblTotal.Location = new System.Drawing.Point(22, 31);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(370, 47);
            this.lblTotal.TabIndex = 40;
            this.lblTotal.Text = "10.000";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dungeonLabel3
            // 
            this.dungeonLabel3.AutoSize = true;
            this.dungeonLabel3.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel3.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel3.Location = new System.Drawing.Point(20, 110);
            this.dungeonLabel3.Name = "dungeonLabel3";
            this.dungeonLabel3.Size = new System.Drawing.Size(65, 18);
            this.dungeonLabel3.TabIndex = 97;
            this.dungeonLabel3.Text = "TANGGAL";
            // 
            // lblTunai
            // 
            this.lblTunai.AutoSize = true;
            this.lblTunai.BackColor = System.Drawing.Color.Transparent;
            this.lblTunai.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTunai.ForeColor = System.Drawing.Color.Silver;
            this.lblTunai.Location = new System.Drawing.Point(20, 183);
            this.lblTunai.Name = "lblTunai";
            this.lblTunai.Size = new System.Drawing.Size(46, 18);
            this.lblTunai.TabIndex = 49;
            this.lblTunai.Text = "TUNAI";
            // 
            // lblKembali
            // 
            this.lblKembali.AutoSize = true;
            this.lblKembali.BackColor = System.Drawing.Color.Transparent;
            this.lblKembali.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKembali.ForeColor = System.Drawing.Color.Silver;
            this.lblKembali.Location = new System.Drawing.Point(20, 221);
            this.lblKembali.Name = "lblKembali";
            this.lblKembali.Size = new System.Drawing.Size(60, 18);
            this.lblKembali.TabIndex = 51;
            this.lblKembali.Text = "KEMBALI";
            // 
            // dungeonLabel11
            // 
            this.dungeonLabel11.AutoSize = true;
            this.dungeonLabel11.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel11.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel11.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel11.Location = new System.Drawing.Point(157, 183);
            this.dungeonLabel11.Name = "dungeonLabel11";
            this.dungeonLabel11.Size = new System.Drawing.Size(13, 18);
            this.dungeonLabel11.TabIndex = 55;
            this.dungeonLabel11.Text = ":";
            // 
            // dungeonLabel12
            // 
            this.dungeonLabel12.AutoSize = true;
            this.dungeonLabel12.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel12.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel12.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel12.Location = new System.Drawing.Point(157, 221);
            this.dungeonLabel12.Name = "dungeonLabel12";
            this.dungeonLabel12.Size = new System.Drawing.Size(13, 18);
            this.dungeonLabel12.TabIndex = 56;
            this.dungeonLabel12.Text = ":";
            // 
            // dtpTanggal
            // 
            this.dtpTanggal.CustomFormat = "dd/MM/yyyy";
            this.dtpTanggal.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTanggal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTanggal.Location = new System.Drawing.Point(176, 107);
            this.dtpTanggal.Name = "dtpTanggal";
            this.dtpTanggal.Size = new System.Drawing.Size(127, 25);
            this.dtpTanggal.TabIndex = 101;
            // 
            // dtpJam
            // 
            this.dtpJam.CustomFormat = "hh:mm";
            this.dtpJam.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpJam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpJam.Location = new System.Drawing.Point(309, 107);
            this.dtpJam.Name = "dtpJam";
            this.dtpJam.ShowUpDown = true;
            this.dtpJam.Size = new System.Drawing.Size(83, 25);
            this.dtpJam.TabIndex = 100;
            // 
            // dungeonLabel1
            // 
            this.dungeonLabel1.AutoSize = true;
            this.dungeonLabel1.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel1.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel1.Location = new System.Drawing.Point(157, 110);
            this.dungeonLabel1.Name = "dungeonLabel1";
            this.dungeonLabel1.Size = new System.Drawing.Size(13, 18);
            this.dungeonLabel1.TabIndex = 98;
            this.dungeonLabel1.Text = ":";
            // 
            // foreverGroupBox1
            // 
            this.foreverGroupBox1.ArrowColorF = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox1.ArrowColorH = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.foreverGroupBox1.BaseColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox1.Controls.Add(this.btnUangPas);
            this.foreverGroupBox1.Controls.Add(this.btnUang100Ribu);
            this.foreverGroupBox1.Controls.Add(this.btnUang50Ribu);
            this.foreverGroupBox1.Controls.Add(this.btnUang5Ribu);
            this.foreverGroupBox1.Controls.Add(this.btnUang20Ribu);
            this.foreverGroupBox1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.foreverGroupBox1.Location = new System.Drawing.Point(405, 8);
            this.foreverGroupBox1.Name = "foreverGroupBox1";
            this.foreverGroupBox1.ShowArrow = true;
            this.foreverGroupBox1.ShowText = true;
            this.foreverGroupBox1.Size = new System.Drawing.Size(332, 256);
            this.foreverGroupBox1.TabIndex = 164;
            this.foreverGroupBox1.Text = "BAYAR TUNAI";
            this.foreverGroupBox1.TextColor = System.Drawing.Color.Silver;
            // 
            // btnUangPas
            // 
            this.btnUangPas.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnUangPas.FlatAppearance.BorderSize = 0;
            this.btnUangPas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnUangPas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUangPas.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUangPas.ForeColor = System.Drawing.Color.Silver;
            this.btnUangPas.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.btnUangPas.Location = new System.Drawing.Point(19, 41);
            this.btnUangPas.Name = "btnUangPas";
            this.btnUangPas.Size = new System.Drawing.Size(296, 60);
            this.btnUangPas.TabIndex = 155;
            this.btnUangPas.Text = " UANG PAS";
            this.btnUangPas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUangPas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUangPas.UseVisualStyleBackColor = false;
            this.btnUangPas.Click += new System.EventHandler(this.btnUangPas_Click);
            // 
            // btnUang100Ribu
            // 
            this.btnUang100Ribu.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnUang100Ribu.FlatAppearance.BorderSize = 0;
            this.btnUang100Ribu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnUang100Ribu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUang100Ribu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUang100Ribu.ForeColor = System.Drawing.Color.Silver;
            this.btnUang100Ribu.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.btnUang100Ribu.Location = new System.Drawing.Point(170, 173);
            this.btnUang100Ribu.Name = "btnUang100Ribu";
            this.btnUang100Ribu.Size = new System.Drawing.Size(145, 60);
            this.btnUang100Ribu.TabIndex = 160;
            this.btnUang100Ribu.Tag = "100000";
            this.btnUang100Ribu.Text = " Rp 100.000";
            this.btnUang100Ribu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUang100Ribu.UseVisualStyleBackColor = false;
            this.btnUang100Ribu.Click += new System.EventHandler(this.btnUang5Ribu_Click);
            // 
            // btnUang50Ribu
            // 
            this.btnUang50Ribu.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnUang50Ribu.FlatAppearance.BorderSize = 0;
            this.btnUang50Ribu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnUang50Ribu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUang50Ribu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUang50Ribu.ForeColor = System.Drawing.Color.Silver;
            this.btnUang50Ribu.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.btnUang50Ribu.Location = new System.Drawing.Point(19, 173);
            this.btnUang50Ribu.Name = "btnUang50Ribu";
            this.btnUang50Ribu.Size = new System.Drawing.Size(145, 60);
            this.btnUang50Ribu.TabIndex = 159;
            this.btnUang50Ribu.Tag = "50000";
            this.btnUang50Ribu.Text = " Rp 50.000";
            this.btnUang50Ribu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUang50Ribu.UseVisualStyleBackColor = false;
            this.btnUang50Ribu.Click += new System.EventHandler(this.btnUang5Ribu_Click);
            // 
            // btnUang5Ribu
            // 
            this.btnUang5Ribu.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnUang5Ribu.FlatAppearance.BorderSize = 0;
            this.btnUang5Ribu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnUang5Ribu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUang5Ribu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUang5Ribu.ForeColor = System.Drawing.Color.Silver;
            this.btnUang5Ribu.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.btnUang5Ribu.Location = new System.Drawing.Point(19, 107);
            this.btnUang5Ribu.Name = "btnUang5Ribu";
            this.btnUang5Ribu.Size = new System.Drawing.Size(145, 60);
            this.btnUang5Ribu.TabIndex = 157;
            this.btnUang5Ribu.Tag = "5000";
            this.btnUang5Ribu.Text = " Rp 5.000";
            this.btnUang5Ribu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUang5Ribu.UseVisualStyleBackColor = false;
            this.btnUang5Ribu.Click += new System.EventHandler(this.btnUang5Ribu_Click);
            // 
            // btnUang20Ribu
            // 
            this.btnUang20Ribu.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnUang20Ribu.FlatAppearance.BorderSize = 0;
            this.btnUang20Ribu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnUang20Ribu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUang20Ribu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUang20Ribu.ForeColor = System.Drawing.Color.Silver;
            this.btnUang20Ribu.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.btnUang20Ribu.Location = new System.Drawing.Point(170, 107);
            this.btnUang20Ribu.Name = "btnUang20Ribu";
            this.btnUang20Ribu.Size = new System.Drawing.Size(145, 60);
            this.btnUang20Ribu.TabIndex = 158;
            this.btnUang20Ribu.Tag = "20000";
            this.btnUang20Ribu.Text = " Rp 20.000";
            this.btnUang20Ribu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUang20Ribu.UseVisualStyleBackColor = false;
            this.btnUang20Ribu.Click += new System.EventHandler(this.btnUang5Ribu_Click);
            // 
            // foreverGroupBox2
            // 
            this.foreverGroupBox2.ArrowColorF = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox2.ArrowColorH = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.foreverGroupBox2.BaseColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.foreverGroupBox2.Controls.Add(this.btnBayar);
            this.foreverGroupBox2.Controls.Add(this.btnBatal);
            this.foreverGroupBox2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.foreverGroupBox2.Location = new System.Drawing.Point(405, 265);
            this.foreverGroupBox2.Name = "foreverGroupBox2";
            this.foreverGroupBox2.ShowArrow = true;
            this.foreverGroupBox2.ShowText = true;
            this.foreverGroupBox2.Size = new System.Drawing.Size(332, 128);
            this.foreverGroupBox2.TabIndex = 163;
            this.foreverGroupBox2.Text = "PROSES SIMPAN";
            this.foreverGroupBox2.TextColor = System.Drawing.Color.Silver;
            // 
            // btnBayar
            // 
            this.btnBayar.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnBayar.FlatAppearance.BorderSize = 0;
            this.btnBayar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnBayar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBayar.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBayar.ForeColor = System.Drawing.Color.Silver;
            this.btnBayar.Image = global::KasirCafe.Properties.Resources.save_20_silver;
            this.btnBayar.Location = new System.Drawing.Point(19, 44);
            this.btnBayar.Name = "btnBayar";
            this.btnBayar.Size = new System.Drawing.Size(145, 60);
            this.btnBayar.TabIndex = 153;
            this.btnBayar.Text = " SIMPAN";
            this.btnBayar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBayar.UseVisualStyleBackColor = false;
            this.btnBayar.Click += new System.EventHandler(this.btnBayar_Click);
            // 
            // btnBatal
            // 
            this.btnBatal.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.btnBatal.FlatAppearance.BorderSize = 0;
            this.btnBatal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnBatal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBatal.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatal.ForeColor = System.Drawing.Color.Silver;
            this.btnBatal.Image = global::KasirCafe.Properties.Resources.open_door_20_silver;
            this.btnBatal.Location = new System.Drawing.Point(170, 44);
            this.btnBatal.Name = "btnBatal";
            this.btnBatal.Size = new System.Drawing.Size(145, 60);
            this.btnBatal.TabIndex = 154;
            this.btnBatal.Text = " BATAL (ESC)";
            this.btnBatal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBatal.UseVisualStyleBackColor = false;
            this.btnBatal.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // hopePictureBox1
            // 
            this.hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.hopePictureBox1.Image = global::KasirCafe.Properties.Resources.folder_bills_20;
            this.hopePictureBox1.Location = new System.Drawing.Point(7, 5);
            this.hopePictureBox1.Name = "hopePictureBox1";
            this.hopePictureBox1.Size = new System.Drawing.Size(20, 20);
            this.hopePictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.hopePictureBox1.TabIndex = 39;
            this.hopePictureBox1.TabStop = false;
            // 
            // dungeonLabel16
            // 
            this.dungeonLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dungeonLabel16.AutoEllipsis = true;
            this.dungeonLabel16.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel16.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel16.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.dungeonLabel16.Location = new System.Drawing.Point(33, 6);
            this.dungeonLabel16.Name = "dungeonLabel16";
            this.dungeonLabel16.Size = new System.Drawing.Size(670, 18);
            this.dungeonLabel16.TabIndex = 40;
            this.dungeonLabel16.Text = "PEMBAYARAN";
            this.dungeonLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::KasirCafe.Properties.Resources.close_window_20;
            this.btnClose.Location = new System.Drawing.Point(709, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 47;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmBayarOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 422);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dungeonLabel16);
            this.Controls.Add(this.hopePictureBox1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmBayarOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmBayarOrder";
            this.Load += new System.EventHandler(this.frmBayarOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBayarOrder_KeyDown);
            this.panel1.ResumeLayout(false);
            this.foreverGroupBox3.ResumeLayout(false);
            this.foreverGroupBox3.PerformLayout();
            this.foreverGroupBox1.ResumeLayout(false);
            this.foreverGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
