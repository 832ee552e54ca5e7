/*
 * Fills a borderless, round-cornered settings window from saved application settings so the user
 * can review the receipt, printer and general options. The constructor shapes the window and
 * passes the general-option combo boxes through PengaturanUmumHelper before any value is loaded.
 * The Load handler then fills the controls in a fixed order inside one try block. It reads numeric
 * codes through GetValue, decides the receipt-type radio buttons and which layout controls are
 * enabled, disables the header lines picked for company name and address, builds one multi-printer
 * row per printer group, and reads one flag from an INI file. Any exception stops the remaining
 * steps and is shown as a message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.ucMenu;
using KasirCafe.Laporan.PrintDirect;
using System.IO.Ports;
using CymeNo.Settings;
using PengaturanUmumHelper = KasirCafe.Helper.PengaturanHelper.PengaturanUmumHelper;
using NotaHelper = KasirCafe.Laporan.PrintDirect.NotaHelper;
using BarangDao = KasirCafe.Helper.Dao.BarangDao;

namespace KasirCafe.FormHelper
{
    public partial class frmPengaturan : Form
    {
        /// <summary>
        /// Designer-declared controls; InitializeComponent creates them, and both the constructor
        /// and the Load handler assume they already exist when they run.
        /// </summary>
        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPrinter;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        /// <summary>
        /// Loaded with the list from NotaHelper.GetListInstalledPrinters as its DataSource, then
        /// its Text is set to the saved receipt printer name.
        /// </summary>
        private DezLib.Controls.DungeonComboBox cboDefaultNamaPrinter;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox1;
        private DezLib.Controls.HopeRadioButton rdoNota6cm;
        private DezLib.Controls.HopeRadioButton rdoNota8cm;
        private DezLib.Controls.HopeRadioButton rdoNotaBesar;
        private DezLib.Controls.HopeRadioButton rdoNota9cm;
        private DezLib.Controls.HopeRadioButton rdoNota21cm;
        private DezLib.Controls.HopeRadioButton rdoNotaA4;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox3;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox2;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonLabel dungeonLabel9;
        private DezLib.Controls.DungeonLabel dungeonLabel10;
        private DezLib.Controls.DungeonLabel dungeonLabel7;
        private DezLib.Controls.DungeonLabel dungeonLabel8;
        private DezLib.Controls.DungeonLabel dungeonLabel5;
        private DezLib.Controls.DungeonLabel dungeonLabel6;
        /// <summary>
        /// Shows the name of the saved print mode, taken from the PrintDirectEnums.EnumPrintMode
        /// member names.
        /// </summary>
        private DezLib.Controls.DungeonComboBox cboPrintMode;
        private DezLib.Controls.DungeonLabel dungeonLabel13;
        private DezLib.Controls.DungeonLabel dungeonLabel15;
        private DezLib.Controls.DungeonComboBox cboCashdrawer;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel12;
        private DezLib.Controls.DungeonComboBox cboAutoCutter;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.HopePictureBox btnClose;
        private System.Windows.Forms.TabPage tabHeaderFooter;
        private System.Windows.Forms.TabPage tabPengaturanNota;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox4;
        private DezLib.Controls.DungeonLabel dungeonLabel22;
        private DezLib.Controls.DungeonLabel dungeonLabel23;
        private DezLib.Controls.DungeonLabel dungeonLabel24;
        private DezLib.Controls.DungeonLabel dungeonLabel25;
        private DezLib.Controls.DungeonLabel dungeonLabel26;
        private DezLib.Controls.DungeonLabel dungeonLabel27;
        private DezLib.Controls.DungeonLabel dungeonLabel30;
        private DezLib.Controls.DungeonComboBox cboDefaultHeaderAlamat;
        private DezLib.Controls.DungeonLabel dungeonLabel31;
        private DezLib.Controls.DungeonComboBox cboDefaultHeaderNama;
        private DezLib.Controls.DungeonLabel dungeonLabel28;
        private DezLib.Controls.DungeonLabel dungeonLabel29;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Header text boxes are public, so code outside this form can reach them;
        /// DefaultHeaderNama and DefaultHeaderAlamat may disable one or two of them.
        /// </summary>
        public DezLib.Controls.DungeonTextBox txtHeader5;
        public DezLib.Controls.DungeonTextBox txtHeader4;
        public DezLib.Controls.DungeonTextBox txtHeader3;
        public DezLib.Controls.DungeonTextBox txtHeader2;
        public DezLib.Controls.DungeonTextBox txtHeader1;
        private DezLib.Controls.DungeonLabel dungeonLabel14;
        private DezLib.Controls.DungeonLabel dungeonLabel17;
        private DezLib.Controls.DungeonLabel dungeonLabel18;
        private DezLib.Controls.DungeonLabel dungeonLabel19;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox5;
        private DezLib.Controls.DungeonLabel dungeonLabel32;
        private DezLib.Controls.DungeonLabel dungeonLabel33;
        /// <summary>
        /// Footer text boxes are public as well and are filled from SettingAppHelper.Footer1 to
        /// Footer4 at load.
        /// </summary>
        public DezLib.Controls.DungeonTextBox txtFooter4;
        public DezLib.Controls.DungeonTextBox txtFooter3;
        public DezLib.Controls.DungeonTextBox txtFooter2;
        public DezLib.Controls.DungeonTextBox txtFooter1;
        private DezLib.Controls.DungeonLabel dungeonLabel38;
        private DezLib.Controls.DungeonLabel dungeonLabel39;
        private DezLib.Controls.DungeonLabel dungeonLabel40;
        private DezLib.Controls.DungeonLabel dungeonLabel41;
        private DezLib.Controls.DungeonLabel dungeonLabel42;
        private DezLib.Controls.DungeonLabel dungeonLabel43;
        private DezLib.Controls.DungeonButtonLeft btnKosongkan;
        private DezLib.Controls.DungeonButtonLeft btnSimpan;
        private DezLib.Controls.Panel panel3;
        private DezLib.Controls.HopeCheckBox cbTampilkanSaldoHutangPiutang;
        private DezLib.Controls.HopeCheckBox cbTampilkanHargaPadaNotaOrderPenjualan;
        private DezLib.Controls.HopeCheckBox cbTampilkanPersenDiskonPadaNota;
        private DezLib.Controls.HopeCheckBox cbTampilkanKeteranganHemat;
        private DezLib.Controls.HopeCheckBox cbTampilkanKeteranganNota;
        private DezLib.Controls.HopeCheckBox cbTampilkanJenisBayar;
        private DezLib.Controls.HopeCheckBox cbTampilkanTeleponPelanggan;
        private DezLib.Controls.HopeCheckBox cbTampilkanAlamatPelanggan;
        private DezLib.Controls.HopeCheckBox cbTampilkanPelanggan;
        private DezLib.Controls.HopeCheckBox cbTampilkanSalesPadaNota;
        private DezLib.Controls.HopeCheckBox cbTampilkanTanggalCetak;
        private DezLib.Controls.HopeCheckBox cbTampilkanOperator;
        private DezLib.Controls.HopeCheckBox cbTampilkanLogo;
        private DezLib.Controls.Panel panel5;
        private DezLib.Controls.Panel panel6;
        /// <summary>
        /// These three numerics hold character count, blank line count and copy count;
        /// GetSettingTipeNota enables the first two only for the 8 cm and 6 cm receipt types.
        /// </summary>
        private DezLib.Controls.DungeonNumeric numJmlBarisKosong;
        private DezLib.Controls.DungeonNumeric numJmlKarakter;
        private DezLib.Controls.DungeonNumeric numJmlCetak;
        private System.Windows.Forms.TabPage tabMultiPrinter;
        private DezLib.Controls.Panel panel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnTambah;
        private System.Windows.Forms.TabPage tabPengaturanUmum;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox6;
        private DezLib.Controls.DungeonComboBox cboDefaultJenisPajak;
        private DezLib.Controls.DungeonLabel dungeonLabel36;
        private DezLib.Controls.DungeonLabel dungeonLabel37;
        private DezLib.Controls.DungeonNumeric numPPn;
        private DezLib.Controls.DungeonLabel dungeonLabel20;
        private DezLib.Controls.DungeonLabel dungeonLabel21;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox7;
        private DezLib.Controls.DungeonLabel dungeonLabel34;
        private DezLib.Controls.DungeonLabel dungeonLabel35;
        private DezLib.Controls.DungeonLabel dungeonLabel44;
        private DezLib.Controls.DungeonLabel dungeonLabel45;
        private DezLib.Controls.DungeonComboBox cboKunciMenuDenganPassword;
        private DezLib.Controls.DungeonComboBox cboIzinkanUserGantiPajak;
        private DezLib.Controls.DungeonLabel dungeonLabel46;
        private DezLib.Controls.DungeonLabel dungeonLabel47;
        private DezLib.Controls.DungeonComboBox cboIzinkanUserGantiPotongan;
        private DezLib.Controls.ForeverGroupBox GbPilihanNota;
        private DezLib.Controls.DungeonComboBox cbTampilkanPilihanPrintNotaPembayaran;
        private DezLib.Controls.DungeonLabel lblPilihanNotaBayar_;
        private DezLib.Controls.DungeonLabel lblPilihanTampilNota;
        private DezLib.Controls.ForeverGroupBox foreverGroupBox8;
        /// <summary>
        /// Holds the default service value, loaded by casting
        /// SettingAppHelper.TampilkanPenjualanDefaultService to long.
        /// </summary>
        private DezLib.Controls.DungeonNumeric nmDefaultService;
        private DezLib.Controls.DungeonComboBox cboIzinkanSimpanTransaksiTanpaMeja;
        private DezLib.Controls.DungeonLabel dungeonLabel50;
        private DezLib.Controls.DungeonLabel dungeonLabel51;
        private DezLib.Controls.DungeonLabel dungeonLabel52;
        private DezLib.Controls.DungeonLabel dungeonLabel53;
        /// <summary>
        /// Holds the order-receipt copy count, read from the application's Properties.Settings
        /// rather than from SettingAppHelper.
        /// </summary>
        private DezLib.Controls.DungeonNumeric nmJmlCetakOrder;
        private DezLib.Controls.DungeonLabel dungeonLabel49;
        private DezLib.Controls.DungeonLabel lblJumlahCetakOrder;
        /// <summary>
        /// Loaded from SettingAppHelper.TampilkanTanggalTransaksi, using the same "1" means checked
        /// rule as the other checkboxes.
        /// </summary>
        private DezLib.Controls.HopeCheckBox hopeCheckBox1;
        private DezLib.Controls.ForeverGroupBox lblAktifkanPesanCetakSaatSImpan;
        private DezLib.Controls.DungeonComboBox cboAktifkanPesanCetakSaatSimpan;
        private DezLib.Controls.DungeonLabel dungeonLabel55;
        private DezLib.Controls.DungeonLabel dungeonLabel56;
        private DezLib.Controls.DungeonComboBox cboAktifkanPesanSimpan;
        private DezLib.Controls.DungeonLabel dungeonLabel48;
        private DezLib.Controls.DungeonLabel lblAktifkanPesanSimpan;
        /// <summary>
        /// Standard designer container for components that need disposal together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmPengaturan()
        {
            InitializeComponent();
            // Removing the border also removes the title bar and its close box, so btnClose is the
            // way to close this window.
            this.FormBorderStyle = FormBorderStyle.None;
            // Win32 CreateRoundRectRgn builds a rectangle of the form's current size with corners
            // rounded by a 20 by 20 ellipse. Because it uses Width and Height at construction
            // time, the shape does not follow later resizes.
            IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, Width, Height, 20, 20);
            // Region.FromHrgn builds a managed Region from the GDI handle. The form keeps the
            // rounded shape through that Region object, not through the handle.
            this.Region = Region.FromHrgn(hRgn);
            // Region.FromHrgn does not take ownership of the handle, so it is freed here to avoid
            // leaking a GDI object. It must stay after FromHrgn.
            MainProgram.DeleteObject(hRgn);
            // Each combo field is replaced by the object the helper returns. This happens before
            // the Load handler sets their Text, so the loaded text is applied to the prepared
            // combos.
            cboDefaultJenisPajak = PengaturanUmumHelper.GetJenisPajak(cboDefaultJenisPajak);
            cboIzinkanUserGantiPotongan = PengaturanUmumHelper.GetYaTidak(cboIzinkanUserGantiPotongan);
            cboKunciMenuDenganPassword = PengaturanUmumHelper.GetYaTidak(cboKunciMenuDenganPassword);
            cboIzinkanUserGantiPajak = PengaturanUmumHelper.GetYaTidak(cboIzinkanUserGantiPajak);

            // The two save-message combos are prepared the same way as the Ya/Tidak combos above.
            cboAktifkanPesanSimpan = PengaturanUmumHelper.GetYaTidak(cboAktifkanPesanSimpan);
            cboAktifkanPesanCetakSaatSimpan = PengaturanUmumHelper.GetYaTidak(cboAktifkanPesanCetakSaatSimpan);
        }

        /// <summary>
        /// Only closes the form; nothing in this handler writes settings.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order matters here. The receipt-type helpers run before the checkbox values are read,
        /// and header defaults are applied only after the header combos have their text.
        /// </summary>
        private void frmPengaturan_Load(object sender, EventArgs e)
        {
            // A single try covers every section, so the first failing parse or unknown receipt
            // type skips all later sections and leaves those controls at their designer values.
            try
            {
                #region Pengaturan Umum

                // GetValue parses the stored code, GetSelectJenisPajak turns it into a choice, and
                // GetDescription gives the text shown in the combo.
                cboDefaultJenisPajak.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectJenisPajak(GetValue(KodeSettings.LainLainJenisPajak)));
                // long.Parse throws on empty or non-numeric stored text, which ends the load
                // through the catch below.
                numPPn.Value = long.Parse(SettingAppHelper.GetNilaiSetting(KodeSettings.LainLainDefaultPpn));
                // The Ya/Tidak settings follow the same code, choice and description route through
                // GetSelectYaTidak.
                cboKunciMenuDenganPassword.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectYaTidak(GetValue(KodeSettings.LainLainKunciMenuDenganPassword)));
                cboIzinkanUserGantiPotongan.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectYaTidak(GetValue(KodeSettings.PenjualanGantiPotongan)));
                cboIzinkanUserGantiPajak.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectYaTidak(GetValue(KodeSettings.LainLainGantiPajak)));
                cboAktifkanPesanSimpan.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectYaTidak(GetValue(KodeSettings.PenjualanPesanSimpan)));
                cboAktifkanPesanCetakSaatSimpan.Text = PengaturanUmumHelper.GetDescription(PengaturanUmumHelper.GetSelectYaTidak(GetValue(KodeSettings.PenjualanPesanCetakNota)));

                #endregion

                #region Pengaturan Nota
                // The printer list comes from the installed printers, so the saved name has a
                // matching item only if that printer is still installed.
                cboDefaultNamaPrinter.DataSource = NotaHelper.GetListInstalledPrinters();
                cboDefaultNamaPrinter.Text = Penjualan.PrinterNameCetakNota;
                // Only checks the radio button for the saved type. An empty type is handed to
                // GetSaveTipeNota instead of throwing.
                GetDefaultTipeNota(Penjualan.TipeNota);

                // Sets which layout controls are usable for the saved type. Unlike the call above,
                // it throws on an empty type, so the load would stop here.
                GetSettingTipeNota(Penjualan.TipeNota);

                // The header-name and address combos hold values such as "Header 1", naming which
                // header line carries the company name or address.
                cboDefaultHeaderNama.Text = SettingAppHelper.DefaultHeaderNamaPerusahaan;
                cboDefaultHeaderAlamat.Text = SettingAppHelper.DefaultHeaderAlamatPerusahaan;
                // Passes the combo text, not the raw setting, so the disabled header line matches
                // what the combo displays.
                DefaultHeaderNama(cboDefaultHeaderNama.Text);
                DefaultHeaderAlamat(cboDefaultHeaderAlamat.Text);

                // Header text is loaded even into lines that were just disabled, so their saved
                // content is still shown.
                txtHeader1.Text = SettingAppHelper.Header1;
                txtHeader2.Text = SettingAppHelper.Header2;
                txtHeader3.Text = SettingAppHelper.Header3;
                txtHeader4.Text = SettingAppHelper.Header4;
                txtHeader5.Text = SettingAppHelper.Header5;

                txtFooter1.Text = SettingAppHelper.Footer1;
                txtFooter2.Text = SettingAppHelper.Footer2;
                txtFooter3.Text = SettingAppHelper.Footer3;
                txtFooter4.Text = SettingAppHelper.Footer4;

                // Only the exact string "1" checks a box. "0", "true", an empty string or null all
                // leave it unchecked.
                cbTampilkanLogo.Checked = SettingAppHelper.TampilkanLogo == "1" ? true : false;
                cbTampilkanKeteranganHemat.Checked = SettingAppHelper.TampilkanKeteranganHemat == "1" ? true : false;
                cbTampilkanSalesPadaNota.Checked = SettingAppHelper.TampilkanSales == "1" ? true : false;
                cbTampilkanPelanggan.Checked = SettingAppHelper.TampilkanPelanggan == "1" ? true : false;
                cbTampilkanAlamatPelanggan.Checked = SettingAppHelper.TampilkanAlamatPelanggan == "1" ? true : false;
                cbTampilkanTeleponPelanggan.Checked = SettingAppHelper.TampilkanTeleponPelanggan == "1" ? true : false;
                cbTampilkanOperator.Checked = SettingAppHelper.TampilkanUserPadaNota == "1" ? true : false;
                cbTampilkanTanggalCetak.Checked = SettingAppHelper.TampilkanTanggalCetak == "1" ? true : false;
                cbTampilkanJenisBayar.Checked = SettingAppHelper.TampilkanJenisBayar == "1" ? true : false;
                cbTampilkanKeteranganNota.Checked = SettingAppHelper.TampilkanKeteranganNota == "1" ? true : false;
                cbTampilkanPersenDiskonPadaNota.Checked = SettingAppHelper.TampilkanPersenDiskonPadaNota == "1" ? true : false;
                cbTampilkanHargaPadaNotaOrderPenjualan.Checked = SettingAppHelper.TampilkanHargaPadaNotaOrderPenjualan == "1" ? true : false;
                cbTampilkanSaldoHutangPiutang.Checked = SettingAppHelper.TampilkanSaldoHutangPiutangNota == "1" ? true : false;
                // hopeCheckBox1 is loaded from the transaction-date flag.
                hopeCheckBox1.Checked = SettingAppHelper.TampilkanTanggalTransaksi == "1" ? true : false;
                // The cast to long fits the numeric's Value type.
                nmDefaultService.Value = (long)SettingAppHelper.TampilkanPenjualanDefaultService;
                // This uses the same bool-to-"Ya"/"Tidak" mapping as GetDefaultTrueFalse, written
                // inline.
                this.cboIzinkanSimpanTransaksiTanpaMeja.Text = (SettingAppHelper.TampilkanPenjualanIzinkanTanpaMeja) ? "Ya" : "Tidak";

                // Enum.GetName returns the member name for the stored value, or null when the
                // value matches no member.
                cboPrintMode.Text = Enum.GetName(typeof(Laporan.PrintDirect.PrintDirectEnums.EnumPrintMode), SettingAppHelper.PrintMode);
                // The value goes through ToString and long.Parse, which accepts any integral
                // setting type but throws if the text is not a whole number.
                numJmlKarakter.Value = long.Parse(Penjualan.JmlKarakter.ToString());
                numJmlBarisKosong.Value = long.Parse(Penjualan.JmlBarisKosong.ToString());
                numJmlCetak.Value = long.Parse(Penjualan.JmlCetakNota.ToString());

                // The copy count for order receipts comes from a different settings store than the
                // receipt copy count above.
                this.nmJmlCetakOrder.Value = (long)KasirCafe.Properties.Settings.Default.NotaOrderJmlCetakNota;

                // The cutter and cash drawer flags are shown as "Ya" or "Tidak" through
                // GetDefaultTrueFalse.
                cboAutoCutter.Text = GetDefaultTrueFalse(Penjualan.AutoCutter);
                cboCashdrawer.Text = GetDefaultTrueFalse(Penjualan.Cashdrawer);

                // The character count is passed as int. A value above int.MaxValue makes int.Parse
                // throw an OverflowException.
                GetDefaultMaxLengthTextHeaderFooter(int.Parse(Penjualan.JmlKarakter.ToString()));
                #endregion

                #region Pengaturan Multi Printer

                // Each row is expected to hold group name, printer name and print order in columns
                // 0, 1 and 2.
                DataTable vGrupBrg = BarangDao.GetListGrupPrinter();

                foreach (DataRow dr in vGrupBrg.Rows)
                {
                    // Field<string> returns null for a DBNull group name rather than throwing.
                    string vGrup = dr.Field<string>(0);
                    // A group with no printer falls back to the main receipt printer, so every row
                    // shows some printer name.
                    string vPrinterName = (dr.Field<string>(1) == null) ? CymeNo.Settings.Penjualan.PrinterNameCetakNota : dr.Field<string>(1);
                    // Field<int> throws on a DBNull print order, which ends the load through the
                    // catch below.
                    int vUrutCetak = dr.Field<int>(2);
                    // The installed-printer list is fetched again for every row. Rows are added in
                    // table order, and the flow panel lays them out in that order.
                    ucAddMultiPrinter ucAdd = new ucAddMultiPrinter(vUrutCetak.ToString(), vGrup, vPrinterName, NotaHelper.GetListInstalledPrinters());
                    flowLayoutPanel1.Controls.Add(ucAdd);
                }

                #endregion

                // The print-choice flag is kept in a separate INI file, not in SettingAppHelper.
                IniFile IniSimpleCetakNota = new IniFile("PengaturanPilihanCetakNota.ini", System.IO.FileAccess.ReadWrite);

                // The stored value is inverted: exactly "ya" shows "Tidak", and any other value
                // shows "Ya". When the key is absent, the combo keeps its designer text.
                if (IniSimpleCetakNota.KeyExists("SimpanJanganTampil", "SetCetakNotaCafe"))
                    cbTampilkanPilihanPrintNotaPembayaran.Text = (IniSimpleCetakNota.Read("SimpanJanganTampil", "SetCetakNotaCafe") == "ya") ? "Tidak" : "Ya";
            }
            catch (Exception ex)
            {
                // Only the message text is shown, and the form stays open with whatever was loaded
                // before the failure.
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Converts a stored setting to int for the helper lookups. int.Parse throws on null,
        /// empty, non-numeric or out-of-range text, and the Load handler's catch receives that
        /// exception.
        /// </summary>
        private int GetValue(KodeSettings KodeSetting)
        {
            int vValue = 0;
            vValue = int.Parse(SettingAppHelper.GetNilaiSetting(KodeSetting));

            return vValue;
        }

        #region GetDefault
        /// <summary>
        /// Disables and greys the header text box named by the combo text, e.g. "Header 2" disables
        /// txtHeader2. Any other text changes nothing, and no text box is re-enabled.
        /// </summary>
        private void DefaultHeaderNama(String _Header)
        {
            // The empty catch discards any exception, so a failure here never stops the Load
            // handler.
            try
            {
                // Matching is exact and case-sensitive, so "header 1" disables nothing.
                switch (_Header)
                {
                    case "Header 1":
                        txtHeader1.Enabled = false;
                        txtHeader1.BackColor = SystemColors.Control;
                        break;
                    case "Header 2":
                        txtHeader2.Enabled = false;
                        txtHeader2.BackColor = SystemColors.Control;
                        break;
                    case "Header 3":
                        txtHeader3.Enabled = false;
                        txtHeader3.BackColor = SystemColors.Control;
                        break;
                    case "Header 4":
                        txtHeader4.Enabled = false;
                        txtHeader4.BackColor = SystemColors.Control;
                        break;
                    case "Header 5":
                        txtHeader5.Enabled = false;
                        txtHeader5.BackColor = SystemColors.Control;
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same mapping as DefaultHeaderNama. When name and address point to different lines, two
        /// header boxes end up disabled; when they point to the same line, only one is.
        /// </summary>
        private void DefaultHeaderAlamat(String _Header)
        {
            try
            {
                switch (_Header)
                {
                    case "Header 1":
                        txtHeader1.Enabled = false;
                        txtHeader1.BackColor = SystemColors.Control;
                        break;
                    case "Header 2":
                        txtHeader2.Enabled = false;
                        txtHeader2.BackColor = SystemColors.Control;
                        break;
                    case "Header 3":
                        txtHeader3.Enabled = false;
                        txtHeader3.BackColor = SystemColors.Control;
                        break;
                    case "Header 4":
                        txtHeader4.Enabled = false;
                        txtHeader4.BackColor = SystemColors.Control;
                        break;
                    case "Header 5":
                        txtHeader5.Enabled = false;
                        txtHeader5.BackColor = SystemColors.Control;
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Checks the radio button for the receipt type and sets which layout controls are usable.
        /// Only the 8 cm and 6 cm types allow character count, blank lines, discount-percent
        /// display and print mode to be edited. The cash drawer is enabled for every known type.
        /// Null input throws at ToUpper, and empty or unknown input throws.
        /// </summary>
        private void GetSettingTipeNota(string tipetNota)
        {
            // the setting default is "Nota 8cm"; the radio buttons are "NOTA 8CM"
            switch (tipetNota.ToUpper())
            {
                // A4, 21 cm and 9 cm force the discount-percent box checked and lock it. The Load
                // handler sets that box from the saved value after this call, so at load time the
                // saved value is what shows, while it stays disabled.
                case "NOTA A4":
                    rdoNotaA4.Checked = true;
                    numJmlKarakter.Enabled = false;
                    numJmlBarisKosong.Enabled = false;
                    cboAutoCutter.Enabled = false;
                    cboCashdrawer.Enabled = true;
                    cbTampilkanPersenDiskonPadaNota.Enabled = false;
                    cbTampilkanPersenDiskonPadaNota.Checked = true;
                    cboPrintMode.Enabled = false;
                    break;
                case "NOTA 21CM":
                    rdoNota21cm.Checked = true;
                    numJmlKarakter.Enabled = false;
                    numJmlBarisKosong.Enabled = false;
                    cboAutoCutter.Enabled = true;
                    cboCashdrawer.Enabled = true;
                    cbTampilkanPersenDiskonPadaNota.Enabled = false;
                    cbTampilkanPersenDiskonPadaNota.Checked = true;
                    cboPrintMode.Enabled = false;
                    break;
                case "NOTA 9CM":
                    rdoNota9cm.Checked = true;
                    numJmlKarakter.Enabled = false;
                    numJmlBarisKosong.Enabled = false;
                    cboAutoCutter.Enabled = true;
                    cboCashdrawer.Enabled = true;
                    cbTampilkanPersenDiskonPadaNota.Enabled = false;
                    cbTampilkanPersenDiskonPadaNota.Checked = true;
                    cboPrintMode.Enabled = false;
                    break;
                // For 8 cm and 6 cm the discount-percent box is enabled but its checked state is
                // left alone.
                case "NOTA 8CM":
                    rdoNota8cm.Checked = true;
                    numJmlKarakter.Enabled = true;
                    numJmlBarisKosong.Enabled = true;
                    cboAutoCutter.Enabled = true;
                    cboCashdrawer.Enabled = true;
                    cbTampilkanPersenDiskonPadaNota.Enabled = true;
                    cboPrintMode.Enabled = true;
                    break;
                case "NOTA 6CM":
                    rdoNota6cm.Checked = true;
                    numJmlKarakter.Enabled = true;
                    numJmlBarisKosong.Enabled = true;
                    cboAutoCutter.Enabled = true;
                    cboCashdrawer.Enabled = true;
                    cbTampilkanPersenDiskonPadaNota.Enabled = true;
                    cboPrintMode.Enabled = true;
                    break;
                // The online type checks no radio button and leaves the discount-percent box
                // untouched.
                case "NOTA ONLINE":
                    numJmlKarakter.Enabled = false;
                    numJmlBarisKosong.Enabled = false;
                    cboAutoCutter.Enabled = false;
                    cboCashdrawer.Enabled = true;
                    cboPrintMode.Enabled = false;
                    break;
                // NOTA BESAR turns the cutter off like A4 but, unlike A4, leaves the
                // discount-percent box as it was.
                case "NOTA BESAR":
                    rdoNotaBesar.Checked = true;
                    numJmlKarakter.Enabled = false;
                    numJmlBarisKosong.Enabled = false;
                    cboAutoCutter.Enabled = false;
                    cboCashdrawer.Enabled = true;
                    cboPrintMode.Enabled = false;
                    break;
                // An empty type throws the same message as an unknown one.
                case "":
                    throw new Exception("Tipe Nota {Not found!}");
                default:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Only chooses the radio button for the saved paper type. An empty type goes to
        /// GetSaveTipeNota with the 6 cm option instead of throwing. "NOTA ONLINE" has no radio
        /// button and checks none. Other unknown values throw, and the caller catches it.
        /// </summary>
        private void GetDefaultTipeNota(string tipetNota)
        {
            // ToUpper lets the saved text "Nota 8cm" match the upper-case labels. A null type
            // throws a NullReferenceException here.
            switch (tipetNota.ToUpper())
            {
                case "NOTA A4":
                    rdoNotaA4.Checked = true;
                    break;
                case "NOTA 21CM":
                    rdoNota21cm.Checked = true;
                    break;
                case "NOTA 9CM":
                    rdoNota9cm.Checked = true;
                    break;
                case "NOTA 8CM":
                    rdoNota8cm.Checked = true;
                    break;
                case "NOTA 6CM":
                    rdoNota6cm.Checked = true;
                    break;
                case "NOTA BESAR":
                    rdoNotaBesar.Checked = true;
                    break;
                case "NOTA ONLINE":
                    break;
                case "":
                    GetSaveTipeNota(rdoNota6cm);
                    break;
                default: throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Maps a flag to the combo wording: true gives "Ya" and false gives "Tidak".
        /// </summary>
        private string GetDefaultTrueFalse(Boolean xValue)
        {
            if (xValue) { return "Ya"; }
            else return "Tidak";
        }

        #endregion
    }
}
