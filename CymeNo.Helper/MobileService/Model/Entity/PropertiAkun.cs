/*
 * A mutable holder of four strings, KodeAkunInduk, AkunAwal, AkunAkhir and SaldoNormal, each
 * stored in a private field and returned unchanged.
 */
namespace MobileService.Model.Entity
{
    public class PropertiAkun
    {
        private string b_KodeAkunInduk;
        private string b_AkunAwal;
        private string b_AkunAkhir;
        private string b_SaldoNormal;

        /// <summary>
        /// Leaves all four strings null until set, so readers must handle null.
        /// </summary>
        public PropertiAkun()
        { }

        public string KodeAkunInduk { get { return b_KodeAkunInduk; } set { b_KodeAkunInduk = value; } }
        public string AkunAwal { get { return b_AkunAwal; } set { b_AkunAwal = value; } }
        public string AkunAkhir { get { return b_AkunAkhir; } set { b_AkunAkhir = value; } }
        public string SaldoNormal { get { return b_SaldoNormal; } set { b_SaldoNormal = value; } }
    }
}
