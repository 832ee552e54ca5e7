/*
 * Translates setting names stored as text into the integer values of EnumPengaturan, one method
 * per setting. Each method matches the exact, case-sensitive string, and any other input, null
 * included, falls to a fixed default instead of failing, so a misspelled setting silently picks
 * that default. The returned int is the enum value cast, so callers compare it against
 * EnumPengaturan members.
 */
namespace MobileService.Helper
{
    public class PengaturanHelper
    {
        /// <summary>
        /// Unrecognised text maps to HARGABELITERAKHIR, so it cannot be told apart from an explicit
        /// "HargaBeliTerakhir".
        /// </summary>
        public static int EnumPengaturanBarang(string Perintah)
        {
            switch (Perintah)
            {
                case "HargaBeliRataRata":
                    return (int)EnumPengaturan.HARGABELIRATARATA;
                case "HargaBeliTerakhir":
                    return (int)EnumPengaturan.HARGABELITERAKHIR;
                case "HargaBeliFifo":
                    return (int)EnumPengaturan.HARGABELIFIFO;
                default:
                    return (int)EnumPengaturan.HARGABELITERAKHIR;
            }
        }

       /// <summary>
       /// Any text other than "Grosir" gives MODESTANDAR.
       /// </summary>
       public static int EnumModeBarang(string Perintah)
        {
            switch (Perintah)
            {
                case "Standar":
                    return (int)EnumPengaturan.MODESTANDAR;
                case "Grosir":
                    return (int)EnumPengaturan.MODEGROSIR;
                default:
                    return (int)EnumPengaturan.MODESTANDAR;
            }
        }

        /// <summary>
        /// Any text other than "Total" gives MODERINCIAN.
        /// </summary>
        public static int EnumModeHutangPiutang(string Perintah)
        {
            switch (Perintah)
            {
                case "Rincian":
                    return (int)EnumPengaturan.MODERINCIAN;
                case "Total":
                    return (int)EnumPengaturan.MODETOTAL;
                default:
                    return (int)EnumPengaturan.MODERINCIAN;
            }
        }

        /// <summary>
        /// "Kosong" maps to PIUTANGKONTAN, not to a member of the same name, and unknown text falls
        /// to KREDIT rather than TUNAI.
        /// </summary>
        public static int EnumJenisBayar(string Perintah)
        {
            switch (Perintah)
            {
                case "Tunai":
                    return (int)EnumPengaturan.TUNAI;
                case "Kredit":
                    return (int)EnumPengaturan.KREDIT;
                case "Kosong":
                    return (int)EnumPengaturan.PIUTANGKONTAN;
                default:
                    return (int)EnumPengaturan.KREDIT;
            }
        }

        /// <summary>
        /// Only "Tidak" gives TIDAK; every other value, empty or null included, counts as YA.
        /// </summary>
        public static int EnumStatusYaTidak(string Perintah)
        {
            switch (Perintah)
            {
                case "Tidak":
                    return (int)EnumPengaturan.TIDAK;
                case "Ya":
                    return (int)EnumPengaturan.YA;
                default:
                    return (int)EnumPengaturan.YA;
            }
        }

        /// <summary>
        /// Only "SatuanKecil" gives SATUANKECIL; any other text gives SATUANBESAR.
        /// </summary>
        public static int EnumSatuanBeli(string Perintah)
        {
            switch (Perintah)
            {
                case "SatuanKecil":
                    return (int)EnumPengaturan.SATUANKECIL;
                case "SatuanBesar":
                    return (int)EnumPengaturan.SATUANBESAR;
                default:
                    return (int)EnumPengaturan.SATUANBESAR;
            }
        }

        /// <summary>
        /// The recognised key is "HitungDiskonPerSatuanJumlah", longer than the
        /// HITUNGDISKONPERSATUAN member it maps to; any other text gives HITUNGDISKONTOTAL.
        /// </summary>
        public static int EnumOpsiDiskon(string Perintah)
        {
            switch (Perintah)
            {
                case "HitungDiskonPerSatuanJumlah":
                    return (int)EnumPengaturan.HITUNGDISKONPERSATUAN;
                case "HitungDiskonTotal":
                    return (int)EnumPengaturan.HITUNGDISKONTOTAL;
                default:
                    return (int)EnumPengaturan.HITUNGDISKONTOTAL;
            }
        }

        /// <summary>
        /// Only the exact "EnterLangsungKeNamaBarangBarisDibawahnya" selects its member; any other
        /// text selects ENTERLANGSUNGKEJUMLAHBARANGKOLOMDISAMPINGNYA.
        /// </summary>
        public static int EnumFocusEnter(string Perintah)
        {
            switch (Perintah)
            {
                case "EnterLangsungKeNamaBarangBarisDibawahnya":
                    return (int)EnumPengaturan.ENTERLANGSUNGKENAMABARANGBARISDIBAWAHNYA;
                case "EnterLangsungKeJumlahBarangKolomDisampingnya":
                    return (int)EnumPengaturan.ENTERLANGSUNGKEJUMLAHBARANGKOLOMDISAMPINGNYA;
                default:
                    return (int)EnumPengaturan.ENTERLANGSUNGKEJUMLAHBARANGKOLOMDISAMPINGNYA;
            }
        }

        /// <summary>
        /// Only "BiayaKirimDitanggungPelanggan" gives BIAYAKIRIMDITANGGUNGPELANGGAN; anything else
        /// gives BIAYAKIRIMDITANGGUNGPERUSAHAAN.
        /// </summary>
        public static int EnumBiayaKirim(string Perintah)
        {
            switch (Perintah)
            {
                case "BiayaKirimDitanggungPelanggan":
                    return (int)EnumPengaturan.BIAYAKIRIMDITANGGUNGPELANGGAN;
                case "BiayaKirimDitanggungPerusahaan":
                    return (int)EnumPengaturan.BIAYAKIRIMDITANGGUNGPERUSAHAAN;
                default:
                    return (int)EnumPengaturan.BIAYAKIRIMDITANGGUNGPERUSAHAAN;
            }
        }

        /// <summary>
        /// The key is matched as "PajakEkslusif", spelled as here, so "PajakEksklusif" falls to the
        /// PAJAKINKLUSIF default. "NonPajak" must be sent explicitly to get NONPAJAK.
        /// </summary>
        public static int EnumJenisPajak(string Perintah)
        {
            switch (Perintah)
            {
                case "NonPajak":
                    return (int)EnumPengaturan.NONPAJAK;
                case "PajakInklusif":
                    return (int)EnumPengaturan.PAJAKINKLUSIF;
                case "PajakEkslusif":
                    return (int)EnumPengaturan.PAJAKEKSKLUSIF;
                default:
                    return (int)EnumPengaturan.PAJAKINKLUSIF;
            }
        }

        /// <summary>
        /// Only "TidakMemakaiPoin" gives TIDAKMEMAKAIPOIN; any other text gives POINTUKARHADIAH.
        /// </summary>
        public static int EnumSettingPoin(string Perintah)
        {
            switch (Perintah)
            {
                case "TidakMemakaiPoin":
                    return (int)EnumPengaturan.TIDAKMEMAKAIPOIN;
                case "PoinTukarHadiah":
                    return (int)EnumPengaturan.POINTUKARHADIAH;
                default:
                    return (int)EnumPengaturan.POINTUKARHADIAH;
            }
        }

        /// <summary>
        /// Unknown text counts as PENJUALAN, the same as "Penjualan" itself.
        /// </summary>
        public static int EnumHitungPoinBerdasarkan(string Perintah)
        {
            switch (Perintah)
            {
                case "Penjualan":
                    return (int)EnumPengaturan.PENJUALAN;
                case "PenjualanTunai":
                    return (int)EnumPengaturan.PENJUALANTUNAI;
                case "PenjualanKredit":
                    return (int)EnumPengaturan.PENJUALANKREDIT;
                default:
                    return (int)EnumPengaturan.PENJUALAN;
            }
        }

        /// <summary>
        /// Unknown text counts as PEMBELIANRATARATA, the same as "RataRata" itself.
        /// </summary>
        public static int EnumPembelianHargaBeli(string Perintah)
        {
            switch (Perintah)
            {
                case "RataRata":
                    return (int)EnumPengaturan.PEMBELIANRATARATA;
                case "Terakhir":
                    return (int)EnumPengaturan.PEMBELIANTERAKHIR;
                default:
                    return (int)EnumPengaturan.PEMBELIANRATARATA;
            }
        }
    }
}
