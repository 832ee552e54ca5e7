namespace KasirCafe.DataMaster
{
    /// <summary>
    /// Column indexes of the transfer list, in the order of MutasiKasDT's properties.
    /// </summary>
    public class NumberCellMutasiKas
    {
        public static int No = 0;
        public static int Tanggal = 1;
        public static int Nomor = 2;
        public static int NoBukti = 3;
        public static int KasAsal = 4;
        public static int KasTujuan = 5;
        public static int Jumlah = 6;
        public static int Keterangan = 7;
        public static int User = 8;
    }
}
