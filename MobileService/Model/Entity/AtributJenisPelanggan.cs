/*
 * Mutable holder for No, ID and Nama; ID reads b_Id, and the order No, ID, Nama matches
 * NumberCellAJPelanggan's values 0, 1 and 2.
 */
namespace MobileService.Model.Entity
{
    public class AtributJenisPelanggan
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        private int b_Id;
        public int ID
        {
            get { return b_Id; }
            set { b_Id = value; }
        }

        private string b_Nama;
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
    }
}
