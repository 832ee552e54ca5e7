/*
 * Defines plain data holders for sale line items in two variants and a set of numbered field
 * positions for a sale line. Every property reads and writes its own private backing field with no
 * checks, parsing or rounding. Validation or conversion therefore falls to the code that fills or
 * reads these objects. The Cafe variant carries quantities and money as strings, while the Emas
 * variant carries its price and charge values as double, so the same value needs different
 * handling depending on which class is in use.
 */
namespace MobileService.Model.Entity
{
    /// <summary>
    /// A new instance has every string member null, NoTambahMenu 0, and StatusStokMinus,
    /// StatusOpenPrice and StatusPajak false until a caller sets them.
    /// </summary>
    public class PenjualanDTCafe
    {
        private string b_Kode;
        private string b_NamaBarang;
        private string b_Satuan;
        /// <summary>
        /// Jumlah, HargaJual, the discount fields, JumlahHarga and the tax fields are strings, not
        /// numbers. Any arithmetic on them needs a parse first, and an unset one is null rather
        /// than zero.
        /// </summary>
        private string b_Jumlah;
        private string b_HargaJual;
        private string b_DiskonPersen;
        private string b_DiskonRp;
        private string b_JumlahHarga;
        private string b_Berat;
        private string b_IDSatuan;
        private string b_IDJenisPelanggan;
        private string b_KodePegawai;
        private bool b_StatusStokMinus;
        private bool b_StatusOpenPrice;
        private string b_PajakRp;
        private string b_PajakPersen;
        private bool b_StatusPajak;
        private string b_KodeDokter;
        private string b_Serial;
        private string b_Catatan;
        /// <summary>
        /// NoTambahMenu is the only int in this class and reads 0 until assigned.
        /// </summary>
        private int b_NoTambahMenu;

        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string NamaBarang { get { return b_NamaBarang; } set { b_NamaBarang = value; } }
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public string HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
        public string DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public string DiskonRp { get { return b_DiskonRp; } set { b_DiskonRp = value; } }
        public string JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string Berat { get { return b_Berat; } set { b_Berat = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public string IDJenisPelanggan { get { return b_IDJenisPelanggan; } set { b_IDJenisPelanggan = value; } }
        public string KodePegawai { get { return b_KodePegawai; } set { b_KodePegawai = value; } }
        public bool StatusStokMinus { get { return b_StatusStokMinus; } set { b_StatusStokMinus = value; } }
        public bool StatusOpenPrice { get { return b_StatusOpenPrice; } set { b_StatusOpenPrice = value; } }
        public string PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public string PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public bool StatusPajak { get { return b_StatusPajak; } set { b_StatusPajak = value; } }
        public string KodeDokter { get { return b_KodeDokter; } set { b_KodeDokter = value; } }
        public string Serial { get { return b_Serial; } set { b_Serial = value; } }
        public string Catatan { get { return b_Catatan; } set { b_Catatan = value; } }
        public int NoTambahMenu { get { return b_NoTambahMenu; } set { b_NoTambahMenu = value; } }
    }

    /// <summary>
    /// Unlike PenjualanDTCafe, HargaJual, Potongan, HargaBeli and Ongkos are double and default to
    /// 0, while DiskonPersen, DiskonRp, JumlahHarga and the tax values stay strings that default to
    /// null.
    /// </summary>
    public class PenjualanDTEmas
    {
        private string b_NamaBarang;
        private string b_Barcode;
        private string b_Karat;
        private string b_Kadar;
        /// <summary>
        /// BeratAwal and Berat are separate strings, and nothing here links one to the other, so
        /// keeping them consistent is up to the caller.
        /// </summary>
        private string b_BeratAwal;
        private string b_Berat;
        private string b_Satuan;
        private double b_HargaJual;
        private double b_Potongan;
        private double b_HargaBeli;
        private double b_Ongkos;
        private string b_DiskonPersen;

        private string b_DiskonRp;

        private string b_JumlahHarga;

        private string b_IDSatuan;

        private string b_IDJenisPelanggan;

        private string b_KodePegawai;

        private bool b_StatusOpenPrice;

        private string b_PajakRp;

        private string b_PajakPersen;
        private string b_KodeBarang;

        public string NamaBarang { get { return b_NamaBarang; } set { b_NamaBarang = value; } }
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }
        public string Karat { get { return b_Karat; } set { b_Karat = value; } }
        public string Kadar { get { return b_Kadar; } set { b_Kadar = value; } }
        public string BeratAwal { get { return b_BeratAwal; } set { b_BeratAwal = value; } }
        public string Berat { get { return b_Berat; } set { b_Berat = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
        public double Potongan { get { return b_Potongan; } set { b_Potongan = value; } }
        public double HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }
        public double Ongkos { get { return b_Ongkos; } set { b_Ongkos = value; } }
        public string DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public string DiskonRp { get { return b_DiskonRp; } set { b_DiskonRp = value; } }
        public string JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public string IDJenisPelanggan { get { return b_IDJenisPelanggan; } set { b_IDJenisPelanggan = value; } }
        public string KodePegawai { get { return b_KodePegawai; } set { b_KodePegawai = value; } }
        public bool StatusOpenPrice { get { return b_StatusOpenPrice; } set { b_StatusOpenPrice = value; } }
        public string PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public string PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public string KodeBarang { get { return b_KodeBarang; } set { b_KodeBarang = value; } }
    }

    /// <summary>
    /// Each field is a fixed position from 0 to 18 with no gaps or repeats. Nama comes at 0 and
    /// Kode at 1, the reverse of the order of the matching properties in PenjualanDTCafe. They are
    /// static int fields rather than const, so callers read the current value at run time instead
    /// of having it compiled in.
    /// </summary>
    public class NumberCellPenjualan
    {
        public static int Nama = 0;
        public static int Kode = 1;
        public static int Jumlah = 2;
        public static int Satuan = 3;
        public static int HargaJual = 4;
        public static int DiskonPersen = 5;
        public static int DiskonRp = 6;
        public static int JumlahHarga = 7;
        public static int Berat = 8;
        public static int IDSatuan = 9;
        public static int IDJenisPelanggan = 10;
        public static int KodePegawai = 11;
        public static int StatusStokMinus = 12;
        public static int StatusOpenPrice = 13;
        /// <summary>
        /// PajakPersen sits at 14 and PajakRp at 15, the opposite order from the ReturJual tables,
        /// where PajakRp comes first.
        /// </summary>
        public static int PajakPersen = 14;
        public static int PajakRp = 15;
        public static int StatusPajak = 16;
        public static int KodeDokter = 17;
        /// <summary>
        /// Serial at 18 is the last position; Catatan and NoTambahMenu from PenjualanDTCafe have no
        /// entry here.
        /// </summary>
        public static int Serial = 18;
    }
}
