/*
 * Maps to table JenisUserDT via Dapper.Contrib; ID matches the Id key convention
 * case-insensitively, so it becomes the key for Get, Update and Delete.
 */
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
    [Table("JenisUserDT")]
    public class JenisUserDT
    {
        private int
            b_ID;
        private string
            b_Nama;


        public int ID
        {
            set { b_ID = value; }
            get { return b_ID; }
        }

        public string Nama
        {
            set { b_Nama = value; }
            get { return b_Nama; }
        }

    }
}
