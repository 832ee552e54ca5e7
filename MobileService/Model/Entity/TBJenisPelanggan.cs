/*
 * Holds an int ID backed by b_Id and a string Nama; the fields come first, and the properties add
 * no logic.
 */
using System.Data.OleDb;

namespace MobileService.Model.Entity
{
    public class TBJenisPelanggan
    {
        private int b_Id;
        private string b_Nama;
      
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public int ID
        {
            get { return b_Id; }
            set { b_Id = value; }
        }
    }
}
