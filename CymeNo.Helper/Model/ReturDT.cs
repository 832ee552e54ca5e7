/*
 * Plain data holder for one record of item fields. Each property only reads and writes its private
 * backing field, with no validation or derived values. JumlahBeliJual, JumlahRetur and Jumlah are
 * kept as strings, while HargaJual, the Diskon and Pajak values and JumlahHarga are doubles, so
 * callers must parse values and compute totals themselves.
 */
using System;

namespace CymeNo.Helper.Model
{
    public class ReturDT
    {
        /// <summary>
        /// Sets nothing, so until assigned every string is null, every double is 0, CBRetur is
        /// false and Tanggal is DateTime.MinValue.
        /// </summary>
        public ReturDT()
        {
        }

        #region - Property -

        int b_No;
        string b_Nomor, b_NoBukti;
        DateTime b_Tanggal;
        /// <summary>
        /// These fields are strings, so they may be null or empty, and any arithmetic on them needs
        /// parsing first.
        /// </summary>
        string b_Kode, b_NamaBarang, b_KodePegawai, b_JumlahBeliJual, b_JumlahRetur, b_Jumlah, b_Satuan;
        bool b_CBRetur;
        /// <summary>
        /// Doubles start at 0. None is recomputed when another changes, so JumlahHarga stays
        /// whatever the caller last set.
        /// </summary>
        double b_HargaJual, b_DiskonPersen, b_DiskonTotal, b_DiskonItem, b_PajakRp, b_PajakPersen, b_JumlahHarga;
		string b_IDSatuan, b_Serial;

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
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

        /// <summary>
        /// Tanggal is a value type, so an unset record reports DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        public string NamaBarang
        {
            get { return b_NamaBarang; }
            set { b_NamaBarang = value; }
        }

        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }

        /// <summary>
        /// This value is text, so comparing it with JumlahRetur means parsing both first.
        /// </summary>
        public string JumlahBeliJual
        {
            get { return b_JumlahBeliJual; }
            set { b_JumlahBeliJual = value; }
        }

        public bool CBRetur
        {
            get { return b_CBRetur; }
            set { b_CBRetur = value; }
        }

        public string JumlahRetur
        {
            get { return b_JumlahRetur; }
            set { b_JumlahRetur = value; }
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

        public double HargaJual
        {
            get { return b_HargaJual; }
            set { b_HargaJual = value; }
        }

        public double DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }

        public double DiskonTotal
        {
            get { return b_DiskonTotal; }
            set { b_DiskonTotal = value; }
        }

        public double DiskonItem
        {
            get { return b_DiskonItem; }
            set { b_DiskonItem = value; }
        }

        public double PajakRp
        {
            get { return b_PajakRp; }
            set { b_PajakRp = value; }
        }

        public double PajakPersen
        {
            get { return b_PajakPersen; }
            set { b_PajakPersen = value; }
        }

        /// <summary>
        /// Holds only what is assigned. Changing HargaJual, a Diskon value or a Pajak value leaves
        /// it untouched.
        /// </summary>
        public double JumlahHarga
        {
            get { return b_JumlahHarga; }
            set { b_JumlahHarga = value; }
        }

		public string IDSatuan
		{
			get { return b_IDSatuan; }
			set { b_IDSatuan = value; }
		}

		/// <summary>
		/// Serial exists here but not in ReturDTEmas, which carries BarcodeEmas, Kadar and Ongkos
		/// instead.
		/// </summary>
		public string Serial
		{
			get { return b_Serial; }
			set { b_Serial = value; }
		}

        #endregion
    }
}
