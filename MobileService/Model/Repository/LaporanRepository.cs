/*
 * Builds accounting reports (balance sheet, profit and loss, opening cash balance) and reads the
 * start-period setting from a Firebird database. Each method makes a SQL string by dropping its
 * arguments into format placeholders, runs it through Dapper on the context's connection, and maps
 * the rows to entity lists or a single string. Date arguments arrive with underscores in place of
 * slashes and are rewritten first. Every failure is rethrown as a plain Exception that carries
 * only the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Dapper;
using MobileService.Model.Context;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Supplies the connection that every query method here runs on.
        /// </summary>
        private IDbContextFbird _context;

        /// <summary>
        /// Stores the injected context. The queries use it, not the shared DBConnection instance.
        /// </summary>
        public LaporanRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns the connection from the DBConnection singleton. None of the methods shown use
        /// it.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }



        /// <summary>
        /// Returns the balance sheet rows produced by the tampilneraca stored procedure for the
        /// given date pair.
        /// </summary>
        public IList<LaporanNeraca> GetLaporanNeraca(string tglAwal, string tglAkhir)
        {
            // Underscores become slashes so the value reads as a date. Single quotes are doubled
            // so a quote in the input stays inside the quoted SQL literal.
            tglAwal = tglAwal.Replace("_", "/").Replace("'", "''");
            tglAkhir = tglAkhir.Replace("_", "/").Replace("'", "''");

            List<LaporanNeraca> displayNeraca = new List<LaporanNeraca>();
            try
            {
                String strSQL = String.Empty;
                strSQL = "select * from tampilneraca('{0}','{1}');";
                // The end date fills the first procedure parameter and the start date fills the
                // second.
                strSQL = String.Format(strSQL, tglAkhir, tglAwal);
                displayNeraca = _context.Conn.Query<LaporanNeraca>(strSQL).ToList();
            }
            catch (Exception ex)
            {
                // Only the message is kept. The original exception type and stack trace are not
                // passed on.
                throw new Exception(ex.Message);
            }
            return displayNeraca;
        }


        /// <summary>
        /// Reads the setting row with code 'T02' and returns its nilai column as a string.
        /// </summary>
        public string GetPeriodeAwal()
        {
            string periodeAwal = "";
            List<Tes> displayStatusAkun = new List<Tes>();
            try
            {
                String strSQL = String.Empty;
                //'T02'='periode awal'
                strSQL = "select nilai from setting where kodesetting='T02';";
                displayStatusAkun = _context.Conn.Query<Tes>(strSQL).ToList();
                // Indexes the first row directly. If the setting is missing, the index error is
                // caught below and rethrown with its message.
                periodeAwal = displayStatusAkun[0].nilai;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return periodeAwal;
        }

        /// <summary>
        /// Computes the opening cash balance before tglAwal for the active cash accounts,
        /// optionally narrowed to one cash name.
        /// </summary>
        public string GetSaldoAwalArusKas(string tglAwal,string namaKas)
        {
            tglAwal = tglAwal.Replace("_", "/").Replace("'", "''");
            string displaySaldoAwal = "";
            List<SaldoAwal> datasaldoawal = new List<SaldoAwal>();
            // "semua" in any letter case is blanked out. GetJenisKas then gets an empty name
            // instead of a specific cash name.
            if (namaKas.ToLower() == "semua")
            {
                namaKas = "";
            }
            try
            {
                String strSQL = String.Empty;
                // The inner part sums jumlah*posisi*saldonormal over journal details dated before
                // {0} for the selected cash accounts, with a null sum turned into 0. The union
                // adds each selected account's stored saldoawal, and the outer sum totals both
                // parts. {1} is spliced into both kas subqueries, so the two halves use the same
                // account filter.
                strSQL = @"select sum(saldoawal) as saldoawal from(
							   select case when  sum(jumlah*posisi*saldonormal) is null then 0 else
							   sum(jumlah*posisi*saldonormal) end as saldoawal from detailjurnalharian
							   inner join akun on (detailjurnalharian.kodeakun=akun.kode)
							   where tanggal < '{0}' and detailjurnalharian.kodeakun in (SELECT DISTINCT KODEAKUN FROM KAS where kas.statusaktif = 1 {1})
							   group by akun.saldoawal
							   union all
							   select saldoawal from akun where kode in (SELECT DISTINCT KODEAKUN FROM KAS where kas.statusaktif = 1 {1})
							)";
                // Whatever GetJenisKas returns is inserted as raw SQL text after the statusaktif
                // condition.
                strSQL = String.Format(strSQL, tglAwal,KasRepository.GetJenisKas(namaKas));
                datasaldoawal = _context.Conn.Query<SaldoAwal>(strSQL).ToList();

                // Only the first row is read. If no rows come back, the literal "0" is returned
                // instead.
                if (datasaldoawal.Count > 0) {
                    displaySaldoAwal = datasaldoawal[0].saldoawal;
                } else {
                    displaySaldoAwal = "0";
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return displaySaldoAwal;
        }

        /// <summary>
        /// Returns profit and loss rows. The string "standar" (exact case) selects the inline query
        /// below; any other value uses the tampillabarugi procedure.
        /// </summary>
        public IList<LaporanLabaRugi> GetLaporanLabaRugi(string tglAwal, string tglAkhir,string jenis)
        {
            tglAwal = tglAwal.Replace("_", "/").Replace("'", "''");
            tglAkhir = tglAkhir.Replace("_", "/").Replace("'", "''");

            List<LaporanLabaRugi> displayLabaRugi = new List<LaporanLabaRugi>();
            try
            {
                String strSQL = String.Empty;
                // Five blocks are joined by union all. Accounts starting with '4' or '71' are
                // labelled PENDAPATAN USAHA, posisi '1', with their sum negated. Accounts starting
                // with '5', '6' or '72' are labelled BEBAN USAHA, posisi '-1', with their sum
                // kept. So a revenue account whose entries sum to -500 is shown as 500. Each
                // block's date range runs from 00:00:00 on the start date to 23:59:59 on the end
                // date.
                if (jenis == "standar")
                {
                    // persen is (account sum - 1) divided by (account 420100's sum over the same
                    // period - 1), times 100, cast to two decimals with '%' appended. This ratio
                    // is the same for every block.
                    strSQL = @"select akun.kode,akun.nama,'PENDAPATAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah, 
                           cast(((sum(jumlah*posisi)-1) / (select sum(jumlah*posisi)-1 from jurnal 
                           inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) 
                           where detailjurnal.kodeakun='420100' and jurnal.tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59')) * 100 as numeric(15,2)) || '%' as persen, 
                           '1' as posisi from jurnal j 
                           inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                           inner join akun on (detailjurnal.kodeakun=akun.kode) 
                           where substring(detailjurnal.kodeakun from 1 for 1) = '4' and 
                           tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59' 
                           group by akun.kode,akun.nama 
                           union all 
                           select akun.kode,akun.nama,'PENDAPATAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah, 
                           cast(((sum(jumlah*posisi)-1) / (select sum(jumlah*posisi)-1 from jurnal 
                           inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) 
                           where detailjurnal.kodeakun='420100' and jurnal.tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59')) * 100 as numeric(15,2)) || '%' as persen, 
                           '1' as posisi from jurnal j 
                           inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                           inner join akun on (detailjurnal.kodeakun=akun.kode) 
                           where substring(detailjurnal.kodeakun from 1 for 2) = '71' and 
                           tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59' 
                           group by akun.kode,akun.nama 
                           union all 
                           select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, 
                           cast(((sum(jumlah*posisi)-1) / (select sum(jumlah*posisi)-1 from jurnal 
                           inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) 
                           where detailjurnal.kodeakun='420100' and jurnal.tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59')) * 100 as numeric(15,2)) || '%' as persen, 
                           '-1' as posisi from jurnal j 
                           inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                           inner join akun on (detailjurnal.kodeakun=akun.kode) 
                           where substring(detailjurnal.kodeakun from 1 for 1) = '5' and 
                           tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59' 
                           group by akun.kode,akun.nama 
                           union all 
                           select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, 
                           cast(((sum(jumlah*posisi)-1) / (select sum(jumlah*posisi)-1 from jurnal 
                           inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) 
                           where detailjurnal.kodeakun='420100' and jurnal.tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59')) * 100 as numeric(15,2)) || '%' as persen, 
                           '-1' as posisi from jurnal j 
                           inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                           inner join akun on (detailjurnal.kodeakun=akun.kode) 
                           where substring(detailjurnal.kodeakun from 1 for 1) = '6' and 
                           tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59' 
                           group by akun.kode,akun.nama 
                           union all 
                           select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, 
                           cast(((sum(jumlah*posisi)-1) / (select sum(jumlah*posisi)-1 from jurnal 
                           inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) 
                           where detailjurnal.kodeakun='420100' and jurnal.tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59')) * 100 as numeric(15,2)) || '%' as persen, 
                           '-1' as posisi from jurnal j 
                           inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                           inner join akun on (detailjurnal.kodeakun=akun.kode) 
                           where substring(detailjurnal.kodeakun from 1 for 2) = '72' and 
                           tanggal between '{0} 00:00:00' 
                               and '{1} 23:59:59' 
                           group by akun.kode,akun.nama";
                } else {
                    // The procedure's rows are sorted by kodeakuninduk2 so the parent account
                    // groups come out in code order.
                    strSQL = "select * from tampillabarugi('{0}','{1}') order by kodeakuninduk2 asc";
                }
                // Both query shapes use {0} for the start date and {1} for the end date, so one
                // Format call serves either branch.
                strSQL = String.Format(strSQL, tglAwal, tglAkhir);
                displayLabaRugi = _context.Conn.Query<LaporanLabaRugi>(strSQL).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return displayLabaRugi;
        }

    }
}
