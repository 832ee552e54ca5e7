/*
 * Holds the receipt (nota) settings handlers of the settings form. Most checkbox handlers write a
 * "1" or "0" setting through SettingAppHelper.UpdateSetting as soon as they fire. The receipt-type
 * radio buttons first preset the character-count and blank-line boxes, then save the type through
 * Penjualan.Save. Two header combo boxes decide which of the five header text boxes are locked and
 * filled with the company name and address, and btnSimpan later writes all header and footer texts
 * and restarts the application. Closing the form writes the remaining tax, sales and printer
 * values and copies them into the open MainForm, while Refresh rebuilds the printer-group panel
 * from the database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DezLib.Controls;
using System.Data;
using System.Drawing.Printing;
using KasirCafe.Helper;
using CymeNo.Settings;
using System.Transactions;
using System.IO;
using System.Security.Cryptography;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Properties;
using System.Data.Common;
using KasirCafe.ucMenu;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;
using CheckBox = System.Windows.Forms.CheckBox;

namespace KasirCafe.FormHelper
{
    public partial class frmPengaturan : Form
    {
        /// <summary>
        /// Maps the caption of the chosen radio button to preset print widths. For example, "NOTA
        /// 8CM" gives 40 characters and 6 blank lines, "NOTA 9CM" gives 64 and 0, and "NOTA A4",
        /// "NOTA ONLINE" and "NOTA BESAR" set both to 0. The match is exact and case-sensitive, and
        /// any other caption throws before anything is saved. The caller shows that exception as a
        /// message.
        /// </summary>
        void GetSaveTipeNota(HopeRadioButton control)
        {
            String sSearch = control.Text;
            switch (sSearch)
            {
                case "NOTA A4":
                    // Setting NumericUpDown.Value outside the control's Minimum..Maximum range
                    // throws ArgumentOutOfRangeException. The presets therefore depend on the
                    // designer limits, for example Maximum of at least 128 for "NOTA 21CM".
                    numJmlKarakter.Value = 0;
                    numJmlBarisKosong.Value = 0;
                    break;
                case "NOTA 21CM":
                    numJmlKarakter.Value = 128;
                    numJmlBarisKosong.Value = 0;
                    break;
                case "NOTA 9CM":
                    numJmlKarakter.Value = 64;
                    numJmlBarisKosong.Value = 0;
                    break;
                case "NOTA 8CM":
                    numJmlKarakter.Value = 40;
                    numJmlBarisKosong.Value = 6;
                    break;
                case "NOTA 6CM":
                    numJmlKarakter.Value = 32;
                    numJmlBarisKosong.Value = 6;
                    break;
                case "NOTA ONLINE":
                    numJmlKarakter.Value = 0;
                    numJmlBarisKosong.Value = 0;
                    break;
                case "NOTA BESAR":
                    numJmlKarakter.Value = 0;
                    numJmlBarisKosong.Value = 0;
                    break;
                // An empty caption is matched on its own but ends the same way as an unknown one,
                // so Save and GetSettingTipeNota are not reached.
                case "":
                    throw new Exception("Tipe Nota {Not found!}");
                default:
                    throw new Exception("Tipe Nota {Not found!}");
            }

            // Runs only after one of the known cases has set both numeric boxes. The caption is
            // stored as-is, and the same string is then passed on to GetSettingTipeNota.
            Penjualan.Save(EnumSave.PRINT_TIPE_NOTA_PENJUALAN, control.Text);
            GetSettingTipeNota(sSearch);
        }
        
        /// <summary>
        /// Applies one length limit to header boxes 3 to 5 and to all four footer boxes. Header
        /// boxes 1 and 2 are left untouched here. TextBox.MaxLength rejects negative values with
        /// ArgumentOutOfRangeException.
        /// </summary>
        void GetDefaultMaxLengthTextHeaderFooter(int xValue)
        {
            txtHeader3.MaxLength = xValue;
            txtHeader4.MaxLength = xValue;
            txtHeader5.MaxLength = xValue;
            txtFooter1.MaxLength = xValue;
            txtFooter2.MaxLength = xValue;
            txtFooter3.MaxLength = xValue;
            txtFooter4.MaxLength = xValue;
        }

        /// <summary>
        /// Shared CheckedChanged handler for the receipt-type radio buttons. The event fires both
        /// for the button being unchecked and for the one being checked, so the Checked test makes
        /// only the newly selected button save. Any exception from GetSaveTipeNota becomes an error
        /// message and leaves the selection as it is.
        /// </summary>
        private void rdoSaveTipe_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The double cast requires the sender to be a HopeRadioButton usable as a
                // RadioButton. Any other sender throws InvalidCastException, which the catch turns
                // into a message.
                if (((RadioButton)(HopeRadioButton)sender).Checked)
                {
                    HopeRadioButton NotaPenjualanType = (HopeRadioButton)sender;
                    GetSaveTipeNota(NotaPenjualanType);     
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }

         
        }

        /// <summary>
        /// A Click handler, unlike CheckedChanged, is not raised when code sets Checked. Loading
        /// saved values into the box therefore does not write them straight back; only user clicks
        /// do.
        /// </summary>
        private void cbTampilkanOperator_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanUserPadaNota, ((CheckBox)cbTampilkanOperator).Checked ? "1" : "0");
        }

        private void cbTampilkanTanggalCetak_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanTanggalCetak, ((CheckBox)cbTampilkanTanggalCetak).Checked ? "1" : "0");
        }

        private void cbTampilkanKeteranganHemat_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanKeteranganHemat, ((CheckBox)cbTampilkanKeteranganHemat).Checked ? "1" : "0");
        }

        private void cbTampilkanAlamatPelanggan_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanAlamatPelanggan, ((CheckBox)cbTampilkanAlamatPelanggan).Checked ? "1" : "0");
        }

        private void cbTampilkanTeleponPelanggan_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanTeleponPelanggan, ((CheckBox)cbTampilkanTeleponPelanggan).Checked ? "1" : "0");
        }

        /// <summary>
        /// SelectedValueChanged also fires while the combo is being filled or set from code. The
        /// Focused test limits the write to changes made while the user is on the control. The
        /// displayed Text is stored, not SelectedValue.
        /// </summary>
        private void cboPrintMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if (((ComboBox)cboPrintMode).Focused)
            {
                SettingAppHelper.UpdateSetting(KodeSettings.PrintMode, ((ComboBox)cboPrintMode).Text);
            }
        }

        /// <summary>
        /// Both header combos hold a slot name from "Header 1" to "Header 5". When they differ, all
        /// five boxes are unlocked, cleared and whitened. The slot named for the company gets
        /// MainProgram.NamaPerusahaan, and the slot named for the address gets MainProgram.Alamat,
        /// each locked and greyed. For example, name "Header 1" and address "Header 3" lock boxes 1
        /// and 3 and leave 2, 4 and 5 empty and editable. Equal texts, including two empty combos,
        /// only show the error and change no box.
        /// </summary>
        private void cboDefaultHeaderNama_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (((ComboBox)cboDefaultHeaderNama).Text != ((ComboBox)cboDefaultHeaderAlamat).Text)
                {
                    ((TextBox)txtHeader1).Enabled = true;
                    ((TextBox)txtHeader2).Enabled = true;
                    ((TextBox)txtHeader3).Enabled = true;
                    ((TextBox)txtHeader4).Enabled = true;
                    ((TextBox)txtHeader5).Enabled = true;

                    ((TextBox)txtHeader1).Text = string.Empty;
                    ((TextBox)txtHeader2).Text = string.Empty;
                    ((TextBox)txtHeader3).Text = string.Empty;
                    ((TextBox)txtHeader4).Text = string.Empty;
                    ((TextBox)txtHeader5).Text = string.Empty;

                    ((TextBox)txtHeader1).BackColor = Color.White;
                    ((TextBox)txtHeader2).BackColor = Color.White;
                    ((TextBox)txtHeader3).BackColor = Color.White;
                    ((TextBox)txtHeader4).BackColor = Color.White;
                    ((TextBox)txtHeader5).BackColor = Color.White;

                    // Text that is not one of the five slot names falls to default, which leaves
                    // every box unlocked for that value.
                    switch (((ComboBox)cboDefaultHeaderNama).Text.Trim())
                    {
                        case "Header 1":
                            ((TextBox)txtHeader1).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader1).Enabled = false;
                            ((TextBox)txtHeader1).BackColor = SystemColors.Control;
                            break;
                        case "Header 2":
                            ((TextBox)txtHeader2).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader2).Enabled = false;
                            ((TextBox)txtHeader2).BackColor = SystemColors.Control;
                            break;
                        case "Header 3":
                            ((TextBox)txtHeader3).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader3).Enabled = false;
                            ((TextBox)txtHeader3).BackColor = SystemColors.Control;
                            break;
                        case "Header 4":
                            ((TextBox)txtHeader4).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader4).Enabled = false;
                            ((TextBox)txtHeader4).BackColor = SystemColors.Control;
                            break;
                        case "Header 5":
                            ((TextBox)txtHeader5).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader5).Enabled = false;
                            ((TextBox)txtHeader5).BackColor = SystemColors.Control;
                            break;
                        default:
                            break;
                    }

                    // This switch runs after the name switch and fills a different slot, because
                    // the two combo texts were found to differ.
                    switch (((ComboBox)cboDefaultHeaderAlamat).Text.Trim())
                    {
                        case "Header 1":
                            ((TextBox)txtHeader1).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader1).Enabled = false;
                            ((TextBox)txtHeader1).BackColor = SystemColors.Control;
                            break;
                        case "Header 2":
                            ((TextBox)txtHeader2).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader2).Enabled = false;
                            ((TextBox)txtHeader2).BackColor = SystemColors.Control;
                            break;
                        case "Header 3":
                            ((TextBox)txtHeader3).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader3).Enabled = false;
                            ((TextBox)txtHeader3).BackColor = SystemColors.Control;
                            break;
                        case "Header 4":
                            ((TextBox)txtHeader4).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader4).Enabled = false;
                            ((TextBox)txtHeader4).BackColor = SystemColors.Control;
                            break;
                        case "Header 5":
                            ((TextBox)txtHeader5).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader5).Enabled = false;
                            ((TextBox)txtHeader5).BackColor = SystemColors.Control;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MsgHelper.MsgError("Text header tidak boleh sama!");
                }

            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Runs the same steps as cboDefaultHeaderNama_SelectedIndexChanged. The resulting lock
        /// pattern depends only on the current pair of combo texts, not on which combo changed.
        /// </summary>
        private void cboDefaultHeaderAlamat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (((ComboBox)cboDefaultHeaderNama).Text != ((ComboBox)cboDefaultHeaderAlamat).Text)
                {
                    ((TextBox)txtHeader1).Enabled = true;
                    ((TextBox)txtHeader2).Enabled = true;
                    ((TextBox)txtHeader3).Enabled = true;
                    ((TextBox)txtHeader4).Enabled = true;
                    ((TextBox)txtHeader5).Enabled = true;

                    ((TextBox)txtHeader1).Text = string.Empty;
                    ((TextBox)txtHeader2).Text = string.Empty;
                    ((TextBox)txtHeader3).Text = string.Empty;
                    ((TextBox)txtHeader4).Text = string.Empty;
                    ((TextBox)txtHeader5).Text = string.Empty;

                    ((TextBox)txtHeader1).BackColor = Color.White;
                    ((TextBox)txtHeader2).BackColor = Color.White;
                    ((TextBox)txtHeader3).BackColor = Color.White;
                    ((TextBox)txtHeader4).BackColor = Color.White;
                    ((TextBox)txtHeader5).BackColor = Color.White;

                    switch (((ComboBox)cboDefaultHeaderNama).Text.Trim())
                    {
                        case "Header 1":
                            ((TextBox)txtHeader1).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader1).Enabled = false;
                            ((TextBox)txtHeader1).BackColor = SystemColors.Control;
                            break;
                        case "Header 2":
                            ((TextBox)txtHeader2).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader2).Enabled = false;
                            ((TextBox)txtHeader2).BackColor = SystemColors.Control;
                            break;
                        case "Header 3":
                            ((TextBox)txtHeader3).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader3).Enabled = false;
                            ((TextBox)txtHeader3).BackColor = SystemColors.Control;
                            break;
                        case "Header 4":
                            ((TextBox)txtHeader4).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader4).Enabled = false;
                            ((TextBox)txtHeader4).BackColor = SystemColors.Control;
                            break;
                        case "Header 5":
                            ((TextBox)txtHeader5).Text = MainProgram.NamaPerusahaan;
                            ((TextBox)txtHeader5).Enabled = false;
                            ((TextBox)txtHeader5).BackColor = SystemColors.Control;
                            break;
                        default:
                            break;
                    }

                    switch (((ComboBox)cboDefaultHeaderAlamat).Text.Trim())
                    {
                        case "Header 1":
                            ((TextBox)txtHeader1).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader1).Enabled = false;
                            ((TextBox)txtHeader1).BackColor = SystemColors.Control;
                            break;
                        case "Header 2":
                            ((TextBox)txtHeader2).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader2).Enabled = false;
                            ((TextBox)txtHeader2).BackColor = SystemColors.Control;
                            break;
                        case "Header 3":
                            ((TextBox)txtHeader3).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader3).Enabled = false;
                            ((TextBox)txtHeader3).BackColor = SystemColors.Control;
                            break;
                        case "Header 4":
                            ((TextBox)txtHeader4).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader4).Enabled = false;
                            ((TextBox)txtHeader4).BackColor = SystemColors.Control;
                            break;
                        case "Header 5":
                            ((TextBox)txtHeader5).Text = MainProgram.Alamat;
                            ((TextBox)txtHeader5).Enabled = false;
                            ((TextBox)txtHeader5).BackColor = SystemColors.Control;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MsgHelper.MsgError("Text header tidak boleh sama!");
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the same setting key as cbTampilkanLogo_CheckedChanged further down.
        /// </summary>
        private void cbTampilkanLogo_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanLogo, ((CheckBox)cbTampilkanLogo).Checked ? "1" : "0");
        }

        private void cbTampilkanKeteranganNota_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanKeteranganNota, ((CheckBox)cbTampilkanKeteranganNota).Checked ? "1" : "0");
        }

        private void cbTampilkanSaldoHutangPiutang_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanSaldoHutangPiutangNota, ((CheckBox)cbTampilkanSaldoHutangPiutang).Checked ? "1" : "0");
        }

        /// <summary>
        /// Uses CheckedChanged with a Focused test instead of Click, so changes made from code are
        /// not written. After the write, the value is read back from the store, converted with
        /// GetSelectYaTidak and copied into MainProgram. That copy follows the stored value rather
        /// than Checked directly.
        /// </summary>
        private void cbTampilkanPersenDiskonPadaNota_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)cbTampilkanPersenDiskonPadaNota).Focused)
            {
                SettingAppHelper.UpdateSetting(KodeSettings.TampilkanPersenDiskonPadaNota, ((CheckBox)cbTampilkanPersenDiskonPadaNota).Checked ? "1" : "0");
                MainProgram.TampilkanPersenDiskonPadaNota = (PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.TampilkanPersenDiskonPadaNota)));
            }
        }

        /// <summary>
        /// Uses the same guarded write and read-back into MainProgram as the discount-percent
        /// handler above.
        /// </summary>
        private void cbTampilkanHargaPadaNotaOrderPenjualan_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)cbTampilkanHargaPadaNotaOrderPenjualan).Focused)
            {
                SettingAppHelper.UpdateSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan, ((CheckBox)cbTampilkanHargaPadaNotaOrderPenjualan).Checked ? "1" : "0");
                MainProgram.TampilkanHargaPadaNotaOrderPenjualan = (PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan)));
            }
        }

        private void cbTampilkanSalesPadaNota_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanSales, ((CheckBox)cbTampilkanSalesPadaNota).Checked ? "1" : "0");
        }

        private void cbTampilkanPelanggan_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanPelanggan, ((CheckBox)cbTampilkanPelanggan).Checked ? "1" : "0");
        }

        private void cbTampilkanJenisBayar_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanJenisBayar, ((CheckBox)cbTampilkanJenisBayar).Checked ? "1" : "0");
        }

        /// <summary>
        /// Runs whenever the form closes, including the close caused by Application.Restart in
        /// btnSimpan_Click. Because no handler here sets e.Cancel, the form still closes after an
        /// error message.
        /// </summary>
        private void frmPengaturan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Everything here runs in one try block, so the first exception stops every later
            // save. For example, a combo box with no SelectedValue throws, and then the printer
            // settings and main-window fields are skipped and the error is shown as a message.
            try
            {
                // SelectedValue.ToString() stores each combo's value member rather than its
                // displayed text. A combo with no selection makes SelectedValue null and throws
                // here.
                SettingAppHelper.UpdateSetting(KodeSettings.LainLainJenisPajak, ((ComboBox)cboDefaultJenisPajak).SelectedValue.ToString());
                SettingAppHelper.UpdateSetting(KodeSettings.LainLainDefaultPpn, numPPn.Value.ToString());
                SettingAppHelper.UpdateSetting(KodeSettings.LainLainGantiPajak, ((ComboBox)cboIzinkanUserGantiPajak).SelectedValue.ToString());
                SettingAppHelper.UpdateSetting(KodeSettings.LainLainKunciMenuDenganPassword, ((ComboBox)cboKunciMenuDenganPassword).SelectedValue.ToString());
                SettingAppHelper.UpdateSetting(KodeSettings.PenjualanGantiPotongan, ((ComboBox)cboIzinkanUserGantiPotongan).SelectedValue.ToString());
                SettingAppHelper.UpdateSetting(KodeSettings.PenjualanDefaultService, nmDefaultService.Value.ToString());
                // These three settings are stored as integers. Text "Ya" gives 1, and any other
                // text, such as "Tidak" or an empty box, gives 0. The comparison is
                // case-sensitive.
                SettingAppHelper.UpdateSetting(KodeSettings.PenjualanIzinkanTanpaMeja, (((ComboBox)cboIzinkanSimpanTransaksiTanpaMeja).Text == "Ya" ? 1 : 0));
                SettingAppHelper.UpdateSetting(KodeSettings.PenjualanPesanSimpan, (((ComboBox)cboAktifkanPesanSimpan).Text == "Ya" ? 1 : 0));
                SettingAppHelper.UpdateSetting(KodeSettings.PenjualanPesanCetakNota, (((ComboBox)cboAktifkanPesanCetakSaatSimpan).Text == "Ya" ? 1 : 0));

                // The printer name is the combo's displayed text, so a name typed into the box is
                // saved as typed.
                Penjualan.Save(EnumSave.PRINT_NAMA_PRINTER_PENJUALAN, ((ComboBox)cboDefaultNamaPrinter).Text);
                // Formatting Value and parsing it back with the same current culture yields the
                // same decimal as Value.
                Penjualan.Save(EnumSave.PRINT_JML_CETAK_PENJUALAN, decimal.Parse(numJmlCetak.Value.ToString()));
                Penjualan.Save(EnumSave.PRINT_JML_KARAKTER_PENJUALAN, decimal.Parse(numJmlKarakter.Value.ToString()));
                Penjualan.Save(EnumSave.PRINT_JML_BARIS_KOSONG_PENJUALAN, decimal.Parse(numJmlBarisKosong.Value.ToString()));
                Penjualan.Save(EnumSave.PRINT_AUTO_CUTTER, StatusHelper.statusNonaktif(((ComboBox)cboAutoCutter).Text));
                Penjualan.Save(EnumSave.PRINT_CASHDRAWER, StatusHelper.statusNonaktif(((ComboBox)cboCashdrawer).Text));
                Penjualan.Save(EnumSave.PRINT_JML_CETAK_PENJUALAN, decimal.Parse(numJmlCetak.Value.ToString()));

                // The number of order slips MainForm prints, saved in the user settings.
                Settings.Default.NotaOrderJmlCetakNota = (int)nmJmlCetakOrder.Value;
                Settings.Default.Save();

                // The main window is looked up by its form name, so this method assumes a form
                // named "MainForm" is open. If that lookup finds nothing, the catch below
                // shows the error, and none of the main-window fields are updated.
                MainForm main = (MainForm)Application.OpenForms["MainForm"];
                // Truncates the decimal service value toward zero when casting to int, so 10.9
                // becomes 10.
                main.DefaultService = (int)nmDefaultService.Value;
                // The 1/0 ternary compared with 1 makes the flag true exactly when the combo text
                // is "Ya".
                main.IzinkanTransaksiTanpaMeja = (((ComboBox)cboIzinkanSimpanTransaksiTanpaMeja).Text == "Ya" ? 1 : 0) == 1;
                
                // Reads the tax type back from the setting written above, so MainForm receives the
                // stored value rather than the combo's own value.
                main.JenisPajak = PengaturanHelper.PengaturanUmumHelper.GetSelectJenisPajak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.LainLainJenisPajak));
                // The tax percentage is read back from the setting just written, not from numPPn,
                // and parsed as a long. A decimal value such as "10.5" would make long.Parse
                // throw, and the catch would show it as a message.
                main.NilaiPajakPersen = long.Parse(SettingAppHelper.GetNilaiSetting(KodeSettings.LainLainDefaultPpn));
                // Each yes/no flag is also read back from storage and converted with
                // GetSelectYaTidak, matching how the other readers of these settings obtain them.
                main.PenjualanGantiPotongan = PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.PenjualanGantiPotongan));
                main.PenjualanGantiPajak = PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.LainLainGantiPajak));
                main.KunciMenuDenganPassword = PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.LainLainKunciMenuDenganPassword));

                // Called only after every MainForm field above has been assigned, so it runs with
                // the new values. An earlier exception skips it.
                main.Kosong();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);

            }
        }

        private void cboDefaultNamaPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void cboDefaultNamaPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds the printer-group panel. It clears the panel, then adds one ucAddMultiPrinter
        /// per row returned by GetListGrupPrinter. Columns are read by position: 0 is the group
        /// name, 1 is the printer name and 2 is the copy count.
        /// </summary>
        public void Refresh()
        {
            try
            {
                // Controls.Clear removes the old controls from the panel, and every call starts
                // from an empty panel, so repeated refreshes do not stack duplicate rows.
                flowLayoutPanel1.Controls.Clear();

                DataTable dt = KasirCafe.Helper.Dao.BarangDao.GetListGrupPrinter();
                foreach (DataRow dr in dt.Rows)
                {
                    string grupPrinter = dr.Field<string>(0);
                    // A group with no stored printer falls back to Penjualan.PrinterNameCetakNota,
                    // so each control starts with some printer name.
                    string NamaPrinter = dr.Field<string>(1) == null ? Penjualan.PrinterNameCetakNota : dr.Field<string>(1);
                    // Field<int> throws when the column holds DBNull. The catch then shows the
                    // message, and the panel keeps only the rows added before the failing one.
                    int jmlCetak = dr.Field<int>(2);

                    // The installed printer list is fetched again for each row and handed to that
                    // row's control together with the count as a string.
                    ucAddMultiPrinter uc = new ucAddMultiPrinter(jmlCetak.ToString(),
                        grupPrinter, NamaPrinter, NotaHelper.GetListInstalledPrinters());
                    flowLayoutPanel1.Controls.Add(uc);
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Opens the add-group dialog modally and passes this form to it. The using block disposes
        /// the dialog once ShowDialog returns.
        /// </summary>
        private void btnTambah_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmEditGroupPrinter frmEditGroupPrinter = new frmEditGroupPrinter("TAMBAH GROUP PRINTER", string.Empty, string.Empty, BaseTUHL.Tambah, this))
                    frmEditGroupPrinter.ShowDialog();

                // Reloads the panel after the dialog closes, whatever the dialog result, so a
                // group added there appears in the list.
                this.Refresh();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Saves the five headers and four footers exactly as shown, including the locked boxes
        /// holding the company name or address. It then saves which slots those two values occupy.
        /// There is no try block, so an exception from UpdateSetting stops the later writes, the
        /// message and the restart.
        /// </summary>
        private void btnSimpan_Click(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.Header1, ((TextBox)txtHeader1).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Header2, ((TextBox)txtHeader2).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Header3, ((TextBox)txtHeader3).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Header4, ((TextBox)txtHeader4).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Header5, ((TextBox)txtHeader5).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Footer1, ((TextBox)txtFooter1).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Footer2, ((TextBox)txtFooter2).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Footer3, ((TextBox)txtFooter3).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.Footer4, ((TextBox)txtFooter4).Text);

            SettingAppHelper.UpdateSetting(KodeSettings.DefaultHeaderNamaPerusahaan, ((ComboBox)cboDefaultHeaderNama).Text);
            SettingAppHelper.UpdateSetting(KodeSettings.DefaultHeaderAlamatPerusahaan, ((ComboBox)cboDefaultHeaderAlamat).Text);

            MsgHelper.MsgSave();
            // Application.Restart closes the open forms first, which raises
            // frmPengaturan_FormClosing. The settings saved there are therefore also written
            // before the application starts again.
            Application.Restart();
        }

        /// <summary>
        /// Writes an inverted flag to PengaturanPilihanCetakNota.ini: combo text "Ya" stores
        /// "tidak", and any other text stores "ya". There is no Focused test, so a selection change
        /// made from code also rewrites the file.
        /// </summary>
        private void cbTampilkanPilihanPrintNotaPembayaran_SelectedIndexChanged(object sender, EventArgs e)
        {
            IniFile Ini = new IniFile("PengaturanPilihanCetakNota.ini", FileAccess.ReadWrite);
            Ini.Write("SimpanJanganTampil", ((ComboBox)cbTampilkanPilihanPrintNotaPembayaran).Text == "Ya" ? "tidak" : "ya", "SetCetakNotaCafe");
        }

        /// <summary>
        /// Unlike the Click handlers, CheckedChanged also fires when code sets Checked, so loading
        /// the saved logo value writes it back to storage.
        /// </summary>
        private void cbTampilkanLogo_CheckedChanged(object sender, EventArgs e)
        {
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanLogo, ((CheckBox)cbTampilkanLogo).Checked ? "1" : "0");
        }

        private void hopeCheckBox1_Click(object sender, EventArgs e)
        {
            // Follows the same Click pattern as the other checkboxes: the state after the click is
            // stored as "1" or "0".
            SettingAppHelper.UpdateSetting(KodeSettings.TampilkanTanggalTransaksi, ((CheckBox)hopeCheckBox1).Checked ? "1" : "0");
        }

        /// <summary>
        /// Standard form disposal. Designer-created components are released only on an explicit
        /// Dispose call (disposing true), and base.Dispose then releases the form and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
