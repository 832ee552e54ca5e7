/*
 * Answers WebSocket requests about transactions, export data, stock conversion and access rights.
 * Each request runs one repository call, and the answer goes back on the socket that asked. Every
 * handler takes the same path: open a fresh DbContextFbird in a using block, build the matching
 * repository on it, store that repository in the shared form field, and copy the result into a
 * local. Then the context is disposed, and the result is wrapped with the request header by
 * ConvertMessageToJson and sent with ws.Send. Results arrive as a Pesan, a plain string, a
 * DataTable or a list, and most Pesan and string results are mapped so that a repository
 * "Berhasil" reaches the client as "success". The repository fields are overwritten on every call,
 * and no handler reads them after its own using block ends.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AxataModernUI.Controls;

using MobileService.Properties;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region method Transaksi
        /// <summary>
        /// Checks order NomorOrder in table NamaTabel through the transaction repository and
        /// forwards the Pesan it returns. The Pesan created first is replaced by the repository's
        /// object, so the client gets the status and text the repository set, apart from the rename
        /// below.
        /// </summary>
        private void CekOrderTransaksi(string NomorOrder,string NamaTabel,string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            // A new context for each request keeps this call's database work in its own scope. The
            // using block disposes the context even if the repository throws; the exception then
            // leaves the method before ws.Send, and no reply is sent.
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                pesan = _repositoryTransaksi.CekOrderTransaksi(NomorOrder, NamaTabel);
            }

            // Only the exact, case-sensitive status Berhasil is renamed. Any other status passes
            // through unchanged. For example, Status Berhasil goes out as success, while a status
            // such as Gagal goes out as Gagal.
            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            // The caller's header goes into the reply with the payload. The send comes after the
            // using block, so the database context is already released before the network write.
            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Passes every filter and sort argument to the repository unchanged and in the same order,
        /// then sends back the DataTable it returns. Nothing is trimmed or checked here, so empty
        /// strings and any date pair reach the repository as the client sent them.
        /// </summary>
        private void Getlistreturpenjualan(string header, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                // Only the local result outlives the using block. The repository itself is not
                // used after the context is disposed.
                result = _repositoryTransaksi.Getlistreturpenjualan(Gudang, CariNobuktiOrKet, TglAwal, TglAkhir, Pelanggan, Operator, Jenistransaksi, NameSorting, sort, DefaultNamaJenisPelanggan);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Lists sales orders in the same way. ModeForm, the date range, operator, supplier, sort
        /// settings, search text and both status filters are forwarded unchanged, and the resulting
        /// DataTable is serialized with the header. StatusSelesai and StatusAmbil are strings here,
        /// not booleans, so their values are whatever text the client sent.
        /// </summary>
        private void GetListOrderPenjualan(string header, string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Supplier, string NameSorting, string sort, string CariNobuktiOrKet, string StatusSelesai, string StatusAmbil, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                result = _repositoryTransaksi.GetListOrderPenjualan(ModeForm, TglAwal, TglAkhir, Operator, Supplier, NameSorting, sort, CariNobuktiOrKet, StatusSelesai, StatusAmbil);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Saves the finished state of one order. Unlike the Pesan handlers, the repository answers
        /// with a plain string, and this method builds the Pesan reply itself. TanggalSelesai is
        /// passed on as text without parsing, so its format is decided by the caller and the
        /// repository.
        /// </summary>
        private void GetSimpanStatusOrder(string NomorOrder,bool StatusSelesai,string TanggalSelesai, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                result = _repositoryTransaksi.GetSimpanStatusOrder(NomorOrder, StatusSelesai, TanggalSelesai);
            }

            // Any answer other than exactly Berhasil counts as a failure, and the repository's
            // text becomes the message. A null or empty answer also lands in the error branch. For
            // example, Berhasil gives status success with Data Berhasil Disimpan; any other text T
            // gives status error with Keterangan T.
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

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Fetches ledger rows for KodeAkun between TglAwal and TglAkhir and sends the DataTable as
        /// returned. The dates are not reordered or checked here, so a reversed range goes to the
        /// repository as it is.
        /// </summary>
        private void GetDataBukuBesar(string header, DateTime TglAwal, DateTime TglAkhir, string KodeAkun, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                result = _repositoryTransaksi.GetDataBukuBesar(TglAwal,TglAkhir,KodeAkun);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Looks up the points for transaction Nomor and forwards the repository's Pesan, renaming
        /// Berhasil to success as the other check handlers do.
        /// </summary>
        private void GetPoinTransaksi(string Nomor, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                pesan = _repositoryTransaksi.GetPoinTransaksi(Nomor);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Totals a customer's points for a date range. This handler does not rename Berhasil, so
        /// the status reaches the client exactly as the repository set it, unlike the neighbouring
        /// Pesan handlers.
        /// </summary>
        private void GetTotalPoinPelanggan(string header, string KodePelanggan, DateTime TglAwal, DateTime TglAkhir, WebSocketSharp.WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                result = _repositoryTransaksi.GetTotalPoinPelanggan(KodePelanggan,TglAwal,TglAkhir);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Asks the repository about debt payment for purchase NomorPembelian. The returned Pesan
        /// goes out with the usual rename of Berhasil to success.
        /// </summary>
        private void GetBayarHutang(string NomorPembelian, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                pesan = _repositoryTransaksi.GetBayarHutang(NomorPembelian);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Checks purchase returns for NomorPembelian. It follows the same pattern: repository
        /// Pesan, then the status rename, then the send.
        /// </summary>
        private void GetCekReturPembelian(string NomorPembelian, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                pesan = _repositoryTransaksi.GetCekReturPembelian(NomorPembelian);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Forwards Nomor and Jenis together to the repository check, so both values take part in
        /// one lookup. The returned Pesan is sent after the usual status rename.
        /// </summary>
        private void IsBarangMasuk(string header, string Nomor, string Jenis, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(db);
                pesan = _repositoryTransaksi.IsBarangMasuk(Nomor, Jenis);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        #endregion
        #region method Export
        /// <summary>
        /// The export handlers follow the transaction handlers' shape but build an ExportRepository
        /// and store it in _repositoryExport. This one forwards a table name and an ID to the
        /// repository check and sends the resulting Pesan.
        /// </summary>
        private void GetCekIDAtribut(string NamaTable, string ID, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                pesan = _repositoryExport.GetCekIDAtribut(NamaTable, ID);
            }

            // Here too, only an exact Berhasil becomes success, and every other status is
            // forwarded as the repository set it.
            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Checks a producer by Kode and replies with the repository's Pesan after the status
        /// rename.
        /// </summary>
        private void GetCekProdusen(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                pesan = _repositoryExport.GetCekProdusen(Kode);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Checks a supplier by Kode. It has the same flow and rename as the producer check.
        /// </summary>
        private void GetCekSupplier(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                pesan = _repositoryExport.GetCekSupplier(Kode);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Checks an item by Kode. It has the same flow and rename as the other export checks.
        /// </summary>
        private void GetCekDataBarang(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                pesan = _repositoryExport.GetCekDataBarang(Kode);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the rows for document Nomor, with Posisi forwarded alongside it, as a DataTable
        /// sent unchanged.
        /// </summary>
        private void GetDataBarangMasukKeluar(string Nomor, string Posisi, string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDataBarangMasukKeluar(Nomor, Posisi);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Takes no query arguments. It fetches the full unit table from the export repository and
        /// sends it back.
        /// </summary>
        private void GetDataSatuanBarang(string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDataSatuanBarang();
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Fetches the customer type table without filters and sends it with the header.
        /// </summary>
        private void GetDataJenisPelanggan(string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDataJenisPelanggan();
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Passes the BarangTokoTUHL object to the export repository's save and builds the reply
        /// from the string it returns. Each branch serializes and sends on its own, so one message
        /// goes out per call, just as in the save handlers that send after the if.
        /// </summary>
        private void SimpanBarangEkspor(MobileService.Model.Entity.BarangTokoTUHL obj, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.SimpanBarangEkspor(obj);
            }

            // For example, an answer of Berhasil gives success with Data Berhasil Disimpan. Any
            // other answer, including null or empty, gives error, and that answer becomes
            // Keterangan.
            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                var jsonMessage = ConvertMessageToJson(header, pesan);
                ws.Send(jsonMessage);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
                var jsonMessage = ConvertMessageToJson(header, pesan);
                ws.Send(jsonMessage);
            }
        }
        /// <summary>
        /// Update counterpart of SimpanBarangEkspor. The object goes to UbahBarangEkspor, and the
        /// reply uses the same success text and the same error mapping.
        /// </summary>
        private void UbahBarangEkspor(MobileService.Model.Entity.BarangTokoTUHL obj, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.UbahBarangEkspor(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                var jsonMessage = ConvertMessageToJson(header, pesan);
                ws.Send(jsonMessage);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
                var jsonMessage = ConvertMessageToJson(header, pesan);
                ws.Send(jsonMessage);
            }
        }
        /// <summary>
        /// Returns the export item list as a List rather than a DataTable, so the JSON carries the
        /// entity objects.
        /// </summary>
        private void GetDataBarangExport(string header, WebSocketSharp.WebSocket ws)
        {
            var result = new System.Collections.Generic.List<MobileService.Model.Entity.EksporDataDB>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                // ToList enumerates the repository's sequence while the context is still open.
                // Serialization after the using block then works only on the in-memory list.
                result = _repositoryExport.GetDataBarangExport().ToList();
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the sales header for Nomor as a DataTable.
        /// </summary>
        private void GetDTPenjualan(string header, string Nomor, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDTPenjualan(Nomor);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the sales detail lines for Nomor. Clients needing both header and lines make two
        /// requests, this one and GetDTPenjualan.
        /// </summary>
        private void GetDTDetailPenjualan(string header, string Nomor, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDTDetailPenjualan(Nomor);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Checks an item's status by Kode and forwards the Pesan, with Berhasil renamed to
        /// success.
        /// </summary>
        private void GetStatusBarang(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                pesan = _repositoryExport.GetStatusBarang(Kode);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the purchase order header for Nomor as a DataTable.
        /// </summary>
        private void GetDTOrderPembelian(string header, string Nomor, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDTOrderPembelian(Nomor);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the purchase order detail lines for Nomor, the counterpart of
        /// GetDTOrderPembelian.
        /// </summary>
        private void GetDTDetailOrderPembelian(string header, string Nomor, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryExport = new ExportRepository(db);
                result = _repositoryExport.GetDTDetailOrderPembelian(Nomor);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        #endregion
        #region method KonversiStok
        /// <summary>
        /// The stock conversion handlers use KonversiStokRepository in the field
        /// _repositoryKonversiStok. This one returns the standard conversion list filtered by
        /// Keterangan.
        /// </summary>
        private void GetDataStandarKonversiStok(string Keterangan, string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.GetDataStandarKonversiStok(Keterangan);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns the detail rows of standard IDStandar for the given Posisi as a DataTable.
        /// </summary>
        private void GetDataDetailStandarKonversiStok(string Posisi, string IDStandar, string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.GetDataDetailStandarKonversiStok(Posisi, IDStandar);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Saves one detail row of a conversion standard. Every value, including JUMLAH and BASE,
        /// arrives and is forwarded as a string, so no number parsing or range check happens here.
        /// </summary>
        private void SimpanDetailStandar(string IDSTANDARKONVERSISTOK, string KODEBARANG, string IDSATUAN, string JUMLAH, string POSISI, string ID, string BASE, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.SimpanDetailStandar(IDSTANDARKONVERSISTOK, KODEBARANG, IDSATUAN, JUMLAH, POSISI, ID, BASE);
            }

            // The stock conversion saves report Data Berhasil Ditambahkan on success. Any other
            // answer becomes an error carrying the repository's text.
            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Takes no input and asks the repository for a detail ID. The Pesan is sent after Berhasil
        /// is renamed to success.
        /// </summary>
        private void GetIDDetailKonversiStok(string header, WebSocketSharp.WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.GetIDDetailKonversiStok();
            }

            if (result.Status == "Berhasil")
                result.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Saves a conversion standard header from ID, Nama and BASE and maps the string answer to
        /// success or error as above.
        /// </summary>
        private void SimpanStandar(string ID, string Nama, string BASE, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.SimpanStandar(ID, Nama, BASE);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Hands the whole DataTable to the repository in one call. Whatever rows it holds are
        /// saved by that single call, and one reply reports the outcome.
        /// </summary>
        private void SimpanKonversiStok(System.Data.DataTable obj, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.SimpanKonversiStok(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        
        /// <summary>
        /// Looks up one conversion by Nomor. It shares its name with the filtered overload below,
        /// and C# picks between them by the argument list.
        /// </summary>
        private void GetDataKonversiStok(string Nomor, string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.GetDataKonversiStok(Nomor);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Filtered overload: it forwards Keterangan, KodeUser and the date pair date1 to date2 to
        /// the repository's four-argument query.
        /// </summary>
        private void GetDataKonversiStok(string Keterangan, string KodeUser,DateTime date1, DateTime date2, string header, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.GetDataKonversiStok(Keterangan, KodeUser, date1, date2);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        
        /// <summary>
        /// Passes the DataTable of rows to the repository's delete and reports its string answer
        /// with the same success and error shape as the saves.
        /// </summary>
        private void HapusKonversiStok(DataTable obj, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryKonversiStok = new KonversiStokRepository(db);
                result = _repositoryKonversiStok.HapusKonversiStok(obj);
            }

            if (result == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = result;
            }

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        #endregion
        #region method HakAkses
        /// <summary>
        /// The access-rights handlers use HakAksesRepository in _repositoryHakAkses. This one
        /// returns the rights for a menu and user type as a list of HakAkses.
        /// </summary>
        private void GetHakAkses(string header, string menuakses, string idjenisuser, WebSocketSharp.WebSocket ws)
        {
            var result = new System.Collections.Generic.List<MobileService.Model.Entity.HakAkses>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                // ToList runs the query while the context is open, and the count logged below
                // comes from this materialized list.
                result = _repositoryHakAkses.GetHakAkses(menuakses, idjenisuser).ToList();
            }

            // Windows Forms controls must be touched on their own thread, so the log line goes
            // through Invoke. Invoke waits until the UI thread has run the delegate, so the reply
            // is sent only after the log entry is added.
            listBox1.Invoke((MethodInvoker)(() =>
            {
                listBox1.Items.Add(string.Format("get all penjualan, results: {0}", result.Count));
            }));
            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Returns every user type as a list, logs the count to listBox1 through the same Invoke
        /// step, and then sends the list.
        /// </summary>
        private void GetJenisUser(string header, WebSocketSharp.WebSocket ws)
        {
            var result = new System.Collections.Generic.List<MobileService.Model.Entity.JenisUserDT>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetJenisUser().ToList();
            }

            // The logged number is result.Count, taken after ToList, so it matches the number of
            // items in the reply.
            listBox1.Invoke((MethodInvoker)(() =>
            {
                listBox1.Items.Add(string.Format("get all penjualan, results: {0}", result.Count));
            }));
            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// The menu handlers from here to GetMenuPengaturan differ only in which repository query
        /// they call. Each takes the parent menu ID and user type ID as strings and sends back a
        /// DataTable.
        /// </summary>
        private void GetMenuData(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuData(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the sales menu query for IDMenuInduk and IDJenisUser.
        /// </summary>
        private void GetMenuPenjualan(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuPenjualan(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the purchasing menu query with the same two IDs.
        /// </summary>
        private void GetMenuPembelian(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuPembelian(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the consignment menu query with the same two IDs.
        /// </summary>
        private void GetMenuKonsinyasi(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuKonsinyasi(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the inventory menu query with the same two IDs.
        /// </summary>
        private void GetMenuPersediaan(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuPersediaan(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the cash and bank menu query with the same two IDs.
        /// </summary>
        private void GetMenuKasBank(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuKasBank(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the payroll menu query with the same two IDs.
        /// </summary>
        private void GetMenuPenggajian(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuPenggajian(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the accounting menu query with the same two IDs.
        /// </summary>
        private void GetMenuAkuntansi(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuAkuntansi(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Runs the settings menu query with the same two IDs.
        /// </summary>
        private void GetMenuPengaturan(string header, string IDMenuInduk, string IDJenisUser, WebSocketSharp.WebSocket ws)
        {
            var result = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.GetMenuPengaturan(IDMenuInduk, IDJenisUser);
            }

            var jsonMessage = ConvertMessageToJson(header, result);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Saves the access-rights rows in the DataTable with one repository call. A Berhasil
        /// answer becomes success with Data Berhasil Disimpan, and anything else becomes error with
        /// the repository's text.
        /// </summary>
        private void SimpanHakAkses(System.Data.DataTable obj, string header, WebSocketSharp.WebSocket ws)
        {
            string result = "";
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                result = _repositoryHakAkses.SimpanHakAkses(obj);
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

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        /// <summary>
        /// Forwards Nama and NamaUbah together to the repository's name check for user types. The
        /// returned Pesan goes out with Berhasil renamed to success, so any other status reaches
        /// the client unchanged.
        /// </summary>
        private void CekNamaJenisUser(string Nama, string NamaUbah, string header, WebSocketSharp.WebSocket ws)
        {
            var pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(db);
                pesan = _repositoryHakAkses.CekNamaJenisUser(Nama, NamaUbah);
            }

            if (pesan.Status == "Berhasil")
                pesan.Status = "success";

            var jsonMessage = ConvertMessageToJson(header, pesan);
            ws.Send(jsonMessage);
        }
        #endregion
    }
}
