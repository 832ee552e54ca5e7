/*
 * A mutable row type for the ItemBeli list of EViewDetailBayarMitra, with nine plain get/set
 * properties. NoBukti is backed by b_Nobukti, Tanggal defaults to DateTime.MinValue, and the
 * numeric members start at 0. JmlHarga is stored rather than computed from Jumlah, HargaBeli and
 * Diskon.
 */
using System;

namespace MobileService.Model.Entity
{
    public class EviewDetailPembayaranMitraPembelian
    {
        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nobukti;
        private string b_Barang;
        /// <summary>
        /// Unlike most row types here, Jumlah is a double, so arithmetic needs no parsing; a caller
        /// multiplying a Jumlah of 2 by a HargaBeli of 12500 gets 25000 directly.
        /// </summary>
        private double b_Jumlah;
        private string b_Satuan;
        private double b_HargaBeli;
        private double b_Diskon;
        private double b_JmlHarga;

        public EviewDetailPembayaranMitraPembelian()
        {

        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }
        public string NoBukti
        {
            get { return b_Nobukti; }
            set { b_Nobukti = value; }
        }
        public string Barang
        {
            get { return b_Barang; }
            set { b_Barang = value; }
        }
        public double Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        public double HargaBeli
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        /// <summary>
        /// Diskon is a single double, and this type does not fix whether it holds an amount or a
        /// percentage.
        /// </summary>
        public double Diskon
        {
            get { return b_Diskon; }
            set { b_Diskon = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }
    }
}
