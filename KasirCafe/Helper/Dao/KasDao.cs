/*
 * Reads and writes cash accounts (kas), cash receipts and payments, transfers between cash
 * accounts (mutasikas), opening balances and cash closings (tutuptransaksi) in a Firebird
 * database. Every method is static and runs its commands on the shared MainProgram.Conn, so that
 * connection must exist before any call, and the reader-based methods expect it to be open. Reads
 * either fill a DataTable through FbDataAdapter or walk an FbDataReader into row objects, which
 * several methods number from 1. Writes go through stored procedures or plain UPDATE and DELETE
 * statements. Reports that filter by cash first resolve a name or code to an account through
 * GetKodeKas or GetAkunKas, and both of those throw when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// Holds no fields or instance state. Each member builds its own FbCommand or FbDataAdapter on
    /// MainProgram.Conn and disposes it through using before returning.
    /// </summary>
    public class KasDao
    {
        //mengambil data kas untuk comboxbox
        public static List<string> GetKasCB()
        {
            // Returns active cash names in name order for a drop-down. GetKasNama returns the same
            // list through an equivalent query.
            List<string> Kas = new List<string>();
            using (var Cmd = new FbCommand())
            {
                Cmd.CommandText = "Select Kas.* From Kas where statusaktif = 1 order by Kas.Nama ";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                using (var rdr = Cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // A null name is kept as an empty entry rather than skipped, so the list
                        // has one entry for each active cash row.
                        string nama = rdr["Nama"] is DBNull ? string.Empty : rdr["Nama"].ToString();
                        Kas.Add(nama);
                    }
                }
            }
            return Kas;
        }

        //menampilkan kas masuk atau keluar
        public static DataTable GetKasMasukKeluar(string Nomor, EnumTransaksi ModeTransaksi)
        {
            // Fill gives the table its columns from the select list. Each detail line of the
            // transaction becomes one row, with the header fields repeated on every row. All the
            // joins are inner, so a transaction with no detail lines, or whose cash or account
            // codes have no match, gives no rows.
            DataTable dt = new DataTable();
            string Query = string.Empty;
            // KS0001 selects cash receipts and KS0002 cash payments. Any other mode returns an
            // empty table.
            if (ModeTransaksi == EnumTransaksi.KasMasuk)
                Query = @"select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, 
                tk.keterangan, tk.kodeuser, a.nama as jenisakun, 
                dtk.catatan, dtk.jumlah, dtk.kodeakun 
                From TransaksiKas tk 
                inner join Kas k on(k.kode = tk.kodekas) 
                inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) 
                inner join akun a on(a.kode = dtk.kodeakun)
                where tk.kodetransaksi = 'KS0001' and tk.nomor = @Nomor ";
            else if (ModeTransaksi == EnumTransaksi.KasKeluar)
                Query = @"select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, 
                tk.keterangan, tk.kodeuser, a.nama as jenisakun, 
                dtk.catatan, dtk.jumlah, dtk.kodeakun 
                From TransaksiKas tk 
                inner join Kas k on(k.kode = tk.kodekas) 
                inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) 
                inner join akun a on(a.kode = dtk.kodeakun) 
                where tk.kodetransaksi = 'KS0002' and tk.nomor = @Nomor ";
            else return dt;

            using (var da = new FbDataAdapter(Query, MainProgram.Conn))
            {
                da.SelectCommand.CommandType = System.Data.CommandType.Text;
                // Nomor is bound as a parameter, so it needs no quote handling, unlike the text
                // filters that other methods in this class splice into the SQL.
                da.SelectCommand.Parameters.AddWithValue("@Nomor", Nomor);
                da.Fill(dt); da.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Builds the cash book between Date1 00:00:00 and Date2 23:59:59. The rows are numbered
        /// from 1, including the opening row when it is present.
        /// </summary>
        public static List<BukuKasDT> GetBukuKas(DateTime Date1, DateTime Date2, string Operator, string JenisKas, string CariNobuktiOrKet)
        {
            // Rows are appended in display order: the opening row first when there is one, then
            // one row per journal detail line in date order.
            List<BukuKasDT> DT = new List<BukuKasDT>();

            // The opening row and the journal rows share the No counter, so the first journal row
            // is 2 when the opening row exists and 1 when it does not.
            int No = 1;
            // The operator filter matches "SEMUA" in any case, but the cash filter below matches
            // "Semua" only exactly.
            string CekOperator = Operator.ToUpper() == "SEMUA" ? string.Empty : " and j.kodeuser = '" + Operator.Replace("'", "''") + "' ";

            // A specific cash name goes through GetKodeKas, which throws when no cash account has
            // that name. That makes the whole cash book call fail.
            string CekJeniskas = JenisKas == "Semua" ?
                " in (select kodeakun from kas where kas.statusaktif = 1 ) " :
                " in (select kodeakun from kas where kas.statusaktif = 1 and kode = '" + KasDao.GetKodeKas(JenisKas.Replace("'","''")) + "' ) ";

            // This text is built the same way as CekJeniskas. For a specific name, each of the two
            // calls GetKodeKas, so the lookup runs twice. This one feeds the opening-balance
            // queries, and CekJeniskas feeds the journal query.
            string CekJeniskasJurnalHarian = JenisKas == "Semua" ?
                " in (select kodeakun from kas where kas.statusaktif = 1 ) " :
                " in (select kodeakun from kas where kas.statusaktif = 1 and kode = '" + KasDao.GetKodeKas(JenisKas.Replace("'", "''")) + "' ) ";

            // saldo carries the running balance from row to row. saldoawal holds only the stored
            // opening balances taken from the akun table.
            double saldo = 0;
            double saldoawal = 0;

            //saldo awal
            using (var cm = new FbCommand())
            {
                // With "Semua" this sums the opening balances of every active cash account into
                // one figure.
                cm.CommandText = "select SUM(saldoawal) as saldo from akun where  kode " + CekJeniskasJurnalHarian + " ";
                cm.CommandType = CommandType.Text;
                cm.Connection = MainProgram.Conn;

                // SUM without GROUP BY always yields one row. When no account matches, its value
                // is null and saldoawal stays 0.
                using (var dr = cm.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        saldoawal = dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                    }
                }
            }

            // The opening-balance row is added only when no operator filter is set. With a filter,
            // the running balance starts from 0 and there is no "Saldo Awal" row.
            if (CekOperator == string.Empty)
            {
                using (var cm = new FbCommand())
                {
                    // Movements strictly before Date1 at midnight are summed from
                    // detailjurnalharian, each signed by posisi and saldonormal. CekOperator is
                    // always empty on this path, so it adds nothing to the query text.
                    cm.CommandText = "select sum(dj.jumlah*dj.posisi*saldonormal) as Jumlah from detailjurnalharian dj " +
                        " inner join akun a on (dj.kodeakun=a.kode) " +
                        " where a.kode " + CekJeniskasJurnalHarian + CekOperator + " and tanggal < '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' ";
                        
                    cm.CommandType = CommandType.Text;
                    cm.Connection = MainProgram.Conn;

                    using (var dr = cm.ExecuteReader())
                    {
                        // This aggregate also always returns one row, so the opening row is added
                        // whenever no operator filter is set, even when there are no earlier
                        // movements.
                        if (dr.Read())
                        {
                            BukuKasDT Obj = new BukuKasDT();

                            Obj.No = No;
                            Obj.Tanggal = "-"; 
                            Obj.Nobukti = "-";
                            Obj.Keterangan = "Saldo Awal";
                            Obj.Masuk = 0;
                            Obj.Keluar = 0;
                            // The opening row is the account's stored opening balance plus every
                            // earlier signed movement, each as jumlah × posisi × saldonormal. For
                            // example, an opening balance of 500000 plus movements of +200000 and
                            // −50000 gives 650000.
                            Obj.Saldo = dr["Jumlah"] is DBNull ? saldoawal : double.Parse(dr["Jumlah"].ToString())+ saldoawal;
                            // saldo takes the opening figure so that the first journal row builds
                            // on it.
                            saldo = Obj.Saldo;
                            Obj.JenisKas = "-";
                            Obj.User = "-";
                            DT.Add(Obj);
                            No++;
                        }
                    }
                }
            }

            using (var cm = new FbCommand())
            {
                // Journal rows come from jurnal and detailjurnal, not from detailjurnalharian as
                // the opening figure does. A line is kept when its account belongs to an active
                // cash, its date falls in the range, and nobukti or keterangan contains the search
                // text, ignoring case. An empty search text keeps every line where at least one of
                // those two fields is not null. Inner joins to kas and jenistransaksi drop lines
                // whose account has no cash row or whose transaction type has no match.
                cm.CommandText = @"select j.*,dj.*,a.saldoawal,a.saldonormal, k.nama as jeniskas, jk.nama as jenistransaksi 
                from jurnal j 
                inner join detailjurnal dj on (j.refjurnal=dj.refjurnal) 
                inner join akun a on (dj.kodeakun=a.kode) 
                inner join kas k on (k.kodeakun=a.kode) 
                inner join jenistransaksi jk on (jk.kode=j.kodetransaksi) 
                where (upper(j.nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'","''") + "%' or upper(j.keterangan) like '%" + 
                CariNobuktiOrKet.ToUpper().Replace("'", "''") +
                "%') and dj.kodeakun " + CekJeniskas +  "" + CekOperator +"" +
                "and  j.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' order by tanggal ";
                cm.CommandType = CommandType.Text;
                cm.Connection = MainProgram.Conn;

                using (var dr = cm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        BukuKasDT Obj = new BukuKasDT();

                        Obj.No = No;
                        // A missing journal date is shown as 01/01/9998 without a time, while real
                        // dates keep their time, so the two display formats differ.
                        Obj.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("9998/01/01").ToString("dd/MM/yyyy") : DateTime.Parse(dr["Tanggal"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
                        // Null voucher numbers and notes become empty text, so report rows never
                        // hold null strings.
                        Obj.Nobukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        Obj.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();

                        // Only a posisi of exactly "1" counts as money in. Every other value,
                        // including null, is treated as money out.
                        if (dr["Posisi"].ToString() == "1")
                        {
                            // Jumlah is used as stored. The direction comes only from whether it
                            // lands in Masuk or Keluar, and the running-balance step below applies
                            // it.
                            Obj.Masuk = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            Obj.Keluar = 0;
                        }
                        else
                        {
                            Obj.Masuk = 0;
                            Obj.Keluar = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        }

                        // On an account with normal balance 1, receipts raise the running balance.
                        // Any other normal balance reverses the effect. For example, starting at
                        // 650000 with Masuk 100000 gives 750000 on a normal-1 account and 550000
                        // otherwise.
                        if (dr["SaldoNormal"].ToString() == "1")
                        {
                            Obj.Saldo = (saldo + Obj.Masuk) - Obj.Keluar;
                        }
                        else
                        {
                            Obj.Saldo = (saldo - Obj.Masuk) + Obj.Keluar;
                        }

                        // Each row's balance carries into the next, so the query's "order by
                        // tanggal" decides the running balances.
                        saldo = Obj.Saldo;

                        // jeniskas is the cash name joined through the account code. With "Semua",
                        // lines from every cash account share one running balance, and this column
                        // shows which cash each line belongs to.
                        Obj.JenisKas = dr["jeniskas"] is DBNull ? string.Empty : dr["jeniskas"].ToString();
                        Obj.User = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                        Obj.JenisTransaksi = dr["jenistransaksi"] is DBNull ? string.Empty : dr["jenistransaksi"].ToString();
                        // Nomor holds the journal reference (refjurnal), not a transaction number.
                        Obj.Nomor = dr["refjurnal"] is DBNull ? string.Empty : dr["refjurnal"].ToString();

                        DT.Add(Obj);
                        No++;
                    }
                }
            }

            // The list can be empty only when an operator filter is set and no journal line
            // matches, because without a filter the opening row is always added.
            return DT;
        }

        //menampilkan akun kas
        public static List<KasDT> GetKasAll(string NamaCari, bool Nonaktif, string NameSorting, EnumPencarianSort sort)
        {
            // Lists the cash accounts of one status with their current balances, numbered from 1
            // in the chosen sort order.
            List<KasDT> List = new List<KasDT>();
            // Nonaktif true lists inactive cash accounts ("0"), false lists active ones ("1").
            string Aktif = Nonaktif ? "0" : "1";
            int No = 1;
            using (var cm = new FbCommand())
            {
                // The balance is the account's saldoawal plus the signed sum of posisi × jumlah
                // over detailjurnalharian, without the saldonormal factor that GetBukuKas uses.
                // The left joins keep accounts with no movements, which fall back to saldoawal:
                // saldoawal 300000 with movements +50000 and −20000 gives 330000. NamaCari is
                // matched as an upper-cased substring of the name. The sort text from SortFilter
                // is appended after "k.", so "NAMA" descending gives order by k.nama desc.
                cm.CommandText = string.Format(@"select k.kode, k.nama, k.norekening, k.pemilik,
                case when sum(dj.posisi* dj.jumlah) is null then a.saldoawal else
                (a.saldoawal + sum(dj.posisi * dj.jumlah)) end as SaldoKas, k.keterangan from kas k
                left outer join detailjurnalharian dj on (dj.kodeakun= k.kodeakun)
                left outer join akun a on (a.kode= k.kodeakun)
                where k.statusaktif = '{0}' and upper(k.nama) like '%{1}%' group by k.kode, k.nama, k.norekening, a.saldoawal,
                k.pemilik, k.keterangan order by k.{2} ", Aktif.ToUpper().Replace("'","''"), NamaCari.ToUpper().Replace("'", "''"), SortFilter(NameSorting, sort).Trim());
                cm.CommandType = CommandType.Text;
                cm.Connection = MainProgram.Conn;

                using (var dr = cm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        KasDT Obj = new KasDT();
                        Obj.No = No;
                        Obj.Kode = dr["kode"] is DBNull ? string.Empty : dr["kode"].ToString();
                        Obj.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        Obj.NoRekening = dr["norekening"] is DBNull ? string.Empty : dr["norekening"].ToString();
                        Obj.Pemilik = dr["pemilik"] is DBNull ? string.Empty : dr["pemilik"].ToString();
                        // The balance comes back null, and is shown as 0, when the linked akun row
                        // is missing or its saldoawal is null.
                        Obj.SaldoKas = dr["saldokas"] is DBNull ? 0 : double.Parse(dr["saldokas"].ToString());
                        Obj.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();

                        List.Add(Obj);
                        No++;
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// Maps a UI column name to a sort column. Unknown names fall back to the name.
        /// </summary>
        private static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            // Only EnumPencarianSort.Descending gives desc. Every other value sorts ascending.
            string sortby = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            // Matching is exact and case-sensitive, so a lower-case "kode" falls to the default
            // and sorts by name. The result keeps a leading space, which GetKasAll trims before
            // appending it after "k.".
            switch (SortBy)
            {
                case "NAMA":
                    {
                        return " nama " + sortby;
                    }
                case "KODE":
                    {
                        return " kode " + sortby;
                    }
                default:
                    { return " Nama " + sortby; }
            }
        }

        //reload kas
        public static List<KasTUHL> GetReloadUbah(string KodeKas)
        {
            // Returns a list with at most one entry: the cash row for KodeKas with its credit-card
            // account name, balance and status. The list is empty when the code is unknown.
            List<KasTUHL> List = new List<KasTUHL>();
            using (var Cmd = new FbCommand())
            {
                // The balance here sums detailjurnal rather than detailjurnalharian, so it can
                // differ from the figure in GetKasAll.
                Cmd.CommandText = @"select k.kode,k.kodeakun,k.akunkartukredit, a.nama as akunkredit, k.nama, k.norekening, k.pemilik, 
                case when sum(dj.posisi* dj.jumlah) is null then a1.saldoawal else 
                (a1.saldoawal + sum(dj.posisi * dj.jumlah)) end as SaldoKas, 
                k.keterangan, k.statusaktif from kas k 
                left outer join detailjurnal dj on(dj.kodeakun= k.kodeakun) 
                left outer join akun a on(a.kode = k.akunkartukredit) 
                left outer join akun a1 on(a1.kode = k.kodeakun) 
                where k.kode = @KodeKas group by k.kode,k.kodeakun,k.akunkartukredit,a.nama, k.nama, k.norekening, a1.saldoawal, k.pemilik, k.keterangan,k.statusaktif order by k.kode";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@KodeKas", KodeKas);
                using (var rdr = Cmd.ExecuteReader())
                {
                    // The grouping includes k.kode and the filter fixes one code, so at most one
                    // row comes back, and only that row is read.
                    if (rdr.Read())
                    {
                        KasTUHL Obj = new KasTUHL();

                        Obj.Kode = rdr["kode"] is DBNull ? string.Empty : rdr["kode"].ToString();
                        Obj.KodeAkun = rdr["kodeakun"] is DBNull ? string.Empty : rdr["kodeakun"].ToString();
                        Obj.AkunKartuKredit = rdr["akunkartukredit"] is DBNull ? string.Empty : rdr["akunkartukredit"].ToString();
                        // NamaKartuKredit is the name of the akun row that matches
                        // akunkartukredit. It is empty when no such account is set or found.
                        Obj.NamaKartuKredit = rdr["akunkredit"] is DBNull ? string.Empty : rdr["akunkredit"].ToString();
                        Obj.Nama = rdr["Nama"] is DBNull ? string.Empty : rdr["Nama"].ToString();
                        Obj.NoRekening = rdr["norekening"] is DBNull ? string.Empty : rdr["norekening"].ToString();
                        Obj.Pemilik = rdr["pemilik"] is DBNull ? string.Empty : rdr["pemilik"].ToString();
                        Obj.SaldoKas = rdr["saldokas"] is DBNull ? 0 : double.Parse(rdr["saldokas"].ToString());
                        Obj.Keterangan = rdr["keterangan"] is DBNull ? string.Empty : rdr["keterangan"].ToString();
                        // StatusAktif stays as the stored text here, while GetKasStatusAktif turns
                        // the same column into a bool.
                        Obj.StatusAktif = rdr["statusaktif"] is DBNull ? string.Empty : rdr["statusaktif"].ToString();
                        List.Add(Obj);
                    }
                }
            }
            return List;
        }

        //mendapatkan kode kas
        public static string GetKodeKas(string NamaKas)
        {
            // Looks up the cash by name, ignoring case, and returns its code. When several rows
            // share a name, only the first one read is used.
            string Kode = string.Empty;

            using (var Cmd = new FbCommand())
            {
                Cmd.CommandText = "Select Kas.Kode From Kas where upper(Nama) = '" + NamaKas.ToUpper().Replace("'","''") + "' ";
                Cmd.CommandType = CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Kode = rdr["Kode"] is DBNull ? string.Empty : rdr["Kode"].ToString();
                    }
                }
            }

            // An unknown name and a null code both end here, so callers such as GetBukuKas get an
            // exception instead of an empty code.
            if (Kode == string.Empty) throw new Exception("Kode kas tidak ditemukan!");

            return Kode;
        }

        //mendapatkan status AKTIF KAS
        public static bool GetKasStatusAktif(string Kode)
        {
            // Status stays false for an unknown code, a null flag, or any stored value other than
            // "1".
            bool Status = false;

            using (var Cmd = new FbCommand())
            {
                Cmd.CommandText = "Select StatusAktif From Kas where kode = @Kode ";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@Kode", Kode);
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Status = rdr["StatusAktif"] is DBNull ? false : rdr["StatusAktif"].ToString() == "1" ? true : false;
                    }
                }
            }

            return Status;
        }

        //mendapatkan kodeakun kas
        public static string GetAkunKas(string KodeKas)
        {
            // Resolves a cash code to the akun code it posts to. GetTSaldoAwalKas and the daily
            // receipt and payment totals depend on this lookup.
            string Kode = string.Empty;

            using (var Cmd = new FbCommand())
            {
                Cmd.CommandText = "Select Kas.KodeAkun From Kas where Kas.Kode = @KodeKas ";
                Cmd.CommandType = CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@KodeKas", KodeKas);
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Kode = rdr["KodeAkun"] is DBNull ? string.Empty : rdr["KodeAkun"].ToString();
                    }
                }
            }

            // A missing cash row and a null account code both throw here, with the same message
            // GetKodeKas uses.
            if (Kode == string.Empty) throw new Exception("Kode kas tidak ditemukan!");

            return Kode;
        }

        //print mutasi kas
        public static List<MutasiKasDT> GetMutasiKasDT(DateTime Date1, DateTime Date2)
        {
            // Returns transfers between Date1 00:00:00 and Date2 23:59:59 for printing. The query
            // has no ORDER BY, so rows arrive in whatever order the database returns them.
            List<MutasiKasDT> List = new List<MutasiKasDT>();

            using (var Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // The two inner joins to kas leave out any transfer whose source cash (kodekas1)
                // or target cash (kodekas2) has no kas row.
                Cmd.CommandText = @"select mk.tanggal, mk.nomor, mk.nobukti, k1.nama as KasAsal, 
                k2.nama as KasTujuan, mk.jumlah, mk.keterangan, mk.kodeuser from mutasikas mk 
                inner join kas k1 on(k1.kode = mk.kodekas1) 
                inner join kas k2 on(k2.kode = mk.kodekas2) 
                where mk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' ";

                using (var rdr = Cmd.ExecuteReader())
                {
                    // Numbering starts at 1 on each call and follows reader order.
                    int No = 1;
                    while (rdr.Read())
                    {
                        MutasiKasDT Obj = new MutasiKasDT();

                        Obj.No = No;
                        // A missing date becomes 01/01/9998.
                        Obj.Tanggal = rdr["Tanggal"] is DBNull ? DateTime.Parse("9998/01/01") : DateTime.Parse(rdr["Tanggal"].ToString());
                        Obj.Nomor = rdr["Nomor"] is DBNull ? string.Empty : rdr["Nomor"].ToString();
                        Obj.NoBukti = rdr["NoBukti"] is DBNull ? string.Empty : rdr["NoBukti"].ToString();
                        Obj.KasAsal = rdr["KasAsal"] is DBNull ? string.Empty : rdr["KasAsal"].ToString();
                        Obj.KasTujuan = rdr["KasTujuan"] is DBNull ? string.Empty : rdr["KasTujuan"].ToString();
                        Obj.Jumlah = rdr["Jumlah"] is DBNull ? 0 : double.Parse(rdr["Jumlah"].ToString());
                        Obj.Keterangan = rdr["Keterangan"] is DBNull ? string.Empty : rdr["Keterangan"].ToString();
                        Obj.User = rdr["KodeUser"] is DBNull ? string.Empty : rdr["KodeUser"].ToString();

                        List.Add(Obj);
                        No++;
                    }
                }
            }

            return List;
        }

        //mendapatkan DetailMutasiKas
        public static DataTable GetListMutasiKAs(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string KasAsal, string KasTujuan, string Operator, string NameSorting, EnumPencarianSort sort)
        {
            // Unlike GetMutasiKasDT, this filters and sorts the transfers and returns a DataTable
            // whose columns are the select list.
            DataTable dt = new DataTable();
            // The operator value is upper-cased before comparing, so it only matches user codes
            // stored in upper case.
            string CekOperator = Operator.ToUpper() == "SEMUA" ? string.Empty : " and mk.kodeuser = '" + Operator.ToUpper().Replace("'", "''") + "' ";
            // KasAsal and KasTujuan are compared with "SEMUA" exactly, so "Semua" is treated as a
            // cash name. The names themselves are bound as parameters rather than spliced into the
            // SQL.
            string CekKasAsal = KasAsal == "SEMUA" ? string.Empty : "and k1.nama = @KasAsal ";
            string CekKasTujuan = KasTujuan == "SEMUA" ? string.Empty : "and k2.nama = @KasTujuan ";
            // The search text is matched as an upper-cased substring of nobukti or keterangan. The
            // ORDER BY comes from FilterKasMasuk: "KAS ASAL" descending gives order by kodekas1
            // desc, which sorts by cash code rather than by the name shown.
            string Query = @"select mk.tanggal, mk.nomor, mk.nobukti, k1.nama as KasAsal, 
            k2.nama as KasTujuan, mk.jumlah, mk.keterangan, mk.kodeuser from mutasikas mk 
            inner join kas k1 on(k1.kode = mk.kodekas1) 
            inner join kas k2 on(k2.kode = mk.kodekas2) 
            where mk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + 
            CekOperator + CekKasAsal + CekKasTujuan +
            "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(mk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
            "order by " + KasDao.FilterKasMasuk(NameSorting, sort) + " ";
            using (var da = new FbDataAdapter(Query, MainProgram.Conn))
            {
                da.SelectCommand.CommandType = System.Data.CommandType.Text;
                // Each parameter is added only when its placeholder is in the query, because the
                // query text and the parameter list must match.
                if (CekKasAsal != string.Empty) da.SelectCommand.Parameters.AddWithValue("@KasAsal", KasAsal);
                if (CekKasTujuan != string.Empty) da.SelectCommand.Parameters.AddWithValue("@KasTujuan", KasTujuan);
                da.Fill(dt); da.Dispose();
            }
            return dt;

        }

        /// <summary>
        /// Adds, edits or deletes a cash account through a stored procedure chosen by Perintah. Any
        /// other command does nothing.
        /// </summary>
        public static void SimpanKas(BaseTUHL Perintah, KasTUHL obj)
        {
            // The command is created from MainProgram.Conn, so it needs no separate Connection
            // assignment. Each branch sets its own procedure name, command type and inputs before
            // executing.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                if (Perintah == BaseTUHL.Tambah)
                {
                    Cmd.CommandText = "SIMPANKAS";
                    Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    Cmd.Parameters.AddWithValue("Kode", FbDbType.Char).Value = obj.Kode;
                    Cmd.Parameters.AddWithValue("KodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                    Cmd.Parameters.AddWithValue("AkunKartuKredit", FbDbType.Char).Value = obj.AkunKartuKredit;
                    Cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                    Cmd.Parameters.AddWithValue("NoRekening", FbDbType.VarChar).Value = obj.NoRekening;
                    Cmd.Parameters.AddWithValue("Pemilik", FbDbType.VarChar).Value = obj.Pemilik;
                    Cmd.Parameters.AddWithValue("SaldoKas", FbDbType.Numeric).Value = obj.SaldoKas;
                    Cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                    Cmd.ExecuteNonQuery();
                }
                else if (Perintah == BaseTUHL.Ubah)
                {
                    // An edit sends the same fields as an add, plus StatusAktif and StatusUbah (as
                    // stsubah), so an edit can also change the active flag.
                    Cmd.CommandText = "ubahKas";
                    Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    Cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                    Cmd.Parameters.AddWithValue("kodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                    Cmd.Parameters.AddWithValue("akunkartukredit", FbDbType.Char).Value = obj.AkunKartuKredit;
                    Cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                    Cmd.Parameters.AddWithValue("NoRekening", FbDbType.Date).Value = obj.NoRekening;
                    Cmd.Parameters.AddWithValue("Pemilik", FbDbType.VarChar).Value = obj.Pemilik;
                    Cmd.Parameters.AddWithValue("SaldoKas", FbDbType.VarChar).Value = obj.SaldoKas;
                    Cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                    Cmd.Parameters.AddWithValue("StatusAktif", FbDbType.VarChar).Value = obj.StatusAktif;
                    Cmd.Parameters.AddWithValue("stsubah", FbDbType.VarChar).Value = obj.StatusUbah;
                    Cmd.ExecuteNonQuery();
                }
                else if (Perintah == BaseTUHL.Hapus)
                {
                    // Deleting needs only the cash code and its account code.
                    Cmd.CommandText = "HapusKas";
                    Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    Cmd.Parameters.AddWithValue("Kode", FbDbType.Char).Value = obj.Kode;
                    Cmd.Parameters.AddWithValue("KodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                    Cmd.ExecuteNonQuery();
                }
            }
        }

        //mendapatkan data kas
        public static string GetNamaKas(string KodeKas)
        {
            // Returns the name for a code. The result is empty when the code is unknown or the
            // name is null, and unlike GetKodeKas this never throws for a missing row.
            string Nama = string.Empty;
            string SQL = @"select Nama from kas where kode = @KodeKas ";

            using (FbCommand Cmd = new FbCommand())
            {
                Cmd.CommandText = SQL;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@KodeKas", KodeKas);
                using (FbDataReader rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Nama = rdr["Nama"] is DBNull ? string.Empty : rdr["Nama"].ToString();
                    }
                }
            }

            return Nama;
        }

        //mendapatkan list kas untuk combobox
        public static List<string> GetKasNama()
        {
            List<string> List = new List<string>();

            using (var Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                Cmd.CommandText = @"select k.nama from kas k where k.statusaktif = 1 order by k.nama";

                using (var rdr = Cmd.ExecuteReader())
                {                    
                    while (rdr.Read())
                    {
                        string Nama = rdr["nama"] is DBNull ? string.Empty : rdr["nama"].ToString();
                        List.Add(Nama);
                    }
                }
            }

            return List;
        }

        //mendapatkan saldo yang tersedia di Kas
        public static double GetSaldoKas(string KodeKas)
        {
            // Returns one cash account's current balance: its account's saldoawal plus the signed
            // sum of posisi × jumlah over detailjurnal, the same source GetReloadUbah uses. For
            // example, saldoawal 500000 with lines of +200000 and −50000 gives 650000.
            double Saldo = 0;

            // The CASE turns a missing sum into 0, so an account with no lines still returns its
            // opening balance. Because the join to akun is inner, a cash with no matching account
            // gives no row, and Saldo stays 0.
            string SQL = @"select case when sum(dj.posisi * dj.jumlah) is null then 0 else sum(dj.posisi * dj.jumlah) end +  
                (a.saldoawal) as SaldoKas from kas k 
                inner join akun a on (a.kode = k.kodeakun) 
                left outer join detailjurnal dj on (dj.kodeakun = a.kode) 
                where k.kode = @KodeKas group by a.saldoawal ";

            using (FbCommand Cmd = new FbCommand())
            {
                Cmd.CommandText = SQL;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@KodeKas", KodeKas);
                using (FbDataReader rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // A null result, which the addition yields when saldoawal is null, also
                        // becomes 0.
                        Saldo = rdr["SaldoKas"] is DBNull ? 0 : double.Parse(rdr["SaldoKas"].ToString());
                    }
                }
            }

            return Saldo;
        }

        //menyimpan data kas masuk atau keluar
        public static string SimpanKasMasukOrKeluar(KasMasukOrKeluarDT Obj)
        {
            // Posts one cash receipt or payment through SIMPANTRANSAKSIKAS. PosisiKas and Status
            // are sent as small integers, NomorKerjasamaMitra is always sent empty, and
            // StatusTransaksiMitra is always sent as 0.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "SIMPANTRANSAKSIKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                Cmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang;
                Cmd.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = Obj.KodeKas;
                Cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                Cmd.Parameters.AddWithValue("kodepartner", FbDbType.Char).Value = Obj.KodePartner;
                Cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti;
                Cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal;
                Cmd.Parameters.AddWithValue("idshift", FbDbType.Integer).Value = Obj.IdShift;
                Cmd.Parameters.AddWithValue("subtotal", FbDbType.Numeric).Value = Obj.Subtotal;
                Cmd.Parameters.AddWithValue("posisikas", FbDbType.SmallInt).Value = Obj.PosisiKas;
                Cmd.Parameters.AddWithValue("status", FbDbType.SmallInt).Value = Obj.Status;
                Cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                Cmd.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.VarChar).Value = string.Empty;
                Cmd.Parameters.AddWithValue("StatusTransaksiMitra", FbDbType.SmallInt).Value = 0;
                Cmd.Parameters.AddWithValue("itemkas", FbDbType.VarChar).Value = Obj.Itemkas;

                // the procedure returns the new NOMOR (KM…/KK…) that the cash slip prints
                return Cmd.ExecuteScalar().ToString();
            }
        }

        //menghapus data kas masuk atau keluar
        public static void HapusKasMasukOrKeluar(TransaksiKasDT Obj)
        {
            // Only Obj.Nomor is read and passed to HAPUSTRANSAKSIKAS.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "HAPUSTRANSAKSIKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                Cmd.ExecuteNonQuery();
            }
        }

        //menyimpan mutasi kas
        public static void SimpanMutasiKas(TMutasiKas Obj)
        {
            // kodekas1 is the source cash and kodekas2 the target, matching how the transfer
            // queries join k1 as KasAsal and k2 as KasTujuan. Each side also carries its own
            // branch code.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "SIMPANMUTASIKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                Cmd.Parameters.AddWithValue("kodecabang1", FbDbType.Char).Value = Obj.KodeCabang1;
                Cmd.Parameters.AddWithValue("kodecabang2", FbDbType.Char).Value = Obj.KodeCabang2;
                Cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                Cmd.Parameters.AddWithValue("idshift", FbDbType.Integer).Value = Obj.IdShift;
                // The timestamp is sent as "yyyy/MM/dd HH:mm:ss" text rather than as a DateTime.
                Cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                Cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti;
                Cmd.Parameters.AddWithValue("kodekas1", FbDbType.Char).Value = Obj.KodeKas1;
                Cmd.Parameters.AddWithValue("kodekas2", FbDbType.Char).Value = Obj.KodeKas2;
                Cmd.Parameters.AddWithValue("jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                Cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                Cmd.ExecuteNonQuery();
            }
        }

        //menghapus mutasi kas
        public static void HapusMutasiKas(TMutasiKas Obj)
        {
            // HapusTutupTransaksi runs this same procedure for the transfer a closing created.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "HAPUSMUTASIKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                Cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets the active flag to 1 for true and 0 for false.
        /// </summary>
        public static void GetNonaktif(string Kode, bool StatusAktif)
        {
            // Writes the active flag of one cash row. An unknown code changes no row and raises
            // nothing, because the affected-row count is not checked.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "UPDATE KAS SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                Cmd.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                Cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps a UI column name to an ORDER BY column for cash transfers. Any unknown name sorts
        /// by date.
        /// </summary>
        private static string FilterKasMasuk(string SortBy, EnumPencarianSort pencarianSort)
        {
            // Used by GetListMutasiKAs. The keys are upper-case column captions, and the caller
            // adds the ORDER BY keyword in front of the result.
            string sortby = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + sortby;
                case "KAS ASAL":
                    return " kodekas1 " + sortby;
                case "KAS TUJUAN":
                    return " kodekas2 " + sortby;
                case "JUMLAH":
                    return " jumlah " + sortby;
                default:
                    return " TANGGAL " + sortby;
            }
        }

        //mendapatkan data pengaturan saldo awal kas
        public static List<KasSaldoAwal> GetSaldoAwalKas(string TextCari, string TextUrut, EnumPencarianSort sort)
        {
            // Lists every cash account, active or not, with its account's opening balance for
            // editing, since the query has no status filter.
            List<KasSaldoAwal> List = new List<KasSaldoAwal>();
            using (var Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // TextCari is matched as an upper-cased substring of the code or the name. The
                // inner join to akun leaves out any cash whose account code has no akun row. The
                // ORDER BY clause comes from GetOrderby on the alias kas.
                Cmd.CommandText = @"select kas.kode, kas.nama, akun.saldoawal, kas.kodeakun from kas 
                inner join akun on(akun.kode= kas.kodeakun) where (upper(kas.kode) like 
                '%" + TextCari.ToUpper().Replace("'", "''") + "%' or upper(kas.nama) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') " + KasDao.GetOrderby("kas", TextUrut, sort);

                using (var rdr = Cmd.ExecuteReader())
                {
                    int No = 1; 
                    while (rdr.Read())
                    {
                        KasSaldoAwal Obj = new KasSaldoAwal();

                        Obj.No = No;
                        Obj.IDKas = rdr["kode"] is DBNull ? string.Empty : rdr["kode"].ToString();
                        Obj.Nama = rdr["Nama"] is DBNull ? string.Empty : rdr["Nama"].ToString();
                        Obj.SaldoAwal = rdr["saldoawal"] is DBNull ? 0 : double.Parse(rdr["saldoawal"].ToString());
                        Obj.Kode = rdr["kodeakun"] is DBNull ? string.Empty : rdr["kodeakun"].ToString();
                        Obj.StatusTransaksi = false;
                        // The loaded balance is kept next to the editable one, and StatusTransaksi
                        // starts false for every row.
                        Obj.SaldoAwalLama = Obj.SaldoAwal;
                        List.Add(Obj);
                        No++;
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// Builds a full ORDER BY clause on the given alias. Any value other than "KODE" sorts by
        /// name.
        /// </summary>
        public static string GetOrderby(string Alias, string Urut, EnumPencarianSort pencarianSort)
        {
            // Unlike SortFilter, the result already begins with "order by" and names the alias.
            // For example, ("kas", "KODE", Descending) gives " order by kas.kode desc".
            string sortby = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (Urut)
            {
                case "NAMA":
                    return " order by " + Alias + ".nama " + sortby;
                case "KODE":
                    return " order by " + Alias + ".kode " + sortby;
                default:
                    return " order by " + Alias + ".nama " + sortby;
            }
        }

        /// <summary>
        /// Saves one opening balance per account code through the procedure.
        /// </summary>
        public static void SimpanSaldoAwalKas(DTSaldoAwalKas obj)
        {
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                // Only the account code and the new balance are sent, with obj.SaldoAwal going in
                // as saldokas.
                Cmd.CommandText = "SIMPANSALDOAWALKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = obj.KodeAkun;
                Cmd.Parameters.AddWithValue("saldokas", FbDbType.Char).Value = obj.SaldoAwal;
                Cmd.ExecuteNonQuery();
            }  
        }

        /// <summary>
        /// Returns the balance before Date1: the account's opening balance plus all earlier signed
        /// movements, each part rounded on its own. For example, 1000.4 and 250.6 give 1000 + 251 =
        /// 1251.
        /// </summary>
        public static double GetTSaldoAwalKas(string KodeKas, DateTime Date1)
        {
            // sawal adds up both parts of the figure, and each part is rounded before it is added.
            double sawal = 0;
            using (var Cmd = new FbCommand())
            {
                // This throws if the cash code has no linked account, before any query runs.
                string KodeAkun = KasDao.GetAkunKas(KodeKas);
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // The account code put into this query is the one GetAkunKas read from kas, not
                // the caller's input.
                Cmd.CommandText = "select saldoawal from akun where kode='" + KodeAkun + "' ";
                using (var rdr = Cmd.ExecuteReader())
                {                    
                    if (rdr.Read())
                    {
                        sawal += rdr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(rdr["saldoawal"].ToString()));
                    }
                }
            }
            using (var Cmd = new FbCommand())
            {
                // GetAkunKas runs again here, a second lookup for the same code.
                string KodeAkun = KasDao.GetAkunKas(KodeKas);
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // Movements strictly before Date1 at midnight are summed from detailjurnalharian,
                // each signed by posisi and saldonormal as in GetBukuKas's opening row. COALESCE
                // counts a line with a null factor as 0.
                Cmd.CommandText = string.Format(@"select sum(coalesce(jumlah*posisi*saldonormal,0)) as saldoawal from detailjurnalharian
                inner join akun on (detailjurnalharian.kodeakun=akun.kode)
                where tanggal < '{0}' and detailjurnalharian.kodeakun = '{1}'
                group by akun.saldoawal", Date1.ToString("yyyy/MM/dd 00:00:00"), KodeAkun);
                using (var rdr = Cmd.ExecuteReader())
                {                    
                    if (rdr.Read())
                    {
                        // With no earlier movements the grouped query returns no row, so only the
                        // opening balance is left.
                        sawal += rdr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(rdr["saldoawal"].ToString()));
                    }
                }
            }
            // Math.Round uses banker's rounding by default. An opening balance of 1000000 with
            // earlier movements summing to 250000.5 therefore gives 1000000 + 250000 = 1250000.
            return sawal;
        }

        /// <summary>
        /// Sums the money-in (posisi 1) amounts for the account on Date1's calendar day only, from
        /// 00:00:00 to 23:59:59. The total is rounded to a whole number, and 0 when there is
        /// nothing.
        /// </summary>
        public static double GetTPemasukkanKas(string KodeKas, DateTime Date1)
        {
            // Reads from jurnal and detailjurnal, not from detailjurnalharian as GetTSaldoAwalKas
            // does, and the amounts are not multiplied by saldonormal.
            double Pemasukkan = 0;
            using (var Cmd = new FbCommand())
            {
                string KodeAkun = KasDao.GetAkunKas(KodeKas);
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // The CASE already turns an empty sum into 0, so the DBNull check below is a
                // second guard. For example, receipts of 100000.4 and 50000 on that day give
                // 150000.
                Cmd.CommandText = @"select case when sum(jumlah) is null 
                then 0 else sum(jumlah) end as pemasukkan from detailjurnal 
                inner join jurnal on(detailjurnal.refjurnal= jurnal.refjurnal) 
                where tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date1.ToString("yyyy/MM/dd 23:59:59") + @"' 
                and kodeakun = '" + KodeAkun + @"' and posisi = 1 ";
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Pemasukkan = rdr["pemasukkan"] is DBNull ? 0 : Math.Round(double.Parse(rdr["pemasukkan"].ToString()));
                    }
                }               
            }
            return Pemasukkan;
        }

        /// <summary>
        /// Works like GetTPemasukkanKas, but for money-out (posisi −1) amounts on Date1's calendar
        /// day.
        /// </summary>
        public static double GetTPengeluaranKas(string KodeKas, DateTime Date1)
        {
            double Pengeluaran = 0;
            using (var Cmd = new FbCommand())
            {
                // Rounding and the zero fallback work as in GetTPemasukkanKas. Only posisi = -1
                // rows are summed, and their jumlah values are added as stored, with no change of
                // sign.
                string KodeAkun = KasDao.GetAkunKas(KodeKas);
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                Cmd.CommandText = @"select case when sum(jumlah) is null 
                then 0 else sum(jumlah) end as pengeluaran from detailjurnal 
                inner join jurnal on(detailjurnal.refjurnal= jurnal.refjurnal) 
                where tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date1.ToString("yyyy/MM/dd 23:59:59") + @"' 
                and kodeakun = '" + KodeAkun + @"' and posisi = -1 ";
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        Pengeluaran = rdr["pengeluaran"] is DBNull ? 0 : Math.Round(double.Parse(rdr["pengeluaran"].ToString()));
                    }
                }
            }
            return Pengeluaran;
        }

        public static bool GetCekTanggalTutupTransaksi(DateTime TglTrasnsaksi, string KodeKas)
        {
            // Tgl starts as the transaction date, so it stays that date when the account has no
            // closing row at all.
            DateTime Tgl = TglTrasnsaksi;
            using (var Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // The latest closing is taken as the row with the highest id for this cash
                // account, not the latest date.
                Cmd.CommandText = "select tt.tanggal from tutuptransaksi tt where tt.kodekas = @KodeKas1 " +
                    "and tt.id = (select max(id) from tutuptransaksi where kodekas = @KodeKas2)";
                // The same code is bound twice because the outer query and the MAX subquery each
                // use their own placeholder.
                Cmd.Parameters.AddWithValue("@KodeKas1", KodeKas);
                Cmd.Parameters.AddWithValue("@KodeKas2", KodeKas);
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // When the cash account has no closing, the transaction date itself is
                        // used as the last closing date.
                        Tgl = rdr["tanggal"] is DBNull ? TglTrasnsaksi : DateTime.Parse(rdr["tanggal"].ToString());
                    }
                }

                DateTime dd = Tgl.Date;
                DateTime d = TglTrasnsaksi.AddDays(-1).Date;

                if (TglTrasnsaksi.ToShortDateString() == Tgl.ToShortDateString())
                {
                    return false;
                }
                else if (Tgl.ToShortDateString() == TglTrasnsaksi.AddDays(-1).ToShortDateString())
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True only when this user has at least one closing on the calendar date of Tanggal,
        /// ignoring the time of day.
        /// </summary>
        public static bool GetCekOperatorTutup(string KodeUser, DateTime Tanggal)
        {
            // Cek stays false unless a row comes back with a non-empty user code.
            bool Cek = false;            
            using (var Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // The user code is fixed by the filter, so DISTINCT returns at most one row.
                Cmd.CommandText = "select distinct KODEUSER FROM TUTUPTRANSAKSI WHERE CAST(TANGGAL AS DATE)='" + Tanggal.ToString("yyyy/MM/dd") + "' AND KODEUSER = @KodeUser ";
                Cmd.Parameters.AddWithValue("@KodeUser", KodeUser);
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // A row whose user code reads as empty counts as no closing.
                        if (!string.IsNullOrEmpty(rdr["KodeUser"].ToString())) Cek = true;
                        else Cek = false;
                    }
                    else
                    {
                        Cek = false;
                    }
                }
                return Cek;
            }
        }

        /// <summary>
        /// The closing stores both the recorded and the counted amount, plus the amount deposited.
        /// The date is sent as "yyyy/MM/dd HH:mm:ss" text.
        /// </summary>
        public static void SimpanTutupTransaksi(TUHLTutupTransaksi obj)
        {
            // Sends both branch codes, both cash codes, the shift, user and otorisasi, and the
            // penyesuaian flag as a small integer, together with the three amounts.
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = "SIMPANTUTUPTRANSAKSI";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                Cmd.Parameters.AddWithValue("kodecabang1", FbDbType.Char).Value = obj.KodeCabang1;
                Cmd.Parameters.AddWithValue("kodecabang2", FbDbType.Char).Value = obj.KodeCabang2;
                Cmd.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = obj.KodeKas;
                Cmd.Parameters.AddWithValue("kodekas2", FbDbType.Char).Value = obj.KodeKas2;
                Cmd.Parameters.AddWithValue("idshift", FbDbType.Integer).Value = obj.IdShift;
                Cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = obj.KodeUser;
                Cmd.Parameters.AddWithValue("otorisasi", FbDbType.VarChar).Value = obj.Otorisasi;
                Cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                Cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = obj.NoBukti;
                Cmd.Parameters.AddWithValue("jumlahtercatat", FbDbType.Numeric).Value = obj.JumlahTercatat;
                Cmd.Parameters.AddWithValue("jumlahsebenarnya", FbDbType.Numeric).Value = obj.JumlahSebenarnya;
                Cmd.Parameters.AddWithValue("jumlahsetor", FbDbType.Numeric).Value = obj.JumlahSetor;
                Cmd.Parameters.AddWithValue("penyesuaian", FbDbType.SmallInt).Value = obj.Penyesuaian;
                Cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;

                Cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Undoes a closing in steps: the closing row, then its cash transfer, then the cash-count
        /// journal and the cash count itself. Each step is a separate command, so a failure part
        /// way leaves the earlier deletions done.
        /// </summary>
        public static void HapusTutupTransaksi(DTTutupTransaksi obj)
        {
            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = @"DELETE FROM TUTUPTRANSAKSI WHERE ID=@ID;";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Parameters.AddWithValue("@ID", FbDbType.Char).Value = obj.ID;
                Cmd.ExecuteNonQuery();
            }

            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                // This is the same procedure HapusMutasiKas calls, given here the closing's own
                // transfer number.
                Cmd.CommandText = "HAPUSMUTASIKAS";
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorMutasiKas;
                Cmd.ExecuteNonQuery();
            }

            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                // Journal details are removed before the journal header they share the reference
                // number with.
                Cmd.CommandText = @"DELETE FROM DETAILJURNAL WHERE REFJURNAL=@NOMOR;";
                Cmd.CommandType = System.Data.CommandType.Text;
                // The cash-count number also serves as the journal reference, so the same
                // NomorPerhitunganKas selects the detail lines, the journal header and the
                // cash-count row.
                Cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                Cmd.ExecuteNonQuery();
            }

            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = @"DELETE FROM JURNAL WHERE REFJURNAL=@NOMOR;";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                Cmd.ExecuteNonQuery();
            }

            using (FbCommand Cmd = MainProgram.Conn.CreateCommand())
            {
                Cmd.CommandText = @"DELETE FROM PERHITUNGANKAS WHERE NOMOR=@NOMOR;";
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                Cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Lists closings between Date1 00:00:00 and Date2 23:59:59, with the asset and target cash
        /// taken from the closing's transfer.
        /// </summary>
        public static List<DTTutupTransaksi> GetDataTutupTransaksi(DateTime Date1, DateTime Date2, string User, string Penyesuaian)
        {
            // Returns one row per closing, numbered from 1 in date order.
            List<DTTutupTransaksi> List = new List<DTTutupTransaksi>();

            // Any value other than "Semua", matched exactly, is turned into a stored id by
            // StatusHelper.IDPenyesuaianKas and compared with the cash count's penyesuaian.
            string CekPenyesuaian = Penyesuaian == "Semua" ? string.Empty : " and phk.penyesuaian = '" + StatusHelper.IDPenyesuaianKas(Penyesuaian) + "' ";
            // "Semua" becomes an empty pattern, so like '%%' matches every operator. Any other
            // value matches as a case-insensitive substring of the user code.
            string CekUser = User == "Semua" ? string.Empty : User;

            using (var Cmd = new FbCommand())
            {
                // The inner joins to perhitungankas, mutasikas and both kas rows mean a closing
                // whose cash count, transfer or cash row is missing is not listed.
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                // Selisih is counted minus recorded. For example, 95000 counted against 100000
                // recorded gives −5000.
                Cmd.CommandText = @"select tutuptransaksi.tanggal, tutuptransaksi.kodeuser,k1.nama as KasAsal,k2.nama as KasTujuan, 
                tutuptransaksi.jumlahtercatat, tutuptransaksi.jumlahsebenarnya, 
                (tutuptransaksi.jumlahsebenarnya - tutuptransaksi.jumlahtercatat) as Selisih, tutuptransaksi.jumlahsetor, phk.penyesuaian, tutuptransaksi.keterangan,tutuptransaksi.nomorperhitungankas,tutuptransaksi.nomormutasikas, tutuptransaksi.ID 
                from tutuptransaksi 
                inner join perhitungankas phk on(phk.nomor = tutuptransaksi.nomorperhitungankas) 
                inner join mutasikas mk on(mk.nomor = tutuptransaksi.nomormutasikas) 
                inner join kas k1 on(k1.kode = mk.kodekas1) 
                inner join kas k2 on(k2.kode = mk.kodekas2) 
                where tutuptransaksi.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + @"' 
                and upper(tutuptransaksi.kodeuser) like '%" + CekUser.ToUpper().Replace("'", "''") + "%' " + CekPenyesuaian +
                "order by tutuptransaksi.tanggal";

                using (var rdr = Cmd.ExecuteReader())
                {
                    int No = 1;
                    while (rdr.Read())
                    {
                        DTTutupTransaksi Obj = new DTTutupTransaksi();
                        Obj.No = No;
                        // A closing without a date is shown with the current time.
                        Obj.Tanggal = rdr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(rdr["tanggal"].ToString());
                        Obj.Operator = rdr["kodeuser"] is DBNull ? string.Empty : rdr["kodeuser"].ToString();
                        Obj.KasAsal = rdr["KasAsal"] is DBNull ? string.Empty : rdr["KasAsal"].ToString();
                        Obj.KasTujuan = rdr["KasTujuan"] is DBNull ? string.Empty : rdr["KasTujuan"].ToString();
                        Obj.Tercatat = rdr["jumlahtercatat"] is DBNull ? 0 : double.Parse(rdr["jumlahtercatat"].ToString());
                        Obj.JmlHitung = rdr["jumlahsebenarnya"] is DBNull ? 0 : double.Parse(rdr["jumlahsebenarnya"].ToString());
                        // Selisih is read from the query's computed column rather than
                        // recalculated here.
                        Obj.Selisih = rdr["selisih"] is DBNull ? 0 : double.Parse(rdr["selisih"].ToString());
                        Obj.Setor = rdr["jumlahsetor"] is DBNull ? 0 : double.Parse(rdr["jumlahsetor"].ToString());
                        // A null adjustment shows as "Tanpa Penyesuaian". Other values are turned
                        // into text by StatusHelper.
                        Obj.Penyesuaian = rdr["penyesuaian"] is DBNull ? "Tanpa Penyesuaian" : StatusHelper.PenyesuaianKas(rdr["penyesuaian"].ToString());
                        Obj.Keterangan = rdr["keterangan"] is DBNull ? string.Empty : rdr["keterangan"].ToString();
                        Obj.NomorPerhitunganKas = rdr["nomorperhitungankas"] is DBNull ? string.Empty : rdr["nomorperhitungankas"].ToString();
                        Obj.NomorMutasiKas = rdr["nomormutasikas"] is DBNull ? string.Empty : rdr["nomormutasikas"].ToString();
                        // ID is kept as text, and HapusTutupTransaksi deletes the closing row by
                        // it.
                        Obj.ID = rdr["ID"] is DBNull ? string.Empty : rdr["ID"].ToString();
                        List.Add(Obj);
                        No++;
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// True when any closing, for any cash account, has a timestamp later than Tanggal.
        /// </summary>
        public static bool GetTutupTransaksiTanggal(DateTime Tanggal)
        {
            // Only whether a row exists matters, so the first later closing makes the result true.
            // The comparison is strict: with a closing at 10:00:00, a Tanggal of 09:59:59 gives
            // true and one of 10:00:00 gives false.
            bool SudahAda = false;
            string SQL = @"SELECT cast(TANGGAL AS timestamp) AS TANGGAL from tutuptransaksi where '" + Tanggal.ToString("yyyy/MM/dd HH:mm:ss") + "' < tanggal";
            using (var Cmd = new FbCommand())
            {
                Cmd.CommandText = SQL;
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = MainProgram.Conn;
                using (var rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        SudahAda = rdr["Tanggal"] is DBNull ? false : true;
                    }
                }
            }
            return SudahAda;
        }

        /// <summary>
        /// Returns the date of the cash account's latest closing as "yyyy/MM/dd 23:59:59". For
        /// example, a last closing at 2/3 10:15 yields that day at 23:59:59. With no closing, the
        /// result is the day before Date1 at 23:59:59.
        /// </summary>
        public static string GetCekTutupTransaksi(string KodeKas, DateTime Date1)
        {
            // TglKemarin starts as the day before Date1 at 23:59:59. For example, Date1 on day D
            // yields day D−1 at 23:59:59 when no row is read.
            string TglKemarin = Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59");

            // MAX picks the latest stored timestamp for this cash, whereas
            // GetCekTanggalTutupTransaksi picks the row with the highest id.
            string SQL = @"select distinct MAX(TANGGAL) AS TANGGAL FROM TUTUPTRANSAKSI WHERE KODEKAS = @KodeKas";
            using (FbCommand Cmd = new FbCommand())
            {
                Cmd.CommandText = SQL;
                Cmd.Connection = MainProgram.Conn;
                Cmd.Parameters.AddWithValue("@KodeKas", KodeKas);
                using (FbDataReader rdr = Cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // MAX over no rows still returns one row holding null, so the fallback here is
                        // what covers a cash account with no closings.
                        TglKemarin = rdr["TANGGAL"] is DBNull ? Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59") : DateTime.Parse(rdr["TANGGAL"].ToString()).ToString("yyyy/MM/dd 23:59:59");
                    }
                }
            }

            // The result is text in the same yyyy/MM/dd HH:mm:ss form that the queries in this
            // class splice into their SQL.
            return TglKemarin;
        }
    }
}
