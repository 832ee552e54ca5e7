/*
 * Handles the cafe and setup side of the main form. Each cafe handler opens a new DbContextFbird,
 * calls one CafeRepository method, wraps the result with the request header through
 * ConvertMessageToJson and sends it back on the given WebSocket. The cloud ID is read from
 * settings, shown in groups of three digits in lblIdCloud, and has those spaces removed again
 * before it is used anywhere else. When the status label changes to the connected text, StartLoad
 * makes sure a cloud ID exists, drawing random ones until the server reports one as unregistered,
 * and then calls HubungkanKeGateWay, which a closed socket also triggers. A timer posts dashboard
 * totals to the server every configured number of minutes.
 */
using AxataModernUI.Controls;
using AxataModernUI.Enums;
using Dapper.Contrib.Extensions;
using MobileService.Helper;
using MobileService.Helper.UpdateOnline;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using MobileService.Properties;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        /// <summary>
        /// Saves a cafe sales order from the rows in obj with the given status and replies on ws. A
        /// repository status equal to the literal Berhasil is rewritten to success before sending;
        /// any other Pesan is forwarded as the repository returned it.
        /// </summary>
        void SimpanOrderPenjualanCafe(string header, DataTable obj, string enumStatus, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                // The shared _repositoryCafe field is replaced on every call and bound to this
                // context, which is disposed at the end of the block, so the repository is only
                // used inside it.
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.SimpanOrderPenjualanCafe(obj, enumStatus);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
            else
            {
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Same reply pattern as SimpanOrderPenjualanCafe, but for changing an existing order, with
        /// no status argument.
        /// </summary>
        void UbahOrderPenjualanCafe(string header, DataTable obj, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.UbahOrderPenjualan(obj);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
            else
            {
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Replies with the table list filtered by Nama and status as a serialized DataTable. No
        /// status rewrite applies because the reply carries rows, not a Pesan.
        /// </summary>
        void GetDataMeja(string header, string Nama, bool status, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                dt = _repositoryCafe.GetDataMeja(Nama, status);
            }
            var json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Replies with the orders for table IDMeja on the given date, sent as a serialized
        /// DataTable.
        /// </summary>
        void GetDataOrderMeja(string header, DateTime date, string IDMeja, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                dt = _repositoryCafe.GetDataOrderMeja(date, IDMeja);
            }
            var json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// perintah is passed straight to the repository, which decides what kind of save to do;
        /// the reply uses the same Berhasil-to-success rewrite as the other save handlers.
        /// </summary>
        void SimpanMeja(string header, string ID, string Nama, string Status, string perintah, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.SimpanMeja(ID, Nama, Status, perintah);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
            else
            {
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Stores the guest count KetOrang on order Nomor, with the same success rewrite before
        /// replying.
        /// </summary>
        void SimpanOrderPenjualanKetOrang(string header, string Nomor, int KetOrang, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.SimpanOrderPenjualanKetOrang(Nomor, KetOrang);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
            else
            {
                var json = ConvertMessageToJson(header, pesan);
                ws.Send(json);
            }
        }

        /// <summary>
        /// Unlike the save handlers, this check and SimpanGantiMeja below send the Pesan with its
        /// status unchanged.
        /// </summary>
        void GetCekMejaDipakai(string header, string ID, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.GetCekMejaDipakai(ID);
            }

            var json = ConvertMessageToJson(header, pesan);
            ws.Send(json);
        }

        void SimpanGantiMeja(string header, string ID, string Nomor, int IDGanti, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                pesan = _repositoryCafe.SimpanGantiMeja(ID, Nomor, IDGanti);
            }

            var json = ConvertMessageToJson(header, pesan);
            ws.Send(json);
        }

        /// <summary>
        /// All filters go to the repository untouched; StatusOrder is the only numeric one.
        /// </summary>
        void GetDataOrderPenjualan(string header, string Cari, string Operator, string StatusBayar, int StatusOrder, string jenisPembayaran, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                dt = _repositoryCafe.GetDataOrderPenjualan(Cari, Operator, StatusBayar, StatusOrder, jenisPembayaran);
            }
            var json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        void GetNoUrutTambahMenu(string header, string NomorOrder, WebSocket ws)
        {
            Pesan _pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                _pesan = _repositoryCafe.GetNoUrutTambahMenu(NomorOrder);
            }

            var json = ConvertMessageToJson(header, _pesan);
            ws.Send(json);
        }

        /// <summary>
        /// ToList runs inside the using block, so the rows are read before the context is disposed.
        /// </summary>
        void GetOPenjualansCafe(string header, string NomorOrder, WebSocket ws)
        {
            List<OPenjualanDTCafe> data = new List<OPenjualanDTCafe>();
            using (var context = new DbContextFbird())
            {
                _repositoryCafe = new CafeRepository(context);
                data = _repositoryCafe.GetOPenjualans(NomorOrder).ToList();
            }

            var json = ConvertMessageToJson(header, data);
            ws.Send(json);
        }

        /// <summary>
        /// Sends the registration record under the header register. The anonymous object's property
        /// names become the JSON keys id, alias, socket and alamattoko.
        /// </summary>
        void RegisterHandler(string appId, string Alias, string socketId, string alamattoko, WebSocket ws)
        {
            var reg = new { id = appId, alias = Alias, socket = socketId, alamattoko = alamattoko };
            var json = ConvertMessageToJson("register", reg);
            ws.Send(json);
        }

        /// <summary>
        /// Serializes twice. data becomes a JSON string stored in Data, and then the whole Message
        /// is serialized, so the payload travels as one escaped string that the receiver must parse
        /// a second time.
        /// </summary>
        private string ConvertMessageToJson(string header, object data)
        {
            Message _message = new Message { HeaderX = header, Data = JsonConvert.SerializeObject(data) };
            var json = JsonConvert.SerializeObject(_message);
            return json;
        }

        /// <summary>
        /// Reads the first store-name setting and decrypts it with EllevelCryptoEngine. An empty
        /// setting list makes settings[0] throw ArgumentOutOfRangeException.
        /// </summary>
        private string GetNamaToko()
        {
            List<SettingModels> settings = new List<SettingModels>();
            using (var context = new DbContextFbird())
            {
                _repositorySettingIDCloud = new SettingRepository(context);
                settings = _repositorySettingIDCloud.GetSettingNamaToko().ToList();
            }
            string EncryptenT = settings[0].Nilai.ToString();
            string DecryptenT = EllevelCryptoEngine.Decrypt(EncryptenT, true);
            return DecryptenT;
        }

        /// <summary>
        /// Same as GetNamaToko, but for the store address setting.
        /// </summary>
        private string GetAlamatToko()
        {
            List<SettingModels> settings = new List<SettingModels>();
            using (var context = new DbContextFbird())
            {
                _repositorySettingIDCloud = new SettingRepository(context);
                settings = _repositorySettingIDCloud.GetSettingAlamatToko().ToList();
            }
            string EncryptenT = settings[0].Nilai.ToString();
            string DecryptenT = EllevelCryptoEngine.Decrypt(EncryptenT, true);
            return DecryptenT;
        }

        /// <summary>
        /// Reconnects whenever the socket closes, without looking at the close arguments.
        /// </summary>
        private void _ws_OnClose(object sender, CloseEventArgs e)
        {
            HubungkanKeGateWay();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // IntervalTimer is in minutes. For example, a setting of 5 gives 5 * 60000 = 300000 ms
            // between ticks.
            timer1.Interval = Properties.Settings.Default.IntervalTimer * 60000;
            timer1.Enabled = true;
            this.btnUpdate.Visible = false;

            string cv, uv;
            // Only cv is shown. The update button is both visible and enabled exactly when an
            // update is available.
            var available = UpdateOnline.UpdateAvailable(out cv, out uv);
            this.btnUpdate.Visible = this.btnUpdate.Enabled = available;

            lblMsgVersi.Text = cv;
            // With no update the button is hidden, so lblInfoBaru is moved to sit 5 pixels right
            // of the version label's right edge.
            if (!available)
            {
                lblInfoBaru.Enabled = true;
                lblInfoBaru.Location = new System.Drawing.Point(
                    (this.lblMsgVersi.Location.X + this.lblMsgVersi.Width + 5), lblInfoBaru.Location.Y);
            }
            else lblInfoBaru.Enabled = false;
        }

        /// <summary>
        /// Draws four random bytes as an unsigned n and returns 100000000 + (n % 899999999), which
        /// falls in 100000000 to 999999998 and so always has nine digits. For example, n =
        /// 1000000000 gives 100000000 + 100000001 = 200000001. The int cast cannot overflow because
        /// the remainder is below 899999999.
        /// </summary>
        private string randomGenerator()
        {
            string IDmember = "";
            byte[] bytes = new byte[4];
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            string prefix = Convert.ToString(100000000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999999u));
            return IDmember = prefix;
        }

        private void StartLoad(string idcloud)
        {
            // When the stored ID equals this literal, random IDs are drawn until IsRegister
            // returns false. That ID is saved as setting I01 and displayed; the loop keeps drawing
            // for as long as the server reports each ID as registered.
            if (idcloud == "000000000")
            {
                Boolean loop = false;
                while (!loop)
                {
                    string IDmember = randomGenerator();

                    if (!IsRegister(IDmember))
                    {
                        SettingModels setting = new SettingModels();
                        setting.Nilai = IDmember;
                        setting.Kodesetting = "I01";
                        UpdateIDCloud(setting);

                        // Splits the nine digits into groups of three for display, so 123456789
                        // becomes 123 456 789. The Substring calls need at least nine characters.
                        lblIdCloud.Text = IDmember.Substring(0, 3) + " " + IDmember.Substring(3, 3) + " " + IDmember.Substring(6, 3);
                        loop = true;
                    }
                }
            }
            else
            {
                lblIdCloud.Text = idcloud.Substring(0, 3) + " " + idcloud.Substring(3, 3) + " " + idcloud.Substring(6, 3); ;
            }

            cbAuto.Checked = Settings.Default.AutorunStatus;

            HubungkanKeGateWay();
        }

        /// <summary>
        /// Returns whatever count the repository reports for the I01 update.
        /// </summary>
        private int UpdateIDCloud(SettingModels obj)
        {
            int i = 0;
            using (var context = new DbContextFbird())
            {
                _repositorySettingIDCloud = new SettingRepository(context);
                i = _repositorySettingIDCloud.UpdateIDCloud(obj);
            }

            return i;
        }

        /// <summary>
        /// Asks the server at QueryHelper.AlamatServer and Port whether appId is registered. A
        /// response with no parsed Data gives false. Result is read with Convert.ToBoolean, which
        /// accepts True or False in any letter case and throws FormatException on other text.
        /// </summary>
        public Boolean IsRegister(string appId)
        {
            bool reg = false;
            var baseUrl = string.Format("http://{0}:{1}/", QueryHelper.AlamatServer, QueryHelper.Port);
            var _client = new RestClient(baseUrl);
            var url_ = string.Format("api/product/is_register?appId={0}", appId); ;
            var _request = new RestRequest(url_, Method.GET);
            var _response = _client.Execute<WebApiResponse<string>>(_request);

            var result = _response.Data;
            if (result != null) reg = Convert.ToBoolean(result.Result);

            return reg;
        }

        private IDateMultiPeriode stringToMultiPeriode(string data)
        {
            //The decoded string can be found here.
            var decoded = Uri.UnescapeDataString(data);

            // The input arrives URL-escaped, so it is unescaped first and then parsed as a
            // DateMultiPeriode JSON object.
            IDateMultiPeriode _tgl = JsonConvert.DeserializeObject<DateMultiPeriode>(decoded);
            return _tgl;
        }

        /// <summary>
        /// Runs on every change of the status label. The connected text, compared after
        /// upper-casing, runs StartLoad; any other text shows the stored ID in groups of three and
        /// calls Disconnect.
        /// </summary>
        private void lbstatus_TextChanged(object sender, EventArgs e)
        {
            string idcloud = GetIDCloud();
            if (lbstatus.Text.ToUpper().Equals("TERHUBUNG"))
            {
                StartLoad(idcloud);
            }
            else
            {
                idcloud = idcloud.Substring(0, 3) + " " + idcloud.Substring(3, 3) + " " + idcloud.Substring(6, 3);
                lblIdCloud.Text = idcloud;
                Disconnect();
            }
        }

        /// <summary>
        /// Unlike the store name and address, the cloud ID setting is returned as stored, with no
        /// decryption. An empty setting list throws on settings[0].
        /// </summary>
        private string GetIDCloud()
        {
            List<SettingModels> settings = new List<SettingModels>();
            using (var context = new DbContextFbird())
            {
                _repositorySettingIDCloud = new SettingRepository(context);
                settings = _repositorySettingIDCloud.GetSettingIDCloud().ToList();
            }

            string EncryptenT = settings[0].Nilai.ToString();
            string DecryptenT = EncryptenT;
            return DecryptenT;
        }

        private void UpdateSyncUser()
        {
            // Removes the display spaces to get the raw nine-digit ID before syncing users over
            // _ws.
            string idcloud = lblIdCloud.Text.Replace(" ", "");
            SyncDataUser(idcloud, "sync_datauser", this._ws);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // When the button reads Stop, monitoring is stopped first; in every case
            // HubungkanKeGateWay runs afterwards.
            if (btnStart.Text == "Stop")
                StopMonitoring();
            HubungkanKeGateWay();
        }

        private void btnPengaturan_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the ID without display spaces. Any failure while showing it
                // is logged and reported rather than escaping the click handler.
                using (FrmSetting frm = new FrmSetting())
                {
                    frm.IdCloud = lblIdCloud.Text.Replace(" ", "");
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MsgHelper.MsgError(ex.Message);
            }
        }
        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void cbAuto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Logs and applies the new autorun state; errors are shown in a message box so a
                // failed registry or startup change does not end the form.
                _logger?.Info("Autostart switched {0}", cbAuto.Checked ? "on" : "off");
                Utils.ActivateAutoStartUp(cbAuto.Checked);
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MessageBox.Show(ex.Message);
            }


        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Show alone can leave a minimized window minimized, so the state is also reset to
            // Normal.
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Restart();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each tick reads the dashboard totals for this cloud ID, using DateTime.Now for
                // both period bounds and the semua argument, and posts them as form parameters.
                DashboardDT data = new DashboardDT();
                using (var context = new DbContextFbird())
                {
                    _repositoryLogin = new LoginRepository(context);
                    data = _repositoryLogin.GetDataDashboard(DateTime.Now, DateTime.Now, this.lblIdCloud.Text.Replace(" ", ""), "semua");
                }

                // This URL has no port, unlike IsRegister, which adds QueryHelper.Port.
                var _client = new RestClient(string.Format("http://{0}/api/dashboard", QueryHelper.AlamatServer));
                var request = new RestRequest(Method.POST);
                request.AddParameter("idcloud", this.lblIdCloud.Text.Replace(" ", ""));
                request.AddParameter("totalpenjualan", data.Totalpenjualan);
                request.AddParameter("totallabarugi", data.Totallabarugi);
                request.AddParameter("totalpendapatan", data.Totalpendapatan);
                request.AddParameter("totalbeban", data.Totalbeban);
                request.AddParameter("totaltransaksipenjualan", data.Totaltransaksipenjualan);
                request.AddParameter("totalkasmasuk", data.Totalkasmasuk);
                request.AddParameter("totalkaskeluar", data.Totalkaskeluar);
                request.AddParameter("saldoakhirkas", data.Saldoakhirkas);
                request.AddParameter("jeniskas", data.Jeniskas);
                request.AddParameter("totalhutang", data.Totalhutang);
                request.AddParameter("totalpiutang", data.Totalpiutang);
                var _response = _client.Execute(request);

                Pesan _pesan = new Pesan();
                // A reply that is not OK is turned into an exception, so the same catch block logs
                // it and shows a message box.
                if (_response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var _respon = JsonConvert.DeserializeObject<dynamic>(_response.Content);
                    _pesan = _respon.ToObject<Pesan>();
                }
                else
                    throw new Exception("Gagal menghubungi server");
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MessageBox.Show(ex.Message);
            }

        }

        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            // Monitoring is started each time the form loses activation.
            StartMonitoring();
        }

        public string GetCurrentVersion()
        {
            // Builds major.minor.build.private from the executable's product version, giving for
            // example 1.2.3.4.
            System.Diagnostics.FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            string version = fv.ProductMajorPart.ToString() + "." + fv.ProductMinorPart.ToString() + "." + fv.ProductBuildPart.ToString() + "." + fv.ProductPrivatePart.ToString();
            return version;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateOnline.Update();
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Opens the connection settings dialog modally and disposes it once it closes.
            using (var settingKoneksi = new SettingKoneksi())
            {
                settingKoneksi.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is null when none were added,
            // so it is disposed only on a managed dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
