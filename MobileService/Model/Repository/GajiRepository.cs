/*
 * Reads and writes the PENGGAJIAN records, their payment records in PEMBAYARANGAJI and
 * DETAILPEMBAYARANGAJI, and the rows tied to them in absensi, sales and sales returns, all against
 * a Firebird database. Most read methods build SQL text, run it on the shared connection from
 * DBConnection, and copy each reader row into an entity, putting a default value wherever a column
 * is NULL. GetAllGaji and GetByNameGaji instead run Dapper queries through the injected context.
 * SimpanPenggajian runs one transaction on its own connection: it calls a stored procedure, takes
 * back the new number, and writes that number into absensi, sales and return rows. Those are the
 * same reference columns that GetListAbsenPermenit, GetListJmlAbsen and GetListKomisi require to
 * be NULL, so rows that have been saved drop out of those lists. Write and check methods report
 * failure as text (a message string or a Pesan) rather than letting the exception escape.
 */
using CymeNo.Helper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using EllevelModernUI.Controls;
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Holds no cached data. The only state kept between calls is the injected context and the
    /// query builder, so each call runs its own query against the database.
    /// </summary>
    public class GajiRepository : IGajiRepository
    {
        /// <summary>
        /// Used only by GetAllGaji and GetByNameGaji, which run Dapper queries on its Conn. Every
        /// other method goes through the static Conn property or opens its own FbConnection.
        /// </summary>
        private IDbContextFbird _context;
        /// <summary>
        /// Supplies the SQL text for GetAllGaji and GetByNameGaji. It is created once for each
        /// repository instance.
        /// </summary>
        private MobileService.Helper.QueryHelper queryHelper = new MobileService.Helper.QueryHelper();
        public GajiRepository(IDbContextFbird context)
        {
            _context = context;
        }
        /// <summary>
        /// Fetches the connection from the DBConnection singleton on every access. Nothing here
        /// opens, closes or disposes it, so the methods that use it depend on GetConnection handing
        /// back a usable connection. The using blocks dispose only the commands.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        #region"Public Method"
        /// <summary>
        /// Both dates arrive with underscores as separators. They are turned into slash dates
        /// before QueryGaji builds the SQL, and Dapper maps the columns onto Gaji by name.
        /// </summary>
        public IList<MobileService.Model.Entity.Gaji> GetAllGaji(string tglAwal,string tglAkhir)
        {
            
            // A value in the form dd_MM_yyyy becomes dd/MM/yyyy; only the separators change. A
            // null argument throws here, before the try block is entered.
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");
            var aListGaji = new List<Gaji>();
            try
            {
                string strSQLGaji = queryHelper.QueryGaji(tglAwal,tglAkhir);
                // ToList runs the query straight away, so any database error is raised inside the
                // try block and not later when the caller enumerates the result.
                aListGaji = _context.Conn.Query<Gaji>(strSQLGaji).ToList();
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message. The
                // Firebird exception type and its inner details are not passed on.
                throw new Exception(ex.Message);
            }
            return aListGaji;
        }

        /// <summary>
        /// Uses the same underscore-to-slash date handling as GetAllGaji, with the employee name
        /// handed to QueryGajiByName as well.
        /// </summary>
        public IList<MobileService.Model.Entity.Gaji> GetByNameGaji(string name,string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");
            List<Gaji> listTemp_ = new List<Gaji>();
            try
            {
                string strSQLGaji = queryHelper.QueryGajiByName(name,tglAwal,tglAkhir);
                listTemp_ = _context.Conn.Query<Gaji>(strSQLGaji).ToList();
            }
            catch (Exception)
            {

            }
            // The empty catch means that any failure, including a bad query, returns the empty
            // list created above. A caller cannot tell an error apart from a search that found
            // nothing.
            return listTemp_;
        }

        /// <summary>
        /// Lists PENGGAJIAN rows in the month range with payment status, employee and position.
        /// Status, name and sort order are spliced into the SQL text as optional fragments.
        /// </summary>
        public IList<MobileService.Model.Entity.HitungGajiDT> GetListDataHitungGaji(string NamaPegawai,DateTime tglAwal, DateTime tglAkhir, string Status, string UrutBerdasarkan, string enumPencarian)
        {
            string SortBy = String.Empty;
            // Maps the sort choice to a column. "NAMA BARANG/JASA" and every unlisted value both
            // sort by pg.nama.
            switch (UrutBerdasarkan)
            {
                case "NOMOR":
                    SortBy = "p.nomor";
                    break;
                case "TANGGAL":
                    {
                        SortBy = "p.tanggal";
                    }
                    break;
                case "NAMA BARANG/JASA":
                    {
                        SortBy = "pg.nama";
                    }
                    break;
                default:
                    {
                        SortBy = "pg.nama";
                    }
                    break;
            }
            IList<HitungGajiDT> resultList = new List<HitungGajiDT>();
            // Only the exact text "Ascending" gives asc; any other value, including an empty one,
            // gives desc. FilterKasMasuk works the other way round and defaults to asc.
            string pencarianSort = enumPencarian == "Ascending" ? "asc" : "desc";
            // "SEMUA" adds no filter. Otherwise the scalar subquery that looks up the payment
            // number is compared through GetStatus, so "DIBAYAR" keeps paid rows and "BELUM
            // DIBAYAR" keeps unpaid ones.
            string SortStatus = Status == "SEMUA" ? string.Empty : "AND (SELECT PEMBAYARANGAJI.NOMOR FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) " + GetStatus(Status) + " ";
            // An empty name adds no filter. Otherwise it becomes an upper-case contains match, and
            // single quotes are doubled so the name stays inside the SQL string literal.
            string SortPegawai = NamaPegawai == string.Empty ? string.Empty : " and upper(pg.nama) like '%" + NamaPegawai.ToUpper().Replace("'","''") + "%' ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                // Uses the shared connection, so this method does not manage the connection's
                // lifetime.
                cmd.Connection = Conn;

                // Placeholders {0} and {1} take the status and name fragments, {2} and {3} take
                // the month bounds from DateTimeHelper formatted as yyyy/MM/dd, and {4} and {5}
                // take the sort column and direction. TOTALGAJI is (GAJIKOTOR + PENGHASILAN) -
                // POTONGAN, so 1000 + 200 - 150 gives 1050. The scalar subqueries expect at most
                // one DETAILPEMBAYARANGAJI row per P.NOMOR.
                cmd.CommandText = String.Format("SELECT P.TANGGAL, P.BULANGAJI, P.NOMOR, PG.NAMA AS NAMAPEGAWAI, P.GAJIKOTOR, P.PENGHASILAN, P.POTONGAN, ((P.GAJIKOTOR + P.PENGHASILAN) - P.POTONGAN) AS TOTALGAJI, CASE WHEN (SELECT PEMBAYARANGAJI.NOMOR FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) IS NULL THEN 'BELUM' ELSE 'SUDAH' END AS STATUS, CASE WHEN (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) IS NULL THEN '-' ELSE (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) END AS TGLBAYAR, P.KETERANGAN, P.KODEPEGAWAI, JB.NAMA AS NAMAJABATAN, P.KODEUSER FROM PENGGAJIAN P INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN JB ON(JB.ID=PG.IDJABATAN) WHERE P.BULANGAJI BETWEEN '{2}' AND '{3}' {0} {1} order by {4} {5}", SortStatus,SortPegawai,DateTimeHelper.GetFirstDayOfMonth(tglAwal).ToString("yyyy/MM/dd"), DateTimeHelper.GetLastDayOfMonth(tglAkhir).ToString("yyyy/MM/dd"), SortBy, pencarianSort);
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        var hugaji = new HitungGajiDT();
                        // A NULL TANGGAL is replaced by the current time. Otherwise the value goes
                        // through its text form and DateTime.Parse, so it is read using the
                        // current culture's date rules.
                        hugaji.Tanggal = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        // The month is shown as text in the form "MMMM yyyy", with the month name
                        // taken from the current culture. A NULL value shows the current month.
                        hugaji.BulanGaji = dr["BULANGAJI"] is DBNull ? DateTime.Now.ToString("MMMM yyyy") : DateTime.Parse(dr["BULANGAJI"].ToString()).ToString("MMMM yyyy");
                        hugaji.Nomor = dr["NOMOR"] is DBNull ? string.Empty : dr["NOMOR"].ToString();
                        hugaji.NamaPegawai = dr["NAMAPEGAWAI"] is DBNull ? string.Empty : dr["NAMAPEGAWAI"].ToString();
                        // GajiAbsen takes the GAJIKOTOR column. Numeric columns are read through
                        // their text form with double.Parse, and NULL becomes 0.
                        hugaji.GajiAbsen = dr["GAJIKOTOR"] is DBNull ? 0 : double.Parse(dr["GAJIKOTOR"].ToString());
                        hugaji.GajiPenghasilan = dr["PENGHASILAN"] is DBNull ? 0 : double.Parse(dr["PENGHASILAN"].ToString());
                        hugaji.GajiPotongan = dr["POTONGAN"] is DBNull ? 0 : double.Parse(dr["POTONGAN"].ToString());
                        // If any of the three operands is NULL, SQL makes TOTALGAJI NULL, and it
                        // arrives here as 0 rather than as a partial sum.
                        hugaji.TotalGaji = dr["TOTALGAJI"] is DBNull ? 0 : double.Parse(dr["TOTALGAJI"].ToString());
                        // Always 'BELUM' or 'SUDAH', because the CASE in the query turns a missing
                        // payment into 'BELUM'.
                        hugaji.StatusBayar = dr["STATUS"] is DBNull ? string.Empty : dr["STATUS"].ToString();
                        // The CASE returns either '-' or the payment date, so the '-' test has to
                        // come before DateTime.Parse. Otherwise the date is written out again as
                        // dd/MM/yyyy.
                        hugaji.TglBayar = dr["TGLBAYAR"] is DBNull || dr["TGLBAYAR"].ToString()=="-" ? "-" : DateTime.Parse(dr["TGLBAYAR"].ToString()).ToString("dd/MM/yyyy");
                        hugaji.Keterangan = dr["KETERANGAN"] is DBNull ? string.Empty : dr["KETERANGAN"].ToString();
                        hugaji.KodePegawai = dr["KODEPEGAWAI"] is DBNull ? string.Empty : dr["KODEPEGAWAI"].ToString();
                        hugaji.Jabatan = dr["NAMAJABATAN"] is DBNull ? string.Empty : dr["NAMAJABATAN"].ToString();
                        hugaji.User = dr["KODEUSER"] is DBNull ? string.Empty : dr["KODEUSER"].ToString();
                        resultList.Add(hugaji);
                    }
                }
            }
            return resultList;
        }
        /// <summary>
        /// Turns the status filter into the tail of the comparison that follows the payment-number
        /// subquery. "DIBAYAR" becomes "is not null", "BELUM DIBAYAR" becomes "is null", and any
        /// other value becomes a single space.
        /// </summary>
        private static string GetStatus(string Status)
        {
            switch (Status)
            {
                case "DIBAYAR":
                    {
                        return " is not null ";
                    }
                case "BELUM DIBAYAR":
                    {
                        return " is null ";
                    }
                default:
                    {
                        return " ";
                    }
            }
        }

        /// <summary>
        /// Lists the components assigned to one employee, counting only components whose
        /// statusaktif is 1. Rows are numbered from 1 in the order they are read.
        /// </summary>
        public IList<MobileService.Model.Entity.DetailPenggajianDT> GetListGajiPenghasilan(string KodePegawai)
        {
            IList<DetailPenggajianDT> LIH = new List<DetailPenggajianDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // The employee code is passed as a parameter. A null code is sent as an empty
                // string, which matches no employee code that is not empty.
                cmd.CommandText = "select komponengaji.nama, detailpegawai.jumlah, detailpegawai.idkomponen, komponengaji.statuskomponen from detailpegawai inner join komponengaji on (komponengaji.id = detailpegawai.idkomponen) where komponengaji.statusaktif = 1 and detailpegawai.kodepegawai = @KodePegawai ";
                cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);
                using (var dr = cmd.ExecuteReader())
                {
                    // No is a display counter and does not come from the database. It goes up only
                    // for rows that are actually added.
                    int No = 1;
                    while (dr.Read())
                    {

                        DetailPenggajianDT o = new DetailPenggajianDT();
                        o.No = No;
                        o.Deskripsi = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        o.Jumlah = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        // A button label is shown only when statuskomponen is present and is not
                        // "0". For example, "1" gives "Detail", while "0" or NULL give an empty
                        // label.
                        o.BtnDetail = dr["statuskomponen"] is DBNull ? "" : dr["statuskomponen"].ToString() == "0" ? "" : "Detail";
                        // The ID and status are kept as strings, with "0" used when the column is
                        // NULL, because CekStatusKomponenGaji and CekKomponenGajiPegawai take
                        // these values as strings.
                        o.IDKomponenGaji = dr["idkomponen"] is DBNull ? "0" : dr["idkomponen"].ToString();
                        o.StatusKomponen = dr["statuskomponen"] is DBNull ? "0" : dr["statuskomponen"].ToString();
                        LIH.Add(o);

                        No++;
                    }
                }
            }
            return LIH;
        }

        /// <summary>
        /// Saves one PENGGAJIAN record through the SIMPANPENGGAJIAN stored procedure and writes the
        /// number it returns into the linked rows. The link lists are comma-separated ids: absensi
        /// rows (Absensi1 and Absensi2), sales details (NomorPJ), return details (NomorRJ), return
        /// cashier commissions (NomorRJKK) and sales headers for cashier commission (NomorPJKK).
        /// The result is "Berhasil" or the error message text.
        /// </summary>
        public string SimpanPenggajian(MobileService.Model.Entity.HitungGajiTUHL Obj,string Absensi1,string Absensi2,string NomorRJ,string NomorPJ,string NomorRJKK,string NomorPJKK)
        {
            string result;
            string Nomor;
            Nomor = string.Empty;
            try
            {    
                // Opens a separate connection instead of the shared Conn, so that the procedure
                // call and every link update run in one transaction that this method owns from
                // start to end.
                using (FbConnection conn = new FbConnection())
                {
                    conn.ConnectionString = DBConnection.ConnectionString();
                    conn.Open();

                    // Every command below must set Transaction to myTrans. The Firebird provider
                    // will not run a command on a connection that has an active transaction unless
                    // the command is enlisted in it.
                    using (FbTransaction myTrans = conn.BeginTransaction())
                    {
                        try
                        {
                            using (var sqlcom = conn.CreateCommand())
                            {
                                sqlcom.Transaction = myTrans;

                                // The procedure has to run first, because every update below
                                // writes the number it returns.
                                sqlcom.CommandText = "SIMPANPENGGAJIAN";
                                sqlcom.CommandType = CommandType.StoredProcedure;

                                sqlcom.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;

                                sqlcom.Parameters.AddWithValue("KodePegawai", FbDbType.Char).Value = Obj.KodePegawai;

                                sqlcom.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;

                                sqlcom.Parameters.AddWithValue("NoBukti", FbDbType.Char).Value = Obj.NoBukti;

                                // Both dates are passed as formatted text, yyyy/MM/dd for
                                // BulanGaji and yyyy/MM/dd HH:mm:ss for tanggal, so the database
                                // converts the strings to date values.
                                sqlcom.Parameters.AddWithValue("BulanGaji", FbDbType.Date).Value = Obj.BulanGaji.ToString("yyyy/MM/dd");

                                sqlcom.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");

                                sqlcom.Parameters.AddWithValue("GajiKotor", FbDbType.Numeric).Value = Obj.GajiKotor;

                                sqlcom.Parameters.AddWithValue("Penghasilan", FbDbType.Numeric).Value = Obj.Penghasilan;

                                sqlcom.Parameters.AddWithValue("Potongan", FbDbType.Numeric).Value = Obj.Potongan;

                                sqlcom.Parameters.AddWithValue("JumlahKasbon", FbDbType.Numeric).Value = Obj.JumlahKasbon;

                                sqlcom.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;

                                sqlcom.Parameters.AddWithValue("Status", FbDbType.SmallInt).Value = Obj.Status;

                                sqlcom.Parameters.AddWithValue("ItemGaji", FbDbType.VarChar).Value = Obj.ItemGaji;

                                // The new record's number comes back through a ReturnValue
                                // parameter and not through a result set, so ExecuteNonQuery is
                                // enough.
                                FbParameter rvalue = sqlcom.Parameters.Add(
                                "refnomor",
                                FbDbType.Char);
                                rvalue.Direction = ParameterDirection.ReturnValue;
                                sqlcom.ExecuteNonQuery();

                                // Nomor is read only after the procedure has executed. It is the
                                // value written into refgaji, refgaji2, refkomisi and
                                // REFKOMISIKASIR below.
                                Nomor = rvalue.Value.ToString();
                            }

                            // Stamps the listed absensi ids with refgaji. Only rows that belong to
                            // the same employee are touched. Once stamped, these rows no longer
                            // pass the "refgaji is null" filter in GetListAbsenPermenit.
                            if (Absensi1 != string.Empty)
                            {
                                using (FbCommand cmd2 = conn.CreateCommand())
                                {
                                    cmd2.Transaction = myTrans;

                                    // AddInParameters turns the ids into @id0, @id1 and so on,
                                    // adding them to cmd2, and returns the placeholder list that
                                    // goes inside IN (...).
                                    cmd2.CommandText = "update absensi set refgaji=@Nomor where id in (" + AddInParameters(cmd2, Absensi1.Split(',')) + ") and kodepegawai=@KodePegawai;";
                                    cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                    cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                    cmd2.CommandType = CommandType.Text;
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                            

                            // Stamps return details with refkomisi, which takes them out of the
                            // return half of GetListKomisi. Unlike the sales list below, this list
                            // is not split into chunks.
                            if (NomorRJ != string.Empty)
                            {
                                using (FbCommand cmd2 = conn.CreateCommand())
                                {
                                    cmd2.Transaction = myTrans;

                                    // The kodepegawai condition limits the update to detail lines
                                    // for this employee, even if a listed return also holds lines
                                    // for other employees.
                                    cmd2.CommandText = "update detailreturpenjualan set refkomisi = @Nomor where nomorreturpenjualan in (" + AddInParameters(cmd2, NomorRJ.Split(',')) + ") and kodepegawai = @KodePegawai;";
                                    cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                    cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                    cmd2.CommandType = CommandType.Text;
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                            // Sales detail ids can be numerous, so they are updated in slices. A
                            // null or empty list skips this step.
                            if (!String.IsNullOrEmpty(NomorPJ))
                            {

                                // Each slice holds at most 1000 ids. For example, 2500 ids produce
                                // slices starting at 0, 1000 and 2000, of 1000, 1000 and 500 ids,
                                // which means three UPDATE statements.
                                int chunkSize = 1000;
                                // Konversi string NomorPJ menjadi List<string>
                                List<string> idList = NomorPJ.Split(',').ToList();

                                // Ambil setiap 1000 elemen dan lakukan query
                                for (int i = 0; i < idList.Count; i += chunkSize)
                                {
                                    // Ambil 1000 elemen berikutnya
                                    var chunk = idList.Skip(i).Take(chunkSize);

                                    // Gabungkan kembali menjadi string dengan pemisah koma
                                    string nomorPJChunk = string.Join(",", chunk.Select(n => n.Trim()));


                                    // A new command is created for each slice, so the placeholder
                                    // names start again at @id0 and each statement carries at most
                                    // 1000 IN parameters plus @Nomor and @KodePegawai.
                                    using (FbCommand cmd2 = conn.CreateCommand())
                                    {
                                        cmd2.Transaction = myTrans;

                                        cmd2.CommandText = $"UPDATE detailpenjualan SET refkomisi = @Nomor WHERE nomorpenjualan IN ({AddInParameters(cmd2, nomorPJChunk.Split(','))}) AND kodepegawai = @KodePegawai;";
                                        cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                        cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                        cmd2.CommandType = CommandType.Text;
                                        cmd2.ExecuteNonQuery();
                                    }
                                }

                            }
                            // Writes the number into REFKOMISIKASIR on return details. These rows
                            // are matched by KOMISIKASIRKODEPEGAWAI, not by kodepegawai.
                            if (!String.IsNullOrEmpty(NomorRJKK))
                            {
                                using (FbCommand cmd2 = conn.CreateCommand())
                                {
                                    cmd2.Transaction = myTrans;

                                    cmd2.CommandText = $"UPDATE DETAILRETURPENJUALAN SET REFKOMISIKASIR = @Nomor WHERE NOMORRETURPENJUALAN IN ({AddInParameters(cmd2, NomorRJKK.Split(','))}) AND KOMISIKASIRKODEPEGAWAI = @KodePegawai;";
                                    cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                    cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                    cmd2.CommandType = CommandType.Text;
                                    cmd2.ExecuteNonQuery();
                                }
                            }

                            // Uses the same 1000-id slicing as NomorPJ. The target here is the
                            // PENJUALAN header table and its REFKOMISIKASIR column, matched on
                            // NOMOR.
                            if (!String.IsNullOrEmpty(NomorPJKK))
                            {

                                int chunkSize = 1000;
                                // Konversi string NomorPJKK menjadi List<string>
                                List<string> idList = NomorPJKK.Split(',').ToList();

                                // Ambil setiap 1000 elemen dan lakukan query
                                for (int i = 0; i < idList.Count; i += chunkSize)
                                {
                                    // Ambil 1000 elemen berikutnya
                                    var chunk = idList.Skip(i).Take(chunkSize);

                                    // Gabungkan kembali menjadi string dengan pemisah koma
                                    string nomorPJChunk = string.Join(",", chunk.Select(n => n.Trim()));


                                    using (FbCommand cmd2 = conn.CreateCommand())
                                    {
                                        cmd2.Transaction = myTrans;

                                        cmd2.CommandText = $"UPDATE PENJUALAN SET REFKOMISIKASIR = @Nomor WHERE NOMOR IN ({AddInParameters(cmd2, nomorPJChunk.Split(','))}) AND KODEPEGAWAI = @KodePegawai;";
                                        cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                        cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                        cmd2.CommandType = CommandType.Text;
                                        cmd2.ExecuteNonQuery();
                                    }
                                }

                            }
                            // Stamps refgaji2 instead of refgaji, which takes the rows out of
                            // GetListJmlAbsen. An absensi row can therefore be linked once through
                            // each column.
                            if (Absensi2 != string.Empty)
                            {
                                using (FbCommand cmd2 = conn.CreateCommand())
                                {
                                    cmd2.Transaction = myTrans;

                                    cmd2.CommandText = "update absensi set refgaji2 = @Nomor where id in (" + AddInParameters(cmd2, Absensi2.Split(',')) + ") and kodepegawai = @KodePegawai;";
                                    cmd2.Parameters.AddWithValue("@Nomor", Nomor);
                                    cmd2.Parameters.AddWithValue("@KodePegawai", Obj.KodePegawai);

                                    cmd2.CommandType = CommandType.Text;
                                    cmd2.ExecuteNonQuery();
                                }
                            }

                           

                            // The commit is reached only if the procedure and every update
                            // succeeded. Until then, none of the changes are visible to other
                            // connections.
                            myTrans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Any failure undoes the procedure's insert and all earlier updates
                            // together. The exception is then raised again with only its message,
                            // and the outer catch turns it into the return string.
                            myTrans.Rollback();
                            throw new Exception(ex.Message);
                        }
                    }

                    // The using block would also close the connection. The explicit Close is
                    // reached only after a commit.
                    conn.Close();
                }

                // "Berhasil" is the success marker that callers compare against. Any other return
                // value is an error message.
                result = "Berhasil";
            }
            catch(Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        private static string AddInParameters(FbCommand cmd, IEnumerable<string> values)
        {
            var names = new List<string>();
            foreach (string raw in values)
            {
                // Whitespace around each value is removed, so "1, 2" and "1,2" produce the same
                // parameters.
                string value = raw.Trim();
                // Lets callers pass values already written as SQL literals. The surrounding quotes
                // are removed and doubled inner quotes are made single again, while a lone "'" is
                // left unchanged. An empty input string still produces one parameter with an empty
                // value, because Split returns one empty element.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                // Parameter names come from the count added so far by this call, so they are
                // numbered from @id0 without gaps. This is why each command must get its own call.
                string name = "@id" + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            // The string only names the placeholders; the values themselves are already attached
            // to cmd.
            return string.Join(",", names);
        }

        /// <summary>
        /// Lists unpaid PENGGAJIAN rows, numbered in date order, as starting rows for a payment
        /// screen.
        /// </summary>
        public IList<MobileService.Model.Entity.BayarGajiDT> GetDataBayarGaji()
        {
            IList<BayarGajiDT> resultList = new List<BayarGajiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // The inner query works out STATUS for each row. The outer WHERE keeps only
                // 'BELUM', meaning rows with no linked DETAILPEMBAYARANGAJI, so paid records never
                // appear here.
                cmd.CommandText = "SELECT * FROM (SELECT P.TANGGAL, P.BULANGAJI, P.NOMOR, P.NOBUKTI, PG.NAMA AS NAMAPEGAWAI, P.GAJIKOTOR, P.PENGHASILAN, P.POTONGAN, ((P.GAJIKOTOR + P.PENGHASILAN) - P.POTONGAN) AS TOTALGAJI, CASE WHEN (SELECT PEMBAYARANGAJI.NOMOR FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON (PEMBAYARANGAJI.NOMOR=DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN=P.NOMOR) IS NULL THEN 'BELUM' ELSE 'SUDAH' END AS STATUS, CASE WHEN (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON (PEMBAYARANGAJI.NOMOR=DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) IS NULL THEN '-' ELSE (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON (PEMBAYARANGAJI.NOMOR=DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) END AS TGLBAYAR, P.KETERANGAN, P.KODEPEGAWAI, JB.NAMA AS NAMAJABATAN FROM PENGGAJIAN P INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN JB ON(JB.ID=PG.IDJABATAN) ORDER BY P.TANGGAL) WHERE STATUS='BELUM' ";
                using (var dr = cmd.ExecuteReader())
                {
                    int Nomor = 1;
                    while (dr.Read())
                    {

                        BayarGajiDT o = new BayarGajiDT();
                        o.No = Nomor;
                        // A NULL month is shown as the current month in the form "MMMM yyyy".
                        o.BulanGaji = dr["BULANGAJI"] is DBNull ? DateTime.Now.ToString("MMMM yyyy") : DateTime.Parse(dr["BULANGAJI"].ToString()).ToString("MMMM yyyy");
                        o.Nomor = dr["NOMOR"] is DBNull ? string.Empty : dr["NOMOR"].ToString();
                        // NOBUKTI is trimmed because CHAR columns come back padded with trailing
                        // spaces.
                        o.NoBukti = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString().Trim();
                        o.Pegawai = dr["NAMAPEGAWAI"] is DBNull ? string.Empty : dr["NAMAPEGAWAI"].ToString();
                        o.Catatan = dr["KETERANGAN"] is DBNull ? string.Empty : dr["KETERANGAN"].ToString();
                        o.Penghasilan = dr["PENGHASILAN"] is DBNull ? 0 : double.Parse(dr["PENGHASILAN"].ToString());
                        o.Potongan = dr["POTONGAN"] is DBNull ? 0 : double.Parse(dr["POTONGAN"].ToString());
                        // Saldo is the full TOTALGAJI, (GAJIKOTOR + PENGHASILAN) - POTONGAN, and
                        // not PENGHASILAN minus POTONGAN alone.
                        o.Saldo = dr["TOTALGAJI"] is DBNull ? 0 : double.Parse(dr["TOTALGAJI"].ToString());
                        // Each row starts unselected with a payment amount of 0.
                        o.CBBayar = false;
                        o.JumlahBayar = 0;
                        resultList.Add(o);

                        Nomor++;
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Saves a payment through the SIMPANPEMBAYARANGAJI stored procedure. It returns "Berhasil"
        /// on success or the error message text otherwise.
        /// </summary>
        public string SimpanPembayaranGaji(MobileService.Model.Entity.BayarGajiTUHL Obj)
        {
            string result;
            try
            {
                // Runs on the shared connection with no explicit transaction, so whether the
                // procedure's work is committed depends on how that connection is handled.
                using (var sqlcom = Conn.CreateCommand())
                {
                    sqlcom.CommandText = "SIMPANPEMBAYARANGAJI";
                    sqlcom.CommandType = CommandType.StoredProcedure;

                    sqlcom.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;

                    sqlcom.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;

                    sqlcom.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;

                    sqlcom.Parameters.AddWithValue("NoBukti", FbDbType.Char).Value = Obj.NoBukti;

                    sqlcom.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");


                    sqlcom.Parameters.AddWithValue("TotalBayar", FbDbType.Numeric).Value = Obj.TotalBayar;

                    sqlcom.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;

                    sqlcom.Parameters.AddWithValue("ItemGaji", FbDbType.VarChar).Value = Obj.ItemGaji;

                    // The procedure returns nothing here. Success is judged only by the absence of
                    // an exception.
                    sqlcom.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        #region "Start Form frmGaji_DT"
        /// <summary>
        /// Copies a DataTable into a new grid. Each column name is used as both the grid column's
        /// name and its header, and each row's values are copied cell by cell.
        /// </summary>
        private static EllevelDataGridView ConvertToEllevelDataGridView(DataTable dataTable)
        {
            var aDataGrid = new EllevelDataGridView();
            // The columns have to exist before any row is added, because cells are addressed by
            // column name below.
            foreach (DataColumn dataColumn in dataTable.Columns)
                aDataGrid.Columns.Add(dataColumn.ColumnName, dataColumn.ColumnName);
            foreach (DataRow dr in dataTable.Rows)
            {
                // Rows.Add() returns the index of the new empty row, and that index is used to
                // fill its cells.
                int n = aDataGrid.Rows.Add();
                foreach (DataColumn dc in dataTable.Columns)
                    aDataGrid[dc.ColumnName, n].Value = dr[dc];
            }
            return aDataGrid;
        }

        /// <summary>
        /// Lists the grid column indexes for the commission detail view. Their order follows the
        /// fields that GetListKomisi fills in DetailKomisiDT.
        /// </summary>
        public class NumberCellDKomisiDT
        {
            public NumberCellDKomisiDT()
            {
            }

            /// <summary>
            /// These are mutable static fields, not constants, so all users of the class share one
            /// set of index values.
            /// </summary>
            public static int No = 0;
            public static int Kode = 1;
            public static int JasaBarang = 2;
            public static int TotalJual = 3;
            public static int KomisiPersen = 4;
            public static int Komisi = 5;
            public static int NomorPenjualan = 6;
        }
        #endregion "End Form frmGaji_DT"

        /// <summary>
        /// Lists PEMBAYARANGAJI records in a date range, with totals summed over the PENGGAJIAN
        /// rows each one pays. The results can be filtered by user, by cash account name and by
        /// search text, and are sorted by FilterKasMasuk.
        /// </summary>
        public IList<MobileService.Model.Entity.HistoriBayarGajiDT> GetListHistoriBayarGaji(string Cari, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort)
        {
            IList<HistoriBayarGajiDT> resultList = new List<HistoriBayarGajiDT>();
            // "SEMUA" is compared after ToUpper, so it matches in any letter case. Any other value
            // filters for an exact kodeuser match in upper case, with single quotes doubled.
            string SortUser = Operator.ToUpper() == "SEMUA" ? string.Empty : " and pg.kodeuser = '" + Operator.ToUpper().Replace("'", "''") + "' ";
            // Unlike the operator check, "Semua" here is matched only with this exact casing. Any
            // other value becomes a contains match on the cash account name.
            string SortJenisKas = JenisKas == "Semua" ? string.Empty : "and k.nama like'%" + JenisKas.Replace("'", "''") + "%' ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // The range runs from 00:00:00 on Date1 to 23:59:59 on Date2, which covers both
                // whole days. The search text is matched against either nobukti or keterangan, so
                // an empty Cari keeps every row where one of them is not NULL. PG.KODEUSER is in
                // the GROUP BY so that sorting by it is allowed.
                cmd.CommandText = "SELECT PG.TANGGAL, PG.NOMOR, PG.NOBUKTI, K.NAMA AS NAMAKAS, SUM(P.PENGHASILAN) AS PENGHASILAN, SUM(P.POTONGAN) AS POTONGAN, SUM(DPG.JUMLAH) AS JUMLAHBAYAR, PG.KETERANGAN FROM PEMBAYARANGAJI PG INNER JOIN KAS K ON (K.KODE=PG.KODEKAS) INNER JOIN DETAILPEMBAYARANGAJI DPG ON (DPG.NOMORPEMBAYARANGAJI=PG.NOMOR) INNER JOIN PENGGAJIAN P ON (P.NOMOR=DPG.NOMORPENGGAJIAN) WHERE PG.TANGGAL between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + SortUser + SortJenisKas + "and (upper(pg.nobukti) like '%" + Cari.ToUpper().Replace("'", "''") + "%' or upper(PG.keterangan) like '%" + Cari.ToUpper().Replace("'", "''") + "%' ) GROUP BY PG.TANGGAL, PG.NOMOR, PG.NOBUKTI, K.NAMA, PG.KETERANGAN, PG.KODEUSER order by " + FilterKasMasuk(NameSorting, sort);
                using (var dr = cmd.ExecuteReader())
                {
                    int Nomor = 1;
                    while (dr.Read())
                    {

                        var hgaji = new HistoriBayarGajiDT();
                        hgaji.No = Nomor;
                        hgaji.Tanggal = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        hgaji.Nomor = dr["NOMOR"] is DBNull ? string.Empty : dr["NOMOR"].ToString();
                        hgaji.NoBukti = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString().Trim();
                        hgaji.Kas = dr["NAMAKAS"] is DBNull ? string.Empty : dr["NAMAKAS"].ToString();
                        hgaji.TotalPenghasilan = dr["PENGHASILAN"] is DBNull ? 0 : double.Parse(dr["PENGHASILAN"].ToString());
                        hgaji.TotalPotongan = dr["POTONGAN"] is DBNull ? 0 : double.Parse(dr["POTONGAN"].ToString());
                        // Computed here from the two sums and not read from the database, and
                        // GAJIKOTOR is not included. For example, 500 - 100 gives 400.
                        hgaji.TotalGaji = hgaji.TotalPenghasilan - hgaji.TotalPotongan;
                        hgaji.TotalBayar = dr["JUMLAHBAYAR"] is DBNull ? 0 : double.Parse(dr["JUMLAHBAYAR"].ToString());
                        hgaji.Keterangan = dr["KETERANGAN"] is DBNull ? string.Empty : dr["KETERANGAN"].ToString();
                        resultList.Add(hgaji);

                        Nomor++;
                    }
                }
            }
            return resultList;
        }
        /// <summary>
        /// Returns the ORDER BY body for GetListHistoriBayarGaji. The sort keys refer to the select
        /// list's aliases, except for "USER", which uses pg.kodeuser.
        /// </summary>
        private static string FilterKasMasuk(string SortBy, string pencarianSort)
        {
            // Only "Descending" gives desc; every other value gives asc.
            string pencarian = pencarianSort == "Descending" ? "desc" : "asc";

            switch (SortBy)
            {
                case "TANGGAL":
                    {
                        return " tanggal " + pencarian + "";
                    }
                case "NOBUKTI":
                    {
                        return " nobukti " + pencarian + "";
                    }
                case "JENIS KAS":
                    {
                        return " namakas " + pencarian + "";
                    }
                case "TOTAL":
                    {
                        return " jumlahbayar " + pencarian + "";
                    }
                case "USER":
                    {
                        // This column is not in the select list, and sorting by it is allowed only
                        // because PG.KODEUSER is part of the GROUP BY.
                        return " pg.kodeuser " + pencarian + "";
                    }
                default:
                    {
                        return " Tanggal " + pencarian + "";
                    }
            }
        }

        /// <summary>
        /// Deletes a PENGGAJIAN record through the HAPUSPENGGAJIAN stored procedure. Status tells
        /// whether the call ran, and Keterangan carries the procedure's statuspembayaran value as
        /// text.
        /// </summary>
        public MobileService.Model.Entity.Pesan HapusPenggajian(string Nomor)
        {
            MobileService.Model.Entity.Pesan result = new MobileService.Model.Entity.Pesan();

            try
            {
                string hasil = "0";

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Connection = Conn;

                    cmd.CommandText = "HAPUSPENGGAJIAN";

                    // The record number is passed as given. Whether it exists is decided by the
                    // procedure.
                    cmd.Parameters.AddWithValue("NOMOR", FbDbType.Char).Value = Nomor;

                    // The procedure's answer comes back as a ReturnValue parameter of type
                    // SmallInt. Its meaning is defined by the procedure, not by this method.
                    FbParameter statuspembayaran = cmd.Parameters.Add(
                    "statuspembayaran",
                    FbDbType.SmallInt);

                    statuspembayaran.Direction = ParameterDirection.ReturnValue;

                    cmd.ExecuteNonQuery();

                    object dbval = statuspembayaran.Value;

                    // Any failure inside the call, including reading this value, is caught below
                    // and reported with Status "error" and the message.
                    hasil = dbval.ToString();
                }

                // "Berhasil" means the call itself completed. The outcome of the delete has to be
                // read from the number in Keterangan.
                result.Status = "Berhasil";
                result.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Deletes a payment through the HAPUSPEMBAYARANGAJI stored procedure on the shared
        /// connection. It returns "Berhasil" or the error message text.
        /// </summary>
        public string HapusPembayaranGaji(string Nomor)
        {
            string result;
            try
            {
                using (var sqlcom = Conn.CreateCommand())
                {
                    sqlcom.CommandText = "HAPUSPEMBAYARANGAJI";
                    sqlcom.CommandType = CommandType.StoredProcedure;

                    sqlcom.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Nomor;

                    sqlcom.ExecuteNonQuery();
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
        /// Runs SQL text supplied by the caller and maps each row into a SlipGaji header for
        /// printing.
        /// </summary>
        public IList<MobileService.Model.Entity.SlipGaji> GetPrintSplipGaji(string query)
        {
            IList<SlipGaji> resultList = new List<SlipGaji>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = DBConnection.GetInstance().GetConnection();

                // The query is used exactly as given. Its result must contain columns named
                // NAMAPEGAWAI, NAMAJABATAN, BULANGAJI and MINGGUGAJI, or the reader's name lookup
                // throws.
                cmd.CommandText = query;

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var gaji_En_Print = new SlipGaji();

                        // NULL columns print as "-". BULANGAJI is parsed and printed as "MMMM
                        // yyyy".
                        gaji_En_Print.NAMAPEGAWAI = dr["NAMAPEGAWAI"] is DBNull ? "-" : dr["NAMAPEGAWAI"].ToString();
                        gaji_En_Print.NAMAJABATAN = dr["NAMAJABATAN"] is DBNull ? "-" : dr["NAMAJABATAN"].ToString();
                        gaji_En_Print.BULANGAJI = dr["BULANGAJI"] is DBNull ? "-" : DateTime.Parse(dr["BULANGAJI"].ToString()).ToString("MMMM yyyy");
                        gaji_En_Print.MINGGUGAJI = dr["MINGGUGAJI"] is DBNull ? "-" : dr["MINGGUGAJI"].ToString();

                        resultList.Add(gaji_En_Print);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns the component lines of one PENGGAJIAN record for a single POSISI value, for
        /// printing on a slip.
        /// </summary>
        public IList<MobileService.Model.Entity.DetailSlipGaji> GetDetailPrintSplipGaji(string NoBukti,string posisi)
        {
            IList<DetailSlipGaji> resultList = new List<DetailSlipGaji>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = DBConnection.GetInstance().GetConnection();

                // The NoBukti parameter is compared with P.NOMOR, not with P.NOBUKTI, so callers
                // must pass the record number. Null arguments are sent as empty strings.
                cmd.CommandText = "SELECT P.NOBUKTI, KG.NAMA AS NAMAKOMPONENGAJI , DP.JUMLAH, DP.POSISI FROM DETAILPENGGAJIAN DP INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) INNER JOIN KOMPONENGAJI KG ON(KG.ID = DP.IDKOMPONEN) WHERE P.NOMOR = @NoBukti AND DP.POSISI = @Posisi";
                cmd.Parameters.AddWithValue("@NoBukti", NoBukti ?? string.Empty);
                cmd.Parameters.AddWithValue("@Posisi", posisi ?? string.Empty);

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var komponen_En_Print = new DetailSlipGaji();

                        komponen_En_Print.NAMAKOMPONENGAJI = dr["NAMAKOMPONENGAJI"] is DBNull ? "-" : dr["NAMAKOMPONENGAJI"].ToString();
                        komponen_En_Print.JUMLAH = dr["JUMLAH"] is DBNull ? 0 : double.Parse(dr["JUMLAH"].ToString());

                        resultList.Add(komponen_En_Print);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Runs SQL text supplied by the caller and returns its row count as text in Keterangan.
        /// For example, 3 rows give "3".
        /// </summary>
        public MobileService.Model.Entity.Pesan GetCountSlipGaji(string query)
        {
            MobileService.Model.Entity.Pesan result = new MobileService.Model.Entity.Pesan();

            try
            {
                int hasil = 0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Connection = DBConnection.GetInstance().GetConnection();

                    cmd.CommandText = query;

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // The whole result is loaded into a DataTable only so that its rows can be
                        // counted. The count is never taken from the query itself.
                        DataTable dt= new DataTable();
                        dt.Load(dr);
                        hasil = dt.Rows.Count;
                    }
                }
                result.Status = "Berhasil";
                result.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Uses the same columns and row mapping as GetListDataHitungGaji, but always applies the
        /// name filter, has no status filter and always sorts by P.TANGGAL.
        /// </summary>
        public IList<MobileService.Model.Entity.HitungGajiDT> GetDataHitungGaji(string NamaPegawai, DateTime Date1, DateTime Date2)
        {
            IList<HitungGajiDT> resultList = new List<HitungGajiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // An empty name gives LIKE '%%', which matches every employee whose name is not
                // NULL. The date bounds come from DateTimeHelper in the same way as in
                // GetListDataHitungGaji.
                cmd.CommandText = "SELECT P.TANGGAL, P.BULANGAJI, P.NOMOR, PG.NAMA AS NAMAPEGAWAI, P.GAJIKOTOR, P.PENGHASILAN, P.POTONGAN, ((P.GAJIKOTOR + P.PENGHASILAN) - P.POTONGAN) AS TOTALGAJI, CASE WHEN (SELECT PEMBAYARANGAJI.NOMOR FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) IS NULL THEN 'BELUM' ELSE 'SUDAH' END AS STATUS, CASE WHEN (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) IS NULL THEN '-' ELSE (SELECT PEMBAYARANGAJI.TANGGAL FROM DETAILPEMBAYARANGAJI INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI) WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR) END AS TGLBAYAR, P.KETERANGAN, P.KODEPEGAWAI, JB.NAMA AS NAMAJABATAN, P.KODEUSER FROM PENGGAJIAN P INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN JB ON(JB.ID=PG.IDJABATAN) WHERE UPPER(PG.NAMA) LIKE '%" + NamaPegawai.ToUpper().Replace("'","''") + "%' AND P.BULANGAJI BETWEEN '" + DateTimeHelper.GetFirstDayOfMonth(Date1).ToString("yyyy/MM/dd") + "' AND '" + DateTimeHelper.GetLastDayOfMonth(Date2).ToString("yyyy/MM/dd") + "' ORDER BY P.TANGGAL ";
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        var hugaji = new HitungGajiDT();
                        hugaji.Tanggal = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        hugaji.BulanGaji = dr["BULANGAJI"] is DBNull ? DateTime.Now.ToString("MMMM yyyy") : DateTime.Parse(dr["BULANGAJI"].ToString()).ToString("MMMM yyyy");
                        hugaji.Nomor = dr["NOMOR"] is DBNull ? string.Empty : dr["NOMOR"].ToString();
                        hugaji.NamaPegawai = dr["NAMAPEGAWAI"] is DBNull ? string.Empty : dr["NAMAPEGAWAI"].ToString();
                        hugaji.GajiAbsen = dr["GAJIKOTOR"] is DBNull ? 0 : double.Parse(dr["GAJIKOTOR"].ToString());
                        hugaji.GajiPenghasilan = dr["PENGHASILAN"] is DBNull ? 0 : double.Parse(dr["PENGHASILAN"].ToString());
                        hugaji.GajiPotongan = dr["POTONGAN"] is DBNull ? 0 : double.Parse(dr["POTONGAN"].ToString());
                        hugaji.TotalGaji = dr["TOTALGAJI"] is DBNull ? 0 : double.Parse(dr["TOTALGAJI"].ToString());
                        hugaji.StatusBayar = dr["STATUS"] is DBNull ? string.Empty : dr["STATUS"].ToString();
                        hugaji.TglBayar = dr["TGLBAYAR"] is DBNull || dr["TGLBAYAR"].ToString() == "-" ? "-" : DateTime.Parse(dr["TGLBAYAR"].ToString()).ToString("dd/MM/yyyy");
                        hugaji.Keterangan = dr["KETERANGAN"] is DBNull ? string.Empty : dr["KETERANGAN"].ToString();
                        hugaji.KodePegawai = dr["KODEPEGAWAI"] is DBNull ? string.Empty : dr["KODEPEGAWAI"].ToString();
                        hugaji.Jabatan = dr["NAMAJABATAN"] is DBNull ? string.Empty : dr["NAMAJABATAN"].ToString();
                        hugaji.User = dr["KODEUSER"] is DBNull ? string.Empty : dr["KODEUSER"].ToString();
                        resultList.Add(hugaji);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Lists an employee's absensi rows for the month of Date that have no refgaji yet, with
        /// the minutes and the amount worked out for each row.
        /// </summary>
        public IList<MobileService.Model.Entity.DetailAbsenPermenitDT> GetListAbsenPermenit(string KodePegawai, DateTime Date)
        {
            IList<DetailAbsenPermenitDT> resultList = new List<DetailAbsenPermenitDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // Rows where jammasuk equals jamkeluar are left out. The "refgaji is null"
                // condition means rows already stamped by SimpanPenggajian through Absensi1 never
                // come back.
                cmd.CommandText = "select a.jammasuk, a.jamkeluar, a.tarif_, a.keterangan, a.id from absensi a where a.kodepegawai = @KodePegawai and a.jammasuk between '" + DateTimeHelper.GetFirstDayOfMonth(Date).ToString("yyyy/MM/dd 00:00:00") + "' and '" + DateTimeHelper.GetLastDayOfMonth(Date).ToString("yyyy/MM/dd 23:59:59") + "' and a.refgaji is null and a.jammasuk <> a.jamkeluar order by a.jammasuk ";
                cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);
                using (var dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {

                        DetailAbsenPermenitDT o = new DetailAbsenPermenitDT();
                        o.No = No;

                        // A NULL entry or exit time becomes the current time, which then feeds
                        // into the minute count below.
                        o.Masuk = dr["jammasuk"] is DBNull ? DateTime.Now : DateTime.Parse(dr["jammasuk"].ToString());
                        o.Keluar = dr["jamkeluar"] is DBNull ? DateTime.Now : DateTime.Parse(dr["JamKeluar"].ToString());
                        // The minutes come from HitungHelper.HitungSelisihMenit using the two
                        // times as read.
                        o.JmlMenit = HitungHelper.HitungSelisihMenit(o.Masuk,o.Keluar);
                        o.Tarif = dr["tarif_"] is DBNull ? 0 : double.Parse(dr["tarif_"].ToString());
                        // The row amount is HitungHelper.Perkalian applied to the minutes and the
                        // tarif_ value, with NULL tarif_ read as 0.
                        o.GajIAbsen = HitungHelper.Perkalian(o.JmlMenit, o.Tarif);
                        o.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                        o.IDAbsen = dr["id"] is DBNull ? "0" : dr["id"].ToString();

                        resultList.Add(o);

                        No++;
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Lists an employee's absensi rows for the month of date that have no refgaji2 yet, one
        /// entry per attendance, with its tarif_.
        /// </summary>
        public IList<MobileService.Model.Entity.DetailJumlahAbsenDT> GetListJmlAbsen(string KodePegawai, DateTime date)
        {
            IList<DetailJumlahAbsenDT> resultList = new List<DetailJumlahAbsenDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // Uses the same filters as GetListAbsenPermenit, except that the check is on
                // refgaji2, the column that SimpanPenggajian sets from Absensi2.
                cmd.CommandText = "select a.jammasuk as tglmasuk, a.tarif_, a.keterangan, a.id from absensi a where a.kodepegawai = @KodePegawai and a.jammasuk between '" + DateTimeHelper.GetFirstDayOfMonth(date).ToString("yyyy/MM/dd 00:00:00") + "' and '" + DateTimeHelper.GetLastDayOfMonth(date).ToString("yyyy/MM/dd 23:59:59") + "' and a.refgaji2 is null and a.jammasuk <> a.jamkeluar order by a.jammasuk ";
                cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);
                using (var dr = cmd.ExecuteReader())
                {
                    int Nomor = 1;
                    while (dr.Read())
                    {

                        DetailJumlahAbsenDT o = new DetailJumlahAbsenDT();
                        o.No = Nomor;
                        o.TglAbsen = dr["tglmasuk"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tglmasuk"].ToString());
                        o.Tarif = dr["tarif_"] is DBNull ? 0 : double.Parse(dr["tarif_"].ToString());
                        o.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                        o.IDAbensi = dr["id"] is DBNull ? "0" : dr["id"].ToString();


                        resultList.Add(o);

                        Nomor++;
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Lists commission lines for an employee in the month of date. Sales detail lines are
        /// positive and return detail lines are negative.
        /// </summary>
        public IList<MobileService.Model.Entity.DetailKomisiDT> GetListKomisi(String KodePegawai, DateTime date)
        {
            IList<DetailKomisiDT> resultList = new List<DetailKomisiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.Connection = Conn;

                // In the UNION ALL, the return half multiplies the amount, percentage and
                // commission by -1, so a sale of 100 with a commission of 10 and its full return
                // add up to 0. Both halves require refkomisi to be NULL, statusaktif to be 1 and a
                // commission that is not zero. The date range applies to the header's tanggal.
                // There is no ORDER BY, so the row order is whatever the database returns.
                cmd.CommandText = "select dp.kodebarang, b.nama, dp.jumlahharga, dp.komisipegawaiPersen,\r\n                dp.komisipegawairp, dp.nomorpenjualan from detailpenjualan dp\r\n                inner join barang b on(b.kode = dp.kodebarang)\r\n                inner join penjualan p on(p.nomor = dp.nomorpenjualan)\r\n                where dp.kodepegawai = @KodePegawai and\r\n                p.tanggal between '" + DateTimeHelper.GetFirstDayOfMonth(date).ToString("yyyy/MM/dd 00:00:00") + "' and \r\n                '" + DateTimeHelper.GetLastDayOfMonth(date).ToString("yyyy/MM/dd 23:59:59") + "'\r\n                and dp.refkomisi is null and (dp.komisipegawairp <> 0 or dp.komisipegawaipersen <> 0)\r\n                and p.statusaktif=1\r\n                union all\r\n                select dp.kodebarang, b.nama, dp.jumlahharga * -1 as jumlahharga, dp.komisipegawaiPersen * -1 as komisipegawaiPersen,\r\n                dp.komisipegawairp * -1 as komisipegawairp, dp.nomorreturpenjualan from detailreturpenjualan dp\r\n                inner join barang b on(b.kode = dp.kodebarang)\r\n                inner join returpenjualan p on(p.nomor = dp.nomorreturpenjualan)\r\n                where dp.kodepegawai = @KodePegawai and\r\n                p.tanggal between '" + DateTimeHelper.GetFirstDayOfMonth(date).ToString("yyyy/MM/dd 00:00:00") + "' and \r\n                '" + DateTimeHelper.GetLastDayOfMonth(date).ToString("yyyy/MM/dd 23:59:59") + "'\r\n                and dp.refkomisi is null and (dp.komisipegawairp <> 0 or dp.komisipegawaipersen <> 0)\r\n                and p.statusaktif=1";
                cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);
                using (var dr = cmd.ExecuteReader())
                {
                    int Nomor = 1;
                    while (dr.Read())
                    {

                        DetailKomisiDT o = new DetailKomisiDT();
                        o.No = Nomor;
                        o.Kode = dr["kodebarang"] is DBNull ? string.Empty : dr["kodebarang"].ToString();
                        o.JasaBarang = dr["nama"] is DBNull ? string.Empty : dr["nama"].ToString();
                        o.TotalJual = dr["jumlahharga"] is DBNull ? 0 : double.Parse(dr["jumlahharga"].ToString());
                        o.KomisiPersen = dr["komisipegawaiPersen"] is DBNull ? 0 : double.Parse(dr["komisipegawaiPersen"].ToString());
                        o.Komisi = dr["komisipegawairp"] is DBNull ? 0 : double.Parse(dr["komisipegawairp"].ToString());
                        // A UNION takes its column names from the first SELECT, so return rows
                        // give their nomorreturpenjualan under the name nomorpenjualan as well.
                        o.NomorPenjualan = dr["nomorpenjualan"] is DBNull ? "0" : dr["nomorpenjualan"].ToString();

                        resultList.Add(o);

                        Nomor++;
                    }
                }
            }
            return resultList;
        }

        #region "Cek Edit Komponen"
        /// <summary>
        /// Reports in Keterangan whether any other component already has this statuskomponen.
        /// bool.ToString gives "True" or "False".
        /// </summary>
        public MobileService.Model.Entity.Pesan CekStatusKomponenGaji(string IDKomponenGaji, string StatusKomponen)
        {
            MobileService.Model.Entity.Pesan result = new MobileService.Model.Entity.Pesan();

            try
            {
                bool hasil = false;

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Connection = Conn;

                    // Rows with the given ID are left out, so a component being edited does not
                    // count against itself. DISTINCT means at most one row comes back.
                    cmd.CommandText = "select distinct statusKomponen from KomponenGaji where ID <> @IDKomponenGaji and statuskomponen = @StatusKomponen ";
                    cmd.Parameters.AddWithValue("@IDKomponenGaji", IDKomponenGaji ?? string.Empty);
                    cmd.Parameters.AddWithValue("@StatusKomponen", StatusKomponen ?? string.Empty);

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            hasil = true;
                        }
                        else
                        {
                            hasil = false;
                        }
                    }
                }

                result.Status = "Berhasil";
                // Only the existence of a row matters, so just the first Read is checked.
                result.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Reports "True" when some component other than NamaUbah already has the name Nama,
        /// compared without regard to case.
        /// </summary>
        public MobileService.Model.Entity.Pesan CekNamaKomponenGaji(string Nama, string NamaUbah)
        {
            MobileService.Model.Entity.Pesan result = new MobileService.Model.Entity.Pesan();

            try
            {
                bool hasil = false;

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Connection = Conn;

                    // Both sides are compared in upper case. For example, renaming "Bonus" to
                    // "BONUS" passes Nama "BONUS" and NamaUbah "Bonus", the only matching row is
                    // excluded by the second condition, and the answer is "False". A null argument
                    // throws inside the try block and comes back with Status "error".
                    cmd.CommandText = "select Nama from KOMPONENGAJI where UPPER(Nama) = @Nama and UPPER(Nama) <> @NamaUbah ";
                    cmd.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                    cmd.Parameters.AddWithValue("@NamaUbah", NamaUbah.ToUpper());

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            hasil = true;
                        }
                        else
                        {
                            hasil = false;
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Reports "True" when at least one DETAILPEGAWAI row uses the component, and "False"
        /// otherwise.
        /// </summary>
        public MobileService.Model.Entity.Pesan CekKomponenGajiPegawai(string IDKomponenGaji)
        {

            MobileService.Model.Entity.Pesan result = new MobileService.Model.Entity.Pesan();

            try
            {
                bool hasil = false;

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Connection = Conn;

                    // Any matching row is enough, and a null ID is sent as an empty string.
                    cmd.CommandText = "select IDKOMPONEN from DETAILPEGAWAI where IDKOMPONEN = @IDKomponenGaji ";
                    cmd.Parameters.AddWithValue("@IDKomponenGaji", IDKomponenGaji ?? string.Empty);

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            hasil = true;
                        }
                        else
                        {
                            hasil = false;
                        }
                    }
                }

                result.Status = "Berhasil";
                result.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                result.Status = "error";
                result.Keterangan = ex.Message;
            }

            return result;
        }
        #endregion "End Form frmCekEditKomponenGaji"
        #endregion
        #region"Private Method"

        #endregion
    }
}
