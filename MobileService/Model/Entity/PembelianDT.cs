/*
 * Holds one set of item values as mutable state, with each property reading and writing its own
 * private field. Apart from StatusPajak (bool) and Expired1 (DateTime), every value is a string,
 * so no arithmetic, parsing or formatting happens here.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PembelianDT
    {
        private string b_Kode;
        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        private string b_Nama;
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        /// <summary>
        /// Jumlah, HargaBeli and JumlahHarga are unrelated text: with Jumlah "2" and HargaBeli
        /// "5000", JumlahHarga stays null on a new object until a caller stores "10000" or any
        /// other text.
        /// </summary>
        private string b_Jumlah;
        public string Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }
        private string b_Satuan;
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        private string b_HargaBeli;
        public string HargaBeli
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        /// <summary>
        /// DiskonPersen and DiskonRp, like PajakPersen and PajakRp below, are not derived from each
        /// other; each keeps whatever was last assigned.
        /// </summary>
        private string b_DiskonPersen;
        public string DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }
        private string b_DiskonRp;
        public string DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }
        private string b_JumlahHarga;
        public string JumlahHarga
        {
            get { return b_JumlahHarga; }
            set { b_JumlahHarga = value; }
        }

        private string b_Berat;
        public string Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }
        private string b_IDSatuan;
        public string IDSatuan
        {
            get { return b_IDSatuan; }
            set { b_IDSatuan = value; }
        }
        private string b_KodePegawai;
        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }

        private string b_PajakRp;
        public string PajakRp
        {
            get { return b_PajakRp; }
            set { b_PajakRp = value; }
        }

        private string b_PajakPersen;
        public string PajakPersen
        {
            get { return b_PajakPersen; }
            set { b_PajakPersen = value; }
        }
        /// <summary>
        /// StatusPajak defaults to false and is not tied to PajakRp or PajakPersen, so a nonzero
        /// PajakRp can coexist with false.
        /// </summary>
        private bool b_StatusPajak;
        public bool StatusPajak
        {
            get { return b_StatusPajak; }
            set { b_StatusPajak = value; }
        }
        /// <summary>
        /// Expired1 starts at DateTime.MinValue; NumberCellPembelian names the matching entry
        /// Expired, with value 14.
        /// </summary>
        private System.DateTime b_Expired1;
        public System.DateTime Expired1
        {
            get { return b_Expired1; }
            set { b_Expired1 = value; }
        }


        private string b_Serial;
        public string Serial
        {
            get { return b_Serial; }
            set{ b_Serial = value; }
        }
    }
}
