/*
 * Holds one TransaksiPenjualanMitra row as get/set properties over private fields, with no logic.
 * Unlike the order row types it has only Total and no Bayar.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class TransaksiPenjualanMitraDT
    {
        #region Deklarasi

        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nomor;
        /// <summary>
        /// This backing field starts with a capital B, and NoBukti reads and writes it, so renaming
        /// the field means changing both accessors.
        /// </summary>
        private string B_NoBukti;
        private string b_NoKerjasama;
        private string b_NamaMitra;
        /// <summary>
        /// JenisTransaksi is free text, not the JenisPembayaran enum, so nothing here limits its
        /// values.
        /// </summary>
        private string b_JenisTransaksi;
        private double b_Total;
        private string b_Keterangan;
        private string b_KodeUser;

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

        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public string NoBukti
        {
            get { return B_NoBukti; }
            set { B_NoBukti = value; }
        }
        public string NoKerjasama
        {
            get { return b_NoKerjasama; }
            set { b_NoKerjasama = value; }
        }
        /// <summary>
        /// The property is exposed as Nama but stores into b_NamaMitra, so data binding or
        /// reflection sees the name Nama.
        /// </summary>
        public string Nama
        {
            get { return b_NamaMitra; }
            set { b_NamaMitra = value; }
        }

        public string JenisTransaksi
        {
            get { return b_JenisTransaksi; }
            set { b_JenisTransaksi = value; }
        }

        public double Total
        {
            get { return b_Total; }
            set { b_Total = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }

        #endregion
    }
}
