/*
 * Holds one row of nine values, an int No, a double Jumlah and seven strings, each in a private
 * field behind a plain get/set property, with no validation or derived values. KomponenGajiTUHL
 * declares the same members with the same types, yet the two are separate classes, so moving data
 * between them means copying each property.
 */
namespace MobileService.Model.Entity
{
    public class KomponenGajiDT
    {
        int b_No;
        string b_KomponenGaji;
        /// <summary>
        /// double, so sums of many Jumlah values can differ from decimal arithmetic by tiny
        /// fractions.
        /// </summary>
        double b_Jumlah;
        string b_IDKomponenGaji;
        string b_Posisi;
        /// <summary>
        /// The Status… strings hold whatever text the filling code supplies; nothing limits them to
        /// a fixed set of values.
        /// </summary>
        string b_StatusKomponen;
        string b_StatusAktif;
        string b_StatusJenisKomisiKasir;
        string b_StatusHitungKomisiKasir;
        /// <summary>
        /// Leaves No and Jumlah at 0 and all strings null.
        /// </summary>
        public KomponenGajiDT()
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

        public string KomponenGaji
        {
            get
            {
                return b_KomponenGaji;
            }
            set
            {
                b_KomponenGaji = value;
            }
        }

        public double Jumlah
        {
            get
            {
                return b_Jumlah;
            }
            set
            {
                b_Jumlah = value;
            }
        }

        public string IDKomponenGaji
        {
            get
            {
                return b_IDKomponenGaji;
            }
            set
            {
                b_IDKomponenGaji = value;
            }
        }

        public string Posisi
        {
            get
            {
                return b_Posisi;
            }
            set
            {
                b_Posisi = value;
            }
        }

        public string StatusKomponen
        {
            get
            {
                return b_StatusKomponen;
            }
            set
            {
                b_StatusKomponen = value;
            }
        }

        public string StatusAktif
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

        public string StatusJenisKomisiKasir
        {
            get
            {
                return b_StatusJenisKomisiKasir;
            }
            set
            {
                b_StatusJenisKomisiKasir = value;
            }
        }

        public string StatusHitungKomisiKasir
        {
            get
            {
                return b_StatusHitungKomisiKasir;
            }
            set
            {
                b_StatusHitungKomisiKasir = value;
            }
        }
    }
}
