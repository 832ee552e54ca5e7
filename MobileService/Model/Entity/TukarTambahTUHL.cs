/*
 * Mutable holder in which each property reads and writes one private field, with no constructor,
 * validation or derived value; a new object has null strings, zero totals and Tanggal at
 * DateTime.MinValue.
 */
using System;

namespace MobileService.Model.Entity
{
    public class TukarTambahTUHL
    {
        private string b_KodeCabang;
        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }

        /// <summary>
        /// KodeGudangJual and KodeGudangBeli are separate strings; nothing requires them to differ
        /// or to match.
        /// </summary>
        private string b_KodeGudangJual;
        public string KodeGudangJual
        {
            get { return b_KodeGudangJual; }
            set { b_KodeGudangJual = value; }
        }
        private string b_KodeGudangBeli;
        public string KodeGudangBeli
        {
            get { return b_KodeGudangBeli; }
            set { b_KodeGudangBeli = value; }
        }
        private string b_KodeKas;
        public string KodeKas
        {
            get { return b_KodeKas; }
            set { b_KodeKas = value; }
        }
        private string b_KodePelanggan;
        public string KodePelanggan
        {
            get { return b_KodePelanggan; }
            set { b_KodePelanggan = value; }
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
        private System.DateTime b_Tanggal;
        public System.DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }
        /// <summary>
        /// TotalJual and TotalBeli are independent doubles, and no property holds their difference:
        /// with TotalJual 1500 and TotalBeli 1000, a caller must subtract to get 500 itself, and
        /// negative values are accepted unchanged.
        /// </summary>
        private double b_TotalJual;
        public double TotalJual
        {
            get { return b_TotalJual; }
            set { b_TotalJual = value; }
        }
        private double b_TotalBeli;
        public double TotalBeli
        {
            get { return b_TotalBeli; }
            set { b_TotalBeli = value; }
        }
        private string b_Keterangan;
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        /// <summary>
        /// ItemJual and ItemBeli are single strings whose layout this class does not define, and
        /// TotalJual and TotalBeli are not computed from them.
        /// </summary>
        private string b_ItemJual;
        public string ItemJual
        {
            get { return b_ItemJual; }
            set { b_ItemJual = value; }
        }
        private string b_ItemBeli;
        public string ItemBeli
        {
            get { return b_ItemBeli; }
            set { b_ItemBeli = value; }
        }
    }
}
