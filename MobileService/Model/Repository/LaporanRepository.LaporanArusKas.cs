/*
 * Produces the rows of a cash flow report for one period and one cash selection. It is one piece
 * of the partial LaporanRepository. GetLaporanArusKas turns the two date strings into SQL literal
 * text. It splices them, together with the filter text from KasRepository.GetJenisKas, into one
 * large UNION ALL query, runs it with Dapper on the context connection and maps each row onto
 * LaporanArusKas. The sales, purchase and cash transfer sections read lines posted to active cash
 * accounts. The other sections read the non-cash counterpart lines of journals that touch such an
 * account, with the sign flipped.
 */
using Dapper;
using Dapper.Contrib.Extensions;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Returns report rows that each carry kode, nama, statusaruskas and jumlah. Both dates are
        /// plain strings, and string.Format ignores a format item such as yyyy/MM/dd when its
        /// argument is a string. The text therefore reaches the SQL exactly as it stands after the
        /// replacements below, so the caller decides the date layout compared against tanggal.
        /// namaKas is used only through KasRepository.GetJenisKas. A null date throws
        /// NullReferenceException at the first Replace, before the try block, so it escapes without
        /// being rewrapped by the catch below.
        /// </summary>
        public IList<LaporanArusKas> GetLaporanArusKas(string tglAwal, string tglAkhir, string namaKas)
        {
            // Underscores turn into slashes, so a start date sent as yyyy_MM_dd becomes
            // yyyy/MM/dd. Each single quote is then doubled, which is how SQL writes a quote
            // inside a string literal. This is needed because the value is pasted between quotes
            // in every section and in the transfer fragment.
            tglAwal = tglAwal.Replace("_", "/").Replace("'", "''");
            // The end date gets the same two replacements. Every section later appends ' 23:59:59'
            // to it inside the same literal, so BETWEEN also takes in rows stamped during the last
            // day when tanggal carries a time of day.
            tglAkhir = tglAkhir.Replace("_", "/").Replace("'", "''");
            // A successful Query call replaces this list, and a query with no matching rows still
            // yields an empty list through ToList. Any failure throws instead, so callers never
            // receive this initial instance.
            var result = new List<LaporanArusKas>();
            // Cash transfer section, built as a ready-made fragment that starts with its own union
            // all so it can be dropped into the {18} slot of the main query. Its four columns
            // match the other sections so the union lines up. It neither groups nor excludes
            // nourut 100 and 110, so each matching detail line on an active cash account with
            // transaction code KS0003 comes back as its own row labelled Mutasi Kas. Its
            // jumlah*posisi is kept as stored rather than multiplied by -1. Here the dates are
            // concatenated directly instead of going through format items.
            string mutasi = "union all select dj.kodeakun as kode, 'Mutasi Kas' as nama, a.statusaruskas, " +
                    "jumlah* posisi as jumlah from detailjurnal dj inner join jurnal j on (j.refjurnal=dj.refjurnal) " +
                    "inner join akun a on (dj.kodeakun=a.kode) " +
                    "where " +
                    "a.kode in (SELECT DISTINCT KODEAKUN FROM KAS where kas.statusaktif = 1 " + KasRepository.GetJenisKas(namaKas) + ") " +
                    "and tanggal between '" + tglAwal + "' and '" + tglAkhir + " 23:59:59' and j.kodetransaksi in ('KS0003')";
            // Building and running the query share this try block. A FormatException from
            // string.Format, an error raised by the database and a Dapper mapping error therefore
            // all leave through the catch below.
            try
            {

                // Placeholders run in triples of cash filter, start date, end date: {0}-{2} sales,
                // {3}-{5} purchases, {6}-{11} receivables, {12}-{17} payables, {18} the transfer
                // fragment, {19}-{24} cash, {25}-{30} wages and {31}-{36} kasbon. Each six-slot
                // section uses its first triple inside the correlated subquery and its second in
                // the outer filter. The arguments repeat GetJenisKas(namaKas), tglAwal, tglAkhir
                // in that order, with mutasi at index 18. Adding a placeholder means shifting
                // every later index together with its argument. The GetJenisKas text follows
                // kas.statusaktif = 1 directly, so it must read as a continuation of that
                // condition.
                string query = string.Format(@"
                        /*PENJUALAN*/
                        Select * from (
                            select
                                dj.kodeakun as kode,
                                case when jt.kode = 'PJ0001' then 'Penjualan' else
                                    case when jt.kode = 'PJ0002' then 'Uang Muka Penjualan'
                                        else case when jt.kode = 'PJ0003' then 'Uang Muka Order Penjualan'
                                            else 'Retur Penjualan'
                                        end
                                    end
                                end as nama,
                                a.statusaruskas,
                                sum(jumlah*posisi) as jumlah
                            from detailjurnal dj
                            inner join jurnal j on (j.refjurnal=dj.refjurnal)
                            inner join akun a on (dj.kodeakun=a.kode)
                            inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                            WHERE 
                                dj.nourut NOT IN ('100', '110')
                                AND a.kode in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {0}
                                )
                                AND tanggal BETWEEN '{1:yyyy/MM/dd}' AND '{2:yyyy/MM/dd} 23:59:59'
                                and jt.kode in ('PJ0001', 'PJ0002', 'PJ0003', 'PJ0004')
                            group by
                                dj.kodeakun, jt.nama,jt.kode, a.statusaruskas
                            order by
                                sum(jumlah*posisi) desc
                        )
                        /*PEMBELIAN*/
                        union all
                        Select * from (
                            select
                                dj.kodeakun as kode,
                                case when jt.kode = 'PB0001' then 'Pembelian'
                                    else case when jt.kode = 'PB0002' then 'Uang Muka Pembelian'
                                        else case when jt.kode = 'PB0003' then 'Uang Muka Order Pembelian'
                                            else 'Retur Pembelian'
                                        end
                                    end
                                end as nama,
                                a.statusaruskas,
                                sum(jumlah*posisi) as jumlah
                            from detailjurnal dj
                            inner join jurnal j on (j.refjurnal=dj.refjurnal)
                            inner join akun a on (dj.kodeakun=a.kode)
                            inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                            where
                                dj.nourut not in ('100','110')
                                and a.kode in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {3}
                                )
                                AND tanggal BETWEEN '{4:yyyy/MM/dd}' AND '{5:yyyy/MM/dd} 23:59:59'
                                and jt.kode in ('PB0001', 'PB0002', 'PB0003', 'PB0004')
                            group by
                                dj.kodeakun, jt.nama,jt.kode, a.statusaruskas
                            order by sum(jumlah*posisi)
                        )
                        /*PIUTANG*/
                        union all
                        select
                            dj.kodeakun as kode,
                            case when jt.kode = 'PT0002' then 'Pemberian Piutang'
                                else 'Pembayaran Piutang'
                            end as nama,
                            a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where
                            dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {6}
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal 
                                AND tanggal BETWEEN '{7:yyyy/MM/dd}' AND '{8:yyyy/MM/dd} 23:59:59'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  WHERE kas.statusaktif = 1 {9}
                            )
                            AND tanggal BETWEEN '{10:yyyy/MM/dd}' AND '{11:yyyy/MM/dd} 23:59:59'
                            and jt.kode in ('PT0002', 'PT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        /*HUTANG*/
                        union all
                        select
                            dj.kodeakun as kode,
                            case when jt.kode = 'HT0002' then 'Penambahan Hutang'
                                else 'Pembayaran Hutang'
                            end as nama,
                            a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where
                            dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {12}
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                AND tanggal BETWEEN '{13:yyyy/MM/dd}' AND '{14:yyyy/MM/dd} 23:59:59'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {15}
                            )
                            AND tanggal BETWEEN '{16:yyyy/MM/dd}' AND '{17:yyyy/MM/dd} 23:59:59'
                            and jt.kode in ('HT0002', 'HT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        /*MUTASI KAS*/
                        {18}
                        /*KAS*/
                        union all
                        select
                            dj.kodeakun as kode, a.nama, a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where
                            dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {19}
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                AND tanggal BETWEEN '{20:yyyy/MM/dd}' AND '{21:yyyy/MM/dd} 23:59:59'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {22}
                            )
                            AND tanggal BETWEEN '{23:yyyy/MM/dd}' AND '{24:yyyy/MM/dd} 23:59:59'
                            and jt.kode in ('KS0001', 'KS0002', 'KS0004', 'TB0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama,
                            jt.kode, a.statusaruskas,dj.nourut

                        /*BAYAR GAJI*/
                        union all
                        select
                            dj.kodeakun as kode, a.nama, a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where
                            dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {25}
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                AND tanggal BETWEEN '{26:yyyy/MM/dd}' AND '{27:yyyy/MM/dd} 23:59:59'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {28}
                            )
                           AND tanggal BETWEEN '{29:yyyy/MM/dd}' AND '{30:yyyy/MM/dd} 23:59:59'
                            and jt.kode in ('GK0006', 'GK0001')
                        group by
                            dj.kodeakun, a.nama, jt.nama,
                            jt.kode, a.statusaruskas,dj.nourut

                        /*BAYAR KASBON*/
                        union all
                        select
                            dj.kodeakun as kode, a.nama, a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where
                            dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {31}
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                AND tanggal BETWEEN '{32:yyyy/MM/dd}' AND '{33:yyyy/MM/dd} 23:59:59'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS WHERE kas.statusaktif = 1 {34}
                            )
                            AND tanggal BETWEEN '{35:yyyy/MM/dd}' AND '{36:yyyy/MM/dd} 23:59:59'
                            and jt.kode in ('GK0002')
                        group by
                            dj.kodeakun, a.nama, jt.nama,
                            jt.kode, a.statusaruskas,dj.nourut", KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir,
                KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas),
                tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal,
                tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, mutasi, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir,
                           KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir
                            , KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir);

                string query2 = string.Format(@"
                            Select *
                            from (
									SELECT dj.kodeakun AS kode,
										CASE
											WHEN jt.kode = 'PJ0001' THEN 'Penjualan'
											ELSE CASE
												WHEN jt.kode = 'PJ0002' THEN 'Uang Muka Penjualan'
												ELSE CASE
													WHEN jt.kode = 'PJ0003' THEN 'Uang Muka Order Penjualan'
													ELSE 'Retur Penjualan'
												END
											END
										END AS nama,
										a.statusaruskas,
										SUM(jumlah * posisi) AS jumlah
									FROM detailjurnal dj
										INNER JOIN jurnal j ON (j.refjurnal = dj.refjurnal)
										INNER JOIN akun a ON (dj.kodeakun = a.kode)
										INNER JOIN jenistransaksi jt ON (jt.kode = j.kodetransaksi)
									WHERE dj.nourut NOT IN ('100', '110')
										AND EXISTS (
											SELECT 1
											FROM KAS
											WHERE kas.statusaktif = 1 {0}
												AND a.kode = KODEAKUN
										)
										AND tanggal BETWEEN '{1:yyyy/MM/dd}' AND '{2:yyyy/MM/dd} 23:59:59'
										AND jt.kode IN ('PJ0001', 'PJ0002', 'PJ0003', 'PJ0004')
									GROUP BY dj.kodeakun,
										jt.nama,
										jt.kode,
										a.statusaruskas
									ORDER BY SUM(jumlah * posisi) DESC
								)

							union all
							Select *
							from (
									select dj.kodeakun as kode,
										case
											when jt.kode = 'PB0001' then 'Pembelian'
											else case
												when jt.kode = 'PB0002' then 'Uang Muka Pembelian'
												else case
													when jt.kode = 'PB0003' then 'Uang Muka Order Pembelian'
													else 'Retur Pembelian'
												end
											end
										end as nama,
										a.statusaruskas,
										sum(jumlah * posisi) as jumlah
									from detailjurnal dj
										inner join jurnal j on (j.refjurnal = dj.refjurnal)
										inner join akun a on (dj.kodeakun = a.kode)
										inner join jenistransaksi jt on (jt.kode = j.kodetransaksi)
									where dj.nourut not in ('100', '110')
										AND EXISTS (
											SELECT 1
											FROM kas
											WHERE kas.statusaktif = 1 {3}
												AND a.kode = kodeakun
										)
										and tanggal between '{4:yyyy/MM/dd}' and '{5:yyyy/MM/dd} 23:59:59'
										and jt.kode in ('PB0001', 'PB0002', 'PB0003', 'PB0004')
									group by dj.kodeakun,
										jt.nama,
										jt.kode,
										a.statusaruskas
									order by sum(jumlah * posisi)
								)

							union all
							select dj.kodeakun as kode,
								case
									when jt.kode = 'PT0002' then 'Pemberian Piutang'
									else 'Pembayaran Piutang'
								end as nama,
								a.statusaruskas,
								sum(jumlah * posisi) * -1 as jumlah
							from detailjurnal dj
								inner join jurnal j on (j.refjurnal = dj.refjurnal)
								inner join akun a on (dj.kodeakun = a.kode)
								inner join jenistransaksi jt on (jt.kode = j.kodetransaksi)
							where dj.nourut not in ('100', '110')
								and kodetransaksi = (
									select distinct kodetransaksi
									from jurnal j2
										inner join detailjurnal on (j2.refjurnal = detailjurnal.refjurnal)
									where EXISTS (
											SELECT 1
											FROM KAS
											where kas.statusaktif = 1 {6}
												AND kodeakun = kodeakun
										)
										and detailjurnal.nourut not in ('100', '110')
										and j2.refjurnal = j.refjurnal
										and tanggal between '{7:yyyy/MM/dd}' and '{8:yyyy/MM/dd} 23:59:59'
								)
								and NOT EXISTS (
									SELECT 1
									FROM KAS
									where kas.statusaktif = 1 {9}
										and a.kode = KODEAKUN
								)
								and tanggal between '{10:yyyy/MM/dd}' and '{11:yyyy/MM/dd} 23:59:59'
								and jt.kode in ('PT0002', 'PT0003')
							group by dj.kodeakun,
								a.nama,
								jt.nama,
								jt.kode,
								a.statusaruskas,
								dj.nourut
							union all
							select dj.kodeakun as kode,
								case
									when jt.kode = 'HT0002' then 'Penambahan Hutang'
									else 'Pembayaran Hutang'
								end as nama,
								a.statusaruskas,
								sum(jumlah * posisi) * -1 as jumlah
							from detailjurnal dj
								inner join jurnal j on (j.refjurnal = dj.refjurnal)
								inner join akun a on (dj.kodeakun = a.kode)
								inner join jenistransaksi jt on (jt.kode = j.kodetransaksi)
							where dj.nourut not in ('100', '110')
								and kodetransaksi =(
									select distinct kodetransaksi
									from jurnal j2
										inner join detailjurnal on (j2.refjurnal = detailjurnal.refjurnal)
									where EXISTS (
											SELECT 1
											FROM KAS
											where kas.statusaktif = 1 {12}
												AND kodeakun = kodeakun
										)
										and detailjurnal.nourut not in ('100', '110')
										and j2.refjurnal = j.refjurnal
										and tanggal between '{13:yyyy/MM/dd}' and '{14:yyyy/MM/dd} 23:59:59'
								)
								and NOT EXISTS (
									SELECT 1
									FROM KAS
									where kas.statusaktif = 1 {15}
										AND a.kode = kodeakun
								)
								and tanggal between '{16:yyyy/MM/dd}' and '{17:yyyy/MM/dd} 23:59:59'
								and jt.kode in ('HT0002', 'HT0003')
							group by dj.kodeakun,
								a.nama,
								jt.nama,
								jt.kode,
								a.statusaruskas,
								dj.nourut
							/* Mutasi Kas */
							{18}

							union all
							select dj.kodeakun as kode,
								a.nama,
								a.statusaruskas,
								sum(jumlah * posisi) * -1 as jumlah
							from detailjurnal dj
								inner join jurnal j on (j.refjurnal = dj.refjurnal)
								inner join akun a on (dj.kodeakun = a.kode)
								inner join jenistransaksi jt on (jt.kode = j.kodetransaksi)
							where dj.nourut not in ('100', '110')
								and kodetransaksi =(
									select distinct kodetransaksi
									from jurnal j2
										inner join detailjurnal on (j2.refjurnal = detailjurnal.refjurnal)
									where EXISTS (
											SELECT 1
											FROM KAS
											where kas.statusaktif = 1 {19}
												AND kodeakun = kodeakun
										)
										and detailjurnal.nourut not in ('100', '110')
										and j2.refjurnal = j.refjurnal
										and tanggal between '{20:yyyy/MM/dd}' and '{21:yyyy/MM/dd} 23:59:59'
								)
								and NOT EXISTS (
									SELECT 1
									FROM KAS
									where kas.statusaktif = 1 {22}
										AND a.kode = kodeakun
								)
								and tanggal between '{23:yyyy/MM/dd}' and '{24:yyyy/MM/dd} 23:59:59'
								and jt.kode in ('KS0001', 'KS0002', 'KS0004', 'TB0003')
							group by dj.kodeakun,
								a.nama,
								jt.nama,
								jt.kode,
								a.statusaruskas,
								dj.nourut

							/*BAYAR GAJI*/
							union all
							select dj.kodeakun as kode,
								a.nama,
								a.statusaruskas,
								sum(jumlah * posisi) * -1 as jumlah
							from detailjurnal dj
								inner join jurnal j on (j.refjurnal = dj.refjurnal)
								inner join akun a on (dj.kodeakun = a.kode)
								inner join jenistransaksi jt on (jt.kode = j.kodetransaksi)
							where dj.nourut not in ('100', '110')
								and kodetransaksi =(
									select distinct kodetransaksi
									from jurnal j2
										inner join detailjurnal on (j2.refjurnal = detailjurnal.refjurnal)
									where EXISTS (
											SELECT 1
											FROM KAS
											where kas.statusaktif = 1 {25}
												AND kodeakun = kodeakun
										)
										and detailjurnal.nourut not in ('100', '110')
										and j2.refjurnal = j.refjurnal
										and tanggal between '{26:yyyy/MM/dd}' and '{27:yyyy/MM/dd} 23:59:59'
								)
								and NOT EXISTS (
									SELECT 1
									FROM KAS
									where kas.statusaktif = 1 {28}
										and a.kode = kodeakun
								)
								and tanggal between '{29:yyyy/MM/dd}' and '{30:yyyy/MM/dd} 23:59:59'
								and jt.kode in ('GK0006')
							group by dj.kodeakun,
								a.nama,
								jt.nama,
								jt.kode,
								a.statusaruskas,
								dj.nourut
                            ", KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir,
                               KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas),
                               tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal,
                               tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, mutasi, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir,
                               KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir, KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir
                                , KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir
                                );

                // Sales (PJ) and purchases (PB) sum jumlah*posisi per cash account, transaction
                // type and statusaruskas. Inside their derived tables, sales are sorted largest
                // first and purchases smallest first. The receivables, payables, cash, wages and
                // kasbon sections keep only lines on accounts outside the cash filter, and only
                // for journals whose correlated subquery finds a cash-account line in the period.
                // Otherwise the subquery yields null, the equality fails and the line drops out.
                // These sums are multiplied by -1, so a counterpart total of 500 is reported as
                // -500. Dapper maps the result columns onto LaporanArusKas properties by name.
                result = _context.Conn.Query<LaporanArusKas>(query).ToList();
            }
            catch (Exception ex)
            {
                // Callers get a new plain Exception that carries only the message text. The
                // original exception type, its stack trace and the inner exception are not
                // attached, so code above this method cannot catch a specific database exception
                // type from here.
                throw new Exception(ex.Message);
            }
            // nama comes from CASE chains. The last listed code of each family falls through to
            // the ELSE: PJ0004 reads Retur Penjualan, PB0004 reads Retur Pembelian, PT0003 reads
            // Pembayaran Piutang and HT0003 reads Pembayaran Hutang. The cash, wages and kasbon
            // rows carry the account name a.nama instead. Grouping includes the transaction type,
            // and for most sections also dj.nourut, so the same kode can appear in several rows of
            // the returned list.
            return result;
        }
    }

}
