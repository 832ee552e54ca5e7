using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace KasirCafe.Transaksi;

public partial class frmDataOrder : Form
{
    private void mnStripDelivery_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            if (dgvDataDelivery.Rows.Count != 0)
            {
                try
                {
                    int rowIndex = dgvDataDelivery.SelectedCells[0].RowIndex;
                    DataGridViewRow row = dgvDataDelivery.Rows[rowIndex];
                    string nomor = row.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                    bool sts = Helper.Dao.OrderPenjualanDao.GetOrderPenjualanStatusSelesai(nomor);
                    if (sts)
                        mnOrderSelesaiDelivery.Text = "Batal Order Selesai";
                    else
                        mnOrderSelesaiDelivery.Text = "Order Selesai";
                }
                catch (Exception ex)
                {
                }
            }
        }
        catch (Exception ex2)
        {
            Helper.MsgHelper.MsgError(ex2.Message);
        }
    }

    private void mnOrderSelesaiDelivery_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (dgvDataDelivery.Rows.Count != 0)
            {
                try
                {
                    int rowIndex = dgvDataDelivery.SelectedCells[0].RowIndex;
                    DataGridViewRow row = dgvDataDelivery.Rows[rowIndex];
                    string nomor = row.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                    bool sts = false;
                    if (mnOrderSelesaiDelivery.Text == "Batal Order Selesai")
                        sts = false;
                    else
                        sts = true;
                    Helper.Dao.OrderPenjualanDao.SimpanOrderPenjualanStsSelesai(nomor, sts);
                    Helper.MsgHelper.MsgSave();
                    btnTampilDataDelivery_Click(btnTampilDataDelivery, new System.EventArgs());
                }
                catch (Exception ex)
                {
                    Helper.MsgHelper.MsgError(ex.Message);
                }
            }
        }
        catch (Exception ex2)
        {
            Helper.MsgHelper.MsgError(ex2.Message);
        }
    }
    private void mnUbahDelivery_Click(object sender, System.EventArgs e)
    {
        UbahDataOrder(false, sender);
    }

    private void UbahDataOrder(bool LangsungBayar, object sender)
    {
        try
        {
            if (((ToolStripMenuItem)sender).Name == mnUbahDiTempat.Name)
            {
                if (dgvDataDiTempat.Rows.Count != 0)
                {
                    try
                    {
                        int rowIndex = dgvDataDiTempat.SelectedCells[0].RowIndex;
                        DataGridViewRow row = dgvDataDiTempat.Rows[rowIndex];
                        string nomor = row.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                        if (Helper.Dao.OrderPenjualanDao.GetOrderPenjualanLunas(nomor))
                        {
                            Helper.MsgHelper.MsgWarning("Data tidak dapat di ubah karena nota sudah lunas!");
                        }
                        else
                        {
                            var mainForm = (MainForm)Application.OpenForms["MainForm"];
                            mainForm.LoadDataOrder(nomor, LangsungBayar);
                            Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        Helper.MsgHelper.MsgError(ex.Message);
                    }
                }
            }
            else if (((ToolStripMenuItem)sender).Name == mnUbahReservasi.Name)
            {
                if (dgvDataReservasi.Rows.Count != 0)
                {
                    try
                    {
                        int rowIndex = dgvDataReservasi.SelectedCells[0].RowIndex;
                        DataGridViewRow row = dgvDataReservasi.Rows[rowIndex];
                        string nomor = row.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                        if (Helper.Dao.OrderPenjualanDao.GetOrderPenjualanLunas(nomor))
                        {
                            Helper.MsgHelper.MsgWarning("Data tidak dapat di ubah karena nota sudah lunas!");
                        }
                        else
                        {
                            var mainForm = (MainForm)Application.OpenForms["MainForm"];
                            mainForm.LoadDataOrder(nomor, false);
                            Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        Helper.MsgHelper.MsgError(ex.Message);
                    }
                }
            }
            else if (((ToolStripMenuItem)sender).Name == mnUbahDelivery.Name && dgvDataDelivery.Rows.Count != 0)
            {
                try
                {
                    int rowIndex = dgvDataDelivery.SelectedCells[0].RowIndex;
                    DataGridViewRow row = dgvDataDelivery.Rows[rowIndex];
                    string nomor = row.Cells[NumberCellDataPenjualan.Nomor].Value.ToString();
                    if (Helper.Dao.OrderPenjualanDao.GetOrderPenjualanLunas(nomor))
                    {
                        Helper.MsgHelper.MsgWarning("Data tidak dapat di ubah karena nota sudah lunas!");
                    }
                    else
                    {
                        var mainForm = (MainForm)Application.OpenForms["MainForm"];
                        mainForm.LoadDataOrder(nomor, false);
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    Helper.MsgHelper.MsgError(ex.Message);
                }
            }
        }
        catch (Exception ex2)
        {
            Helper.MsgHelper.MsgError(ex2.Message);
        }
    }

    private void tabMenuData_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
    {
        if (e.TabPage.Name == tabDiTempat.Name)
        {
            LoadData(txtCariDiTempat.Text, 1, cboOperatorDiTempat.Text, cboStatusOrderDiTempat.Text, dgvDataDiTempat, Helper.JenisPembayaran.Semua);
        }
        else if (e.TabPage.Name == tabReservasi.Name)
        {
            LoadData(txtCariReservasi.Text, 2, cboOperatorReservasi.Text, cboJenisBayarReservasi.Text, dgvDataReservasi, Helper.JenisPembayaran.Semua);
        }
        else if (e.TabPage.Name == tabDelivery.Name)
        {
            LoadData(txtCariDelivery.Text, 3, cboOperatorDelivery.Text, cboJenisBayarDelivery.Text, dgvDataDelivery, Helper.JenisPembayaran.Semua);
        }
        else if (e.TabPage.Name == tabBelumBayar.Name)
        {
            LoadDataBlmBayar(dgvDataBlmLunas);
        }
        else if (e.TabPage.Name == tabPenjualan.Name)
        {
            LoadDataPenjualan(dgvDataPenjualan);
        }
    }

    private void MnGabungNotaOrder_Click(object sender, System.EventArgs e)
    {
        try
        {
            CheckGabungNota.Visible = true;
            HandleDisplayIndexOfDataGridColumn();
        }
        catch (Exception ex)
        {
            Helper.MsgHelper.MsgError(ex.Message);
        }
    }

    private void HandleDisplayIndexOfDataGridColumn()
    {
        if (CheckGabungNota.DisplayIndex == 0)
        {
            return;
        }

        var orderedColumns = dgvDataDiTempat.Columns.Cast<DataGridViewColumn>()
            .Select(c => new { c, c.DisplayIndex })
            .OrderBy(c => c.DisplayIndex)
            .ToArray();

        CheckGabungNota.DisplayIndex = 0;
        int displayIndex = 0;
        for (int i = 0; i < orderedColumns.Length; i++)
        {
            var column = orderedColumns[i];
            if (column.c == CheckGabungNota)
            {
                continue;
            }
            displayIndex++;
            column.c.DisplayIndex = displayIndex;
        }
    }

    private void MnBayarOrder_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (CheckGabungNota.Visible && GetSelectedgabungNotaRows().Count() > 1)
            {
                HandleMnBayarGabungNota();
            }
            else if (!CheckGabungNota.Visible || GetSelectedgabungNotaRows().Count() == 1)
            {
                UbahDataOrder(true, mnUbahDiTempat);
            }
            else
            {
                Helper.MsgHelper.MsgWarning("Silakan gabung nota terlebih dahulu.");
            }
        }
        catch (Exception ex)
        {
            Helper.MsgHelper.MsgError(ex.Message);
        }
    }

    private void HandleMnBayarGabungNota()
    {
        if (GetSelectedgabungNotaRows().Count() < 2)
        {
            Helper.MsgHelper.MsgWarning("Pilih minimal 2 Nota untuk di gabung.");
        }
        else if (!IsPelangganValidForGabungNota())
        {
            Helper.MsgHelper.MsgWarning("Hanya bisa menggabung nota dengan pelanggan yang sama.");
        }
        else if (!IsJenisPembayaranValid())
        {
            Helper.MsgHelper.MsgWarning("Ada data order yang sudah lunas terpilih.");
        }
        else 
        {
            var selectedNomors = GetSelectedgabungNotaRows()
                .Select(r => r.Cells[NumberCellDataPenjualan.Nomor].Value.ToString());
            var mainForm = (MainForm)Application.OpenForms["MainForm"];
            mainForm.LoadDataGabungNota(selectedNomors);
            Close();
        }
    }

    private bool IsPelangganValidForGabungNota()
    {
        var pelangganList = GetSelectedgabungNotaRows()
            .Select(r => r.Cells[NumberCellDataPenjualan.AtasNama].Value.ToString())
            .Distinct()
            .ToList();

        return pelangganList.Count == 1;
    }

    private bool IsJenisPembayaranValid()
    {
        var jenisBayarList = GetSelectedgabungNotaRows()
            .Select(r => r.Cells[NumberCellDataPenjualan.JenisBayar].Value.ToString().Trim())
            .Distinct();
        return jenisBayarList.All(j => j.Equals("BAYAR NANTI", StringComparison.OrdinalIgnoreCase));
    }

    private IEnumerable<DataGridViewRow> GetSelectedgabungNotaRows()
    {
        return dgvDataDiTempat.Rows.Cast<DataGridViewRow>()
            .Where(r => bool.Parse(r.Cells[NumberCellDataPenjualan.CheckGabungNota]?.Value?.ToString() ?? "false"));
    }

    private void MnKlikKananPenjualanRekapPenjualan_Click(object sender, System.EventArgs e)
    {
        try
        {
            var dtpTgl1 = dtpTanggalPenjualan.Value;
            var dtpTgl2 = dtpTanggalPenjualan.Value;
            if (cboPeriodePenjualan.Text.Equals("Harian", StringComparison.OrdinalIgnoreCase))
            {
                dtpTgl1 = dtpTanggalPenjualan.Value;
                dtpTgl2 = dtpTanggalPenjualan.Value;
            }
            else if (cboPeriodePenjualan.Text.Equals("Bulanan", StringComparison.OrdinalIgnoreCase))
            {
                dtpTgl1 = CymeNo.Helper.DateTimeHelper.GetFirstDayOfMonth(dtpTanggalPenjualan.Value);
                dtpTgl2 = CymeNo.Helper.DateTimeHelper.GetLastDayOfMonth(dtpTanggalPenjualan.Value);
            }
            else if (cboPeriodePenjualan.Text.Equals("Tahunan", StringComparison.OrdinalIgnoreCase))
            {
                dtpTgl1 = new DateTime(dtpTanggalPenjualan.Value.Year, 1, 1);
                dtpTgl2 = new DateTime(dtpTanggalPenjualan.Value.Year, 12, 31);
            }
            if (dgvDataPenjualan.DataSource is DataTable source)
            {
                var rows = source.Rows.Cast<DataRow>();
                if (rows.Count() > 0)
                {
                    var totTunai = rows.Sum(r => double.Parse(r["tunai"].ToString()));
                    var totNonTunai = 0d;
                    var totKeDebet = 0d;
                    var totKeKredit = 0d;
                    var totdgvDataPenjualan = rows.Sum(r => double.Parse(r["totalharga"].ToString()));
                    Laporan.PrintDirect.PrintOptionHelper.PrintPreviewMiniPOSRekap(Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota.RekapPenjualan, Laporan.PrintDirect.PrintDirectEnums.EnumPrintTipeNota.Rekap6cm, dtpTgl1, dtpTgl2, MainProgram.KodeUser, totTunai, totNonTunai, totKeDebet, totKeKredit, totdgvDataPenjualan);
                }
            }
        }
        catch (Exception ex)
        {
            Helper.MsgHelper.MsgError(ex.Message);
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
