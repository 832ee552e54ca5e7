/*
 * Queries and saves Gudang records and the stock held in them, all over MainProgram.Conn. The name
 * and code lookups (KodeGudang, GetKodeGudang, GetNamaGudang) match case-insensitively and throw
 * when nothing is found. GetStokGudang depends on KodeGudang to turn a Gudang name into the code
 * it filters detailgudang by. The list methods map each reader row into BarangDT, GudangDT,
 * GudangTUHL or GudangObj, turning DBNull into empty strings, zeros or fixed defaults.
 * SimpanGudang hands a GudangObj and a command derived from BaseTUHL to the SIMPANGUDANG stored
 * procedure, and SortFilter restricts the ORDER BY of GetListGudangAll to known columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KasirCafe.Helper.Model;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;

namespace KasirCafe.Helper.Dao
{
    public class GudangDao
    {
        /// <summary>
        /// Returns up to ViewData items of the named Gudang whose name contains CariNama, ignoring
        /// case, each with its quantity taken from detailgudang for that Gudang. Example: CariNama
        /// "kopi" and ViewData 50 give "FIRST 50" and "like '%KOPI%'". CariNama and NamaGudang must
        /// not be null.
        /// </summary>
        public static List<BarangDT> GetStokGudang(string CariNama, string NamaGudang, bool NonAktif,int ViewData)
        {
            // NonAktif true selects items with statusaktif 0, and false selects items with
            // statusaktif 1.
            int cekStatusAktif = NonAktif ? 0 : 1;
            List<BarangDT> list = new List<BarangDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                // KodeGudang is called while this text is being built, so an unknown Gudang name
                // throws before any query on barang runs. ViewData is an int, so only digits reach
                // FIRST.
                cmd.CommandText = "select FIRST "+ ViewData.ToString() +
                " b.kode, b.nama, b.namajenis, b.namamerk, b.namasatuan, dg.jumlah, b.jumlahminimal, "
                + "b.hargabeli1, b.hargabeli2, b.hargajual1, b.hargajual2, b.hargajual3, b.namarak, b.namasupplier, b.keterangan, b.barcode, "
                + "b.statusopenprice, b.statusstokminus, b.statusaktif, b.jumlahawal "
                + "from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) where upper(b.nama) like '%" + CariNama.ToUpper().Replace("'", "''") + "%' and dg.kodegudang = '" +  KodeGudang(NamaGudang) + "' and b.statusaktif = '"+ cekStatusAktif +"' ";
                int Urut = 0;
                using (FbDataReader reader = cmd.ExecuteReader()) {

                    while (reader.Read()) {
                        Urut++;
                        BarangDT o = new BarangDT();                       
                        o.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();

                        o.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        o.NamaJenis = reader["NamaJenis"] is DBNull ? string.Empty : reader["NamaJenis"].ToString();

                        o.NamaMerk = reader["NamaMerk"] is DBNull ? string.Empty : reader["NamaMerk"].ToString();
                        o.NamaSatuan = reader["NamaSatuan"] is DBNull ? string.Empty : reader["NamaSatuan"].ToString();

                        // Only the quantity is rounded, to three decimals, so 2.34567 becomes
                        // 2.346; the prices and other amounts keep their parsed value.
                        o.Jumlah = reader["Jumlah"] is DBNull ? 0 :  Math.Round(double.Parse(reader["Jumlah"].ToString()), 3);
                        o.JumlahMinimal = reader["JumlahMinimal"] is DBNull ? 0 : double.Parse(reader["JumlahMinimal"].ToString());

                        o.HargaBeli1 = reader["HargaBeli1"] is DBNull ? 0 : double.Parse(reader["HargaBeli1"].ToString());
                        o.HargaBeli2 = reader["HargaBeli2"] is DBNull ? 0 : double.Parse(reader["HargaBeli2"].ToString());

                        o.HargaJual1 = reader["HargaJual1"] is DBNull ? 0 : double.Parse(reader["HargaJual1"].ToString());
                        o.HargaJual2 = reader["HargaJual2"] is DBNull ? 0 : double.Parse(reader["HargaJual2"].ToString());
                        o.HargaJual3 = reader["HargaJual3"] is DBNull ? 0 : double.Parse(reader["HargaJual3"].ToString());
                        o.Rak = reader["NamaRak"] is DBNull ? string.Empty : reader["NamaRak"].ToString();
                        o.Supplier = reader["NamaSupplier"] is DBNull ? string.Empty : reader["NamaSupplier"].ToString();
                        o.Keterangan = reader["Keterangan"] is DBNull ? string.Empty : reader["Keterangan"].ToString();
                        o.Barcode = reader["Barcode"] is DBNull ? string.Empty : reader["Barcode"].ToString();
                        // Both flags become text through Img: 0 gives "Tidak" and any other number
                        // gives "Ya", and a null flag also gives "Tidak". StatusAktif, by
                        // contrast, stays numeric, with 0 for null.
                        o.StatusOpenPrice = reader["StatusOpenPrice"] is DBNull ? "Tidak" : Img(int.Parse(reader["StatusOpenPrice"].ToString()));
                        o.StatusStokMinus = reader["StatusStokMinus"] is DBNull ? "Tidak" : Img(int.Parse(reader["StatusStokMinus"].ToString()));
                        o.StatusAktif = reader["StatusAktif"] is DBNull ? 0 : int.Parse(reader["StatusAktif"].ToString());

                        o.JumlahAwal = reader["JumlahAwal"] is DBNull ? 0 : double.Parse(reader["JumlahAwal"].ToString());

                        list.Add(o);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Maps a numeric flag to display text. Only 0 gives "Tidak", so 1, 2 and -1 all give "Ya".
        /// </summary>
        private static string Img(int Id)
        {
            if (Id == 0) return "Tidak";
            else return "Ya";
        }

        /// <summary>
        /// Returns the names of Gudang rows with statusaktif 1, sorted by name.
        /// </summary>
        public static List<string> GetNamaGdg()
        {
            List<string> list = new List<string>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select g.nama from gudang g where g.statusaktif = 1 order by g.nama";
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) {
                        // A null name is added as an empty string rather than skipped, so the list
                        // has one entry per active row.
                        string Nama = reader["nama"] is DBNull ? string.Empty : reader["nama"].ToString();

                        list.Add(Nama);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the code of every Gudang row, active or not, in no fixed order because the query
        /// has no ORDER BY, so positions need not line up with GetNamaGdg. Null codes become empty
        /// strings.
        /// </summary>
        public static List<string> GetKodeGdg() {
            List<string> list = new List<string>();
            using (FbCommand cmd = new FbCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select g.kode from gudang g ";
                using (FbDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        string Kode = reader["kode"] is DBNull ? string.Empty : reader["kode"].ToString();

                        list.Add(Kode);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Finds the Kode for a Gudang name, comparing after trimming and upper-casing both sides.
        /// GetStokGudang relies on the exception below to reject unknown names.
        /// </summary>
        public static string KodeGudang(string NamaGudang)
        {
            string _Result = string.Empty;
            using (var cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                // Single quotes are doubled so that a name containing one stays inside the SQL
                // literal.
                cmd.CommandText = "Select Kode From Gudang Where upper(Nama) = '" + NamaGudang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _Result = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                    }
                }
            }
            // Reached both when no row matches and when the matching row's Kode is null or empty.
            if (_Result == string.Empty)
                throw new Exception("Kode gudang tidak ditemukan!");
            return _Result;
        }

        /// <summary>
        /// True when kartustok holds at least one entry for this Gudang code whose kodetransaksi is
        /// anything other than 'BR0001'. A Gudang whose only entries carry that code gives false,
        /// as does a code that matches nothing.
        /// </summary>
        public static bool GetTransaksiGudang(string Kode) {
            bool hasil = false;
            using (var cmd = new FbCommand()) {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                // Only the first returned row is read, since existence is all that is tested. A
                // null Kode is bound as an empty string.
                cmd.CommandText = "select ks.kodegudang from kartustok ks where ks.kodegudang = @KODE and kodetransaksi <> 'BR0001' ";
                cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                using (FbDataReader reader = cmd.ExecuteReader()) {
                    if (reader.Read()) {
                        hasil = reader["kodegudang"] is DBNull ? false : true; 
                    }
                }
            }
            return hasil;
        }

        /// <summary>
        /// Finds the Nama for a Gudang code, ignoring case, and throws when none is found or the
        /// name is null or empty.
        /// </summary>
        public static string GetNamaGudang(string KodeGudang){
            string _Result = string.Empty;
            using (var cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select Nama From Gudang Where upper(kode) = '" + KodeGudang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader reader = cmd.ExecuteReader()){
                    if (reader.Read()){
                        _Result = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                    }
                }
            }
            if (_Result == string.Empty)
                throw new Exception("Nama gudang tidak ditemukan!");
            return _Result;
        }

        /// <summary>
        /// Performs the same name-to-code lookup and the same exception as KodeGudang.
        /// </summary>
        public static string GetKodeGudang(string NamaGudang){
            string _Result = string.Empty;
            using (var cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select kode From Gudang Where upper(Nama) = '" + NamaGudang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader reader = cmd.ExecuteReader()){
                    if (reader.Read()){
                        _Result = reader["kode"] is DBNull ? string.Empty : reader["kode"].ToString();
                    }
                }
            }
            if (_Result == string.Empty)
                throw new Exception("Kode gudang tidak ditemukan!");
            return _Result;
        }

        /// <summary>
        /// Reads the setting row whose kodesetting comes from SettingAppHelper.GetKodeSetting for
        /// LainLainDefaultGudangTukarTambah. MainProgram.DefaultKodeGudang is used when no row
        /// exists.
        /// </summary>
        public static string GetDefaultKodeGudangTukarTambah(){
            string _Result = MainProgram.DefaultKodeGudang;
            using (var cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select s.nilai from setting s where s.kodesetting='" + SettingAppHelper.GetKodeSetting(KodeSettings.LainLainDefaultGudangTukarTambah) + "'";
                using (FbDataReader reader = cmd.ExecuteReader()){
                    if (reader.Read()){
                        // A null nilai also falls back to MainProgram.DefaultKodeGudang.
                        _Result = reader["nilai"] is DBNull ? MainProgram.DefaultKodeGudang : reader["nilai"].ToString();
                    }
                }
            }
            // A stored empty nilai, or an empty default reached through either fallback, throws
            // here rather than being returned.
            if (_Result == string.Empty)
                throw new Exception("Kode gudang tidak ditemukan!");
            return _Result;
        }

        /// <summary>
        /// Lists the code and name of every Gudang except the one with the given code.
        /// </summary>
        public static List<GudangDT> GetListeGudang(string KodeGudang){
            List<GudangDT> list = new List<GudangDT>();
            using (FbCommand cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select Kode, Nama From Gudang where kode <> @KODE ";
                // A null code is bound as an empty string, so only rows whose code equals the
                // empty string are left out.
                cmd.Parameters.AddWithValue("@KODE", KodeGudang ?? string.Empty);
                using (FbDataReader reader = cmd.ExecuteReader()){
                    while (reader.Read()){
                        GudangDT o = new GudangDT();

                        o.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        o.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        list.Add(o);
                    }
                }
            }
            return list;
        }

        //============================================ Gudang =========================================

        public static List<GudangTUHL> GetListGudangAll(string CariNama, bool StatusAktif, string NameSorting, EnumPencarianSort sort)
        {
            // StatusAktif true lists Gudang rows with statusaktif 0, and false lists statusaktif
            // 1. Rows whose name contains CariNama, ignoring case, come back in the order
            // SortFilter builds.
            int cekStatusAktif = StatusAktif ? 0 : 1;
            List<GudangTUHL> list = new List<GudangTUHL>();
            int urut = 1;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                // Only the fixed column names returned by SortFilter enter the ORDER BY, so
                // NameSorting itself never becomes part of the SQL.
                cmd.CommandText = "Select G.Kode, G.Nama, G.Alamat, G.Keterangan From Gudang G where upper(nama) like '%" + CariNama.ToUpper().Replace("'", "''")
                    + "%' and statusaktif = '" + cekStatusAktif.ToString()
                    + "' order by " + SortFilter(NameSorting, sort) + " ";
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        GudangTUHL o = new GudangTUHL();
                        // No starts at 1 and rises by one per row read, so it numbers the rows in
                        // the chosen sort order.
                        o.No = urut;
                        o.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        o.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        o.Alamat = reader["Alamat"] is DBNull ? string.Empty : reader["Alamat"].ToString();
                        o.Keterangan = reader["Keterangan"] is DBNull ? string.Empty : reader["Keterangan"].ToString();
                        list.Add(o);
                        urut++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns a list holding the Gudang row with exactly this code, or an empty list when none
        /// matches. Only the first row is read, so the list has at most one item.
        /// </summary>
        public static List<GudangObj> GetListUbahGudangAll(string Kode)
        {
            List<GudangObj> list = new List<GudangObj>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select * From Gudang where Kode = @KODE ";
                cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        GudangObj o = new GudangObj();
                        o.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        o.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        o.Alamat = reader["Alamat"] is DBNull ? string.Empty : reader["Alamat"].ToString();
                        o.Keterangan = reader["Keterangan"] is DBNull ? string.Empty : reader["Keterangan"].ToString();
                        // A null StatusAktif is reported as "1".
                        o.StatusAktif = reader["StatusAktif"] is DBNull ? "1" : reader["StatusAktif"].ToString();
                        list.Add(o);                     
                    }
                }
            }
            return list;
        }


        public static void SimpanGudang(GudangObj Obj, BaseTUHL @base)
        {
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand())
            {
                customCommand.CommandText = "SIMPANGUDANG";
                customCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // Each AddWithValue receives an FbDbType as its initial value, and the .Value
                // assignment on the same line replaces it with the field to send.
                customCommand.Parameters.AddWithValue("Kode", FbDbType.Char).Value = Obj.Kode;
                customCommand.Parameters.AddWithValue("Nama", FbDbType.Char).Value = Obj.Nama;
                customCommand.Parameters.AddWithValue("Alamat", FbDbType.VarChar).Value = Obj.Alamat;
                customCommand.Parameters.AddWithValue("Keterangan", FbDbType.Integer).Value = Obj.Keterangan;
                customCommand.Parameters.AddWithValue("StatusAktif", FbDbType.TimeStamp).Value = Obj.StatusAktif;
                customCommand.Parameters.AddWithValue("Perintah", FbDbType.TimeStamp).Value = StatusHelper.statusCommand(@base);
                customCommand.ExecuteNonQuery();
            }
        }
        //======================================== END ==============================================
        private static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)  
        {
            // Builds the ORDER BY from a fixed set: exactly "NAMA" or "KODE" picks that column,
            // and any other value, including null or lower case, falls back to nama. Descending
            // gives desc and every other enum value gives asc. Example: ("KODE", Descending) gives
            // " kode desc", while ("kode", Descending) gives " Nama desc".
            string desc = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "NAMA":
                    return " nama " + desc;                
                case "KODE":
                    return " kode " + desc;                
                default:
                    return " Nama " + desc;                
            }
        }
    }
}
