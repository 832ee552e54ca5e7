/*
 * Dialog for changing one item's discount. The caller fills the price, discount and total
 * properties, the Load handler shows them, and typing in either the percent or the rupiah box
 * recomputes the other box and the total. On OK (button or F8) the parsed values are written back
 * to the properties and DialogResult becomes OK; Cancel or Esc closes with DialogResult Cancel.
 */
#region

using System;
using System.Windows.Forms;
using AxataModernUI.Controls;
using KasirCafe.Helper;

#endregion

namespace CymeNo.FrmHelper
{
    public partial class FrmUbahDiskon : AxataForm
    {
        public FrmUbahDiskon()
        {
            InitializeComponent();
            // Focus starts on the rupiah box, and only a focused box drives recalculation.
            ActiveControl = TxtDiskonRp;
        }


        public double DiskonRp { get; set; }
        public double DiskonPersen { get; set; }
        public double HargaJual { get; set; }
        public double TotalHarga { get; set; }

        public string NamaBarang
        {
            get { return LblNama.Text; }
            set { LblNama.Text = value; }
        }

        #region Simpan

        /// <summary>
        /// 	Validate and Save the data
        /// </summary>
        private void Simpan()
        {
            try
            {
                // Only the percent box is checked for being empty; an empty rupiah box fails its
                // TryParse below instead.
                if (TxtDiskonPersen.Text==string.Empty)
                {
                    MsgHelper.MsgRequire("Maaf, keterangan Harus diisi!");
                    return;
                }


                double tempPersen;
                // double.TryParse accepts the group separators that N0 formatting inserts, so text
                // such as "1,550" parses under a comma-grouping culture.
                if (!double.TryParse(TxtDiskonPersen.Text, out tempPersen))
                {
                    MsgHelper.MsgWarning("Diskon tidak valid.");
                    TxtDiskonPersen.Focus();
                    return;
                }

                double tempRp;
                if (!double.TryParse(TxtDiskonRp.Text, out tempRp))
                {
                    MsgHelper.MsgWarning("Diskon tidak valid.");
                    TxtDiskonRp.Focus();
                    return;
                }
                // Price and total are read back from the displayed N0 text, so they hold the
                // rounded figures; a parse exception goes to the catch below and the dialog stays
                // open.
                HargaJual = double.Parse(TxtHargaJual.Text);
                TotalHarga = double.Parse(TxtTotal.Text);
                DiskonPersen = tempPersen;
                DiskonRp = tempRp;
               
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        #endregion

        #region Events

        private void BtnSimpan_Click(object sender, EventArgs e)
        {
            Simpan();
        }

        private void BtnTutup_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        /// <summary>
        /// With KeyPreview on, these keys reach the form even while a text box has focus.
        /// </summary>
        private void FrmKeteranganHapus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                BtnTutup_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F8)
            {
                BtnSimpan_Click(sender, e);
            }
        }

        private void TxtDiskonPersen_TextChanged(object sender, EventArgs e)
        {
            // Setting TxtDiskonRp.Text here raises its TextChanged, but that box is not focused,
            // so it does nothing; Load's assignments pass through the same way.
            if (TxtDiskonPersen.Focused)
            {
                // Unparsable text leaves tempPersen at 0, giving no discount and a total equal to
                // the price. Example: 10 on a price of 15,500 gives 1,550 off and a total of
                // 13,950.
                double tempPersen; double.TryParse(TxtDiskonPersen.Text, out tempPersen);
                double diskonRp = (tempPersen * HargaJual) / 100;
                TotalHarga = HargaJual - diskonRp;
                TxtDiskonRp.Text = diskonRp.ToString("N0");
                TxtTotal.Text = TotalHarga.ToString("N0");
            }
        }

        private void TxtDiskonRp_TextChanged(object sender, EventArgs e)
        {
            if (TxtDiskonRp.Focused)
            {
                double tempRp; double.TryParse(TxtDiskonRp.Text, out tempRp);
                // When HargaJual is 0 the percent is set to 0.
                double tempPersen = HargaJual == 0 ? 0 : (tempRp / HargaJual) * 100;
                TotalHarga = HargaJual - tempRp;
                // The percent is rounded by N0, e.g. 1,000 off 3,000 is 33.33, shown as "33", and
                // that rounded value is what Simpan stores.
                TxtDiskonPersen.Text = tempPersen.ToString("N0");
                TxtTotal.Text = TotalHarga.ToString("N0");
            }
        }

        private void FrmUbahDiskon_Load(object sender, EventArgs e)
        {
            // Fractional property values are rounded for display by N0.
            TxtDiskonPersen.Text = DiskonPersen.ToString("N0");
            TxtDiskonRp.Text = DiskonRp.ToString("N0");
            TxtTotal.Text = TotalHarga.ToString("N0");
            TxtHargaJual.Text = HargaJual.ToString("N0");

        }
    }
}
