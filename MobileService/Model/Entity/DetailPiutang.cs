/*
 * Holds one receivable detail row as five string auto-properties, including Tanggal and
 * SaldoPiutang, each null until set.
 */
namespace MobileService.Model.Entity
{
    public class DetailPiutang
    {
        public string Tanggal { get; set; }
        public string Nomor { get; set; }
        public string Nobukti { get; set; }
        public string Catatan { get; set; }
        public string SaldoPiutang { get; set; }
        public DetailPiutang()
        {

        }
    }
}
