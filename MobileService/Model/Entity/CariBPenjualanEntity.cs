/*
 * Declares two item records, CariBPembelianDT and CariBPembelianDTSupplier. Each is a set of
 * private b_ fields behind public get/set properties with an empty constructor, so new instances
 * start with null strings, zero numbers and false flags. CariBPembelianDT keeps Hpp and Harga as
 * doubles but JumlahOrder and Jumlah as strings. CariBPembelianDTSupplier adds an IsChecked flag
 * and keeps every quantity as text.
 */
namespace MobileService.Model.Entity
{
    public class CariBPembelianDT
    {
        #region Declare

        private string b_Kode;
        private string b_NamaBarang;
        /// <summary>
        /// The quantity fields are strings while Hpp and Harga are doubles, so multiplying Jumlah
        /// by Harga needs a parse first. double.Parse throws FormatException on an empty or
        /// non-numeric Jumlah and ArgumentNullException on an unset one.
        /// </summary>
        private string b_JumlahOrder;
        private string b_Jumlah;
        private string b_Satuan;
        private double b_Hpp;
        private double b_Harga;
        private string b_IDSatuan;
        /// <summary>
        /// An int code that the class gives no named values, starting at 0.
        /// </summary>
        private int b_StatusHargaJual;
        private string b_Rak;
        private string b_Supplier;
        private string b_Barcode;
        private string b_Keterangan;
        #endregion
        #region Constructor

        /// <summary>
        /// Sets nothing, so every field keeps its type default.
        /// </summary>
        public CariBPembelianDT()
        {
            
        }
        #endregion
        #region Property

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

        public string JumlahOrder
        {
            get { return b_JumlahOrder; }
            set { b_JumlahOrder = value; }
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

        public double Hpp
        {
            get { return b_Hpp; }
            set { b_Hpp = value; }
        }

        public double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }

        public string IDSatuan
        {
            get { return b_IDSatuan; }
            set { b_IDSatuan = value; }
        }

        public int StatusHargaJual
        {
            get { return b_StatusHargaJual; }
            set { b_StatusHargaJual = value; }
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

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        #endregion
    }

    public class CariBPembelianDTSupplier
    {
        #region Declare

        /// <summary>
        /// The only bool in this class; it starts false, so a new row is unchecked until set.
        /// </summary>
        private bool b_IsChecked;
        private string b_Barcode;
        private string b_Nama;
        private string b_Satuan;
        /// <summary>
        /// JmlJual, JmlStok, JmlMin and Order are all strings, so comparing them without parsing
        /// compares text: ordinally "9" sorts after "10".
        /// </summary>
        private string b_JmlJual;
        private string b_JmlStok;
        private string b_JmlMin;
        private string b_Order;
        private string b_Supplier;
        private string b_Kode;

        #endregion

        #region Constructor

        public CariBPembelianDTSupplier()
        {

        }
        #endregion

        #region Property

        public bool IsChecked
        {
            get { return b_IsChecked; }
            set { b_IsChecked = value; }
        }

        public string Barcode
        {
            get { return b_Barcode; }
            set { b_Barcode = value; }
        }

        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }

        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }

        public string JmlJual
        {
            get { return b_JmlJual; }
            set { b_JmlJual = value; }
        }

        public string JmlStok
        {
            get { return b_JmlStok; }
            set { b_JmlStok = value; }
        }

        public string JmlMin
        {
            get { return b_JmlMin; }
            set { b_JmlMin = value; }
        }

        public string Order
        {
            get { return b_Order; }
            set { b_Order = value; }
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
        #endregion
    }
}
