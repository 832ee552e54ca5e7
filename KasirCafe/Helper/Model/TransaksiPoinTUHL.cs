/*
 * Carries one TransaksiPoinTUHL record with KodeCabang, KodePelanggan and KodeUser codes alongside
 * Tanggal, TotalTransaksi, Poin, Posisi, Keterangan and RefTransaksi. It has no No field and no
 * validation; each property just reads or writes its private field.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class TransaksiPoinTUHL
    {
        #region Deklarasi

        private string b_KodeCabang;
        private string b_KodePelanggan;
        private string b_KodeUser;
        private DateTime b_Tanggal;
        private double b_TotalTransaksi;
        private double b_Poin;
        /// <summary>
        /// Posisi is an int that defaults to 0 when not set, and this class attaches no meaning to
        /// its values.
        /// </summary>
        private int b_Posisi;
        private string b_Keterangan;
        /// <summary>
        /// RefTransaksi is a string that stays null unless set; nothing here checks that it matches
        /// any other record.
        /// </summary>
        private string b_RefTransaksi;

        #endregion

        #region Properties

        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }

        public string KodePelanggan
        {
            get { return b_KodePelanggan; }
            set { b_KodePelanggan = value; }
        }

        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public double TotalTransaksi
        {
            get { return b_TotalTransaksi; }
            set { b_TotalTransaksi = value; }
        }

        public int Posisi
        {
            get { return b_Posisi; }
            set { b_Posisi = value; }
        }

        public double Poin
        {
            get { return b_Poin; }
            set { b_Poin = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string RefTransaksi
        {
            get { return b_RefTransaksi; }
            set { b_RefTransaksi = value; }
        }




        #endregion
    }
}
