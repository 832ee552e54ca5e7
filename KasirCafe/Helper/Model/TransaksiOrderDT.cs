/*
 * Carries one order transaction row as get/set properties over private fields, with no logic
 * between them. Only Tanggal is a DateTime. Target, Selesai, TanggalSelesai, Ambil and
 * TanggalAmbil are strings, so whatever format they hold is decided by the code that fills them.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class TransaksiOrderDT
    {
        #region Deklarasi

        /// <summary>
        /// No is an int kept apart from Nomor and NoBukti, which are strings; if never set it reads
        /// 0.
        /// </summary>
        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nomor;
        private string b_NoBukti;
        private string b_Pelanggan;
        private string b_Target;
        /// <summary>
        /// These string fields stay null until set, whereas Tanggal defaults to DateTime.MinValue.
        /// </summary>
        private string b_Selesai;
        private string b_TanggalSelesai;
        private string b_Ambil;
        private string b_TanggalAmbil;
        /// <summary>
        /// Total and Bayar are independent doubles. Nothing here derives one from the other or
        /// checks that Bayar covers Total.
        /// </summary>
        private double b_Total;
        private double b_Bayar;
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
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public string Pelanggan
        {
            get { return b_Pelanggan; }
            set { b_Pelanggan = value; }
        }

        public string Target
        {
            get { return b_Target; }
            set { b_Target = value; }
        }

        public string Selesai
        {
            get { return b_Selesai; }
            set { b_Selesai = value; }
        }

        public string TanggalSelesai
        {
            get { return b_TanggalSelesai; }
            set { b_TanggalSelesai = value; }
        }

        public string Ambil
        {
            get { return b_Ambil; }
            set { b_Ambil = value; }
        }

        public string TanggalAmbil
        {
            get { return b_TanggalAmbil; }
            set { b_TanggalAmbil = value; }
        }

        public double Total
        {
            get { return b_Total; }
            set { b_Total = value; }
        }

        public double Bayar
        {
            get { return b_Bayar; }
            set { b_Bayar = value; }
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
