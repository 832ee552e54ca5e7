/*
 * Holds one set of input values as plain mutable state: each public property reads and writes its
 * own private field, with no constructor, validation, conversion or side effect. A new object
 * starts at language defaults, so strings and Foto are null, ints and doubles are 0, and each
 * DateTime is DateTime.MinValue until a caller assigns it. No property is computed from another,
 * so a caller filling related values must set each one, and a reader must treat null or MinValue
 * as never assigned.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PelangganInput
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        private string b_Kode;
        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }
       

        private string b_KodeCabang;
        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }
        private string b_KodeSales;
        public string KodeSales
        {
            get { return b_KodeSales; }
            set { b_KodeSales = value; }
        }
        private string b_KodeUser;
        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }
        /// <summary>
        /// NamaKota and Kota_ are separate fields; assigning one leaves the other unchanged, so a
        /// caller filling both must write both.
        /// </summary>
        private string b_NamaKota;
        public string NamaKota
        {
            get { return b_NamaKota; }
            set { b_NamaKota = value; }
        }
        /// <summary>
        /// NamaJenisPelanggan, IdJenisPelanggan and JenisPelanggan are stored independently;
        /// setting IdJenisPelanggan to 3, for example, fills neither name, and each keeps what it
        /// held before (null on a new object).
        /// </summary>
        private string b_NamaJenisPelanggan;
        public string NamaJenisPelanggan
        {
            get { return b_NamaJenisPelanggan; }
            set { b_NamaJenisPelanggan = value; }
        }
        private string b_Nama;
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        private string b_Alamat;
        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }
        private string b_Kota_;
        public string Kota_
        {
            get { return b_Kota_; }
            set { b_Kota_ = value; }
        }
        private string b_KodePos;
        public string KodePos
        {
            get { return b_KodePos; }
            set { b_KodePos = value; }
        }
        private string b_Telp;
        public string Telp
        {
            get { return b_Telp; }
            set { b_Telp = value; }
        }
        private string b_NoRek;
        public string NoRek
        {
            get { return b_NoRek; }
            set { b_NoRek = value; }
        }
        private string b_Bank;
        public string Bank
        {
            get { return b_Bank; }
            set { b_Bank = value; }
        }

        private string b_NPWP;
        public string NPWP
        {
            get { return b_NPWP; }
            set { b_NPWP = value; }
        }
        private string b_PKP;
        public string PKP
        {
            get { return b_PKP; }
            set { b_PKP = value; }
        }
        /// <summary>
        /// PKP is a string while TglPKP is a DateTime; nothing links them, so TglPKP stays
        /// DateTime.MinValue even after PKP has been set.
        /// </summary>
        private System.DateTime b_TglPKP;
        public System.DateTime TglPKP
        {
            get { return b_TglPKP; }
            set { b_TglPKP = value; }
        }
        
        /// <summary>
        /// SaldoPiutang and MaxSaldoPiutang are plain doubles with no bound between them: setting
        /// SaldoPiutang to 1500 while MaxSaldoPiutang is 1000 is stored without complaint.
        /// </summary>
        private double b_SaldoPiutang;
        public double SaldoPiutang
        {
            get { return b_SaldoPiutang; }
            set { b_SaldoPiutang = value; }
        }
        private double b_MaxSaldoPiutang;
        public double MaxSaldoPiutang
        {
            get { return b_MaxSaldoPiutang; }
            set { b_MaxSaldoPiutang = value; }
        }

       
        private int b_IdJenisPelanggan;
        public int IdJenisPelanggan
        {
            get { return b_IdJenisPelanggan; }
            set { b_IdJenisPelanggan = value; }
        }

        private string b_JenisPelanggan;
        public string JenisPelanggan
        {
            get { return b_JenisPelanggan; }
            set { b_JenisPelanggan = value; }
        }

        private string b_NomorKartu;
        public string NomorKartu
        {
            get { return b_NomorKartu; }
            set { b_NomorKartu = value; }
        }
        /// <summary>
        /// TglTerbit and TglExpired are independent; no ordering between them is enforced, and both
        /// read DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime b_TglTerbit;
        public System.DateTime TglTerbit
        {
            get { return b_TglTerbit; }
            set { b_TglTerbit = value; }
        }
        private System.DateTime b_TglExpired;
        public System.DateTime TglExpired
        {
            get { return b_TglExpired; }
            set { b_TglExpired = value; }
        }
        /// <summary>
        /// Foto stores the MemoryStream reference it is given, not a copy, so its Position and
        /// contents are shared with whoever else holds that stream, and reading through one
        /// reference moves the position the other sees.
        /// </summary>
        private System.IO.MemoryStream b_Foto;
        public System.IO.MemoryStream Foto
        {
            get { return b_Foto; }
            set { b_Foto = value; }
        }
        private string b_Keterangan;
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        /// <summary>
        /// StatusAktif, StatusHargaPenjualan, StatusUbah and Perintah are bare ints with no allowed
        /// range defined here; any int, including a negative one, is accepted.
        /// </summary>
        private int b_StatusAktif;
        public int StatusAktif
        {
            get { return b_StatusAktif; }
            set { b_StatusAktif = value; }
        }
        private int b_StatusHargaPenjualan;
        public int StatusHargaPenjualan
        {
            get { return b_StatusHargaPenjualan; }
            set { b_StatusHargaPenjualan = value; }
        }

        private int b_StatusUbah;
        public int StatusUbah
        {
            get { return b_StatusUbah; }
            set { b_StatusUbah = value; }
        }
        private int b_Perintah;
        public int Perintah
        {
            get { return b_Perintah; }
            set { b_Perintah = value; }
        }
        private string b_NamaSales;
        public string NamaSales
        {
            get { return b_NamaSales; }
            set { b_NamaSales = value; }
        }
     
    }
}
