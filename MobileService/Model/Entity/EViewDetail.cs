/*
 * A mutable flat view of twenty-seven properties, each a plain get/set over its own private field.
 * Nothing is computed or checked: JmlHarga is not derived from Harga, Jumlah or DiskonRp, and
 * totalharga does not follow subtotal, potonganrp, ppnrp or biayalain. Whatever fills an instance
 * must keep those figures consistent itself. Strings stay null and doubles stay 0 until set, so an
 * unset amount cannot be told apart from a real zero.
 */
using System;


namespace MobileService.Model.Entity
{
    public class EViewDetail
    {
        private int b_No;
        private string b_Nama;
        /// <summary>
        /// Jumlah is a string while Harga is a double, so any arithmetic with Jumlah needs it
        /// parsed first; "2" becomes usable as 2 only after conversion.
        /// </summary>
        private string b_Jumlah;
        private string b_Satuan;
        private double b_Harga;
        private double b_DiskonRp;
        private double b_JmlHarga;
        private string b_KodePegawai;
        private string b_Keterangan;
        private string b_Nobukti;
        private string b_NamaPelanggan;
        private string b_Alamat;
        private string b_Telp;
        private string b_StatusPenjualan;
        /// <summary>
        /// tanggal and jatuhtempo default to DateTime.MinValue when not set, so an unassigned
        /// jatuhtempo reads as year 1 rather than as absent.
        /// </summary>
        private DateTime b_tanggal;
        private DateTime b_jatuhtempo;
        /// <summary>
        /// The doubles from here on start at 0, and none is updated when another changes; setting
        /// tunai, for instance, does not alter kembali or kredit.
        /// </summary>
        private double b_subtotal;
        private double b_potonganrp;
        private double b_ppnrp;
        private double b_biayalain;
        private double b_totalharga;
        private string b_kodeuser;
        private double b_tunai;
        private double b_kembali;
        private double b_uangmukaorder;
        private double b_kredit;
        private string b_namakas;

        public EViewDetail()
        {

        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public string Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        public double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }
        public double DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }
        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        public string Nobukti
        {
            get { return b_Nobukti; }
            set { b_Nobukti = value; }
        }
        public string NamaPelanggan
        {
            get { return b_NamaPelanggan; }
            set { b_NamaPelanggan = value; }
        }
        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }
        public string Telp
        {
            get { return b_Telp; }
            set { b_Telp = value; }
        }
        public string StatusPenjualan
        {
            get { return b_StatusPenjualan; }
            set { b_StatusPenjualan = value; }
        }
        /// <summary>
        /// Property names from tanggal onward begin in lower case, unlike the earlier ones, so any
        /// case-sensitive lookup by name must use this exact casing.
        /// </summary>
        public DateTime tanggal
        {
            get { return b_tanggal; }
            set { b_tanggal = value; }
        }
        public DateTime jatuhtempo
        {
            get { return b_jatuhtempo; }
            set { b_jatuhtempo = value; }
        }
        public double subtotal
        {
            get { return b_subtotal; }
            set { b_subtotal = value; }
        }
        public double potonganrp
        {
            get { return b_potonganrp; }
            set { b_potonganrp = value; }
        }
        public double ppnrp
        {
            get { return b_ppnrp; }
            set { b_ppnrp = value; }
        }
        public double biayalain
        {
            get { return b_biayalain; }
            set { b_biayalain = value; }
        }
        public double totalharga
        {
            get { return b_totalharga; }
            set { b_totalharga = value; }
        }
        public string kodeuser
        {
            get { return b_kodeuser; }
            set { b_kodeuser = value; }
        }
        public double tunai
        {
            get { return b_tunai; }
            set { b_tunai = value; }
        }
        public double kembali
        {
            get { return b_kembali; }
            set { b_kembali = value; }
        }
        public double uangmukaorder
        {
            get { return b_uangmukaorder; }
            set { b_uangmukaorder = value; }
        }
        public double kredit
        {
            get { return b_kredit; }
            set { b_kredit = value; }
        }
        /// <summary>
        /// namakas, like kodeuser, is a string that stays null until assigned.
        /// </summary>
        public string namakas
        {
            get { return b_namakas; }
            set { b_namakas = value; }
        }
    }
}
