/*
 * Handles requests arriving over a WebSocket for account, warehouse and supplier data, plus one
 * method that reads cloud subscription data over HTTP. Most handlers open a fresh Firebird context
 * in a using block and build a repository over it. They call one repository method, let the
 * context dispose, then wrap the result with the caller's header via ConvertMessageToJson and send
 * it back on the same socket. The repository fields _repositoryAkun, _repositoryGudang and
 * _repositorySupplier are shared form state that each call overwrites. The update and delete
 * supplier handlers send nothing back and only write a line to listBox1. ShowDataCloudForm queries
 * a remote endpoint, counts unexpired device entries and writes the activation label through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;
using WebSocketSharp;
using MobileService.Helper;
using AxataModernUI.Controls;
using MobileService.Model.Entity;
using MobileService.Model.Context;
using MobileService.Model.Repository;
using Newtonsoft.Json;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        /// <summary>
        /// Does nothing when CheckedInternetAccess leaves InternetAccess false, so the label keeps
        /// its old text and UpdateSyncUser is not called.
        /// </summary>
        private void ShowDataCloudForm()
        {
            // Any exception from the HTTP call, the JSON conversion or the label update is caught
            // below, logged and shown to the user, so a failure here never propagates to the
            // caller.
            try
            {
                CheckedInternetAccess();
                if (InternetAccess == true)
                {
                    // Spaces are stripped from the displayed id before it is sent, so a label
                    // reading "AB 12" queries with "AB12".
                    var idcloud = lblIdCloud.Text.Replace(" ", "");
                    var datacloud = new DataCloud();
                    var listdetailcloud = new List<DetailCloud>();

                    var portlocal = QueryHelper.PortLocal == "7000" ? string.Empty : ":" + QueryHelper.PortLocal;
                    // Only the "dev" type uses the local address plus port; every other type uses
                    // AlamatServer as it stands, with no port added.
                    var server = QueryHelper.Type == "dev" ? QueryHelper.AlamatServerLocal + portlocal : QueryHelper.AlamatServer;

                    var client = new RestClient($"http://{server}");
                    // idcloud and limit go out as request parameters on the default GET method,
                    // and limit caps the reply at 100 entries.
                    var request = new RestRequest("/api/datacloud").AddParameter("idcloud", idcloud).AddParameter("limit", 100);
                    var response = client.Execute(request);
                    Console.WriteLine(response.Content);

                    // Stays 0 when the status is not OK, so a failed request still reaches the
                    // label code below with zero devices.
                    int maxDevice = 0;
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var k = response.Content;
                        // The body is parsed once as a dynamic JSON object and then projected
                        // twice: the whole object onto DataCloud and the nested data.detailcloud
                        // array onto the detail list.
                        var objResult = JsonConvert.DeserializeObject<dynamic>(response.Content);
                        datacloud = objResult.ToObject<DataCloud>();
                        listdetailcloud = objResult["data"]["detailcloud"].ToObject<List<DetailCloud>>();
                        //count
                        foreach (DetailCloud cloud in listdetailcloud)
                        {
                            // Counts only entries whose expiry string is non-empty, parses as a
                            // date and lies after the current local time. For example, entries
                            // expiring yesterday, blank, and next month give maxDevice 1.
                            if (!string.IsNullOrEmpty(cloud.expired_at))
                            {
                                DateTime expired;
                                // TryParse uses the current culture, and an unparseable expiry is
                                // skipped rather than counted or thrown.
                                if (DateTime.TryParse(cloud.expired_at, out expired))
                                {
                                    if (expired > DateTime.Now)
                                        maxDevice += 1;
                                }
                            }
                        }
                    }
                    // A null activation status is treated as "0". Only "0" selects the first label
                    // text; any other value, including an empty string, selects the second.
                    var satuskey = datacloud.Data.Statusaktivasi ?? "0";
                    if (satuskey == "0")
                    {
                        // Invoke runs the label update on the thread that owns the control, so
                        // this method can run off the UI thread.
                        lbAktivasi.Invoke(new Action(() => lbAktivasi.Text = "Gratis, " + maxDevice.ToString() + " Device"));
           
                    }
                    else
                    {
                        lbAktivasi.Invoke(new Action(() => lbAktivasi.Text = "Berbayar, " + maxDevice.ToString() + " Device"));

                    }
                    // Runs only after the label has been set and only on the internet-access path.
                    UpdateSyncUser();
                }
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MsgHelper.MsgError(ex.Message);
            }
        }
        #region AKUN

        /// <summary>
        /// Returns the repository's Pesan as is, except that a "Berhasil" status is rewritten to
        /// "success". Any other status reaches the client unchanged.
        /// </summary>
        private void GetKodeAkunSetting(string Keterangan, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            // The context is disposed before the reply is sent, so no database connection is held
            // while writing to the socket.
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);
                pesan = _repositoryAkun.GetKodeAkunSetting(Keterangan);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, pesan);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Every filter argument is passed straight to the repository; this method adds no
        /// validation or defaults.
        /// </summary>
        private void GetCariAkun(string header, string NamaCari, string Kategori, bool VisibleJenisKas, int DebetOrKredit, bool TampilkanSemua, WebSocket ws)
        {
            List<AkunCariDT> ListAkunCariDT = new List<AkunCariDT>();

            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);
                // ToList materializes the results while the context is still open. A lazy sequence
                // enumerated after the using block would run against a disposed context.
                ListAkunCariDT = _repositoryAkun.GetCariAkun(NamaCari, Kategori, VisibleJenisKas, DebetOrKredit, TampilkanSemua).ToList();
            }
            string jsonObject = ConvertMessageToJson(header, ListAkunCariDT);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Maps the repository's string result to a Pesan. Exactly "Berhasil" counts as success;
        /// any other string is sent back as the error text.
        /// </summary>
        private void SimpanAkun(AkunTUHL obj, string header, string Perintah, WebSocket ws)
        {
            var s = "";
            var pesan = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                s = _repositoryAkun.SimpanAkun(obj, Perintah);
            }
            if (s == "Berhasil")
            {
                pesan.Status = "success";
                // The success text is built from the command. For example, Perintah "Simpan"
                // yields "Data Berhasil Disimpan" and "Hapus" yields "Data Berhasil Dihapus".
                pesan.Keterangan = "Data Berhasil Di" + Perintah.ToLower();

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = s;

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
        }

        /// <summary>
        /// Same success/error mapping as SimpanAkun, but the success text is fixed and does not
        /// depend on any argument.
        /// </summary>
        private void SimpanSettingAkun(string header, string Keterangan, string KodeAkun, string Posisi, WebSocket ws)
        {
            var s = "";
            var pesan = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                s = _repositoryAkun.SimpanSettingAkun(Keterangan, KodeAkun, Posisi);
            }
            if (s == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = s;

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
        }
        /// <summary>
        /// Sends the full list for the given code, which may be empty; an empty list is still
        /// serialized and sent.
        /// </summary>
        private void GetDataAkun(string KodeAkun, string header, WebSocket ws)
        {
            List<AkunTUHL> results = new List<AkunTUHL>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);
                results = _repositoryAkun.GetDataAkun(KodeAkun).ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// The repository builds the group properties from JenisAkun; this handler only
        /// materializes and forwards them.
        /// </summary>
        private void CreateGrupAkun(string JenisAkun, string header, WebSocket ws)
        {
            var results = new List<PropertiAkun>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                results = _repositoryAkun.CreateGrupAkun(JenisAkun).ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        private void GetJenisAkunLvl2(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                results = _repositoryAkun.GetJenisAkunLvl2().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        private void GetJenisAkunLvl1(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                results = _repositoryAkun.GetJenisAkunLvl1().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Like GetKodeAkunSetting, only a "Berhasil" status is normalized to "success" before
        /// sending.
        /// </summary>
        private void GetNamaAkun(string KodeAkun, string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);
                result = _repositoryAkun.GetNamaAkun(KodeAkun);
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// defaultdisplay is passed through to the repository, which decides what it changes in the
        /// list.
        /// </summary>
        private void GetListNamaAkun(string header, string defaultdisplay, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);
                results = _repositoryAkun.GetListNamaAkun(defaultdisplay).ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        private void GetListAkunPenyesuaian(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryAkun = new AkunRepository(con);

                results = _repositoryAkun.GetListAkunPenyesuaian().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }
        #endregion AKUN

        #region GUDANG

        /// <summary>
        /// Overload keyed by warehouse code that returns GudangDT rows. The parameterless overload
        /// further down returns plain strings instead.
        /// </summary>
        private void GetListeGudang(string KodeGudang, string header, WebSocket ws)
        {
            var results = new List<GudangDT>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                results = _repositoryGudang.GetListeGudang(KodeGudang).ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Search text, the inactive flag and the sort column and direction all go unchanged to the
        /// repository, which does the filtering and ordering.
        /// </summary>
        private void GetListGudangAll(string CariNamaOrKode, bool StatusNonAktif, string NameSorting, string sort, string header, WebSocket ws)
        {
            var results = new List<GudangTUHL>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                results = _repositoryGudang.GetListGudangAll(CariNamaOrKode, StatusNonAktif, NameSorting, sort).ToList();

            }
            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Mirrors SimpanAkun for warehouses: "Berhasil" becomes a success message built from the
        /// lowercased command, and anything else is returned as the error text.
        /// </summary>
        private void SimpanGudang(GudangObj obj, string header, string Perintah, WebSocket ws)
        {
            var s = "";
            var pesan = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                s = _repositoryGudang.SimpanGudang(obj, Perintah);
            }
            if (s == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Di" + Perintah.ToLower();

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = s;

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
        }

        /// <summary>
        /// cari is forwarded as the search term, and the matching GudangObj records are sent as a
        /// list.
        /// </summary>
        private void GetListUbahGudangAll(string cari, string header, WebSocket ws)
        {
            var results = new List<GudangObj>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);
                results = _repositoryGudang.GetListUbahGudangAll(cari).ToList();
            }
            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Normalizes only a "Berhasil" status. Whatever Keterangan the repository set is forwarded
        /// untouched in either case.
        /// </summary>
        private void GetTransaksiGudang(string kode, string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                result = _repositoryGudang.GetTransaksiGudang(kode);
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        private void GetKodeGudang(string nama, string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                result = _repositoryGudang.GetKodeGudang(nama);
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        private void GetNamaGudang(string KodeGudang, string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);
                result = _repositoryGudang.GetNamaGudang(KodeGudang);
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        private void GetNamaGudangAll(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                results = _repositoryGudang.GetNamaGudangAll().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        private void GetKodeGudangAll(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                results = _repositoryGudang.GetKodeGudangAll().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Overload without a code that sends a list of strings rather than GudangDT rows.
        /// </summary>
        private void GetListeGudang(string header, WebSocket ws)
        {
            var results = new List<string>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                results = _repositoryGudang.GetListeGudang().ToList();
            }

            string jsonObject = ConvertMessageToJson(header, results);
            ws.Send(jsonObject);
        }

        private void GetDefaultGudang(string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                result = _repositoryGudang.GetDefaultGudang();
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        private void GetDefaultKodeGudangTukarTambah(string header, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);
                result = _repositoryGudang.GetDefaultKodeGudangTukarTambah();
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// Branch and user defaults are forwarded to the repository, which performs the work; this
        /// handler only relays its Pesan with the status normalized.
        /// </summary>
        private void PendaftaranBarangKeGudang(string header, string DefaultKodeCabang, string DefaultKodeUser, WebSocket ws)
        {
            var result = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);

                result = _repositoryGudang.PendaftaranBarangKeGudang(DefaultKodeCabang, DefaultKodeUser);
            }

            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }
            string jsonObject = ConvertMessageToJson(header, result);
            ws.Send(jsonObject);
        }

        /// <summary>
        /// The argument order here, with the user before the branch, differs from the
        /// repository-facing name order in PendaftaranBarangKeGudang, so callers must pass them in
        /// this method's order.
        /// </summary>
        private void PerbaikanGudangOptimized(string header, string kodeGudang, string defaultKodeUser, string DefaultKodeCabang, WebSocket ws)
        {
            var s = "";
            var pesan = new Pesan();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositoryGudang = new GudangRepository(con);
                s = _repositoryGudang.PerbaikanGudangOptimized(kodeGudang, defaultKodeUser, DefaultKodeCabang);
            }

            // Same fixed-text success/error mapping as SimpanSettingAkun.
            if (s == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = s;

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }

        }
        #endregion GUDANG

        #region SUPPLIER

        /// <summary>
        /// On success the reply payload is only the supplier code, not a Pesan; on failure it is a
        /// Pesan with status "error". Clients must tell the two apart by the shape of the payload.
        /// </summary>
        private void SaveHandlerSupplier(Supplier obj, string header, WebSocket ws)
        {
            //save data to Local
            var result = 0;
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                result = _repositorySupplier.SaveSupplier(obj);
            }
            // Any positive result from SaveSupplier counts as saved, and zero or a negative value
            // produces the failure reply.
            if (result > 0)
            {
                var log = $"Add new supplier: {obj.Kode} -> {obj.Nama}";
                string header1 = ConvertMessageToJson(header, obj.Kode.ToString());
                ws.Send(header1);
            }
            else
            {
                var pesan = new Pesan();
                pesan.Status = "error";
                pesan.Keterangan = "Data Gagal Disimpan";

                string header1 = ConvertMessageToJson(header, pesan);
                ws.Send(header1);
            }
        }

        /// <summary>
        /// Sends no reply over any socket. The outcome is visible only as a line in listBox1, and
        /// nothing is logged when the result is zero or less.
        /// </summary>
        private void UpdateHandlerSupplier(Supplier obj)
        {
            //save data to Local
            var result = 0;
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                result = _repositorySupplier.UpdateSupplier(obj);
            }
            if (result > 0)
            {
                var data = $"Update old product: {obj.Kode} -> {obj.Nama}";
                // The list box is updated through Invoke so the call works when this handler runs
                // off the UI thread.
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));
            }
        }

        /// <summary>
        /// Like UpdateHandlerSupplier, reports only through listBox1 and stays silent when nothing
        /// was deleted.
        /// </summary>
        private void DeleteHandlerSupplier(Supplier obj)
        {
            //save data to Local
            var result = 0;
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                result = _repositorySupplier.DeleteSupplier(obj);
            }
            if (result > 0)
            {
                var data = $"Hapus supplier lama: {obj.Kode} -> {obj.Nama}";
                listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(data)));
            }
        }

        private void GetByNameHandlerSupplier(string name, string header, WebSocket ws)
        {
            var list = new List<Supplier>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                list = _repositorySupplier.GetByNameSupplier(name).ToList();
            }
            // Logs the search term and match count to listBox1 before replying. The count is taken
            // from the already-materialized list, so the query is not run twice.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add($"Cari data berdasarkan nama : '{name}', results: {list.Count}")));
            string header1 = ConvertMessageToJson(header, list);
            ws.Send(header1);
        }

        /// <summary>
        /// Returns every supplier with no filtering; the whole list is serialized into one message.
        /// </summary>
        private void GetAllSupplier(string header, WebSocket ws)
        {
            var list = new List<Supplier>();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                list = _repositorySupplier.GetAllSupplier().ToList();
            }

            string header1 = ConvertMessageToJson(header, list);
            ws.Send(header1);
        }

        /// <summary>
        /// Unlike the other list handlers, this one serializes a DataTable, so the JSON shape
        /// follows the table's columns as the repository built them.
        /// </summary>
        private void GetSupplierAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort, string header, WebSocket ws)
        {
            var table = new DataTable();
            using (IDbContextFbird con = new DbContextFbird())
            {
                _repositorySupplier = new SupplierRepository(con);
                table = _repositorySupplier.GetSupplierAll(CariNamaOrKode, Alamat, Kota, StatusNonAktif, NameSorting, sort);
            }
            string header1 = ConvertMessageToJson(header, table);
            ws.Send(header1);
        }
        #endregion SUPPLIER
    }
}
