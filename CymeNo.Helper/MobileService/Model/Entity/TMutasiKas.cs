/*
 * Holds one cash transfer: a number, two branch codes, a user code, a shift id, a date, a proof
 * number, two cash codes, an amount and a note. Properties just store and return their fields,
 * with no checks.
 */
using System;

namespace MobileService.Model.Entity
{
    public class TMutasiKas
    {
        private String b_Nomor;
        /// <summary>
        /// Branch and cash codes come in numbered pairs; nothing here requires the 1 and 2 values
        /// to differ, so both ends may hold the same code.
        /// </summary>
        private String b_KodeCabang1;
        private String b_KodeCabang2;
        private String b_KodeUser;
        /// <summary>
        /// IdShift reads 0 until set, which cannot be told apart from an explicit 0.
        /// </summary>
        private int b_IdShift;
        private DateTime b_Tanggal;
        private String b_NoBukti;
        private String b_KodeKas1;
        private String b_KodeKas2;
        /// <summary>
        /// Jumlah has no sign or range rule; negative values and NaN are stored as given.
        /// </summary>
        private Double b_Jumlah;
        private String b_Keterangan;

        public TMutasiKas()
        {
        }

        public String Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public String KodeCabang1
        {
            get { return b_KodeCabang1; }
            set { b_KodeCabang1 = value; }
        }

        public String KodeCabang2
        {
            get { return b_KodeCabang2; }
            set { b_KodeCabang2 = value; }
        }

        public String KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }

        public int IdShift
        {
            get { return b_IdShift; }
            set { b_IdShift = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public String NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public String KodeKas1
        {
            get { return b_KodeKas1; }
            set { b_KodeKas1 = value; }
        }

        public String KodeKas2
        {
            get { return b_KodeKas2; }
            set { b_KodeKas2 = value; }
        }

        public Double Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }

        public String Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
    }
}
