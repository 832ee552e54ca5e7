/*
 * Static ints 0 through 17 without gaps. Many names also occur in NumberCellPembelian but at other
 * values, e.g. HargaBeli is 8 here and 4 there, and PajakRp is 12 against 11, so an index from one
 * class does not fit the other.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellRerturPembelian
    {
        public static int No = 0;
        public static int KodeBarang = 1;
        public static int Nama = 2;
        public static int JumlahBeli = 3;
        public static int CBRetur = 4;
        public static int JumlahRetur = 5;
        public static int Jumlah = 6;
        public static int Satuan = 7;
        public static int HargaBeli = 8;
        public static int DiskonPersen = 9;
        public static int DiskonRp = 10;
        public static int DiskonItem = 11;
        public static int PajakRp = 12;
        public static int PajakPersen = 13;
        public static int JumlahHarga = 14;
        public static int IDSatuan = 15;
        public static int NomorPembelian = 16;
        public static int Serial = 17;
    }
}
