/*
 * Maps each KodeSettings value to a short code, then reads, seeds and writes rows of the Firebird
 * setting table keyed by that code, all through the shared MainProgram.Conn connection. Most
 * properties come in pairs: a Cek property reports whether a row for its code exists, and a value
 * getter runs the same select and turns Nilai into a string, bool, number, date or print mode,
 * with a fixed default when the row or its Nilai is missing. GetConfigSetting runs the checks one
 * after another, calls SaveSetting for each code that is absent, and then makes sure the default
 * customer and supplier rows exist. UpdateSetting and GetNilaiSetting write and read any setting
 * by enum. GetTrialVersiApp and GetIDVersiApp decrypt the stored serial with a key built from the
 * stored company name and address. Nothing is cached, so every property read runs one query.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Laporan.PrintDirect;
using PrintDirectEnums = KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using System.Windows.Forms;
using CymeNo.Settings;
using EncryptorHelper = CymeNo.Helper.EncryptorHelper;


namespace KasirCafe.Helper
{
    /// <summary>
    /// Every member is static, so the class holds no fields and no instance state. All persistence
    /// goes through the setting table on the shared connection, and a value changed by another part
    /// of the program is visible on the next property read.
    /// </summary>
    public class SettingAppHelper
    {

        public static string GetKodeSetting(KodeSettings Kode)
        {
            string kodesetting = string.Empty;
            // This is a pure in-memory switch with no database access, so it is cheap enough to
            // call inside every query builder below on each property read.
            switch(Kode)
            {
                case KodeSettings.NamaPerusahaan:
                    // The P codes run from P01 to P15. Two members must never share one string
                    // here, or they would read and overwrite the same row.
                    kodesetting = "P01";
                    break;
                case KodeSettings.AlamatPerusahaan:
                    kodesetting = "P02";
                    break;
                case KodeSettings.TelpPerusahaan:
                    kodesetting = "P03";
                    break;
                case KodeSettings.Fax:
                    kodesetting = "P04";
                    break;
                case KodeSettings.WebSite:
                    kodesetting = "P05";
                    break;
                case KodeSettings.Email:
                    kodesetting = "P06";
                    break;
                case KodeSettings.LogoPerusahaan:
                    kodesetting = "P07";
                    break;
                case KodeSettings.JenisAplikasi:
                    kodesetting = "P08";
                    break;
                case KodeSettings.TAT:
                    kodesetting = "P09";
                    break;
                case KodeSettings.SerialNumber:
                    kodesetting = "P10";
                    break;
                case KodeSettings.NPWP:
                    kodesetting = "P11";
                    break;
                case KodeSettings.NoPKP:
                    kodesetting = "P12";
                    break;
                case KodeSettings.DefaultKodeGudang:
                    kodesetting = "P13";
                    break;
                case KodeSettings.VersiAplikasi:
                    kodesetting = "P14";
                    break;
                case KodeSettings.SettingCabang:
                    kodesetting = "P15";
                    break;
                // Kode Untuk Tanggal
                case KodeSettings.TanggalAwalProgram:
                    // Only three T codes exist: T01 for the program start date and T02 and T03 for
                    // the start and end period values.
                    kodesetting = "T01";
                    break;
                case KodeSettings.PeriodeAwal:
                    kodesetting = "T02";
                    break;
                case KodeSettings.PeriodeAkhir:
                    kodesetting = "T03";
                    break;

                    // Kode Untuk Transaksi

                case KodeSettings.IzinkanTransaksi:
                    // The S codes run without a gap from S01 to S69. They are ordered by code, not
                    // by member prefix, so purchase options such as S21 to S23 sit between sales
                    // and miscellaneous ones.
                    kodesetting = "S01";
                    break;
                case KodeSettings.KasMinus:
                    kodesetting = "S02";
                    break;
                case KodeSettings.GajiPermenit:
                    kodesetting = "S03";
                    break;
                case KodeSettings.BarangTampilHargaPokok:
                    kodesetting = "S04";
                    break;
                case KodeSettings.BarangTampilModeBarang:
                    kodesetting = "S05";
                    break;
                case KodeSettings.BarangPeringatanStokMinimal:
                    kodesetting = "S06";
                    break;
                case KodeSettings.PenjualanFocusEnter:
                    kodesetting = "S07";
                    break;
                case KodeSettings.PenjualanOpsiDiskon:
                    kodesetting = "S08";
                    break;
                case KodeSettings.PenjualanJenisPelanggan:
                    kodesetting = "S09";
                    break;
                case KodeSettings.PenjualanJenisBayar:
                    kodesetting = "S10";
                    break;
                case KodeSettings.PenjualanBiayaKirim:
                    kodesetting = "S11";
                    break;
                case KodeSettings.PenjualanPesanSimpan:
                    kodesetting = "S12";
                    break;
                case KodeSettings.PenjualanPesanBarangYgSama:
                    kodesetting = "S13";
                    break;
                case KodeSettings.PenjualanPesanCetakNota:
                    kodesetting = "S14";
                    break;
                case KodeSettings.PenjualanPesanStokMinimal:
                    kodesetting = "S15";
                    break;
                case KodeSettings.PenjualanIzinkanMenambahBarangYgSama:
                    kodesetting = "S16";
                    break;
                case KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli:
                    kodesetting = "S17";
                    break;
                case KodeSettings.PenjualanTampilGambarBarang:
                    kodesetting = "S18";
                    break;
                case KodeSettings.PenjualanDefaultJumlahJual:
                    kodesetting = "S19";
                    break;
                case KodeSettings.PenjualanDecimalPlace:
                    kodesetting = "S20";
                    break;
                case KodeSettings.PembelianOpsiDiskon :
                    kodesetting = "S21";
                    break;
                case KodeSettings.PembelianJenisBayar:
                    kodesetting = "S22";
                    break;
                case KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual:
                    kodesetting = "S23";
                    break;
                case KodeSettings.LainLainJenisPajak:
                    kodesetting = "S24";
                    break;
                case KodeSettings.LainLainHutangJatuhTempoHari:
                    kodesetting = "S25";
                    break;
                case KodeSettings.LainLainPiutangJatuhTempoHari:
                    kodesetting = "S26";
                    break;
                case KodeSettings.LainLainAktifPeringatanHutang:
                    kodesetting = "S27";
                    break;
                case KodeSettings.LainLainAktifPeringatanPiutang:
                    kodesetting = "S28";
                    break;
                case KodeSettings.LainLainDefaultPpn:
                    kodesetting = "S29";
                    break;
                case KodeSettings.PembelianTampilExpired:
                    kodesetting = "S30";
                    break;
                case KodeSettings.LainLainIzinkanInputSaldo:
                    kodesetting = "S31";
                    break;
                case KodeSettings.LainLainIzinkanKasMinus:
                    kodesetting = "S32";
                    break;
                case KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum:
                    kodesetting = "S33";
                    break;
                case KodeSettings.LainLainTampilkanSaldoAwalMaster:
                    kodesetting = "S34";
                    break;
                case KodeSettings.LainLainTanggalLebihBesar:
                    kodesetting = "S35";
                    break;
                case KodeSettings.PenjualanModePembayaran:
                    kodesetting = "S36";
                    break;
                case KodeSettings.PembelianModePembayaran:
                    kodesetting = "S37";
                    break;
                case KodeSettings.LainLainRekamMedisTglKembaliTempoHari :
                    kodesetting = "S38";
                    break;
                case KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali :
                    kodesetting = "S39";
                    break;
                case KodeSettings.LainLainDefaultGudangTukarTambah :
                    kodesetting = "S40";
                    break;
                case KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi :
                    kodesetting = "S41";
                    break;
                case KodeSettings.BarangTampilkanMultiSatuanPadaPencarian :
                    kodesetting = "S42";
                    break;                
                case KodeSettings.PembelianTampilkanPesanHargaBeliBerubah :
                    kodesetting = "S43";
                    break;
                case KodeSettings.BarangPeringatanExpiredDate :
                    kodesetting = "S44";
                    break;
                case KodeSettings.BarangExpiredDateHari :
                    kodesetting = "S45";
                    break;
                case KodeSettings.PenjualanIzinkanJumlahNol :
                    kodesetting = "S46";
                    break;
                case KodeSettings.PenjualanIzinkanUmumBisaKredit :
                    kodesetting = "S47";
                    break;
                case KodeSettings.LainLainNotifikasiExpiredDateTerbaru:
                    kodesetting = "S48";
                    break;
                case KodeSettings.BarangTampilkanKeteranganMultiSatuan:
                    kodesetting = "S49";
                    break;
                case KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar :
                    kodesetting = "S50";
                    break;
                case KodeSettings.PenjualanIzinkanMengubahJumlahHarga :
                    kodesetting = "S51";
                    break;
                case KodeSettings.BarangAktifkanKunciStok:
                    kodesetting = "S52";
                    break;
                case KodeSettings.PenjualanAktifkanDeposit:
                    kodesetting = "S53";
                    break;
                case KodeSettings.BarangTampilkanRakPadaPencarian:
                    kodesetting = "S54";
                    break;
                case KodeSettings.BarangTampilkanSupplierPadaPencarian:
                    kodesetting = "S55";
                    break;
                case KodeSettings.PembelianAktifkanDeposit:
                    kodesetting = "S56";
                    break;
                case KodeSettings.PembelianTampilanHargaBeli:
                    kodesetting = "S57";
                    break;
                case KodeSettings.PenjualanBatasiOrderPelanggan :
                    kodesetting = "S58";
                    break;
                case KodeSettings.PenjualanReturTotalNol :
                    kodesetting = "S59";
                    break;
                case KodeSettings.PembelianReturTotalNol:
                    kodesetting = "S60";
                    break;
                case KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang :
                    kodesetting = "S61";
                    break;
                case KodeSettings.PenjualanGantiPotongan :
                    kodesetting = "S62";
                    break;
                case KodeSettings.BarangTampilkanSatuanTerbesarPadaPencarian :
                    kodesetting = "S63";
                    break;
                case KodeSettings.LainLainModeTutupTransaksi :
                    kodesetting = "S64";
                    break;
                case KodeSettings.LainLainGantiPajak : 
                    kodesetting = "S65";
                    break;
                case KodeSettings.LainLainLogKeteranganHapus:
                    kodesetting = "S66";
                    break;
                case KodeSettings.PenjualanDefaultService :
                    kodesetting = "S67";
                    break;
                case KodeSettings.PenjualanIzinkanTanpaMeja :
                    kodesetting = "S68";
                    break;
                case KodeSettings.LainLainKunciMenuDenganPassword :
                    kodesetting = "S69";
                    break;
                // The D codes do not follow the header and footer numbering. Header4 and Header5
                // are D09 and D10, because D04 and D05 already belong to Footer1 and Footer2.
                case KodeSettings.Header1:
                    kodesetting = "D01";
                    break;
                case KodeSettings.Header2:
                    kodesetting = "D02";
                    break;
                case KodeSettings.Header3:
                    kodesetting = "D03";
                    break;
                case KodeSettings.Footer1:
                    kodesetting = "D04";
                    break;
                case KodeSettings.Footer2:
                    kodesetting = "D05";
                    break;
                case KodeSettings.Footer3:
                    kodesetting = "D06";
                    break;
                case KodeSettings.Footer4:
                    kodesetting = "D07";
                    break;
                case KodeSettings.Footer5:
                    kodesetting = "D08";
                    break;
                case KodeSettings.Header4:
                    kodesetting = "D09";
                    break;
                case KodeSettings.Header5:
                    kodesetting = "D10";
                    break;
                case KodeSettings.TampilkanLogo:
                    kodesetting = "D11";
                    break;
                case KodeSettings.TampilkanUserPadaNota:
                    kodesetting = "D12";
                    break;
                case KodeSettings.TampilkanTanggalCetak:
                    kodesetting = "D13";
                    break;
                case KodeSettings.TampilkanAlamatPelanggan:
                    kodesetting = "D14";
                    break;
                case KodeSettings.TampilkanTeleponPelanggan:
                    kodesetting = "D15";
                    break;
                case KodeSettings.TampilkanKeteranganHemat:
                    kodesetting = "D16";
                    break;
                case KodeSettings.DefaultHeaderNamaPerusahaan:
                    kodesetting = "D17";
                    break;
                case KodeSettings.DefaultHeaderAlamatPerusahaan:
                    kodesetting = "D18";
                    break;
                case KodeSettings.DBVersi:
                    // DBVersi and AppVersi live in the D group as D19 and D20. Their rows are
                    // found only by these codes, so renumbering them would hide the stored
                    // versions.
                    kodesetting = "D19";
                    break;
                case KodeSettings.AppVersi :
                    kodesetting = "D20";
                    break;
                case KodeSettings.TampilkanKeteranganNota :
                    kodesetting = "D21";
                    break;
                case KodeSettings.TampilkanSaldoHutangPiutangNota :
                    kodesetting = "D22";
                    break;
                case KodeSettings.TampilkanPersenDiskonPadaNota :
                    kodesetting = "D23";
                    break;
                case KodeSettings.TampilkanHargaPadaNotaOrderPenjualan :
                    kodesetting = "D24";
                    break;
                case KodeSettings.TampilkanSales :
                    kodesetting = "D25";
                    break;
                case KodeSettings.TampilkanPelanggan :
                    kodesetting = "D26";
                    break;
                case KodeSettings.TampilkanJenisBayar :
                    kodesetting = "D27";
                    break;
                case KodeSettings.PrintMode:
                    kodesetting = "D28";
                    break;
                case KodeSettings.TampilkanSopir :
                    kodesetting = "D29";
                    break;
                // Kode Untuk Emas
                case KodeSettings.EmasHarga24K :
                    // The E codes back Harga24K, EmasSelisih, RangeKadarAtas and RangeKadarBawah,
                    // which all return raw strings rather than parsed numbers.
                    kodesetting = "E01";
                    break;
                case KodeSettings.EmasSelisih :
                    kodesetting = "E02";
                    break;
                case KodeSettings.RangeKadarAtas :
                    kodesetting = "E03";
                    break;
                case KodeSettings.RangeKadarBawah :
                    kodesetting = "E04";
                    break;
                case KodeSettings.SPSettingPoin :
                    // The Q codes hold the point settings. Q07 to Q10 store dates as text that the
                    // SPPeriode getters turn back into DateTime values.
                    kodesetting = "Q01";
                    break;
                case KodeSettings.SPHitungPoinBerdasarkan:
                    kodesetting = "Q02";
                    break;
                case KodeSettings.SPHitungSetiapKelipatanFaktur :
                    kodesetting = "Q03";
                    break;
                case KodeSettings.SPNilaiPoin:
                    kodesetting = "Q04";
                    break;
                case KodeSettings.SPBerlakuUntukSemuaItem :
                    kodesetting = "Q05";
                    break;
                case KodeSettings.SPBerlakuUntukSemuaJenisPelanggan:
                    kodesetting = "Q06";
                    break;
                case KodeSettings.SPPeriodePoinAwal:
                    kodesetting = "Q07";
                    break;
                case KodeSettings.SPPeriodePoinAkhir:
                    kodesetting = "Q08";
                    break;
                case KodeSettings.SPPeriodeTukarAwal:
                    kodesetting = "Q09";
                    break;
                case KodeSettings.SPPeriodeTukarAkhir :
                    kodesetting = "Q10";
                    break;
                case KodeSettings.IDCloud:
                    kodesetting = "I01";
                    break;
                default :
                    // Any member without a case gets an empty code instead of an exception, so
                    // callers always receive a string they can splice into their query text.
                    kodesetting = string.Empty;
                    break;
            }
            return kodesetting;
        }

        /// <summary>
        /// This private check needs both a row with code P01 and a non-NULL Nilai. The public Cek
        /// properties further down accept any matching row, even one with NULL Nilai.
        /// GetConfigSetting calls SaveSetting for P01 whenever this returns false.
        /// </summary>
        private static bool CekNamaPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                // The three-character code is concatenated between quotes, so for this property
                // the where clause becomes kodesetting='P01'. Every getter in the class builds its
                // text the same way.
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NamaPerusahaan) + "' ";
                // All commands share MainProgram.Conn. It must already be open, because
                // ExecuteReader on a closed connection throws InvalidOperationException, and
                // nothing here opens it.
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                // Read returns true only if at least one row matches. Only the first row is
                // inspected, so if duplicate rows exist for one code, whichever the server returns
                // first wins. The using declarations dispose the reader and command when the
                // getter returns.
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the stored P01 text as is, or an empty string when the row is missing or Nilai
        /// is NULL. GetTrialVersiApp and GetIDVersiApp pass this value through
        /// EncryptorHelper.Decrypt and use the result as the first half of the Decrypt key, so
        /// changing how it is stored changes that key.
        /// </summary>
        public static string NamaPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NamaPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                // DBNull is turned into an empty string, so callers never receive null and can
                // concatenate or compare the result directly.
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P02 and a non-NULL Nilai. When it is false,
        /// GetConfigSetting seeds the address with its fixed stored string.
        /// </summary>
        private static bool CekAlamatPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the stored P02 text, or empty when it is missing or NULL. The serial readers
        /// decrypt it and append it after the decrypted name to form the key, so name and address
        /// are both needed to read the serial.
        /// </summary>
        public static string AlamatPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P03 and a non-NULL Nilai. GetConfigSetting
        /// seeds a placeholder phone text when it is false.
        /// </summary>
        private static bool CekTelpPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P03 text unchanged. No format is checked, so whatever text the settings
        /// screen saved is what callers get.
        /// </summary>
        public static string TelpPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P04 and a non-NULL Nilai. The value
        /// GetConfigSetting seeds is "-".
        /// </summary>
        private static bool CekFaxPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Fax) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P04 text. A "-" means the seeded placeholder was never replaced, while an
        /// empty string means the row is missing, NULL or was saved empty.
        /// </summary>
        public static string FaxPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Fax) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P05 and a non-NULL Nilai. GetConfigSetting
        /// seeds a placeholder site name when it is false.
        /// </summary>
        private static bool CekWebsitePerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.WebSite) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P05 text, or empty when the row is missing or NULL. No validation or
        /// normalisation is applied.
        /// </summary>
        public static string WebsitePerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.WebSite) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P06 and a non-NULL Nilai. GetConfigSetting
        /// seeds a placeholder mail value when it is false.
        /// </summary>
        private static bool CekEmailPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Email) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P06 text as stored, or empty when it is absent.
        /// </summary>
        public static string EmailPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Email) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P11 and a non-NULL Nilai. The value seeded for
        /// P11 is "-".
        /// </summary>
        private static bool CekNPWPPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NPWP) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P11 text, with "-" as the seeded placeholder and empty when the row is
        /// missing or NULL.
        /// </summary>
        public static string NPWPPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NPWP) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P12 and a non-NULL Nilai. The value seeded for
        /// P12 is "-".
        /// </summary>
        private static bool CekNoPKPPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NoPKP) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P12 text, with "-" when never changed and empty when missing or NULL.
        /// </summary>
        public static string NoPKPPerusahaan
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.NoPKP) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P08 and a non-NULL Nilai. GetConfigSetting
        /// seeds a fixed upper-case label when it is false.
        /// </summary>
        private static bool CekJenisAplikasi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.JenisAplikasi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P08 text exactly as stored, so any comparison callers make against it is
        /// case-sensitive.
        /// </summary>
        public static string JenisAplikasi
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.JenisAplikasi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P14 and a non-NULL Nilai. The value seeded for
        /// P14 is already the output of EncryptorHelper.Encrypt.
        /// </summary>
        private static bool CekVersiAplikasi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.VersiAplikasi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the stored P14 text without decrypting it. After seeding, this is the
        /// EncryptorHelper.Encrypt output and not the plain value that was passed in.
        /// </summary>
        public static string VersiAplikasi
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.VersiAplikasi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P09 and a non-NULL Nilai. A fixed numeric text
        /// is seeded when it is false.
        /// </summary>
        private static bool CekTAT
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TAT) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P09 text unparsed, so callers that need a number must convert it themselves.
        /// </summary>
        public static string TAT
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TAT) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code P10 and a non-NULL Nilai. When it is false,
        /// GetConfigSetting seeds a five-group placeholder serial, which keeps the split in
        /// GetTrialVersiApp from running short of parts.
        /// </summary>
        private static bool CekSerialNumber
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SerialNumber) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the P10 text. The serial readers do not use this property: they run their own
        /// select for P10 so that they can split the value.
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                string nama = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SerialNumber) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) nama = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                else nama = string.Empty;
                return nama;
            }
        }

        /// <summary>
        /// This private check needs a row with code S01 and a non-NULL Nilai. GetConfigSetting
        /// seeds "0" when it is false.
        /// </summary>
        private static bool CekIzinkanTransaksi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.IzinkanTransaksi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Reads S01 as a flag. It is true only when Nilai is exactly "1". A value of "0", an empty
        /// string, NULL or no row gives false, and so does any other text such as "true", because
        /// the comparison is an exact string match.
        /// </summary>
        public static bool AktifkanIzinkanTransaksi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.IzinkanTransaksi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                    // DBNull.Value.ToString() returns an empty string, so a NULL Nilai takes the
                    // else branch instead of throwing.
                    if (!string.IsNullOrEmpty(data["NIlai"].ToString()))
                    {
                        // The comparison is ordinal and exact, so " 1" with a leading space, or
                        // "01", also counts as false.
                        if (data["NIlai"].ToString() == "1") Cek = true;
                        else Cek = false;
                    }
                    else
                    {
                        Cek = false;
                    }
                }
                else
                {
                    Cek = false;
                }

                return Cek;
            }
        }

        /// <summary>
        /// This public check reports only whether an S03 row exists. A row whose Nilai is NULL
        /// still returns true, unlike the private checks above. GetConfigSetting seeds "0" for S03
        /// when it is false.
        /// </summary>
        public static bool CekGajiPermenit
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.GajiPermenit) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                // Only the presence of a row matters here; the Nilai column is never read.
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Reads S03 as a double. It returns 0 when the row is missing or NULL and otherwise parses
        /// the stored text.
        /// </summary>
        public static double GajiPermenit
        {
            get
            {
                double nilai = 0;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.GajiPermenit) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // double.Parse uses the current culture, so "0,5" and "0.5" parse differently
                    // depending on the machine's decimal separator. Non-numeric text throws
                    // FormatException out of the getter, because nothing here catches it.
                    nilai = data["NIlai"] is DBNull ? 0 : double.Parse(data["NIlai"].ToString());
                }
                return nilai;
            }
        }

        /// <summary>
        /// This public check reports whether a T01 row exists, whatever its Nilai.
        /// </summary>
        public static bool CekTanggalAwalProgram
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TanggalAwalProgram) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns T01 as a DateTime. The first day of the current year is the fallback both when
        /// the row is missing and when Nilai is NULL, matching the value GetConfigSetting seeds.
        /// </summary>
        public static DateTime TanggalAwalProgram
        {
            get
            {
                // The fallback is built as the text year + "/01/01" and parsed with the current
                // culture, the same form that GetConfigSetting writes.
                DateTime tgl = DateTime.Parse(DateTime.Now.Year.ToString() + "/01/01");
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TanggalAwalProgram) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // A stored text that DateTime.Parse cannot read throws FormatException out of
                    // the property. Only NULL falls back to the default.
                    tgl = data["NIlai"] is DBNull ? DateTime.Parse(DateTime.Now.Year.ToString() + "/01/01") : DateTime.Parse(data["NIlai"].ToString());
                }
                return tgl;
            }
        }

        /// <summary>
        /// This public check reports whether a P15 row exists. GetConfigSetting seeds "0" for P15
        /// when it is false.
        /// </summary>
        public static bool CekSettingCabang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SettingCabang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns P15 as text, with "0" both for a missing row and for a NULL Nilai. This matches
        /// the seeded value, so an unseeded and a freshly seeded database read the same.
        /// </summary>
        public static string SettingCabang
        {
            get
            {
                string setting = "0";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SettingCabang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "0" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether a row exists under the code GetKodeSetting returns for
        /// AktifFiturCabang. GetConfigSetting seeds "0" under that code when it is false.
        /// </summary>
        public static bool CekAktifFiturCabang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AktifFiturCabang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Reads the AktifFiturCabang setting as a flag: only "1" gives true, and "0", other text,
        /// NULL or no row give false.
        /// </summary>
        public static bool AktifFiturCabang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AktifFiturCabang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // The nested conditional returns false for NULL first. Only then does it
                    // compare the text with "1", so the ToString call never sees a DBNull.
                    Cek = data["NIlai"] is DBNull ? false : data["NIlai"].ToString() == "1" ? true : false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether a T02 row exists. GetConfigSetting seeds "01" for T02
        /// when it is false.
        /// </summary>
        public static bool CekPeriodeAwal
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PeriodeAwal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns T02 as text, with "01" when the row is missing or NULL. It is never parsed here,
        /// so a stored value like "1" comes back as "1" and not as "01".
        /// </summary>
        public static string PeriodeAwal
        {
            get
            {
                string setting = "01";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PeriodeAwal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "01" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether a T03 row exists. GetConfigSetting seeds "12" for T03
        /// when it is false.
        /// </summary>
        public static bool CekPeriodeAkhir
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PeriodeAkhir) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns T03 as text, with "12" when the row is missing or NULL. Together with
        /// PeriodeAwal's "01", an empty database yields the range "01" to "12".
        /// </summary>
        public static string PeriodeAkhir
        {
            get
            {
                string setting = "12";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PeriodeAkhir) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "12" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether a P13 row exists. GetConfigSetting seeds "G00001" for
        /// P13 when it is false.
        /// </summary>
        public static bool CekDefaultKodeGudang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultKodeGudang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns P13, with "G00001" when the row is missing or NULL. This fallback literal and
        /// the seed in GetConfigSetting are the same text; if one is changed without the other, a
        /// missing row reads differently from a freshly seeded one.
        /// </summary>
        public static string DefaultKodeGudang
        {
            get
            {
                string setting = "G00001";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultKodeGudang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "G00001" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether a D19 row exists. GetConfigSetting seeds D19 with the
        /// same literal that DBVersi falls back to.
        /// </summary>
        public static bool CekDBVersi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DBVersi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) 
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns D19 as text, and the fallback for a missing or NULL row equals the seeded value.
        /// No comparison or parsing of the version text happens in this class.
        /// </summary>
        public static string DBVersi
        {
            get
            {
                string setting = "19.01.01";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DBVersi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "19.01.01" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether a D20 row exists. GetConfigSetting seeds D20 with the
        /// same literal as D19.
        /// </summary>
        public static bool CekAppVersi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AppVersi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) 
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns D20 as text, with the same fallback literal as DBVersi, so on an unseeded
        /// database both version getters return identical strings.
        /// </summary>
        public static string AppVersi
        {
            get
            {
                string setting = "19.01.01";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.AppVersi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? "19.01.01" : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This public check reports whether an I01 row exists. The class has no typed getter for
        /// I01, so its text is available through GetNilaiSetting(KodeSettings.IDCloud), which
        /// returns "0" when the row is missing.
        /// </summary>
        public static bool CekIDCloud
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.IDCloud) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This private check needs a row with code D01 and a non-NULL Nilai. GetConfigSetting
        /// seeds an empty string for D01, and Firebird keeps that distinct from NULL, so after
        /// seeding the check turns true.
        /// </summary>
        private static bool CekHeader1
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header1) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D01 text, or empty when the row is missing or NULL. An empty result
        /// therefore cannot tell an unset header from a blank one.
        /// </summary>
        public static string Header1
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                // Firebird treats unquoted identifiers case-insensitively, so this lower-case
                // "nilai" select reads the same column as the "Nilai" select in the check above.
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header1) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D02 and a non-NULL Nilai. The value seeded for
        /// D02 is empty.
        /// </summary>
        private static bool CekHeader2
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header2) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D02 text, or empty when it is absent.
        /// </summary>
        public static string Header2
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header2) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }


        /// <summary>
        /// This private check needs a row with code D03 and a non-NULL Nilai. The value seeded for
        /// D03 is empty.
        /// </summary>
        private static bool CekHeader3
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header3) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D03 text, or empty when it is absent.
        /// </summary>
        public static string Header3
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header3) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D09, not D04, and a non-NULL Nilai, because
        /// Header4 was given a later code than the footers.
        /// </summary>
        private static bool CekHeader4
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header4) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D09 text, or empty when it is absent.
        /// </summary>
        public static string Header4
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header4) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D10 and a non-NULL Nilai. The value seeded for
        /// D10 is empty.
        /// </summary>
        private static bool CekHeader5
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header5) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D10 text, the last of the five header lines, or empty when it is absent.
        /// </summary>
        public static string Header5
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Header5) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D04 and a non-NULL Nilai. D04 belongs to
        /// Footer1 even though its number follows Header3's D03.
        /// </summary>
        private static bool CekFooter1
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer1) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D04 text, or empty when it is absent.
        /// </summary>
        public static string Footer1
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer1) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D05 and a non-NULL Nilai. The value seeded for
        /// D05 is empty.
        /// </summary>
        private static bool CekFooter2
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer2) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D05 text, or empty when it is absent.
        /// </summary>
        public static string Footer2
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer2) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D06 and a non-NULL Nilai. The value seeded for
        /// D06 is empty.
        /// </summary>
        private static bool CekFooter3
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer3) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D06 text, or empty when it is absent.
        /// </summary>
        public static string Footer3
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer3) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D07 and a non-NULL Nilai. The value seeded for
        /// D07 is empty.
        /// </summary>
        private static bool CekFooter4
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer4) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D07 text, or empty when it is absent.
        /// </summary>
        public static string Footer4
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer4) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D08 and a non-NULL Nilai. The value seeded for
        /// D08 is empty.
        /// </summary>
        private static bool CekFooter5
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer5) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D08 text, the last footer line, or empty when it is absent.
        /// </summary>
        public static string Footer5
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.Footer5) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D11 and a non-NULL Nilai. GetConfigSetting
        /// seeds "0" for D11.
        /// </summary>
        private static bool CekTampilkanLogo
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanLogo) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D11 flag as raw text, not as a bool, so callers compare the string
        /// themselves. "0" is the seeded state, and an empty string means the row is missing or
        /// NULL.
        /// </summary>
        public static string TampilkanLogo
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanLogo) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D12 and a non-NULL Nilai. GetConfigSetting
        /// seeds "1" for D12, so this flag starts switched on.
        /// </summary>
        private static bool CekTampilkanUserPadaNota
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanUserPadaNota) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D12 flag as text: "1" after seeding, and empty when the row is missing or
        /// NULL.
        /// </summary>
        public static string TampilkanUserPadaNota
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanUserPadaNota) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D13 and a non-NULL Nilai. The value seeded for
        /// D13 is "1".
        /// </summary>
        private static bool CekTampilkanTanggalCetak
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTanggalCetak) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D13 flag as text, with no conversion to bool.
        /// </summary>
        public static string TampilkanTanggalCetak
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTanggalCetak) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D25 and a non-NULL Nilai. The value seeded for
        /// D25 is "0".
        /// </summary>
        private static bool CekTampilkanSales
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanSales) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D25 flag as text. It is "0" after seeding, so the receipt option starts off.
        /// </summary>
        public static string TampilkanSales
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanSales) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D26 and a non-NULL Nilai. The value seeded for
        /// D26 is "1".
        /// </summary>
        private static bool CekTampilkanPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanPelanggan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D26 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanPelanggan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanPelanggan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D14 and a non-NULL Nilai. The value seeded for
        /// D14 is "0".
        /// </summary>
        private static bool CekTampilkanAlamatPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanAlamatPelanggan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D14 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanAlamatPelanggan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanAlamatPelanggan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D15 and a non-NULL Nilai. The value seeded for
        /// D15 is "0".
        /// </summary>
        private static bool CekTampilkanTeleponPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTeleponPelanggan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D15 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanTeleponPelanggan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTeleponPelanggan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D27 and a non-NULL Nilai. The value seeded for
        /// D27 is "1".
        /// </summary>
        private static bool CekTampilkanJenisBayar
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanJenisBayar) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D27 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanJenisBayar
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanJenisBayar) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D21 and a non-NULL Nilai. The value seeded for
        /// D21 is "0".
        /// </summary>
        private static bool CekTampilkanKeteranganNota
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanKeteranganNota) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D21 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanKeteranganNota
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanKeteranganNota) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D16 and a non-NULL Nilai. The value seeded for
        /// D16 is "0".
        /// </summary>
        private static bool CekTampilkanKeteranganHemat
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanKeteranganHemat) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D16 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanKeteranganHemat
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanKeteranganHemat) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D22 and a non-NULL Nilai. The value seeded for
        /// D22 is "0".
        /// </summary>
        private static bool CekTampilkanSaldoHutangPiutangNota
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanSaldoHutangPiutangNota) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D22 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanSaldoHutangPiutangNota
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanSaldoHutangPiutangNota) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D23 and a non-NULL Nilai. The value seeded for
        /// D23 is "1".
        /// </summary>
        private static bool CekTampilkanPersenDiskonPadaNota
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanPersenDiskonPadaNota) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D23 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanPersenDiskonPadaNota
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanPersenDiskonPadaNota) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D24 and a non-NULL Nilai. The value seeded for
        /// D24 is "1".
        /// </summary>
        private static bool CekTampilkanHargaPadaNotaOrderPenjualan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the D24 flag as text, or empty when it is absent.
        /// </summary>
        public static string TampilkanHargaPadaNotaOrderPenjualan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a non-NULL row under whatever code GetKodeSetting returns for
        /// TampilkanTanggalTransaksi. GetConfigSetting seeds "0" under that code when it is false.
        /// </summary>
        private static bool CekTampilkanTanggalTransaksi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTanggalTransaksi) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns the TampilkanTanggalTransaksi value as text, read under the same code its check
        /// uses.
        /// </summary>
        public static string TampilkanTanggalTransaksi
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.TampilkanTanggalTransaksi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D17 and a non-NULL Nilai. GetConfigSetting
        /// seeds the text "Header 1" for D17.
        /// </summary>
        private static bool CekDefaultHeaderNamaPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultHeaderNamaPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns D17, which holds a label naming a header slot ("Header 1" after seeding) rather
        /// than the company name itself.
        /// </summary>
        public static string DefaultHeaderNamaPerusahaan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultHeaderNamaPerusahaan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D18 and a non-NULL Nilai. GetConfigSetting
        /// seeds "Header 2" for D18.
        /// </summary>
        private static bool CekDefaultHeaderAlamatPerusahaan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultHeaderAlamatPerusahaan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns D18, a header slot label ("Header 2" after seeding), or empty when it is missing
        /// or NULL.
        /// </summary>
        public static string DefaultHeaderAlamatPerusahaan
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.DefaultHeaderAlamatPerusahaan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code E01 and a non-NULL Nilai. GetConfigSetting
        /// seeds "0" for E01.
        /// </summary>
        private static bool CekHarga24K
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.EmasHarga24K) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns E01 as unparsed text, so "0" after seeding. Callers must convert it and must
        /// handle empty, which means missing or NULL.
        /// </summary>
        public static string Harga24K
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.EmasHarga24K) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code E02 and a non-NULL Nilai. The value seeded for
        /// E02 is "0".
        /// </summary>
        private static bool CekEmasSelisih
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.EmasSelisih) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns E02 as unparsed text, or empty when it is absent.
        /// </summary>
        public static string EmasSelisih
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.EmasSelisih) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code E03 and a non-NULL Nilai. The value seeded for
        /// E03 is "5".
        /// </summary>
        private static bool CekRangeKadarAtas
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.RangeKadarAtas) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns E03 as unparsed text: "5" after seeding, or empty when the row is missing or
        /// NULL.
        /// </summary>
        public static string RangeKadarAtas
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.RangeKadarAtas) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code E04 and a non-NULL Nilai. The value seeded for
        /// E04 is also "5".
        /// </summary>
        private static bool CekRangeKadarBawah
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.RangeKadarBawah) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns E04 as unparsed text, or empty when it is absent.
        /// </summary>
        public static string RangeKadarBawah
        {
            get
            {
                string setting = string.Empty;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.RangeKadarBawah) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code D28 and a non-NULL Nilai. GetConfigSetting
        /// seeds the text "Default" for D28, which matches a case label in PrintMode.
        /// </summary>
        private static bool CekPrintMode
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PrintMode) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Converts D28 into the print mode enum. "Default" maps to Default and "SatuBaris" maps to
        /// SatuBaris. Any other text, an empty or NULL Nilai, or a missing row all map to Default,
        /// so this getter never throws for unknown values.
        /// </summary>
        public static PrintDirectEnums.EnumPrintMode PrintMode
        {
            get
            {
                string vMultiPrint = string.Empty;
                using FbCommand vCmd = new FbCommand();
                vCmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PrintMode) + "'";
                vCmd.Connection = MainProgram.Conn;
                using FbDataReader vData = vCmd.ExecuteReader();
                if (vData.Read()) 
                {
                    // NULL is turned into an empty string first, so the switch below handles it
                    // through its default branch.
                    vMultiPrint = vData["NIlai"] is DBNull ? string.Empty : vData["NIlai"].ToString();
                    // The labels are matched exactly and case-sensitively, so "satubaris" falls
                    // through to Default.
                    switch(vMultiPrint)
                    {
                        case "Default" :
                            return PrintDirectEnums.EnumPrintMode.Default;
                        case "SatuBaris":
                            return PrintDirectEnums.EnumPrintMode.SatuBaris;
                        default :
                            return PrintDirectEnums.EnumPrintMode.Default;
                    }
                }
                else return PrintDirectEnums.EnumPrintMode.Default;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q01 and a non-NULL Nilai. The class has no
        /// typed getter for Q01, and GetConfigSetting seeds "0" for it.
        /// </summary>
        private static bool CekSPSettingPoin
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPSettingPoin) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q02 and a non-NULL Nilai. GetConfigSetting
        /// seeds "1" for Q02, and it has no typed getter here.
        /// </summary>
        private static bool CekSPHitungPoinBerdasarkan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPHitungPoinBerdasarkan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q03 and a non-NULL Nilai. The value seeded for
        /// Q03 is "0".
        /// </summary>
        private static bool CekSPHitungSetiapKelipatanFaktur
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPHitungSetiapKelipatanFaktur) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q03 as a decimal, with 0 when the row is missing or NULL.
        /// </summary>
        public static decimal SPHitungSetiapKelipatanFaktur
        {
            get
            {
                decimal setting = 0;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPHitungSetiapKelipatanFaktur) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // decimal.Parse uses the current culture, and empty or non-numeric text throws
                    // FormatException out of the getter. Only NULL becomes 0.
                    setting = data["NIlai"] is DBNull ? 0 : decimal.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q04 and a non-NULL Nilai. The value seeded for
        /// Q04 is "0".
        /// </summary>
        private static bool CekSPNilaiPoin
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPNilaiPoin) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q04 as a decimal, parsed the same culture-dependent way as
        /// SPHitungSetiapKelipatanFaktur, with 0 for a missing row or NULL.
        /// </summary>
        public static decimal SPNilaiPoin
        {
            get
            {
                decimal setting = 0;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPNilaiPoin) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? 0 : decimal.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q05 and a non-NULL Nilai. GetConfigSetting
        /// seeds "1", and Q05 has no typed getter here.
        /// </summary>
        private static bool CekSPBerlakuUntukSemuaItem
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPBerlakuUntukSemuaItem) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q06 and a non-NULL Nilai. GetConfigSetting
        /// seeds "1", and Q06 has no typed getter here.
        /// </summary>
        private static bool CekSPBerlakuUntukSemuaJenisPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPBerlakuUntukSemuaJenisPelanggan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q07 and a non-NULL Nilai. GetConfigSetting
        /// seeds it with today's date formatted as yyyy/MMM/dd.
        /// </summary>
        private static bool CekSPPeriodePoinAwal
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodePoinAwal) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q07 as a DateTime. It falls back to DateTime.Now, including the current time of
        /// day, when the row is missing or NULL, so two reads of an unset value differ.
        /// </summary>
        public static DateTime SPPeriodePoinAwal
        {
            get
            {
                DateTime setting = DateTime.Now;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodePoinAwal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // The seed is written with ToString("yyyy/MMM/dd"), which uses the current
                    // culture's month abbreviation and date separator, and it is read here with
                    // DateTime.Parse under the current culture. Both steps therefore agree when
                    // they run under the same culture settings.
                    setting = data["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q08 and a non-NULL Nilai. It is seeded the same
        /// way as Q07.
        /// </summary>
        private static bool CekSPPeriodePoinAkhir
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodePoinAkhir) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q08 as a DateTime, with DateTime.Now when the row is missing or NULL. Text that
        /// cannot be parsed throws FormatException.
        /// </summary>
        public static DateTime SPPeriodePoinAkhir
        {
            get
            {
                DateTime setting = DateTime.Now;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodePoinAkhir) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q09 and a non-NULL Nilai. It is seeded with
        /// today's date like Q07 and Q08.
        /// </summary>
        private static bool CekSPPeriodeTukarAwal
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodeTukarAwal) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q09 as a DateTime, with the same fallback and parsing rules as the other point
        /// period getters.
        /// </summary>
        public static DateTime SPPeriodeTukarAwal
        {
            get
            {
                DateTime setting = DateTime.Now;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodeTukarAwal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// This private check needs a row with code Q10 and a non-NULL Nilai, the last of the four
        /// point date settings.
        /// </summary>
        private static bool CekSPPeriodeTukarAkhir
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodeTukarAkhir) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read()) Cek = data["NIlai"] is DBNull ? false : true;
                else Cek = false;
                return Cek;
            }
        }

        /// <summary>
        /// Returns Q10 as a DateTime. On an unseeded database all four period getters fall back to
        /// the current moment, so the start and end dates come out equal to within the time between
        /// reads.
        /// </summary>
        public static DateTime SPPeriodeTukarAkhir
        {
            get
            {
                DateTime setting = DateTime.Now;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SPPeriodeTukarAkhir) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    setting = data["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(data["NIlai"].ToString());
                }
                return setting;
            }
        }

        /// <summary>
        /// Inserts one new setting row from a code, a description and a value. It does not look for
        /// an existing row first, which is why GetConfigSetting guards every call with a Cek
        /// property.
        /// </summary>
        public static void SaveSetting(KodeSettings Kode, string Keterangan, string Nilai)
        {
            try
            {
                // This command has no using, unlike the readers, so it is released only when it is
                // garbage-collected.
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "INSERT INTO Setting (kodesetting,Keterangan,Nilai) VALUES(@kodesetting,@Keterangan,@NIlai)";
                cmd.Connection = MainProgram.Conn;
                // The code goes into a Char parameter. Only the value and description use VarChar.
                cmd.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Kode);
                cmd.Parameters.Add("@Keterangan", FbDbType.VarChar).Value = Keterangan;
                cmd.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                // Any failure reaches the caller as a plain System.Exception carrying only the
                // original message, so callers must catch Exception rather than a
                // Firebird-specific type.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Overwrites Nilai for an existing code; it never inserts. If no row has the code,
        /// ExecuteNonQuery affects zero rows and returns silently, so the row must already exist,
        /// which is what a completed GetConfigSetting provides.
        /// </summary>
        public static void UpdateSetting(KodeSettings Kode, object Nilai)
        {
            try
            {
                FbCommand cmd = new FbCommand();
                // The code is concatenated into the text while the value is bound as a parameter.
                // The WHERE clause therefore matches only the fixed literal returned by
                // GetKodeSetting.
                cmd.CommandText = "Update setting set Nilai=@Nilai where KodeSetting='" + GetKodeSetting(Kode) + "' ";
                cmd.Connection = MainProgram.Conn;
                // The value is typed as object and bound as a VarChar, so the provider performs
                // the conversion to text.
                cmd.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Reads any setting by enum as raw text. It returns "0", not an empty string, when the row
        /// is missing or NULL. For example, GetNilaiSetting(KodeSettings.Header1) on an unseeded
        /// database gives "0", while the Header1 property gives "".
        /// </summary>
        public static string GetNilaiSetting(KodeSettings kode)
        {
            string Nilai = "0";
            using FbCommand cmd = new FbCommand();
            cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(kode) + "' ";
            cmd.Connection = MainProgram.Conn;
            using FbDataReader data = cmd.ExecuteReader();
            // The "0" fallback applies to every code, including text settings, so callers that
            // need to tell an unset value from a stored zero should use the matching Cek property.
            if (data.Read()) Nilai = data["NIlai"] is DBNull ? "0" : data["NIlai"].ToString();
            else Nilai = "0";
            return Nilai;
        }

        /// <summary>
        /// Seeds every known setting that is absent, then ensures the default customer and supplier
        /// exist. Each line pairs a Cek check with a SaveSetting call, so once a full run has
        /// succeeded, a later run finds every row and inserts nothing. Within a run the order does
        /// not matter for correctness, but an exception stops the remaining seeds, and those are
        /// retried on the next call.
        /// </summary>
        public static void GetConfigSetting()
        {
            try
            {
                //Setting Perusahaan
                if (!CekNamaPerusahaan) SaveSetting(KodeSettings.NamaPerusahaan, "Nama Perusahaan", "di0iWmK1k9OZmsJ1gwlZpItNHmcNu9yD");
                // This seed is a fixed stored string that GetTrialVersiApp later decrypts with
                // EncryptorHelper before using it in the key. It must stay in the form that helper
                // reads, and so must the name seeded just above.
                if (!CekAlamatPerusahaan) SaveSetting(KodeSettings.AlamatPerusahaan, "Alamat Perusahaan", "1TX2oHOubBwzKrY9kPFm2N1MI6pLXX8VwYaWQPl7qt8=");
                // The phone seed uses non-breaking spaces around the slash, so code that splits on
                // a plain space will not separate the two numbers.
                if (!CekTelpPerusahaan) SaveSetting(KodeSettings.TelpPerusahaan, "Telp Perusahaan", "0800 0000 0000\u00A0/\u00A00800 0000 0001");
                if (!CekFaxPerusahaan) SaveSetting(KodeSettings.Fax, "Fax", "-");
                if (!CekWebsitePerusahaan) SaveSetting(KodeSettings.WebSite, "Website", "shop.example");
                if (!CekEmailPerusahaan) SaveSetting(KodeSettings.Email, "Email", "support@shop.example");
                if (!CekNPWPPerusahaan) SaveSetting(KodeSettings.NPWP, "NPWP", "-");
                if (!CekNoPKPPerusahaan) SaveSetting(KodeSettings.NoPKP, "NoPKP", "-");
                if (!CekJenisAplikasi) SaveSetting(KodeSettings.JenisAplikasi, "Jensi Aplikasi", "TOKO PROFESIONAL");
                // The version is stored as the output of EncryptorHelper.Encrypt with its second
                // argument set to true, so VersiAplikasi later returns that output rather than the
                // literal passed in.
                if (!CekVersiAplikasi) SaveSetting(KodeSettings.VersiAplikasi, "Versi Aplikasi", EncryptorHelper.Encrypt("7", true));
                if (!CekTAT) SaveSetting(KodeSettings.TAT, "TAT", "7003");
                // The placeholder serial has five dash-separated groups. This is the minimum that
                // the splits in GetTrialVersiApp and GetIDVersiApp index into without running out
                // of parts.
                if (!CekSerialNumber) SaveSetting(KodeSettings.SerialNumber, "Serial Number", "00000-00000-00000-00000-0000");
                if (!CekIzinkanTransaksi) SaveSetting(KodeSettings.IzinkanTransaksi, "Izinkan Transaksi", "0");
                if (!CekGajiPermenit) SaveSetting(KodeSettings.GajiPermenit, "Gaji Permenit", "0");
                // The start date is seeded as the current year followed by "/01/01", the same text
                // that TanggalAwalProgram builds as its fallback.
                if (!CekTanggalAwalProgram) SaveSetting(KodeSettings.TanggalAwalProgram, "Tanggal Awal Program", DateTime.Now.Year.ToString() + "/01/01");
                if (!CekSettingCabang) SaveSetting(KodeSettings.SettingCabang, "Setting Cabang", "0");
                // The AktifFiturCabang seed is stored under whatever code GetKodeSetting returns
                // for that member, and AktifFiturCabang then reads it back as "0", which means
                // false.
                if (!CekAktifFiturCabang) SaveSetting(KodeSettings.AktifFiturCabang, "Aktif Fitur Cabang", "0");
                if (!CekPeriodeAwal) SaveSetting(KodeSettings.PeriodeAwal, "Periode Awal", "01");
                if (!CekPeriodeAkhir) SaveSetting(KodeSettings.PeriodeAkhir, "Periode Akhir", "12");
                //Header Struk
                if (!CekHeader1) SaveSetting(KodeSettings.Header1, "Header1", string.Empty);
                // Headers and footers are seeded with empty strings, not NULL. The private checks
                // treat an empty string as present, so these lines do not insert again on the next
                // run.
                if (!CekHeader2) SaveSetting(KodeSettings.Header2, "Header2", string.Empty);
                if (!CekHeader3) SaveSetting(KodeSettings.Header3, "Header3", string.Empty);
                if (!CekHeader4) SaveSetting(KodeSettings.Header4, "Header4", string.Empty);
                if (!CekHeader5) SaveSetting(KodeSettings.Header5, "Header5", string.Empty);
                if (!CekFooter1) SaveSetting(KodeSettings.Footer1, "Footer1", string.Empty);
                if (!CekFooter2) SaveSetting(KodeSettings.Footer2, "Footer2", string.Empty);
                if (!CekFooter3) SaveSetting(KodeSettings.Footer3, "Footer3", string.Empty);
                if (!CekFooter4) SaveSetting(KodeSettings.Footer4, "Footer4", string.Empty);
                if (!CekFooter5) SaveSetting(KodeSettings.Footer5, "Footer5", string.Empty);
                // The receipt flags are seeded as "0" or "1" text. Their getters return that text
                // unchanged, so the seeded default is the literal callers see.
                if (!CekTampilkanLogo) SaveSetting(KodeSettings.TampilkanLogo, "Tampilkan Logo", "0");
                if (!CekTampilkanUserPadaNota) SaveSetting(KodeSettings.TampilkanUserPadaNota, "Tampilkan User Pada Nota", "1");
                if (!CekTampilkanSales) SaveSetting(KodeSettings.TampilkanSales, "Tampilkan Sales", "0");
                if (!CekTampilkanTanggalCetak) SaveSetting(KodeSettings.TampilkanTanggalCetak, "Tampilkan Tanggal Cetak", "1");
                if (!CekTampilkanPelanggan) SaveSetting(KodeSettings.TampilkanPelanggan, "Tampilkan Pelanggan", "1");
                if (!CekTampilkanAlamatPelanggan) SaveSetting(KodeSettings.TampilkanAlamatPelanggan, "Tampilkan Alamat Pelanggan", "0");
                if (!CekTampilkanTeleponPelanggan) SaveSetting(KodeSettings.TampilkanTeleponPelanggan, "Tampilkan Telepon Pelanggan", "0");
                if (!CekTampilkanJenisBayar) SaveSetting(KodeSettings.TampilkanJenisBayar, "Tampilkan Jenis Bayar", "1");
                if (!CekTampilkanKeteranganNota) SaveSetting(KodeSettings.TampilkanKeteranganNota, "Tampilkan Keterangan Nota", "0");
                if (!CekTampilkanKeteranganHemat) SaveSetting(KodeSettings.TampilkanKeteranganHemat, "Tampilkan Keterangan Hemat", "0");
                if (!CekTampilkanSaldoHutangPiutangNota) SaveSetting(KodeSettings.TampilkanSaldoHutangPiutangNota, "Tampilkan Saldo Hutang Piutang Nota", "0");
                if (!CekTampilkanPersenDiskonPadaNota) SaveSetting(KodeSettings.TampilkanPersenDiskonPadaNota, "Tampilkan Persen Diskon Pada Nota", "1");
                if (!CekTampilkanHargaPadaNotaOrderPenjualan) SaveSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan, "Tampilkan Harga Pada Nota Order Penjualan", "1");
                if (!CekTampilkanTanggalTransaksi) SaveSetting(KodeSettings.TampilkanTanggalTransaksi, "Tampilkan Tanggal Transaksi", "0");
                // "Default" matches PrintMode's first case label exactly. A different spelling
                // here would still read as Default, because unknown text falls through to Default
                // as well.
                if (!CekPrintMode) SaveSetting(KodeSettings.PrintMode, "Print Mode", "Default");

                //Setting Lain Lain
                if (!CekDefaultKodeGudang) SaveSetting(KodeSettings.DefaultKodeGudang, "Default Kode Gudang", "G00001");
                // The version seeds use the same literal that DBVersi and AppVersi return as their
                // fallback, so reads before and after seeding agree.
                if (!CekDBVersi) SaveSetting(KodeSettings.DBVersi, "DB Versi", "19.01.01");
                if (!CekAppVersi) SaveSetting(KodeSettings.AppVersi, "APP Versi", "19.01.01");
                // The cloud id seed is a run of zero digits. Its check accepts any existing I01
                // row, even one with NULL Nilai.
                if (!CekIDCloud) SaveSetting(KodeSettings.IDCloud, "ID Cloud", "000000000");
                //Tampilan Utama
                if (!CekBarangTampilHargaPokok) SaveSetting(KodeSettings.BarangTampilHargaPokok, "Barang Tampil Harga Pokok", "0");
                if (!CekBarangTampilModeBarang) SaveSetting(KodeSettings.BarangTampilModeBarang, "Barang Tampil Mode Barang", "0");
                if (!CekBarangPeringatanStokMinimal) SaveSetting(KodeSettings.BarangPeringatanStokMinimal, "Barang Peringatan Stok Minimal", "1");
                if (!CekBarangTampilkanMultiSatuanPadaPencarian) SaveSetting(KodeSettings.BarangTampilkanMultiSatuanPadaPencarian, "Barang Tampilkan Multi Satuan Pada Pencarian", "0");
                // The check named CekBarangExpiredDate looks up the code for
                // BarangPeringatanExpiredDate (S44), which is the same code this call inserts, so
                // the guard and the insert refer to one row.
                if (!CekBarangExpiredDate) SaveSetting(KodeSettings.BarangPeringatanExpiredDate, "Barang Expired Date", "0");
                // The expiry lead time is seeded as the text "30". No getter in this class parses
                // it, so its callers do the conversion.
                if (!CekBarangExpiredHari) SaveSetting(KodeSettings.BarangExpiredDateHari, "Barang Expired Date Hari", "30");
                if (!CekBarangTampilkanKeteranganMultiSatuan) SaveSetting(KodeSettings.BarangTampilkanKeteranganMultiSatuan, "Barang Tampilkan Keterangan Multi Satuan", "0");
                if (!CekBarangAktifkanKunciStok) SaveSetting(KodeSettings.BarangAktifkanKunciStok, "Barang Aktifkan Kunci Stok", "0");
                if (!CekBarangTampilkanRakPadaPencarian) SaveSetting(KodeSettings.BarangTampilkanRakPadaPencarian, "Barang Tampilkan Rak Pada Pencarian", "1");
                if (!CekBarangTampilkanSupplierPadaPencarian) SaveSetting(KodeSettings.BarangTampilkanSupplierPadaPencarian, "Barang Tampilkan Supplier Pada Pencarian", "1");
                //Setting Penjualan
                if (!CekPenjualanFocusEnter) SaveSetting(KodeSettings.PenjualanFocusEnter, "Penjualan Focus Enter", "0");
                if (!CekPenjualanOpsiDiskon) SaveSetting(KodeSettings.PenjualanOpsiDiskon, "Penjualan Opsi Diskon", "0");
                if (!CekPenjualanJenisPelanggan) SaveSetting(KodeSettings.PenjualanJenisPelanggan, "Penjualan Jenis Pelanggan", "1");
                if (!CekPenjualanJenisBayar) SaveSetting(KodeSettings.PenjualanJenisBayar, "Penjualan Jenis Bayar", "0");
                if (!CekPenjualanBiayaKirim) SaveSetting(KodeSettings.PenjualanBiayaKirim, "Penjualan Biaya Kirim", "0");
                if (!CekPenjualanPesanSimpan) SaveSetting(KodeSettings.PenjualanPesanSimpan, "Penjualan Pesan Simpan", "1");
                if (!CekPenjualanPesanBarangYgSama) SaveSetting(KodeSettings.PenjualanPesanBarangYgSama, "Penjualan Pesan Barang Yg Sama", "1");
                if (!CekPenjualanPesanCetakNota) SaveSetting(KodeSettings.PenjualanPesanCetakNota, "Penjualan Pesan Cetak Nota", "1");
                if (!CekPenjualanPesanStokMinimal) SaveSetting(KodeSettings.PenjualanPesanStokMinimal, "Penjualan Pesan Stok Minimal", "1");
                if (!CekPenjualanIzinkanMenambahBarangYgSama) SaveSetting(KodeSettings.PenjualanIzinkanMenambahBarangYgSama, "Penjualan Izinkan Menambah Barang Yg Sama", "0");
                if (!CekPenjualanIzinkanHargaJualLebihKecilHargaBeli) SaveSetting(KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli, "Penjualan Izinkan Harga Jual Lebih Kecil Harga Beli", "0");
                if (!CekPenjualanTampilGambarBarang) SaveSetting(KodeSettings.PenjualanTampilGambarBarang, "Penjualan Tampil Gambar Barang", "0");
                if (!CekPenjualanDefaultJumlahJual) SaveSetting(KodeSettings.PenjualanDefaultJumlahJual, "Penjualan Default Jumlah Jual", "1");
                // The decimal places setting is seeded as "2".
                if (!CekPenjualanDecimalPlace) SaveSetting(KodeSettings.PenjualanDecimalPlace, "Penjualan Decimal Place", "2");
                if (!CekPenjualanTampilkanPesanOrderPenjualanPelangganUmum) SaveSetting(KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum, "Penjualan Tampilkan Pesan Order Penjualan Pelanggan Umum", "1");
                if (!CekPenjualanModePembayaran) SaveSetting(KodeSettings.PenjualanModePembayaran, "Penjualan Mode Pembayaran", "0");
                if (!CekPenjualanIzinkanJumlahNol) SaveSetting(KodeSettings.PenjualanIzinkanJumlahNol, "Penjualan Izinkan Jumlah Nol", "0");
                if (!CekPenjualanIzinkanUmumBisaKredit) SaveSetting(KodeSettings.PenjualanIzinkanUmumBisaKredit, "Penjualan Izinkan Umum Bisa Kredit", "0");
                if (!CekPenjualanTampilkanPembayaranTunaiSDTotalBayar) SaveSetting(KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar, "Penjualan Tampilkan Pembayaran Tunai SD Total Bayar", "0");
                if (!CekPenjualanIzinkanMengubahJumlahHarga) SaveSetting(KodeSettings.PenjualanIzinkanMengubahJumlahHarga, "Penjualan Izinkan Mengubah Jumlah Harga", "0");
                if (!CekPenjualanAktifkanDeposit) SaveSetting(KodeSettings.PenjualanAktifkanDeposit, "Penjualan Aktifkan Deposit", "0");
                if (!CekPenjualanBatasiOrderPelanggan) SaveSetting(KodeSettings.PenjualanBatasiOrderPelanggan, "Penjualan Batasi Order Pelanggan", "0");
                if (!CekPenjualanReturTotalNol) SaveSetting(KodeSettings.PenjualanReturTotalNol, "Penjualan Retur Total Nol", "0");
                if (!CekPenjualanTampilkanBarcodeDanNamaBarang) SaveSetting(KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang, "Penjualan Tampilkan Barcode Dan Nama Barang", "0");
                if (!CekPenjualanGantiPotongan) SaveSetting(KodeSettings.PenjualanGantiPotongan, "Penjualan Ganti Potongan", "0");
                // TampilkanPenjualanDefaultService reads this value with int.Parse, so S67 must
                // stay a whole-number text: "0" here and not "0.0".
                if (!CekPenjualanDefaultService) SaveSetting(KodeSettings.PenjualanDefaultService, "Penjualan Default Service", "0");
                // With "0" seeded, TampilkanPenjualanIzinkanTanpaMeja returns false until the
                // value is changed to anything else.
                if (!CekPenjualanIzinkanTanpaMeja) SaveSetting(KodeSettings.PenjualanIzinkanTanpaMeja, "Penjualan Izinkan Tanpa Meja", "0");
                //Setting Pembelian
                if (!CekPembelianOpsiDiskon) SaveSetting(KodeSettings.PembelianOpsiDiskon, "Pembelian Opsi Diskon", "0");
                if (!CekPembelianJenisBayar) SaveSetting(KodeSettings.PembelianJenisBayar, "Pembelian Jenis Bayar", "0");
                // The PembelianSatuanBeli seed is stored under whatever code GetKodeSetting
                // returns for that member, and it is guarded by the check that reads the same
                // code.
                if (!CekPembelianSatuanBeli) SaveSetting(KodeSettings.PembelianSatuanBeli, "Pembelian Satuan Beli", "0");
                if (!CekPembelianIzinkanHargaBeliLebihBesarHargaJual) SaveSetting(KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual, "Pembelian Izinkan Harga Beli Lebih Besar Harga Jual", "0");
                if (!CekPembelianTampilExpired) SaveSetting(KodeSettings.PembelianTampilExpired, "Pembelian Tampil Expired", "0");
                if (!CekPembelianModePembayaran) SaveSetting(KodeSettings.PembelianModePembayaran, "Pembelian Mode Pembayaran", "0");
                if (!CekPembelianTampilkanPesanHargaBeliBerubah) SaveSetting(KodeSettings.PembelianTampilkanPesanHargaBeliBerubah, "Pembelian Tampilkan Pesan HargaBeli Berubah", "0");
                if (!CekPembelianAktifkanDeposit) SaveSetting(KodeSettings.PembelianAktifkanDeposit, "Pembelian Aktifkan Deposit", "0");
                if (!CekPembelianTampilanHargaBeli) SaveSetting(KodeSettings.PembelianTampilanHargaBeli, "Pembelian Tampilan Harga Beli", "1");
                if (!CekPembelianReturTotalNol) SaveSetting(KodeSettings.PembelianReturTotalNol, "Pembelian Retur Total Nol", "0");
                //Setting Lain Lain
                if (!CekLainLainJenisPajak) SaveSetting(KodeSettings.LainLainJenisPajak, "Lain Lain Jenis Pajak", "0");
                // The payable and receivable due-day settings are both seeded as "5".
                if (!CekLainLainHutangJatuhTempoHari) SaveSetting(KodeSettings.LainLainHutangJatuhTempoHari, "Lain Lain Hutang Jatuh TempoHari", "5");
                if (!CekLainLainPiutangJatuhTempoHari) SaveSetting(KodeSettings.LainLainPiutangJatuhTempoHari, "Lain Lain Piutang Jatuh Tempo Hari", "5");
                if (!CekLainLainAktifPeringatanHutang) SaveSetting(KodeSettings.LainLainAktifPeringatanHutang, "Lain Lain Aktif Peringatan Hutang", "1");
                if (!CekLainLainAktifPeringatanPiutang) SaveSetting(KodeSettings.LainLainAktifPeringatanPiutang, "Lain Lain Aktif Peringatan Piutang", "1");
                // The default PPN is seeded as the text "10".
                if (!CekLainLainDefaultPpn) SaveSetting(KodeSettings.LainLainDefaultPpn, "Lain Lain Default Ppn", "10");
                // The check is named CekLainLainIzinkanInputSaldoTransaksi, but it reads the
                // LainLainIzinkanInputSaldo code (S31), the same code this call writes.
                if (!CekLainLainIzinkanInputSaldoTransaksi) SaveSetting(KodeSettings.LainLainIzinkanInputSaldo, "Lain Lain Izinkan Input Saldo", "0");
                if (!CekLainLainIzinkanKasMinus) SaveSetting(KodeSettings.LainLainIzinkanKasMinus, "Lain Lain Izinkan Kas Minus", "0");
                if (!CekLainLainTampilkanSaldoAwalMaster) SaveSetting(KodeSettings.LainLainTampilkanSaldoAwalMaster, "Lain Lain Tampilkan Saldo Awal Master", "0");
                if (!CekLainLainTanggalLebihBesar) SaveSetting(KodeSettings.LainLainTanggalLebihBesar, "Lain Lain Tanggal Lebih Besar Dari Tanggal Transaksi", "0");
                if (!CekLainLainRekamMedisTglKembaliTempoHari) SaveSetting(KodeSettings.LainLainRekamMedisTglKembaliTempoHari, "Lain Lain Rekam Medis Tgl Kembali Tempo Hari", "5");
                if (!CekLainLainRekamMedisAktifPeringatanTglKembali) SaveSetting(KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali, "Lain Lain Rekam Medis Aktif Peringatan Tgl Kembali", "1");
                if (!CekLainLainIzinKanTransaksiSaatTutupTransaksi) SaveSetting(KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi, "Lain Lain Izinkan Transaksi Saat Tutup Transaksi", "0");
                if (!CekLainLainNotifikasiExpiredDateTerbaru) SaveSetting(KodeSettings.LainLainNotifikasiExpiredDateTerbaru, "Lain Lain Notifikasi Expired Date Terbaru", "0");
                // The menu lock starts on ("1"), unlike most other S options, which start at "0".
                if (!CekLainLainKunciMenuDenganPassword) SaveSetting(KodeSettings.LainLainKunciMenuDenganPassword, "Lain Lain Kunci Menu Dengan Password", "1");
                if (!CekLainLainGantiPajak) SaveSetting(KodeSettings.LainLainGantiPajak, "Lain Lain Ganti Pajak", "1");

                //Default Header Nama dan Alamat Perusahaan 
                if (!CekDefaultHeaderNamaPerusahaan) SaveSetting(KodeSettings.DefaultHeaderNamaPerusahaan, "Default Header Nama Perusahaan", "Header 1");
                // The default header labels point at header slots: "Header 1" for the name just
                // above and "Header 2" for the address here.
                if (!CekDefaultHeaderAlamatPerusahaan) SaveSetting(KodeSettings.DefaultHeaderAlamatPerusahaan, "Default Header Alamat Perusahaan", "Header 2");

                //Khusus Emas & Perhiasan
                if (!CekHarga24K) SaveSetting(KodeSettings.EmasHarga24K, "Emas Harga Emas 24 K", "0");
                if (!CekEmasSelisih) SaveSetting(KodeSettings.EmasSelisih, "Emas Selisih", "0");
                // The upper kadar range is seeded as "5" under the description "Range Kadar", and
                // the lower range on the next line is seeded as "5" too.
                if (!CekRangeKadarAtas) SaveSetting(KodeSettings.RangeKadarAtas, "Range Kadar", "5");
                if (!CekRangeKadarBawah) SaveSetting(KodeSettings.RangeKadarBawah, "Range Kadar Bawah", "5");

                //Setting Poin
                if (!CekSPSettingPoin) SaveSetting(KodeSettings.SPSettingPoin, "Setting Poin", "0");
                if (!CekSPHitungPoinBerdasarkan) SaveSetting(KodeSettings.SPHitungPoinBerdasarkan, "Hitung Poin Berdasarkan", "1");
                // The multiple and point value are seeded as "0". The decimal getters parse that
                // text as 0, so it must remain numeric text.
                if (!CekSPHitungSetiapKelipatanFaktur) SaveSetting(KodeSettings.SPHitungSetiapKelipatanFaktur, "Hitung Setiap Kelipatan Faktur", "0");
                if (!CekSPNilaiPoin) SaveSetting(KodeSettings.SPNilaiPoin, "Nilai Poin", "0");
                if (!CekSPBerlakuUntukSemuaItem) SaveSetting(KodeSettings.SPBerlakuUntukSemuaItem, "Berlaku Untuk Semua Item", "1");
                if (!CekSPBerlakuUntukSemuaJenisPelanggan) SaveSetting(KodeSettings.SPBerlakuUntukSemuaJenisPelanggan, "Berlaku Untuk Semua Jenis Pelanggan", "1");
                // The four point dates are seeded as today's date formatted as yyyy/MMM/dd. The
                // month becomes the current culture's abbreviation, and the SPPeriode getters
                // parse that text back under the current culture.
                if (!CekSPPeriodePoinAwal) SaveSetting(KodeSettings.SPPeriodePoinAwal, "Periode Poin Awal", DateTime.Now.ToString("yyyy/MMM/dd"));
                if (!CekSPPeriodePoinAkhir) SaveSetting(KodeSettings.SPPeriodePoinAkhir, "Periode Poin Akhir", DateTime.Now.ToString("yyyy/MMM/dd"));
                if (!CekSPPeriodeTukarAwal) SaveSetting(KodeSettings.SPPeriodeTukarAwal, "Periode Tukar Poin Awal", DateTime.Now.ToString("yyyy/MMM/dd"));
                if (!CekSPPeriodeTukarAkhir) SaveSetting(KodeSettings.SPPeriodeTukarAkhir, "Periode Tukar Poin Akhir", DateTime.Now.ToString("yyyy/MMM/dd"));

                // The default customer and supplier are created last, after all settings are
                // seeded. Each call does its own existence check, so repeated runs do not
                // duplicate those rows.
                GetCekPelangganDefault();
                GetCekSupplierDefault();
            }
            catch (Exception err)
            {
                // The exception is rewrapped with only its message, so the original type and stack
                // are not carried to the caller.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Decides whether the app runs as a trial by decrypting the stored P10 serial. It returns
        /// true when there is no row or the decryption yields an empty string, or when the
        /// decrypted text begins with "0". Any other first character returns false. It reads
        /// NamaPerusahaan and AlamatPerusahaan while the serial reader is still open.
        /// </summary>
        public static bool GetTrialVersiApp()
        {
            try
            {
                // The default is trial, so every path that cannot confirm a full version keeps
                // true.
                bool Trial = true;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SerialNumber) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // A NULL serial becomes empty. Splitting an empty string yields one part, so
                    // the indexing on the next line throws, and the catch below rethrows that as a
                    // plain Exception.
                    string Nilai = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                    // The serial is expected as dash-separated groups. At least five parts are
                    // needed, and only the first five are used, so any sixth group is ignored.
                    string[] ArrayNilai = Nilai.Split('-');
                    // The separators are dropped by joining the first five groups. For example,
                    // "1A2B3-4C5D6-7E8F9-A0B1C-D2E3" becomes "1A2B34C5D67E8F9A0B1CD2E3", which is
                    // then treated as hex by ConvertHexToString.
                    string HexSerial = ArrayNilai[0] + ArrayNilai[1] + ArrayNilai[2] + ArrayNilai[3] + ArrayNilai[4];
                    // The stored name and address are first decrypted with EncryptorHelper, and
                    // the two results form the key for this class's Decrypt. If either stored
                    // value changes, the key changes and the same serial no longer decrypts.
                    string NamaPerusahaanDecryp = EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string AlamatPerusahaanDecryp = EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    // Decrypt catches its own failures and returns an empty string. A wrong key or
                    // malformed serial therefore ends up as trial on the next line instead of
                    // throwing.
                    string DecriptNumber = Decrypt(NamaPerusahaanDecryp, AlamatPerusahaanDecryp, RexConverterHelper.ConvertHexToString(HexSerial), true);
                    if (DecriptNumber == string.Empty) Trial = true;
                    else
                    {
                        // Only the first character is tested. For example, decrypted text "0..."
                        // keeps trial, while "1..." or "A..." clears it. Substring is safe here
                        // because the empty case was handled just above.
                        if (DecriptNumber.Substring(0, 1) != "0") Trial = false;
                        else Trial = true;
                    }
                }
                else Trial = true;
                return Trial;
            }
            catch (Exception err)
            {
                // Every failure, including the short-split index error, reaches the caller as a
                // plain Exception with the original message.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Returns the decrypted serial text itself. The key construction and splitting are the
        /// same as in GetTrialVersiApp, whose trial test is the first character of this same
        /// string.
        /// </summary>
        public static string GetIDVersiApp()
        {
            try
            {
                // "0001" is returned only when no P10 row exists. A row whose serial fails to
                // decrypt returns an empty string instead, because Decrypt swallows its errors.
                string Trial = "0001";
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.SerialNumber) + "' ";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    string Nilai = data["NIlai"] is DBNull ? string.Empty : data["NIlai"].ToString();
                    string[] ArrayNilai = Nilai.Split('-');
                    // The same five-group join as in GetTrialVersiApp, so a serial with fewer than
                    // five dash-separated parts throws here as well.
                    string HexSerial = ArrayNilai[0] + ArrayNilai[1] + ArrayNilai[2] + ArrayNilai[3] + ArrayNilai[4];
                    string NamaPerusahaanDecryp = EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string AlamatPerusahaanDecryp = EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    string DecriptNumber = Decrypt(NamaPerusahaanDecryp, AlamatPerusahaanDecryp, RexConverterHelper.ConvertHexToString(HexSerial), true);
                    // The decrypted text is returned as is, so an empty result means decryption
                    // failed, not that no serial is stored.
                    Trial = DecriptNumber;
                }
                return Trial;
            }
            catch(Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Reverses a Base64 TripleDES ciphertext with a key made from the two text arguments. Any
        /// exception, such as invalid Base64, a key length TripleDES rejects, or a padding error
        /// from a wrong key, makes the method return an empty string instead of throwing.
        /// </summary>
        public static string Decrypt(string NamaPerusahaan, string alamatperusahaan, string cipherString, bool useHashing)
        {
            try
            {
                byte[] keyArray;
                // cipherString must be Base64. In the serial readers it is the output of
                // ConvertHexToString, so the hex in the stored serial has to encode Base64 text.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                // The NamaPerusahaan parameter hides the property of the same name, so the key is
                // built from exactly the strings the caller passed, in the order name then
                // address.
                String Key = NamaPerusahaan + alamatperusahaan;
                if (useHashing)
                {
                    System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    // MD5 always yields 16 bytes, which TripleDES accepts as a key. With hashing
                    // on, the name and address can be of any length.
                    keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Key));
                    // The hash object is cleared right after use so it does not hold the key
                    // material longer than needed.
                    hashmd5.Clear();
                }
                else
                    keyArray = System.Text.Encoding.UTF8.GetBytes(Key);
                System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                // ECB mode needs no IV, so the ciphertext alone is enough to decrypt. The sender
                // must have used ECB with PKCS7 padding as well, or the padding check fails.
                tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
                tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                System.Security.Cryptography.ICryptoTransform cTransform = tdes.CreateDecryptor();
                // TransformFinalBlock decrypts the whole buffer in one call and strips the PKCS7
                // padding. A wrong key normally fails the padding check and ends in the catch.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                // The plaintext is interpreted as UTF-8. Its first character is what
                // GetTrialVersiApp tests.
                return System.Text.Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Counts the rows of a table whose name is passed in and returns the count as a double.
        /// The name is checked against an identifier pattern before it is formatted into the query,
        /// because a table name cannot be sent as a parameter.
        /// </summary>
        public static double GetJmlTransaksi(string NamaTabel)
        {
            try
            {
                double Jml = 0;
                // The pattern accepts a letter or underscore followed by letters, digits,
                // underscores or $. For example, "PENJUALAN" and "T_1" pass, while "1TABEL", "A B"
                // or a name containing ";" fail, and null fails too. A failure raises
                // ArgumentException, which the catch rethrows as a plain Exception with the same
                // message.
                if (NamaTabel == null || !Regex.IsMatch(NamaTabel, @"^[A-Za-z_][A-Za-z0-9_$]*$"))
                    throw new ArgumentException("Nama tabel tidak valid");
                using FbCommand cmd = new FbCommand();
                // Quoting is not added, so the name is resolved as an unquoted Firebird
                // identifier, which is case-insensitive and upper-cased.
                cmd.CommandText = string.Format("select Count(*) as jmltransaksi from {0} ", NamaTabel);
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    // The count comes back as an integer value and is converted through its text
                    // form with double.Parse. A count always returns a row, so Jml stays 0 only
                    // for an empty table.
                    double ambil = data["jmltransaksi"] is DBNull ? 0 : double.Parse(data["jmltransaksi"].ToString());
                    Jml = ambil;
                }
                return Jml;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Ensures a customer with code "000000" and name UMUM exists, inserting it only when the
        /// lookup finds no such row. A Kode column that is NULL also counts as missing.
        /// </summary>
        public static void GetCekPelangganDefault()
        {
            try
            {
                // The default is to add, so when the select returns no row, Tambah stays true and
                // the insert runs.
                bool Tambah = true;
                using (FbCommand cmdCek = new FbCommand())
                {
                    cmdCek.Connection = MainProgram.Conn;
                    cmdCek.CommandText = "select kode from pelanggan where kode='000000' ";
                    // The reader is closed when this block ends, before the insert, so the check
                    // and the insert never hold two open commands on the connection at the same
                    // time.
                    using (FbDataReader dataCek = cmdCek.ExecuteReader())
                    {
                        if (dataCek.Read())
                        {
                            Tambah = dataCek["Kode"] is DBNull ? true : false;
                        }
                    }
                }
                if (Tambah)
                {
                    // CreateCommand already attaches MainProgram.Conn, so unlike the check above
                    // no Connection assignment is needed.
                    using (FbCommand cmd = MainProgram.Conn.CreateCommand())
                    {
                        // IDJENISPELANGGAN comes from a singleton subquery. Exactly one
                        // JENISPELANGGAN row should have STATUSDEFAULT = 1: with none, the
                        // subquery yields NULL, and with more than one, Firebird rejects the
                        // singleton select.
                        cmd.CommandText = "INSERT INTO PELANGGAN (KODE, IDJENISPELANGGAN, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOPIUTANG, MAXSALDOPIUTANG, NOMORKARTU, TGLTERBIT, TGLEXPIRED, FOTO, KETERANGAN, STATUSAKTIF) VALUES('000000', (SELECT ID FROM JENISPELANGGAN WHERE STATUSDEFAULT = 1), 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, 0, '00.00000', '2019/01/01', '2019/01/01', NULL, '', 1) ";
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception err)
            {
                // The exception is rewrapped with its message only. Since GetConfigSetting calls
                // this last, a failure here surfaces after all settings have been seeded.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Ensures a supplier with code "000000" and name UMUM exists, using the same
        /// check-then-insert pattern as GetCekPelangganDefault but with no subquery.
        /// </summary>
        public static void GetCekSupplierDefault()
        {
            try
            {
                bool Tambah = true;
                using (FbCommand cmdCek = new FbCommand())
                {
                    cmdCek.Connection = MainProgram.Conn;
                    // The code literal here must match the one inserted below, or every run would
                    // insert another UMUM supplier.
                    cmdCek.CommandText = "select kode from supplier where kode='000000' ";
                    using (FbDataReader dataCek = cmdCek.ExecuteReader())
                    {
                        if (dataCek.Read())
                        {
                            Tambah = dataCek["Kode"] is DBNull ? true : false;
                        }
                    }
                }
                if (Tambah)
                {
                    using (FbCommand cmd = MainProgram.Conn.CreateCommand())
                    {
                        // SALDOHUTANG starts at 0 and FOTO at NULL. The column list must match the
                        // SUPPLIER table, or ExecuteNonQuery throws and the error is rethrown
                        // below.
                        cmd.CommandText = "INSERT INTO SUPPLIER (KODE, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOHUTANG, FOTO, KETERANGAN, STATUSAKTIF) VALUES ('000000', 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, NULL, '', 1) ";
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// This public check reports whether an S04 row exists, whatever its Nilai.
        /// GetConfigSetting seeds "0" for S04 when it is false.
        /// </summary>
        public static bool CekBarangTampilHargaPokok
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilHargaPokok) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S05 row exists. The value seeded for S05 is "0".
        /// </summary>
        public static bool CekBarangTampilModeBarang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilModeBarang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S06 row exists. The value seeded for S06 is "1", so
        /// the minimum stock warning starts switched on.
        /// </summary>
        public static bool CekBarangPeringatanStokMinimal
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangPeringatanStokMinimal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S42 row exists. The value seeded for S42 is "0".
        /// </summary>
        public static bool CekBarangTampilkanMultiSatuanPadaPencarian
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilkanMultiSatuanPadaPencarian) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S44 row exists. It is named after the expired date
        /// but reads the BarangPeringatanExpiredDate code.
        /// </summary>
        public static bool CekBarangExpiredDate
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangPeringatanExpiredDate) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S45 row exists, the setting seeded as "30".
        /// </summary>
        public static bool CekBarangExpiredHari
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangExpiredDateHari) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S49 row exists. The value seeded for S49 is "0".
        /// </summary>
        public static bool CekBarangTampilkanKeteranganMultiSatuan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilkanKeteranganMultiSatuan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S52 row exists. The value seeded for S52 is "0".
        /// </summary>
        public static bool CekBarangAktifkanKunciStok
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangAktifkanKunciStok) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S54 row exists. The value seeded for S54 is "1".
        /// </summary>
        public static bool CekBarangTampilkanRakPadaPencarian
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilkanRakPadaPencarian) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S55 row exists. The value seeded for S55 is "1".
        /// </summary>
        public static bool CekBarangTampilkanSupplierPadaPencarian
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.BarangTampilkanSupplierPadaPencarian) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S07 row exists. The value seeded for S07 is "0".
        /// </summary>
        public static bool CekPenjualanFocusEnter
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanFocusEnter) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S08 row exists. The value seeded for S08 is "0".
        /// </summary>
        public static bool CekPenjualanOpsiDiskon
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanOpsiDiskon) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S09 row exists. The value seeded for S09 is "1".
        /// </summary>
        public static bool CekPenjualanJenisPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanJenisPelanggan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S10 row exists. S10 is the sales payment type, not
        /// the purchase one (S22).
        /// </summary>
        public static bool CekPenjualanJenisBayar
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanJenisBayar) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S11 row exists. The value seeded for S11 is "0".
        /// </summary>
        public static bool CekPenjualanBiayaKirim
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanBiayaKirim) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S12 row exists. The value seeded for S12 is "1".
        /// </summary>
        public static bool CekPenjualanPesanSimpan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanPesanSimpan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S13 row exists. The value seeded for S13 is "1".
        /// </summary>
        public static bool CekPenjualanPesanBarangYgSama
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanPesanBarangYgSama) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S14 row exists. The value seeded for S14 is "1".
        /// </summary>
        public static bool CekPenjualanPesanCetakNota
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanPesanCetakNota) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S15 row exists. The value seeded for S15 is "1".
        /// </summary>
        public static bool CekPenjualanPesanStokMinimal
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanPesanStokMinimal) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S16 row exists. The value seeded for S16 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanMenambahBarangYgSama
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanMenambahBarangYgSama) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S17 row exists. The value seeded for S17 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanHargaJualLebihKecilHargaBeli
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S18 row exists. The value seeded for S18 is "0".
        /// </summary>
        public static bool CekPenjualanTampilGambarBarang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanTampilGambarBarang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S19 row exists. The value seeded for S19 is "1".
        /// </summary>
        public static bool CekPenjualanDefaultJumlahJual
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanDefaultJumlahJual) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S20 row exists. The value seeded for S20 is "2".
        /// </summary>
        public static bool CekPenjualanDecimalPlace
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanDecimalPlace) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S33 row exists. The value seeded for S33 is "1".
        /// </summary>
        public static bool CekPenjualanTampilkanPesanOrderPenjualanPelangganUmum
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S36 row exists. This is the sales mode; the
        /// purchase mode is S37.
        /// </summary>
        public static bool CekPenjualanModePembayaran
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanModePembayaran) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S46 row exists. The value seeded for S46 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanJumlahNol
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanJumlahNol) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S47 row exists. The value seeded for S47 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanUmumBisaKredit
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanUmumBisaKredit) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S50 row exists. The value seeded for S50 is "0".
        /// </summary>
        public static bool CekPenjualanTampilkanPembayaranTunaiSDTotalBayar
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S51 row exists. The value seeded for S51 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanMengubahJumlahHarga
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanMengubahJumlahHarga) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S53 row exists. This is the sales deposit option;
        /// the purchase one is S56.
        /// </summary>
        public static bool CekPenjualanAktifkanDeposit
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanAktifkanDeposit) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S58 row exists. The value seeded for S58 is "0".
        /// </summary>
        public static bool CekPenjualanBatasiOrderPelanggan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanBatasiOrderPelanggan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S59 row exists. This is the sales return option;
        /// the purchase return option is S60.
        /// </summary>
        public static bool CekPenjualanReturTotalNol
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanReturTotalNol) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S61 row exists. The value seeded for S61 is "0".
        /// </summary>
        public static bool CekPenjualanTampilkanBarcodeDanNamaBarang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S62 row exists. The value seeded for S62 is "0".
        /// </summary>
        public static bool CekPenjualanGantiPotongan
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanGantiPotongan) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S67 row exists. The value seeded for S67 is "0".
        /// </summary>
        public static bool CekPenjualanDefaultService
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanDefaultService) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Returns S67 as an int, with 0 for a missing row or NULL. The text goes through
        /// int.Parse, so "2" gives 2, while "2.5", an empty string or any non-numeric text throws
        /// FormatException to the caller.
        /// </summary>
        public static int TampilkanPenjualanDefaultService
        {
            get
            {
                int Cek = 0;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanDefaultService) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = data["NIlai"] is DBNull ? 0 : int.Parse(data["NIlai"].ToString());
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S68 row exists. The value seeded for S68 is "0".
        /// </summary>
        public static bool CekPenjualanIzinkanTanpaMeja
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanTanpaMeja) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// Reads S68 as a flag with the opposite test to AktifFiturCabang: anything except "0"
        /// counts as true. For example, "1" and "2" give true, and so does an empty but non-NULL
        /// Nilai, while "0", NULL and no row give false.
        /// </summary>
        public static bool TampilkanPenjualanIzinkanTanpaMeja
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PenjualanIzinkanTanpaMeja) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = data["NIlai"] is DBNull ? false : data["NIlai"].ToString() == "0" ? false : true;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S56 row exists. The value seeded for S56 is "0".
        /// </summary>
        public static bool CekPembelianAktifkanDeposit
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianAktifkanDeposit) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S57 row exists. The value seeded for S57 is "1".
        /// </summary>
        public static bool CekPembelianTampilanHargaBeli
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianTampilanHargaBeli) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S60 row exists. The value seeded for S60 is "0".
        /// </summary>
        public static bool CekPembelianReturTotalNol
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianReturTotalNol) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S21 row exists, the purchase discount option that
        /// sits among the sales codes.
        /// </summary>
        public static bool CekPembelianOpsiDiskon
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianOpsiDiskon) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S22 row exists. The value seeded for S22 is "0".
        /// </summary>
        public static bool CekPembelianJenisBayar
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianJenisBayar) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether a row exists under whatever code GetKodeSetting
        /// returns for PembelianSatuanBeli. GetConfigSetting writes "0" under that same code when
        /// it is false.
        /// </summary>
        public static bool CekPembelianSatuanBeli
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianSatuanBeli) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S23 row exists. The value seeded for S23 is "0".
        /// </summary>
        public static bool CekPembelianIzinkanHargaBeliLebihBesarHargaJual
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S30 row exists. The value seeded for S30 is "0".
        /// </summary>
        public static bool CekPembelianTampilExpired
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianTampilExpired) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S37 row exists. The value seeded for S37 is "0".
        /// </summary>
        public static bool CekPembelianModePembayaran
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianModePembayaran) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S43 row exists. The value seeded for S43 is "0".
        /// </summary>
        public static bool CekPembelianTampilkanPesanHargaBeliBerubah
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.PembelianTampilkanPesanHargaBeliBerubah) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S24 row exists. The value seeded for S24 is "0".
        /// </summary>
        public static bool CekLainLainJenisPajak
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainJenisPajak) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S25 row exists. The value seeded for S25 is "5".
        /// </summary>
        public static bool CekLainLainHutangJatuhTempoHari
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainHutangJatuhTempoHari) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S26 row exists. The value seeded for S26 is "5".
        /// </summary>
        public static bool CekLainLainPiutangJatuhTempoHari
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainPiutangJatuhTempoHari) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S27 row exists. The value seeded for S27 is "1".
        /// </summary>
        public static bool CekLainLainAktifPeringatanHutang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainAktifPeringatanHutang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S28 row exists. The value seeded for S28 is "1".
        /// </summary>
        public static bool CekLainLainAktifPeringatanPiutang
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainAktifPeringatanPiutang) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S29 row exists. The value seeded for S29 is "10".
        /// </summary>
        public static bool CekLainLainDefaultPpn
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainDefaultPpn) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S31 row exists. Its name ends in Transaksi, but the
        /// code comes from LainLainIzinkanInputSaldo.
        /// </summary>
        public static bool CekLainLainIzinkanInputSaldoTransaksi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainIzinkanInputSaldo) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S32 row exists. S32 is separate from the S02 code
        /// of KodeSettings.KasMinus, and this class seeds only S32.
        /// </summary>
        public static bool CekLainLainIzinkanKasMinus
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainIzinkanKasMinus) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S34 row exists. The value seeded for S34 is "0".
        /// </summary>
        public static bool CekLainLainTampilkanSaldoAwalMaster
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainTampilkanSaldoAwalMaster) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S35 row exists. The value seeded for S35 is "0".
        /// </summary>
        public static bool CekLainLainTanggalLebihBesar
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainTanggalLebihBesar) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S38 row exists. The value seeded for S38 is "5".
        /// </summary>
        public static bool CekLainLainRekamMedisTglKembaliTempoHari
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainRekamMedisTglKembaliTempoHari) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S39 row exists. The value seeded for S39 is "1".
        /// </summary>
        public static bool CekLainLainRekamMedisAktifPeringatanTglKembali
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S40 row exists. GetConfigSetting does not refer to
        /// this check, so S40 is not seeded by this class.
        /// </summary>
        public static bool CekLainLainDefaultGudangTukarTambah
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainDefaultGudangTukarTambah) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S41 row exists. The value seeded for S41 is "0".
        /// </summary>
        public static bool CekLainLainIzinKanTransaksiSaatTutupTransaksi
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S48 row exists. The value seeded for S48 is "0".
        /// </summary>
        public static bool CekLainLainNotifikasiExpiredDateTerbaru
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainNotifikasiExpiredDateTerbaru) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S69 row exists, the highest S code. The value
        /// seeded for S69 is "1".
        /// </summary>
        public static bool CekLainLainKunciMenuDenganPassword
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainKunciMenuDenganPassword) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }

        /// <summary>
        /// This public check reports whether an S65 row exists. The value seeded for S65 is "1",
        /// one of the few S options that start switched on.
        /// </summary>
        public static bool CekLainLainGantiPajak
        {
            get
            {
                bool Cek = false;
                using FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting='" + GetKodeSetting(KodeSettings.LainLainGantiPajak) + "'";
                cmd.Connection = MainProgram.Conn;
                using FbDataReader data = cmd.ExecuteReader();
                if (data.Read())
                {
                    Cek = true;
                }
                else
                {
                    Cek = false;
                }
                return Cek;
            }
        }
    }
}
