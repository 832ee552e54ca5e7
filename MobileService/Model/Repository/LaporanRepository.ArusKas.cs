/*
 * Builds a cash-flow report table for a date range and a cash-account name filter. It runs one
 * large Firebird `union all` query over journal detail lines and copies each row with a non-zero
 * amount into the ARUSKAS table of a fresh DsLaporanAkuntansi dataset. The query has sections for
 * sales, purchases, receivables, payables, an optional cash-transfer section, other cash
 * transactions, salary and cash-advance payments. Jenisaruskas only picks how rows are mapped:
 * "Standar" keeps the account code and an activity heading, while any other value blanks the code
 * and leaves the heading unset. The cash filter goes in as a LIKE parameter, and the day bounds
 * are spliced into the SQL as text.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Linq;
using NLog;
using System.Data;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository: ILaporanRepository
    {
        /// <summary>
        /// Returns a new ARUSKAS table with one row per non-zero result row. Date1 and Date2 are
        /// widened to whole days, from the start of Date1 through 23:59:59 of Date2. Jeniskas is
        /// matched case-insensitively as a substring of KAS.nama. A null Jeniskas throws
        /// NullReferenceException at the ToUpper call before any query runs, and an empty one
        /// matches every cash name that is not null.
        /// </summary>
        public static DataTable ArusKas(string Jeniskas, string Jenisaruskas, DateTime Date1, DateTime Date2)
        {
            // The unmodified caller dates are kept so each output row can carry them in
            // TANGGALAWAL and TANGGALAKHIR, including any time part they had.
            DateTime TANGGAL1, TANGGAL2;

            TANGGAL1 = Date1;
            TANGGAL2 = Date2;
            // Text forms of the bounds that are pasted into every date filter of the main query.
            string StringTanggal1, StringTanggal2;

            // The date part comes from Date1 and the time text "00:00:00" is fixed, so the window
            // starts at the first instant of that day whatever time Date1 carried. In a custom
            // format, "/" and ":" are replaced by the current culture's date and time separators.
            StringTanggal1 = Date1.ToString("yyyy/MM/dd 00:00:00");
            // Fixing the time at 23:59:59 makes the BETWEEN filter include the whole of the end
            // day. With Date1 and Date2 on the same day, the window runs from 00:00:00 through
            // 23:59:59 of that day.
            StringTanggal2 = Date2.ToString("yyyy/MM/dd 23:59:59");
            // This is an exact, case-sensitive match on "Standar". Every other string, null
            // included, takes the second branch, which runs the same query but fills the rows
            // differently.
            if (Jenisaruskas == "Standar")
            {
                // The cash-transfer section is added only when Jeniskas is non-empty. It lists
                // each KS0003 journal line on a matching cash account separately, with no grouping
                // and no sign flip, named 'Mutasi Kas'. Its lower bound is formatted without a
                // time, so it also starts at midnight of Date1.
                string union = Jeniskas == string.Empty ? string.Empty : "union all select dj.kodeakun as kode, 'Mutasi Kas' as nama, a.statusaruskas, jumlah*posisi as jumlah from detailjurnal dj inner join jurnal j on (j.refjurnal=dj.refjurnal) " +
                    "inner join akun a on (dj.kodeakun=a.kode) where a.kode in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas) " +
                    "and tanggal between '" + TANGGAL1.ToString("yyyy/MM/dd") + "' and '" + TANGGAL2.ToString("yyyy/MM/dd 23:59:59") + "' and j.kodetransaksi in ('KS0003')";
                // A fresh dataset is created on every call, so the returned table never holds rows
                // from an earlier report.
                CymeNo.Laporan.DatasetHelper.DsLaporanAkuntansi DS = new CymeNo.Laporan.DatasetHelper.DsLaporanAkuntansi();
                DataTable DT = DS.ARUSKAS;
                // The command is disposed when this block ends. The reader opened inside it is
                // closed first by its own using.
                using (FbCommand cmd = new FbCommand())
                {
                    // The sales and purchase sections sum jumlah*posisi directly on the cash
                    // accounts matched by @Jeniskas. They give one row per cash account and
                    // transaction type, and the CASE maps PJ/PB codes 0001 to 0003 to fixed names,
                    // with everything else in the list named as a return. The later sections sum
                    // the non-cash lines of journals that touch a matching cash account and negate
                    // that sum with * -1. Their correlated subquery compares kodetransaksi to the
                    // journal's own type only when the same journal has a matching cash line in
                    // range. Otherwise it yields no value, and the row drops out. Each Select *
                    // from (...) wrapper lets a branch keep its own order by inside the union.
                    cmd.CommandText = @"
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
                            where
                                dj.nourut not in ('100','110')
                                and a.kode in (
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                                )
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                                )
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal and tanggal
                                between '" + StringTanggal1 + @"' and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('HT0002', 'HT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        /*MUTASI KAS*/
                        " + union + @"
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('GK0002')
                        group by
                            dj.kodeakun, a.nama, jt.nama,
                            jt.kode, a.statusaruskas,dj.nourut";
                    // Plain SQL text, not a stored procedure name.
                    cmd.CommandType = CommandType.Text;
                    // The filter becomes an upper-cased, %-wrapped LIKE pattern, matched against
                    // upper(kas.nama) in every section. For example, "bank" becomes "%BANK%" and
                    // matches any cash name containing BANK in any case. The same parameter serves
                    // all its occurrences in the query.
                    cmd.Parameters.AddWithValue("@Jeniskas", "%" + Jeniskas.ToUpper() + "%");
                    // The connection comes from DBConnection.GetInstance(). This method neither
                    // opens nor closes it, so it must already be open when ExecuteReader runs.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();

                    // The reader walks the union result in the order the server returns it.
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Every result row is visited once, and there is no row limit.
                        while (dr.Read())
                        {
                            // Rows are skipped only when the amount text is exactly "0". A null
                            // amount becomes an empty string, passes this check, and then makes
                            // the Convert.ToDecimal below throw FormatException.
                            if (dr["Jumlah"].ToString() != "0")
                            {
                                // NewRow only builds a row with the table's schema. The row is
                                // never attached itself; its values are copied in by Rows.Add
                                // below.
                                DataRow rw = DT.NewRow();
                                // The account code from the query's kode column, which is the
                                // detail line's kodeakun in every section.
                                rw["KODEAKUN"] = dr["kode"].ToString();
                                // For sales, purchases, receivables and payables this is the CASE
                                // label. For the cash, salary and cash-advance sections it is the
                                // account name a.nama.
                                rw["NAMAAKUN"] = dr["NAMA"].ToString();
                                // statusaruskas picks the activity heading: 1 is operating, 2 is
                                // investing and 3 is financing. Any other value, null included,
                                // leaves NAMAAKUN2 at the column's default.
                                if (dr["STATUSARUSKAS"].ToString() == "1")
                                    rw["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS OPERASI";
                                else if (dr["STATUSARUSKAS"].ToString() == "2")
                                    rw["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS INVESTASI";
                                else if (dr["STATUSARUSKAS"].ToString() == "3")
                                    rw["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS PENDANAAN";
                                // The raw status text is stored as well, so rows can be grouped by
                                // activity even when no heading was set.
                                rw["KODEAKUN2"] = dr["STATUSARUSKAS"].ToString();
                                // The sign of the amount decides the direction label: a positive
                                // sum is cash in, and zero or negative is cash out. For example,
                                // -1500 gives "KAS KELUAR" and 1500 gives "KAS MASUK".
                                if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                    rw["NAMAAKUN3"] = "KAS MASUK";
                                else
                                    rw["NAMAAKUN3"] = "KAS KELUAR";
                                // Both arms of this sign test store the same converted value. The
                                // sign therefore affects only NAMAAKUN3, and JUMLAH keeps its
                                // sign, so outflows stay negative.
                                if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                {
                                    // This empty-text guard applies to the positive arm, where the
                                    // text has already been converted without error.
                                    if (string.IsNullOrEmpty(dr["Jumlah"].ToString()))
                                        rw["JUMLAH"] = 0;
                                    else
                                        rw["JUMLAH"] = Convert.ToDecimal(dr["Jumlah"].ToString());
                                }
                                else
                                {
                                    // The same guard for the zero-or-negative arm, which stores
                                    // the signed amount as converted.
                                    if (string.IsNullOrEmpty(dr["Jumlah"].ToString()))
                                        rw["JUMLAH"] = 0;
                                    else
                                        rw["JUMLAH"] = Convert.ToDecimal(dr["Jumlah"].ToString());
                                }
                                // No opening balance is computed here, so every row carries 0 for
                                // KASAWAL.
                                rw["KASAWAL"] = 0;
                                // The row stores the caller's original dates, not the widened
                                // whole-day bounds used in the SQL.
                                rw["TANGGALAWAL"] = TANGGAL1;
                                rw["TANGGALAKHIR"] = TANGGAL2;

                                // Rows.Add(object[]) creates and appends a new row from rw's
                                // values. It throws if those values break a constraint of the
                                // ARUSKAS table.
                                DT.Rows.Add(rw.ItemArray);
                            }
                        }
                    }
                }

                // The table is returned with its dataset. It is empty when no row has a non-zero
                // amount.
                return DT;
            }
            else
            {
                // The non-"Standar" path creates its own fresh dataset and table in the same way.
                CymeNo.Laporan.DatasetHelper.DsLaporanAkuntansi DS = new CymeNo.Laporan.DatasetHelper.DsLaporanAkuntansi();
                DataTable DT = DS.ARUSKAS;
                // This builds the same optional cash-transfer section as the Standar branch, again
                // only when Jeniskas is non-empty.
                string union = Jeniskas == string.Empty ? string.Empty : "union all select dj.kodeakun as kode, 'Mutasi Kas' as nama, a.statusaruskas, jumlah*posisi as jumlah from detailjurnal dj inner join jurnal j on (j.refjurnal=dj.refjurnal) " +
                    "inner join akun a on (dj.kodeakun=a.kode) where a.kode in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas) " +
                    "and tanggal between '" + TANGGAL1.ToString("yyyy/MM/dd") + "' and '" + TANGGAL2.ToString("yyyy/MM/dd 23:59:59") + "' and j.kodetransaksi in ('KS0003')";
                // The command is scoped and disposed as in the Standar branch.
                using (FbCommand cmd = new FbCommand())
                {
                    // This sends the same sections, filters, signs and @Jeniskas uses as the
                    // Standar query, so the two branches return the same result rows and differ
                    // only in how rows are mapped into the table.
                    cmd.CommandText = @"
                        /*PENJUALAN*/
                        Select * from (
                            select
                                dj.kodeakun as kode,
                                case when jt.kode = 'PJ0001' then 'Penjualan'
                                else case
                                    when jt.kode = 'PJ0002' then 'Uang Muka Penjualan'
                                    else case
                                        when jt.kode = 'PJ0003' then 'Uang Muka Order Penjualan'
                                        else 'Retur Penjualan'
                                    end
                                end
                                end as nama, a.statusaruskas,
                                sum(jumlah*posisi) as jumlah
                            from detailjurnal dj
                            inner join jurnal j on (j.refjurnal=dj.refjurnal)
                            inner join akun a on (dj.kodeakun=a.kode)
                            inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                            where
                                dj.nourut not in ('100','110')
                                and a.kode in (
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                                )
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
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
                                    else case
                                        when jt.kode = 'PB0002' then 'Uang Muka Pembelian'
                                        else case
                                            when jt.kode = 'PB0003' then 'Uang Muka Order Pembelian'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                                )
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                                and jt.kode in ('PB0001', 'PB0002', 'PB0003', 'PB0004')
                            group by dj.kodeakun, jt.nama,jt.kode, a.statusaruskas
                            order by sum(jumlah*posisi)
                        )
                        /*PIUTANG*/
                        union all
                        select
                            dj.kodeakun as kode,
                            case when jt.kode = 'PT0002' then 'Pemberian Piutang'
                            else 'Pembayaran Piutang' end as nama,
                            a.statusaruskas,
                            sum(jumlah*posisi) * -1 as jumlah
                        from detailjurnal dj
                        inner join jurnal j on (j.refjurnal=dj.refjurnal)
                        inner join akun a on (dj.kodeakun=a.kode)
                        inner join jenistransaksi jt on (jt.kode=j.kodetransaksi)
                        where dj.nourut not in ('100','110')
                            and kodetransaksi=(
                                select distinct kodetransaksi
                                from jurnal j2
                                inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal)
                                where kodeakun in (
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('PT0002', 'PT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        /*HUTANG*/
                        union all
                        select
                            dj.kodeakun as kode,
                            case when jt.kode = 'HT0002' then 'Penambahan Hutang'
                            else 'Pembayaran Hutang' end as nama,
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
                                where
                                    kodeakun in (
                                        SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                    )
                                    and detailjurnal.nourut not in ('100','110')
                                    and j2.refjurnal=j.refjurnal
                                    and tanggal between '" + StringTanggal1 + @"'
                                    and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('HT0002', 'HT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas, dj.nourut
                        /*Mutasi Kas*/
                        " + union + @"
                        /*Kas*/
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('KS0001', 'KS0002', 'KS0004', 'TB0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('GK0006', 'GK0001')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut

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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like @Jeniskas
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + StringTanggal1 + @"'
                                and '" + StringTanggal2 + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like @Jeniskas
                            )
                            and tanggal between '" + StringTanggal1 + @"'
                            and '" + StringTanggal2 + @"'
                            and jt.kode in ('GK0002')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        ";
                    // Plain SQL text, as in the Standar branch.
                    cmd.CommandType = CommandType.Text;
                    // The same upper-cased, %-wrapped LIKE pattern, with the same
                    // NullReferenceException when Jeniskas is null.
                    cmd.Parameters.AddWithValue("@Jeniskas", "%" + Jeniskas.ToUpper() + "%");
                    // The connection is not opened or closed here and must already be open.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();

                    // The reader is closed before the command is disposed.
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The same exact-text zero test. A null amount still passes and then
                            // fails in the decimal conversion on the next lines.
                            if (dr["Jumlah"].ToString() != "0")
                            {
                                DataRow rw = DT.NewRow();
                                // This mode blanks the account code, so rows are told apart only
                                // by name, status and amount.
                                rw["KODEAKUN"] = string.Empty;
                                // Either the section's fixed label or the account name, exactly as
                                // in the Standar mapping.
                                rw["NAMAAKUN"] = dr["NAMA"].ToString();
                                // Only the numeric status is stored. No activity heading is
                                // written to NAMAAKUN2 in this mode.
                                rw["KODEAKUN2"] = dr["STATUSARUSKAS"].ToString();
                                // Same rule as the Standar mapping: a positive amount is "KAS
                                // MASUK", and zero or negative is "KAS KELUAR".
                                rw["NAMAAKUN3"] = Convert.ToDecimal(dr["Jumlah"].ToString()) > 0 ? "KAS MASUK" : "KAS KELUAR";
                                // Both arms store the same value, so the sign only drives the
                                // label above.
                                if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                {
                                    // DBNull.Value is a single shared instance, so a reference
                                    // comparison detects a database null. Otherwise the text is
                                    // parsed as a double, using the current culture like the
                                    // ToString that produced it.
                                    rw["JUMLAH"] = dr["Jumlah"] == DBNull.Value ? 0 : Double.Parse(dr["Jumlah"].ToString());
                                }
                                else
                                {
                                    // Same handling for the zero-or-negative arm. Negative amounts
                                    // stay negative in JUMLAH.
                                    rw["JUMLAH"] = dr["Jumlah"] == DBNull.Value ? 0 : Double.Parse(dr["Jumlah"].ToString());
                                }

                                // There is no opening balance here either, so KASAWAL is 0.
                                rw["KASAWAL"] = 0;
                                // The caller's dates as passed, unchanged.
                                rw["TANGGALAWAL"] = TANGGAL1;
                                rw["TANGGALAKHIR"] = TANGGAL2;

                                // The values are copied into a new appended row, the same way as
                                // in the Standar mapping.
                                DT.Rows.Add(rw.ItemArray);
                            }
                        }
                    }
                }

                // The table is returned with all non-zero rows in reader order.
                return DT;
            }
        }
    }
}
