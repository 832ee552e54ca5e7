/*
 * Handles grid setup, the period picker, deleting, reprinting, kitchen printing, paying and
 * toggling completion for a form whose DiTempat, Reservasi and Delivery order grids sit beside a
 * sales grid and an unpaid-orders grid. The three order grids share handlers: each shared handler
 * picks its grid by comparing the sender's Name with particular buttons, and context-menu items
 * forward to those handlers with the matching button as sender. Row actions read the Nomor cell of
 * the row holding SelectedCells[0], run checks through the Dao classes and, after a change, call a
 * show-data handler to reload that grid. Completion toggling depends on a context menu's Opening
 * handler having first written the menu item's text from the stored status. Handlers with a try
 * block report caught exceptions through MsgHelper.MsgError, except the inner blocks of the
 * Opening handlers, which swallow them.
 */
using System;
using System.Windows.Forms;
using static KasirCafe.Helper.StatusHelper;
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;

namespace KasirCafe.Transaksi
{
    public partial class frmDataOrder : Form
    {
        /// <summary>
        /// Applies alignment and display formats to the grid passed in. Whatever grid is passed, it
        /// also rewrites the captions of the three order tabs, putting the value GetTotalOrder
        /// returns for each status in parentheses. Columns are addressed through
        /// NumberCellDataPenjualan, so the grid must contain every one of those columns or the
        /// access fails, and with no try block here that exception reaches the caller.
        /// </summary>
        private void InitGridList(PoisonDataGridView Data)
        {
            // Example: if GetTotalOrder returns 5 for the DiTempat status, the tab reads "DI
            // TEMPAT (5)". The counts are fetched once per call, so the captions only change when
            // this method runs again.
            tabDiTempat.Text = "DI TEMPAT (" + KasirCafe.Helper.Dao.OrderPenjualanDao.GetTotalOrder((int)StatusOrderPenjualanHelper.StatusOrderPenjualan.DiTempat) + ")";
            tabReservasi.Text = "RESERVASI (" + KasirCafe.Helper.Dao.OrderPenjualanDao.GetTotalOrder((int)StatusOrderPenjualanHelper.StatusOrderPenjualan.Reservasi) + ")";
            tabDelivery.Text = "DELIVERY (" + KasirCafe.Helper.Dao.OrderPenjualanDao.GetTotalOrder((int)StatusOrderPenjualanHelper.StatusOrderPenjualan.Delivery) + ")";

            ////GRID ORDER////
            //center
            Data.Columns[NumberCellDataPenjualan.Tanggal].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Data.Columns[NumberCellDataPenjualan.Tanggal].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // This format changes only what is displayed. The delete handlers read the cell's
            // Value rather than its formatted text, so changing this format does not change what
            // they parse.
            Data.Columns[NumberCellDataPenjualan.Tanggal].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";

            Data.Columns[NumberCellDataPenjualan.NoPesanan].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Data.Columns[NumberCellDataPenjualan.NoPesanan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //left
            Data.Columns[NumberCellDataPenjualan.AtasNama].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Data.Columns[NumberCellDataPenjualan.AtasNama].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Data.Columns[NumberCellDataPenjualan.KategoriOrder].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Data.Columns[NumberCellDataPenjualan.KategoriOrder].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Data.Columns[NumberCellDataPenjualan.JenisBayar].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Data.Columns[NumberCellDataPenjualan.JenisBayar].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            //right
            Data.Columns[NumberCellDataPenjualan.Total].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Data.Columns[NumberCellDataPenjualan.Total].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // "#,0.###" groups thousands and keeps at most three decimals, rounding and dropping
            // trailing zeros. With comma grouping, 15000 shows as 15,000, 2.5 as 2.5 and 1.23456
            // as 1.235. The actual separators follow the current culture.
            Data.Columns[NumberCellDataPenjualan.Total].DefaultCellStyle.Format = "#,0.###";
            Data.Columns[NumberCellDataPenjualan.Bayar].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Data.Columns[NumberCellDataPenjualan.Bayar].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Data.Columns[NumberCellDataPenjualan.Bayar].DefaultCellStyle.Format = "#,0.###";

            Data.Columns[NumberCellDataPenjualan.StatusSelesai].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Data.Columns[NumberCellDataPenjualan.StatusSelesai].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Data.Columns[NumberCellDataPenjualan.Keterangan].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Data.Columns[NumberCellDataPenjualan.Keterangan].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            //left
            Data.Columns[NumberCellDataPenjualan.Nomor].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Nomor is the column that every row action below reads to identify the selected order
            // or sale.
            Data.Columns[NumberCellDataPenjualan.Nomor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        }

        /// <summary>
        /// Reacts only when the sender is cboPeriodePenjualan. The sender is cast to
        /// DungeonComboBox, so wiring this handler to another kind of control throws inside the try
        /// and the error is reported. Any text other than the three cases leaves the picker
        /// unchanged.
        /// </summary>
        private void cboPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (((DungeonComboBox)sender).Name == cboPeriodePenjualan.Name)
                {
                    switch (cboPeriodePenjualan.Text)
                    {
                        case "HARIAN":
                            dtpTanggalPenjualan.Format = DateTimePickerFormat.Custom;
                            dtpTanggalPenjualan.CustomFormat = "dd/MM/yyyy";
                            // HARIAN shows the full day and keeps the drop-down calendar.
                            dtpTanggalPenjualan.ShowUpDown = false;
                            break;
                        case "BULANAN":
                            dtpTanggalPenjualan.Format = DateTimePickerFormat.Custom;
                            dtpTanggalPenjualan.CustomFormat = "MMM yyyy";
                            // BULANAN and TAHUNAN switch the picker to a spin control, so the user
                            // steps the month or year fields instead of picking a day. The day
                            // part still exists in the picker's Value and keeps whatever value it
                            // had.
                            dtpTanggalPenjualan.ShowUpDown = true;
                            break;
                        case "TAHUNAN":
                            dtpTanggalPenjualan.Format = DateTimePickerFormat.Custom;
                            dtpTanggalPenjualan.CustomFormat = "yyyy";
                            dtpTanggalPenjualan.ShowUpDown = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Maps the payment combo text to a JenisPembayaran value before loading. DiTempat is the
        /// only tab whose payment filter comes from a combo; Reservasi and Delivery always pass
        /// Semua.
        /// </summary>
        private void btnTampilkanDataDiTempat_Click(object sender, EventArgs e)
        {
            Helper.JenisPembayaran JenisBayar = Helper.Extensions.EnumExtensions.GetJenisPembayaran(cboJenisPembayaranDiTempat.Text);
            LoadData(txtCariDiTempat.Text, (int)StatusOrderPenjualanHelper.StatusOrderPenjualan.DiTempat,
                   cboOperatorDiTempat.Text, cboStatusOrderDiTempat.Text, dgvDataDiTempat,JenisBayar);
        }

        /// <summary>
        /// Reloads the sales grid. The sales delete handler calls this after a successful delete.
        /// </summary>
        private void btnTampilkanDataPenjualan_Click(object sender, EventArgs e)
        {
            LoadDataPenjualan(dgvDataPenjualan);
        }

        /// <summary>
        /// Shared delete handler for the three order grids. The grid is chosen by the sender's
        /// Name, and any sender that is neither the DiTempat nor the Reservasi delete button is
        /// treated as Delivery. Menu items reach this handler by passing the matching button as
        /// sender, because casting a ToolStripMenuItem to DungeonButtonLeft would throw.
        /// </summary>
        private void btnHapusDiTempat_Click(object sender, EventArgs e)
        {
            try
            {
                PoisonDataGridView dataGrid;

                if (((DungeonButtonLeft)sender).Name == btnHapusDiTempat.Name) dataGrid = dgvDataDiTempat;
                else if (((DungeonButtonLeft)sender).Name == btnHapusReservasi.Name) dataGrid = dgvDataReservasi;
                else dataGrid = dgvDataDelivery;
                       
                // Uses the row of the first selected cell. With no selection, SelectedCells[0]
                // throws, the catch shows the message, and nothing is deleted.
                int row = dataGrid.SelectedCells[0].RowIndex;
                DataGridViewRow dr = dataGrid.Rows[row];
                string Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();           
                 // The Tanggal cell's Value is converted to text and parsed again with the current
                 // culture. A null cell, or text that does not parse, throws before any check
                 // runs.
                 DateTime Tanggal = DateTime.Parse(dr.Cells[NumberCellDataPenjualan.Tanggal].Value.ToString());
                // The value returned here is passed, together with the transaction time, to
                // GetCekTutupTransaksi to find the closing date that applies.
                var TabelKasTransaksi = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.OrderPenjualan, Nomor);
                // Round-tripping through "yyyy/MM/dd HH:mm:ss" drops fractional seconds, so
                // 14:05:07.250 becomes 14:05:07 before it is compared with the closing date.
                DateTime DbTglTransaksi = DateTime.Parse(Tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                // GetCekTutupTransaksi returns text that is parsed into a DateTime. A failure in
                // this lookup or its parse ends the handler before any of the checks below run.
                DateTime DBTglCekTglTutupTransaksi = DateTime.Parse(KasDao.GetCekTutupTransaksi(TabelKasTransaksi, DbTglTransaksi));

                // An order that CekOrderTransaksi reports as already tied to a Penjualan
                // transaction cannot be deleted. Because this check runs first, its message takes
                // precedence over the closing messages.
                if (TransaksiDao.CekOrderTransaksi(Nomor, "Penjualan"))
                    {
                        MsgHelper.MsgWarning("Maaf data tidak bisa di hapus karena sudah melakukan transaksi penjualan!!");
                        return;
                    }

                    // Deletion is blocked when the closing date is at or after the transaction
                    // time, unless the LainLainIzinKanTransaksiSaatTutupTransaksi setting is
                    // something other than Tidak. Example: a closing at 18:00:00 and an order at
                    // 14:05:07 on the same day give closing >= order, so with the setting at Tidak
                    // the delete stops here.
                    if (DBTglCekTglTutupTransaksi >= DbTglTransaksi && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi
                       == PengaturanHelper.EnumStatusYaTidak.Tidak)
                    {
                        MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Year and month closing are checked against DateTime.Now, not the row's date,
                    // so any order is blocked while the current year or month is closed.
                    // PeriodeAwal must parse as an integer, or int.Parse throws into the catch.
                    if (TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(DateTime.Now, int.Parse(SettingAppHelper.PeriodeAwal))))
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
                        return;
                    }

                    if (TransaksiDao.CekTutupBulan(DateTime.Now))
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
                        return;
                    }

                    // Deleting needs two steps: the yes/no prompt, then FrmKeteranganHapus, whose
                    // OK result supplies the deletion note. Cancelling either one leaves the data
                    // untouched.
                    if (MsgHelper.MsgKonfirmasi("Anda yakin ingin menghapus data ini?"))
                    {
                        using (CymeNo.FrmHelper.FrmKeteranganHapus obj = new CymeNo.FrmHelper.FrmKeteranganHapus(EnumTransaksi.OrderPenjualan,this))
                        {
                            if (obj.ShowDialog() == DialogResult.OK)
                            {
                                string ketHapus = obj.ReturnValue1;

                                // Only Nomor and KeteranganHapus are set on the model handed to
                                // HapusOrderPenjualan.
                                Helper.Model.OPenjualanDB OrderPenjualan = new Helper.Model.OPenjualanDB();
                                OrderPenjualan.Nomor = Nomor;
                                OrderPenjualan.KeteranganHapus = ketHapus;
                                OrderPenjualanDao.HapusOrderPenjualan(OrderPenjualan);

                                MsgHelper.MsgDelete();

                                // Reloads the grid that matches the button, so the deleted row is
                                // gone from the tab the user is looking at.
                                if (((DungeonButtonLeft)sender).Name == btnHapusDiTempat.Name) btnTampilkanDataDiTempat_Click(btnTampilkanDataDiTempat, new EventArgs());
                                else if (((DungeonButtonLeft)sender).Name == btnHapusReservasi.Name) btnTampilDataReservasi_Click(btnTampilDataReservasi, new EventArgs());
                                else if (((DungeonButtonLeft)sender).Name == btnHapusDelivery.Name) btnTampilDataDelivery_Click(btnTampilDataDelivery, new EventArgs());
                            }
                        }
                    }
               
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Shared reprint handler for the three order grids. It chooses the grid the same way as
        /// the delete handler, with Delivery as the fallback.
        /// </summary>
        private void btnRePrintDiTempat_Click(object sender, EventArgs e)
        {
            try
            {
                PoisonDataGridView dataGrid;
                if (((DungeonButtonLeft)sender).Name == btnRePrintDiTempat.Name) dataGrid = dgvDataDiTempat;
                else if (((DungeonButtonLeft)sender).Name == btnRePrintReservasi.Name) dataGrid = dgvDataReservasi;
                else dataGrid = dgvDataDelivery;

                int row = dataGrid.SelectedCells[0].RowIndex;
                DataGridViewRow dr = dataGrid.Rows[row];
                string Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                // The note type comes from the number. Every "PST-" is removed and the first two
                // remaining characters are compared with "PJ". Example: PST-PJ0012 becomes PJ0012,
                // starts with PJ, and prints as NotaPenjualan; a remainder starting with anything
                // else prints as NotaOrderPenjualan. A remainder shorter than two characters makes
                // Substring throw.
                if (Nomor.Replace("PST-", string.Empty).Substring(0, 2) == "PJ")
                    Laporan.PrintDirect.PrintOptionHelper.PrintPreviewMiniPOS(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaPenjualan,
                    Laporan.PrintDirect.NotaHelper.GetDefaultTipeNota(CymeNo.Settings.Penjualan.TipeNota), Nomor, 0);
                else
                    Laporan.PrintDirect.PrintOptionHelper.PrintPreviewMiniPOS(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan,
                    Laporan.PrintDirect.NotaHelper.GetDefaultTipeNota(CymeNo.Settings.Penjualan.TipeNota), Nomor, 0);
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Deletes a finished sale from the sales grid. The Enabled check makes the handler do
        /// nothing while the button is disabled, even when it is called directly. Checks run in
        /// this order: GetBayarPiutang, GetCekReturPenjualan, year closing, month closing,
        /// GetCekSatuanBarang, transaction closing, then confirmation. The first check that fails
        /// shows its message and returns.
        /// </summary>
        private void btnHapusPenjualan_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnHapusPenjualan.Enabled)
                {
                    // With no selection, or a null Nomor or Tanggal value, the exception is
                    // reported by the catch and nothing is deleted.
                    int row = dgvDataPenjualan.SelectedCells[0].RowIndex;
                    DataGridViewRow dr = dgvDataPenjualan.Rows[row];
                    string Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                    DateTime Tanggal = DateTime.Parse(dr.Cells[NumberCellDataPenjualan.Tanggal].Value.ToString());

                    if (TransaksiDao.GetBayarPiutang(Nomor))
                    {
                        MessageBox.Show("Penjualan tidak dapat dihapus karena pernah melakukan pelunasan piutang!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (TransaksiDao.GetCekReturPenjualan(Nomor))
                    {
                        MessageBox.Show("Penjualan tidak dapat dihapus karena pernah melakukan retur penjualan!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(DateTime.Now, int.Parse(SettingAppHelper.PeriodeAwal))))
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
                        return;
                    }
                    if (TransaksiDao.CekTutupBulan(DateTime.Now))
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
                        return;
                    }
                    //cek konversi satuan yang berubah
                    string kodeBarangSatuan = BarangDao.GetCekSatuanBarang(EnumTransaksi.DataPenjualan, Nomor);
                    // Any non-empty code from GetCekSatuanBarang blocks the delete and is shown in
                    // the error; only an empty string lets the delete continue.
                    if (kodeBarangSatuan != string.Empty)
                    {
                        MsgHelper.MsgError("Kode barang " + kodeBarangSatuan + " tidak dapat di hapus dari retur karena pernah di ubah satuannya!");
                        return;
                    }

                    // Applies the same closing rule as the order delete, with two differences: the
                    // lookup uses EnumTransaksi.DataPenjualan, and the check runs after the period
                    // and unit checks rather than before them.
                    var TabelKasTransaksi = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.DataPenjualan, Nomor);
                    DateTime DbTglTransaksi = DateTime.Parse(Tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                    DateTime DBTglCekTglTutupTransaksi = DateTime.Parse(KasDao.GetCekTutupTransaksi(TabelKasTransaksi, DbTglTransaksi));

                    if (DBTglCekTglTutupTransaksi >= DbTglTransaksi && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi
                        == PengaturanHelper.EnumStatusYaTidak.Tidak)
                    {
                        MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string PesanHapus="Anda yakin ingin menghapus data ini?";
                    // When the point setting is PoinTukarHadiah, the prompt warns that points may
                    // be affected. The delete itself is the same either way.
                    if (MainProgram.SPSettingPoin == PengaturanHelper.EnumSettingPoin.PoinTukarHadiah)
                        PesanHapus =  "Transaksi ini mungkin terkait dengan poin apakah anda yakin ingin menghapus?";
                    else
                        PesanHapus = "Anda yakin ingin menghapus data ini?";
                    PenjualanDao.GetCekBarangTidakAktif(Nomor);
                    if (MsgHelper.MsgKonfirmasi(PesanHapus))
                    {
                        // The linked order number is looked up by Nomor before HapusPenjualanToko
                        // runs, and it is used afterwards in SimpanOrderPenjualanStsBayar.
                        var NomorOrder = PenjualanDao.GetNomorOrder(Nomor);

                        Helper.Model.PenjualanDB penjualan = new Helper.Model.PenjualanDB();
                        penjualan.Nomor = Nomor;
                        // The KodeUser held by MainProgram is passed along with the sale being
                        // deleted.
                        penjualan.KodeUser = MainProgram.KodeUser;
                        PenjualanDao.HapusPenjualanToko(penjualan);

                        MsgHelper.MsgDelete();

                        // The grid is refreshed before the order status update. If
                        // SimpanOrderPenjualanStsBayar then throws, the sale is already deleted
                        // and the error appears over the refreshed grid.
                        btnTampilkanDataPenjualan_Click(btnTampilkanDataPenjualan, new EventArgs());

                        OrderPenjualanDao.SimpanOrderPenjualanStsBayar(NomorOrder);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Reservasi and Delivery pass their payment combo text as the fourth argument, where
        /// DiTempat passes its status combo, and always use Semua as the JenisPembayaran filter.
        /// </summary>
        private void btnTampilDataReservasi_Click(object sender, EventArgs e)
        {
            LoadData(txtCariReservasi.Text, (int)StatusOrderPenjualanHelper.StatusOrderPenjualan.Reservasi,
                  cboOperatorReservasi.Text, cboJenisBayarReservasi.Text, dgvDataReservasi,Helper.JenisPembayaran.Semua);
        }

        private void btnTampilDataDelivery_Click(object sender, EventArgs e)
        {
            LoadData(txtCariDelivery.Text, (int)StatusOrderPenjualanHelper.StatusOrderPenjualan.Delivery,
                  cboOperatorDelivery.Text, cboJenisBayarDelivery.Text, dgvDataDelivery, Helper.JenisPembayaran.Semua);
        }

        /// <summary>
        /// Reloads the unpaid-orders grid; btnBayar_Click calls the same loader after its dialog
        /// closes.
        /// </summary>
        private void btnTampilDataBlmLunas_Click(object sender, EventArgs e)
        {
            LoadDataBlmBayar(dgvDataBlmLunas);
        }

        private void btnTampilDataOrder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Always prints the selected sale as NotaPenjualan, without the number-prefix check that
        /// the order reprint uses.
        /// </summary>
        private void btnPrintPenjualan_Click(object sender, EventArgs e)
        {
            try
            {
                PoisonDataGridView dataGrid = dgvDataPenjualan;
                int row = dataGrid.SelectedCells[0].RowIndex;
                DataGridViewRow dr = dataGrid.Rows[row];
                string Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                Laporan.PrintDirect.PrintOptionHelper.PrintPreviewMiniPOS(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaPenjualan,

                Laporan.PrintDirect.NotaHelper.GetDefaultTipeNota(CymeNo.Settings.Penjualan.TipeNota), Nomor,0);
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }
        /// <summary>
        /// Prints a kitchen note for the selected order. The button's Tag is parsed as an integer,
        /// passed to the print call, and also used to look up the printer group through
        /// GetIDGroupPrinter. The menu handlers copy their own Tag onto the button before calling
        /// here, so the chosen menu item decides the printer group. The note type follows the same
        /// PJ prefix rule as the reprint, and the paper type is always Nota8cm.
        /// </summary>
        private void btnPrintNotaOrderKitchen_Click(object sender, EventArgs e)
        {
            try
            {
                PoisonDataGridView dataGrid;
                if (((DungeonButtonLeft)sender).Name == btnPrintNotaOrderKitchenDiTempat.Name) dataGrid = dgvDataDiTempat;
                else if (((DungeonButtonLeft)sender).Name == btnPrintNotaOrderKitchenReservasi.Name) dataGrid = dgvDataReservasi;
                else dataGrid = dgvDataDelivery;

                int row = dataGrid.SelectedCells[0].RowIndex;
                DataGridViewRow dr = dataGrid.Rows[row];
                string Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();

                // A null or non-numeric Tag throws here and is reported, and nothing is printed.
                int buttonTag = int.Parse(((DungeonButtonLeft)sender).Tag.ToString());               

                if (Nomor.Replace("PST-", string.Empty).Substring(0, 2) == "PJ")
                    Laporan.PrintDirect.PrintOptionHelper.PrintPreviewOrderDapur(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaPenjualan, 0,
                    Laporan.PrintDirect.PrintDirectEnums.EnumPrintTipeNota.Nota8cm, Nomor, buttonTag, BarangDao.GetIDGroupPrinter(buttonTag));
                else
                    Laporan.PrintDirect.PrintOptionHelper.PrintPreviewOrderDapur(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 0,
                    Laporan.PrintDirect.PrintDirectEnums.EnumPrintTipeNota.Nota8cm, Nomor, buttonTag, BarangDao.GetIDGroupPrinter(buttonTag));
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Menu items forward to the button handlers with the button as sender, because those
        /// handlers pick the grid from the sender's Name and cast the sender to DungeonButtonLeft.
        /// </summary>
        private void mnHapusDiTempat_Click(object sender, EventArgs e)
        {
            btnHapusDiTempat_Click(btnHapusDiTempat, new EventArgs());
        }

        private void nmPrintNotaDiTempat_Click(object sender, EventArgs e)
        {
            btnRePrintDiTempat_Click(btnRePrintDiTempat, new EventArgs());
        }

        private void nmPrintNotaOrderKitchenDiTempat_Click(object sender, EventArgs e)
        {
            // Copies this menu item's Tag onto the button so the shared handler reads its printer
            // group number. The button keeps that Tag afterwards.
            btnPrintNotaOrderKitchenDiTempat.Tag = ((ToolStripMenuItem)sender).Tag.ToString();
            btnPrintNotaOrderKitchen_Click(btnPrintNotaOrderKitchenDiTempat, new EventArgs());
        }

        private void nmRefreshDiTempat_Click(object sender, EventArgs e)
        {
            // Passing the menu item as sender does no harm here, because the show-data handler
            // does not use sender.
            btnTampilkanDataDiTempat_Click(sender, e);
        }

        /// <summary>
        /// A right-click on a data row makes that row current and selected, so SelectedCells[0] in
        /// the menu handlers points at the clicked row. RowIndex -1 is the column header and is
        /// ignored.
        /// </summary>
        private void dgvDataDiTempat_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.RowIndex != -1)
            {
                DataGridViewRow r = g.Rows[e.RowIndex];
                // A click on the row header arrives with ColumnIndex -1, so column 1 is used
                // instead; the grid needs at least two columns for that.
                g.CurrentCell = r.Cells[e.ColumnIndex == -1 ? 1 : e.ColumnIndex];
                r.Selected = true;
                g.Focus();
            }
        }

        private void mnHapusReservasi_Click(object sender, EventArgs e)
        {
            btnHapusDiTempat_Click(btnHapusReservasi, new EventArgs());
        }

        private void nmPrintNotaReservasi_Click(object sender, EventArgs e)
        {
            btnRePrintDiTempat_Click(btnRePrintReservasi, new EventArgs());
        }

        private void nmPrintNotaOrderKitchenReservasi_Click(object sender, EventArgs e)
        {
            btnPrintNotaOrderKitchenReservasi.Tag = ((ToolStripMenuItem)sender).Tag.ToString();
            btnPrintNotaOrderKitchen_Click(btnPrintNotaOrderKitchenReservasi, new EventArgs());
        }

        private void nmRefreshReservasi_Click(object sender, EventArgs e)
        {
            btnTampilDataReservasi_Click(sender, e);
        }

        private void mnHapusDelivery_Click(object sender, EventArgs e)
        {
            btnHapusDiTempat_Click(btnHapusDelivery, new EventArgs());
        }

        private void nmPrintNotaDelivery_Click(object sender, EventArgs e)
        {
            btnRePrintDiTempat_Click(btnRePrintDelivery, new EventArgs());
        }

        private void nmPrintNotaOrderKitchenDelivery_Click(object sender, EventArgs e)
        {
            btnPrintNotaOrderKitchenDelivery.Tag = ((ToolStripMenuItem)sender).Tag.ToString();
            btnPrintNotaOrderKitchen_Click(btnPrintNotaOrderKitchenDelivery, new EventArgs());
        }

        private void nmRefreshDelivery_Click(object sender, EventArgs e)
        {
            btnTampilDataDelivery_Click(sender, e);
        }

        /// <summary>
        /// Opens frmBayarOrder for the selected unpaid order, then reloads the unpaid grid once the
        /// dialog closes, whatever its result. With no rows, nothing happens.
        /// </summary>
        private void btnBayar_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDataBlmLunas.Rows.Count != 0)
                {
                    int row = dgvDataBlmLunas.SelectedCells[0].RowIndex;
                    DataGridViewRow dr = dgvDataBlmLunas.Rows[row];
                    var NomorOrder = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();

                    using (frmBayarOrder OBayarOrder = new frmBayarOrder(NomorOrder))
                    {
                        OBayarOrder.ShowDialog();
                    }
                    LoadDataBlmBayar(dgvDataBlmLunas);
                }
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Each time the menu opens, sets the completion item's text from the stored status: a
        /// finished order offers "Batal Order Selesai", any other order offers "Order Selesai". The
        /// inner catch swallows errors, so on failure the menu still opens with whatever text it
        /// had before.
        /// </summary>
        private void mnStripDiTempat_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (dgvDataDiTempat.Rows.Count != 0)
                {
                        try
                        {
                            int row = dgvDataDiTempat.SelectedCells[0].RowIndex;
                            DataGridViewRow dr = dgvDataDiTempat.Rows[row];
                            var Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();

                            bool StatusSelesai = OrderPenjualanDao.GetOrderPenjualanStatusSelesai(Nomor);
                            if (StatusSelesai == true)
                                mnOrderSelesaiDiTempat.Text = "Batal Order Selesai";
                            else
                                mnOrderSelesaiDiTempat.Text = "Order Selesai";

                            // The merge-note item is enabled only while CheckGabungNota is hidden.
                            MnGabungNotaOrder.Enabled = !CheckGabungNota.Visible;
                        }
                        catch (Exception)
                        {
                        }

                      

                }
             
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// The menu text written by the Opening handler is the only state this handler uses. "Batal
        /// Order Selesai" saves false and any other text saves true, so the Opening handler must
        /// run first for the toggle to match the stored status. Example: an order stored as
        /// finished shows "Batal Order Selesai"; clicking saves false and the DiTempat grid
        /// reloads.
        /// </summary>
        private void mnOrderSelesaiDiTempat_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid, nothing is saved and no message appears.
                if (dgvDataDiTempat.Rows.Count != 0)
                {
                        try
                        {
                            int row = dgvDataDiTempat.SelectedCells[0].RowIndex;
                            DataGridViewRow dr = dgvDataDiTempat.Rows[row];
                            var Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();


                            bool StatusSelesai = false;
                            if (mnOrderSelesaiDiTempat.Text == "Batal Order Selesai")
                                StatusSelesai = false;
                            else
                                StatusSelesai = true;

                            OrderPenjualanDao.SimpanOrderPenjualanStsSelesai(Nomor, StatusSelesai);

                            MsgHelper.MsgSave();

                            btnTampilkanDataDiTempat_Click(btnTampilkanDataDiTempat, new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Helper.MsgHelper.MsgError(ex.Message);
                        }

                     
                }
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Works like the DiTempat Opening handler, but leaves the merge-note item alone.
        /// </summary>
        private void mnStripReservasi_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (dgvDataReservasi.Rows.Count != 0)
                {
                        try
                        {
                            int row = dgvDataReservasi.SelectedCells[0].RowIndex;
                            DataGridViewRow dr = dgvDataReservasi.Rows[row];
                            var Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();


                            bool StatusSelesai = OrderPenjualanDao.GetOrderPenjualanStatusSelesai(Nomor);
                            if (StatusSelesai == true)
                                mnOrderSelesaiReservasi.Text = "Batal Order Selesai";
                            else
                                mnOrderSelesaiReservasi.Text = "Order Selesai";

                        }
                        catch (Exception)
                        {
                        }

                   
                }
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// The same toggle as DiTempat, driven by mnOrderSelesaiReservasi's text and reloading the
        /// Reservasi grid afterwards.
        /// </summary>
        private void mnOrderSelesaiReservasi_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDataReservasi.Rows.Count != 0)
                {
                     try
                        {
                            int row = dgvDataReservasi.SelectedCells[0].RowIndex;
                            DataGridViewRow dr = dgvDataReservasi.Rows[row];
                            var Nomor = dr.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();


                            bool StatusSelesai = false;
                            if (mnOrderSelesaiReservasi.Text == "Batal Order Selesai")
                                StatusSelesai = false;
                            else
                                StatusSelesai = true;

                            OrderPenjualanDao.SimpanOrderPenjualanStsSelesai(Nomor, StatusSelesai);

                            MsgHelper.MsgSave();

                            btnTampilDataReservasi_Click(btnTampilDataReservasi, new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Helper.MsgHelper.MsgError(ex.Message);
                        }
                }
            }
            catch (Exception ex)
            {
                Helper.MsgHelper.MsgError(ex.Message);
            }
        }
     

    }
}
