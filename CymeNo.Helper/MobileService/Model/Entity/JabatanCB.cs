/*
 * Holds an int ID and a string Nama behind plain properties; ID starts at 0 and Nama at null until
 * set, and nothing is validated.
 */
namespace MobileService.Model.Entity
{
    public class JabatanCB
    {
        private int b_ID;
        private string b_Nama;
        public JabatanCB()
        {

        }

        public int ID
        {
            get
            {
                return b_ID;
            }
            set
            {
                b_ID = value;
            }
        }

        public string Nama
        {
            get
            {
                return b_Nama;
            }
            set
            {
                b_Nama = value;
            }
        }

    }
}
