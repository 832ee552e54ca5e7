/*
 * Static conversions for status values. They turn customer search fields and edit commands into
 * integer codes, 0/1 flags into booleans and back, and item kinds into codes 1 to 5. They also
 * convert order status codes and cash adjustment IDs to and from text. Each method is a single
 * switch with its own fallback for unknown input.
 */
namespace KasirCafe.Helper
{
    public class StatusHelper
    {
        /// <summary>
        /// Gives search-field positions 0 to 7; an unlisted enum value falls back to 1, the same as
        /// NAMA.
        /// </summary>
        public static int PerintahCariPelanggan(BaseCariPelanggan Perintah)
        {
            switch (Perintah)
            {
                case BaseCariPelanggan.KODE:
                    return 0;
                case BaseCariPelanggan.NAMA:
                    return 1;
                case BaseCariPelanggan.ALAMAT:
                    return 2;
                case BaseCariPelanggan.KODEPOS:
                    return 3;
                case BaseCariPelanggan.TELEPON:
                    return 4;
                case BaseCariPelanggan.JENISPELANGGAN:
                    return 5;
                case BaseCariPelanggan.KETERANGAN:
                    return 6;
                case BaseCariPelanggan.KOTA:
                    return 7;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Tambah gives 0, Ubah 1, Hapus 2 and UpdateKadar 3; anything else gives 0, the same as
        /// Tambah.
        /// </summary>
        public static int statusCommand(BaseTUHL input)
        {
            switch (input)
            {
                case BaseTUHL.Tambah:
                    return 0;
                case BaseTUHL.Ubah:
                    return 1;
                case BaseTUHL.Hapus:
                    return 2;
                case BaseTUHL.UpdateKadar:
                    return 3;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Reads an int flag inverted: 0 gives true, while 1 and any other number give false.
        /// </summary>
        public static bool statusNonaktif(int perintah)
        {
            switch (perintah)
            {
                case 1:
                    return false;
                case 0:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Reads an int flag directly: only 1 gives true, so 2 or -1 give false here and also in
        /// statusNonaktif.
        /// </summary>
        public static bool statusNormal(int perintah)
        {
            switch (perintah)
            {
                case 1:
                    return true;
                case 0:
                    return false;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Reverses statusNormal for its two valid inputs: false gives 0 and true gives 1.
        /// </summary>
        public static int statusTrueFalse(bool perintah)
        {
            if (perintah == false)
            { return 0; }
            else
            { return 1; }
        }
        /// <summary>
        /// Item kind codes start at 1, not 0: Barang gives 1 through Paket 5, and anything else
        /// gives 1.
        /// </summary>
        public static int StatusBarang(BaseStatusJBarang SJBarang)
        {
            switch (SJBarang)
            {
                case BaseStatusJBarang.Barang:
                    return 1;
                case BaseStatusJBarang.Jasa:
                    return 2;
                case BaseStatusJBarang.Menu:
                    return 3;
                case BaseStatusJBarang.Rakitan:
                    return 4;
                case BaseStatusJBarang.Paket:
                    return 5;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// "Ya" gives true, while "Tidak" or any other text gives false; string switches match case
        /// exactly, so "ya" gives false.
        /// </summary>
        public static bool statusNonaktif(string perintah)
        {
            switch (perintah)
            {
                case "Tidak":
                    return false;
                case "Ya":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Code 0 gives SELESAI, 1 PROSES, 2 BERTAHAP and 3 SELESAI BERTAHAP; other codes give
        /// TIDAK DIKETAHUI.
        /// </summary>
        public static string statusOrder(int status)
        {
            switch (status)
            {
                case 0:
                    return "SELESAI";
                case 1:
                    return "PROSES";
                case 2:
                    return "BERTAHAP";
                case 3:
                    return "SELESAI BERTAHAP";
                default:
                    return "TIDAK DIKETAHUI";
            }
        }
        /// <summary>
        /// Reverses the int overload, but unknown text, including TIDAK DIKETAHUI, gives 0. Code 7
        /// therefore goes to TIDAK DIKETAHUI and comes back as 0.
        /// </summary>
        public static int statusOrder(string status)
        {
            switch (status)
            {
                case "SELESAI":
                    return 0;
                case "PROSES":
                    return 1;
                case "BERTAHAP":
                    return 2;
                case "SELESAI BERTAHAP":
                    return 3;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// IDs "1" to "4" become labels; any other text, null included, matches no case and gives
        /// an empty string.
        /// </summary>
        public static string PenyesuaianKas(string Value)
        {
            string Hasil = string.Empty;
            switch (Value)
            {
                case "1":
                    Hasil = "Tanpa Penyesuaian";
                    break;
                case "2":
                    Hasil = "Penggantian Selisih";
                    break;
                case "3":
                    Hasil = "Kerugian Selisih";
                    break;
                case "4":
                    Hasil = "Keuntungan Selisih";
                    break;
            }
            return Hasil;
        }
        /// <summary>
        /// Exact reverse of PenyesuaianKas for its four labels; unknown text gives an empty string.
        /// </summary>
        public static string IDPenyesuaianKas(string Value)
        {
            string Hasil = string.Empty;
            switch (Value)
            {
                case "Tanpa Penyesuaian":
                    Hasil = "1";
                    break;
                case "Penggantian Selisih":
                    Hasil = "2";
                    break;
                case "Kerugian Selisih":
                    Hasil = "3";
                    break;
                case "Keuntungan Selisih":
                    Hasil = "4";
                    break;
            }
            return Hasil;
        }
    }
}
