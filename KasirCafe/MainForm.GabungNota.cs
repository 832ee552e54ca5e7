/*
 * Merges several saved orders into one bill on the main cashier form, and handles entering a
 * customer by card number. LoadDataGabungNota reads each order, copies header values into the
 * form's text boxes and fields, and collects every order's items. It then merges items that share
 * a code and unit into one grid row and, if any rows result, calls btnBayar_Click. The form fields
 * it sets (_NomorOrder, _KodePelanggan, _idMeja and others) are shared with the rest of MainForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using KasirCafe.Laporan;
using System.Threading.Tasks;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;
using OPenjualanDT = MobileService.Model.Entity.OPenjualanDTCafe;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;
using MobileService.Model.Entity;

namespace KasirCafe
{
    public partial class MainForm : Form
    {
        public void LoadDataGabungNota(IEnumerable<string> nomorOrders)
        {
            try
            {
                // The numbers are copied into a list and kept in the form. nomorOrders is also
                // enumerated again by the loop below, so a lazily built sequence is evaluated
                // twice.
                _nomorOrders = nomorOrders.ToList();

                // The grid is cleared before any loading. If an exception occurs later, the grid
                // stays empty or partly filled.
                dgvData.Rows.Clear();

                var list = new List<OPenjualanDT>();
                var listItem = new List<PenjualanDT>();
                var tallTasks = new List<Task<List<OPenjualanDT>>>();

                foreach (var nomor in nomorOrders)
                {
                    var nomor1 = nomor;
                    // Loaded one after another: every order is read through the one shared
                    // MainProgram.Conn, which parallel tasks would use at the same time.
                    var task =
                        Task.FromResult(OrderPenjualanDao.GetOPenjualans(nomor1));

                    tallTasks.Add(task);
                }

                var tasks = tallTasks.ToArray();
                // Task.FromResult only wraps a value that already exists, so each Dao call has
                // finished before its task is created. WaitAll therefore returns at once.
                Task.WaitAll(tasks);

                foreach (var task in tallTasks)
                {
                    list.AddRange(task.Result);
                }

                // Each order overwrites the same header boxes and fields, so the last order read
                // supplies the number, customer, table, totals and order type. Only the items are
                // gathered from all orders.
                foreach (var oPenjualanDt in list)
                {
                    _NomorOrder = oPenjualanDt.Nomor;
                    txtAtasNama.Text = oPenjualanDt.Pelanggan;
                    _KodePelanggan = oPenjualanDt.KodePelanggan;
                    txtKeterangan.Text = oPenjualanDt.Keterangan;
                    _TanggalUbahOrder = oPenjualanDt.Tanggal.Date;
                    txtMeja.Text = oPenjualanDt.KetMeja;
                
                    // The table IDs are looked up again for each order, so _idMeja ends up holding
                    // the last order's table IDs.
                    _idMeja = OrderPenjualanDao.GetListIDMeja(_NomorOrder);

                    txtSubTotal.Text = oPenjualanDt.SubTotal.ToString();
                    txtPotonganPersen.Text = oPenjualanDt.PotonganPersen.ToString();
                    txtPotonganRp.Text = oPenjualanDt.PotonganRp.ToString();
                    txtPajakPersen.Text = oPenjualanDt.PPnPersen.ToString();
                    txtPajakRp.Text = oPenjualanDt.PPnRp.ToString();
                    txtServicePersen.Text = oPenjualanDt.ServicePersen.ToString();
                    txtServiceRp.Text = oPenjualanDt.ServiceRp.ToString();
                    txtTotal.Text = oPenjualanDt.TotalHarga.ToString();

                    _StatusJenisOrder = oPenjualanDt.StatusKategoriOrder;

                    // Values other than 1, 2 or 3 leave the combo text as it was.
                    if (_StatusJenisOrder == 1)
                        cboKategoriOrder.Text = "DI TEMPAT";
                    else if (_StatusJenisOrder == 2)
                        cboKategoriOrder.Text = "RESERVASI";
                    else if (_StatusJenisOrder == 3)
                        cboKategoriOrder.Text = "DELIVERY";

                    listItem.AddRange(oPenjualanDt.ItemJual);

                    // With inclusive tax, the tax amount is replaced by HitungPajakInklusif
                    // rounded to whole units, e.g. 1818.18 becomes 1818. This runs once per order,
                    // so the last result stays.
                    if (JenisPajak == PengaturanHelper.EnumJenisPajak.PajakInklusif)
                    {
                        txtPajakRp.Text =
                            (Math.Round(HitungPajakInklusif(), 0)).ToString();
                    }
                }

                // Items with the same Kode and IDSatuan become one line. Jumlah, JumlahHarga and
                // Berat are summed, and every other field comes from the group's first item. For
                // example, 2 × K at 20000 in one order and 2 × K at 20000 in another become Jumlah
                // "4" and JumlahHarga "40000". double.Parse throws on a non-numeric string, and
                // the catch below reports it.
                var listItemGrouping =
                    listItem.GroupBy(
                            p =>
                            new
                                {
                                    p.Kode,
                                    p.IDSatuan
                                })
                        .Select(g => new PenjualanDT
                                     {
                                         Kode = g.Key.Kode,
                                         IDSatuan = g.Key.IDSatuan,
                                         NamaBarang = g.First().NamaBarang,
                                         Satuan = g.First().Satuan,
                                         Jumlah = g.Sum(p => double.Parse(p.Jumlah)).ToString(),
                                         HargaJual = g.First().HargaJual,
                                         DiskonPersen = g.First().DiskonPersen,
                                         DiskonRp = g.First().DiskonRp,
                                         JumlahHarga = g.Sum(p => double.Parse(p.JumlahHarga)).ToString(),
                                         Berat = g.Sum(p => double.Parse(p.Berat)).ToString(),
                                         IDJenisPelanggan = g.First().IDJenisPelanggan,
                                         KodePegawai = g.First().KodePegawai,
                                         StatusStokMinus = g.First().StatusStokMinus,
                                         StatusOpenPrice = g.First().StatusOpenPrice,
                                         PajakRp = g.First().PajakRp,
                                         PajakPersen = g.First().PajakPersen,
                                         StatusPajak = g.First().StatusPajak,
                                         KodeDokter = g.First().KodeDokter,
                                         Serial = g.First().Serial,
                                         Catatan = g.First().Catatan,
                                         NoTambahMenu = g.First().NoTambahMenu,
                                     }).ToList();

                foreach (var penjualanDt in listItemGrouping)
                {
                    int rows = dgvData.Rows.Add();
                    DataGridViewRow row = dgvData.Rows[rows];

                    Double hargaJual;
                    // TryParse sets the value to 0 when the text cannot be parsed, so a bad
                    // discount or price shows as 0 instead of stopping the load.
                    Double.TryParse(penjualanDt.HargaJual, out hargaJual);

                    Double diskonRp;
                    Double.TryParse(penjualanDt.DiskonRp, out diskonRp);

                    Double diskonPersen;
                    Double.TryParse(penjualanDt.DiskonPersen, out diskonPersen);

                    Double jumlah;
                    Double.TryParse(penjualanDt.Jumlah, out jumlah);

                    // The per-unit discount, taken from the first item only, is multiplied by the
                    // merged quantity. For example, 4 × 500 gives 2000.
                    Double diskonTotal = jumlah * diskonRp;

                    row.Cells[NumberCellsDataOrder.Nama].Value = penjualanDt.NamaBarang;
                    row.Cells[NumberCellsDataOrder.QTY].Value = penjualanDt.Jumlah;
                    row.Cells[NumberCellsDataOrder.Total].Value =
                        NumberHelper.Separator(penjualanDt.JumlahHarga);
                    row.Cells[NumberCellsDataOrder.Catatan].Value = penjualanDt.Catatan;

                    row.Cells[NumberCellsDataOrder.HargaJual].Value = penjualanDt.HargaJual;

                    row.Cells[NumberCellsDataOrder.DiskonTotal].Value = diskonTotal;

                    row.Cells[NumberCellsDataOrder.DiskonItem].Value = diskonRp;
                    row.Cells[NumberCellsDataOrder.DiskonPersen].Value = diskonPersen;

                    row.Cells[NumberCellsDataOrder.PajakRP].Value = penjualanDt.PajakRp;
                    row.Cells[NumberCellsDataOrder.PajakPersen].Value = penjualanDt.PajakPersen;

                    // Data asli
                    row.Cells[NumberCellsDataOrder.Kode].Value = penjualanDt.Kode;
                    row.Cells[NumberCellsDataOrder.IDSatuan].Value = penjualanDt.IDSatuan;

                    row.Cells[NumberCellsDataOrder.KodePegawai].Value = penjualanDt.KodePegawai;
                    row.Cells[NumberCellsDataOrder.StatusPajak].Value = penjualanDt.StatusPajak;

                    row.Cells[NumberCellsDataOrder.NoTambahMenu].Value = penjualanDt.NoTambahMenu;
                }

                // The form moves straight on to payment only when at least one item was merged.
                // Orders without items leave the grid empty and no payment is started.
                if (dgvData.Rows.Count > 0)
                {
                    btnBayar_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or merging is shown as a message rather than thrown,
                // so the caller does not learn of it.
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void txtAtasNama_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Return key starts the customer lookup. Other keys pass through
                // unchanged.
                if (e.KeyCode == Keys.Return)
                {
                    //ganti pelanggan refresh
                    if ((dgvData.Rows.Count > 0))
                    {
                        // Changing the customer while items are on screen needs confirmation. If
                        // the user declines, the method returns and nothing changes. If the grid
                        // is empty, no question is asked.
                        if (!(MsgHelper.MsgKonfirmasi("Mengganti pelanggan akan merefresh semua data.\nLanjutkan?")))
                        {
                            return;
                        }

                        else
                        {
                            Kosong();
                        }
                    }

                    // The typed text is used as a card number. If nothing matches, the loop does
                    // not run and the text and customer fields stay as they were.
                    List<PelangganInput> list = PelangganDao.GetPelangganByNomorKartu(txtAtasNama.Text);

                    // When several customers match, each one overwrites the fields in turn, so the
                    // last match wins.
                    foreach (PelangganInput pelangganInput in list)
                    {
                        _KodePelanggan = pelangganInput.Kode;
                        _IDJenisPelanggan = pelangganInput.IdJenisPelanggan.ToString();

                        txtAtasNama.Text = pelangganInput.Nama;

                        // The note is rebuilt from the customer name that was just filled in,
                        // which is why this line must come after the name is set.
                        txtKeterangan.Text = KetTransaksiHelper.Penjualan(txtAtasNama.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void txtAtasNama_Enter(object sender, EventArgs e)
        {
            try
            {
                // On focus, all the text in the inner DungeonTB box is selected, so the next
                // keystrokes replace the old card number or name.
                txtAtasNama.DungeonTB.SelectAll();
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
            // Managed components are released only when disposing is true. The base Dispose is
            // called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
