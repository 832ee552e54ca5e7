/*
 * Handles the events of a three-tab form that lists, adds and deletes cash records:
 * EnumTransaksi.KasMasuk entries in dgvDataKasMasuk, EnumTransaksi.KasKeluar entries in
 * dgvDataKasKeluar, and EnumTransaksi.MutasiKas transfers in dgvDataTransferKas. Each tab has its
 * own reload handler. It turns a period combo and a date picker into a date range, queries
 * TransaksiDao or KasDao, and binds the returned DataTable; the first two tabs also show a summed
 * total. Add handlers open a modal entry form and reload their tab once it closes. Delete handlers
 * check the record's closing date, a global setting, and the year and month closing checks before
 * calling KasDao. Load fills the filter combos, Activated reloads all three tabs, and KeyDown
 * routes F8, Delete and Escape to the handler for the selected tab.
 */
using DezLib.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;
using DateTimeHelper = CymeNo.Helper.DateTimeHelper;
using MobileService.Model.Entity;

namespace KasirCafe.DataMaster
{
    public partial class frmDataTransaksiKas : Form
    {
        /// <summary>
        /// Draws a 1-based row number centred in the row header after each row is painted. It reads
        /// RowHeadersWidth from the sender, so it relies on being attached to a PoisonDataGridView.
        /// </summary>
        private void dgvData_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // RowIndex is zero-based, so the first row (index 0) shows "1" and the tenth row
            // (index 9) shows "10".
            string counter = (e.RowIndex + 1).ToString();
            PoisonDataGridView pg = sender as PoisonDataGridView;
            using (Font font = new Font("Segoe UI", 10, FontStyle.Bold))
            using (SolidBrush titleBrush = new SolidBrush(Color.Black))
            {
                // StringFormat is not in a using block, so it is disposed by hand once the text is
                // drawn.
                StringFormat format = new StringFormat()
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                // Covers only the header column of this row: it starts at the row's left edge, is
                // as wide as the row headers and as tall as the row, and is raised by one pixel.
                Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top - 1, pg.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(counter, font, titleBrush, r, format);
                format.Dispose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ShowDialog blocks until the entry form closes, and using disposes it. The tab is then
        /// requeried whatever the dialog's result, so a newly saved record appears in the grid.
        /// </summary>
        private void btnTambahKasMasuk_Click(object sender, EventArgs e)
        {
            using (frmKasMasukKeluar frm = new frmKasMasukKeluar("TAMBAH KAS MASUK", EnumTransaksi.KasMasuk)) frm.ShowDialog();
            btnTampilkanData_Click(btnTampilkanData, e);
        }
      
        /// <summary>
        /// Asks once for confirmation, then handles every selected row in turn. If a row's date
        /// falls within a closed transaction period, the whole method returns: rows already deleted
        /// stay deleted and later rows are skipped. A closed year or month only shows a warning for
        /// that row, and the loop moves on to the next one. Each deleted row triggers its own
        /// delete message and is removed from the grid without requerying.
        /// </summary>
        private void btnHapusKasMasuk_Click(object sender, EventArgs e)
        {
            try
            {
                if (MsgHelper.MsgKonfirmasi("Anda yakin ingin menghapus data ini?") == true)
                {
                    foreach (DataGridViewRow row in dgvDataKasMasuk.SelectedRows)
                    {
                        // Column positions come from NumberCellDataKasMasukKeluar. An empty cell
                        // makes Value null, so ToString throws; the catch below turns that into a
                        // warning.
                        string number = row.Cells[NumberCellDataKasMasukKeluar.Nomor].Value.ToString();
                        DateTime tanggal = DateTime.Parse(row.Cells[NumberCellDataKasMasukKeluar.Tanggal].Value.ToString());

                        // Looks up the code that KasDao needs for the closing check, using this
                        // record number within the KasMasuk transaction type.
                        string kode = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.KasMasuk, number);

                        // Formatting to whole seconds and parsing back drops any fraction of a
                        // second. For example, a time of 10:15:30.750 becomes 10:15:30, so the
                        // comparison below works at second precision.
                        DateTime tgl = DateTime.Parse(tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                        // GetCekTutupTransaksi returns the closing date as a string. A value that
                        // DateTime.Parse cannot read throws and ends the whole loop through the
                        // catch.
                        DateTime date = DateTime.Parse(KasDao.GetCekTutupTransaksi(kode, tgl));

                        // Blocks only when both conditions hold: the closing date is at or after
                        // the record's time, and the setting equals Tidak. A record at 10:00 with
                        // a closing time of 10:00 on the same day is blocked, because the test is
                        // >=. Any other setting value lets the delete continue past this check.
                        if ((date >= tgl) && (MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == PengaturanHelper.EnumStatusYaTidak.Tidak))
                        {
                            MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The closing date is computed from the current time and PeriodeAwal,
                        // which must be a whole number; a non-numeric PeriodeAwal throws a
                        // FormatException here.
                        DateTime tanggaltutup = TransaksiDao.SetTanggalTutup(DateTime.Now, int.Parse(SettingAppHelper.PeriodeAwal));

                        // The year check uses the computed closing date, while the month check
                        // uses the current time directly. The year is tested first, so when both
                        // are closed only the year message is shown.
                        if (TransaksiDao.CekTutupTahun(tanggaltutup) == true)
                        {
                            MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
                        }
                        else if (TransaksiDao.CekTutupBulan(DateTime.Now) == true)
                        {
                            MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
                        }
                        else
                        {
                            // Only Nomor is filled in before the delete, so HapusKasMasukOrKeluar
                            // identifies the record by its number alone.
                            TransaksiKasDT kasmasuk = new TransaksiKasDT();
                            kasmasuk.Nomor = number;
                            KasDao.HapusKasMasukOrKeluar(kasmasuk);

                            MsgHelper.MsgDelete();

                            // Removes the grid row directly instead of reloading the tab.
                            // Row.Index is read at this moment, after any earlier removals in the
                            // loop.
                            dgvDataKasMasuk.Rows.RemoveAt(row.Index);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including parse errors or DAO exceptions, is shown as a warning.
                // Deletions that finished before the failure are not rolled back here.
                MsgHelper.MsgWarning(ex.Message);
            }
        }

        private void btnTambahKasKeluar_Click(object sender, EventArgs e)
        {
            // Same flow as adding a KasMasuk record, but for KasKeluar. It reloads the KasKeluar
            // tab with fresh event args once the dialog closes.
            using (frmKasMasukKeluar frm = new frmKasMasukKeluar("TAMBAH KAS KELUAR", EnumTransaksi.KasKeluar)) frm.ShowDialog();
            btnTampilkanData1_Click(btnTampilkanData1, new EventArgs());
        }

        /// <summary>
        /// Deletes a single KasKeluar record: the row of the first selected cell. It runs the same
        /// closing-date, year and month checks as the KasMasuk delete, but here each failed check
        /// returns. On success it requeries the whole tab, so the grid and the total label are
        /// rebuilt.
        /// </summary>
        private void btnHapusKasKeluar_Click(object sender, EventArgs e)
        {
            try
            {
                if (MsgHelper.MsgKonfirmasi("Anda yakin ingin menghapus data ini?") == true)
                {
                    // With no cell selected, SelectedCells[0] throws ArgumentOutOfRangeException,
                    // which the catch shows as a warning.
                    int selectedRow = dgvDataKasKeluar.SelectedCells[0].RowIndex;
                    DataGridViewRow rows = dgvDataKasKeluar.Rows[selectedRow];

                    string number = rows.Cells[NumberCellDataKasMasukKeluar.Nomor].Value.ToString();
                    DateTime tanggal = DateTime.Parse(rows.Cells[NumberCellDataKasMasukKeluar.Tanggal].Value.ToString());

                    string kode = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.KasKeluar, number);

                    // Drops fractions of a second, as in the KasMasuk delete, before comparing
                    // with the closing date.
                    DateTime tgl = DateTime.Parse(tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                    DateTime date = DateTime.Parse(KasDao.GetCekTutupTransaksi(kode, tgl));

                    // Same rule as for KasMasuk: the delete is blocked when the closing date is at
                    // or after the record's time and the setting is Tidak.
                    if ((date >= tgl) && (MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == PengaturanHelper.EnumStatusYaTidak.Tidak))
                    {
                        MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The closing date depends on PeriodeAwal being a whole number; otherwise
                    // parsing it throws.
                    DateTime tanggaltutup = TransaksiDao.SetTanggalTutup(DateTime.Now, int.Parse(SettingAppHelper.PeriodeAwal));

                    if (TransaksiDao.CekTutupTahun(tanggaltutup) == true)
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!"); return;
                    }

                    if (TransaksiDao.CekTutupBulan(DateTime.Now) == true)
                    {
                        MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!"); return;
                    }


                    // As with KasMasuk, only Nomor is passed to KasDao to identify the record.
                    TransaksiKasDT kaskeluar = new TransaksiKasDT();
                    kaskeluar.Nomor = number;
                    KasDao.HapusKasMasukOrKeluar(kaskeluar);

                    MsgHelper.MsgDelete();

                    // Requerying the tab, rather than removing the row, also recomputes the Total
                    // Kas Keluar label.
                    btnTampilkanData1_Click(btnTampilkanData1, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgWarning(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the KasMasuk tab. It derives a date range from cboPeriode and dtpTanggal, picks
        /// the header or detail query from cboJenisTransaksi, binds the result, sums it into
        /// lblKasMasuk and formats the grid.
        /// </summary>
        private void btnTampilkanData_Click(object sender, EventArgs e)
        {
            try
            {
                // Unbinding first means that if the query below throws, the grid stays empty
                // instead of showing rows from an earlier filter.
                dgvDataKasMasuk.DataSource = null;

                // Both ends start at the picker value. If the period text matches none of the
                // three cases, this single instant is the range passed on.
                DateTime tanggal1 = dtpTanggal.Value;
                DateTime tanggal2 = dtpTanggal.Value;

                // HARIAN keeps the picker value, including its time of day, for both ends; BULANAN
                // uses the first and last day of the picker's month as given by DateTimeHelper.
                // TAHUNAN uses midnight on the first and last day of the picker's year.
                if (cboPeriode.Text == "HARIAN")
                {
                    tanggal1 = dtpTanggal.Value;
                    tanggal2 = dtpTanggal.Value;
                }
                else
                    if (cboPeriode.Text == "BULANAN")
                {
                    tanggal1 = DateTimeHelper.GetFirstDayOfMonth(dtpTanggal.Value);
                    tanggal2 = DateTimeHelper.GetLastDayOfMonth(dtpTanggal.Value);
                }
                else
                    if (cboPeriode.Text == "TAHUNAN")
                {
                    tanggal1 = new DateTime(dtpTanggal.Value.Year, 1, 1);
                    tanggal2 = new DateTime(dtpTanggal.Value.Year, 12, 31);
                }

                // Only the exact text TRANSAKSI selects the header list; any other text, including
                // the DETAIL set at load, selects the detail list. The detail list takes the extra
                // txtJenisPemasukkan filter. Both lists are sorted by TANGGAL ascending, and the
                // user name is upper-cased before filtering.
                if (cboJenisTransaksi.Text == "TRANSAKSI")
                {
                    System.Data.DataTable pmsk = TransaksiDao.GetListTransaksiKas(
                    EnumTransaksi.KasMasuk,
                     txtNoBukti.Text,
                     tanggal1,
                     tanggal2,
                     cboJenisKas.Text,
                     cboUser.Text.ToUpper(),
                     "TANGGAL",
                     EnumPencarianSort.Ascending);
                    dgvDataKasMasuk.DataSource = pmsk;
                    dgvDataKasMasuk.Refresh();

                    // An empty table is short-circuited to 0, because Compute on zero rows returns
                    // DBNull, whose empty string double.Parse rejects. For example, totals of
                    // 15000 and 2500 give 17500, which NumberHelper.Separator then formats.
                    double Nilai = pmsk.Rows.Count == 0 ? 0 : double.Parse(pmsk.Compute("SUM(total)", string.Empty).ToString());

                    lblKasMasuk.Text = "Total Kas Masuk : " + NumberHelper.Separator(Nilai);

                    // Called after binding, so it formats the columns of the table just bound.
                    InitGridList(dgvDataKasMasuk);
                }
                else
                {
                    System.Data.DataTable dpmsk = TransaksiDao.GetListDetailTransaksiKas(
                    EnumTransaksi.KasMasuk,
                     txtNoBukti.Text,
                     txtJenisPemasukkan.Text,
                     tanggal1,
                     tanggal2,
                     cboJenisKas.Text,
                     cboUser.Text.ToUpper(),
                     "TANGGAL",
                     EnumPencarianSort.Ascending);
                    dgvDataKasMasuk.DataSource = dpmsk;
                    dgvDataKasMasuk.Refresh();

                    // Detail rows are summed from the jumlah column; header rows are summed from
                    // total.
                    double Nilai = dpmsk.Rows.Count == 0 ? 0 : double.Parse(dpmsk.Compute("SUM(jumlah)", string.Empty).ToString());

                    lblKasMasuk.Text = "Total Kas Masuk : " + NumberHelper.Separator(Nilai);

                    // The header text passed in labels the detail column for this tab.
                    DetailInitGridList(dgvDataKasMasuk, "JENIS PEMASUKAN");
                }
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Mirror of the KasMasuk reload for the KasKeluar tab. It uses the controls suffixed 1,
        /// the EnumTransaksi.KasKeluar type and lblKasKeluar, with the same period rules and the
        /// same empty-table guard on the sum.
        /// </summary>
        private void btnTampilkanData1_Click(object sender, EventArgs e)
        {
            try
            {
                dgvDataKasKeluar.DataSource = null;

                DateTime tanggal1 = dtpTanggal1.Value;
                DateTime tanggal2 = dtpTanggal1.Value;

                // Same period mapping as the first tab: HARIAN keeps the picker value, BULANAN
                // spans the month, TAHUNAN spans the year, and any other text keeps the single
                // picker value.
                if (cboPeriode1.Text == "HARIAN")
                {
                    tanggal1 = dtpTanggal1.Value;
                    tanggal2 = dtpTanggal1.Value;
                }
                else
                    if (cboPeriode1.Text == "BULANAN")
                {
                    tanggal1 = DateTimeHelper.GetFirstDayOfMonth(dtpTanggal1.Value);
                    tanggal2 = DateTimeHelper.GetLastDayOfMonth(dtpTanggal1.Value);
                }
                else
                    if (cboPeriode1.Text == "TAHUNAN")
                {
                    tanggal1 = new DateTime(dtpTanggal1.Value.Year, 1, 1);
                    tanggal2 = new DateTime(dtpTanggal1.Value.Year, 12, 31);
                }

                // As on the first tab, only the exact text TRANSAKSI selects the header query;
                // anything else selects the detail query.
                if (cboJenisTransaksi1.Text == "TRANSAKSI")
                {
                    System.Data.DataTable pmsk = TransaksiDao.GetListTransaksiKas(
                    EnumTransaksi.KasKeluar,
                     txtNoBukti1.Text,
                     tanggal1,
                     tanggal2,
                     cboJenisKas1.Text,
                     cboUser1.Text.ToUpper(),
                     "TANGGAL",
                     EnumPencarianSort.Ascending);
                    dgvDataKasKeluar.DataSource = pmsk;
                    dgvDataKasKeluar.Refresh();

                    // Returns 0 for an empty table; otherwise it sums the total column of the
                    // header rows.
                    double Nilai = pmsk.Rows.Count == 0 ? 0 : double.Parse(pmsk.Compute("SUM(total)", string.Empty).ToString());

                    lblKasKeluar.Text = "Total Kas Keluar : " + NumberHelper.Separator(Nilai);

                    InitGridList(dgvDataKasKeluar);
                }
                else
                {
                    System.Data.DataTable dpmsk = TransaksiDao.GetListDetailTransaksiKas(
                    EnumTransaksi.KasKeluar,
                     txtNoBukti1.Text,
                     txtJenisPemasukkan1.Text,
                     tanggal1,
                     tanggal2,
                     cboJenisKas1.Text,
                     cboUser1.Text.ToUpper(),
                     "TANGGAL",
                     EnumPencarianSort.Ascending);
                    dgvDataKasKeluar.DataSource = dpmsk;
                    dgvDataKasKeluar.Refresh();

                    // Returns 0 for an empty table; otherwise it sums the jumlah column of the
                    // detail rows.
                    double Nilai = dpmsk.Rows.Count == 0 ? 0 : double.Parse(dpmsk.Compute("SUM(jumlah)", string.Empty).ToString());

                    lblKasKeluar.Text = "Total Kas Keluar : " + NumberHelper.Separator(Nilai);

                    // The detail column here is labelled JENIS PENGELUARAN, although the filter
                    // still comes from txtJenisPemasukkan1.
                    DetailInitGridList(dgvDataKasKeluar, "JENIS PENGELUARAN");
                }
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Reloads the transfer tab with the same period rules, using dtpTanggal2 and cboPeriode2.
        /// Unlike the other two tabs, it does not unbind the grid first and shows no total. It
        /// filters by both source and destination cash, read from cboJenisKasAsal and
        /// cboJenisKasTujuan.
        /// </summary>
        private void btnTampilkanData2_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime tanggal1 = dtpTanggal2.Value;
                DateTime tanggal2 = dtpTanggal2.Value;

                if (cboPeriode2.Text == "HARIAN")
                {
                    tanggal1 = dtpTanggal2.Value;
                    tanggal2 = dtpTanggal2.Value;
                }
                else
                    if (cboPeriode2.Text == "BULANAN")
                {
                    tanggal1 = DateTimeHelper.GetFirstDayOfMonth(dtpTanggal2.Value);
                    tanggal2 = DateTimeHelper.GetLastDayOfMonth(dtpTanggal2.Value);
                }
                else
                    if (cboPeriode2.Text == "TAHUNAN")
                {
                    tanggal1 = new DateTime(dtpTanggal2.Value.Year, 1, 1);
                    tanggal2 = new DateTime(dtpTanggal2.Value.Year, 12, 31);
                }

                // Filters by proof number, date range, source and destination cash, and
                // upper-cased user, sorted by TANGGAL ascending.
                System.Data.DataTable dmutkas = KasDao.GetListMutasiKAs(
                txtNoBukti2.Text,
                tanggal1,
                tanggal2,
                cboJenisKasAsal.Text,
                cboJenisKasTujuan.Text,
                cboUser2.Text.ToUpper(), "TANGGAL", EnumPencarianSort.Ascending);
                dgvDataTransferKas.DataSource = dmutkas;
                dgvDataTransferKas.Refresh();

                // Takes no grid argument and formats the transfer grid after binding.
                InitGridList1();
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Fills each filter combo with a leading SEMUA entry followed by the names from the
        /// database, and selects SEMUA as the default. KasDao.GetKasNama is queried once for each
        /// of the four cash combos, and PegawaiDao.GetOperator once for each of the three user
        /// combos. Any failure stops the remaining fills and is shown as an error.
        /// </summary>
        private void frmDataTransaksiKas_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing first keeps entries from doubling if this handler runs again.
                cboJenisKas.Items.Clear();
                cboJenisKas.Items.Add("SEMUA");
                foreach (string kaskode in KasDao.GetKasNama())
                {
                    cboJenisKas.Items.Add(kaskode);
                }
                cboJenisKas.Text = "SEMUA";

                cboJenisKas1.Items.Clear();
                cboJenisKas1.Items.Add("SEMUA");
                foreach (string kaskode in KasDao.GetKasNama())
                {
                    cboJenisKas1.Items.Add(kaskode);
                }
                cboJenisKas1.Text = "SEMUA";

                cboJenisKasAsal.Items.Clear();
                cboJenisKasAsal.Items.Add("SEMUA");
                foreach (string kaskode in KasDao.GetKasNama())
                {
                    cboJenisKasAsal.Items.Add(kaskode);
                }
                cboJenisKasAsal.Text = "SEMUA";

                cboJenisKasTujuan.Items.Clear();
                cboJenisKasTujuan.Items.Add("SEMUA");
                foreach (string kaskode in KasDao.GetKasNama())
                {
                    cboJenisKasTujuan.Items.Add(kaskode);
                }
                cboJenisKasTujuan.Text = "SEMUA";

                cboUser.Items.Clear();
                cboUser.Items.Add("SEMUA");
                foreach (string user in PegawaiDao.GetOperator())
                {
                    cboUser.Items.Add(user);
                }
                cboUser.Text = "SEMUA";

                cboUser1.Items.Clear();
                cboUser1.Items.Add("SEMUA");
                foreach (string user in PegawaiDao.GetOperator())
                {
                    cboUser1.Items.Add(user);
                }
                cboUser1.Text = "SEMUA";

                cboUser2.Items.Clear();
                cboUser2.Items.Add("SEMUA");
                foreach (string user in PegawaiDao.GetOperator())
                {
                    cboUser2.Items.Add(user);
                }
                cboUser2.Text = "SEMUA";

                // Any text other than TRANSAKSI routes the first two tabs to their detail queries,
                // so both start on the detail view.
                cboJenisTransaksi.Text = "DETAIL";
                cboJenisTransaksi1.Text = "DETAIL";
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// One handler serves all three period combos and finds the one that fired by comparing
        /// names. It changes only how the matching date picker displays and edits its value; the
        /// date range itself is computed in the reload handlers. A sender that is not a
        /// DungeonComboBox throws InvalidCastException, and the catch shows it as an error.
        /// </summary>
        private void cboPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (((DungeonComboBox)sender).Name == cboPeriode.Name)
                {
                    switch (cboPeriode.Text)
                    {
                        case "HARIAN":
                            // A daily period shows the full date with the drop-down calendar.
                            dtpTanggal.Format = DateTimePickerFormat.Custom;
                            dtpTanggal.CustomFormat = "dd/MM/yyyy";
                            dtpTanggal.ShowUpDown = false;
                            break;
                        case "BULANAN":
                            // A monthly period shows month and year with up-down arrows instead of
                            // the calendar.
                            dtpTanggal.Format = DateTimePickerFormat.Custom;
                            dtpTanggal.CustomFormat = "MMM yyyy";
                            dtpTanggal.ShowUpDown = true;
                            break;
                        case "TAHUNAN":
                            // A yearly period shows only the year with up-down arrows.
                            dtpTanggal.Format = DateTimePickerFormat.Custom;
                            dtpTanggal.CustomFormat = "yyyy";
                            dtpTanggal.ShowUpDown = true;
                            break;
                    }
                }
                else
                    if (((DungeonComboBox)sender).Name == cboPeriode1.Name)
                {
                    // The same mapping, applied to the KasKeluar tab's picker.
                    switch (cboPeriode1.Text)
                    {
                        case "HARIAN":
                            dtpTanggal1.Format = DateTimePickerFormat.Custom;
                            dtpTanggal1.CustomFormat = "dd/MM/yyyy";
                            dtpTanggal1.ShowUpDown = false;
                            break;
                        case "BULANAN":
                            dtpTanggal1.Format = DateTimePickerFormat.Custom;
                            dtpTanggal1.CustomFormat = "MMM yyyy";
                            dtpTanggal1.ShowUpDown = true;
                            break;
                        case "TAHUNAN":
                            dtpTanggal1.Format = DateTimePickerFormat.Custom;
                            dtpTanggal1.CustomFormat = "yyyy";
                            dtpTanggal1.ShowUpDown = true;
                            break;
                    }
                }
                else
                    if (((DungeonComboBox)sender).Name == cboPeriode2.Name)
                {
                    // The same mapping, applied to the transfer tab's picker.
                    switch (cboPeriode2.Text)
                    {
                        case "HARIAN":
                            dtpTanggal2.Format = DateTimePickerFormat.Custom;
                            dtpTanggal2.CustomFormat = "dd/MM/yyyy";
                            dtpTanggal2.ShowUpDown = false;
                            break;
                        case "BULANAN":
                            dtpTanggal2.Format = DateTimePickerFormat.Custom;
                            dtpTanggal2.CustomFormat = "MMM yyyy";
                            dtpTanggal2.ShowUpDown = true;
                            break;
                        case "TAHUNAN":
                            dtpTanggal2.Format = DateTimePickerFormat.Custom;
                            dtpTanggal2.CustomFormat = "yyyy";
                            dtpTanggal2.ShowUpDown = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, including when the modal add dialogs close, so
        /// all three tabs are requeried then. Each reload catches its own errors, so a failure on
        /// one tab does not stop the next.
        /// </summary>
        private void frmDataTransaksiKas_Activated(object sender, EventArgs e)
        {
            try
            {
                btnTampilkanData_Click(btnTampilkanData, new EventArgs());
                btnTampilkanData1_Click(btnTampilkanData1, new EventArgs());
                btnTampilkanData2_Click(btnTampilkanData2, new EventArgs());
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnTambahTransferKas_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other two add handlers, this one sits inside a try block, so a
                // failure while opening the dialog is shown as an error.
                using (frmMutasiKas frmMutasiKas = new frmMutasiKas("TAMBAH TRANSFER KAS", EnumTransaksi.MutasiKas))
                    frmMutasiKas.ShowDialog();
                btnTampilkanData2_Click(btnTampilkanData2, new EventArgs());
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing unless at least one whole row is selected, then deletes the row of the
        /// first selected cell. A transfer has two codes under the same number, MutasiKas1 and
        /// MutasiKas2; each is checked against its own closing date, and either one being closed
        /// blocks the delete. The year and month checks follow, then the delete and a reload of the
        /// tab.
        /// </summary>
        private void btnHapusTransferKas_Click(object sender, EventArgs e)
        {
            try
            {
            if (dgvDataTransferKas.SelectedRows.Count!=0)
                {
                    if (MsgHelper.MsgKonfirmasi("Anda ingin menghapus data ini?") == true)
                    {
                        // The row is taken from the first selected cell, not from SelectedRows,
                        // which only gates entry into this block.
                        int selectedRow = dgvDataTransferKas.SelectedCells[0].RowIndex;
                        DataGridViewRow rows = dgvDataTransferKas.Rows[selectedRow];

                        string number = rows.Cells[NumberCellMutasiKas.Nomor].Value.ToString();
                        DateTime tanggal = DateTime.Parse(rows.Cells[NumberCellMutasiKas.Tanggal].Value.ToString());

                        // Code for the first side of the transfer; its closing date is checked
                        // against the record time, with fractions of a second dropped.
                        string kode = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.MutasiKas1, number);
                        DateTime tgl = DateTime.Parse(tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                        DateTime date = DateTime.Parse(KasDao.GetCekTutupTransaksi(kode, tgl));

                        // Code for the second side, looked up with the same number; tgl2 holds the
                        // same value as tgl.
                        string kode2 = TransaksiDao.GetKodeKasTransaksi(EnumTransaksi.MutasiKas2, number);
                        DateTime tgl2 = DateTime.Parse(tanggal.ToString("yyyy/MM/dd HH:mm:ss"));
                        DateTime date2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(kode2, tgl2));

                        // Both sides are tested with the same rule: the delete is blocked when the
                        // closing date is at or after the record time and the setting is Tidak.
                        if ((date >= tgl) && (MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == PengaturanHelper.EnumStatusYaTidak.Tidak))
                        {
                            MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if ((date2 >= tgl2) && (MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == PengaturanHelper.EnumStatusYaTidak.Tidak))
                        {
                            MessageBox.Show("Data tidak bisa dihapus karena sudah tutup transaksi!!", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Same year and month closing checks as in the KasMasuk and KasKeluar
                        // deletes; each one returns on failure.
                        DateTime tanggaltutup = TransaksiDao.SetTanggalTutup(DateTime.Now, int.Parse(SettingAppHelper.PeriodeAwal));

                        if (TransaksiDao.CekTutupTahun(tanggaltutup) == true)
                        {
                            MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!"); return;
                        }

                        if (TransaksiDao.CekTutupBulan(DateTime.Now) == true)
                        {
                            MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!"); return;
                        }

                        // Only Nomor is set, so HapusMutasiKas identifies the transfer by its
                        // number.
                        TMutasiKas trfData = new TMutasiKas();
                        trfData.Nomor = number;
                        KasDao.HapusMutasiKas(trfData);

                        MsgHelper.MsgDelete();

                        btnTampilkanData2_Click(btnTampilkanData2, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go straight to a MessageBox titled Kesalahan instead of through
                // MsgHelper.
                MessageBox.Show(ex.Message, "Kesalahan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keyboard shortcuts that act on the selected tab: F8 adds, Delete deletes, Escape closes
        /// the form. If no tab matches, F8 and Delete do nothing.
        /// </summary>
        private void frmDataTransaksiKas_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F8:
                        // Tabs are matched by reference in order; tabPage1, tabPage2 and tabPage3
                        // map to the KasMasuk, KasKeluar and transfer handlers.
                        if (foreverTabPage1.SelectedTab == tabPage1) btnTambahKasMasuk_Click(btnTambahKasMasuk, new EventArgs());
                        else if (foreverTabPage1.SelectedTab == tabPage2) btnTambahKasKeluar_Click(btnTambahKasKeluar, new EventArgs());
                        else if (foreverTabPage1.SelectedTab == tabPage3) btnTambahTransferKas_Click(btnTambahTransferKas, new EventArgs());
                        break;
                    case Keys.Delete:
                        // Calls the same delete handlers as the buttons, so the confirmation
                        // prompt and the closing checks still apply.
                        if (foreverTabPage1.SelectedTab == tabPage1) btnHapusKasMasuk_Click(btnHapusKasMasuk, new EventArgs());
                        else if (foreverTabPage1.SelectedTab == tabPage2) btnHapusKasKeluar_Click(btnHapusKasKeluar, new EventArgs());
                        else if (foreverTabPage1.SelectedTab == tabPage3) btnHapusTransferKas_Click(btnHapusTransferKas, new EventArgs());
                        break;
                    case Keys.Escape:
                        // Goes through the close button's handler, so closing by Escape and by the
                        // button behave the same.
                        btnClose_Click(btnClose, new EventArgs());
                        break;
                }
            }
            catch (Exception ex)
            {
                 MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on the explicit disposal path, where
            // disposing is true, and only if they were created; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
