/*
 * Adds, edits or copies one customer record in a borderless dialog with rounded corners. The
 * constructor stores the mode flags. Load fills the customer-type list, then loads an existing
 * record for edit or copy. Save runs validation and a name check, builds a PelangganInput and
 * stores it through PelangganDao. After saving, a form opened from a sales search passes the
 * customer to MainForm; otherwise the user is offered another entry. Because KeyPreview is on, F5
 * and Escape reach the form-level key handler first, and Enter in the text boxes moves focus to
 * the next field.
 */
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MobileService.Model.Entity;

namespace KasirCafe.DataMaster
{
    public partial class frmPelanggan : Form
    {
        /// <summary>
        /// Holds the mode, Tambah or Ubah. It picks between a generated code and the code in
        /// txtKode, which message is shown, and which card-number check runs. After the user
        /// chooses "add again", it is set back to Tambah.
        /// </summary>
        private BaseTUHL _perintah;
        private EnumTransaksi _enumTransaksi;
        /// <summary>
        /// Kept as object and cast to Form only when the selecting form has to be closed after a
        /// sales-search save.
        /// </summary>
        private object _SelectForm;
        /// <summary>
        /// Passed to CekNamaHelper.CekNama together with the typed name when the duplicate-name
        /// check runs.
        /// </summary>
        private string _NamaUbah = string.Empty;
        public string _UbahNomorKartu = string.Empty;
        private string _Kode = string.Empty;
        /// <summary>
        /// Copy mode. With Tambah, the source record is loaded but the code box shows "Otomatis",
        /// so saving creates a new code.
        /// </summary>
        private bool _Salin = false;
        /// <summary>
        /// True when the form was opened from a search. After a save, the result goes to MainForm
        /// instead of the add-again prompt.
        /// </summary>
        private bool _FormCari = false;
        private bool _StatusAktif = false;
        /// <summary>
        /// Stays empty until LoadDataUbah finds a row, so in add mode it adds nothing to the card
        /// check.
        /// </summary>
        private string kodePelangganLama = string.Empty;
        public frmPelanggan(string header, BaseTUHL perintah, string kode, string NamaUbah, bool Salin, bool FormCari, EnumTransaksi enumTransaksi, object SelectForm)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            // The region uses the width and height that InitializeComponent has already set, with
            // 20-pixel corner ellipses. It must therefore run after InitializeComponent, or the
            // corners would be cut from the wrong size.
            IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, Width, Height, 20, 20);
            Region = Region.FromHrgn(hRgn);
            // Frees the temporary region handle once Region has been built from it.
            MainProgram.DeleteObject(hRgn);

            this._SelectForm = SelectForm;
            this._enumTransaksi = enumTransaksi;
            this._FormCari = FormCari;
            this._Salin = Salin;
            this._NamaUbah = NamaUbah;
            this._Kode = kode;
            this._perintah = perintah;
            lblJudul.Text = header;
            // Starts the cursor in the name box and skips the code box, which shows a
            // generated-code placeholder.
            ActiveControl = txtNama;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmPelanggan_Load(object sender, EventArgs e)
        {
            try
            {
                // The list must be filled before LoadDataUbah sets cboJenisPelanggan.Text, so that
                // the loaded type name can select a matching item. Ubah with copy set and Tambah
                // without copy load nothing.
                RebindForComboBox();
                if (_perintah == BaseTUHL.Ubah && !_Salin)
                {
                    LoadDataUbah(_Kode);
                }
                else if (_perintah == BaseTUHL.Tambah && _Salin)
                {
                    LoadDataUbah(_Kode);
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }


        public void LoadDataUbah(string kode)
        {
            // If several rows come back, each overwrites the fields and the last one wins. If none
            // come back, the fields keep their current values.
            List<PelangganInput> oPelaInput = PelangganDao.GetPelangganByKode(kode);
            foreach (PelangganInput row in oPelaInput)
            {
                // In copy mode the source code is hidden, because saving in Tambah mode generates
                // a fresh code anyway.
                txtKode.Text = _Salin == true ? "Otomatis" : row.Kode;
                txtKota.Text = row.NamaKota;
                cboJenisPelanggan.Text = row.NamaJenisPelanggan;
                txtNama.Text = row.Nama;
                txtAlamat.Text = row.Alamat;
                txtTelp.Text = row.Telp;
                txtNomorMember.Text = row.NomorKartu;
                // Keeps the loaded customer code. The edit-mode duplicate check leaves that customer out.
                kodePelangganLama = row.Kode;
            }
        }


        /// <summary>
        /// Only the NAMA column becomes an item. The ID is looked up again by name through
        /// GetIDJenisPelanggan whenever it is needed, so type names must be unique for that lookup
        /// to be exact.
        /// </summary>
        private void RebindForComboBox()
        {
            try
            {
                // Rebind untuk cboJenisPelanggan
                cboJenisPelanggan.Items.Clear();
                DataTable dtJenisPelanggan = PelangganDao.GetDTJenisPelanggan();
                foreach (DataRow drJenisPelanggan in dtJenisPelanggan.Rows)
                {
                    string itemText = drJenisPelanggan["NAMA"].ToString();
                    string itemValue = drJenisPelanggan["ID"].ToString();
                    cboJenisPelanggan.Items.Add(itemText);
                }
                // Leaves no type selected. Validation then rejects the save until the user picks
                // one, because the name lookup returns 0.
                cboJenisPelanggan.Text = string.Empty;
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation stops at the first failing rule, so nothing reaches the database
                // while any field is invalid.
                if (!TextBoxValidasi()) return;
                // When the name already exists, the user must confirm. Declining skips the save
                // entirely and leaves the form open with its values.
                if (CekNamaHelper.CekNama("Pelanggan", txtNama.Text, _NamaUbah, BaseStatusJBarang.None))
                {
                    if (MsgHelper.MsgKonfirmasi("Data pelanggan sudah ada apakah ingin melanjutkan?"))
                    {
                        // Add mode calls KodeOtomatis("PELANGGAN") only at save time, so a code is
                        // generated only when a record is actually stored. Receivables are fixed
                        // at 0, several text fields are fixed as empty, and all three dates are
                        // set to the current time.
                        PelangganInput oPelaInput = new PelangganInput
                        {
                            Kode = _perintah == BaseTUHL.Tambah ? KodeOtomatisHelper.KodeOtomatis("PELANGGAN") : txtKode.Text,
                            KodeCabang = MainProgram.DefaultKodeCabang,
                            KodeUser = MainProgram.KodeUser,
                            Nama = txtNama.Text,
                            Alamat = txtAlamat.Text,
                            Kota_ = txtKota.Text,
                            KodePos = string.Empty,
                            Telp = txtTelp.Text,
                            NoRek = string.Empty,
                            Bank = string.Empty,
                            NPWP = string.Empty,
                            PKP = string.Empty,
                            TglPKP = DateTime.Now,
                            SaldoPiutang = 0,
                            MaxSaldoPiutang = 0,
                            IdJenisPelanggan = PelangganDao.GetIDJenisPelanggan(cboJenisPelanggan.Text),
                            TglTerbit = DateTime.Now,
                            TglExpired = DateTime.Now,
                            Keterangan = txtKeterangan.Text,
                            StatusAktif = 1,
                            StatusUbah = 1
                        };
                        // A blank or all-space member number falls back to the customer code. For
                        // example, a blank field with a generated code stores that same code as
                        // NomorKartu.
                        oPelaInput.NomorKartu = txtNomorMember.Text.Trim() == string.Empty ? oPelaInput.Kode : txtNomorMember.Text.Trim();
                        PelangganDao.Simpan(oPelaInput, _perintah);

                        //Jika di form master maka tampilkan dialog informasi
                        if (_perintah == BaseTUHL.Tambah) MsgHelper.MsgInfo("Data berhasil ditambah!");
                        else if (BaseTUHL.Ubah == _perintah) MsgHelper.MsgInfo("Data berhasil diubah!");

                        // This path reads the customer's code, name and type id into MainForm,
                        // then closes. For any other _enumTransaksi the dialog stays open, and in
                        // this branch the selecting form is not closed.
                        if (_FormCari)
                        {
                            if (_enumTransaksi == EnumTransaksi.DataPenjualan)
                            {
                                // Depends on a form named "MainForm" being in
                                // Application.OpenForms. The cast and the field writes assume it
                                // is there.
                                MainForm FormMain = (MainForm)Application.OpenForms["MainForm"];
                                FormMain._KodePelanggan = oPelaInput.Kode;
                                FormMain.txtAtasNama.Text = oPelaInput.Nama;
                                FormMain._IDJenisPelanggan = oPelaInput.IdJenisPelanggan.ToString();
                                Close();
                            }
                        }
                        else
                        {
                            // Add-again is offered only outside edit mode. ResetForm clears the
                            // text boxes, and the combo is rebound separately because ResetForm
                            // does not match its type.
                            if (BaseTUHL.Ubah != _perintah && MsgHelper.MsgKonfirmasi("Apakah ingin menambah data lagi?"))
                            {
                                ResetForm(this);
                                RebindForComboBox();
                                txtKode.Text = "Otomatis";
                                _perintah = BaseTUHL.Tambah;
                                ActiveControl = txtNama;
                            }
                            else
                            {
                                Close();
                            }
                        }
                    }
                }
                else
                {
                    PelangganInput oPelaInput = new PelangganInput
                    {
                        Kode = _perintah == BaseTUHL.Tambah ? KodeOtomatisHelper.KodeOtomatis("PELANGGAN") : txtKode.Text,
                        KodeCabang = MainProgram.DefaultKodeCabang,
                        KodeUser = MainProgram.KodeUser,
                        Nama = txtNama.Text,
                        Alamat = txtAlamat.Text,
                        Kota_ = txtKota.Text,
                        KodePos = string.Empty,
                        Telp = txtTelp.Text,
                        NoRek = string.Empty,
                        Bank = string.Empty,
                        NPWP = string.Empty,
                        PKP = string.Empty,
                        TglPKP = DateTime.Now,
                        SaldoPiutang = 0,
                        MaxSaldoPiutang = 0,
                        IdJenisPelanggan = PelangganDao.GetIDJenisPelanggan(cboJenisPelanggan.Text),
                        TglTerbit = DateTime.Now,
                        TglExpired = DateTime.Now,
                        Keterangan = txtKeterangan.Text,
                        StatusAktif = 1,
                        StatusUbah = 1
                    };
                    oPelaInput.NomorKartu = txtNomorMember.Text.Trim() == string.Empty ? oPelaInput.Kode : txtNomorMember.Text.Trim();
                    PelangganDao.Simpan(oPelaInput, _perintah);

                    //Jika di form master maka tampilkan dialog informasi
                    if (_perintah == BaseTUHL.Tambah) MsgHelper.MsgInfo("Data berhasil ditambah!");
                    else if (BaseTUHL.Ubah == _perintah) MsgHelper.MsgInfo("Data berhasil diubah!");

                    if (_FormCari)
                    {
                        // Close does not leave the method. For DataPenjualan, the MainForm update
                        // below still runs after an edit.
                        if (BaseTUHL.Ubah == _perintah)
                            Close();

                        if (_enumTransaksi == EnumTransaksi.DataPenjualan)
                        {
                            MainForm FormMain = (MainForm)Application.OpenForms["MainForm"];
                            FormMain._KodePelanggan = oPelaInput.Kode;
                            FormMain.txtAtasNama.Text = oPelaInput.Nama;
                            FormMain._IDJenisPelanggan = oPelaInput.IdJenisPelanggan.ToString();
                            ((Form)_SelectForm).Close();
                            this.Close();
                        }
                    }
                    else
                    {
                        if (BaseTUHL.Ubah != _perintah && MsgHelper.MsgKonfirmasi("Apakah ingin menambah data lagi?"))
                        {
                            ResetForm(this);
                            RebindForComboBox();
                            txtKode.Text = "Otomatis";
                            ActiveControl = txtNama;
                            _perintah = BaseTUHL.Tambah;
                        }
                        else
                        {
                            Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Save errors appear in a plain MessageBox, while load and key errors use
                // MsgHelper.
                MessageBox.Show(ex.Message, "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks run in this order: name present, name length, customer type, then card number for
        /// the current mode. Each failure shows a message and, for the first three, focuses the
        /// field at fault.
        /// </summary>
        private bool TextBoxValidasi()
        {
            if (string.IsNullOrEmpty(txtNama.Text))
            {
                MsgHelper.MsgRequire("Nama".ToUpper());
                txtNama.Focus();
                return false;
            }

            // The limit is 200 characters. A 200-character name passes and a 201-character name is
            // rejected.
            if (txtNama.Text.Length > 200)
            {
                MsgHelper.MsgError("Nama tidak boleh lebih dari 200 karakter!");
                txtNama.Focus();
                return false;
            }

            // A blank or unknown type text resolves to ID 0, and that is treated as no selection.
            if (PelangganDao.GetIDJenisPelanggan(cboJenisPelanggan.Text) == 0)
            {
                MsgHelper.MsgError("Jenis pelanggan tidak boleh kosong!");
                cboJenisPelanggan.Focus();
                return false;
            }

            // In add mode the card number is checked against all customers. In edit mode the
            // customer loaded by LoadDataUbah is left out.
            if (PelangganDao.IsNomorKartuDuplicate(txtNomorMember.Text, null) && _perintah == BaseTUHL.Tambah)
            {
                MessageBox.Show("Nomor kartu sudah terdaftar pada pelanggan lain!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (PelangganDao.IsNomorKartuDuplicate(txtNomorMember.Text, kodePelangganLama) && _perintah == BaseTUHL.Ubah)
            {
                MessageBox.Show("Nomor kartu sudah dipakai pelanggan lain!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches on the exact runtime type name, so derived types such as HopePictureBox or
        /// DungeonComboBox fall through to the default case. The method recurses into every child,
        /// which is how the text boxes inside panel2 are reached.
        /// </summary>
        protected void ResetForm(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                switch (c.GetType().Name)
                {
                    case "PictureBox":
                        ((PictureBox)c).Image = null;
                        break;
                    case "DungeonTextBox":
                        var dungeonTextBox = (DungeonTextBox)c;
                        dungeonTextBox.Text = "";
                        break;
                    case "ListBox":
                        var listBox = (ListBox)c;
                        // A ListBox is cleared only when its Tag is non-empty and is not "ignore".
                        // ComboBox uses the same rule for dropping its DataSource.
                        if (listBox.Tag != null && !listBox.Tag.ToString().Equals("") && listBox.Tag.ToString() != "ignore") { listBox.Items.Clear(); }
                        break;
                    case "ComboBox":
                        var comboBox = (ComboBox)c;
                        if (comboBox.Tag != null && !comboBox.Tag.ToString().Equals("") && comboBox.Tag.ToString() != "ignore") { comboBox.DataSource = null; }
                        break;
                    case "DateTimePicker":
                        var dateTimePicker = (DateTimePicker)c;
                        dateTimePicker.Value = DateTime.Today;
                        break;
                    case "MaskedTextBox":
                        var maskedTextBox = (MaskedTextBox)c;
                        maskedTextBox.Clear();
                        break;
                    default:
                        break;
                }
                ResetForm(c);
            }
        }

        private void _OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus through KeyPressHelper. This applies to the multiline remarks box
            // as well, since it is wired to this same handler.
            if (KeyPressHelper.IsEnter(e)) KeyPressHelper.NextFocus();
        }


        private void frmPelanggan_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F5 and Escape call the button handlers directly with new EventArgs, so they
                // behave exactly like clicking Save or Close.
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        btnSimpan_Click(btnSimpan, new EventArgs());
                        break;
                    case Keys.Escape:
                        btnClose_Click(btnClose, new EventArgs());
                        break;
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
