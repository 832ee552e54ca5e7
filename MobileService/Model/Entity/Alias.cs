/*
 * Defines plain data types: Alias and BarangJasa with string-heavy auto-properties, and DataCloud
 * with its Meta and Data parts, whose members are mapped to JSON keys through Newtonsoft.Json
 * attributes. DataCloud.FromJson turns a JSON string into that object tree in one call.
 */
namespace MobileService.Model.Entity
{
    public class Alias
    {
        public int Id { get; set; }
        public string AliasName { get; set; }
        public string Stsaktivasi { get; set; }
        public string Jmldevice { get; set; }
        public string TglAwal { get; set; }
        public string TglAkhir { get; set; }
        public string SerialProgram { get; set; }
        public string Status { get; set; }
    }

    public class DataCloud
    {
        /// <summary>
        /// Maps the key "meta"; when the key is absent Meta stays null, so callers must null-check
        /// it before reading Code.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("meta")]
        public Meta Meta { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        public Data Data { get; set; }

        /// <summary>
        /// Throws JsonReaderException on malformed JSON and returns null for the literal null; keys
        /// not declared in these classes are ignored.
        /// </summary>
        public static DataCloud FromJson(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<DataCloud>(json);
    }

    public class Meta
    {
        [Newtonsoft.Json.JsonProperty("code")]
        public int Code { get; set; }

        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
    }
    public class Data
    {
        [Newtonsoft.Json.JsonProperty("idcloud")]
        public int Idcloud { get; set; }

        /// <summary>
        /// JumlahDevice and TglAkhir arrive as strings, so any count or date arithmetic needs
        /// parsing first.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("jumlahDevice")]
        public string JumlahDevice { get; set; }

        [Newtonsoft.Json.JsonProperty("tglAkhir")]
        public string TglAkhir { get; set; }

        [Newtonsoft.Json.JsonProperty("statusaktivasi")]
        public string Statusaktivasi { get; set; }
    }

    public class BarangJasa
    {
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Barcode { get; set; }
        public string Jumlah { get; set; }
        public string Hargabeli1 { get; set; }
        public string Hargajual1 { get; set; }
        public string Namajenis { get; set; }
        public string Namamerk { get; set; }
        public string Keterangan { get; set; }
        public string Satuan { get; set; }
        public string StatusHargaJual { get; set; }
    }

}
