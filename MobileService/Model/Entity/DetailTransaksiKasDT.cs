/*
 * Holds one cash detail row: a row number, a date, number and proof strings, the cash and income
 * types, an amount, a note and a user. Every property only stores and returns its field.
 */
using System;

namespace MobileService.Model.Entity
{
    public class DetailTransaksiKasDT
    {
        private int b_No;
        private DateTime b_Tanggal;
        private String b_Nomor;
        private String b_NoBukti;
        private String b_JenisKas;
        private String b_JenisPemasukan;
        /// <summary>
        /// Jumlah is a Double with no sign or range check; negative values and NaN are kept as
        /// given.
        /// </summary>
        private Double b_Jumlah;
        private String b_Catatan;
        private String b_User;

        public DetailTransaksiKasDT()
        {
        }

        /// <summary>
        /// No reads 0 and Tanggal reads DateTime.MinValue until assigned.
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

        public String JenisKas
        {
            get { return b_JenisKas; }
            set { b_JenisKas = value; }
        }

        /// <summary>
        /// JenisPemasukan and JenisKas are free strings; nothing here limits them to a fixed set.
        /// </summary>
        public String JenisPemasukan
        {
            get { return b_JenisPemasukan; }
            set { b_JenisPemasukan = value; }
        }

        public Double Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }

        public String Catatan
        {
            get { return b_Catatan; }
            set { b_Catatan = value; }
        }

        public String User
        {
            get { return b_User; }
            set { b_User = value; }
        }
    }
}
