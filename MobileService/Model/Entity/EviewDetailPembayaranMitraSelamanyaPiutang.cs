/*
 * A mutable row type for the ItemPiutang list of EViewDetailBayarMitra, shaped like the ItemHutang
 * row type. Its five properties are plain get/set wrappers with no checks. Jumlah and Bayar are
 * independent doubles that start at 0, and nothing derives one from the other.
 */
using System;

namespace MobileService.Model.Entity
{
    public class EviewDetailPembayaranMitraSelamanyaPiutang
    {
        private int b_No;
        private DateTime b_Tanggal;
        private string b_Keterangan;
        private double b_Jumlah;
        private double b_Bayar;

        public EviewDetailPembayaranMitraSelamanyaPiutang()
        {

        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        /// <summary>
        /// Tanggal defaults to DateTime.MinValue until set, which reads as year 1.
        /// </summary>
        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        public double Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }
        public double Bayar
        {
            get { return b_Bayar; }
            set { b_Bayar = value; }
        }
    }
}
