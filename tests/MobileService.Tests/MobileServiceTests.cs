using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MobileService.Tests
{
    // MobileService.exe as it is started (mono, in the install folder bin/, the seeded Ellevel.axt) and the
    // gateway stand-in on the port MobileService's settings name (8181); requests go in on the gateway's
    // console, replies come out on it; the gateway also answers the REST calls the code sends to port 80.
    public class GatewayFixture : IDisposable
    {
        private readonly Process gateway, service;
        /// <summary>
        /// Holds the registration log line once found; stays null until then.
        /// </summary>
        private string registered;
        public readonly BlockingCollection<string> Replies = new BlockingCollection<string>();
        public readonly BlockingCollection<string> Log = new BlockingCollection<string>();

        public GatewayFixture()
        {
            // The gateway starts and its readers attach before the service starts, so lines the
            // gateway prints after that reach the queues.
            gateway = Start("CloudGateway.exe", "");
            // A null Data marks the end of the stream and is skipped.
            gateway.OutputDataReceived += (s, e) => { if (e.Data != null) Replies.Add(e.Data); };
            gateway.ErrorDataReceived += (s, e) => { if (e.Data != null) Log.Add(e.Data); };
            gateway.BeginOutputReadLine();
            gateway.BeginErrorReadLine();
            service = Start("MobileService.exe", "");
        }

        private static Process Start(string exe, string args)
        {
            // Runs the exe from the test output folder with its path quoted; stdin is redirected
            // so Send can write to it.
            var info = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe)}\" {args}")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Makes mono resolve file paths case-insensitively and accept backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        public void Send(string request) => gateway.StandardInput.WriteLine(request);

        private string WaitLog(string text)
        {
            // Discards log lines without the text; returns null once no line arrives for 90
            // seconds.
            while (Log.TryTake(out var line, TimeSpan.FromSeconds(90)))
                if (line.Contains(text)) return line;
            return null;
        }

        /// <summary>
        /// A null result is not cached, so the next read waits again.
        /// </summary>
        public string Registered => registered ?? (registered = WaitLog("registered ID cloud"));

        /// <summary>
        /// Waits up to 60 seconds; JObject.Parse throws if the line is not JSON.
        /// </summary>
        public JObject NextReply() => Replies.TryTake(out var line, TimeSpan.FromSeconds(60)) ? JObject.Parse(line) : null;

        // the reply to one request typed at the gateway: its Data, parsed when it is JSON
        public JToken Ask(string header, params string[] fields)
        {
            var req = new JObject { ["headerX"] = new JObject { ["value"] = header } };
            // Fields come in name/value pairs, e.g. ("kode", "SP9902") becomes
            // "kode":{"value":"SP9902"}.
            for (int i = 0; i < fields.Length; i += 2) req[fields[i]] = new JObject { ["value"] = fields[i + 1] };
            Send(req.ToString(Formatting.None));
            JObject reply;
            // Replies with other headers are dropped.
            while ((reply = NextReply()) != null && (string)reply["HeaderX"] != header) { }
            Assert.True(reply != null, header + ": no reply");
            var data = (string)reply["Data"];
            // Data that is not JSON, such as "1", comes back as a string value.
            try { return JToken.Parse(data); } catch (JsonException) { return data; }
        }

        // data the tests put straight into the program's database
        public static object Sql(string sql, params object[] args)
        {
            var db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ellevel.axt");
            using (var con = new FbConnection($"Server=localhost;User=SYSDBA;Password=masterkey;Database={db};Charset=UTF8"))
            using (var cmd = new FbCommand(sql, con))
            {
                con.Open();
                // Values bind to the ? markers in order.
                foreach (var a in args) cmd.Parameters.Add(new FbParameter { Value = a });
                // Returns the first column of the first row, or null.
                return cmd.ExecuteScalar();
            }
        }

        // item strings: fields of 50 characters, rows one after another
        public static string Item(params object[] fields) => string.Concat(fields.Select(f => Convert.ToString(f, System.Globalization.CultureInfo.InvariantCulture).PadRight(50)));

        public void Dispose()
        {
            foreach (var p in new[] { service, gateway })
                if (!p.HasExited) p.Kill();
        }
    }

    // One gateway + MobileService start shared by every MobileService test class.
    [CollectionDefinition("MobileService")]
    public class MobileServiceCollection : ICollectionFixture<GatewayFixture> { }

    [Collection("MobileService")]
    public class MobileServiceTests
    {
        private const string CariGudang = "{\"headerX\":{\"value\":\"get_cari_gudang\"},\"CariNamaOrKode\":{\"value\":\"\"},\"StatusNonAktif\":{\"value\":\"false\"},\"NameSorting\":{\"value\":\"Kode\"},\"sort\":{\"value\":\"ASC\"}}";
        private readonly GatewayFixture gateway;

        public MobileServiceTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            Assert.NotNull(gateway.Registered);
        }

        [Fact]
        public void Registers_and_answers_get_cari_gudang_with_the_seeded_warehouse()
        {
            // Takes the next reply, expecting it to be this request's answer.
            gateway.Send(CariGudang);

            var reply = gateway.NextReply();
            Assert.Equal("get_cari_gudang", (string)reply["HeaderX"]);
            Assert.Contains(JArray.Parse((string)reply["Data"]), g => (string)g["Kode"] == "G00001");
        }

        [Fact]
        public void Unknown_header_gets_no_answer()
        {
            gateway.Send("{\"headerX\":{\"value\":\"tidak_dikenal\"},\"data\":{\"value\":\"\"}}");
            // Replies are read in arrival order, so a reply to the unknown header would be taken
            // before the get_cari_gudang one.
            gateway.Send(CariGudang);

            Assert.Equal("get_cari_gudang", (string)gateway.NextReply()["HeaderX"]);
        }
    }
}
