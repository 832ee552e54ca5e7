/*
 * Each handler here answers one websocket request with one repository call and one reply. It opens
 * a new DbContextFbird in a using block, builds the matching SupplierRepository, PegawaiRepository
 * or BarangJasaRepository around it, stores it in a shared form field and calls a single method.
 * Only after the context is disposed does it wrap the result with the caller's header through
 * ConvertMessageToJson and send it on the same WebSocket. Writes that return a string become a
 * Pesan with Status "success" when the string is exactly "Berhasil" and "error" otherwise, while
 * Pesan results only have "Berhasil" rewritten to "success".
 */
using AxataModernUI.Controls;
using MobileService;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;
using System.Reflection;
using NLog;
using System.Net.NetworkInformation;
using RestSharp;
using System.Net.Http;
using CymeNo.Settings;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region Supplier
        /// <summary>
        /// Saves the rows in obj in the mode given by Perintah. On success the reply text is fixed;
        /// on failure the repository's own string becomes Keterangan, so the client sees the reason
        /// it gave. Perintah is only passed on here and never appears in the reply text.
        /// </summary>
        private void SimpanSupplier(DataTable obj, string header, string Perintah, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            // A fresh context is made per request and disposed when the block ends, so all
            // repository work has to finish inside it.
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                // The shared field is replaced on every supplier call and is used only inside this
                // block, while its context is still open.
                _repositorySupplier = new SupplierRepository(_dbContext);
                message = _repositorySupplier.SimpanSupplier(obj, Perintah);
            }
            // Only the exact, case-sensitive string "Berhasil" counts as success. Any other value,
            // null included, takes the error branch and is echoed back as Keterangan.
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            // Serializing after the block means the context is already disposed while the reply is
            // built and sent. If anything above throws, both steps are skipped and this handler
            // sends no reply at all.
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// defaultdisplay goes to the repository unchanged, and the reply is the resulting list of
        /// strings under header.
        /// </summary>
        private void GetNamaSupplierAll(string defaultdisplay, string header, WebSocket ws)
        {
            var data = new List<string>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                // ToList runs inside the using block, so a lazily evaluated sequence from the
                // repository is fully read while the context is open rather than after it is
                // disposed.
                data = _repositorySupplier.GetNamaSupplierAll(defaultdisplay).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Name and address filters go to the repository unchanged; this handler does no trimming
        /// or null checks of its own.
        /// </summary>
        private void GetCariSupplier(string CariNama, string CariAlamat, string header, WebSocket ws)
        {
            var data = new List<ClientJB>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetCariSupplier(CariNama, CariAlamat).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// The repository returns a DataTable, which is already held in memory, so unlike the list
        /// handlers no ToList step is needed before the context closes.
        /// </summary>
        private void LoadDataUbahSupplier(string cari, string header, WebSocket ws)
        {
            DataTable data = new DataTable();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.LoadDataUbah(cari);
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Lookups that return a Pesan keep whatever Keterangan the repository set; only the Status
        /// value is normalized before sending.
        /// </summary>
        private void GetTransaksiSupplier(string kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetTransaksiSupplier(kode);
            }
            // Only "Berhasil" is rewritten. Any other status is forwarded unchanged, so the client
            // may receive statuses other than "success" and "error" from this kind of handler.
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// A repository result with Status "Berhasil" leaves here as "success" with its Keterangan
        /// untouched; any other result is sent exactly as returned.
        /// </summary>
        private void GetKodeSupplier(string nama, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetKodeSupplier(nama);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// The bool status goes straight to the repository for kode. Each branch serializes and
        /// sends on its own, but the outcome is the same shape as the save handlers: "success" with
        /// a fixed text, or "error" with the repository message.
        /// </summary>
        private void GetNonaktif(string kode, bool status, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                message = _repositorySupplier.GetNonaktif(kode, status);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Diubah";
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Kode is passed as given. The Pesan the repository builds for it is sent back with only
        /// its Status normalized.
        /// </summary>
        private void GetSupplierStatusAktif(string Kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetSupplierStatusAktif(Kode);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Any deposit figure is produced inside the repository and reaches the client only through
        /// the fields of the returned Pesan; this handler adds no arithmetic.
        /// </summary>
        private void HitungDepositSupplier(string Kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.HitungDepositSupplier(Kode);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Takes no filter, so every string the repository returns is sent under header.
        /// </summary>
        private void GetKategoriEmas(string header, WebSocket ws)
        {
            var data = new List<string>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetKategoriEmas().ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Sends the export DataTable with no filtering. Its columns are whatever the repository
        /// query yields.
        /// </summary>
        private void GetDataExporSupplier(string header, WebSocket ws)
        {
            DataTable data = new DataTable();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetDataExporSupplier();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Follows the same Pesan pattern: Status "Berhasil" becomes "success", and everything
        /// else, including Keterangan, passes through.
        /// </summary>
        private void GetSupplierSaldoAwalHutang(string Kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(_dbContext);
                data = _repositorySupplier.GetSupplierSaldoAwalHutang(Kode);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }
        #endregion

        #region Pegawai Client
        /// <summary>
        /// header comes first here, unlike the supplier handlers. The search, address, city,
        /// inactive flag and the NameSorting and sort values are all handed to the repository
        /// unchanged and in this order.
        /// </summary>
        private void GetPegawaiAll(string header, string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort, WebSocket ws)
        {
            List<PegawaiDT> data = new List<PegawaiDT>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                // Replaces the shared _repositoryPegawai field; like the supplier field it is only
                // used while this block's context is open.
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetPegawaiAll(CariNamaOrKode, Alamat, Kota, StatusNonAktif, NameSorting, sort).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Unlike SimpanSupplier, the success text depends on perintah, so perintah must not be
        /// null whenever the repository reports "Berhasil".
        /// </summary>
        private void SimpanPegawai(PegawaiTUHL Obj, string perintah, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                message = _repositoryPegawai.SavePegawai(Obj, perintah);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                // The text is "Data Berhasil Di" plus perintah in lower case; for example,
                // perintah "Simpan" gives "Data Berhasil Disimpan". A null perintah throws here
                // before any reply is sent.
                data.Keterangan = "Data Berhasil Di" + perintah.ToLower();
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// The rows for kode are materialized into a list of PegawaiTUHL inside the block, so the
        /// reply contains whatever the repository matched, possibly nothing.
        /// </summary>
        private void GetLoadDataUbahPegawai(string kode, string header, WebSocket ws)
        {
            var data = new List<PegawaiTUHL>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.LoadDataUbah(kode).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// kode goes to the repository as given, and the resulting Pesan is sent with only
        /// "Berhasil" normalized to "success".
        /// </summary>
        private void GetKodeUser(string kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetKodeUser(kode);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Same Pesan pattern as GetKodeUser, applied to the repository's GetTransaksiUser result
        /// for kode.
        /// </summary>
        private void GetTransaksiUser(string kode, string header, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetTransaksiUser(kode);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Parameter order is header, nama, alamat, which differs from GetCariSupplier. Both search
        /// strings still reach the repository in the order it expects.
        /// </summary>
        private void GetCariPegawai(string header, string nama, string alamat, WebSocket ws)
        {
            var data = new List<ClientJB>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetCariPegawai(nama, alamat).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// No input beyond the header; the reply lists every string GetOperator returns.
        /// </summary>
        private void GetOperator(string header, WebSocket ws)
        {
            var data = new List<string>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetOperator().ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Username and the inactive flag are forwarded together, and the result is materialized as
        /// UserDT entries before the context closes.
        /// </summary>
        private void GetDataUser(string header, string Username, bool StatusNonAktif, WebSocket ws)
        {
            var data = new List<UserDT>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetDataUser(Username, StatusNonAktif).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Perintah and KodePegawai are forwarded unchanged, and the repository decides which
        /// strings come back for that combination.
        /// </summary>
        private void GetPegawaiUser(string header, string Perintah, string KodePegawai, WebSocket ws)
        {
            var data = new List<string>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetPegawaiUser(Perintah, KodePegawai).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Looks up by NamaPegawai and returns the repository's Pesan, normalizing only a
        /// "Berhasil" status.
        /// </summary>
        private void GetKodePegawai(string header, string NamaPegawai, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetKodePegawai(NamaPegawai);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Takes the same PegawaiTUHL type as SimpanPegawai but calls SimpanUser. It shares that
        /// handler's reply rule, so perintah must be non-null on the success path.
        /// </summary>
        private void SimpanUser(PegawaiTUHL Obj, string perintah, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                message = _repositoryPegawai.SimpanUser(Obj, perintah);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                // For example, perintah "Ubah" yields "Data Berhasil Diubah". The lower-casing
                // keeps the suffix lower case even if the caller sends "UBAH".
                data.Keterangan = "Data Berhasil Di" + perintah.ToLower();
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Returns the UbahUserTUHL rows for Username as a list, read fully before the context is
        /// disposed.
        /// </summary>
        private void GetUbahUser(string Username, string header, WebSocket ws)
        {
            var data = new List<UbahUserTUHL>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetUbahUser(Username).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Sends every JabatanCB entry the repository returns; there is no filter parameter.
        /// </summary>
        private void GetJabatan(string header, WebSocket ws)
        {
            var data = new List<JabatanCB>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetJabatan().ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// id is a string and is passed through without parsing; any validation of it happens in
        /// the repository.
        /// </summary>
        private void CekIDJabatan(string header, string id, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.CekIDJabatan(id);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Always reports "Ditambah" on success, whatever the repository did, since no mode is
        /// passed in.
        /// </summary>
        private void SimpanJabatan(string NamaJenisUser, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                message = _repositoryPegawai.SimpanJabatan(NamaJenisUser);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambah";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// ID stays a string here, as in CekIDJabatan, and is passed along with the new name.
        /// </summary>
        private void UbahJabatan(string NamaJenisUser, string ID, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                message = _repositoryPegawai.UbahJabatan(NamaJenisUser, ID);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Diubah";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Any refusal from the repository, for whatever reason it gives, comes back as Status
        /// "error" with its message as Keterangan.
        /// </summary>
        private void HapusJabatan(string ID, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                message = _repositoryPegawai.HapusJabatan(ID);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Both Nama and NamaUbah go to the repository, and only a "Berhasil" status is rewritten
        /// before sending.
        /// </summary>
        private void CekNamaJabatan(string header, string Nama, string NamaUbah, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.CekNamaJabatan(Nama, NamaUbah);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Status is an int here, while the supplier GetNonaktif takes a bool; each is passed
        /// through to its own repository untouched.
        /// </summary>
        private void GetNonaktifPegawai(string header, string Kode, int Status, WebSocket ws)
        {
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryPegawai = new PegawaiRepository(_dbContext);
                data = _repositoryPegawai.GetNonaktifPegawai(Kode, Status);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }
        #endregion

        #region BarangJasa
        /// <summary>
        /// Success always reads "Data Berhasil Ditambahkan". Failure forwards the repository
        /// string, so the client sees its exact wording.
        /// </summary>
        private void SaveHandlerBarangJasa(BarangTokoTUHL obj, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                // SaveBarangJasa receives the whole BarangTokoTUHL object; this handler does not
                // inspect or change it.
                message = _repositoryBarangJasa.SaveBarangJasa(obj);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Same shape as SaveHandlerBarangJasa with a fixed "Diupdate" success text. The whole
        /// object is again handed to the repository.
        /// </summary>
        private void UpdateHandlerBarangJasa(BarangTokoTUHL obj, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                message = _repositoryBarangJasa.UpdateBarangJasa(obj);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Diupdate";
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Deletion also receives the full BarangTokoTUHL rather than a key, so the repository
        /// decides which of its fields identify the row.
        /// </summary>
        private void DeleteHandlerBarangJasa(BarangTokoTUHL obj, string header, WebSocket ws)
        {
            var message = "";
            var data = new Pesan();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                message = _repositoryBarangJasa.DeleteBarangJasa(obj);
            }
            if (message == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Dihapus";
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
            else
            {
                data.Status = "error";
                data.Keterangan = message;
                string json = ConvertMessageToJson(header, data);
                ws.Send(json);
            }
        }

        /// <summary>
        /// The name search result is materialized as a list of BarangJasa while the context is
        /// open.
        /// </summary>
        private void GetByNameHandlerBarangJasa(string name, string header, WebSocket ws)
        {
            var data = new List<BarangJasa>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetByNameBarangJasa(name).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Seven filter values, from enumPencarian to DefaultKodeGudang, are forwarded
        /// positionally. Keeping their order in step with GetByBarang matters because several of
        /// them are strings and a swap would still compile.
        /// </summary>
        private void GetByHandlerBarang(string header, string enumPencarian, string Kategori, string Cari, bool StatusNonAktif, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang, WebSocket ws)
        {
            var data = new List<BarangDT>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetByBarang(enumPencarian, Kategori, Cari, StatusNonAktif, ViewData, KeteranganMultiSatuan, DefaultKodeGudang).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// StatusAktif is forwarded as given, while the other listing handlers pass a
        /// StatusNonAktif flag, so each flag is handed to its own repository method unchanged.
        /// </summary>
        private void GetDataJasa(string header, string Cari, string Kategori, string SubKategori, bool StatusAktif, WebSocket ws)
        {
            List<BarangDT> data = new List<BarangDT>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetDataJasa(Cari, Kategori, SubKategori, StatusAktif).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// The multi-unit setting is an int here but a string in GetByHandlerBarang. Each is passed
        /// through in its own type without conversion.
        /// </summary>
        private void GetDataPaket(string header, string enumPencarian, string Kategori2, string Cari, bool StatusNonAktif, bool ViewMenu, int ViewData, int defaultBarangTampilkanKeteranganMultiSatuan, string DefaultKodeGudang, WebSocket ws)
        {
            List<BarangDT> data = new List<BarangDT>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetDataPaket(enumPencarian, Kategori2, Cari, StatusNonAktif, ViewMenu, ViewData, defaultBarangTampilkanKeteranganMultiSatuan, DefaultKodeGudang).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Twelve arguments go to the repository in this exact order. Most are strings, so a
        /// reordering would compile and silently filter by the wrong value.
        /// </summary>
        private void GetByBarangDT(string header, string enumPencarian, string Kategori, string SubKategori, string TextGudang, string Kategori2, string Cari, bool StatusNonAktif, bool ViewMenu, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang, int defaultBarangTampilkanDataBarangMultiSatuan, WebSocket ws)
        {
            var data = new DataTable();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetByBarangDT(enumPencarian, Kategori, SubKategori, TextGudang, Kategori2, Cari, StatusNonAktif, ViewMenu, ViewData, KeteranganMultiSatuan, DefaultKodeGudang, defaultBarangTampilkanDataBarangMultiSatuan);
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Six string filters are forwarded as given, and the result arrives as a DataTable.
        /// </summary>
        private void GetAllBarangJasa(string header, string JenisBarang, string MerkBarang, string KodeGudang, string Rak, string Supplier, string Produsen, WebSocket ws)
        {
            var data = new DataTable();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetAllBarang(JenisBarang, MerkBarang, KodeGudang, Rak, Supplier, Produsen);
            }
            // Invoke runs the list box update on the thread that owns the control, which Windows
            // Forms needs when this runs off that thread. It blocks until the line showing the row
            // count has been added, and only then is the reply serialized.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get all data barang jasa, results: {0}", data.Rows.Count))));
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// The prices for kode are read into a list of HargaJualMS before the context is disposed
        /// and then sent under header.
        /// </summary>
        private void GetHargaJualMS(string kode, string header, WebSocket ws)
        {
            List<HargaJualMS> data = new List<HargaJualMS>();
            using (IDbContextFbird _dbContext = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(_dbContext);
                data = _repositoryBarangJasa.GetHargaJualMS(kode).ToList();
            }
            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }
        #endregion
    }
}
