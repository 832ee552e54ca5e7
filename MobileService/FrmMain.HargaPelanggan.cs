/*
 * WebSocket request handlers that each call one BarangJasaRepository, BarcodeRepository or
 * PelangganRepository method against a Firebird database context and answer on the caller's socket
 * with JSON. Most handlers follow the same path: open a new DbContextFbird in a using block, build
 * a repository on it into a shared form field, call one repository method, let the context
 * dispose, then send ConvertMessageToJson(header, result) through ws.Send. A Pesan status of
 * "Berhasil" is rewritten to "success", and string results from save calls become a Pesan marked
 * "success" or "error". Several customer handlers also log a line to listBox1 through Invoke,
 * which runs the change on the list box's owning thread.
 */
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using CymeNo.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;
using System.Windows.Forms;
using AxataModernUI.Controls;
using AxataModernUI.Other;
using NLog;
using System.Timers;
using System.Net.Http;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        /// <summary>
        /// Forwards KodeBarang, IDSatuan and HargaBeli unchanged to the repository and relays its
        /// Pesan. Only a "Berhasil" status is translated, so any other status the repository sets
        /// reaches the client unchanged.
        /// </summary>
        private void GetHargaBeliPembelian(string KodeBarang, string IDSatuan, Double HargaBeli, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            // The context lives only for this block and is disposed before the reply is built. The
            // repository stored in _repositoryBarangJasa is therefore usable only inside the
            // block, and every handler that uses the field overwrites it.
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetHargaBeliPembelian(KodeBarang, IDSatuan, HargaBeli);
            }

            // The comparison is exact and case-sensitive. A Status of "Berhasil" is sent as
            // "success", while any other string, including null, is passed on as it stands.
            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            // The reply pairs the caller's header with the Pesan, so the client can match the
            // answer to the request it sent on the same socket.
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Uses the same Pesan pattern as GetHargaBeliPembelian but needs only KodeBarang. Whatever
        /// the repository reports for it is relayed, with only the "Berhasil" status rewritten.
        /// </summary>
        private void GetSatuanTerkecil(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetSatuanTerkecil(KodeBarang);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Returns a DataTable rather than a Pesan, so no status rewrite happens. The table the
        /// repository returns replaces the empty one created here and is handed to
        /// ConvertMessageToJson unchanged.
        /// </summary>
        private void DTHGSatuanPembelian(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGSatuanPembelian(KodeBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// Same DataTable relay as DTHGSatuanPembelian, but it calls the repository's
        /// DTHGPelangganAPI method for KodeBarang.
        /// </summary>
        private void DTHGPelanggan(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGPelangganAPI(KodeBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// Same DataTable relay, calling DTHGSatuanAPI for KodeBarang.
        /// </summary>
        private void DTHGSatuan(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGSatuanAPI(KodeBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// The caller-supplied data table is passed to the repository together with KodeBarang.
        /// This handler neither reads nor changes it; only the table the repository returns is sent
        /// back.
        /// </summary>
        private void DTHGPelangganMultiSatuan(string KodeBarang, DataTable data
            , string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGPelangganMultiSatuanAPI(KodeBarang, data);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// Same DataTable relay, calling DTHGJumlahAPI for KodeBarang.
        /// </summary>
        private void DTHGJumlah(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGJumlahAPI(KodeBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// Like DTHGPelangganMultiSatuan, but it also forwards SatuanKecil. The argument order
        /// KodeBarang, SatuanKecil, data must match the repository method, because swapped strings
        /// of the same type would still compile.
        /// </summary>
        private void DTHGJumlahMultiSatuan(string KodeBarang, string SatuanKecil,
            DataTable data, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGJumlahMultiSatuanAPI(KodeBarang, SatuanKecil, data);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// HargaBeli, Persen and PenyesuaianHarga go to the repository's DTHGLevelHarga as given.
        /// Any price worked out from them is computed there; this handler only serializes the
        /// resulting table.
        /// </summary>
        private void DTHGLevelHarga(string KodeBarang,
            double HargaBeli,
            double Persen,
            bool PenyesuaianHarga, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.DTHGLevelHarga(KodeBarang, HargaBeli, Persen, PenyesuaianHarga);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// NamaTable, Nama and Status are passed straight through with no checks here, so empty or
        /// null arguments reach the repository as they are.
        /// </summary>
        private void GetIdAtributBarang(string NamaTable, string Nama, string Status, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetIdAtributBarang(NamaTable, Nama, Status);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same as GetIdAtributBarang but without the Status argument, calling the repository's
        /// detail variant.
        /// </summary>
        private void GetIdAtributBarangDetail(string NamaTable, string Nama, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetIdAtributBarangDetail(NamaTable, Nama);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// ToList inside the using block forces the repository's sequence to be enumerated while
        /// the context is open. If that sequence is deferred, enumerating it after the block would
        /// touch a disposed context.
        /// </summary>
        private void GetDataBarangKartuStok(string Nama, string header, WebSocketSharp.WebSocket ws)
        {
            List<LbCariBarang> list = new List<LbCariBarang>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                list = _repositoryBarangJasa.GetDataBarangKartuStok(Nama).ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Takes no filter and returns a plain list of strings from the repository, materialized
        /// inside the block for the same reason as GetDataBarangKartuStok.
        /// </summary>
        private void GetBarangWithPhoto(string header, WebSocketSharp.WebSocket ws)
        {
            List<string> list = new List<string>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                list = _repositoryBarangJasa.GetBarangWithPhoto().ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// The parameter order here is header, Kode, ws, unlike the KodeBarang-first handlers
        /// above. Callers must pass arguments in this order.
        /// </summary>
        private void GetKodeSupplierBarang(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetKodeSupplierBarang(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetNamaSupplierBarang.
        /// </summary>
        private void GetNamaSupplierBarang(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetNamaSupplierBarang(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode. Whatever value and format the repository puts in the
        /// Pesan is sent untouched.
        /// </summary>
        private void GetExpiredDateBarang(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetExpiredDateBarang(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetJumlahMinimalBarang.
        /// </summary>
        private void GetJumlahMinimalBarang(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetJumlahMinimalBarang(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetStatusOpenPrice.
        /// </summary>
        private void GetStatusOpenPrice(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetStatusOpenPrice(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetStatusUbahDiskon.
        /// </summary>
        private void GetStatusUbahDiskon(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetStatusUbahDiskon(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Filters by Nama and StatusBarang in the repository and sends back the whole DataTable it
        /// returns.
        /// </summary>
        private void GetBarangJasaTablet(string Nama, string StatusBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                dt = _repositoryBarangJasa.GetBarangJasaTablet(Nama, StatusBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }
      
        /// <summary>
        /// The repository returns a string rather than a Pesan. Exactly "Berhasil" means saved and
        /// produces Status "success" with Keterangan "Data Berhasil Disimpan". Any other text,
        /// including empty or null, becomes Status "error" with that text as Keterangan.
        /// </summary>
        private void SimpanStatusFavorit(string KodeBarang, int STATUSFAVORIT, string header, WebSocketSharp.WebSocket ws)
        {
            var Berhasil = "";
            var Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Berhasil = _repositoryBarangJasa.SimpanStatusFavorit(KodeBarang, STATUSFAVORIT);
            }

            // An exact, case-sensitive match, so a return of "berhasil" in lower case would take
            // the error branch.
            if (Berhasil == "Berhasil")
            {
                Psn.Status = "success";
                Psn.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                Psn.Status = "error";
                Psn.Keterangan = Berhasil;
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// idSatuan is an int here, whereas GetHargaBeliPembelian takes IDSatuan as a string. The
        /// result is a HargaBarangPenjualan entity rather than a Pesan, so there is no status
        /// rewrite; it starts as the type's default and is replaced by the repository result.
        /// </summary>
        private void GetHargaBarangPenjualanAPI(string header, string kodeBarang, int idSatuan, WebSocketSharp.WebSocket ws)
        {
            HargaBarangPenjualan data = default(HargaBarangPenjualan);
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                data = _repositoryBarangJasa.GetHargaBarangPenjualanAPI(kodeBarang, idSatuan);          
            }
            var res = ConvertMessageToJson(header, data);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetBarangLevelHarga.
        /// </summary>
        private void GetBarangLevelHarga(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetBarangLevelHarga(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetCekStatusLevelHarga.
        /// </summary>
        private void GetCekStatusLevelHarga(string header, string Kode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetCekStatusLevelHarga(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Keyed by Barcode rather than by an item code; otherwise the same Pesan relay.
        /// </summary>
        private void GetDiskon(string header, string Barcode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(database);
                Psn = _repositoryBarangJasa.GetDiskon(Barcode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Uses BarcodeRepository and the separate _repositoryBarcode field, which is reassigned on
        /// every call just like _repositoryBarangJasa.
        /// </summary>
        private void GetSatuanAndBarcodes(string kodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarcode = new BarcodeRepository(database);
                dt = _repositoryBarcode.GetSatuanAndBarcodes(kodeBarang);
            }
            var res = ConvertMessageToJson(header, dt);
            ws.Send(res);
        }

        /// <summary>
        /// Passes both kodeBarang and barcode to the barcode repository in that order and relays
        /// its Pesan.
        /// </summary>
        private void GetHargaSatuan(string header, string kodeBarang, string barcode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarcode = new BarcodeRepository(database);
                Psn = _repositoryBarcode.GetHargaSatuan(kodeBarang, barcode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }      

        /// <summary>
        /// Barcode-only lookup on the barcode repository, with the same "Berhasil" to "success"
        /// rewrite.
        /// </summary>
        private void GetSatuan(string header, string Barcode, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryBarcode = new BarcodeRepository(database);
                Psn = _repositoryBarcode.GetSatuan(Barcode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        #region CLIENT-HANDLER

        /// <summary>
        /// Any positive result from SavePelanggan counts as saved. On success the reply payload is
        /// obj.Kode as a string rather than a Pesan, so clients of this header must handle two
        /// reply shapes. Zero or a negative result sends an error Pesan with "Data Gagal Disimpan".
        /// </summary>
        void SaveHandlerPelanggan(Pelanggan obj, string header, WebSocketSharp.WebSocket ws)
        {
            int result = 0;
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                result = _repositoryPelanggan.SavePelanggan(obj);
            }
            if (result > 0)
            {
                string data = string.Format("Add new pelanggan: {0} -> {1}",
                    obj.Kode, obj.Nama);
                // Invoke runs Items.Add on the thread that owns listBox1 and waits for it to
                // finish, so the log line is written before the reply is sent.
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));

                var res = ConvertMessageToJson(header, obj.Kode.ToString());
                ws.Send(res);
            }
            else
            {
                var Psn = new Pesan();
                Psn.Status = "error";
                Psn.Keterangan = "Data Gagal Disimpan";
                var res = ConvertMessageToJson(header, Psn);
                ws.Send(res);
            }
        }

        /// <summary>
        /// Takes no header or socket, so it sends no reply whatever the outcome. A result of zero
        /// or less also leaves no line in listBox1, so a failed update is silent.
        /// </summary>
        void UpdateHandlerPelanggan(Pelanggan obj)
        {
            int result = 0;
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                result = _repositoryPelanggan.UpdatePelanggan(obj);
            }
            if (result > 0)
            {
                string data = string.Format("Update old pelanggan: {0} -> {1}",
                      obj.Kode, obj.Nama);
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));
            }
        }

        /// <summary>
        /// Mirrors UpdateHandlerPelanggan: no reply is sent, and a line is logged only when
        /// DeletePelanggan returns a positive count.
        /// </summary>
        void DeleteHandlerPelanggan(Pelanggan obj)
        {
            int result = 0;
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                result = _repositoryPelanggan.DeletePelanggan(obj);
            }
            if (result > 0)
            {
                string data = string.Format("Hapus Pelanggan lama: {0} -> {1}",
                    obj.Kode, obj.Nama);
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));
            }
        }

        /// <summary>
        /// The list is materialized inside the using block, so Count is known once the context has
        /// closed. For example, name "ab" with 3 matches logs "Cari data berdasarkan nama : 'ab',
        /// results: 3" before the list is sent.
        /// </summary>
        void GetByNameHandlerPelanggan(string name, string header, WebSocketSharp.WebSocket ws)
        {
            List<Pelanggan> list = new List<Pelanggan>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetByNamePelanggan(name).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add($"Cari data berdasarkan nama : '{name}', results: {list.Count}")));

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Sends every record the repository returns in a single reply. No paging or limit is
        /// applied in this handler.
        /// </summary>
        void GetAllPelanggan(string header, WebSocketSharp.WebSocket ws)
        {
            List<Pelanggan> list = new List<Pelanggan>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetAllPelanggan().ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add($"get all data, results: {list.Count}")));

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Filters by Nama and returns AtributPelanggan items. Its log line uses the same "get all
        /// data" text as GetAllPelanggan, so a list box entry alone does not show which handler
        /// ran.
        /// </summary>
        void GetJenisPelanggans(string header, string Nama, WebSocketSharp.WebSocket ws)
        {
            List<AtributPelanggan> list = new List<AtributPelanggan>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetJenisPelanggans(Nama).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add($"get all data, results: {list.Count}")));

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Same flow as GetJenisPelanggans, but it returns TBJenisPelanggan entities from
        /// GetJenisPelanggansAllAPI. The log text is again "get all data".
        /// </summary>
        void GetJenisPelanggansAllAPI(string header, string Nama, WebSocketSharp.WebSocket ws)
        {
            List<TBJenisPelanggan> list = new List<TBJenisPelanggan>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetJenisPelanggansAllAPI(Nama).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add($"get all data, results: {list.Count}")));

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Nine filter and sort arguments are forwarded in the same order to the repository.
        /// Several are strings, so a swapped pair would compile and silently change the query. No
        /// log line is written here.
        /// </summary>
        void GetCariPelangganAdvance(string header, string NamaJenisPelanggan, string CariNamaOrKode,
            string Alamat, string Kota, bool StatusNonAktif,
            string NameSorting, string namasales, string sort, int tampilData, WebSocketSharp.WebSocket ws)
        {
            List<PelangganDT> list = new List<PelangganDT>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetCariPelangganAdvance(NamaJenisPelanggan, CariNamaOrKode,
            Alamat, Kota, StatusNonAktif,
            NameSorting, namasales, sort, tampilData).ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Filters AtributJenisPelanggan by Nama and sends the list without logging.
        /// </summary>
        void GetAtributJenisPelanggan(string header, string Nama, WebSocketSharp.WebSocket ws)
        {
            List<AtributJenisPelanggan> list = new List<AtributJenisPelanggan>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetAtributJenisPelanggan(Nama).ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// Perintah goes to the repository and also builds the success text. "Simpan" yields "Data
        /// Berhasil Disimpan" and "Ubah" yields "Data Berhasil Diubah", because ToLower lowers the
        /// whole word. Any repository return other than exactly "Berhasil" is sent as an error,
        /// with that text as Keterangan.
        /// </summary>
        void SimpanPelanggan(PelangganInput obj, string header, string Perintah, WebSocketSharp.WebSocket ws)
        {
            var Berhasil = "";
            var Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                Berhasil = _repositoryPelanggan.SimpanPelanggan(obj, Perintah);
            }

            if (Berhasil == "Berhasil")
            {
                Psn.Status = "success";
                // Perintah is read only on the success branch, so a null Perintah throws here only
                // after the repository has already reported success.
                Psn.Keterangan = "Data Berhasil Di" + Perintah.ToLower();
            }
            else
            {
                Psn.Status = "error";
                Psn.Keterangan = Berhasil;
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same outcome mapping and message construction as SimpanPelanggan for TBJenisPelanggan.
        /// The only difference is that each branch builds and sends its own reply.
        /// </summary>
        void SimpanJenisPelanggan(TBJenisPelanggan obj, string header, string Perintah, WebSocketSharp.WebSocket ws)
        {
            var Berhasil = "";
            var Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                Berhasil = _repositoryPelanggan.SimpanJenisPelanggan(obj, Perintah);
            }

            if (Berhasil == "Berhasil")
            {
                Psn.Status = "success";
                Psn.Keterangan = "Data Berhasil Di" + Perintah.ToLower();
                var res = ConvertMessageToJson(header, Psn);
                ws.Send(res);
            }
            else
            {
                Psn.Status = "error";
                Psn.Keterangan = Berhasil;

                var res = ConvertMessageToJson(header, Psn);
                ws.Send(res);
            }
        }

        /// <summary>
        /// cari and idJenisPelanggan are forwarded as strings. The reply is a list of
        /// PelangganInput, the same type SimpanPelanggan accepts.
        /// </summary>
        void GetUbahPelanggan(string cari, string idJenisPelanggan, string header, WebSocketSharp.WebSocket ws)
        {
            List<PelangganInput> list = new List<PelangganInput>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetUbahPelanggan(cari, idJenisPelanggan).ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }

        /// <summary>
        /// kode and status are forwarded in that order. Only a "Berhasil" status is rewritten
        /// before the Pesan is sent.
        /// </summary>
        void GetTransaksiPelanggan(string kode, string status, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                Psn = _repositoryPelanggan.GetTransaksiPelanggan(kode, status);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Same Pesan relay keyed by Kode, calling GetPelangganStatusAktif.
        /// </summary>
        void GetPelangganStatusAktif(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                Psn = _repositoryPelanggan.GetPelangganStatusAktif(Kode);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Any deposit arithmetic happens in the repository. This handler only rewrites a
        /// "Berhasil" status and relays the Pesan for KodePelanggan.
        /// </summary>
        void HitungDepositPelanggan(string KodePelanggan, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Psn = new Pesan();

            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                Psn = _repositoryPelanggan.HitungDepositPelanggan(KodePelanggan);
            }

            if (Psn.Status == "Berhasil")
            {
                Psn.Status = "success";
            }
            var res = ConvertMessageToJson(header, Psn);
            ws.Send(res);
        }

        /// <summary>
        /// Filters by CariNama and CariAlamat and returns ClientJB items. Unlike the other list
        /// handlers in this region that log to listBox1, it writes no log line.
        /// </summary>
        void GetCariPelanggan(string CariNama, string CariAlamat, string header, WebSocketSharp.WebSocket ws)
        {
            List<ClientJB> list = new List<ClientJB>();
            using (IDbContextFbird database = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(database);
                list = _repositoryPelanggan.GetCariPelanggan(CariNama, CariAlamat).ToList();
            }

            var res = ConvertMessageToJson(header, list);
            ws.Send(res);
        }               

        #endregion
    }
}
