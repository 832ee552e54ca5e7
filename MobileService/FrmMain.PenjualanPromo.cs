/*
 * Answers WebSocket requests by calling PenjualanRepository. Each handler opens its own
 * DbContextFbird in a using block, creates a repository on it, stores that repository in the
 * shared field _repositoryPenjualan and makes one repository call with its arguments. It then
 * gives the header and the result to ConvertMessageToJson and sends the string on the WebSocket it
 * was given. There are three shapes: queries whose list or DataTable is sent as is, Pesan queries
 * whose "Berhasil" status becomes "success", and writes whose string result becomes a new Pesan.
 * Nothing catches exceptions, so a failing call sends no reply.
 */
using AxataModernUI.Controls;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using WebSocketSharp;
using Dapper.Contrib;


namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        /// <summary>
        /// Query handler. The date range, search text, operator and default customer-type name go
        /// straight to the repository. No check that TglAwal precedes TglAkhir is done here, so any
        /// rule about the range lives in the repository. The header is only used to build the
        /// reply.
        /// </summary>
        private void GetListDataPenjualan(string header,string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari,string Operator,string DefaultNamaJenisPelanggan,WebSocket ws)
        {
            List<TransaksiDT> data = new List<TransaksiDT>();
            string convertjson;
            // A new context per call means no context is shared between requests. The using block
            // disposes it as soon as the repository call returns, before any JSON is built or
            // anything is sent.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // _repositoryPenjualan is a class-level field that every handler in this file
                // overwrites. Its value after a call is whatever the most recent handler assigned.
                // Here it is only used inside the using block that created its context.
                _repositoryPenjualan = new PenjualanRepository(context);
                // ToList runs inside the using block, so the result is read fully into a list
                // while the context is still open. ConvertMessageToJson then gets a filled list
                // rather than a sequence that would be read after the context is disposed.
                data = _repositoryPenjualan.GetListDataPenjualan(ModeForm,TglAwal,TglAkhir,TextCari,Operator,DefaultNamaJenisPelanggan).ToList();
            }
            // The JSON is built and sent only after the using block has ended. A slow socket
            // therefore never keeps the database context open.
            convertjson = ConvertMessageToJson(header, data);
            // websocket-sharp's Send(string) sends the JSON as a text message on this connection.
            // The handler returns nothing, so the client learns the outcome only from this
            // message.
            ws.Send(convertjson);
        }
        /// <summary>
        /// Same list-query shape as GetListDataPenjualan, keyed by one NomorTunda. It replies with
        /// OPenjualanDT rows, the same element type GetOPenjualans returns for an order number.
        /// </summary>
        private void GetTundaPenjualans(string header,string NomorTunda, WebSocket ws)
        {
            List<OPenjualanDT> data = new List<OPenjualanDT>();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetTundaPenjualans(NomorTunda).ToList();
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Write handler. It takes a whole PenjualanDB object instead of a number, so the
        /// repository decides which of its fields pick the entry to delete. The repository's string
        /// result is the only signal of success.
        /// </summary>
        private void HapusTundaPenjualanToko(PenjualanDB obj,string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.HapusTundaPenjualanToko(obj);
            }
            // Only the exact, case-sensitive text "Berhasil" counts as success. For example,
            // "Berhasil" gives Status "success" with Keterangan "Data Berhasil Dihapus".
            // "berhasil" or "Berhasil " (with a trailing space) gives Status "error".
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                // On failure the repository's own text becomes Keterangan, so the client sees
                // whatever wording the repository returned, unchanged.
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan-query shape: the repository builds the whole reply object from NomorOrder and
        /// KodeBarang. This handler only renames one status value before sending.
        /// </summary>
        private void JumlahAmbil(string NomorOrder, string KodeBarang, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.JumlahAmbil(NomorOrder, KodeBarang);
            }
            // Only "Berhasil" is rewritten to "success". Any other Status, including null, is sent
            // unchanged, and Keterangan and the other fields are never touched. Unlike the write
            // handlers, there is no "error" fallback, so a failure status keeps the repository's
            // own value.
            if (data.Status == "Berhasil")
            {
                
                data.Status = "success";
            }
            
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query keyed by item code, warehouse code and unit. IDSatuan is an int here but a
        /// string in GetSaldoJumlahOrder and the promo queries, so whoever calls these handlers
        /// must parse the request fields to match each signature.
        /// </summary>
        private void GetJumlahStok(string KodeBarang, string KodeGudang, int IDSatuan, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetJumlahStok(KodeBarang, KodeGudang, IDSatuan);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Forwards Jumlah as a double and IDJenisPelanggan as a string. No rounding, unit
        /// conversion or default customer type is applied here, so the returned price depends only
        /// on these five values and the repository.
        /// </summary>
        private void GetHargaJual(string KodeBarang, string KodeGudang, int IDSatuan, double Jumlah,string IDJenisPelanggan, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetHargaJual(KodeBarang, KodeGudang, IDSatuan, Jumlah, IDJenisPelanggan);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Jumlah arrives here as a string, while GetHargaJual takes it as a double. It is
        /// forwarded untouched along with HargaJual, baseStatus and enumxValues, so any parsing of
        /// Jumlah happens in the repository.
        /// </summary>
        private void GetDiskonBarangAPI(string KodeBarang, string IdJenisPelanggan, string Jumlah, double HargaJual, string baseStatus,string enumxValues, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDiskonBarangAPI(KodeBarang, IdJenisPelanggan, Jumlah, HargaJual, baseStatus, enumxValues);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Takes IDSatuan as a string, unlike GetJumlahStok and GetHargaJual, which take an int.
        /// The value is passed on as received.
        /// </summary>
        private void GetSaldoJumlahOrder(string KodeBarang, string IDSatuan, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetSaldoJumlahOrder(KodeBarang,IDSatuan) ;
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Keyed only by KodeBarang. The reply carries whatever Pesan the repository builds, with
        /// the usual "Berhasil" to "success" rename.
        /// </summary>
        private void StatusDiskonBarang(string KodeBarang,string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.StatusDiskonBarang(KodeBarang);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Unlike GetHargaJual, only NomorOrder and KodeBarang are passed. No warehouse, unit,
        /// quantity or customer type takes part in this lookup.
        /// </summary>
        private void HargaJualOrder(string NomorOrder,string KodeBarang, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.HargaJualOrder(NomorOrder, KodeBarang);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// The header comes first here, while several other handlers take it after their keys. The
        /// code that dispatches to these handlers must follow each signature's own order, since all
        /// of them are strings and a swap would still compile.
        /// </summary>
        private void GetGantiSatuan(string header, string Kode, int IDSatuan, double Jumlah, string IDJenisPelanggan, WebSocket ws)
        {
            List<PenjualanDT> data = new List<PenjualanDT>();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                // ToList inside the using block fills the PenjualanDT list before the context is
                // disposed. Kode, IDSatuan, Jumlah and IDJenisPelanggan are passed in declaration
                // order.
                data = _repositoryPenjualan.GetGantiSatuan(Kode, IDSatuan, Jumlah, IDJenisPelanggan).ToList();
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Replies with the EViewDetail rows for one Nomor, read into a list inside the using
        /// block, like the other list queries.
        /// </summary>
        private void GetPenjualan(string header, string Nomor, WebSocket ws)
        {
            List<EViewDetail> data = new List<EViewDetail>();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetPenjualan(Nomor).ToList();
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }

        /// <summary>
        /// Pesan query for one Nomor. Its argument order is Nomor then header, the reverse of
        /// GetPenjualan's header then Nomor.
        /// </summary>
        private void GetSalesPenjualan(string Nomor,string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetSalesPenjualan(Nomor);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// List query for one NomorOrder, with the same OPenjualanDT element type as
        /// GetTundaPenjualans.
        /// </summary>
        private void GetOPenjualans(string header, string NomorOrder, WebSocket ws)
        {
            List<OPenjualanDT> data = new List<OPenjualanDT>();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetOPenjualans(NomorOrder).ToList();
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Write handler that passes the client's DataTable to the repository as is. Nothing here
        /// checks its columns or row count, so the table must already have the layout the
        /// repository reads.
        /// </summary>
        private void SimpanOrderPenjualan(DataTable obj, string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);

                pesanHasil = _repositoryPenjualan.SimpanOrderPenjualan(obj);
            }
            // Success needs the exact text "Berhasil". Any other string, including an empty one,
            // is sent back as an "error" with that string as Keterangan.
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Same table-in, string-out contract as SimpanOrderPenjualan. On success it replies with
        /// the same Keterangan text.
        /// </summary>
        private void UbahOrderPenjualan(DataTable obj, string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);

                pesanHasil = _repositoryPenjualan.UbahOrderPenjualan(obj);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// The only order write handler that also forwards a user code (kodeuser) alongside the
        /// table. On success its reply carries the same Keterangan text as the save handlers.
        /// </summary>
        private void HapusOrderPenjualan(DataTable obj,string kodeuser,string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);

                pesanHasil = _repositoryPenjualan.HapusOrderPenjualan(obj,kodeuser);   
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
               obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }

        /// <summary>
        /// Pesan query for one NomorOrder, with the status rename. Other fields pass through as
        /// built by the repository.
        /// </summary>
        private void StatusBertahap(string NomorOrder, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.StatusBertahap(NomorOrder);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query keyed by both Nomor and KodeBarang. Both are strings forwarded in that
        /// order.
        /// </summary>
        private void GetJmlBelumDiAmbil(string Nomor,string KodeBarang, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetJmlBelumDiAmbil(Nomor, KodeBarang);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Returns a DataTable instead of a typed list. A DataTable keeps its rows in memory, so it
        /// is still usable for ConvertMessageToJson after the context is disposed, and no ToList is
        /// needed.
        /// </summary>
        private void GetOrderPenjualan(string header, string Nomor, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetOrderPenjualan(Nomor);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Forwards the customer name and the statusSemua flag as received. How the flag changes
        /// the rows is decided by the repository.
        /// </summary>
        private void laporanPiutangPenjualan(string header, string namapelanggan, bool statusSemua, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.laporanPiutangPenjualan(namapelanggan,statusSemua);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Forwards nine filters in the order they are declared, leaving out only header and ws.
        /// Date1 and Date2 are not swapped or checked. defaultBarangTampilHargaPokok (an int) and
        /// statusRekap (a bool) are passed as they are, and the resulting DataTable is sent whole.
        /// </summary>
        private void LabaRugiBarangRekap(string header, string Pelanggan, string Operator,string JenisBarang,string MerkBarang,string NamaSupplier,DateTime Date1, DateTime Date2,int defaultBarangTampilHargaPokok,bool statusRekap, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.LabaRugiBarangRekap(Pelanggan,Operator,JenisBarang,MerkBarang,NamaSupplier,Date1,Date2,defaultBarangTampilHargaPokok,statusRekap);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query for one Nomor, with the usual status rename.
        /// </summary>
        private void GetStatusPenjualan(string Nomor, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetStatusPenjualan(Nomor);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Query that forwards the name and address search text, the StatusNonAktif flag, and
        /// NameSorting and sort as plain strings. The sort column and direction are not checked
        /// here.
        /// </summary>
        private void GetDokterAll(string header,string NamaCari, string Alamat,bool StatusNonAktif,string  NameSorting, string sort, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDokterAll(NamaCari, Alamat,StatusNonAktif,NameSorting,sort);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query for one Nomor, with the same shape as GetSalesPenjualan.
        /// </summary>
        private void GetSalesOrder(string Nomor, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetSalesOrder(Nomor);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query for one Nomor, with the status rename. All other reply fields come from the
        /// repository.
        /// </summary>
        private void GetStatusPPn(string Nomor, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetStatusPPn(Nomor);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Passes the transaction price and the quantity bought as doubles, for example
        /// hargaJualTransaksi 12500 and jumlahBeli 2, together with the customer code, item code
        /// and unit. The saving figure is computed by the repository. This handler only renames a
        /// "Berhasil" status.
        /// </summary>
        private void GetJumlahHemat(string header, string kodePelanggan, string kodeBarang, int idSatuan, double hargaJualTransaksi, double jumlahBeli, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetJumlahHemat(kodePelanggan,kodeBarang,idSatuan,hargaJualTransaksi,jumlahBeli);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }

        /// <summary>
        /// Pesan query keyed by item code, unit (as a string) and TglTransaksi. The date is passed
        /// without trimming its time part.
        /// </summary>
        private void GetBarangPromo(string header, string Kodebarang, string IDSatuan, DateTime TglTransaksi, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetBarangPromo(Kodebarang,IDSatuan,TglTransaksi);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Takes the same three arguments as GetBarangPromo and has the same Pesan shape. The
        /// period queries below each take a different set of time values.
        /// </summary>
        private void GetCekTipePeriodePromo(string header, string Kodebarang, string IDSatuan, DateTime TglTransaksi, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetCekTipePeriodePromo(Kodebarang, IDSatuan, TglTransaksi);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// DataTable query keyed by item, unit and one transaction date.
        /// </summary>
        private void GetDataBarangPromoPeriodeTangal(string header,string KodeBarang, string IDSatuan, DateTime TglTransaksi, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDataBarangPromoPeriodeTangal(KodeBarang,IDSatuan,TglTransaksi);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Like the date-only query, but Tanggal and Jam arrive as two separate DateTime values.
        /// Both are forwarded unchanged and are not merged here.
        /// </summary>
        private void GetDataBarangPromoPeriodeTanggalJam(string header, string KodeBarang, string IDSatuan, DateTime Tanggal, DateTime Jam, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDataBarangPromoPeriodeTanggalJam(KodeBarang, IDSatuan, Tanggal, Jam);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }

        /// <summary>
        /// Keyed by an int IDHari plus a Jam DateTime instead of a calendar date. IDHari goes to
        /// the repository without any range check.
        /// </summary>
        private void GetDataBarangPromoPeriodeHari(string header, string KodeBarang, string IDSatuan,int IDHari, DateTime Jam, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDataBarangPromoPeriodeHari(KodeBarang,IDSatuan,IDHari,Jam);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// The only query in this file that takes no filter. It returns whatever DataTable the
        /// repository builds.
        /// </summary>
        private void GetDataPromo(string header, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDataPromo();
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Passes both KodePromo and KodePromoUbah to the repository. The reply's Status is renamed
        /// only when it equals "Berhasil".
        /// </summary>
        private void CekKodeSamaPromo(string header,string KodePromo,string KodePromoUbah, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.CekKodeSamaPromo(KodePromo, KodePromoUbah);
            }

            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Write handler whose DataTable goes straight to the repository. "Berhasil" gives "Data
        /// Berhasil Disimpan"; any other text is returned as an error.
        /// </summary>
        private void SimpanPromo(DataTable obj, string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.SimpanPromo(obj);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// IDPromo is passed separately from the table. On success the reply text is "Data Berhasil
        /// Diupdate", not the save text.
        /// </summary>
        private void UpdatePromo(DataTable obj,string IDPromo, string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.UpdatePromo(obj,IDPromo);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Diupdate";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Takes only the table. On success it replies "Data Berhasil Dihapus", the same text as
        /// HapusTundaPenjualanToko.
        /// </summary>
        private void DeletePromo(DataTable obj,string header, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.DeletePromo(obj);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Forwards six filter strings in declaration order: the search name, warehouse,
        /// enumPencarian, the two combo values and the customer type. Since all of them are
        /// strings, callers must keep this order exactly.
        /// </summary>
        private void GetCBPromo(string header,string NamaCari,string KodeGudang, string enumPencarian, string ComboKriteria2,string ComboTextKriteria1,string IDJenisPelanggan, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetCBPromo(NamaCari,KodeGudang,enumPencarian,ComboKriteria2,ComboTextKriteria1, IDJenisPelanggan);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Query for one IDPromo. The DataTable is sent as the repository filled it.
        /// </summary>
        private void GetDataUbah(string header,string IDPromo, WebSocket ws)
        {
            DataTable data = new DataTable();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.GetDataUbah(IDPromo);
            }
            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query for one idPromo, with the status rename.
        /// </summary>
        private void CekKodePromoDiPenjualan(string header, string idPromo, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.CekKodePromoDiPenjualan(idPromo);
            }
            if (data.Status == "Berhasil")
            {

                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Pesan query for one Nomor. Only "Berhasil" is renamed; the result of the check is
        /// otherwise carried in the fields the repository sets.
        /// </summary>
        private void CekJurnalTidakImbang(string header, string Nomor, WebSocket ws)
        {
            Pesan data = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                data = _repositoryPenjualan.CekJurnalTidakImbang(Nomor);
            }

            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }

            convertjson = ConvertMessageToJson(header, data);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Write handler that takes only Nomor. The rows written are derived by the repository.
        /// "Berhasil" gives "Data Berhasil Disimpan", and any other text is an error.
        /// </summary>
        private void SimpanJurnalPenjualan(string header, string Nomor, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.SimpanJurnalPenjualan(Nomor);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
        /// <summary>
        /// Same string-result contract as SimpanJurnalPenjualan, keyed by one Nomor. On success it
        /// sends the same "Data Berhasil Disimpan" text.
        /// </summary>
        private void PerbaikanStokPenjualan(string header, string Nomor, WebSocket ws)
        {
            string pesanHasil = "";
            Pesan obj2 = new Pesan();
            string convertjson;
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryPenjualan = new PenjualanRepository(context);
                pesanHasil = _repositoryPenjualan.PerbaikanStokPenjualan(Nomor);
            }
            if (pesanHasil == "Berhasil")
            {
                obj2.Status = "success";
                obj2.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                obj2.Status = "error";
                obj2.Keterangan = pesanHasil;
            }
            convertjson = ConvertMessageToJson(header, obj2);
            ws.Send(convertjson);
        }
    }
}
