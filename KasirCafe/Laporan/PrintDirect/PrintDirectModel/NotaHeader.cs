/*
 * Holds the header fields of a printed sale note as plain get/set properties over private backing
 * fields, with no logic or validation of its own. Every string starts as null except JUDULNOTA,
 * which starts empty, and TANGGAL holds default(DateTime) until a caller sets it.
 */
using System;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectModel
{
    public class NotaHeader
    {
        private string b_PERUSAHAAN;
        private string b_ALAMAT;
        private string b_TELP;
        /// <summary>
        /// This is the only backing field with an initial value, so JUDULNOTA reads as an empty
        /// string rather than null when it is never assigned.
        /// </summary>
        private string b_JUDULNOTA = string.Empty;
        private string b_NOMORPENJUALAN;
        private string b_NAMAPELANGGAN;
        private string b_ALAMATPELANGGAN;
        private string b_JENISTRANSAKSI;
        /// <summary>
        /// Left unset, TANGGAL returns DateTime.MinValue, the default value of the struct.
        /// </summary>
        private DateTime b_TANGGAL;

        public NotaHeader()
        { }

        public string PERUSAHAAN
        {
            get { return b_PERUSAHAAN; }
            set { b_PERUSAHAAN = value; }
        }
        public string ALAMAT
        {
            get { return b_ALAMAT; }
            set { b_ALAMAT = value; }
        }
        public string TELP
        {
            get { return b_TELP; }
            set { b_TELP = value; }
        }
        public string JUDULNOTA
        {
            get { return b_JUDULNOTA; }
            set { b_JUDULNOTA = value; }
        }
        public string NOMORPENJUALAN
        {
            get { return b_NOMORPENJUALAN; }
            set { b_NOMORPENJUALAN = value; }
        }
        public string NAMAPELANGGAN
        {
            get { return b_NAMAPELANGGAN; }
            set { b_NAMAPELANGGAN = value; }
        }
        public string ALAMATPELANGGAN
        {
            get { return b_ALAMATPELANGGAN; }
            set { b_ALAMATPELANGGAN = value; }
        }
        public string JENISTRANSAKSI
        {
            get { return b_JENISTRANSAKSI; }
            set { b_JENISTRANSAKSI = value; }
        }
        public DateTime TANGGAL
        {
            get { return b_TANGGAL; }
            set { b_TANGGAL = value; }
        }
    }
}
