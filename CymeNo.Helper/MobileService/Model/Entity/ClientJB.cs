/*
 * Holds one record of seven string values, each in a private field behind a plain get/set property
 * with no checks, trimming or conversion. Every value starts as null and changes only by
 * assignment, so readers must handle null for any field the filling code left unset.
 */
namespace MobileService.Model.Entity
{
    public class ClientJB
    {
        string b_Kode;
        string b_ID;
        string b_Nama;
        string b_Alamat;
        string b_Telp;
        string b_JenisPelanggan;
        /// <summary>
        /// Stored as a string, as is ID, so no numeric format is enforced.
        /// </summary>
        string b_IDJenisPelanggan;
        /// <summary>
        /// Leaves every field null; values arrive only through the setters.
        /// </summary>
        public ClientJB()
        {

        }
        public string Kode
        {
            get
            {
                return b_Kode;
            }
            set
            {
                b_Kode = value;
            }
        }
        public string ID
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
        public string Alamat
        {
            get
            {
                return b_Alamat;
            }
            set
            {
                b_Alamat = value;
            }
        }
        public string Telp
        {
            get
            {
                return b_Telp;
            }
            set
            {
                b_Telp = value;
            }
        }
        public string JenisPelanggan
        {
            get
            {
                return b_JenisPelanggan;
            }
            set
            {
                b_JenisPelanggan = value;
            }
        }
        public string IDJenisPelanggan
        {
            get
            {
                return b_IDJenisPelanggan;
            }
            set
            {
                b_IDJenisPelanggan = value;
            }
        }

    }
}
