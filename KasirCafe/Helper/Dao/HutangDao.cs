/*
 * Reads and writes debt records in a Firebird database for suppliers and, in one query, for
 * pelanggan. Every method runs its own FbCommand on the shared MainProgram.Conn, reads the rows
 * into DTO lists, and replaces DBNull columns with empty strings, zero or the current time. Most
 * balances are SUM(posisi * (potongan + jumlah)) over detailhutang rows joined to their hutang
 * header, so posisi acts as the sign of each line. The ledger in GetHistoriHutang instead carries
 * a running balance row by row, starting from an opening figure. Writes go through stored
 * procedures, and the delete check reports refusal by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;
using System.Data;
using KasirCafe.Helper;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// The class keeps no state of its own. None of the methods opens or closes the connection, so
    /// MainProgram.Conn must already be open before any of them is called.
    /// </summary>
    public class HutangDao
    {
        /// <summary>
        /// The property reads MainProgram.Conn on every access, so each command binds to whatever
        /// connection is current at call time.
        /// </summary>
        private static FbConnection Conn
        {
            get { return MainProgram.Conn; }
        }

        /// <summary>
        /// Lists supplier and pelanggan balances from a UNION ALL of two grouped queries. The
        /// pelanggan branch also inner joins pembelian on reftransaksi, so only detail lines that
        /// point at a purchase count there. Rows whose balance is null, zero or negative are
        /// dropped, and No counts only the rows kept. For example, balances 500, -200 and 300 come
        /// out as No 1 and No 2.
        /// </summary>
        public static List<HutangDT> GetListHutang(String CariNamaOrKode, String Alamat, string NameSorting, EnumPencarianSort sort)
        {
            List<HutangDT> list = new List<HutangDT>();

            string Query = string.Empty;

            // An empty Alamat adds no address filter and no @Alamat parameter. A null Alamat
            // passes this check, and the later ToUpper call then throws.
            if (Alamat != string.Empty)
                Query = " And upper(Alamat) like @Alamat ";

            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = MainProgram.Conn;

                // The {0} address filter appears in both UNION branches, so the single @Alamat
                // parameter serves both of them. The {1} ordering from SortFilter applies to the
                // outer select over the combined rows.
                command.CommandText = string.Format(" select * from (select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang from detailhutang dh  inner join hutang h on (h.nomor = dh.nomorhutang) inner join supplier sp on (sp.kode = h.kodesupplier) where (upper(kode) like @Cari or  upper(nama) like @Cari ) {0}  group by sp.kode, sp.nama, sp.alamat  " +
                                                    " UNION ALL " +
                                                    " select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang from detailhutang dh  inner join hutang h on (h.nomor = dh.nomorhutang) inner join pelanggan sp on (sp.kode = h.kodesupplier) inner join pembelian p on (p.nomor = dh.reftransaksi) where  (upper(kode) like @Cari or upper(nama) like @Cari   ) {0} group by sp.kode, sp.nama, sp.alamat " +
                                                    ") order by {1} ",
                                                    
                                                    Query,
                                                    SortFilter(NameSorting, sort));
                // Wrapping the upper-cased text in % on both sides makes this a substring match on
                // code or name. An empty search gives "%%", which matches every non-null value,
                // and a null CariNamaOrKode throws on ToUpper.
                command.Parameters.AddWithValue("@Cari", "%" + CariNamaOrKode.ToUpper() + "%");
                if (Alamat != string.Empty)
                    command.Parameters.AddWithValue("@Alamat", "%" + Alamat.ToUpper() + "%");

                using (FbDataReader reader = command.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        // The balance is parsed from its string form and checked before a DTO is
                        // built, so skipped rows never consume a number.
                        double Saldo = reader["SaldoHutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoHutang"].ToString());
                        if (Saldo > 0)
                        {
                            HutangDT dt = new HutangDT();
                            dt.No = no;
                            dt.Kode = reader["Kode"] is System.DBNull ? string.Empty : reader["Kode"].ToString();
                            dt.Nama = reader["Nama"] is System.DBNull ? string.Empty : reader["Nama"].ToString();
                            dt.Alamat = reader["Alamat"] is System.DBNull ? string.Empty : reader["Alamat"].ToString();
                            // This re-reads the same column already parsed into Saldo, so
                            // SaldoHutang equals the value that passed the > 0 test.
                            dt.SaldoHutang = reader["SaldoHutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoHutang"].ToString());

                            list.Add(dt);
                            no++;
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps a sort key to a column of the outer select. Matching is exact and case-sensitive,
        /// and unknown or null keys fall back to Nama. Any sort value other than Descending gives
        /// asc. For example, ("SALDO", Descending) returns " SaldoHutang desc".
        /// </summary>
        static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            string sort = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";

            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + sort;
                case "NAMA":
                    return " Nama " + sort;
                case "ALAMAT":
                    return " Alamat " + sort;
                case "SALDO":
                    return " SaldoHutang " + sort;
                default:
                    return " Nama " + sort;
            }
        }

        /// <summary>
        /// Supplier-only version of the balance list, filtered by name alone. It applies the same
        /// positive-balance filter and numbering as GetListHutang. It has no ORDER BY, so the rows
        /// come back in whatever order the database returns them.
        /// </summary>
        public static List<HutangDT> GetHutangDTs(string NamaCari)
        {
            List<HutangDT> list = new List<HutangDT>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;
                command.CommandText = "select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang " +
                                        "from detailhutang dh inner join hutang h on(h.nomor = dh.nomorhutang) inner join supplier sp on(sp.kode = h.kodesupplier) " +
                                        "where upper(sp.nama) like @NamaCari group by sp.kode, sp.nama, sp.alamat ";
                // NamaCari and sp.nama are both compared upper-cased.
                command.Parameters.AddWithValue("@NamaCari", "%" + NamaCari.ToUpper() + "%");

                using (FbDataReader reader = command.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        double Saldo = reader["SaldoHutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoHutang"].ToString());
                        if (Saldo > 0)
                        {
                            HutangDT dt = new HutangDT();
                            dt.No = no;
                            dt.Kode = reader["Kode"] is System.DBNull ? string.Empty : reader["Kode"].ToString();
                            dt.Nama = reader["Nama"] is System.DBNull ? string.Empty : reader["Nama"].ToString();
                            dt.Alamat = reader["Alamat"] is System.DBNull ? string.Empty : reader["Alamat"].ToString();
                            dt.SaldoHutang = reader["SaldoHutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoHutang"].ToString());

                            list.Add(dt);
                            no++;
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns one row per open document of a supplier. The first branch covers pembelian
        /// documents with a blank or null nomorkerjasamamitra. Their balance is the detail sum
        /// minus the retur lines of that purchase whose header has statusretur &lt;&gt; 2 and
        /// statusaktif = 1. The second branch covers hutang headers with kodetransaksi HT0001 or
        /// HT0002. The outer filter drops only zero balances, so negative ones are kept. For
        /// example, a purchase with a detail sum of 1000 and 300 of qualifying retur lines yields a
        /// row of 700.
        /// </summary>
        public static List<ByrHutangDT> GetHutang(string KodeSupplier)
        {
            List<ByrHutangDT> list = new List<ByrHutangDT>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;
                // The CASE turns a missing retur sum into 0, so a purchase without returns keeps
                // its full detail sum instead of becoming null. Because trim(null) is null, the
                // "is null" test catches a null nomorkerjasamamitra and the '' test catches a
                // blank one.
                command.CommandText = "select * from ( select * from (select pb.tanggal, pb.nomor, pb.nobukti, pb.keterangan as Catatan, sum(dh.posisi * (dh.potongan + dh.jumlah) ) - " +
                                        "(Select case when sum(drp.jumlahharga) is null then 0 else sum(drp.jumlahharga) end from detailreturpembelian drp inner join returpembelian rp " +
                                        "on (rp.nomor=drp.nomorreturpembelian) where drp.nomorpembelian=pb.nomor and rp.statusretur <> 2 and rp.statusaktif = 1 ) as saldoHutang " +
                                        "from detailhutang dh inner join pembelian pb on (pb.nomor=dh.reftransaksi) where pb.kodesupplier=@KodeSupplier and (trim(pb.nomorkerjasamamitra) = '' or trim(pb.nomorkerjasamamitra) is null) " +
                                        "group by pb.tanggal, pb.nomor, pb.nobukti,pb.nomorkerjasamamitra,pb.keterangan order by pb.tanggal) " +
                                        "union all " +
                                        "select * from (select ht.tanggal, ht.nomor, ht.nobukti, ht.keterangan as Catatan, sum (dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang " +
                                        "from detailhutang dh inner join hutang ht on (ht.nomor=dh.reftransaksi) where ht.kodetransaksi in ('HT0001','HT0002') and ht.kodesupplier= @KodeSupplier " +
                                        "group by ht.tanggal, ht.nomor, ht.nobukti, ht.keterangan order by ht.tanggal) " +
                                        ")   where saldohutang <> 0 order by tanggal";
                // One parameter fills both @KodeSupplier markers. The supplier code is compared
                // exactly here, not with LIKE.
                command.Parameters.AddWithValue("@KodeSupplier", KodeSupplier);

                using (FbDataReader reader = command.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        ByrHutangDT dt = new ByrHutangDT();
                        dt.No = no;
                        // The date goes through ToString and DateTime.Parse, so it depends on the
                        // current culture reading back the provider's text form. A null date
                        // becomes the current time.
                        dt.Tanggal = reader["Tanggal"] is System.DBNull ? DateTime.Now : DateTime.Parse(reader["Tanggal"].ToString());
                        dt.Nomor = reader["Nomor"] is System.DBNull ? string.Empty : reader["Nomor"].ToString();
                        dt.NoBukti = reader["NoBukti"] is System.DBNull ? string.Empty : reader["NoBukti"].ToString();
                        dt.Catatan = reader["Catatan"] is System.DBNull ? string.Empty : reader["Catatan"].ToString();
                        // Piutang and Saldo both start at the document balance, while Potongan,
                        // JumlahBayar and CbBayar start at zero or false.
                        dt.Piutang = reader["saldoHutang"] is System.DBNull ? 0 : double.Parse(reader["saldoHutang"].ToString());
                        dt.Potongan = 0;
                        dt.Saldo = reader["saldoHutang"] is System.DBNull ? 0 : double.Parse(reader["saldoHutang"].ToString());
                        dt.CbBayar = false;
                        dt.JumlahBayar = 0;
                        list.Add(dt);
                        no++;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the balance of one supplier by exact code. Only hutang rows with a matching
        /// supplier row are counted. With no rows the result stays 0. The loop keeps the value of
        /// the last row read, so several groups sharing the code would leave only the last one's
        /// sum.
        /// </summary>
        public static double GetSaldoHutang(string KodeSupplier)
        {
            double saldoHutang = 0;
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;
                command.CommandText = "select sp.kode, sp.nama, sp.alamat, sum(dh.posisi * (dh.potongan + dh.jumlah)) as SaldoHutang " +
                                        "from detailhutang dh inner join hutang h on(h.nomor = dh.nomorhutang) inner join supplier sp on(sp.kode = h.kodesupplier) " +
                                        "where sp.kode = @KodeSupplier group by sp.kode, sp.nama, sp.alamat ";
                command.Parameters.AddWithValue("@KodeSupplier", KodeSupplier);

                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The column is looked up as "saldoHutang" while the alias is SaldoHutang.
                        // The lookup works because the reader matches column names without regard
                        // to case.
                        saldoHutang = reader["saldoHutang"] is System.DBNull ? 0 : double.Parse(reader["saldoHutang"].ToString());
                    }

                }
            }

            return saldoHutang;
        }

        /// <summary>
        /// Builds a ledger for the period Awal to Akhir. It first adds an opening row, then one row
        /// per detail line (detail mode) or per header (summary mode), each carrying a running
        /// balance. The NoBukti/keterangan search and the optional supplier filter are applied the
        /// same way to both queries, so the opening figure and the period rows cover the same
        /// records.
        /// </summary>
        public static List<HistoriByrHutangDT> GetHistoriHutang(DateTime Awal, DateTime Akhir, string NamaSupplier, string TextCari, bool ModeDetail)
        {
            List<HistoriByrHutangDT> list = new List<HistoriByrHutangDT>();

            // Only the exact, case-sensitive text "Semua" turns the supplier filter off. Any other
            // name is resolved to a code through SupplierDao.
            bool FilterSupplier = NamaSupplier != "Semua";
            string KodeSupp = FilterSupplier ? Convert.ToString(SupplierDao.GetKodeSupplier(NamaSupplier)) : string.Empty;
            string NamaSupp = FilterSupplier ? " AND  H.KODESUPPLIER = @KodeSupplier " : string.Empty;
            // A null TextCari is treated as empty, giving "%%", which matches any non-null NoBukti
            // or keterangan.
            string Cari = "%" + (TextCari == null ? string.Empty : TextCari).ToUpper() + "%";

            // These counters are shared by both commands. Numbering therefore continues from the
            // opening row, and SaldoAwal becomes the running balance.
            int no = 1;
            double SaldoAwal = 0, Jumlah = 0;

            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = Conn;
                // The opening balance sums jumlah * posisi less potongan for headers dated strictly before Awal,
                // using the same search and supplier filters as the period query. The date is
                // spliced in as a yyyy/MM/dd literal at midnight.
                command.CommandText = string.Format(" SELECT SUM(DH.JUMLAH * DH.POSISI - COALESCE(DH.POTONGAN, 0)) AS SALDOAWAL " +
                                                    " FROM DETAILHUTANG DH " +
                                                    " INNER JOIN HUTANG H ON(H.NOMOR = DH.NOMORHUTANG) " +
                                                    " WHERE H.TANGGAL < '{0}' and (upper(h.NoBukti) like @Cari or upper(h.keterangan) like @Cari) {1} ",
                                                    Awal.ToString("yyyy/MM/dd 00:00:00"), NamaSupp);
                command.Parameters.AddWithValue("@Cari", Cari);
                if (FilterSupplier)
                    command.Parameters.AddWithValue("@KodeSupplier", KodeSupp);
                // An aggregate query without GROUP BY returns exactly one row, so the opening row
                // is always added. A null SUM, meaning no earlier lines, gives an opening balance
                // of 0.
                using (FbDataReader xReader = command.ExecuteReader())
                {
                    if (xReader.Read())
                    {
                        HistoriByrHutangDT dt = new HistoriByrHutangDT();
                        dt.No = no;
                        // The opening row is dated the day before Awal and uses "-" placeholders
                        // for its number, proof and cash fields.
                        dt.Tanggal = Awal.AddDays(-1);
                        dt.Nomor = "-";
                        dt.NoBukti = "-";
                        dt.Nama = "Saldo Awal";
                        dt.JumlahHutang = 0;
                        dt.JumlahBayar = 0;
                        dt.Saldo = xReader["saldoawal"] is DBNull ? 0 : double.Parse(xReader["saldoawal"].ToString());
                        dt.JenisKas = "-";
                        dt.Keterangan = "Saldo Awal";
                        list.Add(dt);
                        SaldoAwal += dt.Saldo;
                        no++;
                    }
                }
            }

            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = Conn;

                // The detail query yields one row per detailhutang line and also selects
                // reftransaksi. The summary query groups the same rows by header fields and sums
                // the amounts. Both split jumlah into JUMLAHHUTANG when posisi is 1 and
                // JUMLAHBAYAR when posisi is -1.
                if (ModeDetail == true)
                {
                    command.CommandText = string.Format("SELECT H.TANGGAL, H.NOMOR, H.NOBUKTI, SP.NAMA, " +
                                                        "CASE WHEN DH.POSISI=1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHHUTANG, " +
                                                        "CASE WHEN DH.POSISI=-1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHBAYAR, " +
                                                        "K.NAMA AS JENISKAS, H.KETERANGAN, H.KODEUSER, DH.POTONGAN, DH.reftransaksi " +
                                                        "FROM DETAILHUTANG DH INNER JOIN HUTANG H ON(H.NOMOR=DH.NOMORHUTANG) " +
                                                        "INNER JOIN SUPPLIER SP ON(SP.KODE = H.KODESUPPLIER) " +
                                                        "LEFT OUTER JOIN KAS K ON(K.KODE = H.KODEKAS) " +
                                                        "WHERE H.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(h.NoBukti) like @Cari or upper(h.keterangan) like @Cari) {2} order by H.tanggal ",
                                                        Awal.ToString("yyyy/MM/dd 00:00:00"),
                                                        Akhir.ToString("yyyy/MM/dd 23:59:59"), NamaSupp);
                }
                else
                {
                    // The summary mode is ordered by date, so the running balance follows the
                    // date order.
                    command.CommandText = string.Format("SELECT TANGGAL, NOMOR, NOBUKTI, NAMA, SUM(JUMLAHHUTANG) AS JUMLAHHUTANG, " +
                                                        "SUM(JUMLAHBAYAR) AS JUMLAHBAYAR, JENISKAS, KETERANGAN, KODEUSER, SUM(POTONGAN) AS POTONGAN " +
                                                        "FROM (SELECT H.TANGGAL, H.NOMOR, H.NOBUKTI, SP.NAMA, " +
                                                        "CASE WHEN DH.POSISI=1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHHUTANG, " +
                                                        "CASE WHEN DH.POSISI=-1 THEN DH.JUMLAH ELSE 0 END AS JUMLAHBAYAR, " +
                                                        "K.NAMA AS JENISKAS, H.KETERANGAN, H.KODEUSER, DH.POTONGAN " +
                                                        "FROM DETAILHUTANG DH INNER JOIN HUTANG H ON(H.NOMOR=DH.NOMORHUTANG) " +
                                                        "INNER JOIN SUPPLIER SP ON(SP.KODE = H.KODESUPPLIER) " +
                                                        "LEFT OUTER JOIN KAS K ON(K.KODE = H.KODEKAS) " +
                                                        "WHERE H.TANGGAL BETWEEN '{0}' AND '{1}' and (upper(h.NoBukti) like @Cari or upper(h.keterangan) like @Cari) {2}) " +
                                                        "GROUP BY TANGGAL, NOMOR, NOBUKTI, NAMA, JENISKAS, KETERANGAN, KODEUSER ORDER BY TANGGAL, NOMOR ",
                                                        Awal.ToString("yyyy/MM/dd 00:00:00"),
                                                        Akhir.ToString("yyyy/MM/dd 23:59:59"), NamaSupp);
                }
                // Each command gets its own parameter collection, so @Cari and @KodeSupplier are
                // added again here.
                command.Parameters.AddWithValue("@Cari", Cari);
                if (FilterSupplier)
                    command.Parameters.AddWithValue("@KodeSupplier", KodeSupp);

                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        HistoriByrHutangDT dt = new HistoriByrHutangDT();
                        dt.No = no;
                        dt.Tanggal = reader["Tanggal"] is System.DBNull ? DateTime.Now : DateTime.Parse(reader["Tanggal"].ToString());
                        dt.Nomor = reader["Nomor"] is System.DBNull ? string.Empty : reader["Nomor"].ToString();
                        dt.NoBukti = reader["NoBukti"] is System.DBNull ? string.Empty : reader["NoBukti"].ToString();
                        dt.Nama = reader["Nama"] is System.DBNull ? string.Empty : reader["Nama"].ToString();
                        dt.JumlahHutang = reader["JumlahHutang"] is System.DBNull ? 0 : double.Parse(reader["JumlahHutang"].ToString());
                        dt.JumlahBayar = reader["JumlahBayar"] is System.DBNull ? 0 : double.Parse(reader["JumlahBayar"].ToString());
                        dt.Potongan = reader["Potongan"] is System.DBNull ? 0 : double.Parse(reader["Potongan"].ToString());
                        // Each row adds JumlahHutang to the balance and subtracts JumlahBayar plus
                        // Potongan. This matches the opening formula jumlah * posisi - potongan.
                        // For example, a line of posisi 1 and jumlah 1000, then a line of posisi
                        // -1, jumlah 400 and potongan 50, leaves 1000 and then 550.
                        Jumlah = dt.JumlahBayar + dt.Potongan;
                        SaldoAwal += dt.JumlahHutang;
                        SaldoAwal -= Jumlah;
                        dt.Saldo = SaldoAwal;
                        dt.JenisKas = reader["JenisKas"] is System.DBNull ? "-" : reader["JenisKas"].ToString();
                        dt.Keterangan = reader["Keterangan"] is System.DBNull ? string.Empty : reader["Keterangan"].ToString();
                        dt.User = reader["KodeUser"] is System.DBNull ? string.Empty : reader["KodeUser"].ToString();
                        // Only the detail query selects reftransaksi, so Ref is read only in that
                        // mode and stays empty in summary mode.
                        dt.Ref = ModeDetail == true ? reader["Reftransaksi"] is System.DBNull ? string.Empty : reader["Reftransaksi"].ToString() : string.Empty;

                        list.Add(dt);
                        no++;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Lists hutang rows with kodetransaksi HT0002 whose date falls between Awal at 00:00:00
        /// and Akhir at 23:59:59, both inclusive. The inner join to KAS drops headers without a
        /// matching kas row, unlike the left join in GetHistoriHutang. There is no ORDER BY.
        /// </summary>
        public static List<HistoriByrHutangDT> GetDataTransaksiHutang(DateTime Awal, DateTime Akhir)
        {
            List<HistoriByrHutangDT> list = new List<HistoriByrHutangDT>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;

                command.CommandText = "SELECT H.TANGGAL, H.NOMOR, H.NOBUKTI, SP.NAMA, DH.JUMLAH AS JUMLAHHUTANG, K.NAMA AS JENISKAS, H.KETERANGAN " +
                                        "FROM HUTANG H INNER JOIN SUPPLIER SP ON(SP.KODE = H.KODESUPPLIER) " +
                                        "INNER JOIN DETAILHUTANG DH ON(DH.NOMORHUTANG = H.NOMOR) INNER JOIN KAS K ON(K.KODE = H.KODEKAS) " +
                                        "WHERE H.KODETRANSAKSI = 'HT0002' AND H.TANGGAL BETWEEN '" + Awal.ToString("yyyy/MM/dd 00:00:00") +
                                        "' AND '" + Akhir.ToString("yyyy/MM/dd 23:59:59") + "' ";

                using (FbDataReader reader = command.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        HistoriByrHutangDT dt = new HistoriByrHutangDT();
                        dt.No = no;
                        dt.Tanggal = reader["Tanggal"] is System.DBNull ? DateTime.Now : DateTime.Parse(reader["Tanggal"].ToString());
                        dt.Nomor = reader["Nomor"] is System.DBNull ? string.Empty : reader["Nomor"].ToString();
                        dt.NoBukti = reader["NoBukti"] is System.DBNull ? string.Empty : reader["NoBukti"].ToString();
                        dt.Nama = reader["Nama"] is System.DBNull ? string.Empty : reader["Nama"].ToString();
                        // The detail jumlah, aliased JUMLAHHUTANG, is stored in JumlahBayar.
                        // JumlahHutang, Potongan and Saldo keep the DTO's defaults.
                        dt.JumlahBayar = reader["JUMLAHHUTANG"] is System.DBNull ? 0 : double.Parse(reader["JUMLAHHUTANG"].ToString());
                        dt.JenisKas = reader["JenisKas"] is System.DBNull ? string.Empty : reader["JenisKas"].ToString();
                        dt.Keterangan = reader["Keterangan"] is System.DBNull ? string.Empty : reader["Keterangan"].ToString();

                        list.Add(dt);
                        no++;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Decides whether a hutang entry may be deleted by throwing an Exception with a message
        /// when it may not. Every path that returns gives false. An unknown Nomor and a code
        /// matching none of the three looked-up codes also return false without throwing.
        /// </summary>
        public static bool GetCekHapusHistoriHutang(string Nomor)
        {
            bool CekHapus = false;
            string KodeTransaksi = string.Empty;

            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = MainProgram.Conn;
                command.CommandText = "select kodetransaksi from hutang where nomor=@Nomor ";
                command.Parameters.AddWithValue("@Nomor", Nomor);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // A null kodetransaksi becomes empty, which falls into the first refusal
                        // branch.
                        KodeTransaksi = reader["KodeTransaksi"] is System.DBNull ? string.Empty : reader["KodeTransaksi"].ToString();

                        if (KodeTransaksi == string.Empty)
                        {
                            throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan transaksi lain!");
                        }
                        else if (KodeTransaksi == KodeTransaksiHelper.GetKodeTransaksiDB("HUTANG USAHA"))
                        {
                            throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan transaksi pembelian!");
                        }
                        else if (KodeTransaksi == KodeTransaksiHelper.GetKodeTransaksiDB("SALDO AWAL HUTANG"))
                        {
                            throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan data supplier!");
                        }
                        else if (KodeTransaksi == KodeTransaksiHelper.GetKodeTransaksiDB("HUTANG PIHAK KETIGA"))
                        {
                            // This second command runs while the first reader is still open on the
                            // same connection.
                            using (FbCommand command2 = new FbCommand())
                            {
                                command2.CommandType = System.Data.CommandType.Text;
                                command2.Connection = MainProgram.Conn;
                                // Any detailhutang line that references this Nomor with posisi -1
                                // blocks the delete. Lines with other posisi values do not.
                                command2.CommandText = "select * from detailhutang where reftransaksi=@Nomor and posisi=-1";
                                command2.Parameters.AddWithValue("@Nomor", Nomor);

                                using (FbDataReader reader2 = command2.ExecuteReader())
                                {
                                    if (reader2.Read())
                                    {
                                        throw new Exception("Maaf data ini tidak dapat dihapus karena terkait dengan pembayaran Hutang!");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return CekHapus;
        }

        /// <summary>
        /// Returns the total balance of a supplier over all its hutang headers, without joining the
        /// supplier table. The CASE and the single-row aggregate mean a supplier with no lines
        /// yields 0.
        /// </summary>
        public static double GetSaldoHutangPerNota(string KodeSupplier)
        {
            double saldoHutang = 0;
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;
                command.CommandText = "select case when sum(dp.posisi * (dp.potongan + dp.jumlah)) is null then 0 else sum(dp.posisi * (dp.potongan + dp.jumlah)) end as SaldoHutang " +
                                        "from detailhutang dp " +
                                        "inner join hutang on (hutang.nomor=dp.nomorhutang) " +
                                        "where hutang.kodesupplier = @KodeSupplier ";
                command.Parameters.AddWithValue("@KodeSupplier", KodeSupplier);

                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        saldoHutang = reader["SaldoHutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoHutang"].ToString());
                    }

                }
            }

            return saldoHutang;
        }

        /// <summary>
        /// Passes the payment object to the SIMPANBAYARHUTANG stored procedure and runs it without
        /// reading any result. In each AddWithValue call the FbDbType argument is the initial
        /// value, which is immediately replaced through .Value by the object's field.
        /// </summary>
        public static void SimpanHutang(ByrHutangTUHT obj)
        {
            using (FbCommand command = Conn.CreateCommand())
            {
                command.CommandText = "SIMPANBAYARHUTANG";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = obj.NomorKerjasamaMitra;
                command.Parameters.AddWithValue("RefPembayaranMitra", FbDbType.Char).Value = obj.RefPembayaranMitra;
                command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.KodeCabang;
                command.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = obj.KodeTransaksi;
                command.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = obj.KodeUser;
                command.Parameters.AddWithValue("KodeSupplier", FbDbType.VarChar).Value = obj.KodeSupplier;
                command.Parameters.AddWithValue("kodekas", FbDbType.VarChar).Value = obj.KodeKas;
                command.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = obj.NoBukti;
                command.Parameters.AddWithValue("nogiro", FbDbType.Numeric).Value = obj.NoGiro;
                // The date is sent as text in yyyy/MM/dd HH:mm:ss with an invariant pattern of
                // separators, keeping the time of day. The read queries use midnight or 23:59:59
                // bounds instead.
                command.Parameters.AddWithValue("tanggal", FbDbType.VarChar).Value = obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("idshift", FbDbType.VarChar).Value = obj.IdShift;
                command.Parameters.AddWithValue("totalbayar", FbDbType.VarChar).Value = obj.TotalBayar;
                command.Parameters.AddWithValue("SaldoDeposit", FbDbType.VarChar).Value = obj.SaldoDeposit;
                command.Parameters.AddWithValue("totalpotongan", FbDbType.Numeric).Value = obj.TotalPotongan;
                command.Parameters.AddWithValue("returtanpanota", FbDbType.Numeric).Value = obj.ReturTanpaNota;
                command.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                command.Parameters.AddWithValue("status", FbDbType.VarChar).Value = obj.Status;
                command.Parameters.AddWithValue("ItemHutang", FbDbType.VarChar).Value = obj.ItemHutang;
                
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only obj.Nomor is sent to HAPUSHUTANG. The other fields of the object are ignored.
        /// </summary>
        public static void HapusHutang(ByrHutangTUHT obj)
        {
            using (FbCommand command = Conn.CreateCommand())
            {
                command.CommandText = "HAPUSHUTANG";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = obj.Nomor;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends a single Jumlah to SIMPANTAMBAHHUTANG instead of the totals, discounts and item
        /// data that SimpanHutang passes.
        /// </summary>
        public static void SimpanTambahHutang(ByrHutangTUHT obj)
        {
            using (FbCommand command = Conn.CreateCommand())
            {
                command.CommandText = "SIMPANTAMBAHHUTANG";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.KodeCabang;
                command.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = obj.KodeTransaksi;
                command.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = obj.KodeUser;
                command.Parameters.AddWithValue("KodeSupplier", FbDbType.VarChar).Value = obj.KodeSupplier;
                command.Parameters.AddWithValue("kodekas", FbDbType.VarChar).Value = obj.KodeKas;
                command.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = obj.NoBukti;
                command.Parameters.AddWithValue("tanggal", FbDbType.VarChar).Value = obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("idshift", FbDbType.VarChar).Value = obj.IdShift;
                command.Parameters.AddWithValue("Jumlah", FbDbType.VarChar).Value = obj.Jumlah;
                command.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                
                command.ExecuteNonQuery();
            }
        }

        #region SALDO AWAL SUPPLIER
        /// <summary>
        /// Lists every supplier matching the code/name search plus the optional address and kota_
        /// filters, whether or not it has a balance. The opening figure comes from a correlated
        /// subquery over hutang rows with kodetransaksi HT0001, so it is null, and then 0, when
        /// there are none. Ordering comes from GetOrderby on the supplier alias.
        /// </summary>
        public static List<DTSPSaldoAwal> GetSaldoAwalSupplier(string CariNamaOrKode, String Alamat, String Kota, string NameSorting, EnumPencarianSort sort)
        {

            string Query = string.Empty;
            string Query2 = string.Empty;
            // Empty filters add neither the clause nor its parameter. A null Alamat or Kota passes
            // the check and then throws on ToUpper.
            if (Alamat != string.Empty)
                Query = " And upper(supplier.alamat) like @Alamat ";
            if (Kota != string.Empty)
                Query2 = " And upper(supplier.kota_) like @Kota ";

            List<DTSPSaldoAwal> list = new List<DTSPSaldoAwal>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = MainProgram.Conn; 

                // supplier.kode is selected twice, so both IDSupplier and Kode are read from the
                // same value.
                command.CommandText = "select supplier.kode, supplier.nama, supplier.alamat, supplier.kode, (select sum(dp.posisi * (dp.potongan + dp.jumlah)) as saldoawal " +
                                        "from detailhutang dp inner join hutang p on (p.nomor=dp.nomorhutang) where p.kodesupplier=supplier.kode and p.kodetransaksi='HT0001') as saldoawal " +
                                        "from supplier where  (upper(supplier.kode) like @Cari or upper(supplier.nama) like @Cari) " + Query + Query2 +
                                        " " + GetOrderby("supplier", NameSorting, sort); 
                command.Parameters.AddWithValue("@Cari", "%" + CariNamaOrKode.ToUpper() + "%");
                if (Alamat != string.Empty)
                    command.Parameters.AddWithValue("@Alamat", "%" + Alamat.ToUpper() + "%");
                if (Kota != string.Empty)
                    command.Parameters.AddWithValue("@Kota", "%" + Kota.ToUpper() + "%");
                                        
                using (FbDataReader reader = command.ExecuteReader())
                {
                    int no = 1;

                    while (reader.Read())
                    {
                        DTSPSaldoAwal item = new DTSPSaldoAwal();
                        item.No = no;
                        item.IDSupplier = reader["kode"] is System.DBNull ? string.Empty : reader["kode"].ToString();
                        item.Nama = reader["Nama"] is System.DBNull ? string.Empty : reader["Nama"].ToString();
                        item.Alamat = reader["Alamat"] is System.DBNull ? string.Empty : reader["Alamat"].ToString();
                        // Math.Round with no mode rounds half to even, so 1500.5 becomes 1500 and
                        // 1501.5 becomes 1502. SaldoAwalLama copies the rounded value, not the raw
                        // sum.
                        item.SaldoAwal = reader["saldoawal"] is System.DBNull ? 0 : Math.Round(double.Parse(reader["saldoawal"].ToString()));
                        item.Kode = reader["Kode"] is System.DBNull ? string.Empty : reader["Kode"].ToString();
                        item.StatusTransaksi = false;
                        item.SaldoAwalLama = item.SaldoAwal;
                        list.Add(item);
                        no++;
                    }
                }
            }

            return list;
        }
        #endregion

        /// <summary>
        /// Builds an ORDER BY on the given alias. Only the exact keys NAMA and KODE are recognized.
        /// Any other key, including null, sorts by nama. For example, ("supplier", "KODE",
        /// Ascending) gives " order by supplier.kode asc".
        /// </summary>
        public static string GetOrderby(string Alias, string Urut, EnumPencarianSort pencarianSort)
        {
            string sort = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";

            switch (Urut)
            {
                case "NAMA":
                    return " order by " + Alias + ".nama " + sort;
                case "KODE":
                    return " order by " + Alias + ".kode " + sort;
                default:
                    return " order by " + Alias + ".nama " + sort;
            }
        }

        /// <summary>
        /// Sends the supplier opening balance to SIMPANSALDOAWALHUTANG. The SaldoAwal value is
        /// passed under the parameter name saldopiutang.
        /// </summary>
        public static void SimpanSaldoAwalHutang(DTSaldoAwalSupplier obj)
        {
            using (FbCommand command = Conn.CreateCommand())
            {
                command.CommandText = "SIMPANSALDOAWALHUTANG";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = obj.KodeUser;
                command.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.KodeCabang;
                command.Parameters.AddWithValue("saldopiutang", FbDbType.VarChar).Value = obj.SaldoAwal;
                
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums the detailhutang lines whose reftransaksi equals the argument. The inner joins keep
        /// only lines whose reftransaksi is a pembelian with an existing supplier. The CASE makes
        /// the result 0 when nothing matches.
        /// </summary>
        public static double GetSaldoCetakHutang(string Nama)
        {
            double result = 0;
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = Conn;
                command.CommandText = "select case when sum(dp.posisi * (dp.potongan + dp.jumlah)) is null then 0 else sum(dp.posisi * (dp.potongan + dp.jumlah)) end as SaldoPiutang " +
                                        "from detailhutang dp inner join hutang on (hutang.nomor=dp.nomorhutang) inner join pembelian P on (p.nomor = dp.reftransaksi) " +
                                        "INNER JOIN supplier PL ON(PL.KODE = P.kodesupplier) " +
                                        "where dp.reftransaksi= @Nama ";
                command.Parameters.AddWithValue("@Nama", Nama);

                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = reader["SaldoPiutang"] is System.DBNull ? 0 : double.Parse(reader["SaldoPiutang"].ToString());
                    }
                }
            }

            return result;
        }
    }
}
