/*
 * Answers WebSocket requests for reports, accounts, price adjustments, login, assets and period
 * closing, and writes one JSON reply back to the same socket. Every handler follows one path: open
 * a new DbContextFbird in a using block, build a fresh repository on it and store it in a shared
 * form field, call one repository method, let the block dispose the context, then pass the
 * caller's header and the result to ConvertMessageToJson and send the text with ws.Send. Results
 * are changed only where a status is involved. A Pesan whose Status is "Berhasil" goes out as
 * "success", and save calls that return a plain string are wrapped in a new Pesan as success or
 * error. GetDataDashboard is the one handler that also posts to a remote HTTP API before it
 * replies.
 */
using AxataModernUI.Controls;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;
using Label = System.Windows.Forms.Label;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        //#####################################################
        //#################### LAPORAN ########################
        //#####################################################

        private void ArusKasStandarMultiPeriode(string header, string JenisKas, IDateMultiPeriode dateMultiPeriode, WebSocket ws)
        {
            // The empty table is only a starting value and is replaced by the repository result.
            // If the query throws, the exception leaves the method before ws.Send, so this method
            // sends the client no reply.
            DataTable dataTable = new DataTable();

            // Each request gets its own context, and the using block disposes it as soon as the
            // repository call returns. The JSON is then built from the DataTable already held in
            // memory.
            using (var con = new DbContextFbird())
            {
                // Every accounting handler overwrites the shared _repositoryAkuntansi field on
                // each call. It is used only inside this block, while its context is still open.
                _repositoryAkuntansi = new AkuntansiRepository(con);
                dataTable = _repositoryAkuntansi.ArusKasStandarMultiPeriode(JenisKas, dateMultiPeriode);
            }

            // The caller's header goes to ConvertMessageToJson together with the result, so each
            // reply carries the header of the request that produced it.
            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        /// <summary>
        /// Uses the same query-and-send path as the cash-flow report. Date1 and Date2 go straight
        /// to the repository as the range, and this handler does not check their order.
        /// </summary>
        private void GetDataJurnal(string header, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(con);
                dataTable = _repositoryAkuntansi.GetDataJurnal(Date1, Date2);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void GetSaldoAwalKas(string header, string Jeniskas, DateTime Date1, WebSocket ws)
        {
            // This Pesan is replaced by the one the repository returns. Only the returned object
            // is inspected and sent.
            var req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(con);
                req = _repositoryAkuntansi.GetSaldoAwalKas(Jeniskas, Date1);
            }

            // Only the exact string "Berhasil" becomes "success". Any other status, including
            // another casing, is forwarded unchanged, so the client sees the repository's own
            // wording for those results.
            if (req.Status == "Berhasil")
            {
                req.Status = "success";
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        //#####################################################
        //#################### AKUNTANSI ########################
        //#####################################################
        private void GetAkunAll(string header, string Kategori, string NamaCari, bool StatusNonAktif, string sort, WebSocket ws)
        {
            var data = new List<AkunDT>();

            using (var con = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(con);
                // ToList runs inside the using block, so the list is complete before the context
                // is disposed. Serializing it later does not touch the database.
                data = _repositoryAkuntansi.GetAkunAll(Kategori, NamaCari, StatusNonAktif, sort).ToList();

            }

            string json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Follows the same Pesan pattern as GetSaldoAwalKas. Whatever fields the repository filled
        /// are forwarded, and only a "Berhasil" status is renamed.
        /// </summary>
        private void GetNilaiLevelAkun(string header, string KodeAkun, WebSocket ws)
        {
            var temp = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(con);
                temp = _repositoryAkuntansi.GetNilaiLevelAkun(KodeAkun);
            }

            if (temp.Status == "Berhasil")
            {
                temp.Status = "success";
            }
            string json = ConvertMessageToJson(header, temp);
            ws.Send(json);
        }

        /// <summary>
        /// The repository's answer about KodeAkun travels in the returned Pesan untouched, apart
        /// from the status rename.
        /// </summary>
        private void CekAkunDigunakan(string header, string KodeAkun, WebSocket ws)
        {
            var temp = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(con);
                temp = _repositoryAkuntansi.CekAkunDigunakan(KodeAkun);
            }

            if (temp.Status == "Berhasil")
            {
                temp.Status = "success";
            }
            string json = ConvertMessageToJson(header, temp);
            ws.Send(json);
        }

        //#####################################################
        //#################### PENYESUAIAN HARGA ##############
        //#####################################################

        private void GetDataHargaJual(string header, string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori, string SubKategori, string baseStatusJBarang, WebSocket ws)
        {
            // The adjustment type, value and all four filters go through untouched. Penyesuaian is
            // a double here, while SimpanMasterPenyesuaian takes its adjustment value as a string.
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                dataTable = _repositoryPenyesuaianHarga.GetDataHargaJual(TipePenyesuaian, Penyesuaian, JenisPelanggan, Kategori, SubKategori, baseStatusJBarang);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        /// <summary>
        /// Mirrors GetDataHargaJual with the same parameter list, including JenisPelanggan, but
        /// calls the repository's GetDataHargaBeli.
        /// </summary>
        private void GetDataHargaBeli(string header, string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori, string SubKategori, string baseStatusJBarang, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                dataTable = _repositoryPenyesuaianHarga.GetDataHargaBeli(TipePenyesuaian, Penyesuaian, JenisPelanggan, Kategori, SubKategori, baseStatusJBarang);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        /// <summary>
        /// Here header comes after the data parameters and just before ws, unlike the query
        /// handlers where it comes first. Callers must match this order.
        /// </summary>
        private void SimpanMasterPenyesuaian(string IDPelanggan, string KodeUser, DateTime Tanggal, string Tipe, string JenisPenyesuaian, string NilaiPenyesuaian, string Keterangan, string header, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                temp = _repositoryPenyesuaianHarga.SimpanMasterPenyesuaian(IDPelanggan, KodeUser, Tanggal, Tipe, JenisPenyesuaian, NilaiPenyesuaian, Keterangan);
            }

            // The repository signals success only with the exact string "Berhasil". Any other
            // returned text is treated as an error and becomes the Keterangan of the reply, so the
            // client receives the repository's message.
            if (temp == "Berhasil")
            {
                // A success reply carries a fixed Keterangan instead of the repository's text.
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        /// <summary>
        /// The whole DataTable goes to the repository in one call together with
        /// DefaultIDJenisPelanggan. How rows are written is up to SimpanHargaJual in the
        /// repository. Replies use the same success or error wrapping as SimpanMasterPenyesuaian.
        /// </summary>
        private void SimpanHargaJual(DataTable obj, string DefaultIDJenisPelanggan, string header, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                temp = _repositoryPenyesuaianHarga.SimpanHargaJual(obj, DefaultIDJenisPelanggan);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        /// <summary>
        /// Same flow as SimpanHargaJual, but it takes no DefaultIDJenisPelanggan and passes only
        /// the table.
        /// </summary>
        private void SimpanHargaBeli(DataTable obj, string header, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                temp = _repositoryPenyesuaianHarga.SimpanHargaBeli(obj);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        /// <summary>
        /// Passes the detail rows as a DataTable and wraps the string result like the other save
        /// handlers. The repository decides how these rows relate to the master saved by
        /// SimpanMasterPenyesuaian.
        /// </summary>
        private void SimpanDetailPenyesuaian(DataTable obj, string header, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                temp = _repositoryPenyesuaianHarga.SimpanDetailPenyesuaian(obj);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        /// <summary>
        /// The search text and three filters go straight to GetDataPerubahanHarga, and the table is
        /// sent without changes.
        /// </summary>
        private void GetDataPerubahanHarga(string header, string Cari, string Kategori, string SubKategori, string baseStatusJBarang, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                dataTable = _repositoryPenyesuaianHarga.GetDataPerubahanHarga(Cari, Kategori, SubKategori, baseStatusJBarang);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        /// <summary>
        /// Takes the same inputs as GetDataPerubahanHarga. The two differ only in which repository
        /// method builds the table.
        /// </summary>
        private void GetDataPerubahanHargaPresentase(string header, string Cari, string Kategori, string SubKategori, string baseStatusJBarang, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryPenyesuaianHarga = new PenyesuaianHargaRepository(con);
                dataTable = _repositoryPenyesuaianHarga.GetDataPerubahanHargaPresentase(Cari, Kategori, SubKategori, baseStatusJBarang);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        //#####################################################
        //#################### Login ########################
        //#####################################################

        private void GetLoginHandler(Login data, string header, WebSocket ws)
        {
            // This overload takes a Login object and calls GetLogin. The other overload takes a
            // username and password and calls GetLoginx.
            var getLogin = new List<Login>();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // If the repository yields no rows, the reply carries an empty list. This handler
                // adds no status of its own.
                getLogin = _repositoryLogin.GetLogin(data).ToList();
            }

            string json = ConvertMessageToJson(header, getLogin);
            ws.Send(json);
        }

        private void GetLoginHandler(string username, string password, string header, WebSocket ws)
        {
            var getLogin = new List<Login>();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // Sends a List<Login>, the same shape as the Login-object overload, so the client
                // reads both replies alike.
                getLogin = _repositoryLogin.GetLoginx(username, password).ToList();
            }

            string json = ConvertMessageToJson(header, getLogin);
            ws.Send(json);
        }

        private void LoginData(string header, string Username, string Password, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // Unlike the GetLoginHandler overloads, this returns the repository's DataTable
                // rather than a list of Login.
                dataTable = _repositoryLogin.Login(Username, Password);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void CekFields(string header, string NamaTable, string NamaField, WebSocket ws)
        {
            var temp = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // The table and field names go to the repository as given. The returned Pesan gets
                // the usual "Berhasil" to "success" rename.
                temp = _repositoryLogin.CekFields(NamaTable, NamaField);
            }

            if (temp.Status == "Berhasil")
            {
                temp.Status = "success";
            }
            string json = ConvertMessageToJson(header, temp);
            ws.Send(json);
        }

        private void LoadHakAksesMenuToko(string header, string HakAkses, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // Returns the table built by LoadHakAksesMenuToko for HakAkses without filtering
                // it here.
                dataTable = _repositoryLogin.LoadHakAksesMenuToko(HakAkses);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        /// <summary>
        /// Runs two dashboard queries, posts the second one's figures to the remote API, and then
        /// replies to the WebSocket client with the first.
        /// </summary>
        private void GetDataDashboard(DateTime tglawal, DateTime tglakhir, string idcloud, string namaKas, string header, WebSocket ws)
        {
            var dashboard = new DashboardDT();
            var dashboard10 = new DashboardDT();
            using (var con = new DbContextFbird())
            {

                _repositoryLogin = new LoginRepository(con);
                // The client's reply uses this result, built from the requested date range,
                // idcloud and namaKas.
                dashboard = _repositoryLogin.GetDataDashboard(tglawal, tglakhir, idcloud, namaKas);

                // A second query gives the figures that are posted to the server. Both bounds are
                // the current moment and the kas name is "semua", whatever range the client asked
                // for. Each DateTime.Now is read separately, so the two bounds can differ by the
                // few ticks between the reads.
                dashboard10 = _repositoryLogin.GetDataDashboard(DateTime.Now, DateTime.Now, idcloud, "semua");


                //kirim ke server
                var client = new RestClient($"http://{QueryHelper.AlamatServer}/api/dashboard");
                // The POST is built and executed inside the using block, so the database context
                // stays open until the server answers. Execute is synchronous, so this handler
                // waits through the whole round trip before replying.
                var request = new RestRequest(Method.POST);
                // The id sent to the server comes from the form's label with spaces removed, not
                // from the idcloud argument. That argument is used only in the two local queries.
                request.AddParameter("idcloud", lblIdCloud.Text.Replace(" ", ""));
                // The remaining fields come from the current-moment dashboard and are added as
                // request parameters one by one.
                request.AddParameter("totalpenjualan", dashboard10.Totalpenjualan);
                request.AddParameter("totallabarugi", dashboard10.Totallabarugi);
                request.AddParameter("totalpendapatan", dashboard10.Totalpendapatan);
                request.AddParameter("totalbeban", dashboard10.Totalbeban);
                request.AddParameter("totaltransaksipenjualan", dashboard10.Totaltransaksipenjualan);
                request.AddParameter("totalkasmasuk", dashboard10.Totalkasmasuk);
                request.AddParameter("totalkaskeluar", dashboard10.Totalkaskeluar);
                request.AddParameter("saldoakhirkas", dashboard10.Saldoakhirkas);
                request.AddParameter("jeniskas", dashboard10.Jeniskas);
                request.AddParameter("totalhutang", dashboard10.Totalhutang);
                request.AddParameter("totalpiutang", dashboard10.Totalpiutang);

                IRestResponse response = client.Execute(request);

                Pesan responsCLoud = new Pesan();
                // The body is parsed only when the status code is 200. For any other code
                // responsCLoud stays a new Pesan.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var urlContents = response.Content;
                    // The body is first parsed to a dynamic Json.NET token and then converted with
                    // ToObject to a Pesan.
                    dynamic responsCLoud2 = JsonConvert.DeserializeObject<object>(response.Content);

                    responsCLoud = responsCLoud2.ToObject<Pesan>();
                }
            }

            // The client receives the requested-range dashboard once the HTTP step is done,
            // whatever status code the server returned.
            string json = ConvertMessageToJson(header, dashboard);
            ws.Send(json);
        }

        private void GetMenuAnak(string header, string Username, WebSocket ws)
        {
            var temp = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // Follows the same Pesan pattern as the other status handlers. The Username goes
                // to the repository unchanged.
                temp = _repositoryLogin.GetMenuAnak(Username);
            }

            if (temp.Status == "Berhasil")
            {
                temp.Status = "success";
            }
            string json = ConvertMessageToJson(header, temp);
            ws.Send(json);
        }
        private void LoginAbsensi(string header, string Username, string Password, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryLogin = new LoginRepository(con);
                // Has the same shape as LoginData but calls the repository's LoginAbsensi, and
                // returns its DataTable as-is.
                dataTable = _repositoryLogin.LoginAbsensi(Username, Password);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        //#####################################################
        //#################### Aset ########################
        //#####################################################
        private void GetCekTransaksiAset(string header, string AkunPenyusutan, WebSocket ws)
        {
            // The Pesan from the repository replaces this one.
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(_con);
                res = _repositoryAset.GetCekTransaksiAset(AkunPenyusutan);
            }

            // Both branches serialize and send the same object. The only difference is that a
            // "Berhasil" status is renamed first.
            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        private void GetCekNoAset(string header, string noaset, string noasetUbah, WebSocket ws)
        {
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(_con);
                // Both noaset and noasetUbah go to the repository, which decides how the two
                // numbers are compared. The handler adds only the status rename.
                res = _repositoryAset.GetCekNoAset(noaset, noasetUbah);
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }
        /// <summary>
        /// GetKelompokAset has three overloads in this class, chosen by argument types. Header only
        /// returns a list of strings from AsetRepository. Header plus a name returns a DataTable
        /// from AsetRepository. Header plus year and month returns a DataTable from
        /// TutupBukuRepository.
        /// </summary>
        private void GetKelompokAset(string header, WebSocket ws)
        {
            var res = new List<string>();
            using (var _con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(_con);
                // ToList completes the list inside the using block, before the context is
                // disposed.
                res = _repositoryAset.GetKelompokAset().ToList();
            }

            string json = ConvertMessageToJson(header, res);
            ws.Send(json);
        }

        private void GetKelompokAset(string header, string NamaKelompokAset, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(con);
                dataTable = _repositoryAset.GetKelompokAset(NamaKelompokAset);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void GetDataAsetAll(string header, string KelompokAset, string Cari, DateTime TglAwal, bool xStatusAktif, string NameSorting, string sort, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(con);
                // The group, search text, start date, active flag and both sorting values go to
                // GetDataAsetAll unchanged, so sorting is applied in the repository.
                dataTable = _repositoryAset.GetDataAsetAll(KelompokAset, Cari, TglAwal, xStatusAktif, NameSorting, sort);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void GetDataUbahAset(string header, string IDAset, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(con);
                // Calls the repository's GetDataUbah with the IDAset and returns whatever rows it
                // finds, even when none are found.
                dataTable = _repositoryAset.GetDataUbah(IDAset);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void SimpanAset(string header, DataTable obj, string Perintah, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryAset = new AsetRepository(con);
                // Perintah is passed unchanged to the repository's Simpan, which picks the action.
                // The handler only wraps the returned string.
                temp = _repositoryAset.Simpan(obj, Perintah);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        //#####################################################
        //#################### Tutup Buku ########################
        //#####################################################
        private void CekTutupBulan(string header, DateTime Periode, WebSocket ws)
        {
            // Checks the given Periode through CekTutupBulan. Like the other check handlers, it
            // sends the same Pesan in both branches after renaming "Berhasil".
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.CekTutupBulan(Periode);
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }
        private void CekTutupBulan2(string header, DateTime Periode, WebSocket ws)
        {
            // Same flow as CekTutupBulan, but it asks the repository's CekTutupBulan2 for the same
            // Periode.
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.CekTutupBulan2(Periode);
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Same flow as CekTutupBulan, applied to the year-level check CekTutupTahun.
        /// </summary>
        private void CekTutupTahun(string header, DateTime Periode, WebSocket ws)
        {
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.CekTutupTahun(Periode);
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        /// <summary>
        /// The handler name ends in TB, but it calls the repository's GetPeriodeAwal. Callers must
        /// use this name.
        /// </summary>
        private void GetPeriodeAwalTB(string header, WebSocket ws)
        {
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.GetPeriodeAwal();
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Takes no arguments besides the header. The repository alone determines the period
        /// returned.
        /// </summary>
        private void GetPeriodeAkhir(string header, WebSocket ws)
        {
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.GetPeriodeAkhir();
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Tahun is an int while Bulan is a string, and both go to the repository unchanged
        /// together with AkunPenyusutan.
        /// </summary>
        private void GetJumlahPenyusutan(string header, string AkunPenyusutan, int Tahun, string Bulan, WebSocket ws)
        {
            Pesan res = new Pesan();
            using (var _con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(_con);
                res = _repositoryTutupBuku.GetJumlahPenyusutan(AkunPenyusutan, Tahun, Bulan);
            }

            if (res.Status == "Berhasil")
            {
                res.Status = "success";
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
            else
            {
                string json = ConvertMessageToJson(header, res);
                ws.Send(json);
            }
        }

        /// <summary>
        /// This overload is picked over the string one by the int Tahun. It reads from
        /// TutupBukuRepository, not AsetRepository, so it returns year- and month-based rows.
        /// </summary>
        private void GetKelompokAset(string header, int Tahun, string Bulan, WebSocket ws)
        {
            DataTable dataTable = new DataTable();

            using (var con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(con);
                dataTable = _repositoryTutupBuku.GetKelompokAset(Tahun, Bulan);
            }

            string json = ConvertMessageToJson(header, dataTable);
            ws.Send(json);
        }

        private void SimpanTutupBuku(string header, DataTable obj, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(con);
                // The whole table goes to SimpanTutupBuku in one call. A result other than
                // "Berhasil" becomes the error Keterangan.
                temp = _repositoryTutupBuku.SimpanTutupBuku(obj);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        private void HapusTutupBuku(string header, DataTable obj, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(con);
                // On success this removal sends the same "Data Berhasil Disimpan" Keterangan as
                // the save handlers, so the client cannot tell the two apart by that text.
                temp = _repositoryTutupBuku.HapusTutupBuku(obj);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

        private void SimpanTutupBukuTahunan(string header, DataTable obj, WebSocket ws)
        {
            string temp = "";

            Pesan req = new Pesan();

            using (var con = new DbContextFbird())
            {
                _repositoryTutupBuku = new TutupBukuRepository(con);
                // Same wrapping as SimpanTutupBuku, but for SimpanTutupBukuTahunan. The handler
                // does not check whether monthly closing was done first.
                temp = _repositoryTutupBuku.SimpanTutupBukuTahunan(obj);
            }

            if (temp == "Berhasil")
            {
                req.Status = "success";
                req.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                req.Status = "error";
                req.Keterangan = temp;
            }

            string json = ConvertMessageToJson(header, req);
            ws.Send(json);
        }

    }
}
