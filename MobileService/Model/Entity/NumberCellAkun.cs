/*
 * Static indices 0 to 4 that follow AkunDT's property order; as plain static fields, any code can
 * reassign them.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellAkun
    {
        public static int No = 0;
        public static int KodeAkun = 1;
        public static int NamaAkun = 2;
        public static int SaldoDebet = 3;
        public static int SaldoKredit = 4;
    }
}
