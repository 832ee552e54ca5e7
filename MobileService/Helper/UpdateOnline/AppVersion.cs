/*
 * Models the JSON returned by the settings endpoint, which holds a meta block with code, status
 * and message and a data block that the update check reads. DataCloud.FromJson is the entry point.
 * JsonProperty maps each JSON key, so renaming a property does not change the format on the wire.
 */
using Newtonsoft.Json;

namespace MobileService.Helper.UpdateOnline
{
    public class AppVersion
    {
        public class DataCloud
        {
            [JsonProperty("meta")]
            public Meta Meta { get; set; }

            [JsonProperty("data")]
            public Data Data { get; set; }

            public static DataCloud FromJson(string json) => JsonConvert.DeserializeObject<DataCloud>(json);

        }

        public class Meta
        {
            [JsonProperty("code")]
            public int Code { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }
            
            [JsonProperty("message")]
            public string Message { get; set; }
        }

        /// <summary>
        /// The updater passes Nilai to Version.Parse as the new version text and uses Keterangan as
        /// the installer download URL.
        /// </summary>
        public class Data
        {
            [JsonProperty("id")]
            public int Id { get; set; }

            [JsonProperty("nama")]
            public string Nama { get; set; }

            [JsonProperty("nilai")]
            public string Nilai { get; set; }

            [JsonProperty("keterangan")]
            public string Keterangan { get; set; }
        }
    }
}
