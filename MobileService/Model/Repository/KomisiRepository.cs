/*
 * Reads sales-commission rows from a Firebird database for a date range. It either uses SQL text
 * built by QueryHelper and mapped by Dapper, or runs hand-written queries with FbCommand and reads
 * each field itself. The two Dapper methods use the injected context's connection, while the two
 * FbCommand methods use the static Conn property. The employee and cashier queries each combine
 * sale rows with sales-return rows, negating return amounts so that summing a column nets returns
 * against sales. Each FbCommand result is numbered from 1 in the order the query returns it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{
    public class KomisiRepository : IKomisiRepository
    {
        /// <summary>
        /// Supplies the connection used by GetAllKomisi and GetByNameKomisi; it is set once in the
        /// constructor.
        /// </summary>
        private IDbContextFbird _context;
        /// <summary>
        /// Builds the SQL text for the two Dapper-based methods from the date strings and the name.
        /// </summary>
        QueryHelper queryHelper = new QueryHelper();
        public KomisiRepository(IDbContextFbird context)
        {
            _context = context;


        }
        /// <summary>
        /// Used by the FbCommand-based methods; each read calls
        /// DBConnection.GetInstance().GetConnection() again instead of storing a connection in this
        /// class.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        public IList<Komisi> GetAllKomisi( string tglAwal, string tglAkhir)
        {
            // Underscores in the incoming date text are turned into slashes before the query is
            // built, so "a_b_c" becomes "a/b/c"; a null argument throws here, before the try
            // block.
            tglAwal = tglAwal.Replace("_", "/");

            tglAkhir = tglAkhir.Replace("_", "/");
            List<Komisi> listKomisi = new List<Komisi>();
            try
            {
                var queryKomisi = queryHelper.QueryKomisi(tglAwal, tglAkhir);
                // Dapper maps result columns to Komisi properties by name; columns with no
                // matching property are ignored.
                listKomisi = _context.Conn.Query<Komisi>(queryKomisi).ToList();

            }
            catch (Exception ex)
            {
                // The new exception carries only the original message, so callers get a plain
                // Exception whatever the underlying exception type was.
                throw new Exception(ex.Message);
            }
            return listKomisi;
        }


        public IList<Komisi> GetByNameKomisi(string name, string tglAwal, string tglAkhir)
        {
            // Same underscore-to-slash conversion as GetAllKomisi; the name is passed unchanged to
            // QueryHelper.
            tglAwal = tglAwal.Replace("_", "/");

            tglAkhir = tglAkhir.Replace("_", "/");
            List<Komisi> listKomisi = new List<Komisi>();
            try
            {
                var queryBarang = queryHelper.QueryKomisiByName(name, tglAwal, tglAkhir);
                listKomisi = _context.Conn.Query<Komisi>(queryBarang).ToList();
            }
            catch (Exception)
            {
                // Rethrows the original exception as it is, unlike GetAllKomisi, which wraps it in
                // a new one.
                throw;
            }
            return listKomisi;
        }

        /// <summary>
        /// Builds one SQL statement for employee commissions from tglAwal at 00:00:00 to tglAkhir
        /// at 23:59:59. The results can be filtered by name and payment status and are sorted by
        /// the chosen column and direction. Each returned row carries a running No.
        /// </summary>
        public IList<KomisiPegawaiDT> GetListKomisiPegawaiAdvance(string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, string Status, string UrutBerdasarkan, string enumPencarian)
        {
            List<KomisiPegawaiDT> list = new List<KomisiPegawaiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                var Urut = string.Empty;
                // Maps the sort label to a column of the outer select; unknown labels fall back to
                // nama, the same column as "NAMA BARANG/JASA".
                switch (UrutBerdasarkan)
                {
                    case "NOMOR":
                        Urut = "nomorpenjualan";
                        break;

                    case "TANGGAL":
                        Urut = "tanggal";
                        break;

                    case "NAMA BARANG/JASA":
                        Urut = "nama";
                        break;

                    default:
                        Urut = "nama";
                        break;
                }
                // An empty name adds no filter; otherwise a case-insensitive substring match is
                // added with single quotes doubled, so ab'c becomes like '%AB''C%'.
                var nama_pegawai = NamaPegawai == string.Empty ? string.Empty : " and upper(pg.nama) like '%" + NamaPegawai.ToUpper().Replace("'", "''") + "%' ";
                // Only the exact text "Ascending" sorts ascending; any other value, including
                // null, gives desc, so "TANGGAL" with "Descending" ends the query with order by
                // tanggal desc.
                var Cari = enumPencarian == "Ascending" ? "asc" : "desc";
                // "SEMUA" leaves refkomisi unfiltered; any other value appends dp.refkomisi
                // followed by whatever GetStatus returns for it.
                var NAME_STATUS = Status == "SEMUA" ? string.Empty : "and dp.refkomisi " + GetStatus(Status) + " ";
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // The same name and status fragments are appended to both halves of the union. The
                // return half negates TotalJual and both commission columns. The sale half also
                // requires a nonzero rupiah commission, while the return half accepts either
                // commission column being nonzero.
                cmd.CommandText = @"select * from (select dp.nomorpenjualan, p.tanggal, pg.nama as namapegawai, b.nama, dp.jumlahharga as TotalJual, 
                dp.komisipegawaipersen, dp.komisipegawairp from detailpenjualan dp 
                inner join barang b on(b.kode = dp.kodebarang) 
                inner join penjualan p on(p.nomor = dp.nomorpenjualan) 
                inner Join Pegawai pg on (pg.kode=dp.kodepegawai) 
                where dp.komisipegawairp <> 0 
                 and (dp.komisipegawaipersen <> 0 or dp.komisipegawairp <> 0) and p.statusaktif = 1  
                and p.tanggal between '" + tglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + tglAkhir.ToString("yyyy/MM/dd 23:59:59") + @"' 
                " + nama_pegawai + " " + NAME_STATUS + @" 
                union all
                select dp.nomorpenjualan, p.tanggal, pg.nama as namapegawai, b.nama, dp.jumlahharga * -1 as TotalJual,
                dp.komisipegawaipersen * -1 as komisipegawaipersen, dp.komisipegawairp * -1 as komisipegawairp from detailreturpenjualan dp
                inner join barang b on(b.kode = dp.kodebarang) 
                inner join returpenjualan p on(p.nomor = dp.nomorreturpenjualan)
                inner Join Pegawai pg on (pg.kode=dp.kodepegawai) 
                where (dp.komisipegawaipersen <> 0 or dp.komisipegawairp <> 0) and p.statusaktif = 1
                and p.tanggal between '" + tglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + tglAkhir.ToString("yyyy/MM/dd 23:59:59") + @"' 
                " + nama_pegawai + " " + NAME_STATUS + ") order by " + Urut + " " + Cari;

                // Rows are numbered after the outer order by is applied, so No reflects the chosen
                // sort.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int no = 1;
                    while (dr.Read())
                    {
                        // A null date becomes DateTime's default value and a null number becomes
                        // 0. Non-null values are turned into text and parsed back, so the result
                        // depends on the current culture's date and number formats.
                        KomisiPegawaiDT komisi = new KomisiPegawaiDT
                        {
                            No = no,
                            NomorPenjualan = dr["nomorpenjualan"] is DBNull ? "-" : dr["nomorpenjualan"].ToString(),
                            Tanggal = dr["Tanggal"] is DBNull ? new DateTime() : DateTime.Parse(dr["Tanggal"].ToString()),
                            NamaPegawai = dr["namapegawai"] is DBNull ? string.Empty : dr["namapegawai"].ToString(),
                            JasaBarang = dr["nama"] is DBNull ? string.Empty : dr["nama"].ToString(),
                            TotalJual = dr["TotalJual"] is DBNull ? 0 : double.Parse(dr["TotalJual"].ToString()),
                            KomisiPersen = dr["komisipegawaipersen"] is DBNull ? 0 : double.Parse(dr["komisipegawaipersen"].ToString()),
                            Komisi = dr["komisipegawairp"] is DBNull ? 0 : double.Parse(dr["komisipegawairp"].ToString()),
                        };
                        list.Add(komisi);
                        no++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Turns a payment status label into the null test placed after dp.refkomisi. "DIBAYAR"
        /// keeps rows that have a reference, "BELUM DIBAYAR" keeps rows without one, and any other
        /// label returns a single space.
        /// </summary>
        private static string GetStatus(string Status)
        {
            switch (Status)
            {
                case "DIBAYAR":
                    return " is not null ";
                case "BELUM DIBAYAR":
                    return " is null ";
                default:
                    return " ";
            }
        }

        /// <summary>
        /// Returns cashier commission rows for one employee over the calendar month containing
        /// date. It covers sales and return lines whose REFKOMISIKASIR is still null.
        /// </summary>
        public List<DetailKomisiKasirDT> GetListKomisiKasir(string KodePegawai, DateTime date)
        {
            List<DetailKomisiKasirDT> list = new List<DetailKomisiKasirDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // KOMPONENGAJI columns decide the labels and the base amount. For sales,
                // calculation mode 1 takes SUBTOTAL and mode 2 takes TOTALHARGA, while returns use
                // the negated line JUMLAHHARGA in both modes; any other mode yields 0. Because of
                // the joins through DETAILPEGAWAI, each sale or return line appears once per
                // matching component row with STATUSKOMPONEN 4. In the return half only the amount
                // and commission are negated; persen keeps its sign. The date bounds come from
                // GetFirstDayOfMonth at 00:00:00 and GetLastDayOfMonth at 23:59:59.
                cmd.CommandText = @"SELECT * FROM (
                    SELECT 
                        P.TANGGAL AS tanggal,
                        P.NOMOR AS nomor,
                        CASE 
                            WHEN KG.STATUSJENISKOMISIKASIR = 1 THEN 'Persen'
                            WHEN KG.STATUSJENISKOMISIKASIR = 2 THEN 'Rupiah'
                            ELSE 'Tidak Diketahui'
                        END AS jeniskomisi,
                        CASE 
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 1 THEN 'Sub Total Penjualan'
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 2 THEN 'Total Penjualan'
                            ELSE 'Tidak Diketahui'
                        END AS hitungdari,
                        CASE 
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 1 THEN P.SUBTOTAL
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 2 THEN P.TOTALHARGA
                            ELSE 0
                        END AS subtotalpenjualan,
                        P.KOMISIKASIRPERSEN AS persen,
                        P.KOMISIKASIRRP AS komisi,
                        P.NOMOR AS nomorpenjualan
                    FROM 
                        PENJUALAN P
                    JOIN 
                        DETAILPEGAWAI DP ON P.KODEPEGAWAI = DP.KODEPEGAWAI
                    JOIN 
                        KOMPONENGAJI KG ON DP.IDKOMPONEN = KG.ID
                    WHERE 
                        P.statusaktif = 1 AND KG.STATUSKOMPONEN IN (4)
                        AND P.REFKOMISIKASIR IS NULL
                        AND P.kodepegawai = @KodePegawai
                        AND P.TANGGAL BETWEEN '" + CymeNo.Helper.DateTimeHelper.GetFirstDayOfMonth(date).ToString("yyyy/MM/dd 00:00:00") + @"' 
                        AND '" + CymeNo.Helper.DateTimeHelper.GetLastDayOfMonth(date).ToString("yyyy/MM/dd 23:59:59") + @"'

                    UNION ALL

                    SELECT 
                        RP.TANGGAL AS tanggal,
                        RP.NOMOR AS nomor,
                        CASE 
                            WHEN KG.STATUSJENISKOMISIKASIR = 1 THEN 'Persen'
                            WHEN KG.STATUSJENISKOMISIKASIR = 2 THEN 'Rupiah'
                            ELSE 'Tidak Diketahui'
                        END AS jeniskomisi,
                        CASE 
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 1 THEN 'Sub Total Penjualan'
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 2 THEN 'Total Penjualan'
                            ELSE 'Tidak Diketahui'
                        END AS hitungdari,
                        CASE 
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 1 THEN -DRP.JUMLAHHARGA
                            WHEN KG.STATUSHITUNGKOMISIKASIR = 2 THEN -DRP.JUMLAHHARGA
                            ELSE 0
                        END AS subtotalpenjualan,
                        DRP.KOMISIKASIRPERSEN AS persen,
                        -DRP.KOMISIKASIRRP AS komisi, -- Nilai komisi negatif untuk retur
                        RP.NOMOR AS nomorpenjualan
                    FROM 
                        DETAILRETURPENJUALAN DRP
                    JOIN
                        RETURPENJUALAN RP ON RP.NOMOR = DRP.NOMORRETURPENJUALAN
                    JOIN 
                        DETAILPEGAWAI DP ON DRP.KODEPEGAWAI = DP.KODEPEGAWAI
                    JOIN 
                        KOMPONENGAJI KG ON DP.IDKOMPONEN = KG.ID
                    WHERE 
                        RP.statusaktif = 1 AND KG.STATUSKOMPONEN IN (4)
                        AND DRP.REFKOMISIKASIR IS NULL
                        AND DRP.kodepegawai = @KodePegawai
                        AND RP.TANGGAL BETWEEN '" + CymeNo.Helper.DateTimeHelper.GetFirstDayOfMonth(date).ToString("yyyy/MM/dd 00:00:00") + @"' 
                        AND '" + CymeNo.Helper.DateTimeHelper.GetLastDayOfMonth(date).ToString("yyyy/MM/dd 23:59:59") + @"'
                ) AS CombinedResults
                ORDER BY 
                    tanggal;
                ";
                // A null KodePegawai is bound as DBNull, and an equality test against NULL matches
                // no row, so both halves then return nothing.
                cmd.Parameters.AddWithValue("@KodePegawai", (object)KodePegawai ?? DBNull.Value);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int no = 1;
                    while (dr.Read())
                    {
                        // A null date becomes DateTime.MinValue and a null sale number becomes
                        // "0". Numbers are parsed from text as decimal, which follows the current
                        // culture's number format.
                        DetailKomisiKasirDT komisi = new DetailKomisiKasirDT
                        {
                            No = no,
                            Tanggal = dr["tanggal"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["tanggal"].ToString()),
                            Nomor = dr["nomor"] is DBNull ? string.Empty : dr["nomor"].ToString(),
                            JenisKomisi = dr["jeniskomisi"] is DBNull ? string.Empty : dr["jeniskomisi"].ToString(),
                            HitungDari = dr["hitungdari"] is DBNull ? string.Empty : dr["hitungdari"].ToString(),
                            SubTotalPenjualan = dr["subtotalpenjualan"] is DBNull ? 0 : decimal.Parse(dr["subtotalpenjualan"].ToString()),
                            Persen = dr["persen"] is DBNull ? 0 : decimal.Parse(dr["persen"].ToString()),
                            Komisi = dr["komisi"] is DBNull ? 0 : decimal.Parse(dr["komisi"].ToString()),
                            NomorPenjualan = dr["nomorpenjualan"] is DBNull ? "0" : dr["nomorpenjualan"].ToString()
                        };
                        list.Add(komisi);
                        no++;
                    }
                }
            }
            // When no rows match, an empty list is returned, never null.
            return list;
        }
    }
}
