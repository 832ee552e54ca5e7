/*
 * A mutable row holding a KodeAkun and a Nama, plus separate Debet and Kredit doubles that start
 * at 0. Each member is a plain get/set, and nothing checks how the two amounts relate within a row
 * or across rows.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetail3
    {
        private string b_KodeAkun;
        private string b_Nama;
        private double b_Debet;
        private double b_Kredit;
        public EViewDetail3()
        {

        }

        public string KodeAkun
        {
            get { return b_KodeAkun; }
            set { b_KodeAkun = value; }
        }
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public double Debet
        {
            get { return b_Debet; }
            set { b_Debet = value; }
        }
        public double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }
    }
}
