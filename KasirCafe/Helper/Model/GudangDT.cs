/*
 * Minimal warehouse reference that holds only a code and a name, both strings.
 */
namespace KasirCafe.Helper.Model
{
    public class GudangDT
    {
        private string b_Kode;
        private string b_Nama;

        public GudangDT()
        { }

        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
    }
}
