/*
 * Builds SQL command text as plain strings for sales, customers, payables, receivables, stock
 * counts, cash book, attendance, salary advances, commissions, payroll and a cloud-registration
 * table; it never runs them, so callers execute the returned text. Most report methods take a date
 * range and append " 23:59:59" to the end date so that whole last day is included. Values are
 * quoted inline after passing through EscapeSql or EscapeMySql. The static Get* helpers turn a
 * comma-separated list of names into an " and upper(column) in (...)" fragment, which
 * QueryPenjualan concatenates into its WHERE clauses.
 */
using System;
using System.Linq;
using MobileService.Model.Entity;

namespace MobileService.Helper
{
    /// <summary>
    /// Report and CRUD builders are instance methods, and the filter helpers and connection
    /// settings are static, so the helpers can be used without an instance.
    /// </summary>
    public class QueryHelper
    {

        /// <summary>
        /// These static fields are read from application settings once, when the class is first
        /// used; a settings change made later is not picked up by these fields.
        /// </summary>
        public static string AlamatServer = Properties.Settings.Default.AlamatServer;
        public static string Port = Properties.Settings.Default.Port;
        public static string ServerDataCloud = "websocket";
        /// <summary>
        /// Reads the same two settings as AlamatServer and Port, so the local and default pairs
        /// start out equal.
        /// </summary>
        public static string AlamatServerLocal = Properties.Settings.Default.AlamatServer;
        public static string PortLocal = Properties.Settings.Default.Port;
        /// <summary>
        /// A fixed string held as shared state; nothing in this class reads it or ServerDataCloud,
        /// though the queries at the end of the class do name a "websocket" schema directly.
        /// </summary>
        public static string Type = "dev";

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal, e.g. O'NEIL becomes
        /// O''NEIL. Null is returned as null, and C# concatenation and string.Format both turn null
        /// into an empty string, so a null value ends up as '' in the SQL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Used for the MySQL-style statements at the end of the class. Backslashes are doubled as
        /// well as quotes, because MySQL by default treats a backslash inside a string literal as
        /// an escape, so a value ending in a backslash would otherwise escape the closing quote.
        /// For example, ab\ becomes ab\\.
        /// </summary>
        private static string EscapeMySql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }


        /// <summary>
        /// Builds the sales report as one derived table: active sales rows, optionally UNIONed with
        /// active sales-return rows. Every text filter is uppercased before it reaches the helpers,
        /// so their "SEMUA" case and the upper(...) comparisons line up, and a null argument throws
        /// NullReferenceException at ToUpper. Rows whose transaction type is named 'PENJUALAN
        /// MITRA' are excluded from both halves.
        /// </summary>
        public string QueryPenjualan(string tglAwal, string tglAkhir, string Pelanggan, string Operator, string Tipetransaksi, string Jenistransaksi, string Gudang)
        {

            // Each filter is either an empty string or a fragment that starts with " and ", so the
            // fragments can be appended one after another onto an existing WHERE clause in any
            // order.
            string filterGudang = GetGudang(Gudang.ToUpper());
            string filterUser = GetOperator(Operator.ToUpper(), "p");
            string filterUserRp = GetOperatorRp(Operator.ToUpper());
            // Only the sales half gets this filter; the return half has no statuspenjualan column
            // and is not narrowed by it. For example, KREDIT gives " and p.statuspenjualan in (1)
            // ".
            string filterJenisTransaksi = " and p.statuspenjualan in (" + GetJenisTransaksi(Jenistransaksi.ToUpper()) + ") ";
            string filterPelanggan = GetPelanggan(Pelanggan.ToUpper(), "pl");
            // Returns are added unless the type is "tanpa retur" in any letter case, and any other
            // value keeps them. Return rows get statuspenjualan -1 and a negated total, and tunai
            // is negated only when statusretur is 2, otherwise 0. The inner join to
            // detailreturpenjualan yields one row per detail line and also drops returns that have
            // no detail lines, so DISTINCT collapses the copies. The fragments use the aliases rp,
            // g and pl that this half defines, which is why the operator filter comes from
            // GetOperatorRp.
            string queryRetur = Tipetransaksi.ToUpper() == "tanpa retur".ToUpper() ? string.Empty : @" union
					select
						distinct
						rp.tanggal,
						rp.nomor,
						rp.nobukti,
						rp.kodetransaksi,
						pl.kode,
                        pl.nama,
						-1 as statuspenjualan,
						rp.totalharga * -1 as total,
						case when rp.statusretur = 2 then
							rp.totalharga * -1
						else
							0
						end as tunai,
						0 as kredit,
						0 as kartukredit,
                        0 as kartudebit,
						coalesce(k.nama, '-') as namakas,
						rp.keterangan,
						rp.kodeuser
					from returpenjualan rp
					inner join detailreturpenjualan drp on(drp.nomorreturpenjualan = rp.nomor)
					inner join gudang g on(g.kode = rp.kodegudang)
					inner join pelanggan pl on(pl.kode= rp.kodepelanggan)  
					INNER JOIN jenistransaksi JT ON (JT.kode = rp.kodetransaksi)
					left outer join kas k on rp.kodekas = k.kode
					where JT.nama <> 'PENJUALAN MITRA' and rp.statusaktif=1
					and rp.tanggal between '" + EscapeSql(tglAwal) + "' and '" + EscapeSql(tglAkhir) + " 23:59:59' " + filterUserRp + filterGudang + filterPelanggan + @" ";

            // The sales half uses the aliases p, g and pl, which must match the aliases hard-coded
            // in the filter fragments. UNION, not UNION ALL, also removes any sale row that is
            // identical to another row.
            string query = @"select * from (
						select
						p.tanggal,
						p.nomor,
						p.nobukti,
						p.kodetransaksi,
						pl.kode,
                        pl.nama,
						p.statuspenjualan,
						p.totalharga as total,
						p.tunai, 
						p.kredit,
						p.kartukredit,
						p.kartudebit,
						coalesce(k.nama, '-') as namakas,
						p.keterangan,
						p.kodeuser
					from penjualan p
					inner join gudang g on(g.kode = p.kodegudang)
					inner join pelanggan pl on(pl.kode= p.kodepelanggan)   
					INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi)
					left outer join kas k on p.kodekas = k.kode
					where JT.nama <> 'PENJUALAN MITRA' and p.statusaktif=1 " + filterJenisTransaksi + @"
					and p.tanggal between '" + EscapeSql(tglAwal) + "' and '" + EscapeSql(tglAkhir) + " 23:59:59' " + filterUser + filterGudang + filterPelanggan + queryRetur + ")";

            return query;
        }


        /// <summary>
        /// Maps a payment type to the statuspenjualan values for an IN list: TUNAI gives 0, KREDIT
        /// gives 1, and anything else, including empty, gives both. Matching is case-sensitive, so
        /// callers pass uppercase text.
        /// </summary>
        private static string GetJenisTransaksi(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "TUNAI":
                    return @"0";
                case "KREDIT":
                    return "1";
                default:
                    return "0,1";
            }
        }

        /// <summary>
        /// Lists sales and returns by customer-name substring within a date range. Returns keep the
        /// same sign rules as in QueryPenjualan: total is negated, and tunai is negated only when
        /// statusretur is 2.
        /// </summary>
        public string QueryPenjualanByName(string tglAwal, string tglAkhir, string nama)
        {
            // The template goes through string.Format, so any literal brace added to it must be
            // written as {{ or }}. The name and date filters sit on the outer query, so they apply
            // to the union of both halves.
            string query = @"
						select
							tanggal,
							nobukti,
							kode,
							case when nama is null then
								'PELANGGAN'
							else
								nama
							end as nama,
							tunai,
							kredit,
							total
						from (
							select
								p.tanggal,
								p.nobukti,
								pl.kode,
								pl.nama ,
								p.tunai,
								p.kredit,
								p.totalharga as total
							from penjualan p
							inner join pelanggan pl on(pl.kode= p.kodepelanggan)    
							where p.statusaktif=1
							and p.statuspenjualan in (0,1)
							union
							select
								rp.tanggal,
								rp.nobukti,
								pl.kode, 
								pl.nama,
								case when rp.statusretur = 2 then
									rp.totalharga * -1
								else
									0
								end as tunai,
								0 as kredit,
								rp.totalharga * -1 as total
							from returpenjualan rp
							inner join pelanggan pl on(pl.kode= rp.kodepelanggan)
							where rp.statusaktif=1
						)
						where upper(nama) like '%{0}%'
                        AND tanggal between '{1}' AND '{2} 23:59:59'
                        order by tanggal";

            // {0} is the uppercased name, matched with LIKE against upper(nama) so the search
            // ignores case. A % or _ in the name still acts as a LIKE wildcard. A null nama throws
            // at ToUpper.
            query = string.Format(query, EscapeSql(nama.ToUpper()), EscapeSql(tglAwal), EscapeSql(tglAkhir));

            return query;
        }


        /// <summary>
        /// Returns "" for an empty value or for SEMUA (exact, case-sensitive), otherwise an IN
        /// filter on the nama column, qualified by paramJoin unless paramJoin is empty. For
        /// example, "kas a, kas b" with the default alias gives " and upper(k.nama) in ('KAS A',
        /// 'KAS B')".
        /// </summary>
        public static string GetJenisKas(string jenis, string paramJoin = "k")
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    if (paramJoin == "")
                    {
                        // Each item is trimmed, so spaces around commas do not matter, but empty
                        // items are kept: "A," yields ('A', ''). A null argument reaches Split and
                        // throws, because the switch only matches the two literal cases.
                        var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                        // Each item is uppercased here and compared with upper(column) in SQL, so
                        // callers do not need to uppercase; quotes are doubled the same way
                        // EscapeSql does it.
                        var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                        return " and upper(nama) in " + resultkeyword;
                    }
                    else
                    {
                        var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                        var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                        return " and upper(" + paramJoin + ".nama) in " + resultkeyword;
                    }

            }
        }

        /// <summary>
        /// Same split, trim, uppercase and IN pattern as GetJenisKas, always qualified by paramJoin
        /// (default b) on the nama column.
        /// </summary>
        public static string GetJenisBarang(string JenisBarang, string paramJoin = "b")
        {
            switch (JenisBarang)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = JenisBarang.Split(',').Select(item => item.Trim()).ToArray();
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(" + paramJoin + ".nama) in " + resultkeyword;
            }
        }

        /// <summary>
        /// Same IN-list pattern, but on the namamerk column of the paramJoin alias.
        /// </summary>
        public static string GetMerkBarang(string MerkBarang, string paramJoin = "b")
        {
            switch (MerkBarang)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = MerkBarang.Split(',').Select(item => item.Trim()).ToArray();
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(" + paramJoin + ".namamerk) in " + resultkeyword;
            }
        }

        /// <summary>
        /// Filters on the kodeuser column. An empty paramJoin leaves the column unqualified, which
        /// only works where a single table in the query has kodeuser. QueryPenjualan uses the p
        /// alias for the sales half.
        /// </summary>
        public static string GetOperator(string jenis, string paramJoin = "p")
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    if (paramJoin == "")
                    {
                        var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                        var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                        return " and upper(kodeuser) in " + resultkeyword;
                    }
                    else
                    {
                        var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                        var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                        return " and upper(" + paramJoin + ".kodeuser) in " + resultkeyword;
                    }
            }
        }

        /// <summary>
        /// Same operator filter fixed to the rp alias, because the return half of QueryPenjualan
        /// names its table rp rather than p.
        /// </summary>
        public static string GetOperatorRp(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(rp.kodeuser) in " + resultkeyword;
            }
        }

        /// <summary>
        /// Filters on customer name through the paramJoin alias (default pl). QueryPenjualan relies
        /// on both of its halves joining pelanggan as pl.
        /// </summary>
        public static string GetPelanggan(string jenis, string paramJoin = "pl")
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(" + paramJoin + ".nama) in " + resultkeyword;
            }
        }

        /// <summary>
        /// Fixed to the sp alias, so it fits only queries that join supplier as sp, such as the
        /// payable queries below.
        /// </summary>
        public static string GetSupplier(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray(); ;
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(sp.nama) in " + resultkeyword;
            }
        }



        /// <summary>
        /// Fixed to the g alias. Both halves of QueryPenjualan join gudang as g so this one
        /// fragment can be appended to each. For example, "gudang a" gives " and upper(g.nama) in
        /// ('GUDANG A')".
        /// </summary>
        public static string GetGudang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray(); ;
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(g.nama) in " + resultkeyword;
            }
        }


        /// <summary>
        /// Same IN-list pattern on the nama column of the paramJoin alias (default s).
        /// </summary>
        public static string GetSales(string jenis, string paramJoin = "s")
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var arraykeyword = jenis.Split(',').Select(item => item.Trim()).ToArray(); ;
                    var resultkeyword = "(" + String.Join(", ", arraykeyword.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(" + paramJoin + ".nama) in " + resultkeyword;
            }
        }

        /// <summary>
        /// Lists every customer ordered by code, with no filter.
        /// </summary>
        public string QueryPelanggan()
        {
            string query = @"select 
                            kode, 
                            nama, 
                            alamat, 
                            kota_ 
                        from pelanggan 
                        order by kode";
            return query;
        }

        /// <summary>
        /// Customer search by case-insensitive name substring; a null nama throws at ToUpper.
        /// </summary>
        public string QueryPelangganByName(string nama)
        {
            string query = @"
						select 
							kode, 
							nama, 
							alamat, 
							kota_ 
						from pelanggan 
                        WHERE upper(nama) like '%{0}%'
                        order by kode";
            // Uppercasing happens before escaping, and neither step changes the quotes, so O'neil
            // becomes O''NEIL and is matched against upper(nama).
            query = string.Format(query, EscapeSql(nama.ToUpper()));

            return query;
        }

        /// <summary>
        /// Builds an INSERT for one customer. The column order kode, nama, kota_, alamat must stay
        /// in step with the value order below, and a null property is written as an empty string.
        /// </summary>
        public string QueryPelangganSave(Pelanggan obj)
        {

            var kode = EscapeSql(obj.Kode);
            var nama = EscapeSql(obj.Nama);
            var alamat = EscapeSql(obj.Alamat);
            var kota = EscapeSql(obj.Kota_);

            // Values are placed in the column order of the list, with kota before alamat even
            // though the locals are declared the other way round.
            string query = @"insert into pelanggan(pelanggan.kode, pelanggan.nama, pelanggan.kota_, pelanggan.alamat)values('" + kode + "', '" + nama + "', '" + kota + "', '" + alamat + "');";
            return query;
        }
        /// <summary>
        /// Updates name, address and city of the row whose kode matches; kode itself cannot be
        /// changed this way. If no row has that kode, the statement changes nothing.
        /// </summary>
        public string QueryPelangganUpdate(Pelanggan obj)
        {
            var kode = EscapeSql(obj.Kode);
            var nama = EscapeSql(obj.Nama);
            var alamat = EscapeSql(obj.Alamat);
            var kota = EscapeSql(obj.Kota_);

            string query = @"update pelanggan set pelanggan.nama = '" + nama + "', pelanggan.alamat= '" + alamat + "', pelanggan.kota_ = '" + kota + "'  WHERE pelanggan.kode = '" + kode + "';";
            return query;
        }
        /// <summary>
        /// Deletes by kode only; the other properties of obj are ignored.
        /// </summary>
        public string QueryPelangganDelete(Pelanggan obj)
        {
            var kode = EscapeSql(obj.Kode);

            string query = @"delete from pelanggan where pelanggan.kode = '" + kode + "';";
            return query;
        }

        #region  Hutang


        /// <summary>
        /// Gives one row per supplier with a balance summed over all payable detail lines, with no
        /// date limit.
        /// </summary>
        public string QueryHutang()
        {
            // Each detail adds posisi × (potongan + jumlah). If posisi holds 1 or -1, lines (1, 0,
            // 100) and (-1, 10, 60) give 100 − 70 = 30. Suppliers with no detail rows drop out
            // because of the inner joins.
            string query = @"
						select
							sp.kode,
							sp.nama,
                            sp.alamat,
							sum(dh.posisi * (dh.potongan + dh.jumlah)) as Saldo
						from detailhutang dh
						inner join hutang h on(h.nomor = dh.nomorhutang)
						inner join supplier sp on(sp.kode = h.kodesupplier)
						group by
							sp.kode,
							sp.nama,
							sp.alamat 
            ";
            return query;
        }

        /// <summary>
        /// Same balance as QueryHutang, limited before grouping to suppliers whose upper-cased name
        /// contains the search text.
        /// </summary>
        public string QueryHutangByName(string nama)
        {
            string query = @"
						select
							sp.kode,
							sp.nama,
							sp.alamat,
							sum(dh.posisi * (dh.potongan + dh.jumlah)) as Saldo
						from detailhutang dh
						inner join hutang h on(h.nomor = dh.nomorhutang)
						inner join supplier sp on(sp.kode = h.kodesupplier)
						where upper(sp.nama) like '%{0}%'
						group by
							sp.kode,
							sp.nama,
							sp.alamat
							";

            query = string.Format(query, EscapeSql(nama.ToUpper()));
            return query;
        }

        /// <summary>
        /// Receivable balance per customer, worked out like the payable balance, but grouped and
        /// returned by nomorkartu, name and address instead of customer code.
        /// </summary>
        public string QueryPiutang()
        {
            string query = @"
						select
							pl.nomorkartu,
							pl.nama,
							pl.alamat,
							sum(dp.posisi * (dp.potongan + dp.jumlah)) as Saldo
						from detailpiutang dp
						inner join piutang p on(p.nomor = dp.nomorpiutang)
						inner join pelanggan pl on(pl.kode = p.kodepelanggan)
						group by 
                            pl.nomorkartu, 
                            pl.nama, 
                            pl.alamat";
            return query;
        }

        /// <summary>
        /// Name-filtered receivable balance; the LIKE condition is applied before grouping, so only
        /// matching customers are summed.
        /// </summary>
        public string QueryPiutangByName(string nama)
        {
            string query = @"
						select
							pl.nomorkartu,
							pl.nama,
							pl.alamat,
							sum(dp.posisi * (dp.potongan + dp.jumlah)) as Saldo
						from detailpiutang dp
						inner join piutang p on(p.nomor = dp.nomorpiutang)
						inner join pelanggan pl on(pl.kode = p.kodepelanggan)
						where upper(pl.nama) like '%{0}%'
						group by 
                            pl.nomorkartu, 
                            pl.nama, 
                            pl.alamat
							";

            query = string.Format(query, EscapeSql(nama.ToUpper()));
            return query;
        }
        #endregion


        #region StokOpname

        /// <summary>
        /// Lists confirmed (status 1) stock-count lines in the date range, oldest first.
        /// </summary>
        public string QueryStokOpname(string TglAwal, string TglAkhir)
        {

            // NilaiSelisih is purchase price times difference. For example, 5000 × -2 gives
            // -10000. penyesuaian falls back to '-' when no akun row matches the left join. The
            // start date gets 00:00:00 and the end date 23:59:59, so both days count in full.
            string query = @"
						select
                            dso.kodebarang as kode,
                            b.nama,
                            so.nobukti as nomor,
                            so.tanggal,
                            so.keterangan,
                            sb.nama as satuan,
                            dso.jumlahtercatat as JmlTercatat,
                            dso.jumlahfisik as JmlFisik,
                            dso.jumlahselisih as Selisih,
                            dso.hargabeli1 as HargaBeli,
                            (dso.hargabeli1* dso.jumlahselisih) as NilaiSelisih,
                            case when a.nama is null then
                                '-'
                            else
                                a.nama
                            end as penyesuaian
                        from detailstokopname dso
                        inner join stokopname so on(so.nomor = dso.nomorstokopname)
                        inner join barang b on(b.kode = dso.kodebarang)
                        inner join satuanbarang sb on(sb.id = dso.idsatuan)
                        left outer join akun a on(a.kode = dso.akunpenyesuaian)
                        where so.status=1
                        and so.tanggal between '" + EscapeSql(TglAwal) + @" 00:00:00' and '" + EscapeSql(TglAkhir) + @" 23:59:59'
                        order by
                            tanggal asc";
            return query;
        }

        /// <summary>
        /// Same stock-count listing narrowed to item names containing the search text. Here
        /// penyesuaian is a.nama directly, so it comes back null, not '-', when no adjustment
        /// account matches.
        /// </summary>
        public string QueryStokOpnameByName(string nama, string TglAwal, string TglAkhir)
        {
            string query = @"
						select
                            dso.kodebarang as kode,
                            b.nama,
                            so.nobukti as nomor,
                            so.tanggal,
                            so.keterangan,
                            sb.nama as satuan,
                            dso.jumlahtercatat as JmlTercatat,
                            dso.jumlahfisik as JmlFisik,
                            dso.jumlahselisih as Selisih,
                            dso.hargabeli1 as HargaBeli,
                            (dso.hargabeli1* dso.jumlahselisih) as NilaiSelisih,
                            a.nama as penyesuaian
                        from detailstokopname dso
                        inner join stokopname so on(so.nomor = dso.nomorstokopname)
                        inner join barang b on(b.kode = dso.kodebarang)
                        inner join satuanbarang sb on(sb.id = dso.idsatuan)
                        left outer join akun a on(a.kode = dso.akunpenyesuaian)
                        where so.status=1
                        AND upper(b.nama) like '%{2}%'
                        and so.tanggal between '{0} 00:00:00' and '{1} 23:59:59'
                        order by
                            tanggal asc";
            // Argument order matches the placeholders: the dates fill {0} and {1}, and the
            // uppercased name fills {2}.
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir), EscapeSql(nama.ToUpper()));

            return query;
        }



        #endregion

        #region BukuKas

        /// <summary>
        /// Cash-book lines: journal detail rows on accounts that appear in active kas rows, in the
        /// date range, excluding transaction code KS0003.
        /// </summary>
        public string QueryBukuKas(string tglAwal, string tglAkhir)
        {
            // posisi 1 puts jumlah in masuk and -1 puts it in keluar; any other posisi value shows
            // 0 in both. One journal can give several rows if it touches several cash accounts.
            string query = @"
                        select
                            jurnal.tanggal,
                            jurnal.refjurnal,
                            jurnal.nobukti,
                            jurnal.kodetransaksi,
                            jenistransaksi.nama as keterangan,
                            case when detailjurnal.posisi = 1 then
                                detailjurnal.jumlah
                            else
                                0
                            end as masuk,
                            case when detailjurnal.posisi = -1 then
                                detailjurnal.jumlah
                            else
                                0
                            end as keluar,
                            akun.nama as jeniskas 
                        from detailjurnal
                        inner join jurnal on (jurnal.refjurnal = detailjurnal.refjurnal)
                        inner join jenistransaksi on (jenistransaksi.kode = jurnal.kodetransaksi)
                        inner join akun on (detailjurnal.kodeakun = akun.kode)
                        where detailjurnal.kodeakun in (
                            select
                                kodeakun
                            from kas
                            where kas.statusaktif = 1
                        )
                        and jurnal.kodetransaksi <> 'KS0003'
                        and jurnal.tanggal between '{0}' and '{1} 23:59:59'
                        order by tanggal";
            query = string.Format(query, EscapeSql(tglAwal), EscapeSql(tglAkhir));
            return query;
        }


        /// <summary>
        /// Cash-book lines whose transaction type name or account name contains the search text.
        /// </summary>
        public string QueryBukuKasByKeterangan(string nama, string tglAwal, string tglAkhir)
        {
            string query = @"
                        select
                            jurnal.tanggal,
                            jurnal.nobukti,
                            jenistransaksi.nama as keterangan,
                            case when detailjurnal.posisi = 1 then
                                detailjurnal.jumlah
                            else
                                0
                            end as masuk,
                            case when detailjurnal.posisi = -1 then
                                detailjurnal.jumlah
                            else
                                0
                            end as keluar,
                            akun.nama as jeniskas 
                        from detailjurnal
                        inner join jurnal on (jurnal.refjurnal = detailjurnal.refjurnal)
                        inner join jenistransaksi on (jenistransaksi.kode = jurnal.kodetransaksi)
                        inner join akun on (detailjurnal.kodeakun = akun.kode)
                        where detailjurnal.kodeakun in (
                            select
                                kodeakun
                            from kas
                            where kas.statusaktif = 1
                        )
                        and (upper(jenistransaksi.nama) like '%{2}%' OR (upper(akun.nama)) like '%{3}%')
                        and jurnal.tanggal between '{0}' and '{1} 23:59:59'
                        order by tanggal";
            // The same uppercased name is passed twice, once for {2} (transaction type) and once
            // for {3} (account name), so a match on either one keeps the row.
            query = string.Format(query, EscapeSql(tglAwal), EscapeSql(tglAkhir), EscapeSql(nama.ToUpper()), EscapeSql(nama.ToUpper()));
            return query;
        }

        /// <summary>
        /// Gives one opening balance: saldoawal of the selected active cash accounts plus their
        /// journal movements dated strictly before tglAkhir, so the given day itself is not
        /// included.
        /// </summary>
        public string QueryBukuKasSaldoAwal(string tglAkhir, string namakas)
        {
            // Only the exact lowercase "semua" is cleared here; the result is then passed to
            // KasRepository.GetJenisKas, not to this class's own GetJenisKas.
            if (namakas == "semua")
            {
                namakas = "";
            }
            // UNION ALL keeps both partial sums even when they are equal; plain UNION would merge
            // two equal sums and drop one. Movements count as jumlah × posisi × saldonormal. With
            // saldoawal 1000 and one movement of 200 with posisi 1 and saldonormal 1, the result
            // is 1200. The coalesce calls give 0 when there are no rows.
            string query =
            @"select coalesce(sum(saldo), 0) as saldo from (
                        select coalesce(sum(saldoawal), 0) as saldo from akun
                        where kode in (select kodeakun from kas where kas.statusaktif = 1 {1} )
                        union all
                        select coalesce(sum(dj.jumlah*dj.posisi*saldonormal), 0) as saldo from detailjurnal dj
                        inner join jurnal j on (dj.refjurnal=j.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        where kode in (select kodeakun from kas where kas.statusaktif = 1 {1} )
                        and tanggal < '{0}')";
            // The fragment from KasRepository.GetJenisKas is inserted as returned into both {1}
            // slots, inside the kas subqueries, so it must filter on kas columns without an alias.
            return string.Format(query, EscapeSql(tglAkhir), MobileService.Model.Repository.KasRepository.GetJenisKas(namakas));
        }


        #endregion

        #region Absensi

        /// <summary>
        /// Attendance rows whose clock-in time falls in the date range, sorted by employee name.
        /// </summary>
        public string QueryAbsensi(string TglAwal, string TglAkhir)
        {
            string query = @"
						select
                            pg.nama,
                            absensi.jammasuk,
                            absensi.jamkeluar,
                            absensi.tarif_,
                            absensi.keterangan
                        from absensi
                        inner join pegawai pg on (pg.kode = absensi.kodepegawai)
                        where absensi.jammasuk between '{0}' and '{1} 23:59:59'
                        order by  Nama asc";
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir));
            return query;


        }

        /// <summary>
        /// Attendance narrowed to employee names containing the search text; a null nama throws at
        /// ToUpper.
        /// </summary>
        public string QueryAbsensiByName(string nama, string TglAwal, string TglAkhir)
        {
            string query = @"
						select
                            pg.nama,
                            absensi.jammasuk,
                            absensi.jamkeluar,
                            absensi.tarif_,
                            absensi.keterangan
                        from absensi
                        inner join pegawai pg on (pg.kode = absensi.kodepegawai)
                        where upper(pg.nama) like '%{2}%'
                        and absensi.jammasuk between '{0}' and '{1} 23:59:59'
                        order by  Nama asc";
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir), EscapeSql(nama.ToUpper()));
            return query;

        }

        #endregion

        #region Kasbon
        /// <summary>
        /// Salary-advance balance per employee: jumlah × posisi summed per employee and position,
        /// keeping only positive totals.
        /// </summary>
        public string QueryKasbon()
        {
            // Employees whose advances net to zero or less are left out by the outer jumlah > 0
            // filter. An employee with no matching jabatan row drops out at the inner join.
            string query = @"
						select
                            kodepegawai,
                            namapegawai,
                            jabatan,
                            jumlah
                        from (
                            select
                                kbn.kodepegawai,
                                pg.nama as NamaPegawai,
                                jb.nama as jabatan,
                                sum(kbn.jumlah*posisi) as jumlah
                            from kasbon kbn
                            inner join pegawai pg on(pg.kode = kbn.kodepegawai)
                            inner join jabatan jb on(jb.id = pg.idjabatan)
                            group by
                                kbn.kodepegawai,pg.nama, jb.nama
                            )
                        where jumlah > 0
                        order by
                            namapegawai asc";
            return query;
        }

        /// <summary>
        /// Same balance, narrowed to employees whose name or position name contains the search
        /// text.
        /// </summary>
        public string QueryKasbonByName(string nama)
        {
            string query = @"
						select
                            kodepegawai,
                            namapegawai,
                            jabatan,
                            jumlah
                        from (
                            select
                                kbn.kodepegawai,
                                pg.nama as NamaPegawai,
                                jb.nama as jabatan,
                                sum(kbn.jumlah*posisi) as jumlah
                            from kasbon kbn
                            inner join pegawai pg on(pg.kode = kbn.kodepegawai)
                            inner join jabatan jb on(jb.id = pg.idjabatan)
                            where upper(pg.nama) like '%{0}%'
                            or upper(jb.nama) like '%{0}%'
                            group by
                                kbn.kodepegawai,pg.nama, jb.nama
                            )
                        where jumlah > 0
                        order by
                            namapegawai asc";
            // {0} appears twice in the template, so one argument fills both the employee-name and
            // position-name tests. Both tests depend only on the employee, so either all of an
            // employee's advances are summed or none are.
            query = string.Format(query, EscapeSql(nama.ToUpper()));
            return query;
        }
        #endregion

        #region Komisi


        /// <summary>
        /// Commission lines on active sales in the date range, oldest first. Lines with a zero
        /// rupiah commission are left out.
        /// </summary>
        public string QueryKomisi(string TglAwal, string TglAkhir)
        {
            // TotalJual is price times quantity. For example, 15000 × 3 gives 45000. The percent
            // and rupiah commission columns are returned as stored.
            string query = @"
						select
                            dp.nomorpenjualan,
                            p.tanggal,
                            pg.nama as namapegawai,
                            b.nama,
                            (dp.hargajual * dp.jumlah) as TotalJual,
                            dp.komisipegawaipersen,
                            dp.komisipegawairp
                        from detailpenjualan dp
                        inner join barang b on(b.kode = dp.kodebarang)
                        inner join penjualan p on(p.nomor = dp.nomorpenjualan)
                        inner Join Pegawai pg on (pg.kode=dp.kodepegawai)
                        where dp.komisipegawairp <> 0
                        and (dp.komisipegawaipersen <> 0 or dp.komisipegawairp <> 0)
                        and p.statusaktif = 1
                        and p.tanggal between '{0}' and '{1} 23:59:59'
                        order by
                            p.tanggal asc";
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir));
            return query;
        }

        /// <summary>
        /// Commission lines for employees whose name contains the search text; the other conditions
        /// are the same as in QueryKomisi.
        /// </summary>
        public string QueryKomisiByName(string nama, string TglAwal, string TglAkhir)
        {
            string query = @"
						select
                            dp.nomorpenjualan,
                            p.tanggal,
                            pg.nama as namapegawai,
                            b.nama,
                            (dp.hargajual * dp.jumlah) as TotalJual,
                            dp.komisipegawaipersen,
                            dp.komisipegawairp
                        from detailpenjualan dp
                        inner join barang b on(b.kode = dp.kodebarang)
                        inner join penjualan p on(p.nomor = dp.nomorpenjualan)
                        inner Join Pegawai pg on (pg.kode=dp.kodepegawai)
                        where 
                        upper(pg.nama) like '%{2}%'
                        and dp.komisipegawairp <> 0
                        and (dp.komisipegawaipersen <> 0 or dp.komisipegawairp <> 0)
                        and p.statusaktif = 1
                        and p.tanggal between '{0}' and '{1} 23:59:59'
                        order by
                            p.tanggal asc";

            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir), EscapeSql(nama.ToUpper()));

            return query;
        }


        #endregion

        #region Gaji


        /// <summary>
        /// Payroll rows whose BULANGAJI lies between the two values, compared as given. Each row
        /// has its total and whether and when it was paid.
        /// </summary>
        public string QueryGaji(string TglAwal, string TglAkhir)
        {
            // TOTALGAJI is (GAJIKOTOR + PENGHASILAN) − POTONGAN. For example, (3000000 + 500000) −
            // 200000 gives 3300000. STATUS is 'BELUM' when no payment detail refers to the payroll
            // number, otherwise 'SUDAH', and TGLBAYAR is '-' or the payment date. The payment
            // subqueries are scalar, so they need at most one payment row per payroll. The JABATAN
            // join drops employees with no matching position, even though no JABATAN column is
            // selected.
            string query = @"
						SELECT
                            P.BULANGAJI,
                            P.NOMOR as nomorpegawai,
                            PG.NAMA AS NAMAPEGAWAI,
                            P.GAJIKOTOR,
                            P.PENGHASILAN,
                            P.POTONGAN,
                            ((P.GAJIKOTOR + P.PENGHASILAN) - P.POTONGAN) AS TOTALGAJI,
                            CASE WHEN (
                                SELECT
                                    PEMBAYARANGAJI.NOMOR
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                            ) IS NULL THEN
                                'BELUM'
                            ELSE
                                'SUDAH' END AS STATUS,
                            CASE WHEN (
                                SELECT
                                    PEMBAYARANGAJI.TANGGAL
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                            ) IS NULL THEN
                                '-'
                            ELSE
                                (SELECT
                                    PEMBAYARANGAJI.TANGGAL
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                                ) END AS TGLBAYAR,
                            P.KETERANGAN,
                            P.KODEUSER
                        FROM PENGGAJIAN P
                        INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI)
                        INNER JOIN JABATAN JB ON(JB.ID=PG.IDJABATAN)
                        WHERE P.BULANGAJI BETWEEN '{0}' AND '{1}'
                        ORDER BY
                            P.TANGGAL";
            // Only the two period bounds are substituted; they are escaped but not reformatted.
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir));
            return query;
        }

        /// <summary>
        /// Same payroll report limited to employee names containing the search text.
        /// </summary>
        public string QueryGajiByName(string nama, string TglAwal, string TglAkhir)
        {
            string query = @"
						SELECT
                            P.BULANGAJI,
                            P.NOMOR as nomorpegawai,
                            PG.NAMA AS NAMAPEGAWAI,
                            P.GAJIKOTOR,
                            P.PENGHASILAN,
                            P.POTONGAN,
                            ((P.GAJIKOTOR + P.PENGHASILAN) - P.POTONGAN) AS TOTALGAJI,
                            CASE WHEN (
                                SELECT
                                    PEMBAYARANGAJI.NOMOR
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                            ) IS NULL THEN
                                'BELUM'
                            ELSE
                                'SUDAH' END AS STATUS,
                            CASE WHEN (
                                SELECT
                                    PEMBAYARANGAJI.TANGGAL
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                            ) IS NULL THEN
                                '-'
                            ELSE
                                (SELECT
                                    PEMBAYARANGAJI.TANGGAL
                                FROM DETAILPEMBAYARANGAJI
                                INNER JOIN PEMBAYARANGAJI ON(PEMBAYARANGAJI.NOMOR= DETAILPEMBAYARANGAJI.NOMORPEMBAYARANGAJI)
                                WHERE DETAILPEMBAYARANGAJI.NOMORPENGGAJIAN = P.NOMOR
                                ) END AS TGLBAYAR,
                            P.KETERANGAN,
                            P.KODEUSER
                        FROM PENGGAJIAN P
                        INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI)
                        INNER JOIN JABATAN JB ON(JB.ID=PG.IDJABATAN)
                        WHERE UPPER(PG.NAMA) LIKE '%{2}%'
                        AND P.BULANGAJI BETWEEN '{0}' AND '{1}'
                        ORDER BY
                            P.TANGGAL";
            // The dates fill {0} and {1}, and the uppercased name fills {2}.
            query = string.Format(query, EscapeSql(TglAwal), EscapeSql(TglAkhir), EscapeSql(nama.ToUpper()));
            return query;

        }


        #endregion


        #region Sales

        /// <summary>
        /// Lists all sales staff alphabetically by name.
        /// </summary>
        public string QuerySales()
        {
            string query = @"
						select
                            kode,
                            nama,
                            tgllahir,
                            jeniskelamin
                        from sales
                        order by
                            nama asc";
            return query;
        }
        #endregion

        #region Setting

        /// <summary>
        /// Reads the nilai values stored under setting code I01, in ascending order.
        /// </summary>
        public string QuerySetting()
        {
            string query = @"
						select
                            nilai
                        from setting 
                        where kodesetting='I01'
                        order by
                            nilai asc";
            return query;
        }

        #endregion


        /// <summary>
        /// Builds an UPDATE of the datacloud row matched by app_id. Every value, including
        /// jmldevice, is written as a quoted string. The table name has no schema here, unlike the
        /// websocket.datacloud reads below, so it resolves against the connection's current
        /// database.
        /// </summary>
        public string QueryAliasUpdate(string appId, Alias obj)
        {

            string alias = obj.AliasName;
            string stsaktivasi = obj.Stsaktivasi;
            string jmldevice = obj.Jmldevice;
            string tglAwal = obj.TglAwal;
            string tglAkhir = obj.TglAkhir;
            string SerialProgram = obj.SerialProgram;
            string status = obj.Status;

            string query =
                @"UPDATE datacloud SET
                                            alias ='{1}',
                                            stsaktivasi='{2}',
                                            jmldevice='{3}',
                                            tglawal='{4}' ,
                                            tglakhir='{5}',
                                            serialprogram='{6}',
                                            status='{7}'
                                       WHERE app_id='{0}'";

            // Arguments follow placeholder order: appId fills {0} for the WHERE clause, and {1} to
            // {7} fill the SET list. Null properties become empty strings.
            query = string.Format(query, EscapeMySql(appId), EscapeMySql(alias), EscapeMySql(stsaktivasi), EscapeMySql(jmldevice), EscapeMySql(tglAwal), EscapeMySql(tglAkhir), EscapeMySql(SerialProgram), EscapeMySql(status));
            return query;
        }


        /// <summary>
        /// Counts datacloud rows whose alias equals the given one, ignoring case: the input is
        /// lowercased here and the column with LCASE. A count above zero means the alias is taken;
        /// a null alias throws at ToLower.
        /// </summary>
        public string QueryAliasCek(string alias)
        {
            string query =
                 @"SELECT 
                                count(alias) as cek 
                            FROM websocket.datacloud 
                            where LCASE(alias) = '{0}';";
            // Lowercasing runs before escaping, which only doubles backslashes and quotes, so the
            // text stays comparable with LCASE(alias).
            query = string.Format(query, EscapeMySql(alias.ToLower()));
            return query;
        }

        /// <summary>
        /// Lists device rows for one cloud id; the argument is compared, lowercased, against
        /// LCASE(idcloud).
        /// </summary>
        public string QueryDetailCloud(string alias)
        {
            string query =
                 @"SELECT 
                                idcloud, serialdevice, namadevice, status
                            FROM websocket.detailcloud 
                            where LCASE(idcloud) = '{0}';";
            query = string.Format(query, EscapeMySql(alias.ToLower()));
            return query;
        }

        /// <summary>
        /// Deletes one device's row for a cloud id. The serial number is compared without regard to
        /// case, but idcloud must match exactly.
        /// </summary>
        public string QueryHapusDetailCloud(string imei, string idcloud)
        {
            string query =
                 @"DELETE FROM websocket.detailcloud 
                                where LCASE(serialdevice) = '{0}' 
                                and idcloud = '{1}';";
            // imei is lowercased to match LCASE(serialdevice); idcloud is only escaped, not
            // lowercased.
            query = string.Format(query, EscapeMySql(imei.ToLower()), EscapeMySql(idcloud));
            return query;
        }

        /// <summary>
        /// Reads jumlahlimit from every limitgateway row; the table name has no schema, so it
        /// resolves against the connection's current database.
        /// </summary>
        public string fetchLimitgateway()
        {
            string query =
                @"SELECT jumlahlimit FROM limitgateway ";

            return query;
        }

        /// <summary>
        /// Sets jumlahlimit on the single row whose idlimitgateway is '1'; the number is sent as a
        /// quoted string.
        /// </summary>
        public string UpdateLimitgateway(string jumlah)
        {
            string query =
                @"UPDATE `websocket`.`limitgateway` SET `jumlahlimit` = '{0}' WHERE (`idlimitgateway` = '1');";
            // Only {0} appears in the template, so jumlah is the single value substituted; a null
            // jumlah becomes an empty string.
            query = string.Format(query, EscapeMySql(jumlah));
            return query;

        }





    }
}
