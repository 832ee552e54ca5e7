using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// Maps a setting kind to the key stored in the kodesetting column of the setting table.
        /// Each code is a letter prefix for the group (P, T, S, D, E, Q, I, O) followed by a
        /// two-digit number, for example NamaPerusahaan gives "P01" and Header1 gives "D01". Rows
        /// already saved in the database are found only through these strings, so changing an
        /// existing code leaves its old rows unreachable and the setting reads as empty.
        /// </summary>
        public static string GetKodeSetting(Enums.KodeSettings Kode)
        {
            // Any enum value not listed below falls through to the default and returns an empty
            // string, never null. A caller then queries with kodesetting='' and gets the empty
            // result path instead of an exception.
            string msg = string.Empty;
            switch (Kode)
            {
                case Enums.KodeSettings.NamaPerusahaan:
                    msg = "P01";
                    break;
                case Enums.KodeSettings.AlamatPerusahaan:
                    msg = "P02";
                    break;
                case Enums.KodeSettings.TelpPerusahaan:
                    msg = "P03";
                    break;
                case Enums.KodeSettings.Fax:
                    msg = "P04";
                    break;
                case Enums.KodeSettings.WebSite:
                    msg = "P05";
                    break;
                case Enums.KodeSettings.Email:
                    msg = "P06";
                    break;
                case Enums.KodeSettings.LogoPerusahaan:
                    msg = "P07";
                    break;
                case Enums.KodeSettings.JenisAplikasi:
                    msg = "P08";
                    break;
                case Enums.KodeSettings.TAT:
                    msg = "P09";
                    break;
                case Enums.KodeSettings.SerialNumber:
                    msg = "P10";
                    break;
                case Enums.KodeSettings.NPWP:
                    msg = "P11";
                    break;
                case Enums.KodeSettings.NoPKP:
                    msg = "P12";
                    break;
                case Enums.KodeSettings.DefaultKodeGudang:
                    msg = "P13";
                    break;
                case Enums.KodeSettings.VersiAplikasi:
                    msg = "P14";
                    break;
                case Enums.KodeSettings.SettingCabang:
                    msg = "P15";
                    break;
                case Enums.KodeSettings.NonaktifkanModifikasiSupplier:
                    msg = "P16";
                    break;
                // The T codes restart numbering at 01 and are separate keys from the P codes.
                // Every code string must stay unique across all groups, because a duplicate would
                // make two settings read and write the same row.
                case Enums.KodeSettings.TanggalAwalProgram:
                    msg = "T01";
                    break;
                case Enums.KodeSettings.PeriodeAwal:
                    msg = "T02";
                    break;
                case Enums.KodeSettings.PeriodeAkhir:
                    msg = "T03";
                    break;
                // The S codes run from S01 to S76 without gaps. A new setting of this group should
                // take the next free number and not reuse one.
                case Enums.KodeSettings.IzinkanTransaksi:
                    msg = "S01";
                    break;
                case Enums.KodeSettings.KasMinus:
                    msg = "S02";
                    break;
                case Enums.KodeSettings.GajiPermenit:
                    msg = "S03";
                    break;
                case Enums.KodeSettings.BarangTampilHargaPokok:
                    msg = "S04";
                    break;
                case Enums.KodeSettings.BarangTampilModeBarang:
                    msg = "S05";
                    break;
                case Enums.KodeSettings.BarangPeringatanStokMinimal:
                    msg = "S06";
                    break;
                case Enums.KodeSettings.PenjualanFocusEnter:
                    msg = "S07";
                    break;
                case Enums.KodeSettings.PenjualanOpsiDiskon:
                    msg = "S08";
                    break;
                case Enums.KodeSettings.PenjualanJenisPelanggan:
                    msg = "S09";
                    break;
                case Enums.KodeSettings.PenjualanJenisBayar:
                    msg = "S10";
                    break;
                case Enums.KodeSettings.PenjualanBiayaKirim:
                    msg = "S11";
                    break;
                case Enums.KodeSettings.PenjualanPesanSimpan:
                    msg = "S12";
                    break;
                case Enums.KodeSettings.PenjualanPesanBarangYgSama:
                    msg = "S13";
                    break;
                case Enums.KodeSettings.PenjualanPesanCetakNota:
                    msg = "S14";
                    break;
                case Enums.KodeSettings.PenjualanPesanStokMinimal:
                    msg = "S15";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanMenambahBarangYgSama:
                    msg = "S16";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli:
                    msg = "S17";
                    break;
                case Enums.KodeSettings.PenjualanTampilGambarBarang:
                    msg = "S18";
                    break;
                case Enums.KodeSettings.PenjualanDefaultJumlahJual:
                    msg = "S19";
                    break;
                case Enums.KodeSettings.PenjualanDecimalPlace:
                    msg = "S20";
                    break;
                case Enums.KodeSettings.PembelianOpsiDiskon:
                    msg = "S21";
                    break;
                case Enums.KodeSettings.PembelianJenisBayar:
                    msg = "S22";
                    break;
                case Enums.KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual:
                    msg = "S23";
                    break;
                case Enums.KodeSettings.LainLainJenisPajak:
                    msg = "S24";
                    break;
                case Enums.KodeSettings.LainLainHutangJatuhTempoHari:
                    msg = "S25";
                    break;
                case Enums.KodeSettings.LainLainPiutangJatuhTempoHari:
                    msg = "S26";
                    break;
                case Enums.KodeSettings.LainLainAktifPeringatanHutang:
                    msg = "S27";
                    break;
                case Enums.KodeSettings.LainLainAktifPeringatanPiutang:
                    msg = "S28";
                    break;
                case Enums.KodeSettings.LainLainDefaultPpn:
                    msg = "S29";
                    break;
                case Enums.KodeSettings.PembelianTampilExpired:
                    msg = "S30";
                    break;
                case Enums.KodeSettings.LainLainIzinkanInputSaldo:
                    msg = "S31";
                    break;
                case Enums.KodeSettings.LainLainIzinkanKasMinus:
                    msg = "S32";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum:
                    msg = "S33";
                    break;
                case Enums.KodeSettings.LainLainTampilkanSaldoAwalMaster:
                    msg = "S34";
                    break;
                case Enums.KodeSettings.LainLainTanggalLebihBesar:
                    msg = "S35";
                    break;
                case Enums.KodeSettings.PenjualanModePembayaran:
                    msg = "S36";
                    break;
                case Enums.KodeSettings.PembelianModePembayaran:
                    msg = "S37";
                    break;
                case Enums.KodeSettings.LainLainRekamMedisTglKembaliTempoHari:
                    msg = "S38";
                    break;
                case Enums.KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali:
                    msg = "S39";
                    break;
                case Enums.KodeSettings.LainLainDefaultGudangTukarTambah:
                    msg = "S40";
                    break;
                case Enums.KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi:
                    msg = "S41";
                    break;
                case Enums.KodeSettings.BarangTampilkanMultiSatuanPadaPencarian:
                    msg = "S42";
                    break;
                case Enums.KodeSettings.PembelianTampilkanPesanHargaBeliBerubah:
                    msg = "S43";
                    break;
                case Enums.KodeSettings.BarangPeringatanExpiredDate:
                    msg = "S44";
                    break;
                case Enums.KodeSettings.BarangExpiredDateHari:
                    msg = "S45";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanJumlahNol:
                    msg = "S46";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanUmumBisaKredit:
                    msg = "S47";
                    break;
                case Enums.KodeSettings.LainLainNotifikasiExpiredDateTerbaru:
                    msg = "S48";
                    break;
                case Enums.KodeSettings.BarangTampilkanKeteranganMultiSatuan:
                    msg = "S49";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar:
                    msg = "S50";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanMengubahJumlahHarga:
                    msg = "S51";
                    break;
                case Enums.KodeSettings.BarangAktifkanKunciStok:
                    msg = "S52";
                    break;
                case Enums.KodeSettings.PenjualanAktifkanDeposit:
                    msg = "S53";
                    break;
                case Enums.KodeSettings.BarangTampilkanRakPadaPencarian:
                    msg = "S54";
                    break;
                case Enums.KodeSettings.BarangTampilkanSupplierPadaPencarian:
                    msg = "S55";
                    break;
                case Enums.KodeSettings.PembelianAktifkanDeposit:
                    msg = "S56";
                    break;
                case Enums.KodeSettings.PembelianTampilanHargaBeli:
                    msg = "S57";
                    break;
                case Enums.KodeSettings.PenjualanBatasiOrderPelanggan:
                    msg = "S58";
                    break;
                case Enums.KodeSettings.PenjualanReturTotalNol:
                    msg = "S59";
                    break;
                case Enums.KodeSettings.PembelianReturTotalNol:
                    msg = "S60";
                    break;
                case Enums.KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang:
                    msg = "S61";
                    break;
                case Enums.KodeSettings.PenjualanGantiPotongan:
                    msg = "S62";
                    break;
                case Enums.KodeSettings.BarangTampilkanSatuanTerbesarPadaPencarian:
                    msg = "S63";
                    break;
                case Enums.KodeSettings.LainLainModeTutupTransaksi:
                    msg = "S64";
                    break;
                case Enums.KodeSettings.LainLainGantiPajak:
                    msg = "S65";
                    break;
                case Enums.KodeSettings.LainLainLogKeteranganHapus:
                    msg = "S66";
                    break;
                case Enums.KodeSettings.PenjualanDefaultService:
                    msg = "S67";
                    break;
                case Enums.KodeSettings.PenjualanIzinkanTanpaMeja:
                    msg = "S68";
                    break;
                case Enums.KodeSettings.LainLainKunciMenuDenganPassword:
                    msg = "S69";
                    break;
                case Enums.KodeSettings.BarangSatuanBeratBarang:
                    msg = "S70";
                    break;
                case Enums.KodeSettings.BarangTampilkanBeratDiPenjualan:
                    msg = "S71";
                    break;
                case Enums.KodeSettings.LainLainAktifkanPesanBackupTutupAplikasi:
                    msg = "S72";
                    break;
                case Enums.KodeSettings.BarangTampilkanDataBarangMultiSatuan:
                    msg = "S73";
                    break;
                case Enums.KodeSettings.PembelianIzinkanMenambahBarangYgSamaBarisBeda:
                    msg = "S74";
                    break;
                case Enums.KodeSettings.LainLainAutoLoadData:
                    msg = "S75";
                    break;
                case Enums.KodeSettings.PaketAturHargaJualDariDetailBahan:
                    msg = "S76";
                    break;
                // The D codes are not in display order: Header4 and Header5 take D09 and D10,
                // after the footers D04 to D08. They follow the order the keys were assigned, so
                // code that iterates headers must not assume the numbers run in sequence.
                case Enums.KodeSettings.Header1:
                    msg = "D01";
                    break;
                case Enums.KodeSettings.Header2:
                    msg = "D02";
                    break;
                case Enums.KodeSettings.Header3:
                    msg = "D03";
                    break;
                case Enums.KodeSettings.Footer1:
                    msg = "D04";
                    break;
                case Enums.KodeSettings.Footer2:
                    msg = "D05";
                    break;
                case Enums.KodeSettings.Footer3:
                    msg = "D06";
                    break;
                case Enums.KodeSettings.Footer4:
                    msg = "D07";
                    break;
                case Enums.KodeSettings.Footer5:
                    msg = "D08";
                    break;
                case Enums.KodeSettings.Header4:
                    msg = "D09";
                    break;
                case Enums.KodeSettings.Header5:
                    msg = "D10";
                    break;
                case Enums.KodeSettings.TampilkanLogo:
                    msg = "D11";
                    break;
                case Enums.KodeSettings.TampilkanUserPadaNota:
                    msg = "D12";
                    break;
                case Enums.KodeSettings.TampilkanTanggalCetak:
                    msg = "D13";
                    break;
                case Enums.KodeSettings.TampilkanAlamatPelanggan:
                    msg = "D14";
                    break;
                case Enums.KodeSettings.TampilkanTeleponPelanggan:
                    msg = "D15";
                    break;
                case Enums.KodeSettings.TampilkanKeteranganHemat:
                    msg = "D16";
                    break;
                case Enums.KodeSettings.DefaultHeaderNamaPerusahaan:
                    msg = "D17";
                    break;
                case Enums.KodeSettings.DefaultHeaderAlamatPerusahaan:
                    msg = "D18";
                    break;
                case Enums.KodeSettings.DBVersi:
                    msg = "D19";
                    break;
                case Enums.KodeSettings.AppVersi:
                    msg = "D20";
                    break;
                case Enums.KodeSettings.TampilkanKeteranganNota:
                    msg = "D21";
                    break;
                case Enums.KodeSettings.TampilkanSaldoHutangPiutangNota:
                    msg = "D22";
                    break;
                case Enums.KodeSettings.TampilkanPersenDiskonPadaNota:
                    msg = "D23";
                    break;
                case Enums.KodeSettings.TampilkanHargaPadaNotaOrderPenjualan:
                    msg = "D24";
                    break;
                case Enums.KodeSettings.TampilkanSales:
                    msg = "D25";
                    break;
                case Enums.KodeSettings.TampilkanPelanggan:
                    msg = "D26";
                    break;
                case Enums.KodeSettings.TampilkanJenisBayar:
                    msg = "D27";
                    break;
                case Enums.KodeSettings.PrintMode:
                    msg = "D28";
                    break;
                case Enums.KodeSettings.TampilkanSopir:
                    msg = "D29";
                    break;
                case Enums.KodeSettings.TampilkanBeratDiSuratJalanA4:
                    msg = "D30";
                    break;
                case Enums.KodeSettings.GantiPenerimaDgCheckerNotaPenjualan21:
                    msg = "D31";
                    break;
                case Enums.KodeSettings.TampilkanCheckerPadaSuratJalan:
                    msg = "D32";
                    break;
                case Enums.KodeSettings.TampilkanHargaPadaNotaPenjualan:
                    msg = "D33";
                    break;
                case Enums.KodeSettings.TampilkanDepositNotaPenjualan:
                    msg = "D34";
                    break;
                case Enums.KodeSettings.EmasHarga24K:
                    msg = "E01";
                    break;
                case Enums.KodeSettings.EmasSelisih:
                    msg = "E02";
                    break;
                case Enums.KodeSettings.RangeKadarAtas:
                    msg = "E03";
                    break;
                case Enums.KodeSettings.RangeKadarBawah:
                    msg = "E04";
                    break;
                case Enums.KodeSettings.SPSettingPoin:
                    msg = "Q01";
                    break;
                case Enums.KodeSettings.SPHitungPoinBerdasarkan:
                    msg = "Q02";
                    break;
                case Enums.KodeSettings.SPHitungSetiapKelipatanFaktur:
                    msg = "Q03";
                    break;
                case Enums.KodeSettings.SPNilaiPoin:
                    msg = "Q04";
                    break;
                case Enums.KodeSettings.SPBerlakuUntukSemuaItem:
                    msg = "Q05";
                    break;
                case Enums.KodeSettings.SPBerlakuUntukSemuaJenisPelanggan:
                    msg = "Q06";
                    break;
                case Enums.KodeSettings.SPPeriodePoinAwal:
                    msg = "Q07";
                    break;
                case Enums.KodeSettings.SPPeriodePoinAkhir:
                    msg = "Q08";
                    break;
                case Enums.KodeSettings.SPPeriodeTukarAwal:
                    msg = "Q09";
                    break;
                case Enums.KodeSettings.SPPeriodeTukarAkhir:
                    msg = "Q10";
                    break;
                case Enums.KodeSettings.IDCloud:
                    msg = "I01";
                    break;
                case Enums.KodeSettings.PengaturanBarcodeAktifkanBarcodeCustom:
                    msg = "O01";
                    break;
                case Enums.KodeSettings.PengaturanBarcodeHurufDepan:
                    msg = "O02";
                    break;
                case Enums.KodeSettings.PengaturanBarcodeDigit:
                    msg = "O03";
                    break;
                case Enums.KodeSettings.PengaturanBarangAktifkanKodeCustom:
                    msg = "O04";
                    break;
                case Enums.KodeSettings.PengaturanBarangHurufCustom:
                    msg = "O05";
                    break;
                case Enums.KodeSettings.AktifkanFiturShift:
                    msg = "I02";
                    break;
                // An explicit empty string here keeps the method's contract the same as the
                // initial value of msg. A missing mapping therefore behaves like a setting that
                // was never stored.
                default:
                    msg = string.Empty;
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Every read goes through the connection returned by the shared DBConnection instance. The
        /// readers below assume it is already open, because none of them opens it.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return MobileService.Model.Context.DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Reports true only when a row for the company-name code exists and its Nilai is not NULL.
        /// A stored empty string still counts as present. No row and a NULL value both give false.
        /// </summary>
        private static bool CekNamaPerusahaan
        {
            get {
                bool result = false;
                FbCommand cmd = new FbCommand();
                // The kode value comes only from the fixed table in GetKodeSetting, so the
                // concatenated literal is always one of the codes listed there.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NamaPerusahaan) + "' ";
                cmd.Connection = Conn;
                // The reader and the command are disposed when this block ends, so neither stays
                // open on the shared connection.
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is read. If kodesetting is not unique in the table,
                    // any further rows with the same code are ignored.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored company name, or an empty string when the row is missing or Nilai is
        /// NULL. Callers therefore cannot tell "not set" from "set to empty" through this property;
        /// the matching Cek property is what makes that distinction.
        /// </summary>
        public static string NamaPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                // The query text is built the same way as in CekNamaPerusahaan, so both read the
                // same row. Changing the code or the column in one place without the other makes
                // the two disagree.
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NamaPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // Convert.ToString turns a non-string column value into text using the current
                    // culture.
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The same presence test as CekNamaPerusahaan, applied to the company-address code. It is
        /// true only for an existing row with a non-NULL value.
        /// </summary>
        private static bool CekAlamatPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored company address, with the same empty-string result for a missing row
        /// or a NULL value.
        /// </summary>
        public static string AlamatPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the company phone row.
        /// </summary>
        private static bool CekTelpPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored company phone as text, or an empty string when it is absent or NULL.
        /// </summary>
        public static string TelpPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.TelpPerusahaan) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the fax row. The property name says FaxPerusahaan, but the key
        /// comes from KodeSettings.Fax.
        /// </summary>
        private static bool CekFaxPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Fax) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored fax number, or an empty string. It reads the same key as
        /// CekFaxPerusahaan.
        /// </summary>
        public static string FaxPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Fax) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the website row, read through KodeSettings.WebSite.
        /// </summary>
        private static bool CekWebsitePerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.WebSite) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored website as text, or an empty string when it is absent or NULL.
        /// </summary>
        public static string WebsitePerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.WebSite) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the e-mail row, read through KodeSettings.Email.
        /// </summary>
        private static bool CekEmailPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Email) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored e-mail address, or an empty string when it is absent or NULL.
        /// </summary>
        public static string EmailPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.Email) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the NPWP row.
        /// </summary>
        private static bool CekNPWPPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NPWP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? false : true;
                    else
                        result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the stored NPWP value as text. Like the other readers it returns an empty string
        /// for a missing or NULL value, and it applies no format check.
        /// </summary>
        public static string NPWPPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NPWP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// The presence test for the NoPKP row.
        /// </summary>
        private static bool CekNoPKPPerusahaan
        {
            get
            {
                bool result = false;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NoPKP) + "' ";
                cmd.Connection = Conn;
                FbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                    result = reader["NIlai"] is DBNull ? false : true;
                else
                    result = false;
                return result;
            }
        }

        /// <summary>
        /// Returns the stored NoPKP value as text, or an empty string when it is absent or NULL.
        /// </summary>
        public static string NoPKPPerusahaan
        {
            get
            {
                string result = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = @"select Nilai from setting where kodesetting='" + GetKodeSetting(Enums.KodeSettings.NoPKP) + "' ";
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = reader["NIlai"] is DBNull ? string.Empty : Convert.ToString(reader["NIlai"]);
                    else
                        result = string.Empty;
                }
                return result;
            }
        }
    }
}
