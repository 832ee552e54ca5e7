/*
 * Mutable holder in which each public property reads and writes one private field; there is no
 * constructor or computed value, so strings start null, doubles 0 and both DateTime fields
 * DateTime.MinValue.
 */
using System;

namespace MobileService.Model.Entity
{
   public class KasbonHistoriDT
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        private System.DateTime b_Tanggal;
        public System.DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }
        /// <summary>
        /// Nomor and NoBukti are distinct strings; filling one does not fill the other.
        /// </summary>
        private string b_Nomor;
        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }
        private string b_NoBukti;
        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }
        private string b_NamaPegawai;
        public string NamaPegawai
        {
            get { return b_NamaPegawai; }
            set { b_NamaPegawai = value; }
        }

        private string b_Jabatan;
        public string Jabatan
        {
            get { return b_Jabatan; }
            set { b_Jabatan = value; }
        }

        /// <summary>
        /// AmbilKasbon, BayarKasbon and SaldoKasbon are independent doubles: with AmbilKasbon 500
        /// and BayarKasbon 200, SaldoKasbon still reads 0 until a caller assigns 300 or any other
        /// figure, and no sign or range is checked.
        /// </summary>
        private double b_AmbilKasbon;
        public double AmbilKasbon
        {
            get { return b_AmbilKasbon; }
            set { b_AmbilKasbon = value; }
        }
        private double b_BayarKasbon;
        public double BayarKasbon
        {
            get { return b_BayarKasbon; }
            set { b_BayarKasbon = value; }
        }
        private double b_SaldoKasbon;
        public double SaldoKasbon
        {
            get { return b_SaldoKasbon; }
            set { b_SaldoKasbon = value; }
        }
        private string b_Keterangan;
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        private string b_KodeUser;
        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }
        private string b_KodePegawai;
        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }
        /// <summary>
        /// Tanggal2 is a second DateTime beside Tanggal; no ordering between the two is enforced,
        /// and either stays DateTime.MinValue if never set.
        /// </summary>
        private System.DateTime b_Tanggal2;
        public System.DateTime Tanggal2
        {
            get { return b_Tanggal2; }
            set { b_Tanggal2 = value; }
        }
    }
}
