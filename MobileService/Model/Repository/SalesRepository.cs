/*
 * Reads and writes sales-staff records in a Firebird database through direct FbCommand calls. Each
 * method gets its connection from the DBConnection singleton through the Conn property, builds a
 * command, and maps reader rows into SalesDT, SalesInput, Sales or Pesan objects. Along the way,
 * database nulls become empty strings, zeros, default statuses or the current time. GetAllSales
 * returns a filtered listing whose ORDER BY clause comes from SortFilter, GetUbahSales loads one
 * full record for editing, and SimpanSales hands a record to a stored procedure. SimpanSales,
 * GetKodeSales and GetNamaSales report failures as message text instead of throwing.
 */
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using CymeNo.Helper;

namespace MobileService.Model.Repository
{
    public class SalesRepository : ISalesRepository
    {
        private IDbContextFbird _context;
        private QueryHelper queryHelper = new QueryHelper();
        public SalesRepository(IDbContextFbird context)
        {
            _context = context;
            
        }

        /// <summary>
        /// Every access asks the DBConnection singleton for its connection. This class disposes its
        /// commands and readers but never closes the connection, so the connection's lifetime
        /// belongs to DBConnection.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        public IList<SalesDT> GetAllSales(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort)
        {
            // When StatusNonAktif is true the query matches statusaktif '0', otherwise '1'. The
            // value is formatted into the SQL text as a quoted literal, not passed as a parameter.
            int StatusAktif = 1;
            if (StatusNonAktif == true)
            {
                StatusAktif = 0;
            }
            else { StatusAktif = 1; }
            String sAlamat = string.Empty;
            String sKota = string.Empty;
            // Alamat and Kota are skipped only when they are exactly empty. A null passes this
            // check, adds the clause, and then fails at ToUpper further down.
            if (Alamat != string.Empty)
            sAlamat = " And upper(Alamat) like @alamat ";

            if (Kota != string.Empty)
            sKota = " And upper(NamaKota) like @kota ";

            // Rows are numbered from 1 in result order, so No follows whatever sort SortFilter
            // chose.
            int inc = 0;

        List<SalesDT> loadAllSales = new List<SalesDT>();
            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // Only the status literal, the two optional clauses and the SortFilter text are
                // formatted into the command. The @cari placeholder appears twice, so one
                // parameter matches either the code or the name.
                cmd.CommandText = string.Format("select Kode, Nama, tgllahir, Alamat, NamaKota, Telp, GajiPokok, Keterangan from tampildatasales " +
                "where (upper(kode) like @cari or upper(nama) like @cari ) and statusaktif = '{0}' {1} {2} order by {3}",
                    StatusAktif,
                    sAlamat,
                    sKota,
                    SortFilter(NameSorting, sort));
                // Search text is upper-cased and wrapped in %, which gives a case-insensitive
                // contains match against the upper-cased columns; for example "ab" becomes "%AB%".
                // A null search string throws here.
                cmd.Parameters.AddWithValue("@cari", "%" + CariNamaOrKode.ToUpper() + "%");
                // These parameters are added under the same conditions that appended their
                // clauses, so every placeholder in the text has a value and there are no extra
                // parameters.
                if (Alamat != string.Empty)
                    cmd.Parameters.AddWithValue("@alamat", "%" + Alamat.ToUpper() + "%");
                if (Kota != string.Empty)
                    cmd.Parameters.AddWithValue("@kota", "%" + Kota.ToUpper() + "%");
      
                using (FbDataReader R = cmd.ExecuteReader())
                {
                    while (R.Read())
                    {
                        inc = inc + 1;

                        SalesDT sales = new SalesDT();
                        sales.No = inc;
                        sales.Kode = R["Kode"] is DBNull ? string.Empty : R["Kode"].ToString();
                        sales.Nama = R["Nama"] is DBNull ? string.Empty : R["Nama"].ToString();
                        // The birth date is returned as display text in dd/MM/yyyy form, and a
                        // null date becomes an empty string.
                        sales.TglLahir = R["tgllahir"] is DBNull ? string.Empty : Convert.ToDateTime(R["tgllahir"]).ToString("dd/MM/yyyy");
                        sales.Alamat = R["Alamat"] is DBNull ? string.Empty : R["Alamat"].ToString();
                        sales.NamaKota = R["NamaKota"] is DBNull ? string.Empty : R["NamaKota"].ToString();
                        sales.Telp = R["Telp"] is DBNull ? string.Empty : R["Telp"].ToString();
                        // The salary is turned into text and parsed back with double.Parse, which
                        // follows the current culture. The result is then formatted by
                        // NumberHelper.Separator, and a null salary becomes "0".
                        sales.GajiPokok = R["GajiPokok"] is DBNull ? "0" : NumberHelper.Separator(double.Parse(R["GajiPokok"].ToString()));
                        sales.Keterangan = R["Keterangan"] is DBNull ? string.Empty : R["Keterangan"].ToString();
                        loadAllSales.Add(sales);
                        
                                         
                    }
                    // Returning inside both using blocks still disposes the reader and the
                    // command. When no rows match, the result is an empty list.
                    return loadAllSales;
                }
            }
        }
        /// <summary>
        /// Maps the requested sort name to a fixed ORDER BY fragment. Only the exact text
        /// "Descending" gives desc, and anything else gives asc; for example ("KOTA", "Descending")
        /// yields " NamaKota desc". Any unknown or null SortBy falls back to Nama, so only these
        /// fixed strings ever reach the query.
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string a = pencarianSort == "Descending" ? "desc" : "asc";
                switch (SortBy)
            {
                case ("KODE"): return " Kode " + a;
                case ("NAMA"): return " Nama " + a;
                case ("ALAMAT"): return " Alamat " + a;
                case ("KOTA"): return " NamaKota " + a;
                case ("KODE POS"): return " KodePos " + a;
                case ("TELP"): return " Telp " + a;
                default: return " Nama " + a; 
            }
        }

        /// <summary>
        /// Reads at most one row, so the list holds one record or is empty when the code is not
        /// found. Matching on kode is exact, with no trimming or case folding.
        /// </summary>
        public IList<SalesInput> GetUbahSales(string cari)
        {
            List<SalesInput> uSales = new List<SalesInput>();
            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "select * from tampildatasales where kode=@kode order by nama";
                cmd.Parameters.AddWithValue("@kode", cari);
                using (FbDataReader R = cmd.ExecuteReader())
                {
                    if (R.Read())
                    {
                        SalesInput sales = new SalesInput();
                        sales.Kode = R["Kode"] is DBNull ? string.Empty : R["Kode"].ToString();
                        sales.NamaKota = R["NamaKota"] is DBNull ? string.Empty : R["NamaKota"].ToString();
                        sales.Nama = R["Nama"] is DBNull ? string.Empty : R["Nama"].ToString();
                        // Null dates in this record become DateTime.Now, so a caller cannot tell a
                        // missing date apart from the current time.
                        sales.TglLahir = R["TglLahir"] is DBNull ? DateTime.Now : Convert.ToDateTime(R["TglLahir"].ToString());
                        sales.JenisKelamin = R["JenisKelamin"] is DBNull ? string.Empty : R["JenisKelamin"].ToString();
                        sales.Alamat = R["Alamat"] is DBNull ? string.Empty : R["Alamat"].ToString();
                        sales.Telp = R["Telp"] is DBNull ? string.Empty : R["Telp"].ToString();
                        sales.NoRek = R["NoRek"] is DBNull ? string.Empty : R["NoRek"].ToString();
                        sales.Bank = R["Bank"] is DBNull ? string.Empty : R["Bank"].ToString();
                        sales.NPWP = R["NPWP"] is DBNull ? string.Empty : R["NPWP"].ToString();
                        sales.Pendidikan = R["Pendidikan"] is DBNull ? string.Empty : R["Pendidikan"].ToString();
                        sales.GajiPokok = R["GajiPokok"] is DBNull ? 0.00 : Convert.ToDouble(R["GajiPokok"].ToString());
                        sales.TglMasuk = R["TglMasuk"] is DBNull ? DateTime.Now : Convert.ToDateTime(R["TglMasuk"].ToString());
                        sales.TglKeluar = R["TglKeluar"] is DBNull ? DateTime.Now : Convert.ToDateTime(R["TglKeluar"].ToString());

                        // The photo blob is wrapped in a MemoryStream over the returned byte
                        // array. When the column is null, Foto is left untouched.
                        if (!R["foto"].Equals(DBNull.Value))
                        {
                            Byte[] data = (Byte[])(R["foto"]);
                            MemoryStream mem = new MemoryStream(data);
                            
                            sales.Foto = mem;
                        }
                        sales.Keterangan = R["Keterangan"] is DBNull ? string.Empty : R["Keterangan"].ToString();
                        sales.KomisiPersen = R["KomisiPersen"] is DBNull ? 0.00 : Convert.ToDouble(R["KomisiPersen"].ToString());
                        sales.KomisiRP = R["KomisiRP"] is DBNull ? 0.00 : Convert.ToDouble(R["KomisiRP"].ToString());
                        // Null status columns default to 1, while null commission amounts default
                        // to 0.
                        sales.StatusKomisi = R["StatusKomisi"] is DBNull ? 1 : int.Parse(R["StatusKomisi"].ToString());
                        sales.StatusAktif = R["StatusAktif"] is DBNull ? 1 : int.Parse(R["StatusAktif"].ToString());

                        uSales.Add(sales);
                        
                    }
                }

            }
            return uSales;
        }
        
        /// <summary>
        /// Passes every field to the simpanSales stored procedure, along with perintah converted to
        /// a small integer by StatusHelper.statusCommand. Returns "Berhasil" on success, or the
        /// exception message on any failure, including connection errors.
        /// </summary>
        public string SimpanSales(SalesInput obj, string perintah)
        {
            string alert;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    Byte[] data = null;

                    cmd.CommandText = "simpanSales";
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The FbDbType value given to AddWithValue is only the parameter's initial
                    // value, and the assignment to Value replaces it. Kode is sent as it is, while
                    // several text fields swap null for an empty string.
                    cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                    cmd.Parameters.AddWithValue("kota_", FbDbType.VarChar).Value = obj.Kota_ == null ? string.Empty : obj.Kota_;
                    cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = obj.Nama == null ? string.Empty : obj.Nama;
                    // Dates are sent as yyyy/MM/dd strings, not as DateTime values.
                    cmd.Parameters.AddWithValue("tgllahir", FbDbType.Date).Value = obj.TglLahir.ToString("yyyy/MM/dd");
                    cmd.Parameters.AddWithValue("jeniskelamin", FbDbType.VarChar).Value = obj.JenisKelamin;
                    cmd.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = obj.Alamat == null ? string.Empty : obj.Alamat;
                    cmd.Parameters.AddWithValue("telp", FbDbType.VarChar).Value = obj.Telp == null ? string.Empty : obj.Telp;
                    cmd.Parameters.AddWithValue("norek", FbDbType.VarChar).Value = obj.NoRek;
                    cmd.Parameters.AddWithValue("bank", FbDbType.VarChar).Value = obj.Bank;
                    cmd.Parameters.AddWithValue("npwp", FbDbType.VarChar).Value = obj.NPWP;
                    cmd.Parameters.AddWithValue("pendidikan", FbDbType.VarChar).Value = obj.Pendidikan;
                    cmd.Parameters.AddWithValue("gajipokok", FbDbType.Numeric).Value = obj.GajiPokok;
                    cmd.Parameters.AddWithValue("tglmasuk", FbDbType.Date).Value = obj.TglMasuk.ToString("yyyy/MM/dd");
                    cmd.Parameters.AddWithValue("tglkeluar", FbDbType.Date).Value = obj.TglKeluar.ToString("yyyy/MM/dd");
                    // With no photo, data stays null and the foto parameter is sent as null.
                    if (obj.Foto != null)
                        data = obj.Foto.ToArray();
                    cmd.Parameters.AddWithValue("foto", FbDbType.Binary).Value = data;
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                    cmd.Parameters.AddWithValue("komisipersen", FbDbType.Numeric).Value = obj.KomisiPersen;
                    cmd.Parameters.AddWithValue("komisirp", FbDbType.Numeric).Value = obj.KomisiRP;
                    cmd.Parameters.AddWithValue("statuskomisi", FbDbType.SmallInt).Value = obj.StatusKomisi;
                    cmd.Parameters.AddWithValue("statusaktif", FbDbType.SmallInt).Value = obj.StatusAktif;

                    cmd.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                
                    cmd.ExecuteNonQuery();

                }
                alert = "Berhasil";

            }
            catch (Exception ex)
            {
                alert = ex.Message;
            }
            return alert;

        }

        /// <summary>
        /// The list always begins with a placeholder entry that has an empty Nama, followed by one
        /// entry per Sales row ordered by name. Every entry, the placeholder included, gets Kode 1,
        /// so only Nama carries row data.
        /// </summary>
        public IList<Sales> GetListSales()
        {
            List<Sales> ListSales = new List<Sales>();
            
            Sales sales = new Sales();
            sales.Kode  = 1;
            sales.Nama  = string.Empty;
            ListSales.Add(sales);
            string sQL = "SELECT * " +
                        "FROM Sales " +
                        " ORDER BY NAMA";
            using (FbCommand CMD = new FbCommand(sQL, Conn))
            using (FbDataReader R = CMD.ExecuteReader())
                while (R.Read())
                {
                    sales = new Sales();
                    sales.Kode = 1;
                    sales.Nama = R["Nama"].ToString();
                    ListSales.Add(sales);
                }
            return ListSales;
        }

        /// <summary>
        /// Looks up a code by name after trimming and upper-casing both sides, and uses the first
        /// matching row. An empty name returns "Berhasil" with an empty Keterangan and runs no
        /// query. A null name, no match or a null KODE all end in the catch block, giving Status
        /// "error" and the message.
        /// </summary>
        public Pesan GetKodeSales(string NamaSales)
        {
            Pesan _result = new Pesan();
            try
            {
                string Result = string.Empty;

                Pesan pesan = new Pesan();

                if (NamaSales == string.Empty)
                {
                    pesan.Status = "Berhasil";
                    pesan.Keterangan = Result;
                    return pesan;
                }

                string sQL = "SELECT * " +
                        "FROM Sales where upper(trim(nama)) = @nama ";
                using (FbCommand CMD = new FbCommand(sQL, Conn))
                {
                    CMD.Parameters.AddWithValue("@nama", NamaSales.Trim().ToUpper());
                    using (FbDataReader R = CMD.ExecuteReader())
                        if (R.Read())
                        {
                            Result = R["KODE"] is DBNull ? string.Empty : R["KODE"].ToString();
                        }
                }

                if (Result == string.Empty)
                    throw new Exception("Sales '" + NamaSales + "' tidak ditemukan!");

                _result.Status = "Berhasil";
                _result.Keterangan = Result;
            }
            catch (Exception ex)
            {
                _result.Status = "error";
                _result.Keterangan = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// Unlike GetKodeSales, an unknown code is not an error here: the result is Status
        /// "Berhasil" with an empty Keterangan. Only a thrown exception yields "error".
        /// </summary>
        public Pesan GetNamaSales(string KodeSales)
        {
            Pesan _result = new Pesan();
            try
            {
                string Result = string.Empty;
                string sQL = "SELECT nama " +
                        "FROM Sales where kode = @kode ";
                using (FbCommand CMD = new FbCommand(sQL, Conn))
                {
                    CMD.Parameters.AddWithValue("@kode", KodeSales);
                    using (FbDataReader R = CMD.ExecuteReader())
                        if (R.Read())
                        {
                            Result = R["nama"] is DBNull ? string.Empty : R["nama"].ToString();
                        }
                }
                
                 _result.Status = "Berhasil";
                 _result.Keterangan = Result;
            }
            catch (Exception ex)
            {
                _result.Status = "error";
                _result.Keterangan = ex.Message;
            }
            return _result;
        }


    }
}
