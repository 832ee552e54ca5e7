/*
 * Holds one TransaksiOrderPembelian row as get/set properties over private fields, with no checks.
 * It has the same No, Tanggal, Nomor, NoBukti, Total, Bayar, Keterangan and KodeUser as
 * TransaksiOrderDT. It has Supplier in place of Pelanggan and lacks Target, TanggalSelesai, Ambil
 * and TanggalAmbil.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class TransaksiOrderPembelianDT
    {
        #region Deklarasi

        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nomor;
        private string b_NoBukti;
        private string b_Supplier;
        /// <summary>
        /// Selesai is a string here too, so it stays null until set.
        /// </summary>
        private string b_Selesai;
        /// <summary>
        /// As in TransaksiOrderDT, Total and Bayar are set independently and both default to 0.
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

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }

        public string Selesai
        {
            get { return b_Selesai; }
            set { b_Selesai = value; }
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
