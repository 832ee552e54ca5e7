/*
 * Holds one cash transaction row with a row number, date, number and proof strings, cash type,
 * total, note and user. Each property is a direct field pass-through.
 */
using System;

namespace MobileService.Model.Entity
{
    public class TransaksiKasDT
    {
        private int b_No;
        private DateTime b_Tanggal;
        private String b_Nomor;
        private String b_NoBukti;
        private String b_JenisKas;
        /// <summary>
        /// Total is a Double here, kept exactly as assigned with no rounding or sign check.
        /// </summary>
        private Double b_Total;
        private String b_Keterangan;
        private String b_User;

        public TransaksiKasDT()
        {
        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        /// <summary>
        /// Tanggal is DateTime.MinValue until set.
        /// </summary>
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

        public Double Total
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
