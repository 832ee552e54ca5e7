/*
 * A borderless dialog that adds or renames a printer group. The constructor fills in the title,
 * the name box and the mode. Saving passes the name box text to BarangDao for the chosen mode and
 * closes the form only if that call returns without throwing. F5 and Esc on the form, and Enter
 * after a confirmation in the name box, go through the same save and close handlers. Any exception
 * is shown as an error message.
 */
using System;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;

namespace KasirCafe.FormHelper
{
    public partial class frmEditGroupPrinter : Form
    {
        private string _ID;
        private string _Nama = string.Empty;
        private object _SelectForm = null;
        private BaseTUHL _baseTUHL;

        public frmEditGroupPrinter(string Header, string Nama, string ID, BaseTUHL baseTUHL, object SelectForm)
        {
            InitializeComponent();
            this.lblJudul.Text = Header;
            _ID = ID;
            _Nama = Nama;
            _SelectForm = SelectForm;
            _baseTUHL = baseTUHL;
            this.txtNama.Text = Nama;
            // Focus starts in the name box, so the user can type and press Enter at once.
            this.ActiveControl = txtNama;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            try
            {
                // If the mode is neither Tambah nor Ubah, nothing is saved and the form stays
                // open.
                if (_baseTUHL == BaseTUHL.Tambah)
                {
                    BarangDao.GetTambahGrupPrinter(this.txtNama.Text);
                    this.Close();
                }

                else if (_baseTUHL == BaseTUHL.Ubah)
                {
                    BarangDao.GetUbahGrupPrinter(_ID, this.txtNama.Text);
                    this.Close();
                }
            }
            catch (Exception ex)
            {

                MsgHelper.MsgError(ex.Message);
            }

        }

        private void frmEditGroupPrinter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview on the form lets these shortcuts fire even while the name box has
                // focus.
                if (KeyPressHelper.IsShortcutKey(Keys.F5, e))
                    btnSimpan_Click(sender, e);
                else if (KeyPressHelper.IsEsc(e))
                    btnClose_Click(sender, e);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void txtNama_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (KeyPressHelper.IsEnter(e) && MsgHelper.MsgKonfirmasi("Apakah ingin menyimpan data ini?"))
                    btnSimpan_Click(sender, e);

            }
            catch (Exception ex)
            {

                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
