/*
 * Answers client requests that arrive over a WebSocket for the Pembelian, Retur and Hutang
 * screens, with each request doing one database round trip and sending one reply. Each handler
 * opens its own DbContextFbird in a using block, stores a new repository in one of three shared
 * fields, and calls a single repository method with the request arguments. The context is disposed
 * when the block ends, before any reply is built. The handler then passes its result, or a Pesan
 * built from a status string, to ConvertMessageToJson together with the caller's header, and sends
 * the JSON back on the same socket. BayarHutang is the one handler that sends nothing back and
 * only touches listBox1.
 */
using AxataModernUI.Controls;
using CymeNo.Helper.Model;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region PembelianNonBarcode
        /// <summary>
        /// Reads the rows for one Kode and IDSatuan pair and replies with them as a list. ToList
        /// runs inside the using block, so a deferred sequence is fully read while the context is
        /// still open.
        /// </summary>
        private void GetGantiSatuan(string header, string Kode, int IDSatuan, WebSocket ws)
        {
            List<PembelianDT> obj = new List<PembelianDT>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                // The shared field is replaced on every request and wraps a context that is
                // disposed when this block ends. It is only valid inside the block, and all
                // Pembelian handlers overwrite the same field.
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetGantiSatuan(Kode, IDSatuan).ToList();
            }
            // If the repository throws, this line is skipped: the using block still disposes the
            // context, no reply is sent, and the exception propagates to whoever dispatched the
            // request.
            result = ConvertMessageToJson(header, obj);
            // WebSocket.Send writes the frame synchronously, so the handler returns only after the
            // reply has been handed to the socket.
            ws.Send(result);
        }

        /// <summary>
        /// Returns the DataTable for one Nomor unchanged. A table with no rows is still serialized
        /// and sent, so the client always gets an answer to this request.
        /// </summary>
        private void GetPembelian(string header, string Nomor, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetPembelian(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Forwards the search text, supplier name, Kategori and SubKategori filters, the Date1 to
        /// Date2 range and the TampilkanOrderNol flag. The handler does not compare Date1 with
        /// Date2, so any range rules are left to the repository.
        /// </summary>
        private void GetCBPembelianSupplier(string header, string Kriteria, string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2, bool TampilkanOrderNol, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetCBPembelianSupplier(Kriteria, NamaSupplier, Kategori, SubKategori, Date1, Date2, TampilkanOrderNol);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Follows the same read path as GetGantiSatuan, but the rows are typed as OPembelianDT and
        /// selected by NomorOrder.
        /// </summary>
        private void GetOPembelians(string header, string NomorOrder, WebSocket ws)
        {
            List<OPembelianDT> obj = new List<OPembelianDT>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetOPembelians(NomorOrder).ToList();
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Saves the rows in obj and turns the repository's status string into a Pesan. For
        /// example, "Berhasil" gives Status "success" with Keterangan "Data Berhasil Disimpan", and
        /// any other text S gives Status "error" with S as the Keterangan.
        /// </summary>
        private void SimpanOrderPembelian(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.SimpanOrderPembelian(obj);
            }
            // This is an exact, case-sensitive comparison, so "berhasil" or "Berhasil " falls to
            // the error branch. A null status also lands there and produces a null Keterangan.
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }
        /// <summary>
        /// Same flow and same success text as SimpanOrderPembelian, but the rows go to
        /// UbahOrderPembelian.
        /// </summary>
        private void UbahOrderPembelian(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.UbahOrderPembelian(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }
        /// <summary>
        /// kodeuser is passed to the repository along with the rows. On success the Keterangan is
        /// "Data Berhasil Dihapus" instead of the save text.
        /// </summary>
        private void HapusOrderPembelian(DataTable obj, string kodeuser, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.HapusOrderPembelian(obj, kodeuser);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// Returns the detail rows for one Nomor as a single DataTable, with no filtering in the
        /// handler.
        /// </summary>
        private void GetOrderPembelianDetail(string header, string Nomor, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetOrderPembelianDetail(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Here the repository builds the Pesan itself. Only a Status of exactly "Berhasil" is
        /// rewritten to "success"; the Keterangan and every other Status reach the client exactly
        /// as the repository set them.
        /// </summary>
        private void GetStatusPembelian(string header, string Nomor, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetStatusPembelian(Nomor);
            }

            // The repository must return a non-null Pesan. obj.Status is read without a check, so
            // a null result would throw before any reply is sent.
            if (obj.Status == "Berhasil")
            {
                obj.Status = "success";
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Applies the same status-to-Pesan mapping as the order saves to the rows handed to
        /// SimpanUbahHargaJual.
        /// </summary>
        private void SimpanUbahHargaJual(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.SimpanUbahHargaJual(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// Uses the same filter set as GetCBPembelianSupplier, minus the Kriteria text and the
        /// TampilkanOrderNol flag, and replies with the table GetPKMSupplier returns.
        /// </summary>
        private void GetPKMSupplier(string header, string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                obj = _repositoryPembelian.GetPKMSupplier(NamaSupplier, Kategori, SubKategori, Date1, Date2);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Leadtime arrives as a string and is passed on unparsed with kodeuser, so any conversion
        /// or validation happens in the repository. The reply goes through the shared Pesan
        /// mapping.
        /// </summary>
        private void UpdateLeadTime(string Leadtime, string kodeuser, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.UpdateLeadTime(Leadtime, kodeuser);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// Sends one Nomor to PerbaikanStokPembelian and reports the returned status through the
        /// same Pesan mapping as the write handlers.
        /// </summary>
        private void PerbaikanStokPembelian(string header, string Nomor, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                status = _repositoryPembelian.PerbaikanStokPembelian(Nomor);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        #endregion

        #region ReturPembelian
        /// <summary>
        /// Returns a DataSet rather than a single table, so one reply can carry several tables for
        /// the given Nomor. The whole set is passed to ConvertMessageToJson as one value.
        /// </summary>
        private void GetPBNotas(string header, string Nomor, WebSocket ws)
        {
            DataSet obj = new DataSet();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                // The Retur handlers share _repositoryRetur the same way the Pembelian handlers
                // share their field: a new instance per request, tied to a context that ends with
                // the block.
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetPBNotas(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Unlike the Pembelian saves, the repository returns a finished Pesan here and it is sent
        /// without remapping. The client therefore sees the Status exactly as the repository wrote
        /// it, with no "Berhasil" to "success" rewrite.
        /// </summary>
        private void SimpanReturPembelian(DataTable obj, string header, WebSocket ws)
        {
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                aksi = _repositoryRetur.SimpanReturPembelian(obj);
            }
            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// cariRetur, NomorOrKode and NamaCari are forwarded in this order. The handler itself does
        /// not decide which search field applies.
        /// </summary>
        private void GetDataBarangRetur(string header, string cariRetur, string NomorOrKode, string NamaCari, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetDataBarangRetur(cariRetur, NomorOrKode, NamaCari);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Deletes through HapusReturPembelianToko. A status of exactly "Berhasil" becomes success
        /// with "Data Berhasil Dihapus"; anything else is returned as the error text.
        /// </summary>
        private void HapusReturPembelianToko(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                status = _repositoryRetur.HapusReturPembelianToko(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// Replies with the DataTable GetReturPembelian builds for the given Nomor.
        /// </summary>
        private void GetReturPembelian(string header, string Nomor, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetReturPembelian(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        #endregion

        #region ReturPenjualan

        /// <summary>
        /// Mirrors GetPBNotas but fills the DataSet from GetPJNotas, so several tables for one
        /// Nomor travel in one message.
        /// </summary>
        private void GetPJNotas(string header, string Nomor, WebSocket ws)
        {
            DataSet obj = new DataSet();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetPJNotas(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Saves the rows through SimpanReturPenjualan and maps the returned status string to a
        /// success or error Pesan in the same way as the Pembelian writes.
        /// </summary>
        private void SimpanReturPenjualan(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                status = _repositoryRetur.SimpanReturPenjualan(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }
            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// In this method Nomor comes before header, the reverse of GetReturPenjualan, so callers
        /// must pass arguments in this order. Swapping them would query with the header text and
        /// send the reply under the number.
        /// </summary>
        private void GetCekBarangTidakAktif(string Nomor, string header, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetCekBarangTidakAktif(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Has the same parameter order and reply shape as GetCekBarangTidakAktif, but calls the
        /// RPembelian variant of the repository check.
        /// </summary>
        private void GetCekBarangTidakAktifRPembelian(string Nomor, string header, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetCekBarangTidakAktifRPembelian(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Replies with the table GetReturPenjualan returns for one Nomor.
        /// </summary>
        private void GetReturPenjualan(string header, string Nomor, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.GetReturPenjualan(Nomor);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// This is one of four handlers that take the same ReturKembaliBarang object. Each opens
        /// its own context and sends its own Pesan, so nothing in this class links them into one
        /// unit of work, and the caller decides the order they run in.
        /// </summary>
        private void SimpanReturKembaliBarangInternal(ReturKembaliBarang retur, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.SimpanReturKembaliBarangInternal(retur);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Passes the same retur object to SimpanDetailReturKembaliBarang and forwards the returned
        /// Pesan without changing Status or Keterangan.
        /// </summary>
        private void SimpanDetailReturKembaliBarang(ReturKembaliBarang retur, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.SimpanDetailReturKembaliBarang(retur);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Hands retur to SimpanTransaksiPoinReturKembaliBarang in a fresh context. The resulting
        /// Pesan is sent as is, so a failure here does not affect replies from the other three
        /// calls.
        /// </summary>
        private void SimpanTransaksiPoinReturKembaliBarang(ReturKembaliBarang retur, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.SimpanTransaksiPoinReturKembaliBarang(retur);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Hands retur to SimpanJurnalReturKembaliBarang in a fresh context and sends the
        /// repository's Pesan unchanged under the caller's header.
        /// </summary>
        private void SimpanJurnalReturKembaliBarang(ReturKembaliBarang retur, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryRetur = new ReturRepository(context);
                obj = _repositoryRetur.SimpanJurnalReturKembaliBarang(retur);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }
        #endregion

        #region Hutang
        /// <summary>
        /// Searches by name, then logs the match count to listBox1 before building the reply. For
        /// name "abc" with 3 matches, the log line reads "Cari Hutang berdasarkan nama : 'abc',
        /// results: 3".
        /// </summary>
        private void GetByNameHandlerHutang(string name, string header, WebSocket ws)
        {
            List<Hutang> obj = new List<Hutang>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetByNameHutang(name).ToList();
            }
            // Invoke runs the Items.Add on the thread that owns listBox1 and waits for it to
            // finish. A busy UI thread therefore delays the reply, and if the form's handle is
            // gone the exception stops the reply from being sent.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("Cari Hutang berdasarkan nama : '{0}', results: {1}", name, obj.Count))));
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Applies no filter. Everything GetAllHutang yields is materialized with ToList and sent
        /// in one message, so the reply grows with the stored data.
        /// </summary>
        private void GetAllHutang(string header, WebSocket ws)
        {
            List<Hutang> obj = new List<Hutang>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetAllHutang().ToList();
            }
            // With 12 rows, the line added is "get all hutang, results: 12", written before the
            // JSON is built.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get all hutang, results: {0}", obj.Count))));
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Reads the detail rows for one supplier and logs their count to listBox1 the same way
        /// GetAllHutang does.
        /// </summary>
        private void GetDetailHutang(string header, string supplier, WebSocket ws)
        {
            List<DetailHutang> obj = new List<DetailHutang>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetDetailHutang(supplier).ToList();
            }
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get detail hutang, results: {0}", obj.Count))));
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }
        /// <summary>
        /// Takes no header or WebSocket and sends no reply. The int returned by the repository only
        /// decides whether listBox1 gets an entry: zero or a negative value leaves the list
        /// unchanged.
        /// </summary>
        private void BayarHutang(BayarHutang obj)
        {
            int result = 0;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                result = _repositoryHutang.BayarHutang(obj);
            }
            if (result > 0)
            {

                string data = "";
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));
            }
        }

        /// <summary>
        /// Returns the deposit list for one supplier, materialized with ToList before the context
        /// is disposed.
        /// </summary>
        private void GetDepositSupplier(string header, string supplier, WebSocket ws)
        {
            List<Deposit> obj = new List<Deposit>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetDepositSupplier(supplier).ToList();
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Takes kode before header. Like GetStatusPembelian, it only rewrites a Status of exactly
        /// "Berhasil" to "success", and the same non-null Pesan precondition applies at the check
        /// below.
        /// </summary>
        private void GetSaldoHutangSupplier(string kode, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetSaldoHutangSupplier(kode);
            }

            if (obj.Status == "Berhasil")
            {
                obj.Status = "success";
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// NameSorting and sort are forwarded as plain strings together with the search, Alamat and
        /// Kota filters. How sorting is applied is left to the repository.
        /// </summary>
        private void GetSaldoAwalSupplier(string header, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string sort, WebSocket ws)
        {
            List<DTSPSaldoAwal> obj = new List<DTSPSaldoAwal>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetSaldoAwalSupplier(CariNamaOrKode, Alamat, Kota, NameSorting, sort).ToList();
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Produces the same outcomes as the other writes, but each branch builds and sends its own
        /// reply. A change to the message format has to be made in both branches.
        /// </summary>
        private void SimpanSaldoAwalHutang(DTSaldoAwalSupplier obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                status = _repositoryHutang.SimpanSaldoAwalHutang(obj);
            }

            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
                string result = ConvertMessageToJson(header, aksi);
                ws.Send(result);
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;

                string result = ConvertMessageToJson(header, aksi);
                ws.Send(result);
            }
        }

        /// <summary>
        /// Takes kode before header, like GetSaldoHutangSupplier, and applies the same "Berhasil"
        /// to "success" rewrite to the repository's Pesan.
        /// </summary>
        private void GetSaldoHutangPerNota(string kode, string header, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetSaldoHutangPerNota(kode);
            }

            if (obj.Status == "Berhasil")
            {
                obj.Status = "success";
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Forwards the search text, Alamat and the sorting pair to GetListHutang and replies with
        /// the resulting table.
        /// </summary>
        private void GetListHutang(string header, string CariNamaOrKode, string Alamat, string NameSorting, string sort, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetListHutang(CariNamaOrKode, Alamat, NameSorting, sort);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// This is one of two GetHistoriHutang overloads, selected by its DateTime parameters. It
        /// forwards the Awal to Akhir range, NamaSupplier, TextCari and the ModeDetail flag.
        /// </summary>
        private void GetHistoriHutang(string header, DateTime Awal, DateTime Akhir, string NamaSupplier, string TextCari, bool ModeDetail, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetHistoriHutang(Awal, Akhir, NamaSupplier, TextCari, ModeDetail);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Saves added rows through SimpanTambahHutang and reports the status through the shared
        /// mapping: exactly "Berhasil" is success, anything else is an error carrying the text.
        /// </summary>
        private void SimpanTambahHutang(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                status = _repositoryHutang.SimpanTambahHutang(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }
        /// <summary>
        /// Same flow as SimpanTambahHutang, but the rows go to SimpanHutang instead.
        /// </summary>
        private void SimpanHutang(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                status = _repositoryHutang.SimpanHutang(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// Returns the table of entries for one KodeSupplier, with no filtering in the handler.
        /// </summary>
        private void GetHutang(string header, string KodeSupplier, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetHutang(KodeSupplier);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Removes rows through HapusHutang and reports the status with the same mapping and
        /// Keterangan text as the save handlers.
        /// </summary>
        private void HapusHutang(DataTable obj, string header, WebSocket ws)
        {
            string status = "";
            Pesan aksi = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                status = _repositoryHutang.HapusHutang(obj);
            }
            if (status == "Berhasil")
            {
                aksi.Status = "success";
                aksi.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                aksi.Status = "error";
                aksi.Keterangan = status;
            }

            result = ConvertMessageToJson(header, aksi);
            ws.Send(result);
        }

        /// <summary>
        /// This is the other GetHistoriHutang overload. A single string goes to the repository's
        /// matching overload, and the compiler picks this version when the call passes a string
        /// instead of dates.
        /// </summary>
        private void GetHistoriHutang(string header, string data, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetHistoriHutang(data);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// JumlahHari is an int passed through unchanged. Zero or negative values are not rejected
        /// here, so their meaning depends on the repository query.
        /// </summary>
        private void GetListHutangjatuhTempo(string header, int JumlahHari, WebSocket ws)
        {
            DataTable obj = new DataTable();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);

                obj = _repositoryHutang.GetListHutangjatuhTempo(JumlahHari);
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// Checks one Nomor and passes along the repository's Pesan. Only an exact "Berhasil"
        /// Status is rewritten to "success", so the client can treat any other value as a refusal
        /// with its Keterangan.
        /// </summary>
        private void GetCekHapusHistoriHutang(string header, string Nomor, WebSocket ws)
        {
            Pesan obj = new Pesan();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetCekHapusHistoriHutang(Nomor);
            }

            if (obj.Status == "Berhasil")
            {
                obj.Status = "success";
            }
            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }

        /// <summary>
        /// The repository returns a set of DataTables keyed by string for one NomorBukti. The whole
        /// dictionary goes to ConvertMessageToJson as one value, so all the tables arrive in a
        /// single message.
        /// </summary>
        private void GetDetailBayarHutang(string header, string NomorBukti, WebSocket ws)
        {
            Dictionary<string, DataTable> obj = new Dictionary<string, DataTable>();
            string result;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryHutang = new HutangRepository(context);
                obj = _repositoryHutang.GetDetailBayarHutang(NomorBukti);
            }

            result = ConvertMessageToJson(header, obj);
            ws.Send(result);
        }
        #endregion
    }
}
