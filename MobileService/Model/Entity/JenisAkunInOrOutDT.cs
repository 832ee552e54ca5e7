/*
 * A mutable pair of an int ID, starting at 0, and a NamaAkun string, starting as null, each behind
 * a plain get/set.
 */
namespace MobileService.Model.Entity
{
    public class JenisAkunInOrOutDT
    {
        private int b_ID;

        private string b_NamaAkun;

        public JenisAkunInOrOutDT()
        {

        }



        public int ID {
            get { return b_ID; }
            set { b_ID = value; }
        }

        public string NamaAkun {
            get { return b_NamaAkun; }
            set { b_NamaAkun = value; }
        }



    }
}
