/*
 * A mutable view of thirteen plain get/set properties over private fields. It mixes per-item text
 * and cost values with NoBukti, JenisKas, Tanggal and KodeUser. No property is computed: TotalHpp
 * and SubTotal are stored as assigned, not derived from Hpp and Jumlah, so the filling code must
 * keep them in step.
 */
using System;


namespace MobileService.Model.Entity
{
    public class EViewDetail2
    {
        private int b_No;
        private string b_Nama;
        /// <summary>
        /// Jumlah is text while Hpp is a double, so any product of the two needs Jumlah parsed
        /// first; "3" parsed to 3 times an Hpp of 2500 gives 7500.
        /// </summary>
        private string b_Jumlah;
        private string b_Satuan;
        private double b_Hpp;
        private double b_TotalHpp;
        private string b_Catatan;
        private string b_NoBukti;
        private string b_JenisKas;
        /// <summary>
        /// Tanggal defaults to DateTime.MinValue until set, which is year 1 rather than an empty
        /// value.
        /// </summary>
        private DateTime b_Tanggal;
        private string b_Keterangan;
        private string b_KodeUser;
        /// <summary>
        /// SubTotal starts at 0 like the other doubles, so an unset value reads the same as a real
        /// zero.
        /// </summary>
        private double b_SubTotal;
        public EViewDetail2()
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
        public double Hpp
        {
            get { return b_Hpp; }
            set { b_Hpp = value; }
        }
        public double TotalHpp
        {
            get { return b_TotalHpp; }
            set { b_TotalHpp = value; }
        }
        public string Catatan
        {
            get { return b_Catatan; }
            set { b_Catatan = value; }
        }
        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }
        public string JenisKas
        {
            get { return b_JenisKas; }
            set { b_JenisKas = value; }
        }
        public DateTime Tanggal
        {
            get { return b_Tanggal;}
            set { b_Tanggal = value; }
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
        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }// untuk mutasi stok
    }
}
