/*
 * Builds accounting report tables from a Firebird database: balance sheet, profit and loss, cash
 * flow, journal listing, opening cash balance and an indented account list, plus two small lookups
 * on a single account. Each single-period method runs its own queries, reads the rows and copies
 * them into a fresh table taken from a typed report dataset. Each multi-period method calls a
 * single-period method once per period of an IDateMultiPeriode and merges that result into one
 * wide table, writing period n into columns whose names end in n. The Pesan-returning methods put
 * "Berhasil" or "error" in Status and the value or the exception message in Keterangan.
 */
using System;
using Newtonsoft.Json;
using RestSharp;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CymeNo.Helper;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Helper;
using Microsoft.VisualBasic;
using CymeNo.Laporan.DatasetHelper;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IAkuntansiRepository. Queries get their connection either from the static Conn
    /// property or straight from DBConnection.GetInstance().GetConnection(). No method here calls
    /// Open or Close on that connection, so its state is whatever DBConnection hands back.
    /// </summary>
    public class AkuntansiRepository : IAkuntansiRepository
    {
        private IDbContextFbird _context;
        public AkuntansiRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each read calls DBConnection.GetInstance().GetConnection() again instead of caching a
        /// connection in this class. It is static so the static PeriodeAwal property can use it as
        /// well as the instance methods.
        /// </summary>
        static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Returns balance-sheet rows as of the end of Date1's day. The opening date is the first
        /// day of the month held in the PeriodeAwal setting, stepped back one year when that month
        /// comes after Date1's month. Example: with PeriodeAwal "07", a Date1 in March of year Y
        /// gives July 1 of Y-1, and a Date1 in September of Y gives July 1 of Y. A month equal to
        /// Date1's month stays in the same year.
        /// </summary>
        public DataTable GetDataNeraca(DateTime Date1)
        {
            DateTime tanggalAwal;
            // Each read of PeriodeAwal runs a fresh settings query, so two queries run here: one
            // for the test and one inside the chosen assignment. int.Parse throws if the stored
            // value is not an integer. DateSerial then needs a month the calendar accepts.
            if (int.Parse(PeriodeAwal) > Date1.Month)
                tanggalAwal = DateAndTime.DateSerial(Date1.Year - 1, int.Parse(PeriodeAwal), 1);
            else
                tanggalAwal = DateAndTime.DateSerial(Date1.Year, int.Parse(PeriodeAwal), 1);

            // A new typed dataset on each call gives an empty TAMPILNERACA table, so rows never
            // pile up across calls, including the repeated calls made by NeracaMultiPeriode.
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dtLaporan = dsLaporanAkuntansi.TAMPILNERACA;

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandText = "TAMPILNERACA";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = DBConnection.GetInstance().GetConnection();
                // Both bounds go to the stored procedure as formatted text, not as DateTime
                // values. Tanggal carries 23:59 on Date1's day, and TanggalAwal has no time part,
                // so it starts at the beginning of its day. The parameter names have to match the
                // procedure's inputs.
                cmd.Parameters.AddWithValue("Tanggal", Date1.ToString("yyyy/MM/dd 23:59"));
                cmd.Parameters.AddWithValue("TanggalAwal", tanggalAwal.ToString("yyyy/MM/dd"));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        DataRow row = dtLaporan.NewRow();
                        row["KODEAKUN"] = dr["KODEAKUN"].ToString();
                        row["NAMA"] = dr["NAMA"].ToString();
                        row["NAMAINDUK1"] = dr["NAMAINDUK1"].ToString();
                        row["NAMAINDUK2"] = dr["NAMAINDUK2"].ToString();
                        // KODEAKUNINDUK2 must not be empty, because Substring(0, 1) throws on an
                        // empty string. Rows whose code starts with "2" or "3" copy JUMLAH into
                        // TOTALJUMLAH, and every other row gets TOTALJUMLAH 0. Example: code
                        // "210000" with JUMLAH 500 gives TOTALJUMLAH 500, while "110000" with the
                        // same JUMLAH gives 0.
                        if (dr["KODEAKUNINDUK2"].ToString().Substring(0, 1) == "2")
                        {
                            row["STATUS"] = 1;
                            row["TOTALJUMLAH"] = dr["JUMLAH"].ToString();
                        }
                        else if (dr["KODEAKUNINDUK2"].ToString().Substring(0, 1) == "3")
                        {
                            row["STATUS"] = 1;
                            row["TOTALJUMLAH"] = dr["JUMLAH"].ToString();
                        }
                        else
                        {
                            row["STATUS"] = 1;
                            row["TOTALJUMLAH"] = 0;
                        }
                        row["KODEAKUNINDUK1"] = dr["KODEAKUNINDUK1"].ToString();
                        row["KODEAKUNINDUK2"] = dr["KODEAKUNINDUK2"].ToString();
                        row["JUMLAH"] = dr["JUMLAH"].ToString();
                        // ItemArray returns a copy of the values, and Rows.Add(object[]) builds a
                        // new row from them. The row made by NewRow is never attached itself, so
                        // each iteration starts from a detached row.
                        dtLaporan.Rows.Add(row.ItemArray);
                    }
                }
            }

            return dtLaporan;
        }

        /// <summary>
        /// Builds the multi-period balance sheet. It calls GetDataNeraca with the end date of each
        /// period and merges each result into TAMPILNERACAMULTIPERIODE, where period n fills
        /// JUMLAHn and TOTALJUMLAHn. Only period end dates are read. Start dates play no part,
        /// because GetDataNeraca works out its own opening date from the PeriodeAwal setting.
        /// </summary>
        public DataTable NeracaMultiPeriode(IDateMultiPeriode dateMultiPeriode)
        {
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dtLaporan = dsLaporanAkuntansi.TAMPILNERACAMULTIPERIODE;

            var jumlahPeriode = dateMultiPeriode.GetCount;

            // Periods 1 and 2 are always fetched, so GetDateEnd(1) and GetDateEnd(2) must return a
            // value or .Value throws. Periods 3 to 5 follow only when GetCount is above 2, 3 and 4
            // in turn, and periods beyond 5 are never read. Example: GetCount 4 fills periods 1 to
            // 4, and GetCount 7 still stops at 5.
            var dataNeraca1 = GetDataNeraca(dateMultiPeriode.GetDateEnd(1).Value);
            FillDataNeracaMultiPeriode(dtLaporan, dataNeraca1, 1);
             
            var dataNeraca2 = GetDataNeraca(dateMultiPeriode.GetDateEnd(2).Value);
            FillDataNeracaMultiPeriode(dtLaporan, dataNeraca2, 2);

            if (jumlahPeriode > 2)
            {
                var dataNeraca3 = GetDataNeraca(dateMultiPeriode.GetDateEnd(3).Value);
                FillDataNeracaMultiPeriode(dtLaporan, dataNeraca3, 3);
            }
            if (jumlahPeriode > 3)
            {
                var dataNeraca4 = GetDataNeraca(dateMultiPeriode.GetDateEnd(4).Value);
                FillDataNeracaMultiPeriode(dtLaporan, dataNeraca4, 4);
            }
            if (jumlahPeriode > 4)
            {
                var dataNeraca5 = GetDataNeraca(dateMultiPeriode.GetDateEnd(5).Value);
                FillDataNeracaMultiPeriode(dtLaporan, dataNeraca5, 5);
            }
            return dtLaporan;
        }


        /// <summary>
        /// Merges one period of balance-sheet rows into the wide table. A target row matches when
        /// all seven identifying columns, STATUS included, are equal. A match has this period's two
        /// amount columns overwritten. Otherwise a new row is added with only this period's amounts
        /// set, so the amount columns for periods where the account was absent stay DBNull. Each
        /// lookup scans the whole target, so the work grows with source rows times target rows.
        /// </summary>
        private static void FillDataNeracaMultiPeriode(DataTable target,  DataTable source , int periodeKe)
        {
            foreach (var row in source.Rows.Cast<DataRow>())
            {
                // Field<string> reads DBNull as null. The two amounts are read with Field<decimal>
                // and then cast to double, so JUMLAH and TOTALJUMLAH in the source table must be
                // decimal columns or the read throws.
                string kodeAkun = row.Field<string>("KODEAKUN");
                string nama = row.Field<string>("NAMA");
                string namaInduk1 = row.Field<string>("NAMAINDUK1");
                string namaInduk2 = row.Field<string>("NAMAINDUK2");
                string kodeAkunInduk1 = row.Field<string>("KODEAKUNINDUK1");
                string kodeAkunInduk2 = row.Field<string>("KODEAKUNINDUK2");
                string status = row.Field<string>("STATUS");
                double jumlah = (double)row.Field<decimal>("JUMLAH");
                double totalJumlah = (double)row.Field<decimal>("TOTALJUMLAH");

                // String == treats two nulls as equal, so rows with missing names or codes still
                // match each other. Comparison is ordinal and case-sensitive.
                DataRow targetRow = target.AsEnumerable().FirstOrDefault(r =>
                    r.Field<string>("KODEAKUN") == kodeAkun &&
                    r.Field<string>("NAMA") == nama &&
                    r.Field<string>("NAMAINDUK1") == namaInduk1 &&
                    r.Field<string>("NAMAINDUK2") == namaInduk2 &&
                    r.Field<string>("KODEAKUNINDUK1") == kodeAkunInduk1 &&
                    r.Field<string>("KODEAKUNINDUK2") == kodeAkunInduk2 &&
                    r.Field<string>("STATUS") == status);

                if (targetRow == null)
                {
                    DataRow newRow = target.NewRow();
                    newRow["KODEAKUN"] = kodeAkun;
                    newRow["NAMA"] = nama;
                    newRow["NAMAINDUK1"] = namaInduk1;
                    newRow["NAMAINDUK2"] = namaInduk2;
                    newRow["KODEAKUNINDUK1"] = kodeAkunInduk1;
                    newRow["KODEAKUNINDUK2"] = kodeAkunInduk2;
                    // The interpolated names select the period's columns. For example, periodeKe 3
                    // writes JUMLAH3 and TOTALJUMLAH3. These columns must exist in the target
                    // schema or the indexer throws.
                    newRow[$"JUMLAH{periodeKe}"] = jumlah;
                    newRow[$"TOTALJUMLAH{periodeKe}"] = totalJumlah;
                    newRow["STATUS"] = status;

                    target.Rows.Add(newRow);
                }
                else
                {
                    // A key repeated within one period overwrites instead of adding, so the last
                    // source row with that key decides the values.
                    targetRow[$"JUMLAH{periodeKe}"] = jumlah;
                    targetRow[$"TOTALJUMLAH{periodeKe}"] = totalJumlah;
                }
            }
        } 
        /// <summary>
        /// Reads the starting month of the accounting period from the setting table, under the code
        /// GetKodeSetting gives for "PeriodeAwal". Every access runs the query again. Exceptions
        /// from the database reach the caller unchanged.
        /// </summary>
        public static string PeriodeAwal
        {
            get
            {
                // "01" remains the result when the query finds no row or the stored value is NULL.
                var Hasil = "01";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = @"select nilai from setting where kodesetting='" + GetKodeSetting("PeriodeAwal") + "'";
                    cmd.Connection = Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Hasil = dr["NIlai"] is DBNull ? "01" : dr["NIlai"].ToString();
                        }
                    }
                }
                return Hasil;
            }
        }

        /// <summary>
        /// Maps a setting name to the short code stored in setting.kodesetting. Matching is an
        /// exact, case-sensitive switch, and any name not listed gives string.Empty. Codes fall
        /// into letter groups P, T, S, D, E, Q and I, numbered within each group. A new entry must
        /// use the code its row carries in the setting table. Example: "PeriodeAwal" gives "T02",
        /// while "periodeawal" gives string.Empty.
        /// </summary>
        public static string GetKodeSetting(string Kode)
        {
            string hasil = string.Empty;

            switch (Kode)
            {
                case "NamaPerusahaan":
                    hasil = "P01";
                    break;
                case "AlamatPerusahaan":
                    hasil = "P02";
                    break;
                case "TelpPerusahaan":
                    hasil = "P03";
                    break;
                case "Fax":
                    hasil = "P04";
                    break;
                case "WebSite":
                    hasil = "P05";
                    break;
                case "Email":
                    hasil = "P06";
                    break;
                case "LogoPerusahaan":
                    hasil = "P07";
                    break;
                case "JenisAplikasi":
                    hasil = "P08";
                    break;
                case "TAT":
                    hasil = "P09";
                    break;
                case "SerialNumber":
                    hasil = "P10";
                    break;
                case "NPWP":
                    hasil = "P11";
                    break;
                case "NoPKP":
                    hasil = "P12";
                    break;
                case "DefaultKodeGudang":
                    hasil = "P13";
                    break;
                case "VersiAplikasi":
                    hasil = "P14";
                    break;
                case "SettingCabang":
                    hasil = "P15";
                    break;

                // The T group holds the period settings. "PeriodeAwal" here is the entry that the
                // PeriodeAwal property looks up.
                case "TanggalAwalProgram":
                    hasil = "T01";
                    break;
                case "PeriodeAwal":
                    hasil = "T02";
                    break;
                case "PeriodeAkhir":
                    hasil = "T03";
                    break;

                case "IzinkanTransaksi":
                    hasil = "S01";
                    break;
                case "KasMinus":
                    hasil = "S02";
                    break;
                case "GajiPermenit":
                    hasil = "S03";
                    break;
                case "BarangTampilHargaPokok":
                    hasil = "S04";
                    break;
                case "BarangTampilModeBarang":
                    hasil = "S05";
                    break;
                case "BarangPeringatanStokMinimal":
                    hasil = "S06";
                    break;
                case "PenjualanFocusEnter":
                    hasil = "S07";
                    break;
                case "PenjualanOpsiDiskon":
                    hasil = "S08";
                    break;
                case "PenjualanJenisPelanggan":
                    hasil = "S09";
                    break;
                case "PenjualanJenisBayar":
                    hasil = "S10";
                    break;
                case "PenjualanBiayaKirim":
                    hasil = "S11";
                    break;
                case "PenjualanPesanSimpan":
                    hasil = "S12";
                    break;
                case "PenjualanPesanBarangYgSama":
                    hasil = "S13";
                    break;
                case "PenjualanPesanCetakNota":
                    hasil = "S14";
                    break;
                case "PenjualanPesanStokMinimal":
                    hasil = "S15";
                    break;
                case "PenjualanIzinkanMenambahBarangYgSama":
                    hasil = "S16";
                    break;
                case "PenjualanIzinkanHargaJualLebihKecilHargaBeli":
                    hasil = "S17";
                    break;
                case "PenjualanTampilGambarBarang":
                    hasil = "S18";
                    break;
                case "PenjualanDefaultJumlahJual":
                    hasil = "S19";
                    break;
                case "PenjualanDecimalPlace":
                    hasil = "S20";
                    break;
                case "PembelianOpsiDiskon":
                    hasil = "S21";
                    break;
                case "PembelianJenisBayar":
                    hasil = "S22";
                    break;
                case "PembelianIzinkanHargaBeliLebihBesarHargaJual":
                    hasil = "S23";
                    break;
                case "LainLainJenisPajak":
                    hasil = "S24";
                    break;
                case "LainLainHutangJatuhTempoHari":
                    hasil = "S25";
                    break;
                case "LainLainPiutangJatuhTempoHari":
                    hasil = "S26";
                    break;
                case "LainLainAktifPeringatanHutang":
                    hasil = "S27";
                    break;
                case "LainLainAktifPeringatanPiutang":
                    hasil = "S28";
                    break;
                case "LainLainDefaultPpn":
                    hasil = "S29";
                    break;
                case "PembelianTampilExpired":
                    hasil = "S30";
                    break;
                case "LainLainIzinkanInputSaldo":
                    hasil = "S31";
                    break;
                case "LainLainIzinkanKasMinus":
                    hasil = "S32";
                    break;
                case "PenjualanTampilkanPesanOrderPenjualanPelangganUmum":
                    hasil = "S33";
                    break;
                case "LainLainTampilkanSaldoAwalMaster":
                    hasil = "S34";
                    break;
                case "LainLainTanggalLebihBesar":
                    hasil = "S35";
                    break;
                case "PenjualanModePembayaran":
                    hasil = "S36";
                    break;
                case "PembelianModePembayaran":
                    hasil = "S37";
                    break;
                case "LainLainRekamMedisTglKembaliTempoHari":
                    hasil = "S38";
                    break;
                case "LainLainRekamMedisAktifPeringatanTglKembali":
                    hasil = "S39";
                    break;
                case "LainLainDefaultGudangTukarTambah":
                    hasil = "S40";
                    break;
                case "LainLainIzinKanTransaksiSaatTutupTransaksi":
                    hasil = "S41";
                    break;
                case "BarangTampilkanMultiSatuanPadaPencarian":
                    hasil = "S42";
                    break;
                case "PembelianTampilkanPesanHargaBeliBerubah":
                    hasil = "S43";
                    break;
                case "BarangPeringatanExpiredDate":
                    hasil = "S44";
                    break;
                case "BarangExpiredDateHari":
                    hasil = "S45";
                    break;
                case "PenjualanIzinkanJumlahNol":
                    hasil = "S46";
                    break;
                case "PenjualanIzinkanUmumBisaKredit":
                    hasil = "S47";
                    break;
                case "LainLainNotifikasiExpiredDateTerbaru":
                    hasil = "S48";
                    break;
                case "BarangTampilkanKeteranganMultiSatuan":
                    hasil = "S49";
                    break;
                case "PenjualanTampilkanPembayaranTunaiSDTotalBayar":
                    hasil = "S50";
                    break;
                case "PenjualanIzinkanMengubahJumlahHarga":
                    hasil = "S51";
                    break;
                case "BarangAktifkanKunciStok":
                    hasil = "S52";
                    break;
                case "PenjualanAktifkanDeposit":
                    hasil = "S53";
                    break;
                case "BarangTampilkanRakPadaPencarian":
                    hasil = "S54";
                    break;
                case "BarangTampilkanSupplierPadaPencarian":
                    hasil = "S55";
                    break;
                case "PembelianAktifkanDeposit":
                    hasil = "S56";
                    break;
                case "PembelianTampilanHargaBeli":
                    hasil = "S57";
                    break;
                case "PenjualanBatasiOrderPelanggan":
                    hasil = "S58";
                    break;
                case "PenjualanReturTotalNol":
                    hasil = "S59";
                    break;
                case "PembelianReturTotalNol":
                    hasil = "S60";
                    break;
                case "PenjualanTampilkanBarcodeDanNamaBarang":
                    hasil = "S61";
                    break;
                case "PenjualanGantiPotongan":
                    hasil = "S62";
                    break;
                case "BarangTampilkanSatuanTerbesarPadaPencarian":
                    hasil = "S63";
                    break;

                case "Header1":
                    hasil = "D01";
                    break;
                case "Header2":
                    hasil = "D02";
                    break;
                case "Header3":
                    hasil = "D03";
                    break;
                case "Footer1":
                    hasil = "D04";
                    break;
                case "Footer2":
                    hasil = "D05";
                    break;
                case "Footer3":
                    hasil = "D06";
                    break;
                case "Footer4":
                    hasil = "D07";
                    break;
                case "Footer5":
                    hasil = "D08";
                    break;
                case "Header4":
                    hasil = "D09";
                    break;
                case "Header5":
                    hasil = "D10";
                    break;
                case "TampilkanLogo":
                    hasil = "D11";
                    break;
                case "TampilkanUserPadaNota":
                    hasil = "D12";
                    break;
                case "TampilkanTanggalCetak":
                    hasil = "D13";
                    break;
                case "TampilkanAlamatPelanggan":
                    hasil = "D14";
                    break;
                case "TampilkanTeleponPelanggan":
                    hasil = "D15";
                    break;
                case "TampilkanKeteranganHemat":
                    hasil = "D16";
                    break;
                case "DefaultHeaderNamaPerusahaan":
                    hasil = "D17";
                    break;
                case "DefaultHeaderAlamatPerusahaan":
                    hasil = "D18";
                    break;
                case "DBVersi":
                    hasil = "D19";
                    break;
                case "AppVersi":
                    hasil = "D20";
                    break;
                case "TampilkanKeteranganNota":
                    hasil = "D21";
                    break;
                case "TampilkanSaldoHutangPiutangNota":
                    hasil = "D22";
                    break;
                case "TampilkanPersenDiskonPadaNota":
                    hasil = "D23";
                    break;
                case "TampilkanHargaPadaNotaOrderPenjualan":
                    hasil = "D24";
                    break;
                case "TampilkanSales":
                    hasil = "D25";
                    break;
                case "TampilkanPelanggan":
                    hasil = "D26";
                    break;
                case "TampilkanJenisBayar":
                    hasil = "D27";
                    break;
                case "PrintMode":
                    hasil = "D28";
                    break;
                case "EmasHarga24K":
                    hasil = "E01";
                    break;
                case "EmasSelisih":
                    hasil = "E02";
                    break;
                case "RangeKadarAtas":
                    hasil = "E03";
                    break;
                case "RangeKadarBawah":
                    hasil = "E04";
                    break;
                case "SPSettingPoin":
                    hasil = "Q01";
                    break;
                case "SPHitungPoinBerdasarkan":
                    hasil = "Q02";
                    break;
                case "SPHitungSetiapKelipatanFaktur":
                    hasil = "Q03";
                    break;
                case "SPNilaiPoin":
                    hasil = "Q04";
                    break;
                case "SPBerlakuUntukSemuaItem":
                    hasil = "Q05";
                    break;
                case "SPBerlakuUntukSemuaJenisPelanggan":
                    hasil = "Q06";
                    break;
                case "SPPeriodePoinAwal":
                    hasil = "Q07";
                    break;
                case "SPPeriodePoinAkhir":
                    hasil = "Q08";
                    break;
                case "SPPeriodeTukarAwal":
                    hasil = "Q09";
                    break;
                case "SPPeriodeTukarAkhir":
                    hasil = "Q10";
                    break;
                case "IDCloud":
                    hasil = "I01";
                    break;
                // Names with no case land here. A null Kode also lands here, because no case label
                // is null.
                default:
                    hasil = string.Empty;
                    break;
            }
            return hasil;
        }
        /// <summary>
        /// Returns profit-and-loss rows for Date1 to Date2. JenisLaporan "Bertingkat" selects the
        /// tiered form in LABARUGI, with a gross and a net total attached to each row. Any other
        /// value, null included, selects the direct form in LABARUGILANGSUNG, built from one union
        /// query. The tiered form bounds the range at 00:00:00 of Date1 and 23:59:59 of Date2.
        /// </summary>
        public DataTable GetDataLabaRugi(DateTime Date1, DateTime Date2, string JenisLaporan)
        {
            string SQL = string.Empty;

            try
            {
                if (JenisLaporan == "Bertingkat")
                {
                    DateTime tanggal1 = Date1;
                    DateTime tanggal2 = Date2;

                    // labaKotor and labaBersih stay 0 when a reader finds no row or the SUM is
                    // NULL.
                    double labaKotor = 0;
                    double labaBersih = 0;

                    DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
                    DataTable dtLaporan = dsLaporanAkuntansi.LABARUGI;
                    // One row from NewRow serves as a scratch buffer for the whole loop. Each
                    // Rows.Add(row.ItemArray) copies its current values into a new table row.
                    // Every field is set again on each pass, so nothing carries over from the
                    // previous account.
                    DataRow row = dtLaporan.NewRow();

                    // Sums jumlah*posisi over journal lines on accounts whose code starts with 4
                    // or 5 within the range, leaving out journals with kodetransaksi TB0001. The
                    // result is negated into labaKotor. Example: lines summing to -1,500,000 give
                    // labaKotor 1,500,000.
                    SQL = @"select sum(dj.jumlah*dj.posisi) as Jumlah from detailjurnal dj inner join jurnal j on (dj.refjurnal=j.refjurnal) inner join akun a on (dj.kodeakun=a.kode) where LEFT(a.kode,1) in ('4','5') and j.kodetransaksi NOT IN ('TB0001') and tanggal between '" + tanggal1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' ";

                    FbCommand cmd = new FbCommand(SQL, DBConnection.GetInstance().GetConnection());
                    FbDataReader dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        // DBNull.ToString() is empty, so this test also covers the NULL that SUM
                        // returns when no lines match.
                        if (string.IsNullOrEmpty(dr["JUMLAH"].ToString()))
                            labaKotor = 0;
                        else
                            labaKotor = Convert.ToDouble(dr["JUMLAH"].ToString()) * -1;
                    }

                    // Sums over accounts with statusaktif 1 and klasifikasi 1 whose code starts
                    // with 4, 5, 6 or 7, within the same bounds, and leaves out TB0002 and TB0004
                    // journals. The negated total becomes labaBersih. This query filters on
                    // j.tanggal and has its own exclusion list, separate from the first query's
                    // TB0001.
                    SQL = $@"
                        WITH data_akun AS (
                            SELECT a_sub.kode
                            FROM akun a_sub
                            WHERE a_sub.statusaktif = 1
                              AND a_sub.klasifikasi = 1
                              AND LEFT(a_sub.kode, 1) IN ('4', '5', '6', '7')
                        )
                        SELECT SUM(dj.jumlah * dj.posisi) AS Jumlah
                        FROM detailjurnal dj
                        INNER JOIN jurnal j ON dj.refjurnal = j.refjurnal
                        INNER JOIN akun a ON dj.kodeakun = a.kode
                        INNER JOIN data_akun da ON da.kode = a.kode
                        WHERE j.tanggal BETWEEN '{tanggal1:yyyy/MM/dd} 00:00:00' AND '{tanggal2:yyyy/MM/dd} 23:59:59'
	                        AND j.kodetransaksi NOT IN ('TB0002', 'TB0004')
                    ";

                    // The first reader and command are disposed before the same variables are
                    // reused for the next query.
                    dr.Dispose();
                    cmd.Dispose();
                    cmd = new FbCommand(SQL, DBConnection.GetInstance().GetConnection());
                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        if (string.IsNullOrEmpty(dr["JUMLAH"].ToString()))
                            labaBersih = 0;
                        else
                            labaBersih = Convert.ToDouble(dr["JUMLAH"].ToString()) * -1;
                    }

                    dr.Dispose();
                    cmd.Dispose();
                    cmd = new FbCommand();

                    // TAMPILLABARUGI is selected from as a procedure taking the two bounds as
                    // parameters. Its rows give the per-account lines.
                    cmd.CommandText = "select * FROM TAMPILLABARUGI(@TANGGAL1, @TANGGAL2)";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.AddWithValue("@TANGGAL1", tanggal1.ToString("yyyy/MM/dd 00:00:00"));
                    cmd.Parameters.AddWithValue("@TANGGAL2", tanggal2.ToString("yyyy/MM/dd 23:59:59"));

                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // KODEAKUNINDUK2 needs at least two characters or Substring(0, 2) throws.
                        // Codes starting with "40" or "50" become STATUS 1 rows carrying
                        // labaKotor, with JUMLAHLABABERSIH 0. All others become STATUS 2 rows
                        // carrying labaBersih, with JUMLAHLABAKOTOR 0, so each row has one total
                        // filled. Example: "401000" goes to STATUS 1 and "610000" to STATUS 2.
                        if (dr["KODEAKUNINDUK2"].ToString().Substring(0, 2) == "40" || dr["KODEAKUNINDUK2"].ToString().Substring(0, 2) == "50")
                        {
                            row["KODEAKUN"] = dr["KODEAKUN"].ToString();
                            row["NAMA"] = dr["NAMA"].ToString();
                            row["NAMAINDUK1"] = dr["NAMAINDUK1"].ToString();
                            row["NAMAINDUK2"] = dr["NAMAINDUK2"].ToString();
                            row["KODEAKUNINDUK1"] = dr["KODEAKUNINDUK1"].ToString();
                            row["KODEAKUNINDUK2"] = dr["KODEAKUNINDUK2"].ToString();
                            row["JUMLAH"] = dr["JUMLAH"].ToString();
                            row["JUMLAHLABAKOTOR"] = labaKotor;
                            row["JUMLAHLABABERSIH"] = 0;
                            row["STATUS"] = 1;

                            dtLaporan.Rows.Add(row.ItemArray);
                        }
                        else
                        {
                            row["KODEAKUN"] = dr["KODEAKUN"].ToString();
                            row["NAMA"] = dr["NAMA"].ToString();
                            row["NAMAINDUK1"] = dr["NAMAINDUK1"].ToString();
                            row["NAMAINDUK2"] = dr["NAMAINDUK2"].ToString();
                            row["KODEAKUNINDUK1"] = dr["KODEAKUNINDUK1"].ToString();
                            row["KODEAKUNINDUK2"] = dr["KODEAKUNINDUK2"].ToString();
                            row["JUMLAH"] = dr["JUMLAH"].ToString();
                            row["JUMLAHLABAKOTOR"] = 0;
                            row["JUMLAHLABABERSIH"] = labaBersih;
                            row["STATUS"] = 2;
                            dtLaporan.Rows.Add(row.ItemArray);
                        }
                    }

                    dr.Dispose();
                    cmd.Dispose();
                    return dtLaporan;
                }
                else
                {
                    DateTime tanggal1 = Date1;
                    DateTime tanggal2 = Date2;


                    DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
                    DataTable dtLaporan = dsLaporanAkuntansi.LABARUGILANGSUNG;
                    DataRow row = dtLaporan.NewRow();

                    // Five union parts make up the query. Accounts starting with 4 or 71 are
                    // labelled 'PENDAPATAN USAHA', with the sum negated and posisi '1'. Accounts
                    // starting with 5, 6 or 72 are labelled 'BEBAN USAHA', with the sum kept and
                    // posisi '-1'. Persen is each account's negated sum divided by the negated
                    // total of account 420100 in the same range, times 100, to two decimals, with
                    // '%' appended. Example: 420100 at -2,000,000 and an expense account at
                    // 500,000 give -25.00%.
                    SQL = "select akun.kode,akun.nama,'PENDAPATAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah, " +
                          "cast(((sum(jumlah*posisi)*-1) / (select sum(jumlah*posisi)*-1 from jurnal inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) " +
                          "where detailjurnal.kodeakun='420100' and jurnal.tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "')) * 100 as numeric(15,2)) || '%' as persen, '1' as posisi " +
                          "from jurnal j " +
                          "inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) " +
                          "inner join akun on (detailjurnal.kodeakun=akun.kode) " +
                          "where substring(detailjurnal.kodeakun from 1 for 1) = '4' and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' group by akun.kode,akun.nama " +

                          "union all select akun.kode,akun.nama,'PENDAPATAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah, " +
                          "cast(((sum(jumlah*posisi)*-1) / (select sum(jumlah*posisi)*-1 from jurnal inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) " +
                          "where detailjurnal.kodeakun='420100' and jurnal.tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "')) * 100 as numeric(15,2)) || '%' as persen, '1' as posisi " +
                          "from jurnal j " +
                          "inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) " +
                          "inner join akun on (detailjurnal.kodeakun=akun.kode) " +
                          "where substring(detailjurnal.kodeakun from 1 for 2) = '71' and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' group by akun.kode,akun.nama " +

                          "union all select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, " +
                          "cast(((sum(jumlah*posisi)*-1) / (select sum(jumlah*posisi)*-1 from jurnal inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) where detailjurnal.kodeakun='420100' " +
                          "and jurnal.tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "')) * 100 as numeric(15,2)) || '%' as persen, '-1' as posisi " +
                          "from jurnal j " +
                          "inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) " +
                          "inner join akun on (detailjurnal.kodeakun=akun.kode) " +
                          "where substring(detailjurnal.kodeakun from 1 for 1) = '5' and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' group by akun.kode,akun.nama " +

                          "union all select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, " +
                          "cast(((sum(jumlah*posisi)*-1) / (select sum(jumlah*posisi)*-1 from jurnal inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) where detailjurnal.kodeakun='420100' " +
                          "and jurnal.tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "')) * 100 as numeric(15,2)) || '%' as persen, '-1' as posisi " +
                          "from jurnal j " +
                          "inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) " +
                          "inner join akun on (detailjurnal.kodeakun=akun.kode) " +
                          "where substring(detailjurnal.kodeakun from 1 for 1) = '6' and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' group by akun.kode,akun.nama " +

                          "union all select akun.kode,akun.nama,'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi) as numeric(15,0)) as jumlah, " +
                          "cast(((sum(jumlah*posisi)*-1) / (select sum(jumlah*posisi)*-1 from jurnal inner join detailjurnal on (jurnal.refjurnal=detailjurnal.refjurnal) where detailjurnal.kodeakun='420100' " +
                          "and jurnal.tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "')) * 100 as numeric(15,2)) || '%' as persen, '-1' as posisi " +
                          "from jurnal j inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) inner join akun on (detailjurnal.kodeakun=akun.kode) " +
                          "where substring(detailjurnal.kodeakun from 1 for 2) = '72' and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' group by akun.kode,akun.nama ";


                    FbCommand cmd = new FbCommand(SQL, DBConnection.GetInstance().GetConnection());
                    FbDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        row["KODE"] = dr["KODE"].ToString();
                        row["NAMA"] = dr["NAMA"].ToString();
                        row["KELOMPOK"] = dr["KELOMPOK"].ToString();
                        // A NULL amount becomes 0. Otherwise the text is parsed into a double.
                        row["JUMLAH"] = dr["JUMLAH"] is DBNull ? 0 : double.Parse(dr["JUMLAH"].ToString());
                        // A NULL persen becomes "0%". This happens when account 420100 has no
                        // lines in the range, so the divisor is NULL. Replace removes the minus
                        // sign, so -25.00% is stored as 25.00%.
                        row["PERSEN"] = dr["PERSEN"] is DBNull ? "0%" : dr["PERSEN"].ToString().Replace("-", "");
                        // POSISI arrives as the text '1' or '-1' and is parsed into a double.
                        // FillJumlahLabaRugiLangsung later uses that sign as part of its match
                        // key.
                        row["POSISI"] = dr["POSISI"] is DBNull ? 0 : double.Parse(dr["POSISI"].ToString());

                        dtLaporan.Rows.Add(row.ItemArray);
                    }

                    return dtLaporan;
                }
            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception keeps only the message. The original type, inner
                // exception and stack trace are not passed on, so callers can inspect only the
                // text.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds the direct profit and loss over several periods. Each period's start and end go
        /// to GetDataLabaRugi with "Standar", which is not "Bertingkat" and so selects the direct
        /// query. FillJumlahLabaRugiLangsung merges each result into LABARUGILANGSUNGMULTIPERIODE.
        /// Periods 1 and 2 always run and need both dates. Periods 3 to 5 run only while GetCount
        /// exceeds 2, 3 and 4.
        /// </summary>
        public DataTable LabaRugiMultiPeriodeLangsung(IDateMultiPeriode dateMultiPeriode)
        {
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dtLaporan = dsLaporanAkuntansi.LABARUGILANGSUNGMULTIPERIODE;

            var jenisLaporan = "Standar";
            var jumlahPeriode = dateMultiPeriode.GetCount;

            var dataLabaRugi1 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(1).Value, dateMultiPeriode.GetDateEnd(1).Value, jenisLaporan);
            FillJumlahLabaRugiLangsung(dtLaporan, dataLabaRugi1, 1);

            var dataLabaRugi2 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(2).Value, dateMultiPeriode.GetDateEnd(2).Value, jenisLaporan);
            FillJumlahLabaRugiLangsung(dtLaporan, dataLabaRugi2, 2);

            if (jumlahPeriode > 2)
            {
                var dataLabaRugi3 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(3).Value, dateMultiPeriode.GetDateEnd(3).Value, jenisLaporan);
                FillJumlahLabaRugiLangsung(dtLaporan, dataLabaRugi3, 3);
            }
            if (jumlahPeriode > 3)
            {
                var dataLabaRugi4 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(4).Value, dateMultiPeriode.GetDateEnd(4).Value, jenisLaporan);
                FillJumlahLabaRugiLangsung(dtLaporan, dataLabaRugi4, 4);
            }
            if (jumlahPeriode > 4)
            {
                var dataLabaRugi5 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(5).Value, dateMultiPeriode.GetDateEnd(5).Value, jenisLaporan);
                FillJumlahLabaRugiLangsung(dtLaporan, dataLabaRugi5, 5);
            }
            return dtLaporan;

        }
        /// <summary>
        /// Same flow for the tiered form. "Bertingkat" selects the tiered branch, and
        /// FillJumlahLabaRugiStandart writes JUMLAHn, JUMLAHLABAKOTORn and JUMLAHLABABERSIHn for
        /// period n into LABARUGIMULTIPERIODE. Each period costs three queries, because the gross
        /// and net totals are recomputed for every range.
        /// </summary>
        public DataTable LabaRugiMultiPeriodeStandart(IDateMultiPeriode dateMultiPeriode)
        {
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dtLaporan = dsLaporanAkuntansi.LABARUGIMULTIPERIODE;

            var jenisLaporan = "Bertingkat";
            var jumlahPeriode = dateMultiPeriode.GetCount;

            var dataLabaRugi1 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(1).Value, dateMultiPeriode.GetDateEnd(1).Value, jenisLaporan);
            FillJumlahLabaRugiStandart(dtLaporan, dataLabaRugi1, 1);

            var dataLabaRugi2 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(2).Value, dateMultiPeriode.GetDateEnd(2).Value, jenisLaporan);
            FillJumlahLabaRugiStandart(dtLaporan, dataLabaRugi2, 2);

            if (jumlahPeriode > 2)
            {
                var dataLabaRugi3 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(3).Value, dateMultiPeriode.GetDateEnd(3).Value, jenisLaporan);
                FillJumlahLabaRugiStandart(dtLaporan, dataLabaRugi3, 3);
            }
            if (jumlahPeriode > 3)
            {
                var dataLabaRugi4 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(4).Value, dateMultiPeriode.GetDateEnd(4).Value, jenisLaporan);
                FillJumlahLabaRugiStandart(dtLaporan, dataLabaRugi4, 4);
            }
            if (jumlahPeriode > 4)
            {
                var dataLabaRugi5 = GetDataLabaRugi(dateMultiPeriode.GetDateStart(5).Value, dateMultiPeriode.GetDateEnd(5).Value, jenisLaporan);
                FillJumlahLabaRugiStandart(dtLaporan, dataLabaRugi5, 5);
            }
            return dtLaporan;

        }

        /// <summary>
        /// Merges one period of the direct profit and loss into the wide table, matching on KODE,
        /// NAMA, KELOMPOK and POSISI. A new row gets PERSEN 0 and only this period's JUMLAHn. An
        /// existing row has JUMLAHn overwritten. The per-period percentages are not carried into
        /// the wide table. POSISI and JUMLAH are read as double, so those source columns must hold
        /// doubles.
        /// </summary>
        private static void FillJumlahLabaRugiLangsung(DataTable target, DataTable source, int jumlahke)
        {
            foreach (var row in source.Rows.Cast<DataRow>())
            {
                string kode = row.Field<string>("KODE");
                string nama = row.Field<string>("NAMA");
                string kelompok = row.Field<string>("KELOMPOK");
                double posisi = row.Field<double>("POSISI");
                double jumlah = row.Field<double>("JUMLAH");

                // POSISI is part of the key. An account that shows up under both signs therefore
                // keeps two separate rows instead of being merged into one.
                DataRow targetRow = target.AsEnumerable().FirstOrDefault(r =>
                    r.Field<string>("KODE") == kode &&
                    r.Field<string>("NAMA") == nama &&
                    r.Field<string>("KELOMPOK") == kelompok &&
                    r.Field<double>("POSISI") == posisi);

                if (targetRow == null)
                {
                    DataRow newRow = target.NewRow();
                    newRow["KODE"] = kode;
                    newRow["NAMA"] = nama;
                    newRow["KELOMPOK"] = kelompok;
                    newRow[$"JUMLAH{jumlahke}"] = jumlah;
                    newRow["PERSEN"] = 0;
                    newRow["POSISI"] = posisi;

                    target.Rows.Add(newRow);
                }
                else
                {
                    targetRow[$"JUMLAH{jumlahke}"] = jumlah;
                }
            }
        }

        /// <summary>
        /// Merges one period of the tiered profit and loss, using the same seven-column key as the
        /// balance-sheet merge. It sets three amount columns for the period. A match overwrites
        /// them, so a key repeated within a period keeps the last row's values. Example: an account
        /// present only in periods 2 and 3 gets its row at period 2, and its period 1 columns stay
        /// DBNull.
        /// </summary>
        private static void FillJumlahLabaRugiStandart(DataTable target, DataTable source, int periodeke)
        {
            foreach (var row in source.Rows.Cast<DataRow>())
            {
                string kodeAkun = row.Field<string>("KODEAKUN");
                string nama = row.Field<string>("NAMA");
                string namaInduk1 = row.Field<string>("NAMAINDUK1");
                string namaInduk2 = row.Field<string>("NAMAINDUK2");
                string kodeAkunInduk1 = row.Field<string>("KODEAKUNINDUK1");
                string kodeAkunInduk2 = row.Field<string>("KODEAKUNINDUK2");
                string status = row.Field<string>("STATUS");
                // All three amounts are read as decimal and cast to double, so the LABARUGI
                // columns must be decimal. That holds even though the tiered branch writes JUMLAH
                // as text and the totals as doubles.
                double jumlah = (double)row.Field<decimal>("JUMLAH");
                double jumlahLabaKotor = (double)row.Field<decimal>("JUMLAHLABAKOTOR");
                double jumlahLabaBersih = (double)row.Field<decimal>("JUMLAHLABABERSIH");

                DataRow targetRow = target.AsEnumerable().FirstOrDefault(r =>
                    r.Field<string>("KODEAKUN") == kodeAkun &&
                    r.Field<string>("NAMA") == nama &&
                    r.Field<string>("NAMAINDUK1") == namaInduk1 &&
                    r.Field<string>("NAMAINDUK2") == namaInduk2 &&
                    r.Field<string>("KODEAKUNINDUK1") == kodeAkunInduk1 &&
                    r.Field<string>("KODEAKUNINDUK2") == kodeAkunInduk2 &&
                    r.Field<string>("STATUS") == status);

                if (targetRow == null)
                {
                    DataRow newRow = target.NewRow();
                    newRow["KODEAKUN"] = kodeAkun;
                    newRow["NAMA"] = nama;
                    newRow["NAMAINDUK1"] = namaInduk1;
                    newRow["NAMAINDUK2"] = namaInduk2;
                    newRow["KODEAKUNINDUK1"] = kodeAkunInduk1;
                    newRow["KODEAKUNINDUK2"] = kodeAkunInduk2;
                    newRow[$"JUMLAH{periodeke}"] = jumlah;
                    newRow[$"JUMLAHLABAKOTOR{periodeke}"] = jumlahLabaKotor;
                    newRow[$"JUMLAHLABABERSIH{periodeke}"] = jumlahLabaBersih;
                    newRow["STATUS"] = status;

                    target.Rows.Add(newRow);
                }
                else
                {
                    targetRow[$"JUMLAH{periodeke}"] = jumlah;
                    targetRow[$"JUMLAHLABAKOTOR{periodeke}"] = jumlahLabaKotor;
                    targetRow[$"JUMLAHLABABERSIH{periodeke}"] = jumlahLabaBersih;
                }
            }
        }


        #region "DistinctColumn"
        /// <summary>
        /// Returns a new table holding only the distinct value combinations of the named column,
        /// because ToTable is called with distinct set to true. The source table is not modified. A
        /// name that is not a column of the source makes ToTable throw.
        /// </summary>
        public static System.Data.DataTable SelectedColumns(System.Data.DataTable RecordDT_, string col1)
        {
            var qDT = RecordDT_;
            var dtView = new DataView(qDT); //new DataView(DataTable) - Create a DataView using the DataTable.
            DataTable recordResultRowColDT = dtView.ToTable(true, new string[] { col1 }); //DataView.ToTable - creates and returns a new DataTable based on rows in an existing DataView ( parameter = name of fields to copy to new DataTable and retain data)
            return recordResultRowColDT;
        }

        /// <summary>
        /// Two-column form of the same distinct projection. Example: rows (A,1), (A,1), (B,2) yield
        /// two rows.
        /// </summary>
        public static System.Data.DataTable SelectedColumns(System.Data.DataTable RecordDT_, string col1, string col2)
        {
            var qDT = RecordDT_;
            var dtView = new DataView(qDT); //new DataView(DataTable) - Create a DataView using the DataTable.
            DataTable recordResultRowColDT = dtView.ToTable(true, new string[] { col1, col2 }); //DataView.ToTable - creates and returns a new DataTable based on rows in an existing DataView ( parameter = name of fields to copy to new DataTable and retain data)
            return recordResultRowColDT;
        }

        /// <summary>
        /// Three-column form; a combination appears once however many source rows share it.
        /// </summary>
        public static System.Data.DataTable SelectedColumns(System.Data.DataTable RecordDT_, string col1, string col2, string col3)
        {
            var qDT = RecordDT_;
            var dtView = new DataView(qDT); //new DataView(DataTable) - Create a DataView using the DataTable.
            DataTable recordResultRowColDT = dtView.ToTable(true, new string[] { col1, col2, col3 }); //DataView.ToTable - creates and returns a new DataTable based on rows in an existing DataView ( parameter = name of fields to copy to new DataTable and retain data)
            return recordResultRowColDT;
        }
        #endregion
        /// <summary>
        /// Builds cash-flow rows for the cash accounts whose KAS name contains Jeniskas, ignoring
        /// case. "Bertingkat" keeps each account code and maps STATUSARUSKAS to an activity
        /// heading. Any other value leaves KODEAKUN blank and NAMAAKUN2 unset, the shape
        /// GetArusKasLangsung groups. Jeniskas must not be null: the null test skips the quote
        /// doubling, but the later ToUpper calls then throw, and the catch rethrows only the
        /// message.
        /// </summary>
        public DataTable GetDataArusKas(DateTime Date1, DateTime Date2, string Jenisaruskas, string Jeniskas)
        {
            try
            {
                // Doubling each single quote keeps the value inside the quoted LIKE patterns built
                // below.
                if (Jeniskas != null) Jeniskas = Jeniskas.Replace("'", "''");

                string SQL = string.Empty;
                DateTime tanggal1 = Date1;
                DateTime tanggal2 = Date2;

                // awal and akhir carry full times and bound every main section. The optional
                // Mutasi Kas part instead uses a start with no time and an end at 23:59:59.
                var awal = Date1.ToString("yyyy/MM/dd 00:00:00");
                var akhir = Date2.ToString("yyyy/MM/dd 23:59:59");

                if (Jenisaruskas == "Bertingkat")
                {
                    // When Jeniskas is empty this extra union part is left out. Otherwise it lists
                    // each KS0003 journal line on a matching cash account one by one, unsummed,
                    // labelled 'Mutasi Kas', with jumlah*posisi as stored. Unlike the other
                    // sections it has no nourut filter.
                    SQL = Jeniskas == string.Empty ? string.Empty : "union all select dj.kodeakun as kode, 'Mutasi Kas' as nama, a.statusaruskas, jumlah*posisi as jumlah " +
                        "from detailjurnal dj inner join jurnal j on (j.refjurnal=dj.refjurnal) inner join akun a on (dj.kodeakun=a.kode) " +
                        "where a.kode in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + "%') and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' and j.kodetransaksi in ('KS0003')";

                    DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
                    DataTable dtLaporanAkuntansi = dsLaporanAkuntansi.ARUSKAS;

                    using (FbCommand cmd = new FbCommand())
                    {
                        // The sections run in a fixed order. Sales (PJ0001 to PJ0004) and
                        // purchases (PB0001 to PB0004) sum the cash-account lines themselves,
                        // labelled through the CASE expressions. Piutang, hutang, kas (KS0001,
                        // KS0002, KS0004, TB0003), gaji (GK0006, GK0001) and kasbon (GK0002)
                        // instead sum, negated, the non-cash lines of journals that also hold a
                        // matching cash line in range. Every section except Mutasi Kas leaves out
                        // nourut 100 and 110.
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal and tanggal
                                between '" + awal + @"' and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
                            and jt.kode in ('HT0002', 'HT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        /*MUTASI KAS*/
                        " + SQL + @"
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
                            and jt.kode in ('GK0002')
                        group by
                            dj.kodeakun, a.nama, jt.nama,
                            jt.kode, a.statusaruskas,dj.nourut";

                        // Nothing runs until ExecuteReader, so setting the command type and
                        // connection after the text has no effect on the query.
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = DBConnection.GetInstance().GetConnection();
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Rows whose amount text is exactly "0" are left out of the
                                // report.
                                if (dr["Jumlah"].ToString() != "0")
                                {
                                    DataRow row = dtLaporanAkuntansi.NewRow();

                                    row["KODEAKUN"] = dr["kode"].ToString();
                                    row["NAMAAKUN"] = dr["NAMA"].ToString();

                                    // STATUSARUSKAS 1, 2 and 3 pick the three activity headings.
                                    // Any other value leaves NAMAAKUN2 unset, while KODEAKUN2
                                    // still receives the raw status text.
                                    if (dr["STATUSARUSKAS"].ToString() == "1") row["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS OPERASI";
                                    else if (dr["STATUSARUSKAS"].ToString() == "2") row["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS INVESTASI";
                                    else if (dr["STATUSARUSKAS"].ToString() == "3") row["NAMAAKUN2"] = "ARUS KAS DARI AKTIVITAS PENDANAAN";
                                    row["KODEAKUN2"] = dr["STATUSARUSKAS"].ToString();

                                    // Positive amounts are labelled KAS MASUK, and zero or
                                    // negative ones KAS KELUAR. Example: 250000 gives KAS MASUK
                                    // and -75000 gives KAS KELUAR. JUMLAH keeps its sign either
                                    // way, because both branches below store the same converted
                                    // value.
                                    if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                        row["NAMAAKUN3"] = "KAS MASUK";
                                    else
                                        row["NAMAAKUN3"] = "KAS KELUAR";

                                    if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                    {
                                        if (string.IsNullOrEmpty(dr["Jumlah"].ToString()))
                                            row["JUMLAH"] = 0;
                                        else
                                            row["JUMLAH"] = Convert.ToDecimal(dr["Jumlah"].ToString());
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(dr["Jumlah"].ToString()))
                                            row["JUMLAH"] = 0;
                                        else
                                            row["JUMLAH"] = Convert.ToDecimal(dr["Jumlah"].ToString());
                                    }

                                    // KASAWAL is set to 0, because this method computes no opening
                                    // balance.
                                    row["KASAWAL"] = 0;

                                    // Each row carries Date1 and Date2 with the times the caller
                                    // gave, not the widened 00:00:00 and 23:59:59 bounds used in
                                    // the query.
                                    row["TANGGALAWAL"] = Date1;
                                    row["TANGGALAKHIR"] = Date2;

                                    dtLaporanAkuntansi.Rows.Add(row.ItemArray);
                                }
                            }
                        }
                    }

                    return dtLaporanAkuntansi;
                }
                else
                {
                    DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
                    DataTable dtLaporanAkuntansi = dsLaporanAkuntansi.ARUSKAS;

                    // Same optional Mutasi Kas part as in the tiered branch, with the same date
                    // bounds.
                    SQL = Jeniskas == string.Empty ? string.Empty : "union all select dj.kodeakun as kode, 'Mutasi Kas' as nama, a.statusaruskas, jumlah*posisi as jumlah " +
                        "from detailjurnal dj inner join jurnal j on (j.refjurnal=dj.refjurnal) inner join akun a on (dj.kodeakun=a.kode) " +
                        "where a.kode in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + "%') and tanggal between '" + tanggal1.ToString("yyyy/MM/dd") + "' and '" + tanggal2.ToString("yyyy/MM/dd 23:59:59") + "' and j.kodetransaksi in ('KS0003')";

                    using (FbCommand cmd = new FbCommand())
                    {
                        // Apart from layout, this SQL matches the tiered branch section by
                        // section. Only the row mapping after the read differs, so the two report
                        // forms agree only while both texts are kept in step.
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                        SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                    )
                                    and detailjurnal.nourut not in ('100','110')
                                    and j2.refjurnal=j.refjurnal
                                    and tanggal between '" + awal + @"'
                                    and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
                            and jt.kode in ('HT0002', 'HT0003')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas, dj.nourut
                        /*Mutasi Kas*/
                        " + SQL + @"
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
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
                                    SELECT DISTINCT KODEAKUN FROM KAS where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                                )
                                and detailjurnal.nourut not in ('100','110')
                                and j2.refjurnal=j.refjurnal
                                and tanggal between '" + awal + @"'
                                and '" + akhir + @"'
                            )
                            and a.kode not in (
                                SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + @"%'
                            )
                            and tanggal between '" + awal + @"'
                            and '" + akhir + @"'
                            and jt.kode in ('GK0002')
                        group by
                            dj.kodeakun, a.nama, jt.nama, jt.kode,
                            a.statusaruskas,dj.nourut
                        ";

                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = DBConnection.GetInstance().GetConnection();
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (dr["Jumlah"].ToString() != "0")
                                {
                                    DataRow row = dtLaporanAkuntansi.NewRow();

                                    // KODEAKUN is blank, so GetArusKasLangsung can merge lines
                                    // from different accounts that share a name, direction and
                                    // status. NAMAAKUN2 is not set on these rows.
                                    row["KODEAKUN"] = string.Empty;
                                    row["NAMAAKUN"] = dr["NAMA"].ToString();
                                    row["KODEAKUN2"] = dr["STATUSARUSKAS"].ToString();

                                    row["NAMAAKUN3"] = Convert.ToDecimal(dr["Jumlah"].ToString()) > 0 ? "KAS MASUK" : "KAS KELUAR";

                                    if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                                    {
                                        // Both branches store the same parsed amount, sign
                                        // included. Unlike the tiered branch, the amount is parsed
                                        // as double rather than decimal.
                                        row["JUMLAH"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                                    }
                                    else
                                    {
                                        row["JUMLAH"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                                    }

                                    row["KASAWAL"] = 0;

                                    row["TANGGALAWAL"] = Date1;
                                    row["TANGGALAKHIR"] = Date2;

                                    dtLaporanAkuntansi.Rows.Add(row.ItemArray);


                                }
                            }
                        }

                    }

                    return dtLaporanAkuntansi;
                }
            }
            catch (Exception ex)
            {
                // As in GetDataLabaRugi, only the message text reaches the caller.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Direct cash flow across periods. GetArusKasLangsung fetches and groups each period, and
        /// FillDataArusKasLangsungMultiPeriode adds the result into ARUSKASMULTIPERIODE under
        /// JUMLAHn, KASAWALn and KASAKHIRn. JenisKas goes unchanged to every period. Periods 1 and
        /// 2 always run, and 3 to 5 only while GetCount exceeds 2, 3 and 4.
        /// </summary>
        public DataTable ArusKasLangsungMultiPeriode(string JenisKas, IDateMultiPeriode dateMultiPeriode)
        {
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dt = dsLaporanAkuntansi.ARUSKASMULTIPERIODE;

            var jumlahPeriode = dateMultiPeriode.GetCount;

            var DataArusKas = GetArusKasLangsung(JenisKas, dateMultiPeriode, 1);
            FillDataArusKasLangsungMultiPeriode(dt, DataArusKas , 1);

            var DataArusKas2 = GetArusKasLangsung(JenisKas, dateMultiPeriode, 2);
            FillDataArusKasLangsungMultiPeriode(dt, DataArusKas2, 2);

            if (jumlahPeriode > 2)
            {
                var DataArusKas3 = GetArusKasLangsung(JenisKas, dateMultiPeriode, 3);
                FillDataArusKasLangsungMultiPeriode(dt, DataArusKas3, 3);
            }
            if (jumlahPeriode > 3)
            {
                var DataArusKas4 = GetArusKasLangsung(JenisKas, dateMultiPeriode, 4);
                FillDataArusKasLangsungMultiPeriode(dt, DataArusKas4, 4);
            }
            if (jumlahPeriode > 4)
            {
                var DataArusKas5 = GetArusKasLangsung(JenisKas, dateMultiPeriode, 5);
                FillDataArusKasLangsungMultiPeriode(dt, DataArusKas5, 5);
            }
            return dt;
        }
        /// <summary>
        /// Tiered cash flow across periods. Each period's GetDataArusKas rows, still per account,
        /// go through the same merge helper as the direct form. Rows are therefore keyed by account
        /// code and activity heading as well as name and direction.
        /// </summary>
        public DataTable ArusKasStandarMultiPeriode(string JenisKas, IDateMultiPeriode dateMultiPeriode)
        {
            DsLaporanAkuntansi dsLaporanAkuntansi = new DsLaporanAkuntansi();
            DataTable dt = dsLaporanAkuntansi.ARUSKASMULTIPERIODE;

            var jenisLaporan = "Bertingkat";
            var jumlahPeriode = dateMultiPeriode.GetCount;

            var DataArusKas = GetDataArusKas(dateMultiPeriode.GetDateStart(1).Value, dateMultiPeriode.GetDateEnd(1).Value, jenisLaporan, JenisKas);
            FillDataArusKasLangsungMultiPeriode(dt, DataArusKas, 1);

            var DataArusKas2 = GetDataArusKas(dateMultiPeriode.GetDateStart(2).Value, dateMultiPeriode.GetDateEnd(2).Value, jenisLaporan, JenisKas);
            FillDataArusKasLangsungMultiPeriode(dt, DataArusKas2, 2);

            if (jumlahPeriode > 2)
            {
                var dataArusKas3 = GetDataArusKas(dateMultiPeriode.GetDateStart(3).Value, dateMultiPeriode.GetDateEnd(3).Value, jenisLaporan, JenisKas);
                FillDataArusKasLangsungMultiPeriode(dt, dataArusKas3, 3);
            }
            if (jumlahPeriode > 3)
            {
                var dataArusKas4 = GetDataArusKas(dateMultiPeriode.GetDateStart(4).Value, dateMultiPeriode.GetDateEnd(4).Value, jenisLaporan, JenisKas);
                FillDataArusKasLangsungMultiPeriode(dt, dataArusKas4, 4);
            }
            if (jumlahPeriode > 4)
            {
                var dataArusKas5 = GetDataArusKas(dateMultiPeriode.GetDateStart(5).Value, dateMultiPeriode.GetDateEnd(5).Value, jenisLaporan, JenisKas);
                FillDataArusKasLangsungMultiPeriode(dt, dataArusKas5, 5);
            }
            return dt;
        }
        /// <summary>
        /// Fetches one period of direct cash flow and collapses rows that share NAMAAKUN, NAMAAKUN3
        /// and KODEAKUN2 into one summed row. Example: two 'Penjualan' KAS MASUK rows with status 1
        /// from different cash accounts, at 400000 and 100000, become one row of 500000.
        /// </summary>
        private DataTable GetArusKasLangsung(string JenisKas, IDateMultiPeriode dateMultiPeriode, int periodeKe)
        {
            var datRow = GetDataArusKas(dateMultiPeriode.GetDateStart(periodeKe).Value, dateMultiPeriode.GetDateEnd(periodeKe).Value, "Langsung", JenisKas);

            // The anonymous key compares all three members by value, so rows whose fields are all
            // DBNull (read as null) still group together.
            var groupedData = from row in datRow.AsEnumerable()
                              group row by new { NamaAkun = row.Field<string>("NAMAAKUN"), NamaAkun3 = row.Field<string>("NAMAAKUN3"), KodeAkun2 = row.Field<string>("KODEAKUN2") } into
                                  grup
                              select new
                              {
                                  NamaAkun = grup.Key.NamaAkun,
                                  Jumlah = grup.Sum(r => r.GetDecimal("JUMLAH")),
                                  NamaAkun3 = grup.Key.NamaAkun3,
                                  KodeAkun2 = grup.Key.KodeAkun2,
                              };

            // Clone copies only the ARUSKAS schema, so the result starts empty. KODEAKUN and
            // NAMAAKUN2 are not set on the new rows, and KASAWAL and KASAKHIR are 0.
            DataTable combinedTable = datRow.Clone();
            foreach (var row in groupedData)
            {
                DataRow newRow = combinedTable.NewRow();
                newRow["NAMAAKUN"] = row.NamaAkun;
                newRow["JUMLAH"] = row.Jumlah;
                newRow["KODEAKUN2"] = row.KodeAkun2;
                newRow["NAMAAKUN3"] = row.NamaAkun3;
                newRow["KASAWAL"] = 0;
                newRow["KASAKHIR"] = 0;
                newRow["TANGGALAWAL"] = dateMultiPeriode.GetDateStart(periodeKe);
                newRow["TANGGALAKHIR"] = dateMultiPeriode.GetDateEnd(periodeKe);

                combinedTable.Rows.Add(newRow);
            }
            return combinedTable;
        }

        /// <summary>
        /// Merges one period of cash-flow rows, matching on KODEAKUN, KODEAKUN2, NAMAAKUN,
        /// NAMAAKUN2 and NAMAAKUN3. Unlike the other merge helpers, it adds to an existing JUMLAHn
        /// instead of overwriting it, treating DBNull as 0. Example: a matched row holding 300000
        /// plus a source 200000 gives 500000. A row first created in period 2 leaves JUMLAH1
        /// DBNull. KASAWALn and KASAKHIRn are written as 0.
        /// </summary>
        private static void FillDataArusKasLangsungMultiPeriode(DataTable target, DataTable source, int periodeKe)
        {
            foreach (var row in source.Rows.Cast<DataRow>())
            {
                string kodeAkun = row.Field<string>("KODEAKUN");
                string kodeAkun2 = row.Field<string>("KODEAKUN2");
                string namaAkun = row.Field<string>("NAMAAKUN");
                string namaAkun2 = row.Field<string>("NAMAAKUN2");
                string namaAkun3 = row.Field<string>("NAMAAKUN3");
                double jumlah = (double)row.GetDecimal("JUMLAH");
                double kasAwal = 0;
                double kasAkhir = 0;


                DataRow targetRow = target.AsEnumerable().FirstOrDefault(r =>
                    r.Field<string>("KODEAKUN") == kodeAkun &&
                    r.Field<string>("KODEAKUN2") == kodeAkun2 &&
                    r.Field<string>("NAMAAKUN") == namaAkun &&
                    r.Field<string>("NAMAAKUN2") == namaAkun2 &&
                    r.Field<string>("NAMAAKUN3") == namaAkun3);

                if (targetRow == null)
                {

                    DataRow newRow = target.NewRow();
                    newRow["KODEAKUN"] = kodeAkun;
                    newRow["KODEAKUN2"] = kodeAkun2;
                    newRow["NAMAAKUN"] = namaAkun;
                    newRow["NAMAAKUN2"] = namaAkun2;
                    newRow["NAMAAKUN3"] = namaAkun3;
                    newRow[$"JUMLAH{periodeKe}"] = jumlah;
                    newRow[$"KASAWAL{periodeKe}"] = kasAwal;
                    newRow[$"KASAKHIR{periodeKe}"] = kasAkhir;

                    target.Rows.Add(newRow);
                }
                else
                {
                    // Accumulating turns several source rows sharing a key within one period into
                    // a single total. The tiered rows can repeat a key, because their sections
                    // group by more columns than this key holds.
                    targetRow[$"JUMLAH{periodeKe}"] = (targetRow[$"JUMLAH{periodeKe}"] is DBNull ? 0 : Convert.ToDouble(targetRow[$"JUMLAH{periodeKe}"])) + jumlah;
                    targetRow[$"KASAWAL{periodeKe}"] = kasAwal;
                    targetRow[$"KASAKHIR{periodeKe}"] = kasAkhir;
                }
            }
        }
        /// <summary>
        /// Computes the opening cash balance before Date1 for cash accounts whose KAS name contains
        /// Jeniskas. It adds the accounts' stored saldoawal to the net of daily journal lines dated
        /// before the start of Date1, each weighted by the account's saldonormal. The total goes
        /// into Keterangan with Status "Berhasil". Any failure, including a null Jeniskas reaching
        /// ToUpper, yields Status "error" and the message.
        /// </summary>
        public Pesan GetSaldoAwalKas(string Jeniskas, DateTime Date1)
        {
            Pesan p = new Pesan();
            var saldoawal = 0.0;

            try
            {
                if (Jeniskas != null) Jeniskas = Jeniskas.Replace("'", "''");

                //=== Saldo Pertama Mulai Program
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select saldoawal from akun where kode in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%" + Jeniskas.ToUpper() + "%') ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each value is rounded to a whole number before it is added.
                            // Math.Round's default rounds halves to even, so 2.5 becomes 2 and 3.5
                            // becomes 4.
                            saldoawal += dr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(dr["saldoawal"].ToString()), 0);
                        }
                    }
                    cmd.Dispose();
                }

                // The second query reads detailjurnalharian, not detailjurnal, and counts only
                // lines strictly before 00:00:00 of Date1.
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // Grouping by akun.saldoawal yields one partial sum per distinct stored
                    // balance among the matched accounts, and the loop adds them all. Example:
                    // stored balances 1,000,000 and 500,000, plus a line of 250,000 with posisi 1
                    // on an account with saldonormal 1, give Keterangan "1750000".
                    cmd.CommandText = string.Format(@"select sum(coalesce(jumlah*posisi*saldonormal,0)) as saldoawal from detailjurnalharian
                    inner join akun on (detailjurnalharian.kodeakun=akun.kode)
                    where tanggal < '{0}' and detailjurnalharian.kodeakun in (SELECT DISTINCT KODEAKUN FROM KAS  where upper(kas.nama) like '%{1}%')
                    group by akun.saldoawal", Date1.ToString("yyyy/MM/dd 00:00:00"), Jeniskas.ToUpper()); ;

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            saldoawal += dr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(dr["saldoawal"].ToString()), 0);
                        }
                    }

                    cmd.Dispose();
                }


                p.Status = "Berhasil";
                // Keterangan holds the double's default text form, so callers have to parse the
                // number back out of it.
                p.Keterangan = saldoawal.ToString();
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }


            return p;
        }
        /// <summary>
        /// Fills TAMPILJURNAL with each journal line dated from Date1 to Date2. Both days are
        /// inclusive, because only the date part of j.tanggal is compared. A line's amount appears
        /// under Debet when posisi is 1 and under Kredit when posisi is -1, with 0 in the other
        /// column.
        /// </summary>
        public DataTable GetDataJurnal(DateTime Date1, DateTime Date2)
        {
            DsReportHelper dsReportHelper = new DsReportHelper();
            DataTable dtLaporan = dsReportHelper.TAMPILJURNAL;

            try
            {
                // Lines sort by date, then by journal ref. Within refs containing 'PST-JU', posisi
                // 1 lines come before posisi -1 lines. For other refs the CASE gives NULL, which
                // sorts last, so nourut alone orders their lines.
                var sqlCommand = "select j.tanggal,j.refjurnal as kodejurnal,j.keterangan,a.kode as kodeakun,a.nama, " +
                       "case when dj.posisi=1 then dj.jumlah else 0 end as Debet,case when dj.posisi=-1 then dj.jumlah else 0 end" +
                       " as Kredit from jurnal j inner join detailjurnal dj on (j.refjurnal=dj.refjurnal) " +
                       "Inner join akun a on (dj.kodeakun=a.kode) where cast(j.tanggal as date) between '" + Date1.ToString("yyyy/MM/dd") + "' and '" + Date2.ToString("yyyy/MM/dd") +
                       "' " +
                       "order by j.tanggal,j.refjurnal, case when j.refjurnal like '%PST-JU%' then dj.posisi end desc nulls last, nourut;";

                using (FbDataAdapter da = new FbDataAdapter(sqlCommand, Conn))
                {
                    // Fill adds the rows to the typed table, matching result columns to table
                    // columns by name.
                    da.Fill(dtLaporan);
                }

                return dtLaporan;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Lists accounts for display, filtered by active state, category and search text, ordered
        /// by code. StatusNonAktif true lists accounts with statusaktif 0, and false those with 1.
        /// Kategori "SEMUA" skips the category filter. The inner joins to parent and grandparent
        /// drop accounts lacking two ancestor levels. Any exception returns the rows collected so
        /// far, so an empty list can also mean a failed query.
        /// </summary>
        public IList<AkunDT> GetAkunAll(string Kategori, string NamaCari, bool StatusNonAktif, string sort)
        {
            List<AkunDT> lst = new List<AkunDT>();
            AkunDT cf = null;
            double dlevel;
            double TipeSaldoNormal;
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // The four query texts differ only in the statusaktif value and whether the
                    // category condition is present. A change to one has to be repeated in the
                    // other three.
                    if (StatusNonAktif)
                    {
                        if (Kategori == "SEMUA")
                        {
                            // NamaCari must not be null: ToUpper on it throws before the query
                            // runs, and the catch then returns an empty list. The search matches a
                            // name or code containing the text, ignoring case, since both sides
                            // are upper-cased.
                            cmd.CommandText = @"select a.*,a1.nama as jenis,a2.nama as kategori from akun a 
                                           inner join akun a1 on (a.kodeakuninduk=a1.kode)
                                           inner join akun a2 on (a1.kodeakuninduk=a2.kode)
                                           where a.statusaktif=0 and (Upper(a.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or Upper(a.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%')\r\n"
                                           + "                                           order by kode";
                        }
                        else
                        {
                            // Kategori is upper-cased and compared with LIKE to the upper-cased
                            // grandparent name. No wildcards are added, so without a % in Kategori
                            // the whole name has to match.
                            cmd.CommandText = @"select a.*,a1.nama as jenis,a2.nama as kategori from akun a 
                                           inner join akun a1 on (a.kodeakuninduk=a1.kode)
                                           inner join akun a2 on (a1.kodeakuninduk=a2.kode)
                                           where a.statusaktif=0 and Upper(a2.nama) like '" + Kategori.ToUpper().Replace("'", "''") +
                                           "' and \r\n                                           (Upper(a.nama) like '%" + NamaCari.ToUpper().Replace("'", "''")+"%' or Upper(a.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%') \r\n"
                                           + "                                           order by kode";
                        }

                    }
                    else
                    {
                        if (Kategori == "SEMUA")
                        {
                            cmd.CommandText = @"select a.*, a1.nama as jenis, a2.nama as kategori from akun a
                                           inner join akun a1 on (a.kodeakuninduk = a1.kode)
                                           inner join akun a2 on (a1.kodeakuninduk = a2.kode)
                                           where a.statusaktif=1 and (Upper(a.nama) like '%" + NamaCari.ToUpper().Replace("'", "''")+"%' or Upper(a.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%')  \r\n"
                                           + "                                           order by kode";
                        }
                        else
                        {
                            cmd.CommandText = @"select a.*, a1.nama as jenis, a2.nama as kategori from akun a
                                           inner join akun a1 on (a.kodeakuninduk = a1.kode)
                                           inner join akun a2 on (a1.kodeakuninduk = a2.kode)
                                           where a.statusaktif=1 and Upper(a2.nama) like '" + Kategori.ToUpper().Replace("'", "''") +
                                           "' and \r\n                                           (Upper(a.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or Upper(a.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%')  \r\n"
                                           + "                                           order by kode";
                        }

                    }
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cf = new AkunDT();

                            // LevelAkun decides the layout. Level 1 shows the bare name, level 2
                            // indents it six spaces, and level 3 indents it ten spaces and adds
                            // the opening balance. Any other level sets only KodeAkun, leaving the
                            // name and balance fields unset.
                            dlevel = dr["LevelAkun"] is DBNull ? 0 : double.Parse(dr["LevelAkun"].ToString());

                            cf.KodeAkun = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            if (dlevel == 1)
                            {
                                cf.NamaAkun = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                                cf.SaldoDebet = string.Empty;
                                cf.SaldoKredit = string.Empty;
                            }
                            else if (dlevel == 2)
                            {
                                cf.NamaAkun = dr["Nama"] is DBNull ? string.Empty : "      " + dr["Nama"].ToString();
                                cf.SaldoDebet = string.Empty;
                                cf.SaldoKredit = string.Empty;
                            }
                            else if (dlevel == 3)
                            {
                                cf.NamaAkun = dr["Nama"] is DBNull ? string.Empty : "          " + dr["Nama"].ToString();
                                TipeSaldoNormal = dr["SaldoNormal"] is DBNull ? 0 : double.Parse(dr["SaldoNormal"].ToString());

                                // SaldoNormal 1 puts the balance in SaldoDebet with "-" in
                                // SaldoKredit. Any other value, including 0 from NULL, puts it in
                                // SaldoKredit. An empty or NULL SaldoAwal shows "?" in the balance
                                // column. Example: SaldoNormal -1 with SaldoAwal 2500000 gives
                                // SaldoDebet "-" and SaldoKredit
                                // NumberHelper.Separator("2500000").
                                if (TipeSaldoNormal == 1)
                                {
                                    if (String.IsNullOrEmpty(dr["SaldoAwal"].ToString()))
                                    {
                                        cf.SaldoDebet = "?";
                                        cf.SaldoKredit = "-";
                                    }
                                    else
                                    {
                                        cf.SaldoDebet = dr["SaldoAwal"] is DBNull ? "0" : NumberHelper.Separator(dr["SaldoAwal"].ToString());
                                        cf.SaldoKredit = "-";
                                    }
                                    
                                }
                                else
                                {
                                    if (String.IsNullOrEmpty(dr["SaldoAwal"].ToString()))
                                    {
                                        cf.SaldoDebet = "-";
                                        cf.SaldoKredit = "?";
                                    }
                                    else
                                    {
                                        cf.SaldoDebet = "-";
                                        cf.SaldoKredit = dr["SaldoAwal"] is DBNull ? "0" : NumberHelper.Separator(dr["SaldoAwal"].ToString());
                                    }
                                    
                                }
                            }


                            lst.Add(cf);
                        }
                    }
                }
                return lst;
            }
            catch (Exception)
            {

                return lst;
            }
        }
        /// <summary>
        /// Looks up an account's LevelAkun by exact code through a bound parameter, sending a null
        /// code as an empty string. Keterangan is "0" when no account matches or the level is NULL,
        /// and the level as text otherwise. Errors give Status "error" with the message.
        /// </summary>
        public Pesan GetNilaiLevelAkun(string KodeAkun)
        {
            Pesan p = new Pesan();

            try
            {
                string Hasil = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select a.levelakun from akun a where a.kode = @KODEAKUN order by a.kode";
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KODEAKUN", KodeAkun ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Hasil = dr["LevelAkun"] is DBNull ? "0" : dr["LevelAkun"].ToString();
                        }
                    }
                }

                p.Status = "Berhasil";
                p.Keterangan = Hasil;

            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }

            return p;
        }
        /// <summary>
        /// Reports whether the code appears in settingakun. Keterangan is "True" when at least one
        /// row has it and "False" otherwise, from bool.ToString. Only the first row is read, so
        /// duplicate rows change nothing. Errors give Status "error" with the message.
        /// </summary>
        public Pesan CekAkunDigunakan(string KodeAkun)
        {
            Pesan p = new Pesan();

            try
            {
                bool hasil = false;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select kodeakun from settingakun where kodeakun=@KODEAKUN ";
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KODEAKUN", KodeAkun ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            hasil = dr["kodeakun"] is DBNull ? false : true;
                        }
                    }
                }

                p.Status = "Berhasil";
                p.Keterangan = hasil.ToString();

            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
            }

            return p;
        }
    }
}
