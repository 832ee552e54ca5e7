/*
 * Describes one stock adjustment row: a row number, a date, number and proof strings, a warehouse,
 * an adjustment type, a total, a note and a user. Every property is a plain pass-through to its
 * field.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PenyesuaianStokDT
    {
        private int b_No;
        private DateTime b_Tanggal;
        private String b_Nomor;
        private String b_NoBukti;
        private String b_Gudang;
        private String b_JenisPenyesuaian;
        /// <summary>
        /// Total is a String here, not a number, so no arithmetic or parsing happens in this class
        /// and null is kept as is.
        /// </summary>
        private String b_Total;
        private String b_Keterangan;
        private String b_User;

        public PenyesuaianStokDT()
        {
        }

        /// <summary>
        /// No is an int that reads 0 until assigned.
        /// </summary>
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

        public String Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public String NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public String JenisPenyesuaian
        {
            get { return b_JenisPenyesuaian; }
            set { b_JenisPenyesuaian = value; }
        }

        public String Gudang
        {
            get { return b_Gudang; }
            set { b_Gudang = value; }
        }

        public String Total
        {
            get { return b_Total; }
            set { b_Total = value; }
        }

        public String Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public String User
        {
            get { return b_User; }
            set { b_User = value; }
        }
    }
}
