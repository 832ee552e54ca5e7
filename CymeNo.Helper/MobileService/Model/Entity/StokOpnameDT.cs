/*
 * Row holder for table StokOpnameDT through Dapper.Contrib; the [Table] name is used for SQL, so
 * the class spelling StoKOpnameDT does not affect it. Every property only stores and returns its
 * b_ field.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("StokOpnameDT")]
    public class StoKOpnameDT
    {
        private int
            b_No;
        private DateTime
            b_Tanggal;
        /// <summary>
        /// JmlTercatat, JmlFisik and Selisih are strings, so any comparison or arithmetic on them
        /// needs parsing first; Selisih is not computed from the other two here.
        /// </summary>
        private string
            b_Nomor,
            b_NoBukti,
            b_Kode,
            b_Nama,
            b_Satuan,
            b_JmlTercatat,
            b_JmlFisik,
            b_Selisih;

        /// <summary>
        /// HargaBeli and NilaiSelisih are doubles stored as set, with no link to Selisih enforced
        /// in this class.
        /// </summary>
        private double
            b_HargaBeli,
            b_NilaiSelisih;
        /// <summary>
        /// Penyesuaian is a plain string, not a flag or number; its meaning is left to the code
        /// that fills it.
        /// </summary>
        private string
            b_Keterangan,
            b_Penyesuaian,
            b_User;

        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib infers no key.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }
        public DateTime Tanggal
        {
            set { b_Tanggal = value; }
            get { return b_Tanggal; }
        }
        public string Nomor
        {
            set { b_Nomor = value; }
            get { return b_Nomor; }
        }
        public string NoBukti
        {
            set { b_NoBukti = value; }
            get { return b_NoBukti; }
        }
        public string Kode
        {
            set { b_Kode = value; }
            get { return b_Kode; }
        }
        public string Nama
        {
            set { b_Nama = value; }
            get { return b_Nama; }
        }
        public string Satuan
        {
            set { b_Satuan = value; }
            get { return b_Satuan; }
        }
        public string JmlTercatat
        {
            set { b_JmlTercatat = value; }
            get { return b_JmlTercatat; }
        }
        public string JmlFisik
        {
            set { b_JmlFisik = value; }
            get { return b_JmlFisik; }
        }
        public string Selisih
        {
            set { b_Selisih = value; }
            get { return b_Selisih; }
        }
        public double HargaBeli
        {
            set { b_HargaBeli = value; }
            get { return b_HargaBeli; }
        }
        public double NilaiSelisih
        {
            set { b_NilaiSelisih = value; }
            get { return b_NilaiSelisih; }
        }
        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }
        public string Penyesuaian
        {
            set { b_Penyesuaian = value; }
            get { return b_Penyesuaian; }
        }
        public string User
        {
            set { b_User = value; }
            get { return b_User; }
        }
    }
}
