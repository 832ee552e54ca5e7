/*
 * Reads and writes customer receivables in a Firebird database: open-item lists, balances, opening
 * balances, ledgers and due lists, plus saving, adding and deleting entries through stored
 * procedures. The Dapper-based methods run on the injected context's connection and map rows to
 * entity lists. The rest build FbCommand or FbDataAdapter objects on the static Conn from the
 * DBConnection singleton and return DataTables, strings or Pesan objects. Balances come from
 * detailpiutang as sum(posisi * (potongan + jumlah)); in the ledger queries, posisi 1 rows count
 * as piutang and posisi -1 rows as bayar. Most text inputs go into SQL literals after EscapeSql or
 * the same quote doubling, while GetHistoriPiutang(string) and GetDetailBayarPiutang bind
 * parameters.
 */
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Only the methods that go through _context use the injected connection. The others, including
    /// every static method, reach DBConnection directly through Conn, so swapping the context does
    /// not redirect them.
    /// </summary>
    public class PiutangRepository : IPiutangRepository
    {
        /// <summary>
        /// Connection source for the Dapper-based methods: GetAllPiutang, GetByNamePiutang,
        /// GetDetailPiutang, BayarPiutang and GetDepositPelanggan.
        /// </summary>
        IDbContextFbird _context;
        /// <summary>
        /// Supplies the SQL text for GetAllPiutang and GetByNamePiutang; each repository instance
        /// has its own.
        /// </summary>
        QueryHelper queryHelper = new QueryHelper();

        public PiutangRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Evaluated on every access, so each use asks the DBConnection singleton for its
        /// connection again. It is static so that the static GetSaldoPiutang can use it too.
        /// </summary>
        static FbConnection Conn => DBConnection.GetInstance().GetConnection();

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; for example, it's
        /// becomes it''s. Null gives an empty string, so callers never get null back.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits a comma-separated list of quoted SQL literals back into raw values for parameter
        /// binding. Commas inside quotes stay in the value, a doubled quote inside quotes becomes
        /// one quote, and whitespace outside quotes is dropped. Example: "'A01', 'B,02'" gives
        /// ["A01", "B,02"], and "'it''s'" gives ["it's"]. Null or empty input gives an empty list,
        /// but "x," gives ["x", ""] because the final item is always added.
        /// </summary>
        private static List<string> SplitSqlList(string list)
        {
            var items = new List<string>();
            if (string.IsNullOrEmpty(list))
                return items;
            var current = new System.Text.StringBuilder();
            // True between an opening and a closing quote; it decides whether a comma splits and
            // whether whitespace is kept.
            bool quoted = false;
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (c == '\'')
                {
                    // Inside quotes, two quotes in a row are an escaped quote. One quote is
                    // appended and the second is skipped, so it does not toggle the quoted state.
                    if (quoted && i + 1 < list.Length && list[i + 1] == '\'')
                    {
                        current.Append('\'');
                        i++;
                    }
                    else
                        quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    items.Add(current.ToString());
                    current.Clear();
                }
                else if (quoted || !char.IsWhiteSpace(c))
                    current.Append(c);
            }
            // Flushes the last item, since no trailing comma triggers it.
            items.Add(current.ToString());
            return items;
        }

        /// <summary>
        /// Runs the QueryHelper SQL through Dapper and maps columns to Piutang properties by name.
        /// Any failure is rethrown as a new Exception carrying only the original message.
        /// </summary>
        public IList<Piutang> GetAllPiutang()
        {
            IList<Piutang> listPelanggan = new List<Piutang>();
            try
            {
                var sql = queryHelper.QueryPiutang();

                listPelanggan = _context.Conn.Query<Piutang>(sql).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return listPelanggan;
        }

        /// <summary>
        /// Unlike GetAllPiutang, any exception is swallowed and the empty list created above is
        /// returned, so a failed query looks the same as no matches.
        /// </summary>
        public IList<Piutang> GetByNamePiutang(string name)
        {
            IList<Piutang> listPelanggan = new List<Piutang>();
            try
            {
                var sql = queryHelper.QueryPiutangByName(name);

                listPelanggan = _context.Conn.Query<Piutang>(sql).ToList();
            }
            catch (Exception)
            {
            }
            return listPelanggan;
        }

        /// <summary>
        /// Lists a customer's open items by unioning two sets. The first set is sales (penjualan)
        /// linked to detailpiutang by reftransaksi with a blank nomorkerjasamamitra; the second is
        /// piutang documents with kodetransaksi PT0001 or PT0002. Each balance is sum(posisi *
        /// (potongan + jumlah)), and for sales, active returns with statusretur other than 2 are
        /// subtracted. Example: a posisi 1 row of 100000, a posisi -1 row of 40000 with potongan
        /// 5000, and a 10000 return give 100000 - 45000 - 10000 = 45000. Zero balances are dropped.
        /// </summary>
        public IList<DetailPiutang> GetDetailPiutang(string pelanggan)
        {
            IList<DetailPiutang> listPelanggan = new List<DetailPiutang>();
            try
            {
                var sql = @" select * from (select * from ( select pl.tanggal, pl.nomor, pl.nobukti, 
							 pl.keterangan as Catatan, 
							 sum(dp.posisi * (dp.potongan + dp.jumlah)) - (Select case when sum(drp.jumlahharga) is null then 0 else 
							 sum(drp.jumlahharga) end from detailreturpenjualan drp 
							 inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) 
							 where drp.nomorpenjualan = pl.nomor and rp.statusretur <> 2 and rp.statusaktif = 1 ) as saldoPiutang from detailpiutang dp 
							 inner join penjualan pl on (pl.nomor=dp.reftransaksi) where pl.kodepelanggan='{0}' 
							 and (trim(pl.nomorkerjasamamitra) = '' or trim(pl.nomorkerjasamamitra) is null) 
							 group by pl.tanggal, pl.nomor,pl.nomorkerjasamamitra, pl.nobukti, pl.keterangan order by pl.tanggal ) 
							 union all 
							 select * from ( select pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan as Catatan, 
							 sum (dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from detailpiutang dp 
							 inner join Piutang pt on (pt.nomor=dp.reftransaksi) 
							 where pt.kodetransaksi in ('PT0001','PT0002') and pt.kodepelanggan= '{0}' 
							 group by pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan order by pt.tanggal )) 
							 where saldopiutang <> 0 order by tanggal";

                // {0} appears in both halves of the union, and string.Format fills both with the
                // same escaped customer code.
                sql = string.Format(sql, EscapeSql(pelanggan));

                // Dapper maps the selected columns, including the Catatan alias, onto
                // DetailPiutang by name.
                listPelanggan = _context.Conn.Query<DetailPiutang>(sql).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return listPelanggan;
        }

        /// <summary>
        /// Records a payment by calling SIMPANBAYARPIUTANG through Dapper with every argument
        /// inlined as a quoted literal. It returns 1 on success; any failure is rethrown with only
        /// its message, so 0 is never actually returned.
        /// </summary>
        public int BayarPiutang(BayarPiutang obj)
        {
            int Result = 0;
            try
            {
                // Each text value is quote-doubled because it is placed between single quotes in
                // the procedure call; a null becomes an empty literal.
                string KodeCabang = EscapeSql(obj.KodeCabang);
                string KodeTransaksi = EscapeSql(obj.KodeTransaksi);
                string KodeUser = EscapeSql(obj.KodeUser);
                string KodePelanggan = EscapeSql(obj.KodePelanggan);
                string KodeKas = EscapeSql(obj.KodeKas);
                // A fixed value is passed as the document number instead of anything taken from
                // obj.
                string NoBukti = "OTOMATIS";
                string Tanggal = EscapeSql(obj.Tanggal);
                string TotalBayar = EscapeSql(obj.TotalBayar);
                string SaldoDeposit = EscapeSql(obj.SaldoDeposit);
                string TotalPotongan = EscapeSql(obj.TotalPotongan);
                string ReturTanpaNota = EscapeSql(obj.ReturTanpaNota);
                string Keterangan = EscapeSql(obj.Keterangan);
                // Formatted into the call as '0', so the procedure receives it as a quoted
                // literal.
                int Status = 0;
                string ItemPiutang = EscapeSql(obj.ItemPiutang);

                // Takes 18 positional arguments in the same order as the parameters SimpanPiutang
                // adds. The two leading '' fill the NomorKerjasamaMitra and RefPembayaranMitra
                // slots, the '' after {5} is NoGiro, and the literal 0 is IdShift. Moving a
                // placeholder shifts every later value into the wrong parameter.
                var Query = @"EXECUTE procedure SIMPANBAYARPIUTANG('', '', '{0}', '{1}', '{2}', 
							'{3}', '{4}', '{5}', '', '{6}', 0, '{7}', '{8}', '{9}', '{10}',
							'{11}', '{12}', '{13}')";
                Query = string.Format(Query,
                    KodeCabang,
                    KodeTransaksi,
                    KodeUser,
                    KodePelanggan,
                    KodeKas,
                    NoBukti,
                    Tanggal,
                    TotalBayar,
                    SaldoDeposit,
                    TotalPotongan,
                    ReturTanpaNota,
                    Keterangan,
                    Status,
                    ItemPiutang);

                // The returned rows are discarded. The query runs only for the procedure's effect,
                // and reaching the next line is what marks success.
                _context.Conn.Query<BayarPiutang>(Query).ToList();
                Result = 1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return Result;
        }

        /// <summary>
        /// An aggregate without GROUP BY always yields exactly one row. The list therefore holds a
        /// single Deposit whose jumlah is the signed sum of jumlah * posisi, or 0 for a customer
        /// with no rows, cast to numeric(15,0).
        /// </summary>
        public IList<Deposit> GetDepositPelanggan(string pelanggan)
        {
            IList<Deposit> listDepositPelanggan = new List<Deposit>();
            try
            {
                var sql = "select cast(coalesce(sum(jumlah * posisi), 0) as numeric(15,0)) as jumlah from deposit where kodepelanggan = '{0}'";


                sql = string.Format(sql, EscapeSql(pelanggan));

                listDepositPelanggan = _context.Conn.Query<Deposit>(sql).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return listDepositPelanggan;
        }

        /// <summary>
        /// Returns a customer's total balance over the detail lines of all their piutang documents.
        /// If nothing matches, no row is read and 0 is returned; should the grouping yield several
        /// rows, the last one read wins. Exceptions reach the caller.
        /// </summary>
        public static double GetSaldoPiutang(string KodePelanggan)
        {
            var Result = 0.0;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // Joins through nomorpiutang rather than reftransaksi as GetDetailPiutang does, so
                // it totals every detail line of the customer's piutang documents.
                cmd.CommandText = "select pl.kode, pl.nama, pl.alamat, sum(dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from detailpiutang dp " +
                    "inner join piutang p on(p.nomor = dp.nomorpiutang) " +
                    "inner join pelanggan pl on(pl.kode = p.kodepelanggan) " +
                    "where pl.kode = '" + EscapeSql(KodePelanggan) + "' " +
                    "group by pl.kode, pl.nama, pl.alamat ";
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A null sum becomes 0; otherwise the value is parsed from its string
                        // form.
                        Result = dr["saldoPiutang"] is DBNull ? 0 : Double.Parse(dr["saldoPiutang"].ToString());
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Loads customers with their opening balance, which is the sum of posisi * (potongan +
        /// jumlah) over piutang with kodetransaksi PT0001. Customers are found by a code or name
        /// search plus optional type, address and city filters. Rows are numbered from 1 in the
        /// order set by GetOrderby, and any error returns the rows read so far.
        /// </summary>
        public IList<DTPLSaldoAwal> GetSaldoAwalPelanggan(string NamaJenisPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string sort)
        {
            var Result = new List<DTPLSaldoAwal>();
            var filterjenispelanggan = string.Empty;
            var filteralamat = string.Empty;
            var filterkota = string.Empty;
            // "Semua" alone disables the type filter; any other text, such as "Grosir", filters on
            // jenispelanggan.nama. NamaJenisPelanggan, Alamat and Kota are used before the try
            // block, so null values throw to the caller.
            if (NamaJenisPelanggan.Replace("Semua", "") != string.Empty)
                filterjenispelanggan = " And jenispelanggan.nama = '" + EscapeSql(NamaJenisPelanggan) + "' ";
            // An empty string skips the filter; otherwise this is a case-insensitive contains
            // match, upper(...) like '%TEXT%', with quotes doubled.
            if (Alamat != string.Empty)
                filteralamat = " And upper(pelanggan.Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";
            if (Kota != string.Empty)
                filterkota = " And upper(pelanggan.kota_) like '%" + Kota.ToUpper().Replace("'", "''") + "%' ";
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // CariNamaOrKode is matched against both kode and nama. An empty search gives
                    // '%%', which keeps every customer with a non-null kode or nama.
                    cmd.CommandText = "select pelanggan.nomorkartu, pelanggan.nama, pelanggan.alamat, pelanggan.kode, " +
                                      "(select sum(dp.posisi * (dp.potongan + dp.jumlah)) as saldoawal from detailpiutang dp " +
                                      "inner join piutang p on (p.nomor=dp.nomorpiutang) " +
                                      "where p.kodepelanggan=pelanggan.kode and p.kodetransaksi='PT0001') as saldoawal, pelanggan.kode from " +
                                      "pelanggan inner join jenispelanggan on (jenispelanggan.id=pelanggan.idjenispelanggan)" +
                                      "where (upper(pelanggan.kode) like '%" + CariNamaOrKode.ToUpper().Replace("'", "''") + "%' or upper(pelanggan.nama) " +
                                      "like '%" + CariNamaOrKode.ToUpper().Replace("'", "''") + "%') " + filterjenispelanggan + filterkota + filteralamat + GetOrderby("pelanggan", NameSorting, sort);
                    using (var dr = cmd.ExecuteReader())
                    {
                        int no = 1;
                        while (dr.Read())
                        {
                            var bt = new DTPLSaldoAwal();
                            bt.No = no;
                            bt.IDPelanggan = dr["nomorkartu"] is DBNull ? string.Empty : dr["nomorkartu"].ToString();
                            bt.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            bt.Alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                            // Null sums, meaning no PT0001 rows, become 0. Math.Round uses
                            // banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
                            bt.SaldoAwal = dr["saldoawal"] is DBNull ? 0 : Math.Round(Double.Parse(dr["saldoawal"].ToString()));
                            bt.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            bt.StatusTransaksi = false;
                            // Keeps a copy of the balance as loaded, independent of later changes
                            // to SaldoAwal.
                            bt.SaldoAwalLama = bt.SaldoAwal;
                            Result.Add(bt);
                            no += 1;
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                return Result;
            }
        }

        /// <summary>
        /// Builds the ORDER BY suffix. Only the exact string "Descending" gives desc. "ID" sorts by
        /// kode, and every other value, "NAMA" included, sorts by nama. Example: ("pelanggan",
        /// "ID", "Descending") gives " order by pelanggan.kode desc".
        /// </summary>
        public static string GetOrderby(string Alias, string Urut, string pencarianSort)
        {
            var orderby = pencarianSort == "Descending" ? "desc" : "asc";
            switch (Urut)
            {
                case "NAMA":
                    return " order by " + Alias + ".nama " + orderby;
                case "ID":
                    return " order by " + Alias + ".kode " + orderby;
                default:
                    return " order by " + Alias + ".nama " + orderby;
            }
        }

        /// <summary>
        /// Calls SIMPANSALDOAWALPIUTANG with the user, customer and branch codes (a null becomes
        /// "") and the new balance. It returns "Berhasil" or the exception message, so callers must
        /// compare the string rather than catch.
        /// </summary>
        public string SimpanSaldoAwalPiutang(DTSaldoAwalPelanggan obj)
        {
            string info = "";
            try
            {
                // Conn.CreateCommand already binds the command to the connection, so no separate
                // Connection assignment follows.
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANSALDOAWALPIUTANG";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = obj.KodeUser == null ? "" : obj.KodeUser;
                    cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode == null ? "" : obj.Kode;
                    cmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.KodeCabang == null ? "" : obj.KodeCabang;
                    cmd.Parameters.AddWithValue("saldopiutang", FbDbType.VarChar).Value = obj.SaldoAwal;
                    cmd.ExecuteNonQuery();
                }
                info = "Berhasil";
            }
            catch (Exception ex)
            {
                info = ex.Message;
            }
            return info;
        }

        /// <summary>
        /// Runs the same balance query as GetSaldoPiutang but reports through a Pesan. Success
        /// gives Status "Berhasil" with the number as text in Keterangan; failure gives Status
        /// "error" with the exception message. No matching rows still gives "Berhasil" and "0".
        /// Result.ToString() follows the current culture's number format.
        /// </summary>
        public Pesan GetSaldoPiutangAPI(string KodePelanggan)
        {
            Pesan obj = new Pesan();
            try
            {
                var Result = 0.0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select pl.kode, pl.nama, pl.alamat, sum(dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from detailpiutang dp " +
                        "inner join piutang p on(p.nomor = dp.nomorpiutang) " +
                        "inner join pelanggan pl on(pl.kode = p.kodepelanggan) " +
                        "where pl.kode = '" + EscapeSql(KodePelanggan) + "' " +
                        "group by pl.kode, pl.nama, pl.alamat ";
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Result = dr["saldoPiutang"] is DBNull ? 0 : Double.Parse(dr["saldoPiutang"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Returns a DataTable of balances grouped per customer, searched by nomorkartu or name.
        /// NamaSales "Semua" covers all customers; any other value adds a join to sales and keeps
        /// only customers whose sales name equals it exactly. There is no try block, so database
        /// errors reach the caller.
        /// </summary>
        public DataTable GetListPiutang(string NamaPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string NamaSales, string sort)
        {

            var DT = new DataTable();
            var filteralamat = string.Empty;
            var filterkota = string.Empty;
            var filterpelanggan = NamaPelanggan.ToUpper() == "SEMUA" ? string.Empty : " and upper(pl.nama) like'%" + NamaPelanggan.ToUpper().Replace("'", "''") + "%' ";
            // The address and city filters are appended after the search condition; an empty
            // string leaves each one out.
            if (Alamat != string.Empty)
                filteralamat = " And upper(Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";
            if (Kota != string.Empty)
                filterkota = " And upper(pl.kota_) like '%" + Kota.ToUpper().Replace("'", "''") + "%' ";

            var SQL = "";
            if (NamaSales == "Semua")
            {
                // {0} and {1} both receive the same uppercased, quote-doubled search text, and {2}
                // receives the combined address and city filters.
                SQL = string.Format(@"SELECT 
                        pl.kode, 
                        pl.nomorkartu as IDPelanggan, 
                        pl.nama, 
                        pl.alamat,
                        SUM(dp.posisi * (dp.potongan + dp.jumlah)) AS SaldoPiutang
                    FROM 
                        detailpiutang dp
                        INNER JOIN piutang p ON p.nomor = dp.nomorpiutang
                        INNER JOIN pelanggan pl ON pl.kode = p.kodepelanggan
                    WHERE 
                        (UPPER(nomorkartu) LIKE '%{0}%' OR UPPER(nama) LIKE '%{1}%') {2}
                    GROUP BY 
                        pl.kode, pl.nama, pl.alamat, pl.nomorkartu
                    ORDER BY 
                        pl.nama
                    ", CariNamaOrKode.ToUpper().Replace("'", "''"), CariNamaOrKode.ToUpper().Replace("'", "''"), filteralamat + filterkota);
            }
            else
            {
                // Here {2} is the exact sales name and {3} holds the combined address and city
                // filters.
                SQL = string.Format(@"SELECT 
                        pl.kode, 
                        pl.nomorkartu as IDPelanggan, 
                        pl.nama, 
                        pl.alamat,
                        SUM(dp.posisi * (dp.potongan + dp.jumlah)) AS SaldoPiutang
                    FROM 
                        detailpiutang dp
                        INNER JOIN piutang p ON p.nomor = dp.nomorpiutang
                        INNER JOIN pelanggan pl ON pl.kode = p.kodepelanggan
                        INNER JOIN sales s ON s.kode = pl.kodesales
                    WHERE 
                        (UPPER(nomorkartu) LIKE '%{0}%' OR UPPER(pl.nama) LIKE '%{1}%') and s.nama='{2}' {3} 
                    GROUP BY 
                        pl.kode, pl.nama, pl.alamat, pl.nomorkartu, s.nama
                    ORDER BY 
                        pl.nama
                    ", CariNamaOrKode.ToUpper().Replace("'", "''"), CariNamaOrKode.ToUpper().Replace("'", "''"), EscapeSql(NamaSales), filteralamat + filterkota);
            }
            // Fill creates the table's columns from the result set's column names, including the
            // IDPelanggan and SaldoPiutang aliases.
            using (var ad = new FbDataAdapter(SQL, Conn))
            {
                ad.SelectCommand.CommandType = CommandType.Text;
                ad.Fill(DT);
                ad.Dispose();
            }

            return DT;
        }

        private static string SortFilter(string SortBy, string pencarianSort)
        {
            var orderby = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + orderby;
                case "NOMOR":
                    return " nomorkartu " + orderby;
                case "NAMA":
                    return " Nama " + orderby;
                case "ALAMAT":
                    return " Alamat " + orderby;
                case "SALDO":
                    return " SaldoPiutang " + orderby;
                default:
                    return " Nama " + orderby;
            }
        }

        /// <summary>
        /// Computes the balance over all of a customer's piutang documents without joining
        /// pelanggan. The CASE turns a null sum into 0, and as an aggregate without GROUP BY the
        /// query always returns one row. A customer with no entries therefore gets "0" in
        /// Keterangan.
        /// </summary>
        public Pesan GetSaldoPiutangPerNota(string KodePelanggan)
        {
            Pesan obj = new Pesan();
            try
            {
                var Result = 0.0;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select case when sum(dp.posisi * (dp.potongan + dp.jumlah)) is null then 0 else sum(dp.posisi * (dp.potongan + dp.jumlah)) end " +
                        "as SaldoPiutang from detailpiutang dp inner join piutang on " +
                        "(piutang.nomor=dp.nomorpiutang) where piutang.kodepelanggan = '" + EscapeSql(KodePelanggan) + "' ";
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["SaldoPiutang"] is DBNull ? 0 : Double.Parse(dr["SaldoPiutang"].ToString());
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Sends a payment to SIMPANBAYARPIUTANG through named parameters taken from the first row
        /// of Obj only; later rows are ignored. Obj needs at least one row and every column named
        /// below. Otherwise the exception message is returned instead of "Berhasil".
        /// </summary>
        public string SimpanPiutang(DataTable Obj)
        {
            string Result;
            try
            {
                using FbCommand cmd = new FbCommand();
                // The command uses a using declaration, so it is disposed when the try block ends.
                cmd.CommandText = "SIMPANBAYARPIUTANG";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = Conn;

                cmd.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = Obj.Rows[0]["NomorKerjasamaMitra"];
                cmd.Parameters.AddWithValue("RefPembayaranMitra", FbDbType.Char).Value = Obj.Rows[0]["RefPembayaranMitra"];
                cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                cmd.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                cmd.Parameters.AddWithValue("NoGiro", FbDbType.VarChar).Value = Obj.Rows[0]["NoGiro"];
                // The timestamp is passed as text in yyyy/MM/dd HH:mm:ss form. Convert.ToDateTime
                // throws on a value it cannot parse, and that message becomes the result.
                cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                cmd.Parameters.AddWithValue("IdShift", FbDbType.Numeric).Value = Obj.Rows[0]["IdShift"];
                cmd.Parameters.AddWithValue("TotalBayar", FbDbType.Numeric).Value = Obj.Rows[0]["TotalBayar"];
                cmd.Parameters.AddWithValue("SaldoDeposit", FbDbType.Numeric).Value = Obj.Rows[0]["SaldoDeposit"];
                cmd.Parameters.AddWithValue("TotalPotongan", FbDbType.Numeric).Value = Obj.Rows[0]["TotalPotongan"];
                cmd.Parameters.AddWithValue("ReturTanpaNota", FbDbType.Numeric).Value = Obj.Rows[0]["ReturTanpaNota"];
                cmd.Parameters.AddWithValue("Keterangan", FbDbType.Numeric).Value = Obj.Rows[0]["Keterangan"];
                cmd.Parameters.AddWithValue("Status", FbDbType.Numeric).Value = Obj.Rows[0]["Status"];
                cmd.Parameters.AddWithValue("ItemPiutang", FbDbType.Numeric).Value = Obj.Rows[0]["ItemPiutang"];
                cmd.ExecuteNonQuery();
                Result = "Berhasil";
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        /// <summary>
        /// Adds a piutang entry through SIMPANTAMBAHPIUTANG, reading twelve values from the first
        /// row of Obj. It has the same row and column requirements and the same string result as
        /// SimpanPiutang.
        /// </summary>
        public string SimpanTambahPiutang(DataTable Obj)
        {
            string Result;
            try
            {
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "SIMPANTAMBAHPIUTANG";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = Conn;

                cmd.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = Obj.Rows[0]["NomorKerjasamaMitra"];
                cmd.Parameters.AddWithValue("RefPembayaranMitra", FbDbType.Char).Value = Obj.Rows[0]["RefPembayaranMitra"];
                cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                cmd.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                cmd.Parameters.AddWithValue("IdShift", FbDbType.Numeric).Value = Obj.Rows[0]["IdShift"];
                cmd.Parameters.AddWithValue("Jumlah", FbDbType.Numeric).Value = Obj.Rows[0]["Jumlah"];
                cmd.Parameters.AddWithValue("Keterangan", FbDbType.Numeric).Value = Obj.Rows[0]["Keterangan"];
                cmd.ExecuteNonQuery();
                Result = "Berhasil";
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        public DataTable GetHistoriPiutang(string _list)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Tanggal");
            dt.Columns.Add("BARANGJASA");
            dt.Columns.Add("JUMLAH");
            dt.Columns.Add("HARGA");
            dt.Columns.Add("DISKON");
            dt.Columns.Add("JMLHARGA", typeof(double));
            dt.Columns.Add("Keterangan");
            dt.Columns.Add("UANGMUKA", typeof(double));

            var nobuktiItems = SplitSqlList(_list);
            var nobuktiParams = nobuktiItems.Select((item, i) => "@nobukti" + i).ToList();
            // An empty list becomes "in (null)", which matches no row, so the table comes back
            // with its columns but no rows.
            var nobuktiIn = nobuktiParams.Count == 0 ? "null" : string.Join(", ", nobuktiParams);

            var query = "select cast (p.tanggal as date) as tanggal, b.nama, sum(dp.jumlah) as jumlah, dp.hargajual, " +
                "sum(dp.diskonitem) as diskonitem, sum(dp.jumlahharga) as jumlahharga, '-' as keterangan, " +
                "p.tunai as uangmuka, p.nomor as nomor from penjualan p inner join detailpenjualan dp on (p.nomor = dp.nomorpenjualan) " +
                "inner join barang b on (b.kode = dp.kodebarang) where p.statusaktif = 1 and p.nobukti in (" + nobuktiIn + ") " +
                "group by cast (p.tanggal as date), b.nama,  dp.hargajual, keterangan, p.tunai, p.nomor";

            var tempNomor = string.Empty;
            var nomor = string.Empty;

            using (FbCommand command = new FbCommand(query, Conn))
            {
                for (int i = 0; i < nobuktiItems.Count; i++)
                    command.Parameters.AddWithValue(nobuktiParams[i], nobuktiItems[i]);
                using (FbDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A null date falls back to the current time; missing names and amounts
                        // become empty strings or 0.
                        DateTime baris1 = dr["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["Tanggal"].ToString());
                        string baris2 = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        double baris3 = dr["JUMLAH"] is DBNull ? 0 : double.Parse(dr["JUMLAH"].ToString());
                        double baris4 = dr["HARGAJUAL"] is DBNull ? 0 : double.Parse(dr["HARGAJUAL"].ToString());
                        double baris5 = dr["DISKONITEM"] is DBNull ? 0 : double.Parse(dr["DISKONITEM"].ToString());
                        double baris6 = dr["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(dr["JUMLAHHARGA"].ToString());
                        string baris7 = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        double baris8 = 0;

                        // UANGMUKA is filled only on a row whose sale number differs from the
                        // previous row's, and following rows with the same nomor get 0. This
                        // counts a sale's cash amount once per run of rows, stored negated: tunai
                        // 50000 becomes -50000.
                        tempNomor = dr["nomor"].ToString();
                        if (tempNomor != nomor)
                        {
                            baris8 = dr["UANGMUKA"].ToString() == "null" ? 0 : double.Parse(dr["UANGMUKA"].ToString()) * -1;
                            nomor = tempNomor;
                        }
                        else
                            baris8 = 0;

                        // Values go in by position, matching the eight columns added above.
                        dt.Rows.Add(baris1, baris2, baris3, baris4, baris5,
                            baris6, baris7, baris8);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds the same open-item list as GetDetailPiutang, with a due-date column added, as a
        /// DataTable numbered from 1. For piutang documents, JatuhTempo is the document date
        /// itself. Piutang and Saldo both start at the open balance, Potongan and JumlahBayar at 0,
        /// and CbBayar at false. On any error the rows read so far are returned.
        /// </summary>
        public DataTable GetPiutang(string KodePelanggan)
        {
            DataTable Result = new DataTable();
            Result.Columns.Add("No", typeof(Int32));
            Result.Columns.Add("Tanggal", typeof(DateTime));
            Result.Columns.Add("Nomor");
            Result.Columns.Add("NoBukti");
            Result.Columns.Add("JatuhTempo", typeof(DateTime));
            Result.Columns.Add("Catatan");
            Result.Columns.Add("Piutang", typeof(Double));
            Result.Columns.Add("Potongan", typeof(Double));
            Result.Columns.Add("Saldo", typeof(Double));
            Result.Columns.Add("CbBayar", typeof(Boolean));
            Result.Columns.Add("JumlahBayar", typeof(Double));
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    // Uses the same union as GetDetailPiutang plus jatuhtempo, and {0} fills both
                    // customer filters with the escaped code.
                    cmd.CommandText = string.Format("select * from (select * from ( select pl.tanggal, pl.nomor, pl.nobukti, pl.jatuhtempo, pl.keterangan as Catatan, " +
                        "sum(dp.posisi * (dp.potongan + dp.jumlah)) - (Select case when sum(drp.jumlahharga) is null then 0 else " +
                        "sum(drp.jumlahharga) end from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) " +
                        "where drp.nomorpenjualan = pl.nomor and rp.statusretur <> 2 and rp.statusaktif = 1 ) as saldoPiutang from detailpiutang dp " +
                        "inner join penjualan pl on (pl.nomor=dp.reftransaksi) where pl.kodepelanggan='{0}' " +
                        "and (trim(pl.nomorkerjasamamitra) = '' or trim(pl.nomorkerjasamamitra) is null) " +
                        "group by pl.tanggal, pl.nomor,pl.nomorkerjasamamitra, pl.nobukti, pl.jatuhtempo, pl.keterangan order by pl.tanggal ) " +
                        "union all " +
                        "select * from ( select pt.tanggal, pt.nomor, pt.nobukti, cast(pt.tanggal as date) as jatuhtempo, pt.keterangan as Catatan, sum (dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from detailpiutang dp " +
                        "inner join Piutang pt on (pt.nomor=dp.reftransaksi) where pt.kodetransaksi in ('PT0001','PT0002') and pt.kodepelanggan= '{0}' " +
                        "group by pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan order by pt.tanggal )) where saldopiutang <> 0 order by tanggal  ", EscapeSql(KodePelanggan));
                    using (var dr = cmd.ExecuteReader())
                    {
                        int no = 1;
                        while (dr.Read())
                        {
                            var SaldoPiutang = dr["saldoPiutang"] is DBNull ? 0 : Double.Parse(dr["saldoPiutang"].ToString());
                            if (SaldoPiutang != 0)
                            {
                                var No = no;
                                var Tanggal = dr["Tanggal"] is DBNull ? System.DateTime.Now : System.DateTime.Parse(dr["Tanggal"].ToString());
                                string Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                                string NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                                var JatuhTempo = dr["JatuhTempo"] is DBNull ? System.DateTime.Now : System.DateTime.Parse(dr["JatuhTempo"].ToString());
                                string Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                                var Piutang = dr["saldoPiutang"] is DBNull ? 0 : Double.Parse(dr["saldoPiutang"].ToString());
                                var Potongan = 0;
                                var Saldo = dr["saldoPiutang"] is DBNull ? 0 : Double.Parse(dr["saldoPiutang"].ToString());
                                var CbBayar = false;
                                var JumlahBayar = 0;
                                Result.Rows.Add(No, Tanggal, Nomor, NoBukti, JatuhTempo,
                                    Catatan, Piutang, Potongan, Saldo, CbBayar, JumlahBayar);
                                no += 1;
                            }
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                return Result;
            }
        }

        /// <summary>
        /// Builds a receivables ledger between Awal and Akhir with a running balance. A "Saldo
        /// Awal" row, dated the day before Awal, holds the total of jumlah * posisi minus potongan
        /// for documents before Awal. Each movement row then adds JumlahPiutang and subtracts
        /// JumlahBayar plus Potongan. Example: opening 100000, then a 50000 charge gives 150000,
        /// then a 30000 payment with 2000 potongan gives 118000.
        /// </summary>
        public DataTable GetHistoriPiutang(DateTime Awal, DateTime Akhir, string NamaPelanggan, string TextCari, bool ModeDetail)
        {
            var filterpelanggan = string.Empty;
            // The uppercased name list becomes an "and p.kodepelanggan in (...)" clause, or
            // nothing for "" or "SEMUA". NamaPelanggan must not be null.
            filterpelanggan = GetKodeBayarPiutang(NamaPelanggan.ToUpper());
            double saldoSM = 0;
            double saldoAkhir = 0;
            DataTable Result = new DataTable();
            Result.Columns.Add("Tanggal");
            Result.Columns.Add("Nomor");
            Result.Columns.Add("NoBukti");
            Result.Columns.Add("Nama");
            Result.Columns.Add("JumlahPiutang", typeof(Double));
            Result.Columns.Add("JumlahBayar", typeof(Double));
            Result.Columns.Add("Potongan");
            Result.Columns.Add("Saldo", typeof(Double));
            Result.Columns.Add("JenisKas");
            Result.Columns.Add("Keterangan");
            Result.Columns.Add("User");
            Result.Columns.Add("Ref");
            Result.Columns.Add("Kode");
            // Awal is cut to midnight, so documents dated on Awal itself belong to the period
            // rather than the opening balance. TextCari matches NoBukti or keterangan anywhere,
            // case-insensitively, and narrows the opening balance the same way as the movements.
            var SaldoAwalSQL = string.Format(" SELECT SUM(DP.JUMLAH * DP.POSISI - COALESCE(DP.POTONGAN, 0)) AS SALDOAWAL FROM DETAILPIUTANG DP INNER JOIN PIUTANG P ON(P.NOMOR = DP.NOMORPIUTANG) WHERE P.TANGGAL < '{0}' and (upper(p.NoBukti) like '%{1}%' or upper(p.keterangan) like '%{1}%') {2} ", Awal.ToString("yyyy/MM/dd 00:00:00"), EscapeSql(TextCari)?.ToUpper(), filterpelanggan);
            using (FbCommand cmd = new FbCommand(SaldoAwalSQL, Conn))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // SUM without GROUP BY always yields one row, so exactly one opening row
                        // is added. If there are no earlier documents, the sum is null and the
                        // opening balance is "0".
                        var saldoawal = dr["saldoawal"] is DBNull ? "0" : dr["saldoawal"].ToString();
                        // The numeric columns get 0 so the opening row adds nothing to the period
                        // amounts. saldoSM starts from the opening value, so the running balance
                        // begins there.
                        Result.Rows.Add(Awal.AddDays(-1), "-", "-", "Saldo Awal", 0, 0, 0, saldoawal, "-", "Saldo Awal", "-", "-", "-");
                        saldoSM += Double.Parse(saldoawal);
                    }
                }
            }
            var SQL = string.Empty;
            if (ModeDetail)
            {
                // Detail mode returns one row per detail line, with posisi 1 amounts as
                // JUMLAHPIUTANG, posisi -1 amounts as JUMLAHBAYAR, and REFTRANSAKSI for the Ref
                // column. The 23:59:59 end bound keeps all of Akhir.
                SQL = string.Format("SELECT P.TANGGAL, P.KODEPELANGGAN, P.NOMOR, P.NOBUKTI, PL.NAMA, CASE WHEN DP.POSISI=1 THEN DP.JUMLAH ELSE 0 END AS JUMLAHPIUTANG, CASE WHEN DP.POSISI=-1 THEN DP.JUMLAH ELSE 0 END AS JUMLAHBAYAR, K.NAMA AS JENISKAS, P.KETERANGAN, P.KODEUSER, DP.POTONGAN, DP.REFTRANSAKSI FROM DETAILPIUTANG DP INNER JOIN PIUTANG P ON(P.NOMOR=DP.NOMORPIUTANG) INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) LEFT OUTER JOIN KAS K ON(K.KODE = P.KODEKAS) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(p.NoBukti) like '%{2}%' or upper(p.keterangan) like '%{2}%') {3} order by p.tanggal ", Awal.ToString("yyyy/MM/dd 00:00:00"), Akhir.ToString("yyyy/MM/dd 23:59:59"), EscapeSql(TextCari)?.ToUpper(), filterpelanggan);
            }
            else
            {
                // Summary mode sums the same split per document. POTONGAN is part of the GROUP BY,
                // so lines of one document with different potongan stay on separate rows.
                // REFTRANSAKSI is not selected here, which is why Ref is read only in detail mode.
                SQL = string.Format(@"SELECT TANGGAL, NOMOR, NOBUKTI, KODEPELANGGAN, NAMA, SUM(JUMLAHPIUTANG) AS JUMLAHPIUTANG, SUM(JUMLAHBAYAR) AS JUMLAHBAYAR, JENISKAS, KETERANGAN, KODEUSER, POTONGAN FROM (SELECT P.TANGGAL, P.NOMOR, P.NOBUKTI, P.KODEPELANGGAN, PL.NAMA, CASE WHEN DP.POSISI = 1 THEN DP.JUMLAH ELSE 0 END AS JUMLAHPIUTANG, CASE WHEN DP.POSISI = -1 THEN DP.JUMLAH ELSE 0 END AS JUMLAHBAYAR, K.NAMA AS JENISKAS, P.KETERANGAN, P.KODEUSER, DP.POTONGAN FROM DETAILPIUTANG DP INNER JOIN PIUTANG P ON(P.NOMOR = DP.NOMORPIUTANG) INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) LEFT OUTER JOIN KAS K ON(K.KODE = P.KODEKAS) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(p.NoBukti) like '%{2}%' or upper(p.keterangan) like '%{2}%') {3}) GROUP BY TANGGAL, NOMOR, NOBUKTI, KODEPELANGGAN, NAMA, JENISKAS, KETERANGAN, KODEUSER, POTONGAN ORDER BY TANGGAL, NOMOR", Awal.ToString("yyyy/MM/dd 00:00:00"), Akhir.ToString("yyyy/MM/dd 23:59:59"), EscapeSql(TextCari)?.ToUpper(), filterpelanggan);
            }
            using (FbCommand cmd = new FbCommand(SQL, Conn))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var Tanggal = dr["Tanggal"] is DBNull ? System.DateTime.Now : System.DateTime.Parse(dr["Tanggal"].ToString());
                        string Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        string NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        string Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        var JumlahPiutang = dr["JumlahPiutang"] is DBNull ? 0 : double.Parse(dr["JumlahPiutang"].ToString());
                        var JumlahBayar = dr["JumlahBayar"] is DBNull ? 0 : double.Parse(dr["JumlahBayar"].ToString());
                        var Potongan = dr["Potongan"] is DBNull ? 0 : double.Parse(dr["Potongan"].ToString());
                        // saldoAkhir holds only this row's outflow, not a running total. saldoSM
                        // carries the running balance from row to row.
                        saldoAkhir = JumlahBayar + Potongan;
                        saldoSM += JumlahPiutang;
                        saldoSM -= saldoAkhir;
                        var jeniskas = dr["JenisKas"] is DBNull ? "-" : dr["JenisKas"].ToString();
                        var Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        var User = dr["KodeUser"] is DBNull ? string.Empty : dr["KodeUser"].ToString();
                        var Ref = ModeDetail ? (dr["Reftransaksi"] is DBNull ? string.Empty : dr["Reftransaksi"].ToString()) : string.Empty;
                        var Kode = dr["kodepelanggan"] is DBNull ? string.Empty : dr["kodepelanggan"].ToString();
                        Result.Rows.Add(Tanggal, Nomor, NoBukti, Nama, JumlahPiutang,
                            JumlahBayar, Potongan, saldoSM, jeniskas, Keterangan, User, Ref, Kode);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Turns a comma-separated list of customer names into an SQL IN clause of customer codes.
        /// "" and "SEMUA" mean no filter, and the match is exact, so callers uppercase first. Each
        /// trimmed name goes through PelangganRepository.GetKodePelanggan, and the result is
        /// uppercased and quote-doubled. Example: "A, B" with codes k1 and k2 gives " and
        /// p.kodepelanggan in ('K1', 'K2')". The clause relies on alias p in the query it is
        /// appended to.
        /// </summary>
        public static string GetKodeBayarPiutang(string jenis)
        {
            if (jenis == "")
                return string.Empty;
            else if (jenis == "SEMUA")
                return string.Empty;
            else
            {
                var items = jenis.Split(',').Select(item => item.Trim()).ToArray();
                var itemKode = new List<string>();
                foreach (var pel in items)
                {
                    var kodePel = PelangganRepository.GetKodePelanggan(pel);
                    itemKode.Add(kodePel);
                }
                items = itemKode.ToArray();
                string jadi = "(" + String.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                return " and p.kodepelanggan in " + jadi;
            }
        }

        /// <summary>
        /// Looks up the kodetransaksi of one piutang document. A missing document still reports
        /// "Berhasil", and an empty Keterangan is how not-found shows up.
        /// </summary>
        public Pesan GetCekHapusHistoriPiutang(string Nomor)
        {
            Pesan obj = new Pesan();
            try
            {
                string Result = "";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select kodetransaksi from piutang where nomor='" + EscapeSql(Nomor) + "' ";
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["KodeTransaksi"] is DBNull ? string.Empty : dr["KodeTransaksi"].ToString();
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Checks whether any posisi -1 detail row references the document. The throw inside the
        /// try is caught below, so a matching row turns into Status "error" with that message. No
        /// match gives "Berhasil" with an empty Keterangan.
        /// </summary>
        public Pesan GetCekDetailPiutang(string Nomor)
        {
            Pesan obj = new Pesan();
            try
            {
                string Result = "";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select * from detailPiutang where reftransaksi='" + EscapeSql(Nomor) + "' and posisi=-1";
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan pembayaran piutang!");
                        }
                    }
                }
                obj.Status = "Berhasil";
                obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                obj.Status = "error";
                obj.Keterangan = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Deletes through HAPUSPIUTANG using Nomor from the first row of Obj, and returns
        /// "Berhasil" or the exception message. It does not call GetCekDetailPiutang itself.
        /// </summary>
        public string HapusPiutang(DataTable Obj)
        {
            string Result;
            try
            {
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "HAPUSPIUTANG";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = Conn;
                cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                cmd.ExecuteNonQuery();
                Result = "Berhasil";
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        /// <summary>
        /// Lists active sales (statusaktif 1, statuspenjualan 1) due within JumlahHari days that
        /// still have a balance. datediff counts from today to the due date, so overdue sales give
        /// negative values. With JumlahHari 7, a sale due in 3 days (3) and one 10 days overdue
        /// (-10) qualify, while one due in 10 days does not. Balance is (posisi 1 jumlah - posisi
        /// -1 potongan) - posisi -1 jumlah, for example 100000 - 5000 - 40000 = 55000.
        /// </summary>
        public DataTable GetListPiutangjatuhTempo(int JumlahHari)
        {
            var Result = new DataTable();
            try
            {
                var SQL = "SELECT NOBUKTI, NAMA, JATUHTEMPO, SALDOPIUTANG, POTONGAN, JUMLAHBAYAR, (SALDOPIUTANG - POTONGAN) - JUMLAHBAYAR AS SALDO FROM ( " +
                    "SELECT P.NOBUKTI, PL.NAMA, P.JATUHTEMPO, (SELECT CASE WHEN SUM(DP.JUMLAH) IS NULL THEN 0 ELSE SUM(DP.JUMLAH) END " +
                    "FROM DETAILPIUTANG DP WHERE DP.POSISI=1 AND DP.REFTRANSAKSI=P.NOMOR) AS SaldoPiutang, " +
                    "(SELECT CASE WHEN SUM(DP.POTONGAN) IS NULL THEN 0 ELSE SUM(DP.POTONGAN) END FROM DETAILPIUTANG DP WHERE DP.POSISI=-1 AND DP.REFTRANSAKSI=P.NOMOR) AS POTONGAN, " +
                    "(SELECT CASE WHEN SUM(DP.JUMLAH) IS NULL THEN 0 ELSE SUM(DP.JUMLAH) END FROM DETAILPIUTANG DP WHERE DP.POSISI=-1 AND DP.REFTRANSAKSI=P.NOMOR) AS JUMLAHBAYAR " +
                    "FROM PENJUALAN P INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) WHERE " +
                    "datediff (day from current_date to cast(P.JATUHTEMPO as date)) <= '" + JumlahHari + "' AND P.STATUSPENJUALAN=1 AND P.STATUSAKTIF=1 " +
                    ") WHERE (SALDOPIUTANG - POTONGAN) - JUMLAHBAYAR <> 0";

                using (var ad = new FbDataAdapter(SQL, Conn))
                {
                    ad.SelectCommand.CommandType = CommandType.Text;
                    ad.Fill(Result);
                    ad.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Errors return the empty or partly filled table instead of throwing.
                return Result;
            }
        }

        /// <summary>
        /// Loads a payment document in three parts. NomorBukti is compared with p.nomor, not
        /// p.nobukti. Errors are rethrown with only the message.
        /// </summary>
        public Dictionary<string, DataTable> GetDetailBayarPiutang(string NomorBukti)
        {
            var Result = new Dictionary<string, DataTable>();
            var master = new DataTable();
            var detail = new DataTable();
            var listcetak = new DataTable();
            try
            {
                string sqlmaster = @"select p.nobukti as nomorbukti, p.tanggal, p.keterangan, 
                    p.kodeuser, pel.nama as namapelanggan, pel.alamat, pel.telp
                    from piutang p
                    inner join pelanggan pel on p.kodepelanggan=pel.kode
                    where p.nomor=@NomorBukti;";
                // Every detail row carries the constant 1 as nomor; the real line identity is
                // reftransaksi.
                string sqldetail = @"select 1 as nomor, dp.reftransaksi as nomortransaksi,
                    dp.potongan, dp.jumlah, dp.catatan
                    from piutang p
                    inner join detailpiutang dp on p.nomor=dp.nomorpiutang
                    where p.nomor=@NomorBukti";
                string sqlcetak = @"select p.refjurnal, p.kodepelanggan, k.nama
                    from piutang p
                    inner join kas k on k.kode=p.kodekas where p.nomor=@NomorBukti";
                using (FbCommand cmd = new FbCommand(sqlmaster, DBConnection.GetInstance().GetConnection()))
                {
                    cmd.CommandType = CommandType.Text;
                    // One command and its single @NomorBukti parameter serve all three queries.
                    cmd.Parameters.Add("@NomorBukti", NomorBukti);

                    FbDataAdapter loQ = new FbDataAdapter(cmd);
                    loQ.Fill(master);
                    loQ.Dispose();
                    // Only CommandText changes between fills, so the parameter collection and its
                    // value carry over to the next query.
                    cmd.CommandText = sqldetail;
                    loQ = new FbDataAdapter(cmd);
                    loQ.Fill(detail);
                    loQ.Dispose();
                    cmd.CommandText = sqlcetak;
                    loQ = new FbDataAdapter(cmd);
                    loQ.Fill(listcetak);
                    loQ.Dispose();
                }
                // These keys are how callers pick out each table; renaming one breaks its lookup.
                Result.Add("master", master);
                Result.Add("detail", detail);
                Result.Add("cetak", listcetak);

                return Result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
