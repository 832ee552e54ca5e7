/*
 * Fills the menu panel on a BackgroundWorker and holds several cashier-screen handlers. The worker
 * picks a query from _Kategori and the search box, turns the returned rows into ucAddMenu tiles
 * showing a stored photo or a generated name image, and adds them to flowLayoutPanel1 through
 * Invoke when off the UI thread. SetProgressValue drives aloneProgressBar1 during the load, and
 * RunWorkerCompleted hides it. HitungService recomputes the service charge and grand total from
 * the subtotal, discount and tax boxes, and runs while the service percentage box is edited. The
 * other handlers gate context menu items on read-only grid rows, open the cash drawer after a
 * password dialog, and rewrite a grid row's per-unit discount and totals.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace KasirCafe
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs on the worker thread: clears the panel, queries rows for the current category,
        /// builds one tile per row and reports progress after each tile. Panel and progress bar
        /// updates go through InvokeRequired checks, so the same code also works if called on the
        /// UI thread. An exception from the query, a parse or an image decode ends the whole load
        /// at that row; tiles already added stay in the panel, and the message is shown by
        /// MsgError.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // i counts tiles added so far and nilaiTampil holds the row count of the chosen
                // query; together they give the percentage passed to SetProgressValue.
                int i = 0;
                int nilaiTampil = 0;
                // The panel is cleared first so a reload replaces the previous tiles rather than
                // appending to them.
                if (flowLayoutPanel1.InvokeRequired)
                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Clear()));
                else
                    flowLayoutPanel1.Controls.Clear();

                #region KONDISI

                // Progress starts at 0 before the query runs, so the bar does not show the
                // previous load's value while waiting for rows.
                SetProgressValue(0);
                // _Kategori picks the query: the four fixed keys each have a case, and any other
                // value is treated as a category looked up by _ID. Every query is filtered by the
                // text of txtCari.
                switch (_Kategori)
                {
                    case "SEMUA":
                        {
                            DataTable dt = Helper.BarangHelper.GetMenuAll(txtCari.Text);
                            nilaiTampil = dt.Rows.Count;
                            foreach (DataRow dr in dt.Rows)
                            {
                                String kode           = dr["KODE"].ToString();
                                String nama           = dr["NAMA"].ToString();
                                String kategori       = dr["NAMAJENIS"].ToString();
                                String hargaJual      = dr["HARGAJUAL1"].ToString();
                                // double.Parse throws on an empty or non-numeric PAJAKPERSEN,
                                // which jumps to the catch and stops the load at this row.
                                double pajakPersen    = double.Parse(dr["PAJAKPERSEN"].ToString());
                                // Only the exact text "1" marks the item as taxed; "0", empty or
                                // any other value gives false.
                                bool statusPajakBarang = (dr["STATUSPAJAK"].ToString()=="1"?true:false);

                                Image image;
                                // Rows without a stored photo get a generated image built from the
                                // first two words of the name.
                                if (dr["FOTO"] == DBNull.Value)
                                {
                                    var splits = nama.Split(' ');
                                    var kataPertama = splits[0];
                                    // Example: "Es Teh Manis" gives "Es" and "Teh"; a one-word
                                    // name gives that word and an empty second word, and an empty
                                    // name gives two empty strings.
                                    var kataKedua = splits.Length > 1 ? splits[1] : string.Empty;
                                    image = Image.FromStream(Helper.ImageHelper.GenerateCircle(kataPertama, kataKedua));
                                }
                                else
                                {
                                    // A stored photo is decoded from its bytes and resized to 126
                                    // by 84; the decoded original is disposed when the using block
                                    // ends, and the tile receives the ResizeImage result.
                                    byte[] img = (byte[])dr["FOTO"];
                                    MemoryStream ms = new MemoryStream(img);
                                    using (Image foto = Image.FromStream(ms))
                                        image = Helper.ImageHelper.ResizeImage(foto, new Size(126, 84), true);

                                }

                                // This case passes false as the favorite flag and does not read
                                // STATUSFAVORIT. JenisPajak is the same for every tile, while the
                                // tax percent and taxed flag come from the row.
                                UserControl menu = new ucMenu.ucAddMenu(nama, "Rp " + Helper.NumberHelper.Separator(hargaJual), false, image, kode, JenisPajak, pajakPersen, statusPajakBarang);
                                // Control.Invoke blocks the worker until the UI thread has added
                                // the tile, so tiles appear in row order.
                                if (flowLayoutPanel1.InvokeRequired)
                                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Add(menu)));
                                else
                                    flowLayoutPanel1.Controls.Add(menu);

                                i++;
                                // Integer percentage of rows done: with 8 rows the third tile
                                // gives 300 / 8 = 37 and the last gives 100. nilaiTampil cannot be
                                // zero here because the loop body only runs when the table has
                                // rows.
                                int c = i * 100 / nilaiTampil;
                                SetProgressValue(c);


                                // Cancellation is checked after the tile is added, so a cancel
                                // request keeps the tiles built so far; the break leaves only the
                                // foreach, and the case's own break then ends the switch.
                                if (backgroundWorker1.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            break;
                        }
                    // Favorites query; unlike SEMUA, the tile's favorite flag is read from the
                    // row's STATUSFAVORIT column.
                    case "FAVORIT":
                        {
                            DataTable dt = Helper.BarangHelper.GetFavorit(txtCari.Text);
                            nilaiTampil = dt.Rows.Count;
                            foreach (DataRow dr in dt.Rows)
                            {
                                String kode = dr["KODE"].ToString();
                                String nama = dr["NAMA"].ToString();
                                String kategori = dr["NAMAJENIS"].ToString();
                                String hargaJual = dr["HARGAJUAL1"].ToString();
                                bool statusFavorit = (dr["STATUSFAVORIT"].ToString() == "1" ? true : false);
                                double pajakPersen = double.Parse(dr["PAJAKPERSEN"].ToString());
                                bool statusPajakBarang = (dr["STATUSPAJAK"].ToString() == "1" ? true : false);

                                Image image;
                                if (dr["FOTO"] == DBNull.Value)
                                {
                                    var splits = nama.Split(' ');
                                    var kataPertama = splits[0];
                                    var kataKedua = splits.Length > 1 ? splits[1] : string.Empty;
                                    image = Image.FromStream(Helper.ImageHelper.GenerateCircle(kataPertama, kataKedua));
                                }
                                else
                                {
                                    byte[] img = (byte[])dr["FOTO"];
                                    MemoryStream ms = new MemoryStream(img);
                                    using (Image foto = Image.FromStream(ms))
                                        image = image = Helper.ImageHelper.ResizeImage(foto, new Size(126, 84), true);

                                }


                                UserControl menu = new ucMenu.ucAddMenu(nama, "Rp " + Helper.NumberHelper.Separator(hargaJual), statusFavorit, image, kode, JenisPajak, pajakPersen, statusPajakBarang);
                                if (flowLayoutPanel1.InvokeRequired)
                                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Add(menu)));
                                else
                                    flowLayoutPanel1.Controls.Add(menu);

                                i++;
                                int c = i * 100 / nilaiTampil;
                                SetProgressValue(c);
                                if (backgroundWorker1.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            break;
                        }
                    // Same tile building as FAVORIT, but GetBarangJasa is called with type "1".
                    case "BARANG":
                        {
                            DataTable dt = Helper.BarangHelper.GetBarangJasa(txtCari.Text, "1");
                            nilaiTampil = dt.Rows.Count;
                            foreach (DataRow dr in dt.Rows)
                            {
                                String kode = dr["KODE"].ToString();
                                String nama = dr["NAMA"].ToString();
                                String kategori = dr["NAMAJENIS"].ToString();
                                String hargaJual = dr["HARGAJUAL1"].ToString();
                                bool statusFavorit = (dr["STATUSFAVORIT"].ToString() == "1" ? true : false);
                                double pajakPersen = double.Parse(dr["PAJAKPERSEN"].ToString());
                                bool statusPajakBarang = (dr["STATUSPAJAK"].ToString() == "1" ? true : false);

                                Image image;
                                if (dr["FOTO"] == DBNull.Value)
                                {
                                    var splits = nama.Split(' ');
                                    var kataPertama = splits[0];
                                    var kataKedua = splits.Length > 1 ? splits[1] : string.Empty;
                                    image = Image.FromStream(Helper.ImageHelper.GenerateCircle(kataPertama, kataKedua));
                                }
                                else
                                {
                                    byte[] img = (byte[])dr["FOTO"];
                                    MemoryStream ms = new MemoryStream(img);
                                    using (Image foto = Image.FromStream(ms))
                                        image = image = Helper.ImageHelper.ResizeImage(foto, new Size(126, 84), true);

                                }

                                UserControl menu = new ucMenu.ucAddMenu(nama, "Rp " + Helper.NumberHelper.Separator(hargaJual), statusFavorit, image, kode, JenisPajak, pajakPersen, statusPajakBarang);
                                if (flowLayoutPanel1.InvokeRequired)
                                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Add(menu)));
                                else
                                    flowLayoutPanel1.Controls.Add(menu);

                                i++;
                                int c = i * 100 / nilaiTampil;
                                SetProgressValue(c);

                                if (backgroundWorker1.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            break;
                        }
                    case "JASA":
                        {
                            // Type "2" for GetBarangJasa; like SEMUA, this case passes false as
                            // the favorite flag and does not read STATUSFAVORIT.
                            DataTable dt = Helper.BarangHelper.GetBarangJasa(txtCari.Text, "2");
                             nilaiTampil = dt.Rows.Count;
                            foreach (DataRow dr in dt.Rows)
                            {
                                String kode = dr["KODE"].ToString();
                                String nama = dr["NAMA"].ToString();
                                String kategori = dr["NAMAJENIS"].ToString();
                                String hargaJual = dr["HARGAJUAL1"].ToString();
                                double pajakPersen = double.Parse(dr["PAJAKPERSEN"].ToString());
                                bool statusPajakBarang = (dr["STATUSPAJAK"].ToString() == "1" ? true : false);

                                Image image;
                                if (dr["FOTO"] == DBNull.Value)
                                {
                                    var splits = nama.Split(' ');
                                    var kataPertama = splits[0];
                                    var kataKedua = splits.Length > 1 ? splits[1] : string.Empty;
                                    image = Image.FromStream(Helper.ImageHelper.GenerateCircle(kataPertama, kataKedua));
                                }
                                else
                                {
                                    byte[] img = (byte[])dr["FOTO"];
                                    MemoryStream ms = new MemoryStream(img);
                                    using (Image foto = Image.FromStream(ms))
                                        image = image = Helper.ImageHelper.ResizeImage(foto, new Size(126, 84), true);

                                }

                                UserControl menu = new ucMenu.ucAddMenu(nama, "Rp " + Helper.NumberHelper.Separator(hargaJual),false, image, kode, JenisPajak, pajakPersen, statusPajakBarang);
                                if (flowLayoutPanel1.InvokeRequired)
                                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Add(menu)));
                                else
                                    flowLayoutPanel1.Controls.Add(menu);

                                i++;
                                int c = i * 100 / nilaiTampil;
                                SetProgressValue(c);

                                if (backgroundWorker1.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            break;
                        }
                    default:
                        {
                            // Any other _Kategori value lists the rows GetKategori returns for _ID
                            // and the search text, with the favorite flag read from each row.
                            DataTable dt = Helper.BarangHelper.GetKategori(txtCari.Text,_ID);
                            nilaiTampil = dt.Rows.Count;
                            foreach (DataRow dr in dt.Rows)
                            {
                                String kode = dr["KODE"].ToString();
                                String nama = dr["NAMA"].ToString();
                                String kategori = dr["NAMAJENIS"].ToString();
                                String hargaJual = dr["HARGAJUAL1"].ToString();
                                bool statusFavorit = (dr["STATUSFAVORIT"].ToString() == "1" ? true : false);
                                double pajakPersen = double.Parse(dr["PAJAKPERSEN"].ToString());
                                bool statusPajakBarang = (dr["STATUSPAJAK"].ToString() == "1" ? true : false);

                                Image image;
                                if (dr["FOTO"] == DBNull.Value)
                                {
                                    var splits = nama.Split(' ');
                                    var kataPertama = splits[0];
                                    var kataKedua = splits.Length > 1 ? splits[1] : string.Empty;
                                    image = Image.FromStream(Helper.ImageHelper.GenerateCircle(kataPertama, kataKedua));
                                }
                                else
                                {
                                    byte[] img = (byte[])dr["FOTO"];
                                    MemoryStream ms = new MemoryStream(img);
                                    using (Image foto = Image.FromStream(ms))
                                        image = Helper.ImageHelper.ResizeImage(foto, new Size(126, 84), true);
                                }

                                UserControl menu = new ucMenu.ucAddMenu(nama, "Rp " + Helper.NumberHelper.Separator(hargaJual),statusFavorit,image, kode, JenisPajak, pajakPersen, statusPajakBarang);
                                if (flowLayoutPanel1.InvokeRequired)
                                    flowLayoutPanel1.Invoke((MethodInvoker)(() => flowLayoutPanel1.Controls.Add(menu)));
                                else
                                    flowLayoutPanel1.Controls.Add(menu);

                                i++;
                                int c = i * 100 / nilaiTampil;
                                SetProgressValue(c);

                                if (backgroundWorker1.CancellationPending)
                                { 
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            break;
                        }
                }

                nilaiTampil = 0;
         
                #endregion KONDISI
            }
            catch (Exception ex)
            {
                // Errors are shown here rather than passed on, so RunWorkerCompleted sees e.Error
                // as null for them.
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the progress bar from any thread; off the UI thread the assignment is marshaled
        /// with a blocking Invoke. Values sent from DoWork stay within 0 to 100.
        /// </summary>
        private void SetProgressValue(int value)
        {
            if (aloneProgressBar1.InvokeRequired)
                aloneProgressBar1.Invoke((MethodInvoker)(() => aloneProgressBar1.Value = value));
            else
                aloneProgressBar1.Value = value;
        }
        /// <summary>
        /// BackgroundWorker raises this after DoWork returns, whether the load finished, was
        /// cancelled or caught an error, so the bar is hidden in each of those cases.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            aloneProgressBar1.Visible = false;

        }
        /// <summary>
        /// Maps the tax mode to a number: NonPajak gives 0, PajakInklusif 1, PajakEkslusif 2, and
        /// any other value falls back to 0.
        /// </summary>
        public int StatusPPn => JenisPajak == Helper.PengaturanHelper.EnumJenisPajak.NonPajak ? 0 : (JenisPajak == Helper.PengaturanHelper.EnumJenisPajak.PajakInklusif ? 1 : (JenisPajak == Helper.PengaturanHelper.EnumJenisPajak.PajakEkslusif ? 2 : 0));
        /// <summary>
        /// Before the menu shows, enables or disables the row actions for the row of the first
        /// selected cell: a read-only row gets all four items disabled, any other row gets them
        /// enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // With no selected cell SelectedCells[0] throws; the empty catch swallows it, so
                // the menu still opens with the items as they were last set.
                int rowIndex = dgvData.SelectedCells[0].RowIndex;
                DataGridViewRow row = dgvData.Rows[rowIndex];
                if (row.ReadOnly)
                {
                    mnHapusRows.Enabled = false;
                    mnUbahJumlah.Enabled = false;
                    nmCatatan.Enabled = false;
                    closeToolStripMenuItem.Enabled = false;
                }
                else
                {
                    mnHapusRows.Enabled = true;
                    mnUbahJumlah.Enabled = true;
                    nmCatatan.Enabled = true;
                    closeToolStripMenuItem.Enabled = true;
                }
            }
            catch (Exception) {}
           
        }

        /// <summary>
        /// Opens the cash drawer on the receipt printer named in the sales settings, only after the
        /// password dialog returns OK; any other dialog result does nothing.
        /// </summary>
        private void btnOpenCashDrawer_Click(object sender, EventArgs e)
        {
            using (FormHelper.frmPassword frm = new FormHelper.frmPassword("SILAHKAN LOGIN UNTUK AKSES CASHDRAWER", "", false, this))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    Laporan.PrintDirect.PrintDirectHelper.RawPrinter.OpenCashDrawer(CymeNo.Settings.Penjualan.PrinterNameCetakNota, true);
            }
            
        }
        private void txtServicePersen_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculates only while the box has focus, so text set by code while the user is
                // elsewhere does not trigger HitungService.
                if (txtServicePersen.ContainsFocus)
                {
                    // Replacing an empty box with "0" raises TextChanged again while still
                    // focused, so HitungService runs in that nested call and once more here,
                    // giving the same result both times.
                    if (txtServicePersen.Text == string.Empty)
                        txtServicePersen.Text = "0";
                    HitungService();
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Derives the service charge as a percentage of subtotal minus discount plus tax, writes
        /// it to txtServiceRp, and shows the grand total in txtTotal and lblTotal. A parse failure,
        /// such as non-numeric text in one of the boxes, is swallowed and leaves the boxes not yet
        /// written as they were.
        /// </summary>
        private void HitungService()
        {
            try
            {
                if (txtServicePersen.Text == string.Empty)
                    txtServicePersen.Text = "0";
                // Only the exact text "0" takes the no-service branch; text such as "0.0" goes
                // through the calculation and yields a service of 0.
                if (txtServicePersen.Text != "0")
                {
                    double service = Convert.ToDouble(txtServicePersen.Text);
                    // The only range check is the upper bound: above 100 percent both service
                    // boxes are reset to 0, and the total is not recomputed in this branch.
                    if (service > 100)
                    {
                        Helper.MsgHelper.MsgWarning("Service tidak boleh lebih dari 100% !!!");
                        txtServicePersen.Text = "0";
                        txtServiceRp.Text = "0";
                    }
                    else
                    {
                        double ss = double.Parse(txtSubTotal.Text);
                        double pr = double.Parse(txtPotonganRp.Text);
                        double rm = double.Parse(txtPajakRp.Text);
                        // Worked example: subtotal 100000, discount 10000 and tax 9000 give a base
                        // of 99000; at 10 percent the service is 9900 and the total 108900.
                        double hr = ss - pr;
                        double hr2 = hr + rm;
                        double ds = double.Parse(txtServicePersen.Text);
                        double hs = hr2 * ds / 100;
                        // Math.Round without a mode rounds halves to the even number, so 12.5
                        // becomes 12; the total below reuses this rounded amount read back from
                        // txtServiceRp.
                        txtServiceRp.Text = Math.Round(hs, 0).ToString();
                        txtTotal.Text = Helper.NumberHelper.Separator(hr2 + double.Parse(txtServiceRp.Text));
                        lblTotal.Text = Helper.NumberHelper.Separator(hr2 + double.Parse(txtServiceRp.Text));
                    }

                }
                else
                {
                    // With no service the total is subtotal minus discount plus tax, e.g. 100000 -
                    // 10000 + 9000 = 99000.
                    txtServicePersen.Text = "0";
                    txtServiceRp.Text = "0";
                    double ss = double.Parse(txtSubTotal.Text);
                    double pr = double.Parse(txtPotonganRp.Text);
                    double rm = double.Parse(txtPajakRp.Text);
                    double hr = ss - pr + rm;
                    txtTotal.Text = Helper.NumberHelper.Separator(hr);
                    lblTotal.Text = Helper.NumberHelper.Separator(hr);
                }
            }
            catch (Exception)
            {}
        }
        /// <summary>
        /// Edits the per-unit discount of the first selected order row through FrmUbahDiskon and
        /// rewrites that row's discount, total and discount-total cells. Nothing changes without a
        /// selected row or when the dialog is not confirmed with OK.
        /// </summary>
        private void MnUbahDiskon_Click(object sender, EventArgs e)
        {
            if (dgvData.SelectedRows.Count < 1) return;
            var selected = dgvData.SelectedRows[0];
            if (selected == null || selected.Index == -1) return;
            double diskonPersen;
            // TryParse leaves 0 when a cell's text is not a number, so the dialog then opens with
            // 0 for that value.
            double.TryParse(selected.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out diskonPersen);
            double diskonRp;
            double.TryParse(selected.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out diskonRp);
            double hargaJual;
            double.TryParse(selected.Cells[NumberCellsDataOrder.HargaJual].Value.ToString(), out hargaJual);
            // Net price for one unit, passed to the dialog along with the current discount and
            // price.
            double TotalHarga = hargaJual - diskonRp;
            String namaBarang = selected.Cells[NumberCellsDataOrder.Nama].Value.ToString();
            using (CymeNo.FrmHelper.FrmUbahDiskon frm = new CymeNo.FrmHelper.FrmUbahDiskon()
            {
                DiskonPersen = diskonPersen,
                DiskonRp = diskonRp,
                HargaJual = hargaJual,
                TotalHarga = TotalHarga,
                NamaBarang = namaBarang

            })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only DiskonRp from the dialog feeds the totals below; DiskonPersen is stored
                    // in its cell but not used in these sums.
                    diskonPersen = frm.DiskonPersen;
                    diskonRp = frm.DiskonRp;
                    double Qty;
                    // Quantity is read only after confirmation; text that does not parse gives 0,
                    // which makes both totals 0.
                    double.TryParse(selected.Cells[NumberCellsDataOrder.QTY].Value.ToString(), out Qty);

                    selected.Cells[NumberCellsDataOrder.DiskonPersen].Value = diskonPersen;
                    selected.Cells[NumberCellsDataOrder.DiskonItem].Value = diskonRp;
                    // The unit price is written back unchanged.
                    selected.Cells[NumberCellsDataOrder.HargaJual].Value = hargaJual;

                    // The discount is per unit and scaled by quantity: price 25000, discount 5000
                    // and quantity 3 give a total of 3 × 20000 = 60000 and a discount total of
                    // 15000.
                    var total = Qty * (hargaJual - diskonRp);

                    var diskonTotal = Qty * diskonRp;

                    selected.Cells[NumberCellsDataOrder.Total].Value = total;
                    selected.Cells[NumberCellsDataOrder.DiskonTotal].Value = diskonTotal;

                }
            }

        }
    }
}
