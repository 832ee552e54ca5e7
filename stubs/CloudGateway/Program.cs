// Stand-in for the cloud gateway: the server that MobileService connects to and that passes the
// mobile app's requests on to it. A plain replacement, not a rebuild of that server: it speaks only what
// MobileService reads and sends, keeps what it is told in memory and answers from that.
//   WebSocket ws://127.0.0.1:{port}/productService : on connect sends socket_id; takes "register";
//     a JSON request line typed or piped on stdin goes to the registered MobileService, its reply is printed on stdout.
//   REST on http://127.0.0.1:{port}/ and http://127.0.0.1:{http-port}/ (the code builds some URLs without a port):
//     api/product/is_register, api/product/cek_online_idcloud, api/datacloud, api/detailcloud/new,
//     api/userdatacloud, api/dashboard, api/setting.
// Usage: mono CloudGateway.exe [port=8181] [--http-port N (80; 0 = off)] [--replies N (exit after N replies)]
// Console commands: a JSON request line ({"headerX":{"value":"get_cari_gudang"}, "Name":{"value":"..."}, ...}),
//   setting <id> <nilai> [keterangan]   (what api/setting?id= answers, e.g. 11 = MobileService update)
//   device <idcloud> <serial> <nama> [expired_at]   (a phone joining that ID cloud)
//   state   (print what the gateway has been told)      quit
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace CloudGateway
{
    class Device
    {
        public string id, serialdevice, namadevice, expired_at;
    }

    class Shop
    {
        public string Alias, AlamatToko, Session;
        public bool Registered;
        public Dictionary<string, Dictionary<string, string>> Users = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, string> Dashboard;
        public List<Device> Devices = new List<Device>();
    }

    class ProductService : WebSocketBehavior
    {
        protected override void OnOpen()
        {
            var id = ID;
            Program.Log($"MobileService connected (session {id})");
            // MobileService attaches its OnMessage handler only after Connect() returns: send socket_id a moment later.
            Task.Delay(1000).ContinueWith(_ =>
            {
                try { Sessions.SendTo(JsonConvert.SerializeObject(new { headerX = new { value = "socket_id" }, data = new { value = "socketId: " + id } }), id); }
                catch (Exception ex) { Program.Log("socket_id not sent: " + ex.Message); }
            });
        }

        protected override void OnMessage(MessageEventArgs e) => Program.Received(ID, e.Data);

        protected override void OnClose(CloseEventArgs e) => Program.Closed(ID);
    }

    static class Program
    {
        static readonly object Gate = new object();
        static readonly Dictionary<string, Shop> Shops = new Dictionary<string, Shop>();
        static readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        static readonly List<string> Pending = new List<string>();  // requests typed before any MobileService registered
        static readonly List<string> Waiting = new List<string>();  // headers of requests sent, reply not yet printed
        static readonly ManualResetEvent Done = new ManualResetEvent(false);
        static WebSocketServiceHost _service;
        static int _repliesLeft, _nextDevice = 1;

        static int Main(string[] args)
        {
            int port = 8181, httpPort = 80;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--http-port") httpPort = int.Parse(args[++i]);
                else if (args[i] == "--replies") _repliesLeft = int.Parse(args[++i]);
                else port = int.Parse(args[i]);
            }

            var server = new HttpServer(IPAddress.Loopback, port) { ReuseAddress = true };
            server.AddWebSocketService<ProductService>("/productService");
            Hook(server);
            server.Start();
            _service = server.WebSocketServices["/productService"];
            HttpServer http = null;
            if (httpPort > 0 && httpPort != port)
            {
                try { http = new HttpServer(IPAddress.Loopback, httpPort) { ReuseAddress = true }; Hook(http); http.Start(); }
                catch (Exception ex) { http = null; Log($"REST on port {httpPort} not started: {ex.Message}"); }
            }
            Log($"CloudGateway: ws://127.0.0.1:{port}/productService, REST http://127.0.0.1:{port}/" + (http != null ? $" and http://127.0.0.1:{httpPort}/" : ""));

            new Thread(ReadConsole) { IsBackground = true }.Start();
            Done.WaitOne();
            http?.Stop();
            server.Stop();
            return 0;
        }

        internal static void Log(string text)
        {
            lock (Console.Error) Console.Error.WriteLine(text);
        }

        static Shop ShopOf(string idcloud)
        {
            idcloud = idcloud ?? "";
            if (!Shops.TryGetValue(idcloud, out var shop)) Shops[idcloud] = shop = new Shop();
            return shop;
        }

        static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                var w = line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
                if (line == "") continue;
                if (line == "quit") { Done.Set(); return; }
                if (line.StartsWith("{")) Request(line);
                else if (w[0] == "setting" && w.Length >= 3)
                    lock (Gate) Settings[w[1]] = new { id = int.Parse(w[1]), nilai = w[2], keterangan = w.Length > 3 ? string.Join(" ", w.Skip(3)) : "" };
                else if (w[0] == "device" && w.Length >= 4)
                    lock (Gate) ShopOf(w[1]).Devices.Add(new Device { id = (_nextDevice++).ToString(), serialdevice = w[2], namadevice = w[3], expired_at = w.Length > 4 ? w[4] : null });
                else if (line == "state")
                    lock (Gate) Log(JsonConvert.SerializeObject(new { Shops, Settings }, Formatting.Indented));
                else Log("? a JSON request line, setting <id> <nilai> [keterangan], device <idcloud> <serial> <nama> [expired_at], state, quit");
            }
            Log("stdin closed; still serving (Ctrl-C to stop)");
        }

        static void Request(string line)
        {
            string header;
            try { header = (string)JObject.Parse(line)["headerX"]?["value"]; }
            catch (Exception ex) { Log("not a JSON request: " + ex.Message); return; }
            lock (Gate)
            {
                Waiting.Add(header);
                var sessions = Shops.Values.Where(s => s.Session != null).Select(s => s.Session).ToList();
                if (sessions.Count == 0) { Pending.Add(line); Log($"{header}: queued until a MobileService registers"); return; }
                foreach (var s in sessions) _service.Sessions.SendTo(line, s);
            }
        }

        internal static void Received(string session, string raw)
        {
            JObject msg;
            try { msg = JObject.Parse(raw); }
            catch { Log("<< " + raw); return; }
            var header = (string)msg["HeaderX"];
            lock (Gate)
            {
                if (header == "register")
                {
                    var d = JObject.Parse((string)msg["Data"]);
                    var shop = ShopOf((string)d["id"]);
                    shop.Alias = (string)d["alias"];
                    shop.AlamatToko = (string)d["alamattoko"];
                    shop.Session = session;
                    shop.Registered = true;
                    Log($"registered ID cloud {d["id"]} ({shop.Alias}, {shop.AlamatToko})");
                    foreach (var p in Pending) _service.Sessions.SendTo(p, session);
                    Pending.Clear();
                    return;
                }
                if (Waiting.Remove(header))
                {
                    Console.WriteLine(raw);
                    Console.Out.Flush();
                    if (_repliesLeft > 0 && --_repliesLeft == 0) Done.Set();
                    return;
                }
            }
            Log("<< " + raw);
        }

        internal static void Closed(string session)
        {
            lock (Gate)
                foreach (var shop in Shops.Values.Where(s => s.Session == session)) shop.Session = null;
            Log($"MobileService disconnected (session {session})");
        }

        static void Hook(HttpServer server)
        {
            server.OnGet += Rest;
            server.OnPost += Rest;
            server.OnDelete += Rest;
        }

        static object Meta(object data, string status = "success", string message = "") =>
            new { meta = new { code = status == "success" ? 200 : 404, status, message }, data };

        static void Rest(object sender, HttpRequestEventArgs e)
        {
            var req = e.Request;
            var q = new NameValueCollection(req.QueryString);
            if (req.HasEntityBody && (req.ContentType ?? "").Contains("x-www-form-urlencoded"))
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) q.Add(HttpUtility.ParseQueryString(r.ReadToEnd()));
            var form = q.AllKeys.Where(k => k != null).ToDictionary(k => k, k => q[k]);
            var path = req.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var method = req.HttpMethod;
            object answer;
            int code = 200;
            lock (Gate)
            {
                if (path == "/api/product/is_register")
                    answer = new { Result = (Shops.TryGetValue(q["appId"] ?? "", out var reg) && reg.Registered).ToString().ToLower() };
                else if (path == "/api/product/cek_online_idcloud")
                    answer = new { status = Shops.TryGetValue(q["appId"] ?? "", out var on) && on.Session != null ? "berhasil" : "gagal" };
                else if (path == "/api/datacloud")
                {
                    var shop = ShopOf(q["idcloud"]);
                    int.TryParse(q["idcloud"], out var id);
                    answer = Meta(new { idcloud = id, jumlahDevice = shop.Devices.Count.ToString(), detailcloud = shop.Devices });
                }
                else if (path == "/api/detailcloud/new" && method == "GET")
                    answer = Meta(new { data = ShopOf(q["idcloud"]).Devices });
                else if (path.StartsWith("/api/detailcloud/new/") && method == "DELETE")
                {
                    var id = path.Substring("/api/detailcloud/new/".Length);
                    answer = Shops.Values.Sum(sh => sh.Devices.RemoveAll(d => d.id == id)) > 0 ? Meta(null) : Meta(null, "error", "Data tidak ditemukan");
                }
                else if (path == "/api/userdatacloud" && method == "POST")
                {
                    ShopOf(q["idcloud"]).Users[q["username"] ?? ""] = form;
                    answer = Meta(null);
                }
                else if (path == "/api/dashboard" && method == "POST")
                {
                    ShopOf(q["idcloud"]).Dashboard = form;
                    answer = new { Status = "success", Keterangan = "Dashboard tersimpan" };
                }
                else if (path == "/api/setting" && Settings.TryGetValue(q["id"] ?? "", out var setting))
                    answer = Meta(setting);
                else
                {
                    code = 404;
                    answer = Meta(null, "error", "not found");
                }
            }
            Log($"{method} {req.RawUrl} -> {code}");
            e.Response.StatusCode = code;
            e.Response.ContentType = "application/json";
            e.Response.ContentEncoding = Encoding.UTF8;
            e.Response.WriteContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)));
        }
    }
}
