using MobileService.Helper;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Net;
using System.Timers;

namespace MobileService.Helpers
{
    public class MySqlMonitor
    {
        private readonly Timer _monitoringTimer;
        private readonly Action _onConnectionLost;
        private readonly ILogger _logger;

        private readonly string _idCloud;

        private int _isChecking;

        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlMonitor"/> class for monitoring MySQL server status via API.
        /// </summary>
        /// <param name="intervalInMilliseconds">Interval in milliseconds for checking the MySQL server status.</param>
        /// <param name="onConnectionLost">Action to execute when MySQL server connection is lost.</param>
        /// <param name="logger">Logger instance for logging monitoring activities.</param>
        /// <param name="idCloud">The Id cloud unyuk mendaptakan hasil</param>
        public MySqlMonitor(int intervalInMilliseconds, Action onConnectionLost, ILogger logger, string idCloud)
        {
            _onConnectionLost = onConnectionLost;
            _logger = logger;
            _idCloud = idCloud;

            _monitoringTimer = new Timer(intervalInMilliseconds);
            _monitoringTimer.Elapsed += CheckMySqlConnection;
        }

        /// <summary>
        /// Starts the monitoring of MySQL server status.
        /// </summary>
        public void Start()
        {
            _logger.Info("Starting MySQL monitoring via endpoint.");
            _monitoringTimer.Start();
        }

        /// <summary>
        /// Stops the monitoring of MySQL server status.
        /// </summary>
        public void Stop()
        {
            _logger.Info("Stopping MySQL monitoring.");
            _monitoringTimer.Stop();
        }

        /// <summary>
        /// Handles the Elapsed event of the timer to check MySQL server status.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">ElapsedEventArgs instance containing event data.</param>
        private void CheckMySqlConnection(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Interlocked.CompareExchange(ref _isChecking, 1, 0) != 0)
            {
                return;
            }

            try
            {
                if (IsMySqlOnline())
                {
                    _logger.Info("MySQL masih terhubung melalui endpoint.");
                }
                else
                {
                    _logger.Error("MySQL offline melalui endpoint.");
                    _onConnectionLost?.Invoke();
                }
            }
            finally
            {
                System.Threading.Interlocked.Exchange(ref _isChecking, 0);
            }
        }

        /// <summary>
        /// Checks if the MySQL server is online by making an API request.
        /// </summary>
        /// <returns>True if the MySQL server is online, otherwise false.</returns>
        private bool IsMySqlOnline()
        {
            try
            {
                string hostname = $"{QueryHelper.AlamatServer}:{QueryHelper.Port}";
                var client = new RestClient($"http://{hostname}");
                var request = new RestRequest("/api/product/cek_online_idcloud", Method.GET);

                request.AddParameter("appId", _idCloud);
                request.AddParameter("timeout", "10");
                request.Timeout = 10000;

                IRestResponse response = client.Execute(request);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string responseBody = response.Content;
                    var json = JObject.Parse(responseBody);
                    var message = json["status"]?.ToString();

                    if (message == "gagal")
                    {
                        _logger.Warn("Status dari endpoint: Gagal - Server offline.");
                        return false;
                    }

                    _logger.Info("Status dari endpoint: Berhasil - Server online.");
                    return true;
                }
                else
                {
                    _logger.Warn($"Failed to reach endpoint. Status code: {response.StatusCode}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error checking MySQL status via endpoint: " + ex.Message);
                return false;
            }
        }
    }
}
