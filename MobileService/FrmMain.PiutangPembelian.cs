/*
 * Request handlers for the sales, receivables and purchase areas of the main form. The handlers
 * that receive a socket all follow the same path: open a fresh DbContextFbird in a using block,
 * build a repository on it and store it in that area's shared repository field, make one
 * repository call, let the context be disposed, then build a reply with ConvertMessageToJson under
 * the request's header and send it on that socket. Handlers that get a string outcome back treat
 * the literal "Berhasil" as success and send status "success"; any other string becomes status
 * "error" with that string as Keterangan. Handlers that get a Pesan back only rename a "Berhasil"
 * status to "success". Some handlers also log a line to listBox1 through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using AxataModernUI.Controls;
using Dapper;
using Dapper.Contrib.Extensions;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using NLog;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region Penjualan

        //UPD DETAIL PENJUALAN PROMO
        private void UpdateDetailPenjualanPromo(DataTable obj, string header, WebSocket ws)
        {
            // cekSimpan starts empty but is always replaced by the repository's outcome string
            // before it is tested.
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            // A new context for each request; the using block disposes it as soon as the
            // repository call returns, so the context lives only for this one call.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // The shared _repositoryPenjualan field is overwritten on every request, so each
                // call works against the context opened just above rather than one left by an
                // earlier request.
                _repositoryPenjualan = new PenjualanRepository(context);
                cekSimpan =  _repositoryPenjualan.UpdateDetailPenjualanPromo(obj);
            }

            // Exact, case-sensitive comparison: only the literal "Berhasil" counts as success. For
            // example, "Berhasil" gives status "success" with "Data Berhasil Diupdate", while any
            // other returned text, even an empty string, gives status "error" with that text as
            // Keterangan.
            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Diupdate";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;
            }

            // The reply carries the header received with the request and is sent only after the
            // context has been disposed.
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }

        //GET PELANGGAN FROM NO BUKTI
        private void GetPelangganFromNoBukti(string header, string noBukti, WebSocket ws)
        {
            // This default PelangganDT is always replaced; whatever the repository returns is
            // serialized as it is, with no status wrapper.
            PelangganDT pelangganDT = new PelangganDT();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pelangganDT = _repositoryPenjualan.GetPelangganFromNoBukti(noBukti);
            }
            var messageResult = ConvertMessageToJson(header, pelangganDT);
            ws.Send(messageResult);
        }

        //GET ORDER PENJUALAN LUNAS
        private void GetOrderPenjualanLunas(string header, string Nomor, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetOrderPenjualanLunas(Nomor);
            }
            // Only the Status is remapped. "Berhasil" becomes "success"; any other status and
            // every other field of the Pesan returned by the repository reach the client
            // unchanged.
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            var messageResult = ConvertMessageToJson(header,data);
            ws.Send(messageResult);
        }

        //UPDATE PENJUALAN STS SELESAI
        private void SimpanOrderPenjualanStsSelesai(string header, string Nomor, bool Status, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                // Nomor and the Status flag go straight to the repository; this handler does no
                // checking of its own.
                cekSimpan = _repositoryPenjualan.SimpanOrderPenjualanStsSelesai(Nomor, Status);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;
            }

            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);

        }

        #endregion

        #region Piutang
        /// <summary>
        /// ToList materializes the repository's result while the context is still open, so the list
        /// can be read after the using block has disposed it; the same holds for every ToList call
        /// below.
        /// </summary>
        private void GetByNameHandlerPiutang(string name, string header, WebSocket ws)
        {
            List<Piutang> results = new List<Piutang>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetByNamePiutang(name).ToList();
            }

            // Controls may only be touched from the thread that created them. Invoke runs the
            // update on that thread and waits for it, so the log line is added before the reply is
            // sent, for example "Cari piutang berdasarkan nama : 'abc', results: 3".
            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("Cari piutang berdasarkan nama : '{0}', results: {1}", name, results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Returns every receivable row the repository yields and logs the count in the same way as
        /// the name search.
        /// </summary>
        private void GetAllPiutang(string header, WebSocket ws)
        {
            List<Piutang> results = new List<Piutang>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetAllPiutang().ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("get all piutang, results: {0}", results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Detail rows for one customer; the pelanggan value is passed to the repository unchanged
        /// and the count is logged before sending.
        /// </summary>
        private void GetDetailPiutang(string header, string pelanggan, WebSocket ws)
        {
            List<DetailPiutang> results = new List<DetailPiutang>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetDetailPiutang(pelanggan).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("get detail piutang, results: {0}", results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Records a payment but takes no header or socket, so no reply is sent from here; the only
        /// visible effect is on listBox1.
        /// </summary>
        private void BayarPiutang(BayarPiutang obj)
        {
            int results = 0;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.BayarPiutang(obj);
            }

            // Only a positive count from the repository touches the form. Zero or a negative value
            // leaves it as it is, and nothing else is reported.
            if (results > 0)
            {
                var data = "";
                // The item added is the empty string held in data, so a payment with a positive
                // result shows as a blank line in listBox1.
                listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(data)));
            }
        }

        /// <summary>
        /// Deposits for one customer are sent as a list, and the reply goes out whether or not any
        /// rows came back.
        /// </summary>
        private void GetDepositPelanggan(string header, string pelanggan, WebSocket ws)
        {
            List<Deposit> results = new List<Deposit>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetDepositPelanggan(pelanggan).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// All six filter and sorting values are forwarded untouched and in the order received; how
        /// NameSorting and sort are applied is decided by the repository.
        /// </summary>
        private void GetSaldoAwalPelanggan(string header, string NamaJenisPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string sort, WebSocket ws)
        {
            List<DTPLSaldoAwal> results = new List<DTPLSaldoAwal>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetSaldoAwalPelanggan(NamaJenisPelanggan, CariNamaOrKode, Alamat, Kota, NameSorting, sort).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Both branches build and send their own reply, so exactly one message goes out per call
        /// whatever the outcome.
        /// </summary>
        private void SimpanSaldoAwalPiutang(DTSaldoAwalPelanggan obj, string header, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                cekSimpan = _repositoryPiutang.SimpanSaldoAwalPiutang(obj);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

                var messageResult = ConvertMessageToJson(header, pesan);
                ws.Send(messageResult);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;

                var messageResult = ConvertMessageToJson(header, pesan);
                ws.Send(messageResult);
            }
        }

        /// <summary>
        /// The repository returns a ready Pesan. Only a "Berhasil" status is rewritten to
        /// "success", so the client receives any other status text exactly as the repository set
        /// it.
        /// </summary>
        private void GetSaldoPiutangAPI(string kode, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                pesan = _repositoryPiutang.GetSaldoPiutangAPI(kode);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }

        /// <summary>
        /// The result is a DataTable rather than typed objects, so its columns are whatever the
        /// repository query produces, and ConvertMessageToJson turns that table into the reply.
        /// </summary>
        private void GetListPiutang(string NamaPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string NamaSales, string sort, string header, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetListPiutang(NamaPelanggan, CariNamaOrKode, Alamat, Kota, NameSorting, NamaSales, sort);
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Same pattern as GetSaldoPiutangAPI, but for a single nota; kode is passed on as
        /// received.
        /// </summary>
        private void GetSaldoPiutangPerNota(string kode, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                pesan = _repositoryPiutang.GetSaldoPiutangPerNota(kode);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }

        /// <summary>
        /// The DataTable carries the rows to save. Its shape is defined by the repository's
        /// SimpanPiutang and is not checked here.
        /// </summary>
        private void SimpanPiutang(DataTable obj, string header, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                cekSimpan = _repositoryPiutang.SimpanPiutang(obj);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;

            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }
        /// <summary>
        /// Reply handling is identical to SimpanPiutang; the only difference is that the
        /// repository's SimpanTambahPiutang is called.
        /// </summary>
        private void SimpanTambahPiutang(DataTable obj, string header, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                cekSimpan = _repositoryPiutang.SimpanTambahPiutang(obj);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;

            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }

        /// <summary>
        /// One of two overloads. This one takes a single string filter, while the one below takes a
        /// date range and flags. C# chooses between them by argument types, so a call with (string,
        /// string, WebSocket) reaches this one.
        /// </summary>
        private void GetHistoriPiutang(string header, string data, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetHistoriPiutang(data);
            }
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Receivable rows for one customer code, returned as a DataTable.
        /// </summary>
        private void GetPiutang(string header, string KodePelanggan, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetPiutang(KodePelanggan);
            }
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Awal, Akhir, NamaPelanggan, TextCari and ModeDetail are forwarded as they are; whether
        /// the date range includes its end dates is decided by the repository.
        /// </summary>
        private void GetHistoriPiutang(string header, DateTime Awal, DateTime Akhir, string NamaPelanggan, string TextCari, bool ModeDetail, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetHistoriPiutang(Awal, Akhir, NamaPelanggan, TextCari, ModeDetail);
            }
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// A check on one Nomor before a history entry is deleted. The repository's verdict comes
        /// back as a Pesan and is sent on with "Berhasil" turned into "success".
        /// </summary>
        private void GetCekHapusHistoriPiutang(string Nomor, string header, WebSocket ws)
        {
            Pesan results = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetCekHapusHistoriPiutang(Nomor);
            }
            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Same status handling as GetCekHapusHistoriPiutang, but for the repository's detail check
        /// on Nomor.
        /// </summary>
        private void GetCekDetailPiutang(string Nomor, string header, WebSocket ws)
        {
            Pesan results = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetCekDetailPiutang(Nomor);
            }
            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Deletes receivable rows from the DataTable. On success the reply text is "Data Berhasil
        /// Disimpan", the same text the save handlers use; otherwise it is the repository's string.
        /// </summary>
        private void HapusPiutang(DataTable obj, string header, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                cekSimpan = _repositoryPiutang.HapusPiutang(obj);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;

            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }
        /// <summary>
        /// JumlahHari is forwarded unchanged (a client sending 7 makes the repository receive 7);
        /// no range check is done here, so zero or negative values reach the query as they are.
        /// </summary>
        private void GetListPiutangjatuhTempo(string header, int JumlahHari, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetListPiutangjatuhTempo(JumlahHari);
            }
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// The repository returns several DataTables keyed by string, and the whole dictionary is
        /// serialized and sent together in a single message.
        /// </summary>
        private void GetDetailBayarPiutang(string header, string NomorBukti, WebSocket ws)
        {
            Dictionary<string, DataTable> results = new Dictionary<string, DataTable>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPiutang = new PiutangRepository(context);
                results = _repositoryPiutang.GetDetailBayarPiutang(NomorBukti);
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        #endregion

        #region Pembelian

        /// <summary>
        /// tglAwal and tglAkhir arrive as strings and go to the repository without any parsing
        /// here.
        /// </summary>
        private void GetByNameHandlerPembelian(string name, string header, string tglAwal,string tglAkhir, WebSocket ws)
        {
            List<Pembelian> results = new List<Pembelian>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetByNamePembelian(name,tglAwal,tglAkhir).ToList();
            }

            // Same Invoke logging as the receivable searches, with the search name and the number
            // of purchases found.
            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("Cari pembelian berdasarkan nama : '{0}', results: {1}", name, results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// The seven filters are forwarded in the order they arrive; the count of rows returned is
        /// logged before the reply is sent.
        /// </summary>
        private void GetAllPembelian(string header,string tglAwal,string tglAkhir, string Supplier, string Operator, string Tipetransaksi, string Jenistransaksi, string Gudang, WebSocket ws)
        {
            List<Pembelian> results = new List<Pembelian>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetAllPembelian(tglAwal, tglAkhir, Supplier, Operator, Tipetransaksi, Jenistransaksi, Gudang).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("get all pembelian, results: {0}", results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }
        /// <summary>
        /// Purchase detail lines for one nobukti, with the count logged through Invoke before
        /// sending.
        /// </summary>
        private void GetDetailPembelian(string header, string nobukti, WebSocket ws)
        {
            List<DetailPembelian> results = new List<DetailPembelian>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetDetailPembelian(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(string.Format("get detail pembelian, results: {0}", results.Count))));
            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Replies with the repository's integer itself rather than a Pesan. Both branches send the
        /// same payload, so the client sees 0 when the repository returns 0 and the positive value
        /// otherwise; kodeuser is forwarded with nobukti.
        /// </summary>
        private void HapusPembelian(string header, string nobukti, string kodeuser, WebSocket ws)
        {
            int results = 0;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.HapusPembelian(nobukti, kodeuser);
            }

            if (results > 0)
            {
                /** Objek menjadi json */
                var messageResult = ConvertMessageToJson(header, results);
                ws.Send(messageResult);
            }
            else
            {
                /** Objek menjadi json */
                var messageResult = ConvertMessageToJson(header, results);
                ws.Send(messageResult);
            }
        }

        /// <summary>
        /// SemuaData, enumPencarian and the two int settings are forwarded as they are; how they
        /// shape the search is handled by the repository.
        /// </summary>
        private void GetCBPembelian(string header, bool SemuaData, string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian, WebSocket ws)
        {
            List<CariBPembelianDT> results = new List<CariBPembelianDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetCBPembelian(SemuaData, NamaCari, KodeGudang, enumPencarian, ComboKriteria2, ComboTextKriteria1, defaultPembelianSatuanBeli, defaultBarangTampilkanMultiSatuanPadaPencarian).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Looks up items for stock taking by code or barcode within KodeGudang. The reply is a
        /// list that may be empty, and defaultBarangTampilHargaPokok is passed through as is.
        /// </summary>
        private void GetKodeOrBarcodeStokOpname(string header, string Kode, string KodeGudang, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            List<PembelianDT> results = new List<PembelianDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetKodeOrBarcodeStokOpname(Kode, KodeGudang, defaultBarangTampilHargaPokok).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Looks up by code or barcode with _IDSatuan and the two setting values forwarded
        /// unchanged. The reply is a list, so the client must handle several matches or none.
        /// </summary>
        private void GetKodeOrBarcode(string header, string Kode, string _IDSatuan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli, WebSocket ws)
        {
            List<PembelianDT> results = new List<PembelianDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetKodeOrBarcode(Kode, _IDSatuan,defaultBarangTampilkanMultiSatuanPadaPencarian, defaultPembelianTampilanHargaBeli).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Same as GetKodeOrBarcode, with IDJenisPelanggan passed along as an extra argument
        /// between _IDSatuan and the settings.
        /// </summary>
        private void GetKodeOrBarcodeKonversi(string header, string Kode, string _IDSatuan, string IDJenisPelanggan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli, WebSocket ws)
        {
            List<PembelianDT> results = new List<PembelianDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetKodeOrBarcodeKonversi(Kode, _IDSatuan, IDJenisPelanggan, defaultBarangTampilkanMultiSatuanPadaPencarian, defaultPembelianTampilanHargaBeli).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// enumSimpan goes to SimpanPembelianToko together with the purchase. The handler only
        /// renames a "Berhasil" status to "success" in the Pesan it returns; every other field is
        /// sent unchanged.
        /// </summary>
        private void SimpanPembelianToko(PembelianDB Obj, string enumSimpan, string header,WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                pesan = _repositoryPembelian.SimpanPembelianToko(Obj, enumSimpan);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }

            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }
        /// <summary>
        /// Twelve values are forwarded by position. Because most of them are strings, swapping two
        /// would still compile, so this call must stay in step with the repository's parameter
        /// order.
        /// </summary>
        private void GetListPembelian(string header, string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetListPembelian(ModeForm, Gudang, CariNobuktiOrKet, TglAwal, TglAkhir, Supplier, Operator, Jenistransaksi, Tipetransaksi, NameSorting, sort, DefaultNamaJenisPelanggan);
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Rows for NomorOrder, typed as OPembelianDT; defaultPembelianOpsiDiskon is forwarded as
        /// is.
        /// </summary>
        private void GetTundaPembelians(string header, string NomorOrder, string defaultPembelianOpsiDiskon, WebSocket ws)
        {
            List<OPembelianDT> results = new List<OPembelianDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetTundaPembelians(NomorOrder, defaultPembelianOpsiDiskon).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Item codes and names for one purchase Nomor, sent as a DataTable.
        /// </summary>
        private void GetKodeNamaBarangPembelian(string header, string Nomor, WebSocket ws)
        {
            DataTable results = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetKodeNamaBarangPembelian(Nomor);
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// On success the reply text is "Data Berhasil Dihapus"; otherwise the repository's string
        /// is sent as the error text.
        /// </summary>
        private void HapusPembelianToko(PembelianDB obj, string header, WebSocket ws)
        {
            string cekSimpan = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                cekSimpan = _repositoryPembelian.HapusPembelianToko(obj);
            }

            if (cekSimpan == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";

            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = cekSimpan;

            }
            var messageResult = ConvertMessageToJson(header, pesan);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Returns TransaksiDT rows for the date range. GetListOrderPembelian below takes the same
        /// arguments and differs only in the repository method it calls.
        /// </summary>
        private void GetListDataPembelian(string header, string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan, WebSocket ws)
        {
            List<TransaksiDT> results = new List<TransaksiDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetListDataPembelian(ModeForm, TglAwal, TglAkhir,TextCari, Operator, DefaultNamaJenisPelanggan).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        /// <summary>
        /// Same arguments and reply shape as GetListDataPembelian; only the repository query
        /// differs.
        /// </summary>
        private void GetListOrderPembelian(string header, string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan, WebSocket ws)
        {
            List<TransaksiDT> results = new List<TransaksiDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPembelian = new PembelianRepository(context);
                results = _repositoryPembelian.GetListOrderPembelian(ModeForm, TglAwal, TglAkhir, TextCari, Operator, DefaultNamaJenisPelanggan).ToList();
            }

            /** Objek menjadi json */
            var messageResult = ConvertMessageToJson(header, results);
            ws.Send(messageResult);
        }

        #endregion

    }
}
