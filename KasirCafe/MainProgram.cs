/*
 * Holds program-wide settings, default codes and paths as mutable static fields for other code to
 * read, plus GDI imports for rounded window regions. The company name and address are decrypted
 * when the class is first touched. SetDefaultRegionalSetting switches the thread to US culture
 * when it is not already in that region. SetDefaultSettingUmum, which Program.Login calls after a
 * successful login, loads receipt and point flags from the settings store and writes the stored
 * logo to a temporary JPEG.
 */
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Helper.Koneksi;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EncryptorHelper = CymeNo.Helper.EncryptorHelper;

namespace KasirCafe
{
    static class MainProgram
    {
        //helper pengaturan
        public static PengaturanHelper.EnumStatusYaTidak TampilkanPersenDiskonPadaNota;
        public static PengaturanHelper.EnumStatusYaTidak TampilkanHargaPadaNotaOrderPenjualan;
        public static PengaturanHelper.EnumStatusYaTidak LainLainIzinKanTransaksiSaatTutupTransaksi;
        public static PengaturanHelper.EnumStatusYaTidak LainLainIzinKanKasMinus;
        public static PengaturanHelper.EnumStatusYaTidak PenjualanPesanCetakNota;
        public static bool GantiTglTransaksi = false;
        public static PengaturanHelper.EnumSettingPoin SPSettingPoin;
        public static PengaturanHelper.EnumHitungPoinBerdasarkan SPHitungPoinBerdasarkan;
        public static decimal SPKelipatanPoin;
        public static decimal SPNilaiPoin;
        public static PengaturanHelper.EnumStatusYaTidak SPBerlakuUntukSemuaItem;
        public static PengaturanHelper.EnumStatusYaTidak SPBerlakuUntukSemuaJenisPelanggan;
        public static DateTime SPPeriodePoinAwal;
        public static DateTime SPPeriodePoinAkhir;
        public static DateTime SPPeriodeTukarAwal;
        public static DateTime SPPeriodeTukarAkhir;

        public static bool TampilkanSaldoHutangPiutangNota;

        //default text perusahaan
        public static string NamaPerusahaan = EncryptorHelper.Decrypt(SettingAppHelper.NamaPerusahaan, true);
        public static string Alamat = EncryptorHelper.Decrypt(SettingAppHelper.AlamatPerusahaan, true);
        /// <summary>
        /// Taken as stored, without the Decrypt step that the two fields above use.
        /// </summary>
        public static string Telp = SettingAppHelper.TelpPerusahaan;

        //default settingan
        public static string DefaultKodeCabang = "PST";
        public static string DefaultNamaCabang = "CABANG PUSAT";
        public static string DefaultNamaGudang = string.Empty;
        public static string DefaultKodeGudang = "G00001";
        public static string KodeUser = "ADMIN";
        public static string JenisUser = string.Empty;
        public static string DefaultNamaJenisUser = string.Empty;
        public static string DefaultKodeKas = "KS0001";
        public static string KodePegawai = string.Empty;
        public static bool GantiKas = false;
        public static string DefaultNamaJenisPelanggan = "UMUM";
        public static string DefaultKodePelanggan = "000000";
        public static string DefaultIDPelanggan = "11";

        //default gambar
        public static string LogoPerusahaan = string.Empty;
        /// <summary>
        /// Fixed path next to the executable; SetDefaultSettingUmum overwrites this file on each
        /// run that finds a logo.
        /// </summary>
        public static string TempLogoPerusahaan = Application.StartupPath + "\\temp.jpg";
        public static string DefaultNamaKas = string.Empty;

        //izin
        public static bool GantiGudang = false;
        public static string HakAkses = string.Empty;

        //atur aplikasi
        public static EnumJenisAplikasi enumJenisAplikasi = EnumJenisAplikasi.TrialStandar;
        public static EnumVersiAplikasi enumVersiAplikasi = EnumVersiAplikasi.Toko;

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        public static extern IntPtr CreateRoundRectRgn
                        (
                            int nLeftRect,     // x-coordinate of upper-left corner
                            int nTopRect,      // y-coordinate of upper-left corner
                            int nRightRect,    // x-coordinate of lower-right corner
                            int nBottomRect,   // y-coordinate of lower-right corner
                            int nWidthEllipse, // width of ellipse
                            int nHeightEllipse // height of ellipse
                        );

        /// <summary>
        /// Frees a GDI object, such as the region from CreateRoundRectRgn once Region.FromHrgn has copied it.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Each read goes through the DBConnection singleton, so callers get whatever connection it
        /// holds at that moment; nothing is cached here.
        /// </summary>
        public static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Leaves a culture in the US region untouched and switches any other to en-US, so numbers
        /// then print and parse with a dot decimal separator (1.5 rather than the 1,5 form of
        /// id-ID); only CurrentCulture changes, not CurrentUICulture.
        /// </summary>
        public static void SetDefaultRegionalSetting()
        {
            CultureInfo cultureBefore = Thread.CurrentThread.CurrentCulture;
            RegionInfo region = new RegionInfo(cultureBefore.LCID);

            // Compares the region's English name, so any culture in the United States region
            // returns early, not only en-US.
            if (region.EnglishName == "United States")
            {
                return;
            }

            try
            {
                // If the culture cannot be created, the empty catch keeps the previous culture and
                // startup continues.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            }
            catch
            {

            }
        }

        /// <summary>
        /// All steps share one try, so the first failure shows its message and skips every later
        /// step, including the logo export.
        /// </summary>
        public static void SetDefaultSettingUmum()
        {
            try
            {
                //aturan nota dan transaksi: the flags the receipts and the closing checks read
                TampilkanPersenDiskonPadaNota = PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.TampilkanPersenDiskonPadaNota));
                LainLainIzinKanTransaksiSaatTutupTransaksi = PengaturanHelper.PengaturanUmumHelper.GetSelectYaTidak(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi));
                SPSettingPoin = PengaturanHelper.PengaturanUmumHelper.GetSelectSPSettingPoin(PengaturanHelper.PengaturanUmumHelper.GetValue(KodeSettings.SPSettingPoin));
                // Unlike the lines above, the settings key itself is passed, not a value looked up
                // with GetValue.
                TampilkanSaldoHutangPiutangNota = PengaturanHelper.PengaturanUmumHelper.GetExPiutangHutang(KodeSettings.TampilkanSaldoHutangPiutangNota);

                //aturan gambar
                if (LogoHelper.IsLogoExists())
                {
                    // The decoded image is copied into a new Bitmap, and any old temp file is
                    // deleted before the JPEG is saved in its place.
                    using (Image img = ImageHelper.StringToImage(LogoHelper.LogoCafe.StringLogo))
                    using (Bitmap b = new Bitmap(img))
                    {
                        if (File.Exists(TempLogoPerusahaan))
                            File.Delete(TempLogoPerusahaan);

                        b.Save(TempLogoPerusahaan, ImageFormat.Jpeg);
                        b.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so Login still runs the main form with
                // whatever fields were set before the failure.
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}
