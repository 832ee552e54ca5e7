/*
 * Reads and writes supplier account records in a Firebird database. Balances and open items are
 * built from the detailhutang table joined to hutang, pembelian, supplier and the return tables,
 * and saves and deletes go through stored procedures. Entity-returning reads use Dapper on the
 * injected context's connection, while the DataTable and Pesan methods build FbCommand or
 * FbDataAdapter objects on the static Conn property. Text values spliced into SQL pass through
 * EscapeSql or an equivalent quote-doubling Replace, and a few queries use named parameters
 * instead. Failure handling differs per method: some rethrow the message, some return a message
 * string or a Pesan with Status "error", and some return whatever they collected so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Helper;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IHutangRepository. Instance methods use _context and queryHelper, while the
    /// public static helpers touch only Conn and can be called from other classes without an
    /// instance.
    /// </summary>
    public class HutangRepository : IHutangRepository
    {
        /// <summary>
        /// Supplies the connection for the Dapper-based methods (GetAllHutang, GetByNameHutang,
        /// GetDetailHutang, BayarHutang and GetDepositSupplier); it is set once by the constructor.
        /// </summary>
        private IDbContextFbird _context;
        /// <summary>
        /// Builds the SQL text for GetAllHutang and GetByNameHutang; each repository instance
        /// creates its own helper.
        /// </summary>
        QueryHelper queryHelper = new QueryHelper();
        public HutangRepository(IDbContextFbird context)
        {
            _context = context;
        }
        /// <summary>
        /// Each read calls DBConnection.GetInstance().GetConnection() again. The FbCommand and
        /// FbDataAdapter paths use this property rather than _context.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal; for example
        /// A'B becomes A''B. A null input stays null, and string.Format or concatenation then
        /// inserts nothing, which leaves an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Parses a comma-separated list whose items may be wrapped in single quotes, with ''
        /// inside quotes standing for one quote. Unquoted items are trimmed, and quoted items keep
        /// their inner spaces. Trace for "'A1', 'B''2',C ": the first quote opens A1 and the comma
        /// stores "A1". The following space is collected, then discarded when the next quote opens.
        /// The pair '' yields one quote, giving "B'2". Finally "C " is stored trimmed as "C". Null
        /// or empty input returns an empty list, and "A,,B" gives "A", "", "B".
        /// </summary>
        private static List<string> SplitInList(string list)
        {
            var items = new List<string>();
            if (string.IsNullOrEmpty(list)) return items;
            var sb = new StringBuilder();
            bool inQuote = false;
            bool quoted = false;
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (inQuote)
                {
                    if (c == '\'')
                    {
                        // Inside quotes, a doubled quote becomes one literal quote and the second
                        // one is skipped by advancing i. A lone quote ends the quoted run.
                        if (i + 1 < list.Length && list[i + 1] == '\'') { sb.Append('\''); i++; }
                        else inQuote = false;
                    }
                    else sb.Append(c);
                }
                else if (c == '\'')
                {
                    // Only the first opening quote of an item clears the buffer, which discards
                    // spaces collected before it. A second quoted run in the same item appends to
                    // the first, and unquoted text after a closing quote is dropped.
                    if (!quoted) sb.Length = 0;
                    inQuote = true;
                    quoted = true;
                }
                else if (c == ',')
                {
                    // Quoted text is stored exactly as written, while unquoted text loses its
                    // surrounding whitespace.
                    items.Add(quoted ? sb.ToString() : sb.ToString().Trim());
                    sb.Length = 0;
                    quoted = false;
                }
                else if (!quoted) sb.Append(c);
            }
            // The last item has no trailing comma, so it is stored here. For the same reason, a
            // trailing comma yields a final empty item.
            items.Add(quoted ? sb.ToString() : sb.ToString().Trim());
            return items;
        }
        /// <summary>
        /// Runs the query from QueryHelper.QueryHutang through Dapper, which maps columns to Hutang
        /// properties by name. Any failure is rethrown as a new Exception that carries only the
        /// message.
        /// </summary>
        public IList<Hutang> GetAllHutang()
        {
            List<Hutang> _Hutang = new List<Hutang>();
            try
            {
                string _query = queryHelper.QueryHutang();
                _Hutang = _context.Conn.Query<Hutang>(_query).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return _Hutang;
        }

        /// <summary>
        /// Works like GetAllHutang with the query from QueryHutangByName, but a failure is
        /// swallowed. The empty list created up front is then returned, so callers see no
        /// difference between an error and no matches.
        /// </summary>
        public IList<Hutang> GetByNameHutang(string name)
        {
            List<Hutang> _Hutang = new List<Hutang>();
            try
            {
                string _query = queryHelper.QueryHutangByName(name);
                _Hutang = _context.Conn.Query<Hutang>(_query).ToList();
            }
            catch (Exception ex)
            {

            }
            return _Hutang;
        }
        /// <summary>
        /// Lists open items for one supplier code. It returns one row per pembelian whose summed
        /// detailhutang amount, minus active returns, is non-zero. It adds one row per hutang
        /// record with kodetransaksi HT0001 or HT0002, and orders everything by tanggal. Dapper
        /// maps the columns by name onto DetailHutang.
        /// </summary>
        public IList<DetailHutang> GetDetailHutang(string supplier)
        {
            List<DetailHutang> DetailHutang = new List<DetailHutang>();
            try
            {
                // The first branch subtracts the summed jumlahharga of detailreturpembelian rows
                // whose returpembelian has statusretur other than 2 and statusaktif 1. CASE turns
                // a missing sum into 0. Pembelian rows with a non-blank nomorkerjasamamitra are
                // left out, and the outer filter drops items whose saldohutang is zero.
                string _query = " select * from ( select * from (select pb.tanggal, pb.nomor, pb.nobukti, pb.keterangan as Catatan,\r\n" +
                                              "\t\t\t\t\t\t\t sum(dh.posisi * (dh.potongan + dh.jumlah) ) - (Select case when sum(drp.jumlahharga) \r\n" +
                                              "\t\t\t\t\t\t\t is null then 0 else sum(drp.jumlahharga) end from detailreturpembelian drp \r\n" +
                                              "\t\t\t\t\t\t\t inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian) \r\n" +
                                              "\t\t\t\t\t\t\t where drp.nomorpembelian=pb.nomor and rp.statusretur <> 2 and rp.statusaktif = 1 ) as saldoHutang from detailhutang dh \r\n" +
                                              "\t\t\t\t\t\t\t inner join pembelian pb on (pb.nomor=dh.reftransaksi) \r\n" +
                                              "\t\t\t\t\t\t\t where pb.kodesupplier='{0}'\r\n" +
                                              "\t\t\t\t\t\t\t and (trim(pb.nomorkerjasamamitra) = '' or trim(pb.nomorkerjasamamitra) is null) \r\n" +
                                              "\t\t\t\t\t\t\t group by pb.tanggal, pb.nomor, pb.nobukti,pb.nomorkerjasamamitra,pb.keterangan order by pb.tanggal) \r\n" +
                                              "\t\t\t\t\t\t\t union all \r\n" +
                                              "\t\t\t\t\t\t\t select * from (select ht.tanggal, ht.nomor, ht.nobukti, ht.keterangan as Catatan, \r\n" +
                                              "\t\t\t\t\t\t\t sum (dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang from detailhutang dh \r\n" +
                                              "\t\t\t\t\t\t\t inner join hutang ht on (ht.nomor=dh.reftransaksi) \r\n" +
                                              "\t\t\t\t\t\t\t where ht.kodetransaksi in ('HT0001','HT0002') and ht.kodesupplier= '{0}' \r\n" +
                                              "\t\t\t\t\t\t\t group by ht.tanggal, ht.nomor, ht.nobukti, ht.keterangan order by ht.tanggal)) \r\n" +
                                              "\t\t\t\t\t\t\t where saldohutang <> 0 order by tanggal";

                // Both {0} placeholders receive the same escaped supplier code, one for the
                // pembelian branch and one for the hutang branch.
                _query = string.Format(_query, EscapeSql(supplier));
                DetailHutang = _context.Conn.Query<DetailHutang>(_query).ToList();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return DetailHutang;
        }
        /// <summary>
        /// Calls stored procedure SIMPANBAYARHUTANG by building an EXECUTE PROCEDURE statement from
        /// quoted literals. It returns 1 once the statement runs; any failure is rethrown with only
        /// its message, so the method either returns 1 or throws.
        /// </summary>
        public int BayarHutang(BayarHutang obj)
        {
            int _status = 0;
            try
            {
                string KodeCabang = obj.KodeCabang;
                string KodeTransaksi = obj.KodeTransaksi;
                string KodeUser = obj.KodeUser;
                string KodeSupplier = obj.KodeSupplier;
                string KodeKas = obj.KodeKas;
                // The nobukti argument is always the literal OTOMATIS rather than a value taken
                // from obj.
                string NoBukti = "OTOMATIS";
                string Tanggal = obj.Tanggal;
                string TotalBayar = obj.TotalBayar;
                string SaldoDeposit = obj.SaldoDeposit;
                string TotalPotongan = obj.TotalPotongan;
                string ReturTanpaNota = obj.ReturTanpaNota;
                string Keterangan = obj.Keterangan;
                // Passed in the status position of the procedure call and fixed at 0.
                int StatusTransaksiKas = 0;
                string ItemHutang = obj.ItemHutang;

                // The eighteen positions match, in order, the eighteen named parameters that
                // SimpanHutang adds for the same procedure. The first two empty strings take the
                // places of NomorKerjasamaMitra and RefPembayaranMitra. The empty value after {5}
                // is nogiro, and the literal 0 after tanggal is idshift.
                string query = "EXECUTE procedure SIMPANBAYARHUTANG('', '', '{0}', '{1}', '{2}', \r\n" +
                           "\t\t\t\t\t\t\t'{3}', '{4}', '{5}', '', '{6}', 0, '{7}', '{8}', '{9}', '{10}',\r\n" +
                           "\t\t\t\t\t\t\t'{11}', '{12}', '{13}')";

                // Every string taken from obj is quote-doubled. NoBukti and StatusTransaksiKas are
                // fixed values and are inserted as they are.
                query = string.Format(query, EscapeSql(KodeCabang), EscapeSql(KodeTransaksi), EscapeSql(KodeUser), EscapeSql(KodeSupplier), EscapeSql(KodeKas), NoBukti, EscapeSql(Tanggal), EscapeSql(TotalBayar), EscapeSql(SaldoDeposit), EscapeSql(TotalPotongan), EscapeSql(ReturTanpaNota), EscapeSql(Keterangan), StatusTransaksiKas, EscapeSql(ItemHutang));

                var Hasil = _context.Conn.Query<BayarHutang>(query).ToList();

                _status = 1;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return _status;
        }
        /// <summary>
        /// Returns the supplier's depositsupplier total, sum(jumlah * posisi). COALESCE turns no
        /// rows into 0, and the cast to numeric(15,0) drops the decimals. Because this is an
        /// aggregate without GROUP BY, a successful query always yields a list with exactly one
        /// element.
        /// </summary>
        public IList<Deposit> GetDepositSupplier(string supplier)
        {
            List<Deposit> DetailHutang = new List<Deposit>();
            try
            {
                string _query = "select cast(coalesce(sum(jumlah * posisi), 0) as numeric(15,0)) as jumlah from depositsupplier where kodesupplier = '{0}'";

                _query = string.Format(_query, EscapeSql(supplier));
                DetailHutang = _context.Conn.Query<Deposit>(_query).ToList();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return DetailHutang;
        }
        /// <summary>
        /// Static balance lookup that sums posisi * (potongan + jumlah) over the detailhutang rows
        /// joined through hutang.nomorhutang to the supplier. It returns 0 when no row matches or
        /// the sum is null. Unlike most methods here it has no try/catch, so database errors reach
        /// the caller.
        /// </summary>
        public static double GetSaldoHutang(string KodeSupplier)
        {
            double SaldoHutang = 0;
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = Conn;
                Command.CommandText = "select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang"
                + " from detailhutang dh inner join hutang h on(h.nomor = dh.nomorhutang) inner join supplier sp on(sp.kode = h.kodesupplier) where sp.kode = '"
                                  + EscapeSql(KodeSupplier) + "' group by sp.kode, sp.nama, sp.alamat ";

                using (var Reader = Command.ExecuteReader())
                {
                    // The query groups by kode, nama and alamat, so normally one row comes back.
                    // If several do, the value from the last row read is kept.
                    while (Reader.Read())
                    {
                        // The value is parsed from its string form with double.Parse, which uses
                        // the current culture.
                        SaldoHutang = Reader["saldoHutang"] is DBNull ? 0 : double.Parse(Reader["saldoHutang"].ToString());
                    }
                }
            }
            return SaldoHutang;
        }
        /// <summary>
        /// Runs the same balance query as GetSaldoHutang but reports the result in a Pesan. Success
        /// gives Status "Berhasil" with the number as text in Keterangan; failure gives Status
        /// "error" with the exception message.
        /// </summary>
        public Pesan GetSaldoHutangSupplier(string KodeSupplier)
        {
            Pesan P = new Pesan();
            try
            {
                double hasil = 0;
                using (var Command = new FbCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.Connection = Conn;
                    Command.CommandText = "select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang"
                    + " from detailhutang dh inner join hutang h on(h.nomor = dh.nomorhutang) inner join supplier sp on(sp.kode = h.kodesupplier) where sp.kode = '"
                                      + EscapeSql(KodeSupplier) + "' group by sp.kode, sp.nama, sp.alamat ";

                    using (var Reader = Command.ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            hasil = Reader["saldoHutang"] is DBNull ? 0 : double.Parse(Reader["saldoHutang"].ToString());
                        }
                    }
                }
                P.Status = "Berhasil";
                // hasil.ToString() formats with the current culture, so anyone parsing Keterangan
                // must use the same culture. The value is 0 when the supplier has no rows.
                P.Keterangan = hasil.ToString();

            }
            catch (Exception ex)
            {
                P.Status = "error";
                P.Keterangan = ex.Message;
            }
            return P;
        }
        /// <summary>
        /// Lists suppliers whose kode or nama contains CariNamaOrKode (upper-cased), optionally
        /// filtered by alamat and kota_. Each row carries an opening amount: the summed
        /// detailhutang of that supplier's hutang records with kodetransaksi HT0001. Rows are
        /// numbered from 1 in read order and sorted through GetOrderby. Any failure returns the
        /// rows gathered so far.
        /// </summary>
        public IList<DTSPSaldoAwal> GetSaldoAwalSupplier(string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string sort)
        {
            List<DTSPSaldoAwal> L = new List<DTSPSaldoAwal>();

            string TRAlamat = string.Empty;
            string TRKota = string.Empty;
            // A filter clause is added only when its argument is not the empty string. The two
            // checks further down must stay in step with these, so that every @name in the SQL has
            // a value.
            if (Alamat != string.Empty) TRAlamat = " And upper(supplier.alamat) like @Alamat ";
            if (Kota != string.Empty) TRKota = " And upper(supplier.kota_) like @Kota ";
            try
            {
                using (var Command = new FbCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.Connection = DBConnection.GetInstance().GetConnection();
                    // CariNamaOrKode is spliced in with its quotes doubled and wrapped in %
                    // wildcards. A null value throws at ToUpper, and the catch then returns an
                    // empty list.
                    Command.CommandText = "select supplier.kode, supplier.nama, supplier.alamat, supplier.kode, (select sum(dp.posisi * (dp.potongan + dp.jumlah)) as saldoawal from detailhutang dp inner join hutang p on (p.nomor=dp.nomorhutang) where p.kodesupplier=supplier.kode and p.kodetransaksi='HT0001') as saldoawal" +
                                    " from supplier where " +
                                    " (upper(supplier.kode) like '%" + CariNamaOrKode.ToUpper().Replace("'", "''") + "%' or upper(supplier.nama) like '%" + CariNamaOrKode.ToUpper().Replace("'", "''") + "%') " +
                                    TRAlamat + TRKota + GetOrderby("supplier", NameSorting, sort);
                    // The wildcards are added to the parameter value, not the SQL, so "jl" matches
                    // any alamat that contains JL.
                    if (TRAlamat != string.Empty) Command.Parameters.AddWithValue("@Alamat", "%" + Alamat.ToUpper() + "%");
                    if (TRKota != string.Empty) Command.Parameters.AddWithValue("@Kota", "%" + Kota.ToUpper() + "%");
                    using (var Reader = Command.ExecuteReader())
                    {
                        int nomor = 1;
                        while (Reader.Read())
                        {
                            var _d = new DTSPSaldoAwal();
                            _d.No = nomor;
                            _d.IDSupplier = Reader["kode"] is DBNull ? string.Empty : Reader["kode"].ToString();
                            _d.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                            _d.Alamat = Reader["Alamat"] is DBNull ? string.Empty : Reader["Alamat"].ToString();
                            // Math.Round without a mode rounds halves to even, so 2.5 becomes 2
                            // and 3.5 becomes 4. A null sum, meaning no HT0001 records, becomes 0.
                            _d.SaldoAwal = Reader["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(Reader["saldoawal"].ToString()));
                            _d.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                            _d.StatusTransaksi = false;
                            // SaldoAwalLama starts equal to SaldoAwal, and StatusTransaksi starts
                            // false for every row.
                            _d.SaldoAwalLama = _d.SaldoAwal;
                            L.Add(_d);
                            nomor++;
                        }
                    }
                }
                return L;
            }
            catch (Exception ex)
            {
                return L;
            }
        }
        /// <summary>
        /// Builds an ORDER BY clause for the given table alias. "KODE" sorts by kode, while "NAMA",
        /// null or any other value sorts by nama, and only the exact string "Descending" gives
        /// desc. For example, ("supplier", "KODE", "Descending") returns " order by supplier.kode
        /// desc", and ("supplier", null, "Asc") returns " order by supplier.nama asc".
        /// </summary>
        public static string GetOrderby(string Alias, string Urut, string pencarianSort)
        {
            string Result;
            string Sorting = pencarianSort == "Descending" ? "desc" : "asc";

            switch (Urut)
            {
                case "NAMA":
                    Result = " order by " + Alias + ".nama " + Sorting;
                    break;
                case "KODE":
                    Result = " order by " + Alias + ".kode " + Sorting;
                    break;

                default:
                    Result = " order by " + Alias + ".nama " + Sorting;
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Calls stored procedure SIMPANSALDOAWALHUTANG with kodeuser, kode, kodecabang and the
        /// amount under the name saldopiutang; null text fields are sent as empty strings. It
        /// returns "Berhasil" on success and the exception message otherwise, so callers must
        /// compare the returned text.
        /// </summary>
        public string SimpanSaldoAwalHutang(DTSaldoAwalSupplier obj)
        {
            string Result;
            try
            {
                using (var Comm = Conn.CreateCommand())
                {

                    Comm.CommandText = "SIMPANSALDOAWALHUTANG";
                    Comm.CommandType = CommandType.StoredProcedure;
                    Comm.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = obj.KodeUser ?? "";
                    Comm.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode ?? "";
                    Comm.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.KodeCabang ?? "";
                    Comm.Parameters.AddWithValue("saldopiutang", FbDbType.VarChar).Value = obj.SaldoAwal;
                    Comm.ExecuteNonQuery();
                }

                Result = "Berhasil";
            }
            catch (Exception e)
            {
                Result = e.Message;
            }
            return Result;
        }
        /// <summary>
        /// Totals posisi * (potongan + jumlah) over every detailhutang row of every hutang record
        /// of the supplier, with CASE turning an empty sum into 0. The result is reported in a
        /// Pesan, as in GetSaldoHutangSupplier. Without GROUP BY the aggregate returns one row, so
        /// Read() succeeds whenever the query runs.
        /// </summary>
        public Pesan GetSaldoHutangPerNota(string KodeSupplier)
        {
            Pesan P = new Pesan();
            try
            {
                double hasil = 0;
                using (var Command = new FbCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.Connection = Conn;
                    Command.CommandText = "select case when sum(dp.posisi * (dp.potongan + dp.jumlah)) is null then 0 else sum(dp.posisi * (dp.potongan + dp.jumlah)) end as SaldoHutang from detailhutang dp inner join hutang on (hutang.nomor=dp.nomorhutang) where hutang.kodesupplier = '" + EscapeSql(KodeSupplier) + "' ";
                    using (var Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            hasil = Reader["SaldoHutang"] is DBNull ? 0 : double.Parse(Reader["SaldoHutang"].ToString());
                        }
                    }
                }
                P.Status = "Berhasil";
                P.Keterangan = hasil.ToString();

            }
            catch (Exception ex)
            {
                P.Status = "error";
                P.Keterangan = ex.Message;
            }
            return P;
        }
        /// <summary>
        /// Returns a DataTable of kode, nama, alamat and summed balance from two branches joined
        /// with UNION ALL. The first matches hutang records to supplier; the second matches them to
        /// pelanggan and also requires a linked pembelian through reftransaksi. Both branches
        /// filter on kode or nama containing the search text plus the optional address clause, and
        /// the combined set is ordered by SortFilter. On failure the empty table is returned.
        /// </summary>
        public DataTable GetListHutang(string CariNamaOrKode, string Alamat, string NameSorting, string sort)
        {
            DataTable Result = new DataTable();
            string TRAlamat = string.Empty;
            // The address text is upper-cased, quote-doubled and inlined, and the same clause is
            // inserted as {1} in both branches.
            if (Alamat != string.Empty) TRAlamat = " And upper(Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";
            try
            {
                // Placeholder {0} appears four times and receives the same upper-cased,
                // quote-doubled search text. A null CariNamaOrKode throws at ToUpper, and the
                // catch handles it.
                var SQL = string.Format("select* from (select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang" +
                                                        " from detailhutang dh inner join hutang h on (h.nomor = dh.nomorhutang) inner join supplier sp on (sp.kode = h.kodesupplier)" +
                                                        " where (upper(kode) like '%{0}%' or  upper(nama) like '%{0}%' ) {1} group by sp.kode, sp.nama, sp.alamat " +
                                                     "UNION ALL select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang" +
                                                        " from detailhutang dh inner join hutang h on (h.nomor = dh.nomorhutang) inner join pelanggan sp on (sp.kode = h.kodesupplier) inner join pembelian p on (p.nomor = dh.reftransaksi)" +
                                                        " where (upper(kode) like '%{0}%' or upper(nama) like '%{0}%' ) {1} group by sp.kode, sp.nama, sp.alamat " +
                                                  ") order by {2} ", CariNamaOrKode.ToUpper().Replace("'", "''"), TRAlamat, SortFilter(NameSorting, sort));
                using (var cm = new FbDataAdapter(SQL, Conn))
                {
                    cm.SelectCommand.CommandType = CommandType.Text;
                    // Fill creates the table's columns from the union's select list and loads
                    // every row.
                    cm.Fill(Result);
                    cm.Dispose();
                }
                return Result;
            }
            catch (Exception ex)
            {
                return Result;
            }
        }
        /// <summary>
        /// Maps a sort key to a column of the combined result: KODE, NAMA, ALAMAT or SALDO
        /// (SaldoHutang), with Nama as the fallback. Only "Descending" gives desc, so ("SALDO",
        /// "Descending") yields " SaldoHutang desc".
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string Result = string.Empty;
            string sorting = pencarianSort == "Descending" ? "desc" : "asc";

            switch (SortBy)
            {
                case "KODE":
                    Result = " Kode " + sorting;
                    break;
                case "NAMA":
                    Result = " Nama " + sorting;
                    break;
                case "ALAMAT":
                    Result = " Alamat " + sorting;
                    break;
                case "SALDO":
                    Result = " SaldoHutang " + sorting;
                    break;
                default:
                    Result = " Nama " + sorting;
                    break;
            }

            return Result;
        }
        /// <summary>
        /// Builds a history table with a running balance between Awal and Akhir. It starts with an
        /// opening row for everything dated before Awal, then adds one row per detail line
        /// (ModeDetail) or per hutang record, each carrying the balance after it. NamaSupplier is
        /// upper-cased and turned into a kodesupplier filter by GetKodeBayarHutang, and TextCari
        /// must appear in nobukti or keterangan. Database errors are not caught here.
        /// </summary>
        public DataTable GetHistoriHutang(DateTime Awal, DateTime Akhir, string NamaSupplier, string TextCari, bool ModeDetail)
        {
            string WhereCode = string.Empty;
            string FilterBy = GetKodeBayarHutang(NamaSupplier.ToUpper());
            // Temp is the running balance carried from the opening row through every later row.
            // Dummy holds each row's payment plus discount.
            double Temp = 0;
            double Dummy = 0;

            DataTable Hasil = new DataTable();
            // The columns must stay in this order because rows are added positionally below.
            Hasil.Columns.Add("Tanggal");
            Hasil.Columns.Add("Nomor");
            Hasil.Columns.Add("NoBukti");
            Hasil.Columns.Add("Nama");
            Hasil.Columns.Add("JumlahHutang", typeof(Double));
            Hasil.Columns.Add("JumlahBayar", typeof(Double));
            Hasil.Columns.Add("Potongan");
            Hasil.Columns.Add("Saldo", typeof(Double));
            Hasil.Columns.Add("JenisKas");
            Hasil.Columns.Add("Keterangan");
            Hasil.Columns.Add("User");
            Hasil.Columns.Add("Ref");

            // The opening balance sums jumlah * posisi minus potongan for hutang records dated
            // before Awal, under the same text and supplier filters. A null TextCari makes the ?.
            // chain yield null, which string.Format inserts as nothing. The LIKE then becomes '%%'
            // and matches any non-null value.
            string SQL0 = string.Format(" SELECT SUM(DH.JUMLAH * DH.POSISI - COALESCE(DH.POTONGAN, 0)) AS SALDOAWAL FROM DETAILHUTANG DH INNER JOIN HUTANG H ON(H.NOMOR = DH.NOMORHUTANG) WHERE H.TANGGAL < '{0}' and (upper(h.NoBukti) like '%{1}%' or upper(h.keterangan) like '%{1}%') {2} ", Awal.ToString("yyyy/MM/dd 00:00:00"), EscapeSql(TextCari)?.ToUpper(), FilterBy);
            using (var cmd = new FbCommand(SQL0, Conn))
            {
                using (var Reader = cmd.ExecuteReader())
                {
                    // An aggregate without GROUP BY returns one row, so exactly one opening row is
                    // added. It is dated the day before Awal and shows 0 when nothing precedes
                    // Awal.
                    while (Reader.Read())
                    {
                        var Amt = Reader["saldoawal"] is DBNull ? "0" : Reader["saldoawal"].ToString();
                        Hasil.Rows.Add(Awal.AddDays(-1), "-", "-", "Saldo Awal", 0, 0, 0,
                            Amt, "-", "Saldo Awal", "-", "-");
                        Temp += double.Parse(Amt);
                    }
                }
            }

            string SQL = string.Empty;
            // Detail mode lists each detailhutang line with its reftransaksi. Summary mode groups
            // by the hutang header fields and sums the hutang, bayar and potongan amounts per
            // record. In both modes, posisi 1 counts jumlah as JUMLAHHUTANG and posisi -1 counts
            // it as JUMLAHBAYAR. The times 00:00:00 and 23:59:59 make BETWEEN cover the whole of
            // both end days.
            if (ModeDetail)
            {
                SQL = string.Format("SELECT H.TANGGAL, H.NOMOR, H.NOBUKTI, SP.NAMA, CASE WHEN DH.POSISI=1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHHUTANG,"
                                        + " CASE WHEN DH.POSISI=-1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHBAYAR, K.NAMA AS JENISKAS, H.KETERANGAN, H.KODEUSER AS KODEUSER, DH.POTONGAN, DH.reftransaksi"
                                        + " FROM DETAILHUTANG DH INNER JOIN HUTANG H ON(H.NOMOR=DH.NOMORHUTANG)"
                                        + " INNER JOIN SUPPLIER SP ON(SP.KODE = H.KODESUPPLIER) LEFT OUTER JOIN KAS K ON(K.KODE = H.KODEKAS)"
                                        + " WHERE H.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(h.NoBukti) like '%{2}%' or upper(h.keterangan) like '%{2}%') {3} order by H.tanggal ", Awal.ToString("yyyy/MM/dd 00:00:00"), Akhir.ToString("yyyy/MM/dd 23:59:59"), EscapeSql(TextCari)?.ToUpper(), FilterBy);
            }
            else
            {
                SQL = string.Format("SELECT TANGGAL, NOMOR, NOBUKTI, NAMA, SUM(JUMLAHHUTANG) AS JUMLAHHUTANG, SUM(JUMLAHBAYAR) AS JUMLAHBAYAR, JENISKAS, KETERANGAN, KODEUSER, SUM(POTONGAN) AS POTONGAN FROM (SELECT H.TANGGAL, H.NOMOR, H.NOBUKTI, SP.NAMA, CASE WHEN DH.POSISI=1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHHUTANG, CASE WHEN DH.POSISI=-1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHBAYAR, K.NAMA AS JENISKAS, H.KETERANGAN, H.KODEUSER AS KODEUSER, DH.POTONGAN FROM DETAILHUTANG DH INNER JOIN HUTANG H ON(H.NOMOR=DH.NOMORHUTANG) INNER JOIN SUPPLIER SP ON(SP.KODE = H.KODESUPPLIER) LEFT OUTER JOIN KAS K ON(K.KODE = H.KODEKAS) WHERE H.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(h.NoBukti) like '%{2}%' or upper(h.keterangan) like '%{2}%') {3}) GROUP BY TANGGAL, NOMOR, NOBUKTI, NAMA, JENISKAS, KETERANGAN, KODEUSER ORDER BY TANGGAL, NOMOR ", Awal.ToString("yyyy/MM/dd 00:00:00"), Akhir.ToString("yyyy/MM/dd 23:59:59"), EscapeSql(TextCari)?.ToUpper(), FilterBy);
            }
            using (var cmd = new FbCommand(SQL, Conn))
            {
                using (var Reader = cmd.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // A null tanggal falls back to the current time instead of failing.
                        DateTime Tanggal = Reader["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["Tanggal"].ToString());
                        string Nomor = Reader["Nomor"] is DBNull ? string.Empty : Reader["Nomor"].ToString();
                        string NoBukti = Reader["NoBukti"] is DBNull ? string.Empty : Reader["NoBukti"].ToString();
                        string Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        double JumlahHutang = Reader["JumlahHutang"] is DBNull ? 0 : double.Parse(Reader["JumlahHutang"].ToString());
                        double JumlahBayar = Reader["JumlahBayar"] is DBNull ? 0 : double.Parse(Reader["JumlahBayar"].ToString());
                        double Potongan = Reader["Potongan"] is DBNull ? 0 : double.Parse(Reader["Potongan"].ToString());
                        // Each row adds its hutang amount and subtracts its payment plus discount.
                        // For example, an opening of 1000 followed by a row with JumlahHutang 500
                        // gives 1500; a later row with JumlahBayar 300 and Potongan 20 then gives
                        // 1180.
                        Dummy = JumlahBayar + Potongan;
                        Temp += JumlahHutang;
                        Temp -= Dummy;
                        string JenisKas = Reader["JenisKas"] is DBNull ? "-" : Reader["JenisKas"].ToString();
                        string Keterangan = Reader["Keterangan"] is DBNull ? string.Empty : Reader["Keterangan"].ToString();
                        string KodeUser = Reader["KodeUser"] is DBNull ? string.Empty : Reader["KodeUser"].ToString();
                        // Reftransaksi is read only in detail mode, because the summary query does
                        // not select it; summary rows get an empty Ref.
                        string Ref = ModeDetail ? Reader["Reftransaksi"] is DBNull ? string.Empty : Reader["Reftransaksi"].ToString() : string.Empty;

                        Hasil.Rows.Add(Tanggal, Nomor, NoBukti, Nama, JumlahHutang, JumlahBayar, Potongan,
                            Temp, JenisKas, Keterangan, KodeUser, Ref);
                    }
                }
            }
            return Hasil;
        }
        /// <summary>
        /// Turns a comma-separated list of supplier names into " and h.kodesupplier in (...)" for
        /// the history queries. An empty string or "SEMUA" means no filter and returns the empty
        /// string; because the caller upper-cases first, "semua" also disables the filter. Each
        /// trimmed entry is passed to SupplierRepository.GetSupplierKode, and each returned value
        /// is upper-cased, quote-doubled and quoted. For example, "A, B" gives " and h.kodesupplier
        /// in ('X', 'Y')", where X and Y are what that call returned.
        /// </summary>
        public static string GetKodeBayarHutang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    string[] arrData = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    List<string> listData = new List<string>();
                    foreach (var dt in arrData)
                    {
                        string itemsupplier = SupplierRepository.GetSupplierKode(dt);
                        listData.Add(itemsupplier);
                    }

                    arrData = listData.ToArray();
                    string listItem = "(" + string.Join(", ", arrData.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and h.kodesupplier in " + listItem;
            }
        }
        /// <summary>
        /// Calls stored procedure SIMPANTAMBAHHUTANG with the values in the first row of Obj,
        /// ignoring any later rows. Obj must have every column named below. A missing column or an
        /// empty table makes the lookup throw, and the message is then returned in place of
        /// "Berhasil".
        /// </summary>
        public string SimpanTambahHutang(DataTable Obj)
        {
            string Result;
            try
            {
                using (var Comm = Conn.CreateCommand())
                {

                    Comm.CommandText = "SIMPANTAMBAHHUTANG";
                    Comm.CommandType = CommandType.StoredProcedure;
                    Comm.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    Comm.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    Comm.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    Comm.Parameters.AddWithValue("KodeSupplier", FbDbType.VarChar).Value = Obj.Rows[0]["KodeSupplier"];
                    Comm.Parameters.AddWithValue("kodekas", FbDbType.VarChar).Value = Obj.Rows[0]["KodeKas"];
                    Comm.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // Tanggal is converted with Convert.ToDateTime and sent as text in yyyy/MM/dd
                    // HH:mm:ss form, which keeps the time of day.
                    Comm.Parameters.AddWithValue("tanggal", FbDbType.VarChar).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    Comm.Parameters.AddWithValue("idshift", FbDbType.VarChar).Value = Obj.Rows[0]["IdShift"];
                    Comm.Parameters.AddWithValue("Jumlah", FbDbType.VarChar).Value = Obj.Rows[0]["Jumlah"];
                    Comm.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];

                    Comm.ExecuteNonQuery();
                }
                Result = "Berhasil";
            }
            catch (Exception e)
            {
                Result = e.Message;
            }
            return Result;
        }
        /// <summary>
        /// Calls stored procedure SIMPANBAYARHUTANG with eighteen named values from the first row
        /// of Obj; BayarHutang reaches the same procedure with an inline statement. A missing
        /// column or an empty table makes the lookup throw, and the exception message is returned
        /// in place of "Berhasil".
        /// </summary>
        public string SimpanHutang(DataTable Obj)
        {
            string Result;
            try
            {
                using (var Comm = Conn.CreateCommand())
                {

                    Comm.CommandText = "SIMPANBAYARHUTANG";
                    Comm.CommandType = CommandType.StoredProcedure;
                    Comm.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = Obj.Rows[0]["NomorKerjasamaMitra"];
                    Comm.Parameters.AddWithValue("RefPembayaranMitra", FbDbType.Char).Value = Obj.Rows[0]["RefPembayaranMitra"];
                    Comm.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    Comm.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    Comm.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    Comm.Parameters.AddWithValue("KodeSupplier", FbDbType.VarChar).Value = Obj.Rows[0]["KodeSupplier"];
                    Comm.Parameters.AddWithValue("kodekas", FbDbType.VarChar).Value = Obj.Rows[0]["KodeKas"];
                    Comm.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    Comm.Parameters.AddWithValue("nogiro", FbDbType.Numeric).Value = Obj.Rows[0]["NoGiro"];
                    Comm.Parameters.AddWithValue("tanggal", FbDbType.VarChar).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    Comm.Parameters.AddWithValue("idshift", FbDbType.VarChar).Value = Obj.Rows[0]["IdShift"];
                    Comm.Parameters.AddWithValue("totalbayar", FbDbType.VarChar).Value = Obj.Rows[0]["TotalBayar"];
                    Comm.Parameters.AddWithValue("SaldoDeposit", FbDbType.VarChar).Value = Obj.Rows[0]["SaldoDeposit"];
                    Comm.Parameters.AddWithValue("totalpotongan", FbDbType.Numeric).Value = Obj.Rows[0]["TotalPotongan"];
                    Comm.Parameters.AddWithValue("returtanpanota", FbDbType.Numeric).Value = Obj.Rows[0]["ReturTanpaNota"];
                    Comm.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    Comm.Parameters.AddWithValue("status", FbDbType.VarChar).Value = Obj.Rows[0]["Status"];
                    Comm.Parameters.AddWithValue("ItemHutang", FbDbType.VarChar).Value = Obj.Rows[0]["ItemHutang"];

                    Comm.ExecuteNonQuery();
                }
                Result = "Berhasil";
            }
            catch (Exception e)
            {
                Result = e.Message;
            }
            return Result;
        }
        /// <summary>
        /// Returns the same open items as GetDetailHutang, as a DataTable with extra columns.
        /// JatuhTempo comes from pembelian, or from the hutang tanggal cast to a date for hutang
        /// rows. No counts rows from 1, and Piutang and Saldo both take saldoHutang. Potongan,
        /// CbBayar and JumlahBayar start at 0 or false. On failure the rows added so far are
        /// returned.
        /// </summary>
        public DataTable GetHutang(string KodeSupplier)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("No", typeof(Int32));
            dt.Columns.Add("Tanggal", typeof(DateTime));
            dt.Columns.Add("Nomor");
            dt.Columns.Add("NoBukti");
            dt.Columns.Add("JatuhTempo", typeof(DateTime));
            dt.Columns.Add("Catatan");
            dt.Columns.Add("Piutang", typeof(double));
            dt.Columns.Add("Potongan", typeof(double));
            dt.Columns.Add("Saldo", typeof(double));
            dt.Columns.Add("CbBayar", typeof(bool));
            dt.Columns.Add("JumlahBayar", typeof(double));

            try
            {
                using (var Command = new FbCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.Connection = Conn;
                    Command.CommandText = string.Format("select * from ( select * from (select pb.tanggal, pb.nomor, pb.nobukti, pb.jatuhtempo, pb.keterangan as Catatan," +
                                      " sum(dh.posisi * (dh.potongan + dh.jumlah) ) - (Select case when sum(drp.jumlahharga)" +
                                      " is null then 0 else sum(drp.jumlahharga) end from detailreturpembelian drp" +
                                      " inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian)" +
                                      " where drp.nomorpembelian=pb.nomor and rp.statusretur <> 2 and rp.statusaktif = 1 ) as saldoHutang from detailhutang dh" +
                                      " inner join pembelian pb on (pb.nomor=dh.reftransaksi)" +
                                      " where pb.kodesupplier='{0}' and (trim(pb.nomorkerjasamamitra) = '' or trim(pb.nomorkerjasamamitra) is null)" +
                                      " group by pb.tanggal, pb.nomor, pb.nobukti, pb.jatuhtempo,pb.nomorkerjasamamitra,pb.keterangan order by pb.tanggal)" +
                                      " union all" +
                                      " select * from (select ht.tanggal, ht.nomor, ht.nobukti, cast(ht.tanggal as date) as jatuhtempo, ht.keterangan as Catatan," +
                                      " sum (dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang from detailhutang dh" +
                                      " inner join hutang ht on (ht.nomor=dh.reftransaksi)" +
                                      " where ht.kodetransaksi in ('HT0001','HT0002') and ht.kodesupplier= '{0}'" +
                                      " group by ht.tanggal, ht.nomor, ht.nobukti, ht.keterangan order by ht.tanggal))" +
                                      " where saldohutang <> 0 order by tanggal", EscapeSql(KodeSupplier));
                    using (var Reader = Command.ExecuteReader())
                    {
                        // The counter restarts at 1 on each call and advances once per row read.
                        int i = 1;
                        while (Reader.Read())
                        {
                            int No = i;
                            // Null dates, here and for JatuhTempo, fall back to the current time.
                            DateTime Tanggal = Reader["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["Tanggal"].ToString());
                            string Nomor = Reader["Nomor"] is DBNull ? string.Empty : Reader["Nomor"].ToString();
                            string NoBukti = Reader["NoBukti"] is DBNull ? string.Empty : Reader["NoBukti"].ToString();
                            DateTime JatuhTempo = Reader["JatuhTempo"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["JatuhTempo"].ToString());
                            string Catatan = Reader["Catatan"] is DBNull ? string.Empty : Reader["Catatan"].ToString();
                            double Piutang = Reader["saldoHutang"] is DBNull ? 0 : double.Parse(Reader["saldoHutang"].ToString());
                            double Potongan = 0;
                            double Saldo = Reader["saldoHutang"] is DBNull ? 0 : double.Parse(Reader["saldoHutang"].ToString());
                            bool CbBayar = false;
                            double JumlahBayar = 0;

                            dt.Rows.Add(No, Tanggal, Nomor, NoBukti, JatuhTempo, Catatan, Piutang, Potongan, Saldo, CbBayar, JumlahBayar);
                            i++;
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }
        /// <summary>
        /// Calls stored procedure HAPUSHUTANG with the Nomor from the first row of Obj and returns
        /// "Berhasil" or the exception message. The checks on whether a record may be removed live
        /// in GetCekHapusHistoriHutang, which this method does not call.
        /// </summary>
        public string HapusHutang(DataTable Obj)
        {
            string Result;
            try
            {
                using (var Comm = Conn.CreateCommand())
                {

                    Comm.CommandText = "HAPUSHUTANG";
                    Comm.CommandType = CommandType.StoredProcedure;
                    Comm.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];

                    Comm.ExecuteNonQuery();
                }
                Result = "Berhasil";
            }
            catch (Exception e)
            {
                Result = e.Message;
            }
            return Result;
        }
        public DataTable GetHistoriHutang(string _list)
        {
            DataTable Hasil = new DataTable();
            Hasil.Columns.Add("Tanggal");
            Hasil.Columns.Add("BARANGJASA");
            Hasil.Columns.Add("JUMLAH");
            Hasil.Columns.Add("HARGA");
            Hasil.Columns.Add("DISKON");
            Hasil.Columns.Add("JMLHARGA", typeof(Double));
            Hasil.Columns.Add("Keterangan");

            List<string> items = SplitInList(_list);
            // For three items this produces "@Bukti0, @Bukti1, @Bukti2", which the loop below
            // fills in the same order.
            string inList = string.Join(", ", items.Select((item, idx) => "@Bukti" + idx).ToArray());

            string SQL = "select cast (p.tanggal as date) as tanggal, b.nama, sum(dp.jumlah) as jumlah, dp.hargabeli, sum(dp.diskonitem) as diskonitem, sum(dp.jumlahharga) as jumlahharga, '-' as keterangan,"
                         + " p.tunai as uangmuka, p.nomor from pembelian p inner join detailpembelian dp on (p.nomor = dp.nomorpembelian) inner join barang b on (b.kode = dp.kodebarang) where p.statusaktif = 1 and p.nobukti in (" + inList + ")"
                         + " group by cast (p.tanggal as date), b.nama,  dp.hargabeli, keterangan, p.tunai, p.nomor";

            string Nomor = string.Empty;
            string JenisKas = string.Empty;
            using (var cmd = new FbCommand(SQL, Conn))
            {
                for (int idx = 0; idx < items.Count; idx++)
                {
                    // Each parameter receives the exact text SplitInList produced, so quoted items
                    // keep their inner spaces.
                    cmd.Parameters.Add("@Bukti" + idx, items[idx]);
                }
                using (var Reader = cmd.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        DateTime Tanggal = Reader["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(Reader["Tanggal"].ToString());
                        string Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        double JUMLAH = Reader["JUMLAH"] is DBNull ? 0 : double.Parse(Reader["JUMLAH"].ToString());
                        double hargabeli = Reader["hargabeli"] is DBNull ? 0 : double.Parse(Reader["hargabeli"].ToString());
                        double DISKONITEM = Reader["DISKONITEM"] is DBNull ? 0 : double.Parse(Reader["DISKONITEM"].ToString());
                        double JUMLAHHARGA = Reader["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(Reader["JUMLAHHARGA"].ToString());
                        string Keterangan = Reader["Keterangan"] is DBNull ? string.Empty : Reader["Keterangan"].ToString();
                        // Values are added positionally: hargabeli fills HARGA, and the constant
                        // '-' from the query fills Keterangan.
                        Hasil.Rows.Add(Tanggal, Nama, JUMLAH, hargabeli, DISKONITEM, JUMLAHHARGA, Keterangan);
                    }
                }
            }
            return Hasil;
        }
        /// <summary>
        /// Returns active pembelian rows (statuspembelian 1, statusaktif 1) whose jatuhtempo is at
        /// most JumlahHari days from today, which includes every overdue date, and that have a
        /// non-zero remainder. Saldo is the posisi 1 sum, minus the posisi -1 potongan, minus the
        /// posisi -1 payments, all matched by reftransaksi. For example, 1000 owed with 50 potongan
        /// and 600 paid gives 350. Failures return the empty table.
        /// </summary>
        public DataTable GetListHutangjatuhTempo(int JumlahHari)
        {
            DataTable Result = new DataTable();
            try
            {
                string SQL = "SELECT NOBUKTI, NAMA, JATUHTEMPO, SALDOPIUTANG, POTONGAN, JUMLAHBAYAR, (SALDOPIUTANG - POTONGAN) - JUMLAHBAYAR AS SALDO FROM ( SELECT P.NOBUKTI, SP.NAMA, P.JATUHTEMPO,"
                       + " (SELECT CASE WHEN SUM(DP.JUMLAH) IS NULL THEN 0 ELSE SUM(DP.JUMLAH) END FROM DETAILHUTANG DP WHERE DP.POSISI=1 AND DP.REFTRANSAKSI=P.NOMOR) AS SaldoPiutang,"
                       + " (SELECT CASE WHEN SUM(DP.POTONGAN) IS NULL THEN 0 ELSE SUM(DP.POTONGAN) END FROM DETAILHUTANG DP WHERE DP.POSISI=-1 AND DP.REFTRANSAKSI=P.NOMOR) AS POTONGAN,"
                       + " (SELECT CASE WHEN SUM(DP.JUMLAH) IS NULL THEN 0 ELSE SUM(DP.JUMLAH) END FROM DETAILHUTANG DP WHERE DP.POSISI=-1 AND DP.REFTRANSAKSI=P.NOMOR) AS JUMLAHBAYAR"
                       + " FROM PEMBELIAN P INNER JOIN SUPPLIER SP ON(SP.KODE = P.KODESUPPLIER)"
                       + " WHERE datediff (day from current_date to cast(P.JATUHTEMPO as date)) <= '" + JumlahHari.ToString() + "' AND P.STATUSPEMBELIAN=1 AND P.STATUSAKTIF=1 ) WHERE (SALDOPIUTANG - POTONGAN) - JUMLAHBAYAR <> 0";
                using (var cm = new FbDataAdapter(SQL, Conn))
                {
                    cm.SelectCommand.CommandType = CommandType.Text;
                    cm.Fill(Result);
                    cm.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                return Result;
            }
        }
        /// <summary>
        /// Decides whether a hutang record may be removed by reading its kodetransaksi. It throws a
        /// message when that code is empty, or equals the code looked up for "HUTANG USAHA" or
        /// "SALDO AWAL HUTANG". For "HUTANG PIHAK KETIGA" it also throws when any detailhutang row
        /// refers to the record with posisi -1. The catch turns each message into Status "error".
        /// Otherwise Status is "Berhasil" and Keterangan holds the text of Temp, which stays false;
        /// an unknown nomor passes.
        /// </summary>
        public Pesan GetCekHapusHistoriHutang(string Nomor)
        {
            Pesan P = new Pesan();
            try
            {
                bool Temp = false;
                string KodeTransaksi = string.Empty;
                using (var Command = new FbCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.Connection = Conn;
                    Command.CommandText = "select kodetransaksi from hutang where nomor='" + EscapeSql(Nomor) + "' ";
                    using (var Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            KodeTransaksi = Reader["KodeTransaksi"] is DBNull ? string.Empty : Reader["KodeTransaksi"].ToString();
                            // This check runs first, so an empty result from GetKodeTransaksiDB
                            // can never match a stored code in the comparisons below.
                            if (KodeTransaksi == string.Empty)
                            {
                                throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan transaksi lain!");
                            }
                            // Each comparison runs another query through GetKodeTransaksiDB while
                            // this reader is still open.
                            if (KodeTransaksi == GetKodeTransaksiDB("HUTANG USAHA"))
                            {
                                throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan transaksi pembelian!");
                            }
                            if (KodeTransaksi == GetKodeTransaksiDB("SALDO AWAL HUTANG"))
                            {
                                throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan data supplier!");
                            }
                            if (KodeTransaksi == GetKodeTransaksiDB("HUTANG PIHAK KETIGA"))
                            {
                                using (var Command2 = new FbCommand())
                                {
                                    Command2.CommandType = CommandType.Text;
                                    Command2.Connection = DBConnection.GetInstance().GetConnection();
                                    // Any detail row with posisi -1 that points at this nomor
                                    // blocks removal; only whether such a row exists matters.
                                    Command2.CommandText = "select * from detailhutang where reftransaksi='" + EscapeSql(Nomor) + "' and posisi=-1";
                                    using (var Reader2 = Command2.ExecuteReader())
                                    {
                                        if (Reader2.Read())
                                        {
                                            throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan pembayaran Hutang!");
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                P.Status = "Berhasil";
                P.Keterangan = Temp.ToString();
            }
            catch (Exception ex)
            {
                P.Status = "error";
                P.Keterangan = ex.Message;
            }
            return P;
        }
        /// <summary>
        /// Returns the KODE that the selectable procedure BUATKODETRANSAKSI produces for the given
        /// transaction name. It returns an empty string when no row or a null comes back, and
        /// errors propagate to the caller.
        /// </summary>
        public static string GetKodeTransaksiDB(string NamaTransaksi)
        {
            string res = string.Empty;
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = Conn;
                Command.CommandText = "SELECT KODE FROM BUATKODETRANSAKSI('" + EscapeSql(NamaTransaksi) + "') ";
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        res = Reader["KODE"] is DBNull ? string.Empty : Reader["KODE"].ToString();
                    }
                }
            }
            return res;
        }
        public Dictionary<string, DataTable> GetDetailBayarHutang(string NomorBukti)
        {
            Dictionary<string, DataTable> result = new Dictionary<string, DataTable>();
            DataTable master = new DataTable();
            DataTable detail = new DataTable();
            DataTable lapor = new DataTable();
            try
            {
                string sqlMaster = @"select p.nobukti as nomorbukti, p.tanggal, p.keterangan, 
                    p.kodeuser as kodeuser, pel.nama as namapelanggan, pel.alamat, pel.telp
                    from hutang p
                    inner join supplier pel on p.kodesupplier=pel.kode
                    where p.nomor=@NomorBukti or p.nobukti=@NomorBukti";

                string sqlDetail = @"select 1 as nomor,
                    dp.reftransaksi as nomortransaksi,
                    dp.potongan, dp.jumlah, dp.catatan
                    from hutang p
                    inner join detailhutang dp on p.nomor=dp.nomorhutang
                    where p.nomor=@NomorBukti or p.nobukti=@NomorBukti";

                // The inner join to kas means a record without a matching kodekas yields an empty
                // third table.
                string sqlLapor = @"select p.refjurnal, p.kodesupplier, k.nama
                    from hutang p inner join kas k on k.kode=p.kodekas
                    where p.nomor=@NomorBukti or p.nobukti=@NomorBukti";

                using (var cmd = new FbCommand(sqlMaster, DBConnection.GetInstance().GetConnection()))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Add("@NomorBukti", NomorBukti);
                    FbDataAdapter adap = new FbDataAdapter(cmd);
                    adap.Fill(master);
                    adap.Dispose();

                    // Reusing the command keeps the @NomorBukti parameter; only the SQL text
                    // changes between the three fills.
                    cmd.CommandText = sqlDetail;
                    adap = new FbDataAdapter(cmd);
                    adap.Fill(detail);
                    adap.Dispose();

                    cmd.CommandText = sqlLapor;
                    adap = new FbDataAdapter(cmd);
                    adap.Fill(lapor);
                    adap.Dispose();

                }

                result.Add("master", master);
                result.Add("detail", detail);
                // The third table is stored under the key "cetak", not "lapor", so callers must
                // look it up by that name.
                result.Add("cetak", lapor);

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
