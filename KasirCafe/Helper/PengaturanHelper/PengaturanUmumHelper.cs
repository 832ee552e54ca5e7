/*
 * Fills settings combo boxes from enums and turns stored integers back into enum members. Each
 * filler walks its enum's values and passes each integer to its matching GetSelect switch to get a
 * member. GetDescription turns that member into a label, using its Description attribute or,
 * failing that, its name. The filler then binds a label-to-integer dictionary to the box through a
 * BindingSource. Each GetSelect switch also returns a fallback member for integers it does not
 * list. Two more methods read stored settings through SettingAppHelper, one as a yes/no flag and
 * one as an integer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace KasirCafe.Helper.PengaturanHelper
{
    /// <summary>
    /// All members are static, so callers use them without creating an instance.
    /// </summary>
    public class PengaturanUmumHelper
    {
        #region ComboBox Harga Pokok
        /// <summary>
        /// This is the first filler; every filler below repeats the same steps with its own enum
        /// and switch, so the notes here apply to each of them.
        /// </summary>
        public static DezLib.Controls.DungeonComboBox GetTampilkanHargaPokok(DezLib.Controls.DungeonComboBox cbo)
        {

            // Keys are display labels and values are the enum integers, so two members with the
            // same label cannot both be added: Dictionary.Add throws ArgumentException on a
            // repeated key.
            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            // Enum.GetValues returns every defined value in ascending order, and each one is
            // unboxed to int, which needs an enum whose underlying type is int.
            foreach (int val in Enum.GetValues(typeof(EnumPengaturanBarang)))
            {
                // The label comes from the member the switch picks for val, but the stored value
                // is val itself. The switch cases must therefore match the enum's own numbers for
                // label and value to agree. A val the switch does not list falls to the default
                // member, whose label is then already in the dictionary.
                dictionary.Add(GetDescription(GetSelectPengaturanBarang(val)), val);
            }

            // Key and Value are the properties of the KeyValuePair entries the BindingSource
            // exposes, so the box shows the label and SelectedValue gives the integer.
            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            // DataSource is assigned last so the list binds with DisplayMember and ValueMember
            // already set; each call replaces any list the box held before.
            cbo.DataSource = new BindingSource(dictionary, null);

            // Returns the same box it was given, so the call can be used inline.
            return cbo;
        }

        /// <summary>
        /// Turns a stored integer into an item pricing option: 0, 1 and 2 map in order, and any
        /// other number, such as 5 or -1, gives HargaBeliRataRata, the same member as 0.
        /// </summary>
        public static EnumPengaturanBarang GetSelectPengaturanBarang(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumPengaturanBarang.HargaBeliRataRata;

                case 1:
                    return EnumPengaturanBarang.HargaBeliTerakhir;

                case 2:
                    return EnumPengaturanBarang.HargaBeliFifo;

                default:
                    return EnumPengaturanBarang.HargaBeliRataRata;
            }
        }
        #endregion

        #region ComboBox Mode Barang
        public static DezLib.Controls.DungeonComboBox GetModeBarang(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumModeBarang)))
            {
                dictionary.Add(GetDescription(GetSelectModeBarang(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// There are two cases and no default, so the return after the switch gives Standar for 0
        /// and for every number except 1.
        /// </summary>
        public static EnumModeBarang GetSelectModeBarang(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumModeBarang.Standar;

                case 1:
                    return EnumModeBarang.Grosir;
            }
            return EnumModeBarang.Standar;
        }
        #endregion

        #region ComboBox Jenis Bayar
        public static DezLib.Controls.DungeonComboBox GetJenisBayar(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumJenisBayar)))
            {
                dictionary.Add(GetDescription(GetSelectJenisBayar(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// 0 gives Tunai, 1 gives Kredit and 2 gives Kosong; any other number is read as Tunai.
        /// </summary>
        public static EnumJenisBayar GetSelectJenisBayar(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumJenisBayar.Tunai;

                case 1:
                    return EnumJenisBayar.Kredit;

                case 2:
                    return EnumJenisBayar.Kosong;

                default:
                    return EnumJenisBayar.Tunai;
            }
        }
        #endregion

        #region ComboBox Satuan Beli
        public static DezLib.Controls.DungeonComboBox GetSatuanBeli(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumSatuanBeli)))
            {
                dictionary.Add(GetDescription(GetSelectSatuanBeli(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// Only 1 gives SatuanBesar; 0 and every other number give SatuanKecil.
        /// </summary>
        public static EnumSatuanBeli GetSelectSatuanBeli(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumSatuanBeli.SatuanKecil;

                case 1:
                    return EnumSatuanBeli.SatuanBesar;
            }
            return EnumSatuanBeli.SatuanKecil;
        }
        #endregion 

        #region ComboBox Opsi Diskon
        public static DezLib.Controls.DungeonComboBox GetOpsiDiskon(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumOpsiDiskon)))
            {
                dictionary.Add(GetDescription(GetSelectOpsiDiskon(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// Only 1 gives HitungDiskonTotal; any other number gives the per-quantity option.
        /// </summary>
        public static EnumOpsiDiskon GetSelectOpsiDiskon(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumOpsiDiskon.HitungDiskonPerSatuanJumlah;

                case 1:
                    return EnumOpsiDiskon.HitungDiskonTotal;
            }
            return EnumOpsiDiskon.HitungDiskonPerSatuanJumlah;
        }
        #endregion

        #region ComboBox Mode Enter
        public static DezLib.Controls.DungeonComboBox GetFocusEnter(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumFocusEnter)))
            {
                dictionary.Add(GetDescription(GetSelectFocusEnter(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// Only 1 moves Enter to the quantity column beside the item; any other number gives the
        /// option that moves to the item name on the next row.
        /// </summary>
        public static EnumFocusEnter GetSelectFocusEnter(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumFocusEnter.EnterLangsungKeNamaBarangBarisDibawahnya;

                case 1:
                    return EnumFocusEnter.EnterLangsungKeJumlahBarangKolomDisampingnya;
            }
            return EnumFocusEnter.EnterLangsungKeNamaBarangBarisDibawahnya;
        }
        #endregion

        #region ComboBox Biaya Kirim
        public static DezLib.Controls.DungeonComboBox GetBiayaKirim(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumBiayaKirim)))
            {
                dictionary.Add(GetDescription(GetSelectBiayaKirim(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }

        /// <summary>
        /// Only 1 gives BiayaKirimDitanggungPerusahaan; any other number gives the customer-paid
        /// option.
        /// </summary>
        public static EnumBiayaKirim GetSelectBiayaKirim(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumBiayaKirim.BiayaKirimDitanggungPelanggan;

                case 1:
                    return EnumBiayaKirim.BiayaKirimDitanggungPerusahaan;
            }
            return EnumBiayaKirim.BiayaKirimDitanggungPelanggan;
        }
        #endregion

        #region combobox Ya Tidak
        public static DezLib.Controls.DungeonComboBox GetYaTidak(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumStatusYaTidak)))
            {
                dictionary.Add(GetDescription(GetSelectYaTidak(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// Only 1 gives Ya; 0 and any unexpected number give Tidak, so an unknown value reads as
        /// no.
        /// </summary>
        public static EnumStatusYaTidak GetSelectYaTidak(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumStatusYaTidak.Tidak;

                case 1:
                    return EnumStatusYaTidak.Ya;
            }
            return EnumStatusYaTidak.Tidak;
        }
        #endregion

        #region ComboBox Pajak
        public static DezLib.Controls.DungeonComboBox GetJenisPajak(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumJenisPajak)))
            {
                dictionary.Add(GetDescription(GetSelectJenisPajak(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// 0 gives NonPajak, 1 gives PajakInklusif and 2 gives PajakEkslusif; any other number is
        /// read as NonPajak.
        /// </summary>
        public static EnumJenisPajak GetSelectJenisPajak(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumJenisPajak.NonPajak;

                case 1:
                    return EnumJenisPajak.PajakInklusif;

                case 2:
                    return EnumJenisPajak.PajakEkslusif;

                default:
                    return EnumJenisPajak.NonPajak;
            }
        }
        #endregion

        #region combobox mode hutang piutang
        public static DezLib.Controls.DungeonComboBox GetModeHutangPiutang(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumModeHutangPiutang)))
            {
                dictionary.Add(GetDescription(GetSelectModeHutangPiutang(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// Only 1 gives Total; any other number gives Rincian.
        /// </summary>
        public static EnumModeHutangPiutang GetSelectModeHutangPiutang(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumModeHutangPiutang.Rincian;

                case 1:
                    return EnumModeHutangPiutang.Total;
            }
            return EnumModeHutangPiutang.Rincian;
        }
        #endregion

        #region combobox Mode Setting Poin
        public static DezLib.Controls.DungeonComboBox GetModeSettingPoin(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumSettingPoin)))
            {
                dictionary.Add(GetDescription(GetSelectSPSettingPoin(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// Only 1 gives PoinTukarHadiah; any other number gives TidakMemakaiPoin.
        /// </summary>
        public static EnumSettingPoin GetSelectSPSettingPoin(int xValue)
        {

            switch (xValue)
            {
                case 0:
                    return EnumSettingPoin.TidakMemakaiPoin;

                case 1:
                    return EnumSettingPoin.PoinTukarHadiah;
            }
            return EnumSettingPoin.TidakMemakaiPoin;
        }
        #endregion

        #region combobox Hitung Poin Berdasarkan
        public static DezLib.Controls.DungeonComboBox GetHitungPoinBerdasarkan(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumHitungPoinBerdasarkan)))
            {
                dictionary.Add(GetDescription(GetSelectSPHitungPoinBerdasarkan(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// Cases start at 1, not 0: 1 gives Penjualan, 2 gives PenjualanTunai and 3 gives
        /// PenjualanKredit, while 0 or any other number also gives Penjualan. Every value of
        /// EnumHitungPoinBerdasarkan must therefore lie in 1 to 3, or GetHitungPoinBerdasarkan adds
        /// Penjualan's label twice.
        /// </summary>
        public static EnumHitungPoinBerdasarkan GetSelectSPHitungPoinBerdasarkan(int xValue)
        {

            switch (xValue)
            {
                case 1:
                    return EnumHitungPoinBerdasarkan.Penjualan;

                case 2:
                    return EnumHitungPoinBerdasarkan.PenjualanTunai;

                case 3:
                    return EnumHitungPoinBerdasarkan.PenjualanKredit;
                    
                default:
                    return EnumHitungPoinBerdasarkan.Penjualan;
            }
        }
        #endregion



        #region combobox pembelian tampilan harga beli enum pembelian harga beli
        public static DezLib.Controls.DungeonComboBox GetPembelianTampilanHargaBeli(DezLib.Controls.DungeonComboBox cbo)
        {

            Dictionary<string, int> dictionary = new Dictionary<string, int>();

            foreach (int val in Enum.GetValues(typeof(EnumPembelianHargaBeli)))
            {
                dictionary.Add(GetDescription(GetSelectPembelianHargaBeli(val)), val);
            }

            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
            cbo.DataSource = new BindingSource(dictionary, null);

            return cbo;
        }
        /// <summary>
        /// This switch also starts at 1: 1 gives RataRata and 2 gives Terakhir, while 0 or any
        /// other number gives RataRata. The same limit on enum values applies to its filler.
        /// </summary>
        public static EnumPembelianHargaBeli GetSelectPembelianHargaBeli(int xValue)
        {

            switch (xValue)
            {
                case 1:
                    return EnumPembelianHargaBeli.RataRata;

                case 2:
                    return EnumPembelianHargaBeli.Terakhir;                    
            }
            return EnumPembelianHargaBeli.RataRata;
        }
        #endregion

        /// <summary>
        /// Finds the member's field by reflection, looking it up by the name that ToString returns,
        /// and reads that field's Description attribute.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            // Only the attribute declared on this field is read; the second argument makes the
            // lookup skip inherited attributes.
            var attribs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Without a Description attribute the member's identifier becomes the label. The
            // GetSelect switches return only named members; for a number with no name, ToString
            // gives digits and GetField returns null.
            return attribs.Length > 0
                ? attribs[0].Description
                : value.ToString();
        }

        /// <summary>
        /// Reads a stored setting as a flag: the result is true only when the text is exactly "1",
        /// so "0", "true", an empty string or null give false.
        /// </summary>
        public static bool GetExPiutangHutang(KodeSettings kode)
        {
            bool value = false;
            if (SettingAppHelper.GetNilaiSetting(kode) == "1") value = true;
            else value = false;
            return value;
        }

        /// <summary>
        /// Reads a stored setting as an integer; for example, the text "12" gives 12.
        /// </summary>
        public static int GetValue(KodeSettings KodeSetting)
        {
            int Value = 0;
            // int.Parse throws FormatException on non-numeric text, ArgumentNullException on null
            // and OverflowException outside the Int32 range, and nothing here catches these.
            Value = int.Parse(SettingAppHelper.GetNilaiSetting(KodeSetting));
            return Value;
        }
    }
}
