/*
 * Row holder for table TransaksiPenjualanMitraDT via Dapper.Contrib; properties are pass-throughs
 * to private fields, though two do not follow the b_ name of their property.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("TransaksiPenjualanMitraDT")]
    public class TransaksiPenjualanMitraDT
    {
        private int
            b_No;
        private DateTime
            b_Tanggal;
        private string
            b_Nomor;
        /// <summary>
        /// NoBukti reads and writes B_NoBukti, with a capital B, the only field spelled that way.
        /// </summary>
        private string
            B_NoBukti;
        /// <summary>
        /// b_NamaMitra is exposed as Nama, so Dapper maps a column named Nama to it, not one named
        /// NamaMitra.
        /// </summary>
        private string
            b_NoKerjasama,
            b_NamaMitra,
            b_JenisTransaksi;
        private double
            b_Total;
        private string
            b_Keterangan,
            b_KodeUser;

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
            set { B_NoBukti = value; }
            get { return B_NoBukti; }
        }


        public string NoKerjasama
        {
            set { b_NoKerjasama = value; }
            get { return b_NoKerjasama; }
        }

        public string Nama
        {
            set { b_NamaMitra = value; }
            get { return b_NamaMitra; }
        }

        public string JenisTransaksi
        {
            set { b_JenisTransaksi = value; }
            get { return b_JenisTransaksi; }
        }

        /// <summary>
        /// Total is the only double and reads 0 until set; it is not summed from anything here.
        /// </summary>
        public double Total
        {
            set { b_Total = value; }
            get { return b_Total; }
        }

        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

        public string KodeUser
        {
            set { b_KodeUser = value; }
            get { return b_KodeUser; }
        }
    }
}
