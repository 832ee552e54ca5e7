/*
 * Holds user settings: seven strings, two of them password fields, and eight bool switches, each
 * behind a plain get/set property. The class only carries values; it never compares Password with
 * KonfirmasiPassword, checks that Username is set, or applies any switch. An unset object has null
 * strings and every bool false.
 */
namespace MobileService.Model.Entity
{
    public class UbahUserTUHL
    {
        string b_Username;
        string b_Password;
        /// <summary>
        /// Stored separately from Password; any check that the two match must happen in the code
        /// that reads this object.
        /// </summary>
        string b_KonfirmasiPassword;
        string b_JenisUser;
        string b_Pegawai;
        string b_DefaultKas;
        /// <summary>
        /// DefaultKas and StatusIzinGantiKas, like DefaultGudang and StatusIzinGantiGudang, are
        /// linked by name only; the class neither ties them together nor checks them.
        /// </summary>
        bool b_StatusIzinGantiKas;
        string b_DefaultGudang;
        bool b_StatusIzinGantiGudang;
        /// <summary>
        /// A bool here but a string in PegawaiTUHL and KomponenGajiDT, so values copied between
        /// them need an explicit mapping; an unset false can't be told apart from an explicit
        /// false.
        /// </summary>
        bool b_StatusAktif;
        bool b_StatusGantiTanggal;
        /// <summary>
        /// Named differently from the similar string StatusIzinkanHapusItem in PegawaiTUHL, so code
        /// mapping between them must name both explicitly.
        /// </summary>
        bool b_IzinkanHapusItemPenjualan;
        bool b_AksesDashBoard;
        bool b_StatusAturStok;
        bool b_StatusPerbaikanBarang;
        /// <summary>
        /// Leaves all fields at their defaults: no username, and every switch false.
        /// </summary>
        public UbahUserTUHL()
        {

        }
        public string Username
        {
            get
            {
                return b_Username;
            }
            set
            {
                b_Username = value;
            }
        }
        public string Password
        {
            get
            {
                return b_Password;
            }
            set
            {
                b_Password = value;
            }
        }
        public string KonfirmasiPassword
        {
            get
            {
                return b_KonfirmasiPassword;
            }
            set
            {
                b_KonfirmasiPassword = value;
            }
        }
        public string JenisUser
        {
            get
            {
                return b_JenisUser;
            }
            set
            {
                b_JenisUser = value;
            }
        }
        public string Pegawai
        {
            get
            {
                return b_Pegawai;
            }
            set
            {
                b_Pegawai = value;
            }
        }
        public string DefaultKas
        {
            get
            {
                return b_DefaultKas;
            }
            set
            {
                b_DefaultKas = value;
            }
        }
        public bool StatusIzinGantiKas
        {
            get
            {
                return b_StatusIzinGantiKas;
            }
            set
            {
                b_StatusIzinGantiKas = value;
            }
        }
        public string DefaultGudang
        {
            get
            {
                return b_DefaultGudang;
            }
            set
            {
                b_DefaultGudang = value;
            }
        }
        public bool StatusIzinGantiGudang
        {
            get
            {
                return b_StatusIzinGantiGudang;
            }
            set
            {
                b_StatusIzinGantiGudang = value;
            }
        }
        public bool StatusAktif
        {
            get
            {
                return b_StatusAktif;
            }
            set
            {
                b_StatusAktif = value;
            }
        }
        public bool StatusGantiTanggal
        {
            get
            {
                return b_StatusGantiTanggal;
            }
            set
            {
                b_StatusGantiTanggal = value;
            }
        }
        public bool IzinkanHapusItemPenjualan
        {
            get
            {
                return b_IzinkanHapusItemPenjualan;
            }
            set
            {
                b_IzinkanHapusItemPenjualan = value;
            }
        }
        public bool AksesDashBoard
        {
            get
            {
                return b_AksesDashBoard;
            }
            set
            {
                b_AksesDashBoard = value;
            }
        }
        public bool StatusAturStok
        {
            get
            {
                return b_StatusAturStok;
            }
            set
            {
                b_StatusAturStok = value;
            }
        }
        public bool StatusPerbaikanBarang
        {
            get
            {
                return b_StatusPerbaikanBarang;
            }
            set
            {
                b_StatusPerbaikanBarang = value;
            }
        }
    }
}
