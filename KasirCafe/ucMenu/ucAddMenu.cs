/*
 * Shows one product as a clickable tile (image, name and price) and, when the image or either
 * label is clicked, puts that product on the order grid of the open MainForm. The constructor
 * stores the tile's text, product code and tax settings in fields, and the click handler reads
 * them back. A click first looks for an existing grid row with the same product code and the same
 * NoTambahMenu as the main form. If one is found, its quantity goes up by one and its price,
 * discount and tax are recomputed; if not, a new row with quantity 1 is built from BarangHelper's
 * lookup. Either way, InitGridList then reapplies alignment and read-only settings to the grid's
 * columns.
 */
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Model;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace KasirCafe.ucMenu
{
    public partial class ucAddMenu : UserControl
    {
        /// <summary>
        /// Selects the tax path: with PajakInklusif a tax amount is computed for the row, otherwise
        /// PajakRP is set to zero.
        /// </summary>
        public PengaturanHelper.EnumJenisPajak _JenisPajak;
        /// <summary>
        /// Copied into the PajakPersen cell of new rows only; existing rows keep the percent
        /// already stored in their own cell.
        /// </summary>
        double _PajakPersen;
        /// <summary>
        /// Copied into the StatusPajak cell of new rows and, for new rows only, decides whether tax
        /// is computed.
        /// </summary>
        bool _StatusPajak;
        /// <summary>
        /// Matched against the grid's Kode cell to find an existing row, and passed to BarangHelper
        /// for price and unit lookups.
        /// </summary>
        string KodeBarang = "";
        /// <summary>
        /// Harga is shown as given, but the existing-row tax path later runs double.Parse on it
        /// after removing "Rp ", so it must still parse as a number once that prefix is stripped.
        /// </summary>
        public ucAddMenu(string Nama, string Harga, bool ImgFavoritVisible, Image Foto, string Kode, 
            PengaturanHelper.EnumJenisPajak jenisPajak, double PajakPersen, bool StatusPajak)
        {
            InitializeComponent();
            lblNama.Text = Nama;
            lblHarga.Text = Harga;
            _JenisPajak = jenisPajak;
            _PajakPersen = PajakPersen;
            _StatusPajak = StatusPajak;
            imgProduk.Image = Foto;
            KodeBarang = Kode;
            
            panel1.Paint += new PaintEventHandler(dropShadow);

            // The style must be set before the transparent BackColor, because WinForms rejects a
            // transparent BackColor on a control without SupportsTransparentBackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true); // Must-Have
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// Draws three one-pixel lines, darkest first, just under each Panel that sits directly
        /// inside the sender; other kinds of child control get no lines.
        /// </summary>
        void dropShadow(object sender, PaintEventArgs e)
        {
            DezLib.Controls.Panel panel = (DezLib.Controls.Panel)sender;
            Color[] colors = new Color[3];
            colors[0] = Color.FromArgb(181, 181, 181);
            colors[1] = Color.FromArgb(195, 195, 195);
            colors[2] = Color.FromArgb(211, 211, 211);
            Pen pen = new Pen(colors[0]);
            using (pen)
            {
                foreach (DezLib.Controls.Panel p in panel.Controls.OfType<DezLib.Controls.Panel>())
                {
                    // Calculate Point.
                    Point point = p.Location;
                    // Starts at the child's bottom edge, so a child at Y=10 with Height 50 gets
                    // lines at Y=60, 61 and 62.
                    point.Y += p.Height;

                    for (var i = 0; i < 3; i++)
                    {
                        pen.Color = colors[i];

                        // Draw Border-Bottom and Increase Y axis.
                        e.Graphics.DrawLine(pen, point.X, point.Y, point.X + p.Width - 1, point.Y);
                        point.Y++;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click events of the image and both labels, even though its name says
        /// DoubleClick.
        /// </summary>
        private void hopePictureBox1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // If no form named MainForm is open, main is null and the first member access
                // throws; the catch below shows that error.
                MainForm main = (MainForm)Application.OpenForms["MainForm"];
                int index_found = -1;
                BarangCafe data_barang = null;
                int IDJenisPelanggan;
                // If the customer type ID does not parse, IDJenisPelanggan is 0 and the lookup
                // uses that value.
                int.TryParse(main._IDJenisPelanggan, out IDJenisPelanggan);

                if (main.dgvData.RowCount >= 1)
                {
                    foreach (DataGridViewRow dr in main.dgvData.Rows)
                    {
                        // A row matches only when both the code and the trimmed NoTambahMenu are
                        // equal, so the same product under another NoTambahMenu gets a row of its
                        // own.
                        if (dr.Cells[NumberCellsDataOrder.Kode].Value != null)
                            if (dr.Cells[NumberCellsDataOrder.Kode].Value.ToString().Equals(KodeBarang) &&
                            dr.Cells[NumberCellsDataOrder.NoTambahMenu].Value?.ToString().Trim() == main._NoTambahMenu?.ToString().Trim())
                            {
                                // Reads the current quantity from cell 1 and adds one; a
                                // non-numeric value throws and ends up in the catch.
                                double qty = double.Parse(dr.Cells[1].Value.ToString()) + 1;
                                double hargaJual, item_diskon, diskon_persen;
                                double.TryParse(dr.Cells[NumberCellsDataOrder.HargaJual].Value.ToString(), out hargaJual);
                                double.TryParse(dr.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out item_diskon);
                                double.TryParse(dr.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out diskon_persen);
                                string Kode = dr.Cells[NumberCellsDataOrder.Kode].Value.ToString();
                                // The price is fetched again with the new quantity; if the lookup
                                // returns null, the price already in the grid is kept.
                                data_barang = BarangHelper.GetBarangCafe(KodeBarang, IDJenisPelanggan, qty);
                                if (data_barang != null)
                                {
                                    hargaJual = data_barang.HargaJual;
                                }
                                // The item discount is recomputed from the stored percent, not
                                // from the stored amount: price 15000 at 10% gives 1500, so qty 3
                                // gives a Total of 40500 and a DiskonTotal of 4500.
                                item_diskon = Math.Round(hargaJual * diskon_persen / 100);
                                double total = ((hargaJual - item_diskon) * qty);
                                double diskonTotal = item_diskon * qty;
                                dr.Cells[NumberCellsDataOrder.QTY].Value = qty;
                                dr.Cells[NumberCellsDataOrder.HargaJual].Value = hargaJual;
                                dr.Cells[NumberCellsDataOrder.Total].Value = total;
                                dr.Cells[NumberCellsDataOrder.DiskonTotal].Value = diskonTotal;
                                dr.Cells[NumberCellsDataOrder.DiskonItem].Value = item_diskon;
                                dr.Cells[NumberCellsDataOrder.DiskonPersen].Value = diskon_persen;

                                if (_JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                                {
                                    // This tax base is the tile's price label times the quantity,
                                    // with no discount: "Rp 15000" at qty 2 gives 30000, and 10%
                                    // of that is 3000.
                                    double totalRp = double.Parse(dr.Cells[NumberCellsDataOrder.QTY].Value.ToString())
                                        * double.Parse(lblHarga.Text.Replace("Rp ", ""));
                                    // This check uses the row's own StatusPajak; the cast throws
                                    // if that cell is null or does not hold a bool.
                                    if ((bool)dr.Cells[NumberCellsDataOrder.StatusPajak].Value == true)
                                    {
                                        //menghitung pajak rupiah perbarang.
                                        double HitungPajakPersen = double.Parse(dr.Cells[NumberCellsDataOrder.PajakPersen].Value.ToString());
                                        double HitungPajakRp = Math.Round(totalRp * HitungPajakPersen / 100, 0);

                                        dr.Cells[NumberCellsDataOrder.PajakRP].Value = HitungPajakRp;
                                        // After the row's tax changes, HitungPajakInklusif
                                        // recomputes the order's tax and the rounded result goes
                                        // into the tax box.
                                        main.txtPajakRp.Text = Math.Round(main.HitungPajakInklusif(), 0).ToString();
                                    }
                                }
                                else
                                {
                                    dr.Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                                }
                                // Only the first matching row is updated.
                                index_found = dr.Index;
                                break;
                            }
                    }
                }

                // When no row matched, a new row is added; if the lookup returns null, the handler
                // leaves without adding a row or calling InitGridList.
                if (index_found == -1)
                {
                    int qty = 1;
                    data_barang = BarangHelper.GetBarangCafe(KodeBarang, IDJenisPelanggan, qty);
                    if (data_barang == null) return;

                    // Tambahkan ke List baru.
                    DataGridViewRow baris = new DataGridViewRow();
                    // Building the cells from the grid gives the row one cell per column, so the
                    // NumberCellsDataOrder indexes are valid.
                    baris.CreateCells(main.dgvData);
                    baris.Cells[NumberCellsDataOrder.Nama].Value = lblNama.Text;
                    baris.Cells[NumberCellsDataOrder.QTY].Value = qty;
                    // New rows take the discount amount from the lookup's DiskonRp, unlike the
                    // existing-row path, which derives it from the percent.
                    baris.Cells[NumberCellsDataOrder.Total].Value = (data_barang.HargaJual - data_barang.DiskonRp) * qty;
                    baris.Cells[NumberCellsDataOrder.Catatan].Value = string.Empty;
                    baris.Cells[NumberCellsDataOrder.HargaJual].Value = data_barang.HargaJual;
                    baris.Cells[NumberCellsDataOrder.DiskonTotal].Value = data_barang.DiskonRp * qty;
                    baris.Cells[NumberCellsDataOrder.DiskonItem].Value = data_barang.DiskonRp;
                    baris.Cells[NumberCellsDataOrder.DiskonPersen].Value = data_barang.DiskonPersen;
                    baris.Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                    baris.Cells[NumberCellsDataOrder.PajakPersen].Value = _PajakPersen;
                    baris.Cells[NumberCellsDataOrder.Kode].Value = KodeBarang;
                    baris.Cells[NumberCellsDataOrder.IDSatuan].Value = BarangHelper.GetIDSatuan(KodeBarang);
                    baris.Cells[NumberCellsDataOrder.KodePegawai].Value = string.Empty;
                    baris.Cells[NumberCellsDataOrder.StatusPajak].Value = _StatusPajak;
                    baris.Cells[NumberCellsDataOrder.NoTambahMenu].Value = main._NoTambahMenu;
                    // The row is added before its tax is set; PajakRP is then written on the same
                    // row object, so HitungPajakInklusif below sees the updated value.
                    main.dgvData.Rows.Add(baris);

                    if (_JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                    {
                        if (_StatusPajak == true)
                        {
                            // Here the tax base is the discounted Total: (15000 - 1500) × 1 =
                            // 13500, and 10% of that rounds to 1350.
                            double totalRp = double.Parse(baris.Cells[NumberCellsDataOrder.Total].Value.ToString());
                            double hitungPajak = double.Parse(_PajakPersen.ToString());
                            double pajakInklusif = Math.Round(totalRp * hitungPajak / 100, 0);
                            baris.Cells[NumberCellsDataOrder.PajakRP].Value = pajakInklusif;
                            ((MainForm)main).txtPajakRp.Text = Math.Round(main.HitungPajakInklusif(), 0).ToString();
                        }
                    }
                    else
                    {
                        baris.Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                    }
                }
                // Runs after both the update path and the new-row path.
                InitGridList(main.dgvData);
            }
            catch(Exception ex)
            {
                // Any error only shows a message, and grid changes made before the error are left
                // in place.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets only the Nama, QTY, Total and Catatan columns: QTY and Catatan are editable, Nama
        /// and Total are read-only, and every other column is left as it is.
        /// </summary>
        void InitGridList(PoisonDataGridView dgvData)
        {
            dgvData.Columns[NumberCellsDataOrder.Nama].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].ReadOnly = true;
            // Qty captions.
            dgvData.Columns[NumberCellsDataOrder.QTY].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].ReadOnly = false;
            // Total Captions.
            dgvData.Columns[NumberCellsDataOrder.Total].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].ReadOnly = true;
            // Catatan Captions.
            dgvData.Columns[NumberCellsDataOrder.Catatan].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].ReadOnly = false;

        }
    }
}
