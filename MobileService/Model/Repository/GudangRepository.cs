/*
 * Reads and writes rows of the Gudang table and related stock tables in a Firebird database,
 * mapping each result row into GudangDT, GudangTUHL or GudangObj objects, plain strings, or a
 * Pesan carrying a status and a text value. Every command gets its connection from the Conn
 * property or directly from the DBConnection singleton, and disposes only its commands and
 * readers. The lookup methods that return Pesan catch any exception and report it as Status
 * "error" with the message in Keterangan, while the list methods let exceptions reach the caller.
 * PendaftaranBarangKeGudang drives a chain: for each active BARANG row and each Gudang code it
 * calls GetKadarMurni, then CekBarangGudang, which ensures a DETAILGUDANG row exists and then
 * calls CekBarangSaldoAwalKartuStok.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace MobileService.Model.Repository
{
    public class GudangRepository : IGudangRepository
    {
        private IDbContextFbird _context;

        public GudangRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each access asks the DBConnection singleton for its connection; the connection is never
        /// wrapped in a using block here, so its lifetime is managed by DBConnection and not by
        /// these methods.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        /// <summary>
        /// Returns Kode and Nama of every Gudang row whose Kode differs from the given one, in the
        /// order the database returns them. A null KodeGudang is sent as an empty string, so the
        /// filter then removes only rows with an empty Kode; under SQL comparison rules, rows with
        /// a NULL kode are also dropped.
        /// </summary>
        public IList<GudangDT> GetListeGudang(string KodeGudang)
        {
            var query = "Select Kode, Nama From Gudang where kode <> @KodeGudang ";

            var listItem = new List<GudangDT>();
            using (var comm = new FbCommand())
            {
                comm.Connection = Conn;
                comm.CommandType = CommandType.Text;
                comm.CommandText = query;
                comm.Parameters.AddWithValue("@KodeGudang", KodeGudang ?? string.Empty);

                using (var dataReader = comm.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var row = new GudangDT();

                        // DBNull columns become empty strings, so callers never see DBNull in the
                        // returned objects.
                        row.Kode = dataReader["Kode"] is System.DBNull ? string.Empty : dataReader["Kode"].ToString();
                        row.Nama = dataReader["Nama"] is System.DBNull ? string.Empty : dataReader["Nama"].ToString();

                        listItem.Add(row);
                    }
                }
            }
            return listItem;
        }

        /// <summary>
        /// Lists Gudang rows whose upper-cased name contains CariNama, filtered by status and
        /// sorted through SortFilter, and numbers them in result order. CariNama must not be null:
        /// ToUpper is called on it directly and would throw, and this method does not catch
        /// exceptions.
        /// </summary>
        public IList<GudangTUHL> GetListGudangAll(string CariNama, bool StatusAktif, string NameSorting, string sort)
        {
            // The flag is inverted into the stored value: true is sent as '0' and false as '1'.
            var StatusAktif2 = StatusAktif == true ? 0 : 1;

            var query = "Select G.Kode, G.Nama, G.Alamat, G.Keterangan ";
                query += "From Gudang G ";
                // Single quotes are doubled so the text stays inside the literal, e.g. O'NEIL
                // becomes O''NEIL. An empty CariNama yields '%%', which matches every non-null
                // name. The ORDER BY text comes only from SortFilter's fixed column choices.
                query += "where upper(nama) like '%" + CariNama.ToUpper().Replace("'", "''") + "%' and statusaktif = '" + StatusAktif2.ToString() + "' order by " + SortFilter(NameSorting, sort) + " ";

            // Row numbers start at 1 and follow the reader order, so No reflects the sort chosen
            // by SortFilter.
            int no = 1;

            var listItem = new List<GudangTUHL>();
            using (var comm = new FbCommand())
            {
                comm.Connection = Conn;
                comm.CommandType = CommandType.Text;
                comm.CommandText = query;

                using (var dataReader = comm.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var row = new GudangTUHL();

                        row.No = no;

                        row.Kode = dataReader["Kode"] is System.DBNull ? string.Empty : dataReader["Kode"].ToString();
                        row.Nama = dataReader["Nama"] is System.DBNull ? string.Empty : dataReader["Nama"].ToString();
                        row.Alamat = dataReader["Alamat"] is System.DBNull ? string.Empty : dataReader["Alamat"].ToString();
                        row.Keterangan = dataReader["Keterangan"] is System.DBNull ? string.Empty : dataReader["Keterangan"].ToString();

                        listItem.Add(row);

                        no++;
                    }
                }
            }
            return listItem;
        }

        /// <summary>
        /// Builds the ORDER BY clause from two inputs. Only the exact string "Descending" gives
        /// desc; any other value, including null, gives asc. Only exact "NAMA" and "KODE" pick
        /// their columns; anything else, such as lowercase "kode" or null, falls back to Nama.
        /// Example: ("KODE", "Descending") returns " kode desc"; ("x", "Up") returns " Nama asc".
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            var sort = pencarianSort == "Descending" ? "desc" : "asc";

            switch (SortBy)
            {
                case "NAMA": return " nama " + sort;
                case "KODE": return " kode " + sort;
                default: return " Nama " + sort;
            }
        }

        /// <summary>
        /// Saves one Gudang record through the SIMPANGUDANG stored procedure, passing Obj's fields
        /// plus a command value derived from perintah by StatusHelper.statusCommand. Returns
        /// "Berhasil" on success, otherwise the exception message, so callers can only tell success
        /// by comparing against that exact string.
        /// </summary>
        public string SimpanGudang(GudangObj Obj, string perintah)
        {
            string result = string.Empty;

            try
            {
                using (var comm = Conn.CreateCommand())
                {
                    comm.CommandText = "SIMPANGUDANG";
                    comm.CommandType = CommandType.StoredProcedure;

                    // Kode is passed as given, while Nama, Alamat and Keterangan turn null into an
                    // empty string before being sent.
                    comm.Parameters.AddWithValue("Kode", FbDbType.Char).Value = Obj.Kode;
                    comm.Parameters.AddWithValue("Nama", FbDbType.Char).Value = Obj.Nama ?? "";
                    comm.Parameters.AddWithValue("Alamat", FbDbType.VarChar).Value = Obj.Alamat ?? "";
                    comm.Parameters.AddWithValue("Keterangan", FbDbType.Integer).Value = Obj.Keterangan ?? "";
                    comm.Parameters.AddWithValue("StatusAktif", FbDbType.TimeStamp).Value = Obj.StatusAktif;

                    comm.Parameters.AddWithValue("Perintah", FbDbType.TimeStamp).Value = StatusHelper.statusCommand(perintah);

                    comm.ExecuteNonQuery();
                }

                result = "Berhasil";
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Fetches the single Gudang row with the given Kode. Because it uses if instead of while,
        /// the list holds zero or one element even if several rows match. A null Kode is searched
        /// as an empty string.
        /// </summary>
        public IList<GudangObj> GetListUbahGudangAll(string Kode)
        {
            var query = "Select * From Gudang where Kode = @Kode ";

            var listItem = new List<GudangObj>();
            using (var comm = new FbCommand())
            {
                comm.Connection = Conn;
                comm.CommandType = CommandType.Text;
                comm.CommandText = query;
                comm.Parameters.AddWithValue("@Kode", Kode ?? string.Empty);

                using (var dataReader = comm.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        var row = new GudangObj();

                        row.Kode = dataReader["Kode"] is System.DBNull ? string.Empty : dataReader["Kode"].ToString();
                        row.Nama = dataReader["Nama"] is System.DBNull ? string.Empty : dataReader["Nama"].ToString();
                        row.Alamat = dataReader["Alamat"] is System.DBNull ? string.Empty : dataReader["Alamat"].ToString();
                        row.Keterangan = dataReader["Keterangan"] is System.DBNull ? string.Empty : dataReader["Keterangan"].ToString();
                        // A NULL StatusAktif defaults to "1" rather than to an empty string,
                        // unlike the other columns.
                        row.StatusAktif = dataReader["StatusAktif"] is System.DBNull ? "1" : dataReader["StatusAktif"].ToString();

                        listItem.Add(row);
                    }
                }
            }
            return listItem;
        }

        /// <summary>
        /// Reports whether the Gudang has any KARTUSTOK entry with a transaction code other than
        /// 'BR0001', the same code CekBarangSaldoAwalKartuStok looks for. Keterangan carries the
        /// text "true" or "false", and Status is "Berhasil" in both cases; only an exception sets
        /// "error".
        /// </summary>
        public Pesan GetTransaksiGudang(string Kode)
        {
            var result = new Pesan();
            try
            {
                string count = "false";

                var query = "select ks.kodegudang from kartustok ks where ks.kodegudang = @Kode and kodetransaksi <> 'BR0001' ";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;
                    comm.Parameters.AddWithValue("@Kode", Kode ?? string.Empty);

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The query filters kodegudang to equal @Kode, so any returned row has
                            // a non-null value and yields "true"; reading only the first row is
                            // enough to decide.
                            count = dataReader["kodegudang"] is System.DBNull ? "false" : "true";
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = count;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Looks up a Kode by name, ignoring case and surrounding spaces on the input side: "  toko
        /// utama " matches a stored "Toko Utama". With several matching rows the first one read
        /// wins; with none, Keterangan is an empty string and Status is still "Berhasil". A null
        /// NamaGudang throws inside the try and comes back as Status "error".
        /// </summary>
        public Pesan GetKodeGudang(string NamaGudang)
        {
            var result = new Pesan();
            try
            {
                string name = string.Empty;

                var query = "Select Kode From Gudang Where upper(Nama) = '" + NamaGudang.Trim().ToUpper().Replace("'", "''") + "'";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            name = dataReader["Kode"] is System.DBNull ? string.Empty : dataReader["Kode"].ToString();
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = name;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Mirror of GetKodeGudang: looks up Nama by Kode with the same trimming, upper-casing and
        /// quote doubling, returning an empty Keterangan when no row matches.
        /// </summary>
        public Pesan GetNamaGudang(string KodeGudang)
        {
            var result = new Pesan();
            try
            {
                string name = string.Empty;

                var query = "Select Nama From Gudang Where upper(kode) = '" + KodeGudang.Trim().ToUpper().Replace("'", "''") + "'";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            name = dataReader["Nama"] is System.DBNull ? string.Empty : dataReader["Nama"].ToString();
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = name;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Static form of the name-to-code lookup for callers without an instance. It returns the
        /// code directly, "" when nothing matches, and the catch only rethrows, so any database
        /// error or a null NamaGudang reaches the caller.
        /// </summary>
        public static string GetGudangKode(string NamaGudang)
        {
            var str = "";
            try
            {
                string name = string.Empty;

                var query = "Select Kode From Gudang Where upper(Nama) = '" + NamaGudang.Trim().ToUpper().Replace("'", "''") + "'";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            name = dataReader["Kode"] is System.DBNull ? string.Empty : dataReader["Kode"].ToString();
                        }
                    }
                }

                str = name;
            }
            catch (System.Exception)
            {
                throw;
            }
            return str;
        }

        /// <summary>
        /// Returns the names of Gudang rows with statusaktif = 1, sorted by name; NULL names come
        /// back as empty strings.
        /// </summary>
        public IList<string> GetNamaGudangAll()
        {
            var query = "select g.nama from gudang g where g.statusaktif = 1 order by g.nama";

            var listNamaGudang = new List<string>();
            using (var comm = new FbCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.Connection = Conn;
                comm.CommandText = query;

                using (var dataReader = comm.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var nama = dataReader["nama"] is System.DBNull ? string.Empty : dataReader["nama"].ToString();

                        listNamaGudang.Add(nama);
                    }
                }
            }
            return listNamaGudang;
        }

        /// <summary>
        /// Returns every Gudang code, unfiltered and in no guaranteed order; the list variable
        /// holds codes despite its name.
        /// </summary>
        public IList<string> GetKodeGudangAll()
        {
            var query = "select g.kode from gudang g ";

            var listNamaGudang = new List<string>();
            using (var comm = new FbCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.Connection = Conn;
                comm.CommandText = query;

                using (var dataReader = comm.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var nama = dataReader["kode"] is System.DBNull ? string.Empty : dataReader["kode"].ToString();

                        listNamaGudang.Add(nama);
                    }
                }
            }
            return listNamaGudang;
        }

        /// <summary>
        /// Parameterless overload: names of Gudang rows with statusaktif = 1 with no ORDER BY,
        /// unlike GetNamaGudangAll. The catch only rethrows, so errors reach the caller, and the
        /// return after the try block is never reached.
        /// </summary>
        public IList<string> GetListeGudang()
        {
            var query = "Select Nama From Gudang where statusaktif=1 ";

            var listItem = new List<string>();
            try
            {
                using (var comm = new FbCommand())
                {
                    comm.CommandType = CommandType.Text;
                    comm.Connection = Conn;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var Nama = dataReader["Nama"] is System.DBNull ? string.Empty : dataReader["Nama"].ToString();

                            listItem.Add(Nama);
                        }
                    }
                }

                return listItem;
            }
            catch (System.Exception)
            {
                throw;
            }

            return listItem;
        }

        /// <summary>
        /// Reads Nilai from the Setting row whose kodeSetting is 'P13'. A missing row or NULL value
        /// gives an empty Keterangan with Status "Berhasil".
        /// </summary>
        public Pesan GetDefaultGudang()
        {
            var result = new Pesan();
            try
            {
                string name = string.Empty;

                var query = "Select Nilai From Setting where kodeSetting='P13' ";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            name = dataReader["Nilai"] is System.DBNull ? string.Empty : dataReader["Nilai"].ToString();
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = name;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }
            return result;


        }

        /// <summary>
        /// Same shape as GetDefaultGudang, but the setting key is obtained from
        /// HelperRepository.GetKodeSetting for the LainLainDefaultGudangTukarTambah enum value and
        /// spliced into the query text.
        /// </summary>
        public Pesan GetDefaultKodeGudangTukarTambah()
        {
            var result = new Pesan();
            try
            {
                string name = string.Empty;

                var query = "Select s.nilai from setting s where s.kodesetting='" + HelperRepository.GetKodeSetting(CymeNo.Helper.Enums.KodeSettings.LainLainDefaultGudangTukarTambah) + "'";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            name = dataReader["nilai"] is System.DBNull ? "" : dataReader["nilai"].ToString();
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = name;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }
            return result;


        }

        /// <summary>
        /// Registers every BARANG row with STATUSBARANG = 1 in every Gudang by calling
        /// CekBarangGudang once per item and Gudang pair: 3 items and 2 Gudang rows give 6 calls.
        /// The Gudang list is re-read for each item while the outer reader stays open. On success
        /// Keterangan is always the empty string. Any exception ends the remaining iterations and
        /// is reported as Status "error"; this method issues no rollback, so earlier iterations'
        /// writes remain.
        /// </summary>
        public Pesan PendaftaranBarangKeGudang(string DefaultKodeCabang, string DefaultKodeUser)
        {
            var result = new Pesan();
            try
            {
                string name = string.Empty;

                var query = "SELECT KODE, IDSATUAN, HARGABELI1, JUMLAHAWAL, KADAR_ FROM BARANG WHERE STATUSBARANG=1 ";

                using (var comm = new FbCommand())
                {
                    comm.Connection = Conn;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = query;

                    using (var dataReader = comm.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            using (var command = new FbCommand())
                            {
                                command.CommandText = "SELECT KODE FROM GUDANG ";
                                command.CommandType = CommandType.Text;
                                command.Connection = DBConnection.GetInstance().GetConnection();

                                using (FbDataReader dataReader1 = command.ExecuteReader())
                                {
                                    while (dataReader1.Read())
                                    {
                                        // A NULL price or kadar becomes "0". Commas in the kadar
                                        // text are turned into dots so a culture-formatted value
                                        // such as "22,5" becomes "22.5" and parses under
                                        // InvariantCulture.
                                        var HargaBeli = dataReader["HargaBeli1"] is System.DBNull ? "0" : dataReader["HargaBeli1"].ToString();
                                        var Kadar = dataReader["KADAR_"] is System.DBNull ? "0" : dataReader["KADAR_"].ToString().Replace(",", ".");

                                        // The kadar text is used as the name key into the kadar
                                        // table; an unknown name yields "0".
                                        var Harga24K = GetKadarMurni(Kadar);

                                        // Both doubles are parsed with InvariantCulture; a kadar
                                        // text that is not numeric throws FormatException, which
                                        // the outer catch reports as Status "error".
                                        CekBarangGudang(dataReader1["KODE"].ToString(), dataReader["KODE"].ToString(), dataReader["IDSatuan"].ToString(), HargaBeli, dataReader["Jumlahawal"].ToString(),
                                        double.Parse(Kadar.Replace(",", "."), CultureInfo.InvariantCulture), double.Parse(Harga24K.Replace(",", "."), CultureInfo.InvariantCulture), DefaultKodeCabang, DefaultKodeUser);
                                    }
                                }

                                
                            }

                            
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = name;
            }
            catch (System.Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the kadarmurni value for a kadar name as text with commas turned into dots,
        /// ready for invariant parsing. It gives "0" when no row matches or the value is NULL.
        /// Exceptions are not caught here.
        /// </summary>
        public static string GetKadarMurni(string NamaKadar)
        {
            var str = "0";
            using (var comm = new FbCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.Connection = MobileService.Model.Context.DBConnection.GetInstance().GetConnection();
                comm.CommandText = "select k.kadarmurni from kadar k where k.namakadar = @NamaKadar";
                comm.Parameters.AddWithValue("@NamaKadar", NamaKadar ?? string.Empty);
                using (var dataReader = comm.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        str = dataReader["kadarmurni"] is System.DBNull ? "0" : dataReader["kadarmurni"].ToString().Replace(",", ".");
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Ensures a DETAILGUDANG row exists for the item, branch and Gudang triple, then always
        /// continues to CekBarangSaldoAwalKartuStok. Existing rows are left untouched; missing ones
        /// are inserted with JUMLAH, JUMLAHMINIMAL and BERAT set to 0. HargaBeli is parsed with
        /// double.Parse using the current culture, not InvariantCulture.
        /// </summary>
        public static void CekBarangGudang(string KodeGudang, string KodeBarang, string IDSatuan, string HargaBeli, string JumlahAwal, double Kadar, double Harga24K,
            string DefaultKodeCabang, string DefaultKodeUser)
        {
            using (var command = new FbCommand())
            {
                command.CommandText = "SELECT KODEBARANG FROM DETAILGUDANG WHERE KODEBARANG=@KodeBarang AND KODECABANG=@KodeCabang AND KODEGUDANG=@KodeGudang ";
                command.CommandType = CommandType.Text;
                command.Connection = Context.DBConnection.GetInstance().GetConnection();
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                command.Parameters.AddWithValue("@KodeCabang", DefaultKodeCabang ?? string.Empty);
                command.Parameters.AddWithValue("@KodeGudang", KodeGudang ?? string.Empty);

                using (FbDataReader dataReader1 = command.ExecuteReader())
                {
                    if (dataReader1.Read())
                    {
                        CekBarangSaldoAwalKartuStok(KodeGudang, KodeBarang, IDSatuan, double.Parse(HargaBeli), Kadar, Harga24K, DefaultKodeCabang, DefaultKodeUser);
                    }
                    else
                    {

                        // The insert runs while the SELECT reader is still open, so the existence
                        // check and the insert happen back to back for this one triple.
                        using (FbCommand command1 = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            command1.CommandText = "INSERT INTO DETAILGUDANG(KODEBARANG, KODECABANG, KODEGUDANG, IDSATUAN, JUMLAH, JUMLAHMINIMAL, BERAT) " +
                                                                "VALUES(@KodeBarang, @KodeCabang, @KodeGudang, @IdSatuan, 0, 0, 0); ";
                            command1.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                            command1.Parameters.AddWithValue("@KodeCabang", DefaultKodeCabang ?? string.Empty);
                            command1.Parameters.AddWithValue("@KodeGudang", KodeGudang ?? string.Empty);
                            command1.Parameters.AddWithValue("@IdSatuan", IDSatuan ?? string.Empty);


                            command1.CommandType = CommandType.Text;
                            command1.ExecuteNonQuery();

                            // Called after the insert so a newly registered item reaches the same
                            // initial-balance check as an item that already had its DETAILGUDANG
                            // row.
                            CekBarangSaldoAwalKartuStok(KodeGudang, KodeBarang, IDSatuan, double.Parse(HargaBeli), Kadar, Harga24K, DefaultKodeCabang, DefaultKodeUser);

                        }
                        
                    }
               
                }

                
            }
        }

        /// <summary>
        /// Creates an initial stock balance only when KARTUSTOK has no 'BR0001' row for this
        /// Gudang, branch, unit and item; if such a row exists it does nothing. Otherwise it fills
        /// a DTSaldoAwalBarang with quantity "0", previous quantity "0" and the purchase price, and
        /// passes it to BarangJasaRepository.SimpanSaldoAwalBarangStatic. IDSatuan must be an
        /// integer string, or int.Parse throws.
        /// </summary>
        public static void CekBarangSaldoAwalKartuStok(string KodeGudang, string KodeBarang, string IDSatuan, double HargaBeli, double Kadar, double Harga24K,
            string DefaultKodeCabang, string DefaultKodeUser)
        {
            using (var command = new FbCommand())
            {
                command.CommandText = "SELECT NOMOR FROM KARTUSTOK WHERE KODETRANSAKSI = 'BR0001' AND KODEGUDANG = @KodeGudang AND KODECABANG = @KodeCabang " +
                    "AND IDSATUAN = @IdSatuan AND KODEBARANG = @KodeBarang";
                command.CommandType = CommandType.Text;
                command.Connection = Context.DBConnection.GetInstance().GetConnection();
                command.Parameters.AddWithValue("@KodeGudang", KodeGudang ?? string.Empty);
                command.Parameters.AddWithValue("@KodeCabang", DefaultKodeCabang ?? string.Empty);
                command.Parameters.AddWithValue("@IdSatuan", IDSatuan ?? string.Empty);
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);

                using (FbDataReader dataReader1 = command.ExecuteReader())
                {
                    if (dataReader1.Read())
                    {

                    }
                    else
                    {
                        using (FbCommand command1 = MobileService.Model.Context.DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            DTSaldoAwalBarang DTSaldoAwal = new DTSaldoAwalBarang();

                            DTSaldoAwal.KodeUser = DefaultKodeUser;
                            DTSaldoAwal.Kode = KodeBarang;
                            DTSaldoAwal.KodeCabang = DefaultKodeCabang;
                            DTSaldoAwal.KodeGudang = KodeGudang;
                            DTSaldoAwal.IdSatuan = int.Parse(IDSatuan);
                            DTSaldoAwal.Jumlah = "0";
                            DTSaldoAwal.JumlahLama = "0";
                            DTSaldoAwal.HargaBeli = HargaBeli;

                            BarangJasaRepository.SimpanSaldoAwalBarangStatic(DTSaldoAwal);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs the perbaikan_gudang_optimized stored procedure for one Gudang with the user and
        /// branch codes. Like SimpanGudang, it returns "Berhasil" on success and the exception
        /// message otherwise.
        /// </summary>
        public string PerbaikanGudangOptimized(string kodeGudang, string defaultKodeUser, string DefaultKodeCabang)
        {
            string result = string.Empty;

            try
            {
                using (var comm = Conn.CreateCommand())
                {
                    comm.CommandText = "perbaikan_gudang_optimized";
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("KODEGUDANG", kodeGudang);
                    comm.Parameters.Add("KODEUSER", defaultKodeUser);
                    comm.Parameters.Add("KODECABANG", DefaultKodeCabang);
                    comm.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }

            return result;

        }


    }

}
