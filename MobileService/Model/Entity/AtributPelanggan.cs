/*
 * Same shape as AtributJenisPelanggan but with the property spelled Id; its order No, Id, Nama
 * matches NumberCellAtributPelanggan's values 0, 1 and 2.
 */
namespace MobileService.Model.Entity
{
    public class AtributPelanggan
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        private int b_Id;
        public int Id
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
