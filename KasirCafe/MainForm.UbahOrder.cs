/*
 * Loads a saved cafe order into the cashier grid and text boxes, lets the cashier change it or add
 * items, and writes it back through OrderPenjualanDao. LoadDataOrder and LoadDataTambahMenu fill
 * the form and set the shared fields _NomorOrder, _KodePelanggan, _idMeja and _StatusJenisOrder,
 * and LoadDataTambahMenu also sets _NoTambahMenu. SimpanUbahOrder later reads those same fields,
 * so one of the loaders has to run before a save for the right order to be updated. On save,
 * ItemJual turns the grid rows into one fixed-width string and ItemMeja does the same for the
 * table IDs. The discount handler recomputes the discount, tax and total text boxes as the cashier
 * types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using KasirCafe.FormHelper;
using KasirCafe.DataMaster;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;
using OPenjualanDT = MobileService.Model.Entity.OPenjualanDTCafe;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;



namespace KasirCafe
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds an OPenjualanDB from the current form state and sends it to UbahOrderPenjualan.
        /// Nothing happens if the grid is empty or the cashier declines the confirmation. Any
        /// exception from parsing or saving is shown in an error box, and Kosong is then skipped.
        /// </summary>
        private void SimpanUbahOrder()
        {
            try
            {
                if (dgvData.Rows.Count != 0)
                {
                    if (MsgHelper.MsgKonfirmasi("Anda yakin menyimpan data ini?"))
                    {
                        // The percent is derived back from the rupiah discount rather than read
                        // from txtPotonganPersen, so the two cannot disagree: 8500 off a 85000
                        // subtotal gives 0.1 × 100 = 10, rounded to two decimals.
                        double _PotonganPersen = Math.Round((double.Parse(txtPotonganRp.Text) / double.Parse(txtSubTotal.Text)) * 100, 2);

                        OPenjualanDB objOPenjualan = new OPenjualanDB();
                        objOPenjualan.Nomor = _NomorOrder;
                        objOPenjualan.KodeCabang = MainProgram.DefaultKodeCabang;
                        objOPenjualan.KodeGudang = MainProgram.DefaultKodeGudang;
                        // DBNull.Value.ToString() is an empty string, so the cash account code is
                        // stored as empty text.
                        objOPenjualan.KodeKas = DBNull.Value.ToString();
                        objOPenjualan.KodePelanggan = _KodePelanggan;
                        objOPenjualan.KodeSales = string.Empty;
                        objOPenjualan.KodeUser = MainProgram.KodeUser;
                        objOPenjualan.IDShift = "0";
                        objOPenjualan.NoBukti = "OTOMATIS";
                        // Formats now as short date plus short time and parses it back, which
                        // drops seconds and below (keeping only what the short time format
                        // prints). TglKirim gets the same value.
                        objOPenjualan.Tanggal = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                        objOPenjualan.TglKirim = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                        objOPenjualan.SubTotal = double.Parse(txtSubTotal.Text);
                        objOPenjualan.PotonganRp = double.Parse(txtPotonganRp.Text);
                        objOPenjualan.PotonganPersen = _PotonganPersen;
                        objOPenjualan.PPnRp = double.Parse(txtPajakRp.Text);
                        objOPenjualan.PPnPersen = double.Parse(txtPajakPersen.Text);
                        objOPenjualan.ServiceRp = double.Parse(txtServiceRp.Text);
                        objOPenjualan.ServicePersen = double.Parse(txtServicePersen.Text); ;
                        objOPenjualan.BiayaLain = 0;
                        objOPenjualan.TotalHarga = double.Parse(txtTotal.Text);
                        // The whole total is booked as credit with no cash part, together with
                        // StatusJenisBayar 1.
                        objOPenjualan.Tunai = 0;
                        objOPenjualan.Kredit = double.Parse(txtTotal.Text);
                        objOPenjualan.StatusBiaya = "1";
                        objOPenjualan.StatusPPn = StatusPPn;
                        objOPenjualan.StatusHitungPPn = 0;
                        objOPenjualan.StatusOrder = "1";
                        objOPenjualan.Keterangan = txtKeterangan.Text;
                        objOPenjualan.AtasNama = txtAtasNama.Text;
                        // _StatusJenisOrder comes from the category combo box (1 dine-in, 2
                        // reservation, 3 delivery) or from the loaded order.
                        objOPenjualan.StatusKategoriOrder = _StatusJenisOrder;
                        objOPenjualan.StatusTambahOrder = _NoTambahMenu;
                        objOPenjualan.StatusJenisBayar = 1;
                        // Removes the literal placeholder "Pilih Meja" so the hint text is not
                        // stored as the table description.
                        objOPenjualan.KetMeja = txtMeja.Text.Replace("Pilih Meja", string.Empty) ;
                        // Penjualan false leaves out the serial-number field, and UbahOrder true
                        // sends every grid row regardless of its add-menu number.
                        objOPenjualan.ItemJual = ItemJual(dgvData, false, true);
                        objOPenjualan.ItemMeja = ItemMeja(_idMeja);
                        OrderPenjualanDao.UbahOrderPenjualan(objOPenjualan);
                        // Runs only if UbahOrderPenjualan returned without throwing.
                        Kosong();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        /// <summary>
        /// Joins grid rows into one string of fixed-width fields, each padded on the right to 50
        /// characters. Each row adds 12 fields (600 characters), or 13 (650) when Penjualan adds
        /// the empty serial-number field before Catatan. With UbahOrder true every row is written.
        /// Otherwise only rows with a Kode and whose NoTambahMenu equals the current _NoTambahMenu
        /// are written, so earlier rounds are left out.
        /// </summary>
        private string ItemJual(PoisonDataGridView gridView, bool Penjualan, bool UbahOrder)
        {
            //untuk barang
            string Barang = string.Empty;
            int length = 50;
            foreach (DataGridViewRow row in gridView.Rows)
            {
                //untuk ubah order
                if (UbahOrder)
                {
                    double DiskonItem;
                    // A cell that does not parse leaves the out value at 0, so a bad discount
                    // becomes 0 rather than an error.
                    double.TryParse(row.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out DiskonItem);
                    double DiskonPersen;
                    double.TryParse(row.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out DiskonPersen);
                    double DiskonTotal;
                    double.TryParse(row.Cells[NumberCellsDataOrder.DiskonTotal].Value.ToString(), out DiskonTotal);


                    string kode = row.Cells[NumberCellsDataOrder.Kode].Value.ToString();
                    string Kodepegawai = row.Cells[NumberCellsDataOrder.KodePegawai].Value.ToString();
                    string IDSatuan = row.Cells[NumberCellsDataOrder.IDSatuan].Value.ToString();
                    // Decimal commas become dots so quantities read the same whatever culture
                    // formatted them, for example "1,5" becomes "1.5".
                    string Jumlah = row.Cells[NumberCellsDataOrder.QTY].Value.ToString().Replace(",", ".");
                    string HargaJual = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.HargaJual].Value);
                    // The JumlahHarga slot is filled from the DiskonTotal cell value.
                    string JumlahHarga = DiskonTotal.ToString().Replace(",", ".");
                    string DiskonRp = DiskonItem.ToString().Replace(",", ".");
                    string DiskonPer = DiskonPersen.ToString().Replace(",", ".");
                    string PajakRp = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakRP].Value);
                    string PajakPersen = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakPersen].Value);
                    string total = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.Total].Value);
                    // Always empty, so in the Penjualan layout this field is 50 spaces.
                    string SerialNumber = string.Empty;
                    string Catatan = row.Cells[NumberCellsDataOrder.Catatan].Value.ToString();


                    if (Penjualan)
                    {
                        Barang += kode.PadRight(length) +
                       Kodepegawai.PadRight(length) +
                       IDSatuan.PadRight(length) +
                       Jumlah.PadRight(length) +
                       HargaJual.PadRight(length) +
                       JumlahHarga.PadRight(length) +
                       DiskonRp.PadRight(length) +
                       DiskonPer.PadRight(length) +
                       PajakRp.PadRight(length) +
                       PajakPersen.PadRight(length) +
                       total.PadRight(length) +
                       SerialNumber.PadRight(length) +
                       Catatan.PadRight(length);
                    }
                    else
                    {
                        Barang += kode.PadRight(length) +
                         Kodepegawai.PadRight(length) +
                         IDSatuan.PadRight(length) +
                         Jumlah.PadRight(length) +
                         HargaJual.PadRight(length) +
                         JumlahHarga.PadRight(length) +
                         DiskonRp.PadRight(length) +
                         DiskonPer.PadRight(length) +
                         PajakRp.PadRight(length) +
                         PajakPersen.PadRight(length) +
                         total.PadRight(length) +
                         Catatan.PadRight(length);
                    }

                }
                else
                {
                    // Skips rows with no item code before reading any other cell.
                    if (row.Cells[NumberCellsDataOrder.Kode].Value != null)
                    {
                        // Compared as text, so a cell holding 2 matches _NoTambahMenu 2.
                        if (row.Cells[NumberCellsDataOrder.NoTambahMenu].Value.ToString() == _NoTambahMenu.ToString())
                        {
                            double DiskonItem;
                            double.TryParse(row.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out DiskonItem);
                            double DiskonPersen;
                            double.TryParse(row.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out DiskonPersen);
                            double DiskonTotal;
                            double.TryParse(row.Cells[NumberCellsDataOrder.DiskonTotal].Value.ToString(), out DiskonTotal);


                            string kode = row.Cells[NumberCellsDataOrder.Kode].Value.ToString();
                            string Kodepegawai = row.Cells[NumberCellsDataOrder.KodePegawai].Value.ToString();
                            string IDSatuan = row.Cells[NumberCellsDataOrder.IDSatuan].Value.ToString();
                            string Jumlah = row.Cells[NumberCellsDataOrder.QTY].Value.ToString().Replace(",", ".");
                            string HargaJual = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.HargaJual].Value);
                            string JumlahHarga = DiskonTotal.ToString().Replace(",", ".");
                            string DiskonRp = DiskonItem.ToString().Replace(",", ".");
                            string DiskonPer = DiskonPersen.ToString().Replace(",", ".");
                            string PajakRp = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakRP].Value);
                            string PajakPersen = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakPersen].Value);
                            string total = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.Total].Value);
                            string SerialNumber = string.Empty;
                            string Catatan = row.Cells[NumberCellsDataOrder.Catatan].Value.ToString();


                            if (Penjualan)
                            {
                                Barang += kode.PadRight(length) +
                               Kodepegawai.PadRight(length) +
                               IDSatuan.PadRight(length) +
                               Jumlah.PadRight(length) +
                               HargaJual.PadRight(length) +
                               JumlahHarga.PadRight(length) +
                               DiskonRp.PadRight(length) +
                               DiskonPer.PadRight(length) +
                               PajakRp.PadRight(length) +
                               PajakPersen.PadRight(length) +
                               total.PadRight(length) +
                               SerialNumber.PadRight(length) +
                               Catatan.PadRight(length);
                            }
                            else
                            {
                                Barang += kode.PadRight(length) +
                                 Kodepegawai.PadRight(length) +
                                 IDSatuan.PadRight(length) +
                                 Jumlah.PadRight(length) +
                                 HargaJual.PadRight(length) +
                                 JumlahHarga.PadRight(length) +
                                 DiskonRp.PadRight(length) +
                                 DiskonPer.PadRight(length) +
                                 PajakRp.PadRight(length) +
                                 PajakPersen.PadRight(length) +
                                 total.PadRight(length) +
                                 Catatan.PadRight(length);

                            }
                        }
                    }
                }
            }
            return Barang;

        }

        /// <summary>
        /// Turns a comma-separated list of table IDs into fixed five-character slots, for example
        /// "3,12" becomes "3" and "12" each padded to five characters, ten characters in all. An
        /// empty input returns an empty string.
        /// </summary>
        private string ItemMeja(string IDMeja)
        {
            string Meja = string.Empty;
            int length = 5;
            if (IDMeja != string.Empty)
            {
                string[] Takeawaystatus = IDMeja.Split(',');
                foreach (var row in Takeawaystatus)
                {
                    Meja += row.PadRight(length);
                }
            }
            return Meja;

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Each button is enabled only if the user's access rights allow viewing the named
                // menu.
                btnHistoriOrder.Enabled = HakAksesHelper.GetAksesButton("MenuOrderPenjualan", BaseTUHL.Lihat);
                btnPengaturan.Enabled = HakAksesHelper.GetAksesButton("MenuSettingAplikasi", BaseTUHL.Lihat);
                lblNamaPerusahaan.Text = MainProgram.NamaPerusahaan;
                lblAlamat.Text = MainProgram.Alamat;
                // Shows the user code followed by the user type in parentheses.
                lblUser.Text = string.Format("{0} ({1})", MainProgram.KodeUser, MainProgram.DefaultNamaJenisUser);

            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Maps the combo text to the order category code saved by SimpanUbahOrder. Any text other
        /// than the three known labels falls back to 1, the same as dine-in.
        /// </summary>
        private void cboKategoriOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboKategoriOrder.Text)
            {
                case "DI TEMPAT":
                    _StatusJenisOrder = 1;// di tempat
                    break;
                case "RESERVASI":
                    _StatusJenisOrder = 2;// reservasi
                    break;
                case "DELIVERY":
                    _StatusJenisOrder = 3; // delivery
                    break;
                default:
                    _StatusJenisOrder = 1; // di tempat
                    break;
            }
        }
        //open frm data meja
        private void btnCariMeja_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored table IDs and the shown table numbers are deduplicated, then passed
                // with this form to the table picker dialog.
                List<string> _Meja = _idMeja.Split(',').Distinct().ToList();
                List<string> _NoMeja = txtMeja.Text.Split(',').Distinct().ToList();

                frmDataMeja showDialog = new frmDataMeja(this, _Meja, _NoMeja);
                showDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void nmCatatan_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the row of the first selected cell. With no selection the indexing throws
                // and the catch shows the error.
                int row_clicked = dgvData.SelectedCells[0].RowIndex;
                DataGridViewRow row = dgvData.Rows[row_clicked]; //this will return the clicked row
                string Catatan = row.Cells[NumberCellsDataOrder.Catatan].Value.ToString();

                // The row and this form are passed along so the note dialog can act on the chosen
                // grid row.
                frmEditCatatan frm = new frmEditCatatan("UBAH CATATAN", Catatan, row, this);
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        // LOAD DATA ORDER TO MAIN KASIR
        public void LoadDataOrder(string Nomor, bool LangsungBayar)
        {
            try
            {
                // Clearing first means the grid holds only the items of the order being loaded.
                dgvData.Rows.Clear();

                List<OPenjualanDT> itemJualOrder = new List<OPenjualanDT>();
                List<PenjualanDT> itemOrder = new List<PenjualanDT>();

                // Each header returned overwrites the same text boxes and fields, so if several
                // come back the last one's values stay on the form.
                itemJualOrder = OrderPenjualanDao.GetOPenjualans(Nomor);

                foreach (OPenjualanDT rows in itemJualOrder)
                {
                    _NomorOrder = rows.Nomor;
                    txtAtasNama.Text = rows.Pelanggan;
                    _KodePelanggan = rows.KodePelanggan;
                    txtKeterangan.Text = rows.Keterangan;
                    _TanggalUbahOrder = rows.Tanggal.Date;
                    txtMeja.Text = rows.KetMeja;
                    // The table IDs are fetched by order number, not taken from the header row,
                    // and later feed ItemMeja on save.
                    _idMeja = OrderPenjualanDao.GetListIDMeja(Nomor);
                    txtSubTotal.Text = rows.SubTotal.ToString();
                    txtPotonganPersen.Text = rows.PotonganPersen.ToString();
                    txtPotonganRp.Text = rows.PotonganRp.ToString();
                    txtPajakPersen.Text = rows.PPnPersen.ToString();
                    txtPajakRp.Text = rows.PPnRp.ToString();
                    txtServicePersen.Text = rows.ServicePersen.ToString();
                    txtServiceRp.Text = rows.ServiceRp.ToString();
                    txtTotal.Text = rows.TotalHarga.ToString();
                    _StatusJenisOrder = rows.StatusKategoriOrder;
                    // Reverse of cboKategoriOrder_SelectedIndexChanged. A code other than 1 to 3
                    // leaves the combo text as it was.
                    if (_StatusJenisOrder == 1) cboKategoriOrder.Text = "DI TEMPAT"; else if (_StatusJenisOrder == 2) cboKategoriOrder.Text = "RESERVASI"; else if (_StatusJenisOrder == 3) cboKategoriOrder.Text = "DELIVERY";

                    itemOrder = rows.ItemJual;
                    foreach (PenjualanDT ro in itemOrder)
                    {
                        int rowsAdded = dgvData.Rows.Add();
                        DataGridViewRow Itemrows = dgvData.Rows[rowsAdded];
                        double _HargaJual;
                        double.TryParse(ro.HargaJual, out _HargaJual);
                        double _DiskonItem;
                        double.TryParse(ro.DiskonRp, out _DiskonItem);
                        double _DiskonProsentase;
                        double.TryParse(ro.DiskonPersen, out _DiskonProsentase);
                        double _Jumlah;
                        double.TryParse(ro.Jumlah, out _Jumlah);
                        // The grid stores the whole-line discount as quantity times per-unit
                        // discount: 3 items at 2000 off each gives 6000.
                        double _DiskonTotal = _Jumlah * _DiskonItem;
                        Itemrows.Cells[NumberCellsDataOrder.Nama].Value = ro.NamaBarang;
                        Itemrows.Cells[NumberCellsDataOrder.QTY].Value = ro.Jumlah;
                        Itemrows.Cells[NumberCellsDataOrder.Total].Value = NumberHelper.Separator(ro.JumlahHarga);
                        Itemrows.Cells[NumberCellsDataOrder.Catatan].Value = ro.Catatan;
                        Itemrows.Cells[NumberCellsDataOrder.HargaJual].Value = ro.HargaJual;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonTotal].Value = _DiskonTotal;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonItem].Value = _DiskonItem;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonPersen].Value = _DiskonProsentase;
                        Itemrows.Cells[NumberCellsDataOrder.PajakRP].Value = ro.PajakRp;
                        Itemrows.Cells[NumberCellsDataOrder.PajakPersen].Value = ro.PajakPersen;
                        Itemrows.Cells[NumberCellsDataOrder.Kode].Value = ro.Kode;
                        Itemrows.Cells[NumberCellsDataOrder.IDSatuan].Value = ro.IDSatuan;
                        Itemrows.Cells[NumberCellsDataOrder.KodePegawai].Value = ro.KodePegawai;
                        Itemrows.Cells[NumberCellsDataOrder.StatusPajak].Value = ro.StatusPajak;
                        Itemrows.Cells[NumberCellsDataOrder.NoTambahMenu].Value = ro.NoTambahMenu;

                    }
                    // Inclusive tax is recomputed only after all item rows are in the grid, and
                    // replaces the stored PPnRp in the text box.
                    if (JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                    {
                        txtPajakRp.Text = Math.Round(HitungPajakInklusif(), 0).ToString();
                    }
                }

                // With LangsungBayar the payment handler is called at once, but only when the
                // order produced at least one row.
                if (LangsungBayar)
                {
                    if (dgvData.Rows.Count > 0)
                    {
                        btnBayar_Click(btnBayar, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Loads an order so new items can be added on top of it. The existing rows become
        /// read-only and light green with their discounts shown as 0. _NoTambahMenu is set one
        /// above the number returned by GetNoUrutTambahMenu, and ItemJual later compares rows
        /// against it to choose which rows to send.
        /// </summary>
        public void LoadDataTambahMenu(string Nomor)
        {
            try
            {
                dgvData.Rows.Clear();

                List<OPenjualanDT> itemJualOrder = new List<OPenjualanDT>();
                List<PenjualanDT> itemOrder = new List<PenjualanDT>();
                // Set before loading, so the number is already fixed when the rows arrive. Loaded
                // rows keep their stored NoTambahMenu in the grid.
                _NoTambahMenu = OrderPenjualanDao.GetNoUrutTambahMenu(Nomor) + 1;
                itemJualOrder = OrderPenjualanDao.GetOPenjualans(Nomor);

                foreach (OPenjualanDT rows in itemJualOrder)
                {
                    _NomorOrder = rows.Nomor;
                    txtAtasNama.Text = rows.Pelanggan;
                    _KodePelanggan = rows.KodePelanggan;
                    txtKeterangan.Text = rows.Keterangan;
                    _TanggalUbahOrder = rows.Tanggal.Date;
                    txtMeja.Text = rows.KetMeja;
                    _idMeja = OrderPenjualanDao.GetListIDMeja(Nomor);
                    txtSubTotal.Text = rows.SubTotal.ToString();
                    txtPotonganPersen.Text = rows.PotonganPersen.ToString();
                    txtPotonganRp.Text = rows.PotonganRp.ToString();
                    txtPajakPersen.Text = rows.PPnPersen.ToString();
                    txtPajakRp.Text = rows.PPnRp.ToString();
                    txtServicePersen.Text = rows.ServicePersen.ToString();
                    txtServiceRp.Text = rows.ServiceRp.ToString();
                    txtTotal.Text = rows.TotalHarga.ToString();
                    _StatusJenisOrder = rows.StatusKategoriOrder;
                    if (_StatusJenisOrder == 1) cboKategoriOrder.Text = "DI TEMPAT"; else if (_StatusJenisOrder == 2) cboKategoriOrder.Text = "RESERVASI"; else if (_StatusJenisOrder == 3) cboKategoriOrder.Text = "DELIVERY";

                    itemOrder = rows.ItemJual;
                    foreach (PenjualanDT ro in itemOrder)
                    {
                        int rowsAdded = dgvData.Rows.Add();
                        DataGridViewRow Itemrows = dgvData.Rows[rowsAdded];

                        Itemrows.Cells[NumberCellsDataOrder.Nama].Value = ro.NamaBarang;
                        Itemrows.Cells[NumberCellsDataOrder.QTY].Value = ro.Jumlah;
                        Itemrows.Cells[NumberCellsDataOrder.Total].Value = NumberHelper.Separator(ro.JumlahHarga);
                        Itemrows.Cells[NumberCellsDataOrder.Catatan].Value = ro.Catatan;
                        Itemrows.Cells[NumberCellsDataOrder.HargaJual].Value = ro.HargaJual;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonTotal].Value = 0;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonItem].Value = 0;
                        Itemrows.Cells[NumberCellsDataOrder.DiskonPersen].Value = 0;
                        Itemrows.Cells[NumberCellsDataOrder.PajakRP].Value = ro.PajakRp;
                        Itemrows.Cells[NumberCellsDataOrder.PajakPersen].Value = ro.PajakPersen;
                        Itemrows.Cells[NumberCellsDataOrder.Kode].Value = ro.Kode;
                        Itemrows.Cells[NumberCellsDataOrder.IDSatuan].Value = ro.IDSatuan;
                        Itemrows.Cells[NumberCellsDataOrder.KodePegawai].Value = ro.KodePegawai;
                        Itemrows.Cells[NumberCellsDataOrder.StatusPajak].Value = ro.StatusPajak;
                        Itemrows.Cells[NumberCellsDataOrder.NoTambahMenu].Value = ro.NoTambahMenu;
                        // Locking the loaded rows keeps earlier rounds from being edited while new
                        // items are added.
                        Itemrows.ReadOnly = true;
                        Itemrows.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#98FB98");

                    }
                    if (JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                    {
                        txtPajakRp.Text = Math.Round(HitungPajakInklusif(), 0).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
        /// <summary>
        /// Recomputes the discount amount, tax and total while the cashier types a discount
        /// percent. The Focused check limits this to user typing, so code that sets the text
        /// elsewhere does not trigger it. Any exception, such as non-numeric input, is swallowed
        /// and the boxes keep their last values.
        /// </summary>
        private void txtPotonganPersen_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPotonganPersen.Focused)
                {
                    // An emptied box is replaced with "0" so the conversion below has a number to
                    // parse.
                    if (txtPotonganPersen.Text == string.Empty) txtPotonganPersen.Text = "0";
                    double _PotonganPersen = Convert.ToDouble(txtPotonganPersen.Text);

                    //Diskon 100
                    if (_PotonganPersen > 100)
                    {
                        MsgHelper.MsgWarning("Diskon tidak boleh lebih dari 100% !!!");
                        // A percent over 100 is reset to 0, and the amounts below are not
                        // recalculated in this pass.
                        txtPotonganPersen.Text = "0";
                    }
                    else
                    {
                        _PotonganPersen = double.Parse(txtPotonganPersen.Text);
                        double SubTotal = double.Parse(txtSubTotal.Text);
                        // For a 85000 subtotal at 10%, the discount is 8500, shown rounded to
                        // whole rupiah.
                        double PotonganRp = SubTotal * _PotonganPersen / 100;//TOTAL DISKON
                        txtPotonganRp.Text = Math.Round(PotonganRp, 0).ToString();

                        double TotalSetelahDiskon = SubTotal - Math.Round(PotonganRp, 0);//STATUS TOTAL SETELAH DISKON

                        // Reads the rounded discount just written, so this equals
                        // TotalSetelahDiskon: 85000 - 8500 = 76500.
                        double JumlahTotalServiceDanTotalSetelahDiskon = SubTotal - double.Parse(txtPotonganRp.Text);// TOTAL SETELAH DISKON

                        double PajakRp = 0;
                        if (JenisPajak == PengaturanHelper.EnumJenisPajak.NonPajak)
                        {
                            PajakRp = 0;
                        }
                        else if (JenisPajak == PengaturanHelper.EnumJenisPajak.PajakEkslusif)
                        {
                            double _PajakPersen = double.Parse(txtPajakPersen.Text);
                            // Exclusive tax is taken from the after-discount amount, so 76500 at
                            // 10% gives 7650.
                            double PajxakRp = JumlahTotalServiceDanTotalSetelahDiskon * _PajakPersen / 100;
                            txtPajakRp.Text = Math.Round(PajxakRp, 0).ToString();
                            PajakRp = double.Parse(txtPajakRp.Text);
                        }
                        else if (JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                        {
                            // Inclusive tax (already in the prices) is zeroed here, in both the percent and the rupiah
                            // field.
                            txtPajakPersen.Text = "0";
                            txtPajakRp.Text = "0";
                            PajakRp = double.Parse(txtPajakRp.Text);
                        }

                        // Writes the tax back rounded and reads it again, so the total uses
                        // exactly the displayed figure. In the non-tax case this writes "0".
                        txtPajakRp.Text = Math.Round(PajakRp, 0).ToString();
                        PajakRp = double.Parse(txtPajakRp.Text);

                        // Total is the after-discount amount plus tax, for example 76500 + 7650 =
                        // 84150, before service is applied.
                        txtTotal.Text = Math.Round(TotalSetelahDiskon + PajakRp, 0).ToString();// + total setelah diskon dengan + pajak
                    }

                    // Runs after the total is set, including when the percent was reset for going
                    // over 100.
                    HitungService();
                }
            }
            catch (Exception)
            {

            }
        }
        private void txtCari_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
