/*
 * Holds one row of user values, an int No and six strings, behind plain get/set properties with
 * nothing computed or validated; unset strings are null and No is 0.
 */
namespace MobileService.Model.Entity
{
    public class UserDT
    {
        /// <summary>
        /// No is whatever the filling code assigns; nothing here numbers rows or checks uniqueness.
        /// </summary>
        int b_No;
        string b_Username;
        string b_JenisUser;
        string b_Pegawai;
        /// <summary>
        /// DefaultKas and DefaultGudang are plain strings here, as in UbahUserTUHL.
        /// </summary>
        string b_DefaultKas;
        string b_DefaultGudang;
        /// <summary>
        /// Pegawai and KodePegawai are separate strings; the class does not keep them consistent,
        /// so a caller may set one without the other.
        /// </summary>
        string b_KodePegawai;

        public UserDT()
        {

        }

        public int No
        {
            get
            {
                return b_No;
            }
            set
            {
                b_No = value;
            }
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
        public string KodePegawai
        {
            get
            {
                return b_KodePegawai;
            }
            set
            {
                b_KodePegawai = value;
            }
        }
    }
}
