/*
 * Reads and writes supplier rows in a Firebird database. Two connection sources are used: the
 * first five methods go through the injected context's Conn with Dapper, and the rest build
 * FbCommand or FbDataAdapter objects on the static Conn from the DBConnection singleton. Lookup
 * and status methods wrap their outcome in a Pesan, with Status set to "Berhasil" or "error" and
 * Keterangan holding the value or the exception message. SimpanSupplier and GetNonaktif return
 * "Berhasil" or the message as a plain string, while the list and table readers let exceptions
 * reach the caller.
 */
using System.Collections.Generic;
using Dapper;
using System;
using System.Linq;
using Dapper.Contrib.Extensions;
using MobileService.Model.Entity;
using MobileService.Model.Context;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Collections;
using MobileService.Helper;

namespace MobileService.Model.Repository
{
    public class SupplierRepository : ISupplierRepository
    {
		/// <summary>
		/// Only GetAllSupplier, GetByNameSupplier, SaveSupplier, UpdateSupplier and DeleteSupplier
		/// use this context.
		/// </summary>
		private IDbContextFbird _context;

		public SupplierRepository(IDbContextFbird context)
		{
			_context = context;
		}

        /// <summary>
        /// Static so the static GetSupplierKode can use it. Each read asks the DBConnection
        /// singleton again for its connection.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

		/// <summary>
		/// Dapper maps the four selected columns onto Supplier by name. Rows come back ordered by
		/// kode, and any failure is thrown again as a plain Exception that keeps only the message.
		/// </summary>
		public IList<Supplier> GetAllSupplier()
		{
			List<Supplier> result = new List<Supplier>();

			try
			{
				string sql = "select kode, nama, alamat, kota_ from supplier order by kode";

				result = _context.Conn.Query<Supplier>(sql).ToList();

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return result;
		}

		/// <summary>
		/// Dapper.Contrib's GetAll loads every supplier, and the filtering happens in memory. The
		/// match is a case-insensitive substring match, and rows with a null Nama are skipped. For
		/// example, "jaya" matches "PT Jaya Abadi", and an empty name matches every supplier that
		/// has a Nama.
		/// </summary>
		public IList<Supplier> GetByNameSupplier(string name)
		{
			List<Supplier> result = new List<Supplier>();
			try
			{
				result = _context.Conn.GetAll<Supplier>().Where(
					f => f.Nama != null && f.Nama.ToLower().Contains(name.ToLower())
				).OrderBy(h => h.Nama).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Null fields are stored as empty strings. The statement runs through Query(...).ToList(),
		/// and the method returns 1 once it completes. Errors are thrown again as a plain Exception
		/// that carries only the message.
		/// </summary>
		public int SaveSupplier(Supplier obj)
		{
			int ok = 0;
			try
			{
				string kode = obj.Kode;
				string nama = obj.Nama;
				string alamat = obj.Alamat;
				string kota = obj.Kota_;

				string query = "insert into supplier(supplier.kode, supplier.nama, supplier.kota_, supplier.alamat)" +
							"values(@kode, @nama, @kota, @alamat);";
				_context.Conn.Query<Supplier>(query, new { kode = kode ?? "", nama = nama ?? "", kota = kota ?? "", alamat = alamat ?? "" }).ToList();
				ok = 1;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// Finds the row by Kode and overwrites nama, alamat and kota_. A null value becomes an
		/// empty string, so a null Kode targets the row whose kode is empty.
		/// </summary>
		public int UpdateSupplier(Supplier obj)
		{
			int ok = 0;
			try
			{
				string kodesupplier = obj.Kode;
				string namasupplier = obj.Nama;
				string alamatt = obj.Alamat;
				string kotaa = obj.Kota_;

				
				string query = "update supplier set supplier.nama = @nama, supplier.alamat= @alamat, supplier.kota_ = @kota " +
							" WHERE supplier.kode = @kode;";
				_context.Conn.Query<Supplier>(query, new { nama = namasupplier ?? "", alamat = alamatt ?? "", kota = kotaa ?? "", kode = kodesupplier ?? "" }).ToList();
				ok = 1;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// Any exception is caught and dropped, so 0 is the only sign of a failed delete. 1 means
		/// the statement ran, even if no row matched.
		/// </summary>
		public int DeleteSupplier(Supplier obj)
		{
			int ok = 0;
			try
			{
				string kodesupplier = obj.Kode;

				string query = "delete from supplier where supplier.kode = @kode;";
				_context.Conn.Query<Supplier>(query, new { kode = kodesupplier ?? "" }).ToList();
				ok = 1;
			}
			catch (Exception)
			{ }
			return ok;
		}

        /// <summary>
        /// Only the first DataTable row is read, so Obj needs at least one row with every column
        /// named below. Row 0 is sent to the simpanSupplier stored procedure, and perintah is
        /// turned into a smallint by StatusHelper.statusCommand. Any exception, including a missing
        /// column or row, is returned as its message instead of "Berhasil".
        /// </summary>
        public string SimpanSupplier(DataTable Obj, string perintah)
        {
            string result;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    Byte[] pasfoto = null;

                    cmd.CommandText = "simpanSupplier";
                    cmd.CommandType = CommandType.StoredProcedure;

                    // AddWithValue takes its second argument as the parameter value. Assigning
                    // .Value on the same line replaces it, so the FbDbType given here is only that
                    // first value.
                    cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Rows[0]["kode"];
                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("kota", FbDbType.Integer).Value = Obj.Rows[0]["Kota"] ?? "";
                    cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Rows[0]["Nama"] ?? "";
                    cmd.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = Obj.Rows[0]["Alamat"] ?? "";
                    cmd.Parameters.AddWithValue("kodepos", FbDbType.VarChar).Value = Obj.Rows[0]["KodePos"] ?? "";
                    cmd.Parameters.AddWithValue("telp", FbDbType.VarChar).Value = Obj.Rows[0]["Telp"];
                    cmd.Parameters.AddWithValue("norek", FbDbType.VarChar).Value = Obj.Rows[0]["NoRek"];
                    cmd.Parameters.AddWithValue("bank", FbDbType.VarChar).Value = Obj.Rows[0]["Bank"];
                    cmd.Parameters.AddWithValue("npwp", FbDbType.VarChar).Value = Obj.Rows[0]["NPWP"];
                    cmd.Parameters.AddWithValue("pkp", FbDbType.VarChar).Value = Obj.Rows[0]["PKP"];
                    // Sent as a "yyyy/MM/dd" string. Convert.ToDateTime throws on DBNull, so an
                    // empty tglpkp ends up as the returned error message.
                    cmd.Parameters.AddWithValue("tglpkp", FbDbType.Date).Value = Convert.ToDateTime(Obj.Rows[0]["tglpkp"]).ToString("yyyy/MM/dd");
                    cmd.Parameters.AddWithValue("SaldoHutang", FbDbType.Numeric).Value = Obj.Rows[0]["SaldoHutang"];
                    cmd.Parameters.AddWithValue("LeadTime", FbDbType.Numeric).Value = Obj.Rows[0]["LeadTime"];
                    // A non-null foto is decoded by ImageHelper.String64ToByte; otherwise the
                    // parameter stays null.
                    pasfoto = (Obj.Rows[0]["foto"] != DBNull.Value) ? ImageHelper.String64ToByte(Obj.Rows[0]["foto"].ToString()) : pasfoto;
                    cmd.Parameters.AddWithValue("foto", FbDbType.Binary).Value = pasfoto;
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    cmd.Parameters.AddWithValue("status", FbDbType.SmallInt).Value = Obj.Rows[0]["Status"];
                    cmd.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusUbah"];
                    cmd.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                    cmd.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// "SEMUA" is added first only when defaultdisplay matches it exactly, and any other value
        /// adds nothing. Active supplier names follow in whatever order the database returns, since
        /// the query has no ORDER BY.
        /// </summary>
        public IList<string> GetNamaSupplierAll(string defaultdisplay)
        {
            List<string> list = new List<string>();
            if (defaultdisplay == "SEMUA")
            {
                list.Add(defaultdisplay);
            }

            string cari = "select Nama from supplier where statusaktif=1 ";
            using (FbCommand perintah = new FbCommand(cari, Conn))
            using (FbDataReader dr = perintah.ExecuteReader())
            {
                while (dr.Read())
                {
                    list.Add(dr["Nama"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Both search terms are upper-cased and wrapped in %, so CariNama "ab" becomes "%AB%".
        /// That pattern is tested against the raw Kode and the upper-cased nama, while alamat must
        /// match its own pattern. A null argument throws at ToUpper before the query runs.
        /// </summary>
        public IList<ClientJB> GetCariSupplier(string CariNama, string CariAlamat)
        {
            List<ClientJB> list = new List<ClientJB>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandText = @"select sp.Kode, sp.Nama, sp.Alamat, sp.Telp, '' as NamaJenisPelanggan, '0' as idjenispelanggan from supplier sp where sp.statusaktif=1 and (sp.Kode like @carinama or upper(sp.nama) like @carinama) and upper(sp.alamat) like @carialamat order by sp.Nama";
                command.Connection = Conn;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@carinama", "%" + CariNama.ToUpper() + "%");
                command.Parameters.AddWithValue("@carialamat", "%" + CariAlamat.ToUpper() + "%");
                using (FbDataReader data = command.ExecuteReader())
                {
                    while (data.Read())
                    {
                        ClientJB obj = new ClientJB();
                        obj.Kode = data["Kode"] is DBNull ? string.Empty : data["Kode"].ToString();
                        // ID and Kode both take the supplier's Kode, so callers that read
                        // ClientJB.ID get the supplier code.
                        obj.ID = data["Kode"] is DBNull ? string.Empty : data["Kode"].ToString();
                        obj.Nama = data["Nama"] is DBNull ? string.Empty : data["Nama"].ToString();
                        obj.Alamat = data["Alamat"] is DBNull ? string.Empty : data["Alamat"].ToString();
                        obj.Telp = data["Telp"] is DBNull ? string.Empty : data["Telp"].ToString();
                        // The query sets namaJenisPelanggan and idjenispelanggan to constants, so
                        // these two fields are the same for every supplier row.
                        obj.JenisPelanggan = data["namaJenisPelanggan"] is DBNull ? "UMUM" : data["namaJenisPelanggan"].ToString();
                        obj.IDJenisPelanggan = data["IDJenisPelanggan"] is DBNull ? string.Empty : data["IDJenisPelanggan"].ToString();
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every column of the tampildatasupplier view for one kode; a null kode is
        /// searched as an empty string. Exceptions are thrown again unchanged.
        /// </summary>
        public DataTable LoadDataUbah(string cari)
        {
            DataTable dt = new DataTable();
            string s = "select * from tampildatasupplier where kode=@kode order by nama ";
            try
            {
                using (FbDataAdapter rdr = new FbDataAdapter(s, Conn))
                {
                    rdr.SelectCommand.CommandType = CommandType.Text;
                    rdr.SelectCommand.Parameters.AddWithValue("@kode", cari ?? string.Empty);
                    rdr.Fill(dt);
                    rdr.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Keterangan is "true" when the supplier appears in any of the four tables joined by UNION
        /// ALL. Pembelian and returPembelian rows count only when active, and Hutang rows with
        /// KODETRANSAKSI 'HT0001' are skipped. For example, a supplier with only an orderPembelian
        /// row gets "true", and one with none gets "false".
        /// </summary>
        public Pesan GetTransaksiSupplier(string KodeSupplier)
        {
            Pesan pesan = new Pesan();
            try
            {
                string result = "false";
                string s = "select KodeSupplier from Hutang where KodeSupplier=@kode" +
                " and KODETRANSAKSI <> 'HT0001' " +
                " union all " +
                "select KodeSupplier from Pembelian where KodeSupplier=@kode and statusaktif = 1" +
                " union all " +
                "select KodeSupplier from orderPembelian where KodeSupplier=@kode" +
                " union all " +
                "select KodeSupplier from returPembelian where KodeSupplier=@kode and statusaktif = 1 ";

                using (FbCommand perintah = new FbCommand(s, Conn))
                {
                    perintah.Parameters.AddWithValue("@kode", KodeSupplier ?? string.Empty);
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        // The first row is enough. Each branch filters on KodeSupplier = @kode, so
                        // a matched row's value equals the searched code.
                        if (dr.Read())
                        {
                            result = dr["KodeSupplier"] is DBNull ? "false" : "true";
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = result;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Matches nama case-insensitively by upper-casing both sides. The loop keeps the last row
        /// read, so if several suppliers share a name, one of their codes is returned, and the
        /// query gives no order. No match leaves Keterangan empty, and a null name ends up as an
        /// "error" Pesan.
        /// </summary>
        public Pesan GetKodeSupplier(string NamaSupplier)
        {
            Pesan pesan = new Pesan();
            try
            {
                string result = string.Empty;
                string s = "select Kode from supplier where Upper(nama)=@nama ";

                using (FbCommand perintah = new FbCommand(s, Conn))
                {
                    perintah.Parameters.AddWithValue("@nama", NamaSupplier.ToUpper());
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            result = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = result;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Same lookup as GetKodeSupplier, but static and returning the bare code. Errors are
        /// thrown again instead of being wrapped.
        /// </summary>
        public static string GetSupplierKode(string NamaSupplier)
        {
            string result = "";
            try
            {
                string kode = string.Empty;
                string s = "select Kode from supplier where Upper(nama)=@nama ";

                using (FbCommand perintah = new FbCommand(s, Conn))
                {
                    perintah.Parameters.AddWithValue("@nama", NamaSupplier.ToUpper());
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                        }
                    }
                }
                result = kode;
            }
            catch(Exception)
            {
                throw;
            }
            return result;
        }

        public DataTable GetSupplierAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort)
        {
            DataTable dt = new DataTable();

            int status = StatusNonAktif ? 0 : 1;
            string alamat = string.Empty;
            string kota = string.Empty;
            if (Alamat != string.Empty)
                alamat = " And upper(Alamat) like @alamat ";
            if (Kota != string.Empty)
                kota = " And upper(NamaKota) like @kota ";

            // Only the status integer and fixed clauses are formatted in. Search text goes through
            // parameters, and the ORDER BY comes from SortFilter's fixed column list.
            string s = string.Format(@"select kode, nama, alamat, namakota, kodepos, telp, saldohutang, 
                        keterangan, status from tampildatasupplier 
                        where (upper(kode) like @cari 
                        or upper(nama) like @cari ) 
                        and status = '{0}' {1} {2} order by {3};",
                       status, alamat, kota, SortFilter(NameSorting, sort));

            using (FbDataAdapter rdr = new FbDataAdapter(s, Conn))
            {
                rdr.SelectCommand.CommandType = CommandType.Text;
                rdr.SelectCommand.Parameters.AddWithValue("@cari", "%" + CariNamaOrKode.ToUpper() + "%");
                if (Alamat != string.Empty)
                    rdr.SelectCommand.Parameters.AddWithValue("@alamat", "%" + Alamat.ToUpper() + "%");
                if (Kota != string.Empty)
                    rdr.SelectCommand.Parameters.AddWithValue("@kota", "%" + Kota.ToUpper() + "%");
                rdr.Fill(dt);
                rdr.Dispose();
            }

            return dt;
        }

        /// <summary>
        /// Turns a display label into a view column and direction. Only "Descending" gives desc;
        /// anything else, including null, gives asc. Unknown labels sort by Nama, so
        /// SortFilter("KODE POS", "Descending") returns " KodePos desc" and SortFilter("X", "")
        /// returns " Nama asc".
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string asc_desc = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + asc_desc;
                case "NAMA":
                    return " Nama " + asc_desc;
                case "ALAMAT":
                    return " Alamat " + asc_desc;
                case "KOTA":
                    return " NamaKota " + asc_desc;
                case "KODE POS":
                    return " KodePos " + asc_desc;
                case "TELP":
                    return " Telp " + asc_desc;
                default:
                    return " Nama " + asc_desc;
            }
        }

        /// <summary>
        /// Despite the name, StatusAktif true writes 1 and false writes 0. It returns "Berhasil"
        /// when the statement runs, even if no row has that KODE, and otherwise the exception
        /// message.
        /// </summary>
        public string GetNonaktif(string Kode, bool StatusAktif)
        {
            string result;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "UPDATE SUPPLIER SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                    cmd.CommandType = CommandType.Text;

                    cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                    cmd.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = (StatusAktif ? 1 : 0);

                    cmd.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Keterangan is "true" only when STATUSAKTIF reads as "1". A missing row, NULL or any
        /// other value gives "false".
        /// </summary>
        public Pesan GetSupplierStatusAktif(string Kode)
        {
            Pesan pesan = new Pesan();
            try
            {
                string result = "false";
                string s = "SELECT STATUSAKTIF FROM supplier WHERE KODE=@kode";
                using (FbCommand perintah = new FbCommand(s, Conn))
                {
                    perintah.Parameters.AddWithValue("@kode", Kode ?? string.Empty);
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["STATUSAKTIF"] is DBNull ? "false" : dr["STATUSAKTIF"].ToString() == "1" ? "true" : "false";
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = result;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Adds up jumlah × posisi for the supplier's deposit rows, with COALESCE turning no rows
        /// into 0. For example, rows (100, 1) and (30, -1) give 70. The inner join leaves out
        /// deposits whose kodesupplier has no supplier row. The total is sent back as text in
        /// Keterangan.
        /// </summary>
        public Pesan HitungDepositSupplier(string Kode)
        {
            Pesan pesan = new Pesan();
            try
            {
                double result = 0;
                string sql = @"select coalesce(sum(d.jumlah * d.posisi), 0) as jumlah from depositsupplier d
					inner join supplier pl on(pl.kode = d.kodesupplier)
					where d.kodesupplier = @kode";
                using (FbCommand perintah = new FbCommand())
                {
                    perintah.CommandText = sql;
                    perintah.Connection = Conn;
                    perintah.Parameters.AddWithValue("@kode", Kode ?? string.Empty);
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Returns the names of active JENISBARANG rows in alphabetical order. It does not use the
        /// supplier table, and reader errors reach the caller.
        /// </summary>
        public IList<string> GetKategoriEmas()
        {
            List<string> list = new List<string>();

            string cari = @"select j.nama from JENISBARANG J where j.status = 1 order by j.nama ";
            using (FbCommand perintah = new FbCommand(cari, Conn))
            using (FbDataReader dr = perintah.ExecuteReader())
            {
                while (dr.Read())
                {
                    list.Add(dr["Nama"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// The Rows.Add arguments below must stay in the same order as these fifteen columns,
        /// because values are placed by position.
        /// </summary>
        public DataTable GetDataExporSupplier()
        {
            string cari =
                "select * from tampildatasupplier order by kode";
            DataTable dt = new DataTable();
            dt.Columns.Add("Kode");
            dt.Columns.Add("NamaKota");
            dt.Columns.Add("Nama");
            dt.Columns.Add("Alamat");
            dt.Columns.Add("KodePos");
            dt.Columns.Add("Telp");
            dt.Columns.Add("NoRek");
            dt.Columns.Add("Bank");
            dt.Columns.Add("NPWP");
            dt.Columns.Add("PKP");
            dt.Columns.Add("TglPKP");
            dt.Columns.Add("SaldoHutang");
            dt.Columns.Add("LeadTime");
            dt.Columns.Add("Keterangan");
            dt.Columns.Add("Status");
            using (FbCommand perintah = new FbCommand(cari, Conn))
            using (FbDataReader dr = perintah.ExecuteReader())
            {
                while (dr.Read())
                {
                    string kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                    string kota = dr["NamaKota"] is DBNull ? string.Empty : dr["NamaKota"].ToString();
                    string nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                    string alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                    string post = dr["KodePos"] is DBNull ? string.Empty : dr["KodePos"].ToString();
                    string telp = dr["Telp"] is DBNull ? string.Empty : dr["Telp"].ToString();
                    string rek = dr["NoRek"] is DBNull ? string.Empty : dr["NoRek"].ToString();
                    string bank = dr["Bank"] is DBNull ? string.Empty : dr["Bank"].ToString();
                    string npwp = dr["NPWP"] is DBNull ? string.Empty : dr["NPWP"].ToString();
                    string pkp = dr["PKP"] is DBNull ? string.Empty : dr["PKP"].ToString();
                    // A missing TglPKP is exported as the current time rather than left empty.
                    DateTime tgl_pkp = dr["TglPKP"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TglPKP"].ToString());
                    // SaldoHutang comes from HutangRepository.GetSaldoHutang for each supplier,
                    // not from the view's column, so each row makes one extra call.
                    double saldo = HutangRepository.GetSaldoHutang(kode);
                    double lead = dr["leadtime"] is DBNull ? 0 : double.Parse(dr["leadtime"].ToString());
                    string keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                    // A missing status is exported as 1 and a missing leadtime as 0.
                    int status = dr["status"] is DBNull ? 1 : int.Parse(dr["status"].ToString());
                    dt.Rows.Add(kode, kota, nama, alamat, post, telp, rek, bank, npwp, pkp, tgl_pkp, saldo, lead, keterangan, status);
                }
            }
            return dt;
        }

        /// <summary>
        /// Reads the supplier's own SaldoHutang column. A missing row or NULL gives "0", so 0
        /// cannot be told apart from not found.
        /// </summary>
        public Pesan GetSupplierSaldoAwalHutang(string Kode)
        {
            Pesan pesan = new Pesan();
            try
            {
                double result = 0;
                string s = "select SaldoHutang from supplier where Kode =@kode ";

                using (FbCommand perintah = new FbCommand(s, Conn))
                {
                    perintah.Parameters.AddWithValue("@kode", Kode ?? string.Empty);
                    using (FbDataReader dr = perintah.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["SaldoHutang"] is DBNull ? 0 : double.Parse(dr["SaldoHutang"].ToString());
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = result.ToString();
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }
    }
}
