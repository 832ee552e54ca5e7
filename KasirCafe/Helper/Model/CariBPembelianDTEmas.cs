/*
 * Holds one barang row of a search result: each public property reads or writes its own private
 * backing field, with no validation or conversion.
 */
namespace KasirCafe.Helper.Model
{
    public class CariBPembelianDTEmas
    {
        #region Deklarasi

        /// <summary>
        /// Only Harga is numeric. Kode, NamaBarang, Kadar, Berat, Satuan, IDSatuan, Rak, Supplier
        /// and Barcode are all strings, so callers format or parse them themselves.
        /// </summary>
        private string b_Kode;
        private string b_NamaBarang;
        private string b_Kadar;
        private string b_Berat;
        private string b_Satuan;
        /// <summary>
        /// A double that reads 0 when never set, whereas the string fields read null.
        /// </summary>
        private double b_Harga;
        private string b_IDSatuan;
        private string b_Rak;
        private string b_Supplier;
        private string b_Barcode;
        #endregion

        #region Properties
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
        public double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }
        public string IDSatuan
        {
            get
            {
                return b_IDSatuan;
            }
            set
            {
                b_IDSatuan = value;
            }
        }

        public string Rak
        {
            get { return b_Rak; }
            set { b_Rak = value; }
        }

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }
        public string Barcode
        {
            get { return b_Barcode; }
            set { b_Barcode = value; }
        }
        #endregion
    }
}
