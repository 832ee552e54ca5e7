/*
 * Converts between display or command strings, integer status codes and booleans, using the
 * StatusCariPelanggan, CommandStatus, Status, StatusSJBarang and StatusNota enums. String lookups
 * are exact and case-sensitive. Most fall back to a default value on unknown input, while the cash
 * adjustment pair returns an empty string. Several methods come in opposite pairs, such as
 * statusOrder by int and by string, and PenyesuaianKas with IDPenyesuaianKas.
 */
using System;

namespace MobileService.Helper
{
    public class StatusHelper
    {
        /// <summary>
        /// Keys are matched in upper case only, so "Nama" falls to the NAMA default just as unknown
        /// text does.
        /// </summary>
        public static int PerintahCariPelanggan(string Perintah)
        {
            switch (Perintah)
            {
                case "KODE":
                    return (int)StatusCariPelanggan.KODE;
                case "NAMA":
                    return (int)StatusCariPelanggan.NAMA;
                case "ALAMAT":
                    return (int)StatusCariPelanggan.ALAMAT;
                case "KODEPOS":
                    return (int)StatusCariPelanggan.KODEPOS;
                case "TELEPON":
                    return (int)StatusCariPelanggan.TELEPON;
                case "JENISPELANGGAN":
                    return (int)StatusCariPelanggan.JENISPELANGGAN;
                case "KETERANGAN":
                    return (int)StatusCariPelanggan.KETERANGAN;
                case "KOTA":
                    return (int)StatusCariPelanggan.KOTA;
                default:
                    return (int)StatusCariPelanggan.NAMA;
            }
        }

        /// <summary>
        /// Unknown text gives TAMBAH, the same code as an explicit "Tambah".
        /// </summary>
        public static int statusCommand(string input)
        {
            switch (input)
            {
                case "Tambah":
                    return (int)CommandStatus.TAMBAH;

                case "Ubah":
                    return (int)CommandStatus.UBAH;

                case "Hapus":
                    return (int)CommandStatus.HAPUS;

                case "UpdateKadar":
                    return (int)CommandStatus.UPDATEKADAR;

                default:
                    return (int)CommandStatus.TAMBAH;
            }
        }

        /// <summary>
        /// True only for NONAKTIF; NORMAL and any unlisted code return false.
        /// </summary>
        public static bool statusNonaktif(int perintah)
        {
            switch (perintah)
            {
                case (int)Status.NORMAL:
                    return false;
                case (int)Status.NONAKTIF:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for NORMAL, so a code that is neither NORMAL nor NONAKTIF is false both here
        /// and in statusNonaktif(int).
        /// </summary>
        public static bool statusNormal(int perintah)
        {
            switch (perintah)
            {
                case (int)Status.NORMAL:
                    return true;
                case (int)Status.NONAKTIF:
                    return false;
            }
            return false;
        }

        public static int statusTrueFalse(bool perintah)
        {
            if (perintah.Equals(true))
            {
                return (int)Status.ON;
            }
            else
            {
                return (int)Status.OFF;
            }
        }

        /// <summary>
        /// Unknown text gives the same code as "Barang".
        /// </summary>
        public static int StatusBarang(string SJBarang)
        {
            switch (SJBarang)
            {
                case "Barang":
                    return (int)StatusSJBarang.Barang;
                case "Jasa":
                    return (int)StatusSJBarang.Jasa;
                case "Menu":
                    return (int)StatusSJBarang.Menu;
                case "Rakitan":
                    return (int)StatusSJBarang.Rakitan;
                case "Paket":
                    return (int)StatusSJBarang.Paket;
                default:
                    return (int)StatusSJBarang.Barang;
            }
        }

        /// <summary>
        /// Only the exact text "Ya" returns true; "Tidak", other text and null all return false.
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
        /// Codes outside the four StatusNota members give "TIDAK DIKETAHUI". The label for
        /// SELESAI_BERTAHAP uses a space, matching the string overload below.
        /// </summary>
        public static string statusOrder(int status)
        {
            switch (status)
            {
                case (int)StatusNota.SELESAI:
                    return "SELESAI";
                case (int)StatusNota.PROSES:
                    return "PROSES";
                case (int)StatusNota.BERTAHAP:
                    return "BERTAHAP";
                case (int)StatusNota.SELESAI_BERTAHAP:
                    return "SELESAI BERTAHAP";
                default:
                    return "TIDAK DIKETAHUI";
            }
        }

        /// <summary>
        /// Inverse of the int overload, except that unknown text, including "TIDAK DIKETAHUI", maps
        /// to SELESAI. An unknown code therefore does not survive a round trip: it comes back as
        /// SELESAI.
        /// </summary>
        public static int statusOrder(string status)
        {
            switch (status)
            {
                case "SELESAI":
                    return (int)StatusNota.SELESAI;
                case "PROSES":
                    return (int)StatusNota.PROSES;
                case "BERTAHAP":
                    return (int)StatusNota.BERTAHAP;
                case "SELESAI BERTAHAP":
                    return (int)StatusNota.SELESAI_BERTAHAP;
                default:
                    return (int)StatusNota.SELESAI;
            }
        }

        /// <summary>
        /// Codes "1" to "4" map to their labels; any other text, null included, returns an empty
        /// string.
        /// </summary>
        public static string PenyesuaianKas(string Value)
        {
            string status = string.Empty;
            switch(Value)
            {
                case "1":
                    status = "Tanpa Penyesuaian";
                    break;
                case "2":
                    status = "Penggantian Selisih";
                    break;
                case "3":
                    status = "Kerugian Selisih";
                    break;
                case "4":
                    status = "Keuntungan Selisih";
                    break;
            }
            return status;
        }

        /// <summary>
        /// Exact inverse of PenyesuaianKas for the four labels, so
        /// IDPenyesuaianKas(PenyesuaianKas("3")) is "3"; unknown labels give an empty string.
        /// </summary>
        public static string IDPenyesuaianKas(string Value)
        {
            string status = string.Empty;
            switch (Value)
            {
                case "Tanpa Penyesuaian":
                    status = "1";
                    break;
                case "Penggantian Selisih":
                    status = "2";
                    break;
                case "Kerugian Selisih":
                    status = "3";
                    break;
                case "Keuntungan Selisih":
                    status = "4";
                    break;
            }
            return status;
        }
    }
}
