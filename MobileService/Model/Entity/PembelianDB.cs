/*
 * Holds one record's worth of values as mutable state: each public property reads and writes its
 * own private field, with no constructor, validation or derived value. A new object starts with
 * null strings, zero doubles and ints, and DateTime.MinValue for Tanggal and JatuhTempo. No amount
 * is computed from another, so a caller must fill every related figure itself, and a reader cannot
 * assume the amounts agree with one another.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PembelianDB
    {
        /// <summary>
        /// NomorKerjasamaMitra, Nomor, NomorTunda, NomorOrder and NoBukti are separate strings;
        /// setting one never fills another.
        /// </summary>
        private string b_NomorKerjasamaMitra;
        public string NomorKerjasamaMitra
        {
            get { return b_NomorKerjasamaMitra; }
            set { b_NomorKerjasamaMitra = value; }
        }
        private string b_Nomor;
        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }
        private string b_NomorTunda;

        public string NomorTunda
        {
            get { return b_NomorTunda; }
            set { b_NomorTunda = value; }
        }
        private string b_NomorOrder;
        public string NomorOrder
        {
            get { return b_NomorOrder; }
            set { b_NomorOrder = value; }
        }
        private string b_KodeCabang;
        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }
        private string b_KodeGudang;
        public string KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }
        private string b_KodeKas;
        public string KodeKas
        {
            get { return b_KodeKas; }
            set { b_KodeKas = value; }
        }
        /// <summary>
        /// KodeKartuDebit and KodeKartuKredit are strings stored apart from the double amounts
        /// KartuDebit and KartuKredit; a code can be set while its amount stays 0, and the reverse.
        /// </summary>
        private string b_KodeKartuDebit;
        public string KodeKartuDebit
        {
            get { return b_KodeKartuDebit; }
            set { b_KodeKartuDebit = value; }
        }
        private string b_KodeKartuKredit;
        public string KodeKartuKredit
        {
            get { return b_KodeKartuKredit; }
            set { b_KodeKartuKredit = value; }
        }
        private string b_KodeSopir;
        public string KodeSopir
        {
            get { return b_KodeSopir; }
            set { b_KodeSopir = value; }
        }
        private string b_KodeSupplier;
        public string KodeSupplier
        {
            get { return b_KodeSupplier; }
            set { b_KodeSupplier = value; }
        }
        private string b_KodeTransaksi;
        public string KodeTransaksi
        {
            get { return b_KodeTransaksi; }
            set { b_KodeTransaksi = value; }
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
        private string b_NoBukti;
        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }
        /// <summary>
        /// Tanggal and JatuhTempo are independent; nothing requires JatuhTempo to fall on or after
        /// Tanggal.
        /// </summary>
        private System.DateTime b_Tanggal;
        public System.DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }
        private System.DateTime b_JatuhTempo;
        public System.DateTime JatuhTempo
        {
            get { return b_JatuhTempo; }
            set { b_JatuhTempo = value; }
        }
        /// <summary>
        /// SubTotal, PotonganRp, PotonganPersen, PPnRp, PPnPersen and BiayaLain are not linked:
        /// with SubTotal 1000 and PotonganPersen 10, PotonganRp still reads 0 until a caller
        /// assigns 100 itself, and PPnRp likewise ignores PPnPersen.
        /// </summary>
        private double b_SubTotal;
        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }
        private double b_PotonganRp;
        public double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }
        private double b_PotonganPersen;
        public double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }
        private double b_PPnRp;
        public double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }
        private double b_PPnPersen;
        public double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }
        private double b_BiayaLain;
        public double BiayaLain
        {
            get { return b_BiayaLain; }
            set { b_BiayaLain = value; }
        }
        /// <summary>
        /// TotalHarga is not derived from the figures above: with SubTotal 1000, PotonganRp 100,
        /// PPnRp 90 and BiayaLain 10 it still reads 0 unless assigned, and, being a double like
        /// them, it holds decimal fractions only approximately.
        /// </summary>
        private double b_TotalHarga;
        public double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }
        /// <summary>
        /// UangMuka, Tunai, SaldoDeposit, Kredit, KartuDebit and KartuKredit are separate doubles,
        /// with no check that they sum to TotalHarga or stay non-negative.
        /// </summary>
        private double b_UangMuka;
        public double UangMuka
        {
            get { return b_UangMuka; }
            set { b_UangMuka = value; }
        }
        private double b_Tunai;
        public double Tunai
        {
            get { return b_Tunai; }
            set { b_Tunai = value; }
        }
        private double b_SaldoDeposit;
        public double SaldoDeposit
        {
            get { return b_SaldoDeposit; }
            set { b_SaldoDeposit = value; }
        }
        private double b_Kredit;
        public double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }
        private double b_KartuDebit;
        public double KartuDebit
        {
            get { return b_KartuDebit; }
            set { b_KartuDebit = value; }
        }
        private double b_KartuKredit;
        public double KartuKredit
        {
            get { return b_KartuKredit; }
            set { b_KartuKredit = value; }
        }
        /// <summary>
        /// StatusPembelian and StatusBiaya are free strings, while StatusPPn and StatusHitungPPn
        /// are ints; no allowed values are defined here, so any string or int is accepted.
        /// </summary>
        private string b_StatusPembelian;
        public string StatusPembelian
        {
            get { return b_StatusPembelian; }
            set { b_StatusPembelian = value; }
        }
        private string b_StatusBiaya;
        public string StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }
        private int b_StatusPPn;
        public int StatusPPn
        {
            get { return b_StatusPPn; }
            set { b_StatusPPn = value; }
        }
        private int b_StatusHitungPPn;
        public int StatusHitungPPn
        {
            get { return b_StatusHitungPPn; }
            set { b_StatusHitungPPn = value; }
        }
        private string b_Keterangan;
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        /// <summary>
        /// ItemBeli and ItemSerial are single strings, so any per-item content travels as text
        /// whose layout this class neither defines nor checks.
        /// </summary>
        private string b_ItemBeli;
        public string ItemBeli
        {
            get { return b_ItemBeli; }
            set { b_ItemBeli = value; }
        }
        private string b_ItemSerial;

        public string ItemSerial
        {
            get { return b_ItemSerial; }
            set { b_ItemSerial = value; }
        }
        /// <summary>
        /// KeteranganHapus is kept apart from Keterangan; writing one leaves the other as it was.
        /// </summary>
        private string b_KeteranganHapus;
        public string KeteranganHapus
        {
            get { return b_KeteranganHapus; }
            set { b_KeteranganHapus = value; }
        }
      
    }
}
