/*
 * Holds one row of values: three ints, two DateTime fields and six strings behind plain get/set
 * properties, with no checks. Several members repeat AbsenDT with other types: ID, Status and
 * IDShift are int here but string there, and Tarif_ is a string here but a double there, so moving
 * data between the two needs explicit conversion in both directions.
 */
using System;

namespace MobileService.Model.Entity
{
    public class AbsenTUHL
    {
        string b_KodeCabang;
        string b_KodePegawai;
        /// <summary>
        /// Text, so a value like "12.5" must be parsed before arithmetic, and double parsing
        /// depends on the culture's decimal separator.
        /// </summary>
        string b_Tarif_;
        DateTime b_JamMasuk;
        /// <summary>
        /// Defaults to DateTime.MinValue and is not checked against JamMasuk.
        /// </summary>
        DateTime b_JamKeluar;
        string b_Keterangan;
        /// <summary>
        /// ID, Status and IDShift default to 0, which can't be told apart from an explicit 0.
        /// </summary>
        int b_ID;
        int b_Status;
        int b_IDShift;
        /// <summary>
        /// A plain string, not the JamKerja struct of this namespace.
        /// </summary>
        string b_JamKerja;
        string b_Foto;
        public AbsenTUHL()
        {

        }

        public string KodeCabang
        {
            get
            {
                return b_KodeCabang;
            }
            set
            {
                b_KodeCabang = value;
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
        public string Tarif_
        {
            get
            {
                return b_Tarif_;
            }
            set
            {
                b_Tarif_ = value;
            }
        }
        public DateTime JamMasuk
        {
            get
            {
                return b_JamMasuk;
            }
            set
            {
                b_JamMasuk = value;
            }
        }
        public DateTime JamKeluar
        {
            get
            {
                return b_JamKeluar;
            }
            set
            {
                b_JamKeluar = value;
            }
        }
        public string Keterangan
        {
            get
            {
                return b_Keterangan;
            }
            set
            {
                b_Keterangan = value;
            }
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
        public int Status
        {
            get
            {
                return b_Status;
            }
            set
            {
                b_Status = value;
            }
        }
        public int IDShift
        {
            get
            {
                return b_IDShift;
            }
            set
            {
                b_IDShift = value;
            }
        }
        public string JamKerja
        {
            get
            {
                return b_JamKerja;
            }
            set
            {
                b_JamKerja = value;
            }
        }
        public string Foto
        {
            get
            {
                return b_Foto;
            }
            set
            {
                b_Foto = value;
            }
        }
    }
}
