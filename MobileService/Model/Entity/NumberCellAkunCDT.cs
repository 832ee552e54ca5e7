/*
 * Static indices 0 to 3 that follow AkunCariDT's property order.
 */
namespace MobileService.Model.Entity
{
   public class NumberCellAkunCDT
    {
       public static int KodeAkun = 0;
       public static int NamaAkun = 1;
       public static int JenisAkun = 2;
       public static int Saldo = 3;

    }
}
