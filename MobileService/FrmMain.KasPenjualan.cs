/*
 * Answers cash-book, deposit, supplier and sales requests that arrive on a WebSocket connection:
 * each handler makes one repository call against a database context and sends the result back to
 * that socket as JSON, tagged with the caller's header. Every handler runs the same steps in
 * order. It opens a fresh DbContextFbird, builds a KasRepository or PenjualanRepository around it
 * in a form-level field, and reads or writes inside the using block. Then, after the context is
 * disposed, it calls ConvertMessageToJson and ws.Send. Repository replies marked "Berhasil" reach
 * the client as "success", and other string results become "error" replies that carry the returned
 * text. Some sales lookups also write their result counts to listBox1.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using AxataModernUI.Controls;
using Newtonsoft.Json;
using NLog;
using WebSocketSharp;
using WebSocketSharp.Server;
using System.Security.Policy;
using System.Drawing.Imaging;

using MobileService.Model.Entity;
using MobileService.Model.Context;
using MobileService.Model.Repository;


using RestSharp;
using System.Net.Http;
using System.Data.SqlClient;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {

        #region TIPEPARAMETER

        #region KASBANK

        /// <summary>
        /// Loads a Pesan for one KodeKas and date through the repository. Only the exact status
        /// "Berhasil" is rewritten to "success"; any other status, and the Keterangan, reach the
        /// client unchanged. If the repository throws, the using block still disposes the context,
        /// but the exception leaves this method and no reply is sent.
        /// </summary>
        private void GetTPemasukkanKas(string KodeKas, DateTime Date1, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            // Each request opens its own context and disposes it before the socket write, so no
            // database context stays open while the reply is sent.
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                // _repositoryKas is one field shared by every Kas, deposit and supplier handler in
                // this class, and each call replaces it. Between calls it still points at a
                // repository whose context has already been disposed.
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.GetTPemasukkanKas(KodeKas, Date1);
                // This is an exact, case-sensitive string comparison: a status spelled
                // differently, such as lower case, goes to the client untranslated.
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            // Serialization happens after the using block. By then the Pesan is a plain object and
            // no longer needs the context.
            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Same flow as GetTPemasukkanKas, with KodeKas and Date1 as inputs. Which fields the Pesan
        /// fills is decided entirely by the repository.
        /// </summary>
        private void GetTSaldoAwalKas(string KodeKas, DateTime Date1, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.GetTSaldoAwalKas(KodeKas, Date1);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// For save and delete handlers like this one, the repository returns a plain string and
        /// the Pesan is built here. Exactly "Berhasil" gives a success reply with a fixed text. Any
        /// other value, including an empty string or null, gives an error reply whose Keterangan is
        /// that value, so the repository's own message is shown to the client word for word.
        /// </summary>
        private void SimpanTutupTransaksi(TUHLTutupTransaksi obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.SimpanTutupTransaksi(obj);
            }

            // Only the exact string "Berhasil" counts as success. For example, a returned empty
            // string takes the else branch and sends status "error" with an empty Keterangan.
            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Mirrors SimpanTutupTransaksi for a DTTutupTransaksi object, with the delete text on
        /// success and the same error branch that forwards the returned string.
        /// </summary>
        private void HapusTutupTransaksi(DTTutupTransaksi obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.HapusTutupTransaksi(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// The query text from the request goes to the repository unchanged, and the DataTable it
        /// returns is the whole reply. There is no Pesan around it, so the client gets no success
        /// or error status with the rows.
        /// </summary>
        private void PrintTutupTransaksi(string query, string header, WebSocket ws)
        {
            // This empty table is always replaced by the repository's table. It is not a fallback
            // for failures, because an exception skips the send entirely.
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.PrintTutupTransaksi(query);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Passes jenis and the two dates to the repository as strings, without parsing them here,
        /// so their format is whatever the client sent. The reply is the bare DataTable.
        /// </summary>
        private void PrintRekapBukuKas(string jenis, string tglAwal, string tglAkhir, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                dataTable = _repositoryKas.PrintRekapBukuKas(jenis, tglAwal, tglAkhir);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Here header comes before Nomor and ModeTransaksi, unlike GetKasMasukKeluar, which takes
        /// Nomor first. All of these are strings, so a call that swaps them still compiles.
        /// </summary>
        private void GetDetailKasMasukKeluar(string header, string Nomor, string ModeTransaksi, WebSocket ws)
        {
            List<EViewDetail2> dataList = new List<EViewDetail2>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                // ToList walks the repository's sequence to the end while the context is still
                // open. If the sequence were deferred and first enumerated after the using block,
                // it would run against a disposed context.
                dataList = _repositoryKas.GetDetailKasMasukKeluar(Nomor, ModeTransaksi).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, dataList);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Same shape as PrintTutupTransaksi: the request's query string goes straight to the
        /// repository, and the resulting DataTable is sent with no status wrapper.
        /// </summary>
        private void PrintKasMasuk(string query, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.PrintKasMasuk(query);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Passes KodeAkun to the repository and returns its Pesan, translating only the "Berhasil"
        /// status.
        /// </summary>
        private void GetCekAkunHapusNonaktif(string KodeAkun, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.GetCekAkunHapusNonaktif(KodeAkun);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Calls the repository's GetNonaktif with the code and the requested StatusAktif flag. The
        /// repository's string result then becomes the reply: the fixed success text on "Berhasil",
        /// or the string itself as an error.
        /// </summary>
        private void GetNonaktifKas(string Kode, bool StatusAktif, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.GetNonaktif(Kode, StatusAktif);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Takes nothing from the request but the header, so the repository chooses which records
        /// it processes. The reply reports only success or the returned string.
        /// </summary>
        private void PerbaiakanJurnalTransaksi(string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.PerbaiakanJurnalTransaksi();
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Returns a DataTable for one Nomor and ModeTransaksi. GetDetailKasMasukKeluar takes the
        /// same pair but returns a typed EViewDetail2 list instead.
        /// </summary>
        private void GetKasMasukKeluar(string Nomor, string ModeTransaksi, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                dataTable = _repositoryKas.GetKasMasukKeluar(Nomor, ModeTransaksi);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// The opening balance SaldoAwal comes from the request as a double and is not computed
        /// here. The repository receives it together with the date range and JenisKas, and its
        /// DataTable is sent as it comes.
        /// </summary>
        private void GetBukuKasTransaksi(DateTime Date1, DateTime Date2, string JenisKas, double SaldoAwal, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                dataTable = _repositoryKas.GetBukuKasTransaksi(Date1, Date2, JenisKas, SaldoAwal);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }
        #endregion

        #region DEPOSIT

        /// <summary>
        /// Forwards the two filter strings to the repository unchanged and sends back the DataTable
        /// it returns.
        /// </summary>
        private void GetDataDeposit(string Filter1, string Filter2, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.GetDataDeposit(Filter1, Filter2);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Hands the request's whole DataTable to the repository. No row is inspected or counted
        /// here, so an empty table is passed on as it is and the repository's string alone decides
        /// the reply.
        /// </summary>
        private void SimpanDeposit(DataTable obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.SimpanDeposit(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Passes the date range and both filters to the repository and sends the resulting
        /// DataTable with no status wrapper.
        /// </summary>
        private void GetHistoriDepositPelanggan(DateTime date1, DateTime date2, string Filter1, string Filter2, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.GetHistoriDepositPelanggan(date1, date2, Filter1, Filter2);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Supplier counterpart of GetDataDeposit: it takes the same two filters and returns a bare
        /// DataTable.
        /// </summary>
        private void GetDataDepositSupplier(string Filter1, string Filter2, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.GetDataDepositSupplier(Filter1, Filter2);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Supplier counterpart of GetHistoriDepositPelanggan, with the same date range and filter
        /// arguments in the same order.
        /// </summary>
        private void GetHistoriDepositSupplier(DateTime date1, DateTime date2, string Filter1, string Filter2, string header, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);


                dataTable = _repositoryKas.GetHistoriDepositSupplier(date1, date2, Filter1, Filter2);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Sends the same reply shape as SimpanDeposit, including its success text. Any
        /// non-"Berhasil" string from the repository becomes the error Keterangan.
        /// </summary>
        private void HapusDeposit(DataTable obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.HapusDeposit(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Passes KodePelanggan to the repository and returns its Pesan, translating only the
        /// "Berhasil" status.
        /// </summary>
        private void HitungMaxDateDeposit(string KodePelanggan, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.HitungMaxDateDeposit(KodePelanggan);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Supplier form of HitungMaxDateDeposit, keyed by KodeSupplier, with the same status
        /// translation.
        /// </summary>
        private void HitungMaxDateDepositSupplier(string KodeSupplier, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.HitungMaxDateDepositSupplier(KodeSupplier);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Here header comes before NomorOrder in the parameter list. Apart from that order, the
        /// flow and status translation match the other Pesan handlers.
        /// </summary>
        private void HitungDepositPelangganOrder(string header, string NomorOrder, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.HitungDepositPelangganOrder(NomorOrder);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        #endregion

        #region SUPPLIER

        /// <summary>
        /// Supplier saves go through KasRepository and the shared _repositoryKas field, not through
        /// a separate repository. The table from the request is passed on without being checked.
        /// </summary>
        private void SimpanSupplier(DataTable obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.SimpanSupplier(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Same reply rules as SimpanSupplier: "Berhasil" gives success with the fixed text, and
        /// anything else returns the repository's string as the error.
        /// </summary>
        private void HapusSupplier(DataTable obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                result = _repositoryKas.HapusSupplier(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Passes nomor and the table name from the request to the repository as plain strings. The
        /// reply is the repository's Pesan with the usual status translation.
        /// </summary>
        private void GetNama(string header, string nomor, string table, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(dbcontext);

                pesan = _repositoryKas.GetNama(nomor, table);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        #endregion

        #region PENJUALAN

        /// <summary>
        /// After loading the matching sales for name and the date strings, writes the search name
        /// and result count to listBox1, then sends the list.
        /// </summary>
        private void GetByNameHandlerPenjualan(string name, string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Penjualan> datalist = new List<Penjualan>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                // _repositoryPenjualan is the sales handlers' shared field, and each call replaces
                // it just as the Kas handlers replace _repositoryKas.
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                datalist = _repositoryPenjualan.GetByNamePenjualan(name, tglAwal, tglAkhir).ToList();
            }

            // Invoke runs the add on the thread that owns listBox1, as WinForms requires when this
            // handler is called from another thread. Invoke waits until the delegate has run, so a
            // busy UI thread delays the socket reply.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("Cari penjualan berdasarkan nama : '{0}', results: {1}", name, datalist.Count))));

            string outputMessage = ConvertMessageToJson(header, datalist);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// The seven filters are forwarded in exactly this order, and all are strings, so the order
        /// at the call site must match the repository's.
        /// </summary>
        private void GetAllPenjualan(string header, string tglAwal, string tglAkhir, string Pelanggan, string Operator, string Tipetransaksi, string Jenistransaksi, string Gudang, WebSocket ws)
        {
            List<Penjualan> datalist = new List<Penjualan>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                datalist = _repositoryPenjualan.GetAllPenjualan(tglAwal, tglAkhir, Pelanggan, Operator, Tipetransaksi, Jenistransaksi, Gudang).ToList();
            }

            // Logs only the result count, not the filters, before the reply is sent.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get all penjualan, results: {0}", datalist.Count))));

            string outputMessage = ConvertMessageToJson(header, datalist);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Loads the detail rows for one nobukti. ToList materializes them while the context is
        /// still open.
        /// </summary>
        private void GetDetailPenjualan(string header, string nobukti, WebSocket ws)
        {
            List<Model.Entity.DetailPenjualan> datalist = new List<Model.Entity.DetailPenjualan>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                datalist = _repositoryPenjualan.GetDetailPenjualan(nobukti).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get all penjualan, results: {0}", datalist.Count))));

            string outputMessage = ConvertMessageToJson(header, datalist);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Here the repository returns an int, and that number itself is the reply, with no Pesan
        /// and no success or error status.
        /// </summary>
        private void HapusPenjualan(string header, string nobukti, string kodeuser, WebSocket ws)
        {
            int result = 0;
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                result = _repositoryPenjualan.HapusPenjualan(nobukti, kodeuser);
            }
            // Both branches build and send the same message, so the test changes nothing the
            // client sees. For example, a result of 0 is sent as 0, and the client has to read the
            // number itself.
            if (result > 0)
            {
                string send = ConvertMessageToJson(header, result);
                ws.Send(send);
            }
            else
            {
                string send = ConvertMessageToJson(header, result);
                ws.Send(send);
            }
        }

        /// <summary>
        /// Passes KodeBarang to the repository and returns its Pesan, translating only the
        /// "Berhasil" status.
        /// </summary>
        private void StatusSerialBarang(string KodeBarang, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                pesan = _repositoryPenjualan.StatusSerialBarang(KodeBarang);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Unit and customer-type IDs arrive here as strings. GetBarangFromKodeOptimized takes them
        /// as ints, so a caller switching between the two must convert the values first.
        /// </summary>
        private void GetKodeOrBarcode(string header, string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual, WebSocket ws)
        {
            List<PenjualanDT> list = new List<PenjualanDT>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                list = _repositoryPenjualan.GetKodeOrBarcode(Kode, _IDSatuan, IDJenisPelanggan, defaultPenjualanDefaultJumlahJual).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, list);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Also forwards kodePelanggan, which GetKodeOrBarcode does not take. The resulting list of
        /// PenjualanDT rows is sent unchanged.
        /// </summary>
        private void GetBarangFromKodeOptimized(string header, string Kode, int _IDSatuan, int IDJenisPelanggan, string kodePelanggan, string defaultPenjualanDefaultJumlahJual, WebSocket ws)
        {
            List<PenjualanDT> list = new List<PenjualanDT>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                list = _repositoryPenjualan.GetBarangFromKodeOptimized(Kode, _IDSatuan, IDJenisPelanggan, kodePelanggan, defaultPenjualanDefaultJumlahJual).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, list);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Return-side form of GetKodeOrBarcode, with the same string arguments in the same order
        /// and the same reply.
        /// </summary>
        private void GetKodeOrBarcodeRetur(string header, string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual, WebSocket ws)
        {
            List<PenjualanDT> list = new List<PenjualanDT>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                list = _repositoryPenjualan.GetKodeOrBarcodeRetur(Kode, _IDSatuan, IDJenisPelanggan, defaultPenjualanDefaultJumlahJual).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, list);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Passes the serial and warehouse code to the repository and returns its Pesan,
        /// translating only the "Berhasil" status.
        /// </summary>
        private void GetPencarianSerialBarang(string Serial, string KodeGudang, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                pesan = _repositoryPenjualan.GetPencarianSerialBarang(Serial, KodeGudang);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Same as GetPencarianSerialBarang, except that it takes KodeBarang and Serial in that
        /// order.
        /// </summary>
        private void GetPosisiSerial(string KodeBarang, string Serial, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                pesan = _repositoryPenjualan.GetPosisiSerial(KodeBarang, Serial);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Forwards the search text, the criteria strings, the TampilSemua flag and three int
        /// settings unchanged, then sends the CariBPembelianDT rows.
        /// </summary>
        private void GetCBPenjualan(string header, string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, bool TampilSemua, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian, int defaultBarangTampilkanSatuanTerbesarPadaPencarian, WebSocket ws)
        {
            List<CariBPembelianDT> datalist = new List<CariBPembelianDT>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                datalist = _repositoryPenjualan.GetCBPenjualan(NamaCari, KodeGudang, enumPencarian, ComboKriteria2, ComboTextKriteria1, TampilSemua, defaultPembelianSatuanBeli, defaultBarangTampilkanMultiSatuanPadaPencarian, defaultBarangTampilkanSatuanTerbesarPadaPencarian).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, datalist);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Unlike the string-returning save handlers, the repository builds the Pesan itself here,
        /// so its Keterangan is sent as it is and only a "Berhasil" status is rewritten.
        /// </summary>
        private void SimpanPenjualanToko(PenjualanDB Obj, string statusPenjualan, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                pesan = _repositoryPenjualan.SimpanPenjualanToko(Obj, statusPenjualan);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }




        /// <summary>
        /// Forwards twelve filter and sort arguments to the repository in this order. NameSorting
        /// and sort go through unchanged, so the ordering of the list is decided entirely by the
        /// repository.
        /// </summary>
        private void GetListPenjualan(string header, string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan, WebSocket ws)
        {
            List<TransaksiPenjualanDT> datalist = new List<TransaksiPenjualanDT>();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                datalist = _repositoryPenjualan.GetListPenjualan(ModeForm, Gudang, CariNobuktiOrKet, TglAwal, TglAkhir, Pelanggan, Operator, Jenistransaksi, Tipetransaksi, NameSorting, sort, DefaultNamaJenisPelanggan).ToList();
            }

            string outputMessage = ConvertMessageToJson(header, datalist);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Passes KodePelanggan to the repository and returns its Pesan, translating only the
        /// "Berhasil" status.
        /// </summary>
        private void GetJmlBelumDiAmbil(string KodePelanggan, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                pesan = _repositoryPenjualan.GetJmlBelumDiAmbil(KodePelanggan);
                if (pesan.Status == "Berhasil")
                    pesan.Status = "success";
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Also passes DefaultKodeCabang to the repository. On anything other than "Berhasil", the
        /// returned string becomes the error Keterangan.
        /// </summary>
        private void HapusReturPenjualanToko(PenjualanDB obj, string DefaultKodeCabang, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                result = _repositoryPenjualan.HapusReturPenjualanToko(obj, DefaultKodeCabang);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        /// <summary>
        /// Looks up one Nomor and sends the repository's DataTable as the whole reply, with no
        /// status wrapper.
        /// </summary>
        private void GetKodeNamaBarangPenjualan(string header, string Nomor, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);


                dataTable = _repositoryPenjualan.GetKodeNamaBarangPenjualan(Nomor);
            }

            string outputMessage = ConvertMessageToJson(header, dataTable);
            ws.Send(outputMessage);
        }

        /// <summary>
        /// Same reply rules as HapusReturPenjualanToko, but without the branch code.
        /// </summary>
        private void HapusPenjualanToko(PenjualanDB obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird dbcontext = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(dbcontext);

                result = _repositoryPenjualan.HapusPenjualanToko(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            string send = ConvertMessageToJson(header, pesan);
            ws.Send(send);
        }

        #endregion

        #endregion

    }
}
