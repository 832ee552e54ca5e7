/*
 * Translates setting enum members into the short codes that key rows of the setting table, and
 * reads company details from that table over a Firebird connection. GetKodeSetting is the one
 * place those codes come from, and each Cek and value property builds its select from it, so a row
 * is found only if its kodesetting column holds exactly the code the switch returns. The Conn
 * property asks the DBConnection singleton for a connection on each read, and the getters use it
 * without opening or closing it. Each company detail has a private Cek property, which reports
 * whether a non-null value is stored, and a public string property, which returns the value or an
 * empty string. Each Cek and value getter runs its own query and looks at most at the first
 * returned row, so nothing is cached between calls and every read sees the table as it is at that
 * moment.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// Maps each listed enum member to a fixed three-character code: a letter followed by a
        /// two-digit number. For example, NamaPerusahaan gives "P01" and PembelianModePembayaran
        /// gives "S37". The properties in this file splice the result into a where clause on
        /// kodesetting, so the code must match the stored rows character for character. Renumbering
        /// a case would leave the rows already stored under the old code unreachable through it,
        /// and giving two members the same string would make both read and address the same row.
        /// </summary>
        public static string GetKodeSetting(Enums.KodeSettings Kode)
        {
            // Every case below overwrites this value, so only a member without a case reaches the
            // end still holding it.
            string kodeSetting = string.Empty;
            // Each case assigns one string and breaks, with no fall-through. The order of the
            // cases has no effect on the result; only the pairing of member and string matters.
            switch (Kode)
            {
                // The P codes run from P01 to P16. The company details read later in this file use
                // P01 to P06, P11 and P12; the remaining P codes belong to members this file never
                // queries.
                case Enums.KodeSettings.NamaPerusahaan:
                    kodeSetting = "P01";
                    break;
                case Enums.KodeSettings.AlamatPerusahaan:
                    kodeSetting = "P02";
                    break;
                case Enums.KodeSettings.TelpPerusahaan:
                    kodeSetting = "P03";
                    break;
                case Enums.KodeSettings.Fax:
                    kodeSetting = "P04";
                    break;
                case Enums.KodeSettings.WebSite:
                    kodeSetting = "P05";
                    break;
                case Enums.KodeSettings.Email:
                    kodeSetting = "P06";
                    break;
                case Enums.KodeSettings.LogoPerusahaan:
                    kodeSetting = "P07";
                    break;
                case Enums.KodeSettings.JenisAplikasi:
                    kodeSetting = "P08";
                    break;
                case Enums.KodeSettings.TAT:
                    kodeSetting = "P09";
                    break;
                case Enums.KodeSettings.SerialNumber:
                    kodeSetting = "P10";
                    break;
                // NPWP and NoPKP take P11 and P12. Those two strings are what CekNPWPPerusahaan,
                // NPWPPerusahaan, CekNoPKPPerusahaan and NoPKPPerusahaan place in their where
                // clauses.
                case Enums.KodeSettings.NPWP:
                    kodeSetting = "P11";
                    break;
                case Enums.KodeSettings.NoPKP:
                    kodeSetting = "P12";
                    break;
                case Enums.KodeSettings.DefaultKodeGudang:
                    kodeSetting = "P13";
                    break;
                case Enums.KodeSettings.VersiAplikasi:
                    kodeSetting = "P14";
                    break;
                case Enums.KodeSettings.SettingCabang:
                    kodeSetting = "P15";
                    break;
                case Enums.KodeSettings.NonaktifkanModifikasiSupplier:
                    kodeSetting = "P16";
                    break;
                // The T prefix holds three codes, T01 to T03, separate from the P run, so
                // TanggalAwalProgram and VersiAplikasi cannot collide even though both come after
                // the P codes.
                case Enums.KodeSettings.TanggalAwalProgram:
                    kodeSetting = "T01";
                    break;
                case Enums.KodeSettings.PeriodeAwal:
                    kodeSetting = "T02";
                    break;
                case Enums.KodeSettings.PeriodeAkhir:
                    kodeSetting = "T03";
                    break;
                // The S codes run without gaps from S01 here to S76 at
                // PaketAturHargaJualDariDetailBahan, each used once. The next unused S code is
                // therefore S77.
                case Enums.KodeSettings.IzinkanTransaksi:
                    kodeSetting = "S01";
                    break;
                case Enums.KodeSettings.KasMinus:
                    kodeSetting = "S02";
                    break;
                case Enums.KodeSettings.GajiPermenit:
                    kodeSetting = "S03";
                    break;
                case Enums.KodeSettings.BarangTampilHargaPokok:
                    kodeSetting = "S04";
                    break;
                case Enums.KodeSettings.BarangTampilModeBarang:
                    kodeSetting = "S05";
                    break;
                case Enums.KodeSettings.BarangPeringatanStokMinimal:
                    kodeSetting = "S06";
                    break;
                case Enums.KodeSettings.PenjualanFocusEnter:
                    kodeSetting = "S07";
                    break;
                case Enums.KodeSettings.PenjualanOpsiDiskon:
                    kodeSetting = "S08";
                    break;
                case Enums.KodeSettings.PenjualanJenisPelanggan:
                    kodeSetting = "S09";
                    break;
                case Enums.KodeSettings.PenjualanJenisBayar:
                    kodeSetting = "S10";
                    break;
                case Enums.KodeSettings.PenjualanBiayaKirim:
                    kodeSetting = "S11";
                    break;
                case Enums.KodeSettings.PenjualanPesanSimpan:
                    kodeSetting = "S12";
                    break;
                case Enums.KodeSettings.PenjualanPesanBarangYgSama:
                    kodeSetting = "S13";
                    break;
                case Enums.KodeSettings.PenjualanPesanCetakNota:
                    kodeSetting = "S14";
                    break;
                case Enums.KodeSettings.PenjualanPesanStokMinimal:
                    kodeSetting = "S15";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanMenambahBarangYgSama:
                    kodeSetting = "S16";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli:
                    kodeSetting = "S17";
                    break;
                case Enums.KodeSettings.PenjualanTampilGambarBarang:
                    kodeSetting = "S18";
                    break;
                case Enums.KodeSettings.PenjualanDefaultJumlahJual:
                    kodeSetting = "S19";
                    break;
                case Enums.KodeSettings.PenjualanDecimalPlace:
                    kodeSetting = "S20";
                    break;
                case Enums.KodeSettings.PembelianOpsiDiskon:
                    kodeSetting = "S21";
                    break;
                case Enums.KodeSettings.PembelianJenisBayar:
                    kodeSetting = "S22";
                    break;
                case Enums.KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual:
                    kodeSetting = "S23";
                    break;
                case Enums.KodeSettings.LainLainJenisPajak:
                    kodeSetting = "S24";
                    break;
                case Enums.KodeSettings.LainLainHutangJatuhTempoHari:
                    kodeSetting = "S25";
                    break;
                case Enums.KodeSettings.LainLainPiutangJatuhTempoHari:
                    kodeSetting = "S26";
                    break;
                case Enums.KodeSettings.LainLainAktifPeringatanHutang:
                    kodeSetting = "S27";
                    break;
                case Enums.KodeSettings.LainLainAktifPeringatanPiutang:
                    kodeSetting = "S28";
                    break;
                case Enums.KodeSettings.LainLainDefaultPpn:
                    kodeSetting = "S29";
                    break;
                case Enums.KodeSettings.PembelianTampilExpired:
                    kodeSetting = "S30";
                    break;
                case Enums.KodeSettings.LainLainIzinkanInputSaldo:
                    kodeSetting = "S31";
                    break;
                // KasMinus (S02) and LainLainIzinkanKasMinus (S32) are separate members with
                // separate codes, so they address two different rows of the setting table.
                case Enums.KodeSettings.LainLainIzinkanKasMinus:
                    kodeSetting = "S32";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum:
                    kodeSetting = "S33";
                    break;
                case Enums.KodeSettings.LainLainTampilkanSaldoAwalMaster:
                    kodeSetting = "S34";
                    break;
                case Enums.KodeSettings.LainLainTanggalLebihBesar:
                    kodeSetting = "S35";
                    break;
                case Enums.KodeSettings.PenjualanModePembayaran:
                    kodeSetting = "S36";
                    break;
                case Enums.KodeSettings.PembelianModePembayaran:
                    kodeSetting = "S37";
                    break;
                case Enums.KodeSettings.LainLainRekamMedisTglKembaliTempoHari:
                    kodeSetting = "S38";
                    break;
                case Enums.KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali:
                    kodeSetting = "S39";
                    break;
                case Enums.KodeSettings.LainLainDefaultGudangTukarTambah:
                    kodeSetting = "S40";
                    break;
                case Enums.KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi:
                    kodeSetting = "S41";
                    break;
                case Enums.KodeSettings.BarangTampilkanMultiSatuanPadaPencarian:
                    kodeSetting = "S42";
                    break;
                case Enums.KodeSettings.PembelianTampilkanPesanHargaBeliBerubah:
                    kodeSetting = "S43";
                    break;
                case Enums.KodeSettings.BarangPeringatanExpiredDate:
                    kodeSetting = "S44";
                    break;
                case Enums.KodeSettings.BarangExpiredDateHari:
                    kodeSetting = "S45";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanJumlahNol:
                    kodeSetting = "S46";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanUmumBisaKredit:
                    kodeSetting = "S47";
                    break;
                case Enums.KodeSettings.LainLainNotifikasiExpiredDateTerbaru:
                    kodeSetting = "S48";
                    break;
                case Enums.KodeSettings.BarangTampilkanKeteranganMultiSatuan:
                    kodeSetting = "S49";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar:
                    kodeSetting = "S50";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanMengubahJumlahHarga:
                    kodeSetting = "S51";
                    break;
                case Enums.KodeSettings.BarangAktifkanKunciStok:
                    kodeSetting = "S52";
                    break;
                case Enums.KodeSettings.PenjualanAktifkanDeposit:
                    kodeSetting = "S53";
                    break;
                case Enums.KodeSettings.BarangTampilkanRakPadaPencarian:
                    kodeSetting = "S54";
                    break;
                case Enums.KodeSettings.BarangTampilkanSupplierPadaPencarian:
                    kodeSetting = "S55";
                    break;
                case Enums.KodeSettings.PembelianAktifkanDeposit:
                    kodeSetting = "S56";
                    break;
                case Enums.KodeSettings.PembelianTampilanHargaBeli:
                    kodeSetting = "S57";
                    break;
                case Enums.KodeSettings.PenjualanBatasiOrderPelanggan:
                    kodeSetting = "S58";
                    break;
                case Enums.KodeSettings.PenjualanReturTotalNol:
                    kodeSetting = "S59";
                    break;
                case Enums.KodeSettings.PembelianReturTotalNol:
                    kodeSetting = "S60";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang:
                    kodeSetting = "S61";
                    break;
                case Enums.KodeSettings.PenjualanGantiPotongan:
                    kodeSetting = "S62";
                    break;
                case Enums.KodeSettings.BarangTampilkanSatuanTerbesarPadaPencarian:
                    kodeSetting = "S63";
                    break;
                case Enums.KodeSettings.LainLainModeTutupTransaksi:
                    kodeSetting = "S64";
                    break;
                case Enums.KodeSettings.LainLainGantiPajak:
                    kodeSetting = "S65";
                    break;
                case Enums.KodeSettings.LainLainLogKeteranganHapus:
                    kodeSetting = "S66";
                    break;
                case Enums.KodeSettings.PenjualanDefaultService:
                    kodeSetting = "S67";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanTanpaMeja:
                    kodeSetting = "S68";
                    break;
                case Enums.KodeSettings.LainLainKunciMenuDenganPassword:
                    kodeSetting = "S69";
                    break;
                case Enums.KodeSettings.BarangSatuanBeratBarang:
                    kodeSetting = "S70";
                    break;
                case Enums.KodeSettings.BarangTampilkanBeratDiPenjualan:
                    kodeSetting = "S71";
                    break;
                case Enums.KodeSettings.LainLainAktifkanPesanBackupTutupAplikasi:
                    kodeSetting = "S72";
                    break;
                case Enums.KodeSettings.BarangTampilkanDataBarangMultiSatuan:
                    kodeSetting = "S73";
                    break;
                case Enums.KodeSettings.PembelianIzinkanMenambahBarangYgSamaBarisBeda:
                    kodeSetting = "S74";
                    break;
                case Enums.KodeSettings.LainLainAutoLoadData:
                    kodeSetting = "S75";
                    break;
                case Enums.KodeSettings.PaketAturHargaJualDariDetailBahan:
                    kodeSetting = "S76";
                    break;
                // The D codes are numbered D01 to D34, but not in header/footer order. Header1 to
                // Header3 take D01 to D03, Footer1 to Footer5 take D04 to D08, and Header4 and
                // Header5 only follow as D09 and D10.
                case Enums.KodeSettings.Header1:
                    kodeSetting = "D01";
                    break;
                case Enums.KodeSettings.Header2:
                    kodeSetting = "D02";
                    break;
                case Enums.KodeSettings.Header3:
                    kodeSetting = "D03";
                    break;
                case Enums.KodeSettings.Footer1:
                    kodeSetting = "D04";
                    break;
                case Enums.KodeSettings.Footer2:
                    kodeSetting = "D05";
                    break;
                case Enums.KodeSettings.Footer3:
                    kodeSetting = "D06";
                    break;
                case Enums.KodeSettings.Footer4:
                    kodeSetting = "D07";
                    break;
                case Enums.KodeSettings.Footer5:
                    kodeSetting = "D08";
                    break;
                case Enums.KodeSettings.Header4:
                    kodeSetting = "D09";
                    break;
                case Enums.KodeSettings.Header5:
                    kodeSetting = "D10";
                    break;
                case Enums.KodeSettings.TampilkanLogo:
                    kodeSetting = "D11";
                    break;
                case Enums.KodeSettings.TampilkanUserPadaNota:
                    kodeSetting = "D12";
                    break;
                case Enums.KodeSettings.TampilkanTanggalCetak:
                    kodeSetting = "D13";
                    break;
                case Enums.KodeSettings.TampilkanAlamatPelanggan:
                    kodeSetting = "D14";
                    break;
                case Enums.KodeSettings.TampilkanTeleponPelanggan:
                    kodeSetting = "D15";
                    break;
                case Enums.KodeSettings.TampilkanKeteranganHemat:
                    kodeSetting = "D16";
                    break;
                case Enums.KodeSettings.DefaultHeaderNamaPerusahaan:
                    kodeSetting = "D17";
                    break;
                case Enums.KodeSettings.DefaultHeaderAlamatPerusahaan:
                    kodeSetting = "D18";
                    break;
                // DBVersi (D19) and AppVersi (D20) are distinct from VersiAplikasi, which maps to
                // P14, so the three read three different rows.
                case Enums.KodeSettings.DBVersi:
                    kodeSetting = "D19";
                    break;
                case Enums.KodeSettings.AppVersi:
                    kodeSetting = "D20";
                    break;
                case Enums.KodeSettings.TampilkanKeteranganNota:
                    kodeSetting = "D21";
                    break;
                case Enums.KodeSettings.TampilkanSaldoHutangPiutangNota:
                    kodeSetting = "D22";
                    break;
                case Enums.KodeSettings.TampilkanPersenDiskonPadaNota:
                    kodeSetting = "D23";
                    break;
                case Enums.KodeSettings.TampilkanHargaPadaNotaOrderPenjualan:
                    kodeSetting = "D24";
                    break;
                case Enums.KodeSettings.TampilkanSales:
                    kodeSetting = "D25";
                    break;
                case Enums.KodeSettings.TampilkanPelanggan:
                    kodeSetting = "D26";
                    break;
                case Enums.KodeSettings.TampilkanJenisBayar:
                    kodeSetting = "D27";
                    break;
                case Enums.KodeSettings.PrintMode:
                    kodeSetting = "D28";
                    break;
                case Enums.KodeSettings.TampilkanSopir:
                    kodeSetting = "D29";
                    break;
                case Enums.KodeSettings.TampilkanBeratDiSuratJalanA4:
                    kodeSetting = "D30";
                    break;
                case Enums.KodeSettings.GantiPenerimaDgCheckerNotaPenjualan21:
                    kodeSetting = "D31";
                    break;
                case Enums.KodeSettings.TampilkanCheckerPadaSuratJalan:
                    kodeSetting = "D32";
                    break;
                case Enums.KodeSettings.TampilkanHargaPadaNotaPenjualan:
                    kodeSetting = "D33";
                    break;
                case Enums.KodeSettings.TampilkanDepositNotaPenjualan:
                    kodeSetting = "D34";
                    break;
                // The E prefix holds four codes, E01 to E04, assigned in the order the cases
                // appear.
                case Enums.KodeSettings.EmasHarga24K:
                    kodeSetting = "E01";
                    break;
                case Enums.KodeSettings.EmasSelisih:
                    kodeSetting = "E02";
                    break;
                case Enums.KodeSettings.RangeKadarAtas:
                    kodeSetting = "E03";
                    break;
                case Enums.KodeSettings.RangeKadarBawah:
                    kodeSetting = "E04";
                    break;
                // The members starting with SP map to Q01 through Q10 in the order listed. The
                // code letter is Q, not S, so these never clash with the S run above.
                case Enums.KodeSettings.SPSettingPoin:
                    kodeSetting = "Q01";
                    break;
                case Enums.KodeSettings.SPHitungPoinBerdasarkan:
                    kodeSetting = "Q02";
                    break;
                case Enums.KodeSettings.SPHitungSetiapKelipatanFaktur:
                    kodeSetting = "Q03";
                    break;
                case Enums.KodeSettings.SPNilaiPoin:
                    kodeSetting = "Q04";
                    break;
                case Enums.KodeSettings.SPBerlakuUntukSemuaItem:
                    kodeSetting = "Q05";
                    break;
                case Enums.KodeSettings.SPBerlakuUntukSemuaJenisPelanggan:
                    kodeSetting = "Q06";
                    break;
                case Enums.KodeSettings.SPPeriodePoinAwal:
                    kodeSetting = "Q07";
                    break;
                case Enums.KodeSettings.SPPeriodePoinAkhir:
                    kodeSetting = "Q08";
                    break;
                case Enums.KodeSettings.SPPeriodeTukarAwal:
                    kodeSetting = "Q09";
                    break;
                case Enums.KodeSettings.SPPeriodeTukarAkhir:
                    kodeSetting = "Q10";
                    break;
                case Enums.KodeSettings.IDCloud:
                    kodeSetting = "I01";
                    break;
                // O01 to O05 cover the PengaturanBarcode and PengaturanBarang members, numbered
                // straight through across both name groups.
                case Enums.KodeSettings.PengaturanBarcodeAktifkanBarcodeCustom:
                    kodeSetting = "O01";
                    break;
                case Enums.KodeSettings.PengaturanBarcodeHurufDepan:
                    kodeSetting = "O02";
                    break;
                case Enums.KodeSettings.PengaturanBarcodeDigit:
                    kodeSetting = "O03";
                    break;
                case Enums.KodeSettings.PengaturanBarangAktifkanKodeCustom:
                    kodeSetting = "O04";
                    break;
                case Enums.KodeSettings.PengaturanBarangHurufCustom:
                    kodeSetting = "O05";
                    break;
                case Enums.KodeSettings.AktifkanFiturShift:
                    kodeSetting = "I02";
                    break;
                // An explicit empty string here keeps the method's contract the same as the
                // initial value of kodeSetting. A missing mapping therefore behaves like a setting that
                // was never stored.
                default:
                    kodeSetting = string.Empty;
                    break;
            }
            // The returned string becomes the literal inside each query's quotes. For
            // NamaPerusahaan the text sent is select Nilai from setting where kodesetting='P01'.
            return kodeSetting;
        }

        /// <summary>
        /// Fetches a connection from the DBConnection singleton on every access instead of keeping
        /// one in a field. The getters below never call Open and never dispose it, so they depend
        /// on GetConnection returning a connection that ExecuteReader can run on. Only the command
        /// and the reader are released after each query.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return MobileService.Model.Context.DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Reports whether the company name row, code P01, exists with a non-null Nilai. A row
        /// whose Nilai is an empty string still counts as present. A missing row and a null value
        /// both give false.
        /// </summary>
        private static bool CekNamaPerusahaan
        {
            get {
                // This default holds only until the reader is consulted; both branches below
                // assign the result again.
                bool result = false;
                FbCommand cmd = new FbCommand();
                // The code is concatenated between single quotes. With P01 the statement is select
                // Nilai from setting where kodesetting='P01' followed by a trailing space, which
                // the database ignores.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NamaPerusahaan) + "' ";
                // The command is created without a connection and gets one here, before
                // ExecuteReader runs, since a command with no connection cannot execute.
                cmd.Connection = Conn;
                // The reader and the command are disposed when this block ends, so neither stays
                // open on the shared connection.
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is inspected. If several rows share the code, which one
                    // comes first is left to the database, because the query has no order by
                    // clause.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                // Reached after the using block, so the reader and the command are already
                // disposed when the flag is returned.
                return result;
            }
        }

        /// <summary>
        /// Returns the value stored under P01 as text. It returns an empty string when the row is
        /// missing or its Nilai is null, so the result alone cannot tell those two cases apart.
        /// </summary>
        public static string NamaPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Same statement as CekNamaPerusahaan. Because each property queries on its own,
                // reading the check and then the value costs two round trips, and the two can
                // disagree if the row changes in between.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NamaPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Convert.ToString turns the non-null column value into its text form. A
                    // stored empty string comes back as an empty string, the same as a missing
                    // row.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                // The result is fixed once the using block closes; later changes to the table are
                // seen only by a new call.
                return result;
            }
        }

        /// <summary>
        /// Checks code P02 by the same rule as CekNamaPerusahaan: true only for a row whose Nilai
        /// is not null.
        /// </summary>
        private static bool CekAlamatPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Only the code differs from the P01 query. GetKodeSetting(AlamatPerusahaan)
                // yields P02, giving kodesetting='P02'.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // No row means the address was never stored; the else branch makes that false
                    // explicitly.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P02 value as text. An address row with a null Nilai, or no row at all,
        /// yields an empty string.
        /// </summary>
        public static string AlamatPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Queries the same P02 row as CekAlamatPerusahaan, independently of it.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // A non-null value of any column type is passed through Convert.ToString, so
                    // non-text values come back in their default string form.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Presence check for code P03, looked up through the TelpPerusahaan member. An empty
        /// stored string still counts as present.
        /// </summary>
        private static bool CekTelpPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Built as kodesetting='P03'. The value property below sends the identical text.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // The first row decides the flag; any further rows with the same code are
                    // ignored.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P03 value, or an empty string for a missing row or a null Nilai.
        /// </summary>
        public static string TelpPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Same P03 lookup as CekTelpPerusahaan, run as a separate command and reader.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // A null Nilai and a missing row both end as an empty string here.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The property is called FaxPerusahaan, but its code comes from the Fax member, which maps
        /// to P04.
        /// </summary>
        private static bool CekFaxPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Resolves to kodesetting='P04'. Any change to the Fax case in the switch changes
                // which row this check reads.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Fax) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // True only when the first P04 row carries a non-null Nilai.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P04 value as text, or an empty string when none is stored.
        /// </summary>
        public static string FaxPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // The same P04 statement as the check above, executed again rather than reused.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Fax) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Convert.ToString runs only on the non-null branch, so it is never handed a
                    // DBNull.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Uses the WebSite member, spelled with a capital S, which maps to P05. The property name
        /// spells it Website.
        /// </summary>
        private static bool CekWebsitePerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Resolves to kodesetting='P05'.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.WebSite) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Missing row or null value gives false; any non-null value, even empty text,
                    // gives true.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P05 value as text, or an empty string when the row is absent or null.
        /// </summary>
        public static string WebsitePerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Issues the P05 query on its own, whatever CekWebsitePerusahaan returned earlier.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.WebSite) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row's Nilai is converted.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Presence check for P06, the code of the Email member.
        /// </summary>
        private static bool CekEmailPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Resolves to kodesetting='P06'.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Email) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Same null and no-row handling as every other check in this file.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P06 value as text, or an empty string.
        /// </summary>
        public static string EmailPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // The P06 query is repeated here, so the value reflects the table at the time of
                // this call.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Email) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // A row with a null Nilai yields an empty string, the same as no row.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Presence check for P11 through the NPWP member. The codes this file reads jump from P06
        /// to P11 because P07 to P10 belong to members it does not query.
        /// </summary>
        private static bool CekNPWPPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Resolves to kodesetting='P11'.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NPWP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // True only for a first P11 row whose Nilai is not null.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the P11 value as text, or an empty string when it is missing or null.
        /// </summary>
        public static string NPWPPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Runs the same P11 statement as CekNPWPPerusahaan, separately.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NPWP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // The value is converted only when it is not DBNull.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Presence check for P12 through the NoPKP member, by the same non-null rule as the other
        /// checks.
        /// </summary>
        private static bool CekNoPKPPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // Resolves to kodesetting='P12'.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NoPKP) + "' ";
                cmd.Connection = Conn;
                // The reader here is opened straight from the command; the result is taken from
                // its first row only.
                FbDataReader reader = cmd.ExecuteReader();
                // With no matching row, Read returns false and the flag stays false.
                if (reader.Read())
                    result = reader["NIlai"] is DBNull ? false : true;
                else
                    result = false;
                // True means a P12 row exists with a non-null Nilai, even if that value is empty
                // text.
                return result;
            }
        }

        /// <summary>
        /// Returns the P12 value as text, or an empty string when the row is missing or its Nilai
        /// is null.
        /// </summary>
        public static string NoPKPPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // Same P12 statement as CekNoPKPPerusahaan, executed on its own command.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NoPKP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first returned row is used. A non-null value passes through
                    // Convert.ToString, and anything else ends as an empty string.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                // Returned after the command and reader from the using block are disposed.
                return result;
            }
        }
    }
}
