/*
 * Holds one TransaksiPoin row as get/set properties over private fields. TotalTransaksi and Poin
 * are separate doubles, and nothing here computes Poin from TotalTransaksi.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class TransaksiPoinDT
    {
        #region Deklarasi

        private int b_No;
        private DateTime b_Tanggal;
        /// <summary>
        /// JenisTransaksi is a plain string, so its allowed values are set by whatever code fills
        /// it.
        /// </summary>
        private string b_JenisTransaksi;
        private double b_TotalTransaksi;
        private double b_Poin;
        private string b_Keterangan;
        /// <summary>
        /// Nomor is the string identifier; No is a separate int that reads 0 when unset.
        /// </summary>
        private string b_Nomor;

        #endregion

        #region Properties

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

        public string JenisTransaksi
        {
            get { return b_JenisTransaksi; }
            set { b_JenisTransaksi = value; }
        }

        public double TotalTransaksi
        {
            get { return b_TotalTransaksi; }
            set { b_TotalTransaksi = value; }
        }

        public double Poin
        {
            get { return b_Poin; }
            set { b_Poin = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        #endregion
    }
}
