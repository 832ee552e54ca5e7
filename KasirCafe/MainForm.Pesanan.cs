/*
 * Handles the order side of the cashier form: filling the order grid from barcode scans,
 * recalculating line totals, discounts and inclusive tax when a quantity or item-discount cell is
 * edited, and reacting to edits of the footer tax percentage. It also clears the form, and saves a
 * pending order and prints its kitchen and order slips. Scanned codes go through PenjualanDao into
 * grid rows, and grid rows plus footer text boxes become an OPenjualanDB that OrderPenjualanDao
 * saves. The methods share form state such as _NomorOrder, _IDJenisPelanggan, _KodePelanggan,
 * _idMeja, _NoTambahMenu and TambahPesananBaru, which Kosong resets after a save or a discarded
 * transaction. Cells are read by NumberCellsDataOrder indices, so the grid's column order must
 * match them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using DezLib.Controls;

using KasirCafe.Helper;
using KasirCafe.Helper.Model;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.PengaturanHelper;
using KasirCafe.FormHelper;
using KasirCafe.Laporan;
using KasirCafe.Laporan.PrintDirect;

using KasirCafe.Helper.CustomComponent;

using Newtonsoft.Json;
using System.Data;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;

namespace KasirCafe
{
    public partial class MainForm
    {
        /// <summary>
        /// Only the QTY and Catatan columns are made editable here; Nama and Total are locked so
        /// typed text cannot overwrite the computed values that CellEndEdit writes.
        /// </summary>
        void InitGridList()
        {
            //alignment
            dgvData.Columns[NumberCellsDataOrder.Nama].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].ReadOnly = true;

            dgvData.Columns[NumberCellsDataOrder.QTY].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].ReadOnly = false;


            dgvData.Columns[NumberCellsDataOrder.Total].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].ReadOnly = true;

            dgvData.Columns[NumberCellsDataOrder.Catatan].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].ReadOnly = false;

            dgvData.Columns[NumberCellsDataOrder.HargaJual].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.HargaJual].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        }

        #region MetodeBayar
        /// <summary>
        /// Forwards to btnCariMeja_Click with this button as sender, so choosing a place runs the
        /// same code as the table search button.
        /// </summary>
        private void btnDataTempat_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnCariMeja_Click(this.btnDataTempat, new EventArgs());
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnSimpanPesanan_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid means no menu item has been picked, so the user is warned.
                if (dgvData.Rows.Count == 0)
                {
                    MsgHelper.MsgError("Belum ada menu yang di pilih!");
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Recalculates one row when editing ends in either the QTY column or the DiskonItem
        /// column; rows whose Kode cell is null are skipped, and any parse failure or bad cast is
        /// caught and shown as a message.
        /// </summary>
        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == NumberCellsDataOrder.QTY)
                {
                    if (dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.Kode].Value != null)
                    {
                        DataGridViewRow dgvRow = dgvData.Rows[e.RowIndex];

                        // The customer-type ID is kept as a string on the form and parsed on each
                        // edit, then passed to the item lookup together with the code and the new
                        // quantity.
                        int jenisPelangganID = int.Parse(_IDJenisPelanggan);
                        string kodeBarang = dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.Kode].Value.ToString();
                        double Qty = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.QTY].Value.ToString());
                        double HargaJual = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.HargaJual].Value.ToString());
                        double DiskonItem, DiskonPersen;
                        // TryParse leaves the discount at 0 when the cell text does not parse,
                        // instead of aborting the recalculation.
                        double.TryParse(dgvRow.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out DiskonItem);
                        double.TryParse(dgvRow.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out DiskonPersen);

                        // When the lookup returns an item, its HargaJual replaces the price stored
                        // in the row; when it returns null, the row's own price is kept.
                        BarangCafe brg = BarangHelper.GetBarangCafe(kodeBarang, jenisPelangganID, Qty);
                        if (brg != null)
                        { HargaJual = brg.HargaJual; }

                        // The per-item discount is always rederived from DiskonPersen here and
                        // rounded to whole units, so a typed amount is replaced. Example:
                        // HargaJual 25000, DiskonPersen 10 gives DiskonItem 2500; Qty 3 then gives
                        // TotalHarga 3 × 22500 = 67500 and TotalDiskon 7500.
                        DiskonItem = Math.Round(HargaJual * DiskonPersen / 100);
                        double TotalHarga = Qty * (HargaJual - DiskonItem);
                        double TotalDiskon = Qty * DiskonItem;

                        // Values are written back as plain numbers, so later parses of these cells
                        // read them directly.
                        dgvRow.Cells[NumberCellsDataOrder.QTY].Value = Qty;
                        dgvRow.Cells[NumberCellsDataOrder.HargaJual].Value = HargaJual;
                        dgvRow.Cells[NumberCellsDataOrder.Total].Value = TotalHarga;
                        dgvRow.Cells[NumberCellsDataOrder.DiskonTotal].Value = TotalDiskon;
                        dgvRow.Cells[NumberCellsDataOrder.DiskonItem].Value = DiskonItem;
                        dgvRow.Cells[NumberCellsDataOrder.DiskonPersen].Value = DiskonPersen;

                        // With inclusive tax, the row tax is taken on the gross Qty × HargaJual
                        // before discount, and only for rows whose StatusPajak is true. Example:
                        // Qty 2, HargaJual 15000, PajakPersen 10 gives 3000. For every other tax
                        // type, PajakRP is zeroed.
                        if (JenisPajak == EnumJenisPajak.PajakInklusif)
                        {
                            double subtotal = Qty * HargaJual;
                            // The cast needs StatusPajak to hold a bool; a null or other value
                            // throws and lands in the catch.
                            if ((bool)dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.StatusPajak].Value)
                            {
                                double pajakpersen = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakPersen].Value.ToString());
                                double pajakrp = Math.Round(((subtotal * pajakpersen) / 100), 0);
                                dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakRP].Value = pajakrp;

                                // The footer tax box shows the rounded sum over all taxed rows,
                                // not just this row, so it stays in step with the grid.
                                txtPajakRp.Text = Math.Round(this.HitungPajakInklusif(), 0).ToString();
                            }
                        }
                        else
                            dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                    }
                }

                // When the discount amount itself is edited, the typed amount is used as is and
                // DiskonPersen is left unchanged, unlike the quantity branch, which rederives it.
                if (e.ColumnIndex == NumberCellsDataOrder.DiskonItem)
                {
                    if (dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.Kode].Value != null)
                    {
                        double QTY = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.QTY].Value.ToString());
                        double Harga = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.HargaJual].Value.ToString());
                        double DiskonItem;
                        double.TryParse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out DiskonItem);
                        // Total is written here as separator-formatted text from Qty * (HargaJual - DiskonItem).
                        dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.Total].Value = NumberHelper.Separator(QTY * (Harga - DiskonItem));
                        // Example: QTY 2, Harga 15000, DiskonItem 1000 gives a Total of 28000 as
                        // formatted text and a DiskonTotal of 2000.
                        dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.DiskonTotal].Value = QTY * DiskonItem;

                        // Same tax rule as the quantity branch: the gross QTY × Harga is taxed, so
                        // the item discount does not lower the inclusive tax.
                        if (JenisPajak == EnumJenisPajak.PajakInklusif)
                        {
                            double subtotal = QTY * Harga;
                            if ((bool)dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.StatusPajak].Value)
                            {
                                double pajakpersen = double.Parse(dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakPersen].Value.ToString());
                                double pajakrp = Math.Round(((subtotal * pajakpersen) / 100), 0);
                                dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakRP].Value = pajakrp;

                                txtPajakRp.Text = Math.Round(this.HitungPajakInklusif(), 0).ToString();
                            }
                        }
                        else
                            dgvData.Rows[e.RowIndex].Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Sums PajakRP over the rows that have a Kode and whose StatusPajak is true, and returns 0
        /// when the tax type is not inclusive. Example: taxed rows holding 3000 and 1500 give 4500.
        /// </summary>
        public double HitungPajakInklusif()
        {
            double totalPajakInklusif = 0;
            if (JenisPajak == EnumJenisPajak.PajakInklusif)
            {
                foreach (DataGridViewRow dgvRow in dgvData.Rows)
                {
                    // Rows without a Kode, such as an empty placeholder row, are skipped so their
                    // empty cells are never parsed.
                    if (dgvRow.Cells[NumberCellsDataOrder.Kode].Value != null)
                    {
                        if ((bool)dgvRow.Cells[NumberCellsDataOrder.StatusPajak].Value)
                        {
                            double pajakrp = double.Parse(dgvRow.Cells[NumberCellsDataOrder.PajakRP].Value.ToString());
                            totalPajakInklusif = totalPajakInklusif + pajakrp;
                        }

                    }
                }
            }

            return totalPajakInklusif;
        }

        /// <summary>
        /// Recalculates the footer tax and totals from the typed percentage, and any exception is
        /// swallowed, so text that fails to parse leaves the other fields as they were without a
        /// message.
        /// </summary>
        private void txtPajakPersen_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only while the box has focus, so text set from code while focus is
                // elsewhere, as Kosong does, triggers no recalculation.
                if (txtPajakPersen.ContainsFocus)
                {
                    // Setting the text to 0 raises TextChanged again with focus still in the box,
                    // so the calculation then runs on 0.
                    if (txtPajakPersen.Text == string.Empty) txtPajakPersen.Text = "0";
                    double check = Convert.ToDouble(txtPajakPersen.Text);
                    // A percentage above 100 is rejected and reset to 0, which again re-enters
                    // this handler.
                    if (check > 100)
                    {
                        MsgHelper.MsgWarning("Diskon tidak boleh lebih dari 100% !!!");
                        txtPajakPersen.Text = "0";
                    }
                    else
                    {
                        // Tax is charged on the subtotal after the footer discount. Example:
                        // subtotal 100000, discount 10000, 10% gives tax 9000 and a total of
                        // 99000.
                        double subTotal = double.Parse(txtSubTotal.Text);
                        double potonganRp = double.Parse(txtPotonganRp.Text);
                        double total = subTotal - potonganRp;

                        double Ptotal = double.Parse(txtPajakPersen.Text);
                        var totalPajakRp = (total * Ptotal) / 100;
                        txtPajakRp.Text = Math.Round(totalPajakRp, 0).ToString();

                        // The total adds the rounded tax parsed back from txtPajakRp, so the total
                        // and the tax box agree on the same rounded figure.
                        this.txtTotal.Text = NumberHelper.Separator(total + double.Parse(this.txtPajakRp.Text));
                        this.lblTotal.Text = NumberHelper.Separator(total + double.Parse(this.txtPajakRp.Text));
                    }
                    // HitungService runs after both the accept and the reject path, so the service
                    // charge follows the new tax state.
                    this.HitungService();
                }
            }
            catch (Exception) { }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The transaction is cleared only after the user confirms.
                if (MsgHelper.MsgKonfirmasi("Apakah anda yakin ingin menghapus transaksin ini?"))
                    this.Kosong();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Resets the form to an empty transaction: default customer, no table, no order number,
        /// empty grid and zeroed footer; any exception is shown as a message.
        /// </summary>
        public void Kosong()
        {
            try
            {
                this._KodePelanggan = MainProgram.DefaultKodePelanggan;
                this._IDJenisPelanggan = MainProgram.DefaultIDPelanggan;
                // An empty _NomorOrder routes the next btnTunda click to SimpanOrder as a new
                // order.
                this._idMeja = string.Empty;
                this._NomorOrder = string.Empty;
                this.txtAtasNama.Text = "UMUM";
                this.txtMeja.Text = "Pilih Meja";
                this.dgvData.Rows.Clear();

                this.txtSubTotal.Text = "0";
                this.txtPotonganPersen.Text = "0";
                this.txtPotonganRp.Text = "0";
                // Exclusive tax pre-fills the configured percentage in the footer; otherwise the
                // footer starts at 0, because inclusive tax is built from the grid rows.
                this.txtPajakPersen.Text = JenisPajak == EnumJenisPajak.PajakEkslusif ? NilaiPajakPersen.ToString() : "0";
                this.txtServicePersen.Text = this.DefaultService.ToString();
                this.txtServiceRp.Text = "0";
                this.txtPajakRp.Text = "0";
                this.txtTotal.Text = "0";
                this.lblTotal.Text = "0";
                // Must run after txtAtasNama is set, since the note is built from that name.
                this.txtKeterangan.Text = KetTransaksiHelper.Penjualan(txtAtasNama.Text);

                // The PenjualanGantiPotongan setting decides whether the cashier may change the
                // footer discount; when locked, the boxes also get the system control background.
                if (PenjualanGantiPotongan == EnumStatusYaTidak.Ya)
                {
                    txtPotonganPersen.Enabled = true;
                    txtPotonganRp.Enabled = true;
                }
                else
                {
                    txtPotonganPersen.BackColor = SystemColors.Control;
                    txtPotonganRp.BackColor = SystemColors.Control;
                    txtPotonganPersen.Enabled = false;
                    txtPotonganRp.Enabled = false;
                }

                // Same rule for the tax boxes, driven by PenjualanGantiPajak.
                if (PenjualanGantiPajak == EnumStatusYaTidak.Ya)
                {
                    txtPajakPersen.Enabled = true;
                    txtPajakRp.Enabled = true;
                }
                else
                {
                    txtPajakPersen.BackColor = SystemColors.Control;
                    txtPajakRp.BackColor = SystemColors.Control;
                    txtPajakPersen.Enabled = false;
                    txtPajakRp.Enabled = false;
                }

                // Restarts the add-menu counter at 1 and turns TambahPesananBaru off, so the next
                // save is not treated as an addition to an existing order.
                this._NoTambahMenu = 1;
                TambahPesananBaru = EnumStatusYaTidak.Tidak;
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnPengaturan_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings form opens modally, so the main form waits until it closes.
                frmPengaturan frm = new frmPengaturan();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnTransaksiKas_Click(object sender, EventArgs e)
        {
            try
            {
                // When the menu is locked, the cash transaction form opens only if the password
                // dialog returns OK; the using block disposes the password dialog afterwards.
                if (KunciMenuDenganPassword == EnumStatusYaTidak.Ya)
                {
                    using (frmPassword frm = new frmPassword("SILAHKAN LOGIN UNTUK AKSES MENU", "MenuMutasiKas", true, this))
                    {
                        DialogResult rs = frm.ShowDialog();
                        if (rs == DialogResult.OK)
                        {
                            KasirCafe.DataMaster.frmDataTransaksiKas frmT = new DataMaster.frmDataTransaksiKas();
                            frmT.ShowDialog();
                        }
                    }
                }
                else
                {
                    KasirCafe.DataMaster.frmDataTransaksiKas frmT = new DataMaster.frmDataTransaksiKas();
                    frmT.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void mnHapusRows_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes each selected row, then rebuilds txtSubTotal from the remaining rows.
                foreach (DataGridViewRow row in dgvData.SelectedRows)
                {
                    this.dgvData.Rows.RemoveAt(row.Index);
                }
                double sub = this.dgvData.Rows.Cast<DataGridViewRow>().Sum(t => Convert.ToDouble(t.Cells[2].Value == null ? "0" : t.Cells[2].Value.ToString()));
                this.txtSubTotal.Text = NumberHelper.Separator(sub);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void mnUbahJumlah_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the row of the first selected cell, moves the current cell to its QTY
                // column and starts editing with the text selected; leaving the edit then fires
                // CellEndEdit, which recalculates the row.
                int rowIndex = dgvData.SelectedCells[0].RowIndex;
                DataGridViewRow dgvRow = dgvData.Rows[rowIndex];
                dgvData.CurrentCell = dgvRow.Cells[NumberCellsDataOrder.QTY];
                dgvData.BeginEdit(true);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void txtScanBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Acts only on Enter, so each scan or typed code is processed once as a whole.
                if (KeyPressHelper.IsEnter(e))
                {
                    int rowIndex = -1;
                    string barcode = txtScanBarcode.Text;
                    // The unit ID found for the barcode and the customer type are passed to the
                    // lookup together with the code.
                    string satuan = BarangHelper.GetIDSatuan(barcode).ToString();
                    List<PenjualanDT> _list = PenjualanDao.GetKodeOrBarcode(barcode, satuan, _IDJenisPelanggan.ToString());

                    if (_list.Count != 0)
                    {
                        // Only the first match is used when the lookup returns several records.
                        PenjualanDT _dt = _list[0];
                        if (dgvData.RowCount >= 1)
                        {
                            foreach (DataGridViewRow dgvRow in dgvData.Rows)
                            {
                                if (dgvRow.Cells[NumberCellsDataOrder.Kode].Value != null)
                                {
                                    // A code already in the grid raises that row's quantity rather
                                    // than adding a duplicate row; the loop stops at the first
                                    // matching row.
                                    if (dgvRow.Cells[NumberCellsDataOrder.Kode].Value.ToString().Equals(_dt.Kode))
                                    {
                                        // The quantity is read from cell index 1, incremented, and
                                        // the Total is rebuilt from the new quantity × the
                                        // looked-up price, without the row discount. Example: 2
                                        // becomes 3, and at 12000 the Total becomes the formatted
                                        // 36000.
                                        dgvRow.Cells[NumberCellsDataOrder.QTY].Value = double.Parse(dgvRow.Cells[1].Value.ToString()) + 1;
                                        dgvRow.Cells[NumberCellsDataOrder.Total].Value = NumberHelper.Separator(double.Parse(dgvRow.Cells[NumberCellsDataOrder.QTY].Value.ToString()) * double.Parse(_dt.HargaJual));
                                        rowIndex = dgvRow.Index;
                                        break;
                                    }
                                }
                            }
                        }

                        // No matching row was found, so a new one is added with quantity 1, zero
                        // discounts and tax, StatusPajak false and the current _NoTambahMenu,
                        // which tags the item with the current add-menu round.
                        if (rowIndex == -1)
                        {
                            DataGridViewRow rows = new DataGridViewRow();
                            rows.CreateCells(dgvData);
                            rows.Cells[NumberCellsDataOrder.Nama].Value = _dt.NamaBarang;
                            rows.Cells[NumberCellsDataOrder.QTY].Value = 1;
                            rows.Cells[NumberCellsDataOrder.Total].Value = NumberHelper.Separator(double.Parse(_dt.HargaJual));
                            rows.Cells[NumberCellsDataOrder.Catatan].Value = string.Empty;
                            rows.Cells[NumberCellsDataOrder.HargaJual].Value = double.Parse(_dt.HargaJual);
                            rows.Cells[NumberCellsDataOrder.DiskonTotal].Value = 0;
                            rows.Cells[NumberCellsDataOrder.DiskonItem].Value = 0;
                            rows.Cells[NumberCellsDataOrder.DiskonPersen].Value = 0;
                            rows.Cells[NumberCellsDataOrder.PajakRP].Value = 0;
                            rows.Cells[NumberCellsDataOrder.PajakPersen].Value = 0;
                            rows.Cells[NumberCellsDataOrder.StatusPajak].Value = false;
                            rows.Cells[NumberCellsDataOrder.Kode].Value = _dt.Kode;
                            rows.Cells[NumberCellsDataOrder.IDSatuan].Value = _dt.IDSatuan;
                            rows.Cells[NumberCellsDataOrder.KodePegawai].Value = string.Empty;
                            rows.Cells[NumberCellsDataOrder.NoTambahMenu].Value = _NoTambahMenu;

                            dgvData.Rows.Add(rows);
                        }

                        // Column formatting is applied again after the change, and the box is
                        // emptied for the next scan; when nothing is found, the text stays so the
                        // user can correct it.
                        InitGridList(dgvData);
                        txtScanBarcode.Text = string.Empty;

                    }

                    else
                    {
                        MsgHelper.MsgWarning("Data tidak ditemukan");
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Takes the grid as a parameter that hides the field of the same name, and applies the
        /// same alignment and read-only rules as the parameterless version, except for the
        /// HargaJual column.
        /// </summary>
        void InitGridList(PoisonDataGridView dgvData)
        {
            //alignment
            dgvData.Columns[NumberCellsDataOrder.Nama].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Nama].ReadOnly = true;

            dgvData.Columns[NumberCellsDataOrder.QTY].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[NumberCellsDataOrder.QTY].ReadOnly = false;

            dgvData.Columns[NumberCellsDataOrder.Total].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[NumberCellsDataOrder.Total].ReadOnly = true;

            dgvData.Columns[NumberCellsDataOrder.Catatan].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[NumberCellsDataOrder.Catatan].ReadOnly = false;
        }

        private void btnTunda_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {   
                    // The placeholder text is removed before the check, so a table box that still
                    // shows only the placeholder counts as empty; the check is skipped when
                    // IzinkanTransaksiTanpaMeja is true.
                    if (txtMeja.Text.Replace("Pilih Meja", string.Empty) == string.Empty && !IzinkanTransaksiTanpaMeja)
                    {
                        MsgHelper.MsgRequire("Meja");
                        return;
                    }

                    // No order number means a new order. An existing number with TambahPesananBaru
                    // set to Ya also goes through SimpanOrder, which then carries that number and
                    // the current _NoTambahMenu. Every other case updates the existing order
                    // through SimpanUbahOrder.
                    if (_NomorOrder == string.Empty)
                        SimpanOrder();
                    else if (_NomorOrder != string.Empty && TambahPesananBaru == EnumStatusYaTidak.Ya)
                        SimpanOrder();
                    else
                        SimpanUbahOrder();
                }
                catch (Exception ex)
                {
                    MsgHelper.MsgError(ex.Message);
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        void SimpanOrder()
        {
            try
            {
                // DAFTAR ORDER CAFE
                if (dgvData.Rows.Count != 0)
                {
                    // Two settings decide whether to ask before saving and before printing; when a
                    // setting is not Ya, that step goes ahead without a prompt.
                    EnumStatusYaTidak statusSimpanCafe = PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.PenjualanPesanSimpan));
                    EnumStatusYaTidak statusCetakNota = PengaturanUmumHelper.GetSelectYaTidak(PengaturanUmumHelper.GetValue(KodeSettings.PenjualanPesanCetakNota));
                    bool boleh = true;
                    if (statusSimpanCafe == EnumStatusYaTidak.Ya)
                    {
                        boleh = MsgHelper.MsgKonfirmasi("Anda yakin menyimpan data ini?");
                    }
                    if (boleh)
                    {
                        // The discount percentage is derived from the rupiah discount and rounded
                        // to two decimals. Example: 5000 off a subtotal of 60000 gives 8.33.
                        double diskonpersen = Math.Round(((double.Parse(txtPotonganRp.Text) / double.Parse(txtSubTotal.Text)) * 100), 2);
                        // Every footer box is parsed directly, so each must hold numeric text. The
                        // full total is recorded as Kredit with Tunai at 0, and the grid rows and
                        // the chosen table are turned into item lists by ItemJual and ItemMeja.
                        OPenjualanDB m = new OPenjualanDB
                        {
                            Nomor = _NomorOrder,
                            KodeCabang = MainProgram.DefaultKodeCabang,
                            KodeGudang = MainProgram.DefaultKodeGudang,
                            KodeKas = DBNull.Value.ToString(),
                            KodePelanggan = _KodePelanggan,
                            KodeSales = string.Empty,
                            KodeUser = MainProgram.KodeUser,
                            IDShift = "0",
                            NoBukti = "OTOMATIS",
                            Tanggal = DateTime.Now,
                            TglKirim = DateTime.Now,
                            SubTotal = double.Parse(txtSubTotal.Text),
                            PotonganRp = double.Parse(txtPotonganRp.Text),
                            PotonganPersen = diskonpersen,
                            PPnRp = double.Parse(txtPajakRp.Text),
                            PPnPersen = double.Parse(txtPajakPersen.Text),
                            ServiceRp = double.Parse(txtServiceRp.Text),
                            ServicePersen = double.Parse(txtServicePersen.Text),
                            BiayaLain = 0,
                            TotalHarga = double.Parse(txtTotal.Text),
                            Tunai = 0,
                            Kredit = double.Parse(txtTotal.Text),
                            StatusBiaya = "1",
                            StatusPPn = StatusPPn,
                            StatusHitungPPn = 0,
                            StatusOrder = "1",
                            StatusTambahOrder = _NoTambahMenu,
                            Keterangan = txtKeterangan.Text,
                            AtasNama = txtAtasNama.Text,
                            StatusKategoriOrder = _StatusJenisOrder,
                            StatusJenisBayar = 1,
                            KetMeja = txtMeja.Text.Replace("Pilih Meja", string.Empty),
                            ItemJual = this.ItemJual(dgvData, false, false),
                            ItemMeja = this.ItemMeja(_idMeja),
                        };

                        // The number returned by the save is used to identify the order on the
                        // printed slips.
                        string nopenj = OrderPenjualanDao.SimpanOrderPenjualan(m, statusSimpanCafe);                        

                        bool isWantToPrintNowOrderKaryawan = true;

                        if (statusCetakNota == EnumStatusYaTidak.Ya)
                        {
                            isWantToPrintNowOrderKaryawan = MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?");
                        }

                        if (isWantToPrintNowOrderKaryawan)
                        {
                            #region CETAK NOTA PENJUALAN ORDER
                            // Prints one kitchen slip for each printer-group row, taking the group
                            // from the row's third column and resolving its printer ID through
                            // BarangDao.
                            DataTable listGroupPrinter = BarangDao.GetListGrupPrinter();
                            decimal jmlKarakter = CymeNo.Settings.Penjualan.JmlKarakter;
                            KasirCafe.Laporan.PrintDirect.PrintDirectEnums.EnumPrintTipeNota tipeNota = NotaHelper.GetDefaultTipeNota(CymeNo.Settings.Penjualan.TipeNota);

                            foreach (DataRow row in listGroupPrinter.Rows)
                            {
                                int groupPrinter = row.Field<int>(2);

                                PrintOptionHelper.PrintMiniPOSOrderDapur(
                                    nopenj,
                                    _NoTambahMenu,
                                    groupPrinter,
                                    KasirCafe.Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan,
                                    (int)jmlKarakter,
                                    BarangDao.GetIDGroupPrinter(groupPrinter),
                                    tipeNota
                                );
                            }

                            // Then prints the full order slip NotaOrderJmlCetakNota times on the
                            // configured printer; a setting of 0 prints no full slip.
                            for (int i = 0; i < KasirCafe.Properties.Settings.Default.NotaOrderJmlCetakNota; i++)
                            {
                                PrintOptionHelper.PrintMiniPOSOrderDapurAll(
                                   nopenj,
                                   _NoTambahMenu,
                                   0,
                                   KasirCafe.Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan,
                                   (int)jmlKarakter,
                                   CymeNo.Settings.Penjualan.PrinterNameCetakNota,
                                   tipeNota
                                );
                            }
                            #endregion
                        }

                        // The form is cleared only after the save and the printing complete; when
                        // the save confirmation is declined, the entered order stays in place.
                        // When an exception occurs, the catch shows it and Kosong is not reached.
                        this.Kosong();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
