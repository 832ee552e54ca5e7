/*
 * Plain data holder of text fields plus an integer No, with each property reading and writing its
 * own backing field. Berat and HargaBeli are strings too, so callers parse them before any
 * arithmetic.
 */
namespace CymeNo.Helper.Model
{
    public class ReturDTRetuTanpaNotaEmas
    {
        /// <summary>
        /// Leaves No at 0 and every string null.
        /// </summary>
        public ReturDTRetuTanpaNotaEmas()
        {
        }

        int b_No;
        string b_Nama;
        string b_Kadar;
        string b_Berat;
        string b_Satuan;
        string b_HargaBeli;
        string b_Supplier;
        string b_Kode;
        string b_IdSatuan;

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

        public string Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
        }

        public string Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }

        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }

        public string HargaBeli
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }

        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }
        
		/// <summary>
		/// This class spells it IdSatuan, while ReturDT and ReturDTEmas use IDSatuan, so code
		/// copying between them must map the two by hand.
		/// </summary>
		public string IdSatuan
		{
			get { return b_IdSatuan; }
			set { b_IdSatuan = value; }
		}
    }
}
