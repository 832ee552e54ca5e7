/*
 * Defines a large record type and ListKomponenGaji, the element type of its list property. The
 * record mixes strings, three DateTime fields, a MemoryStream, a list of entries and many string
 * switches, each behind a plain get/set property with no validation, so the object only carries
 * what other code fills in and reads. Unset strings, the stream and the list are null, unset
 * DateTime values equal DateTime.MinValue, and the int and double fields in ListKomponenGaji start
 * at 0.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MobileService.Model.Entity
{
    /// <summary>
    /// The Status… and Akses… members here hold text, while UbahUserTUHL keeps similarly named
    /// settings as bool; code moving values between the two must convert explicitly.
    /// </summary>
    public class PegawaiTUHL
    {
        string b_Kode;
        string b_Nama;
        DateTime b_TglLahir;
        string b_JenisKelamin;
        string b_Alamat;
        string b_Kota_;
        string b_Telp;
        string b_NoRek;
        string b_Bank;
        string b_NPWP;
        string b_Pendidikan;
        /// <summary>
        /// IDJabatan is a string, while JabatanCB.ID is an int, so matching the two needs a parse
        /// or a ToString.
        /// </summary>
        string b_IDJabatan;
        DateTime b_TglMasuk;
        /// <summary>
        /// There is no nullable form: a record without a TglKeluar value keeps DateTime.MinValue,
        /// and nothing enforces that TglKeluar is later than TglMasuk.
        /// </summary>
        DateTime b_TglKeluar;
        MemoryStream b_Foto;
        string b_Keterangan;
        string b_StatusAktif;
        string b_ItemGaji;
        List<ListKomponenGaji> b_ListKomponenGaji;
        string b_KodeUser;
        string b_Pass;
        string b_KodeCabang;
        /// <summary>
        /// KodeCabang, KodeGudang and KodeKas are free strings; nothing ties them to existing
        /// records or to each other.
        /// </summary>
        string b_KodeGudang;
        string b_KodeKas;
        /// <summary>
        /// IdJenisUser is a string, as JenisUser is in UbahUserTUHL and UserDT; nothing in these
        /// classes converts between them.
        /// </summary>
        string b_IdJenisUser;
        string b_StatusGudang;
        string b_StatusKas;
        string b_Status;
        string b_StatusGantiTanggal;
        string b_StatusIzinkanHapusItem;
        string b_AksesDashBoard;
        string b_StatusAturStok;
        string b_StatusPerbaikanBarang;
        /// <summary>
        /// Leaves every field at its type default, including a null list, so code that adds entries
        /// must first assign _ListKomponenGajis.
        /// </summary>
        public PegawaiTUHL()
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
        public DateTime TglLahir
        {
            get
            {
                return b_TglLahir;
            }
            set
            {
                b_TglLahir = value;
            }
        }
        public string JenisKelamin
        {
            get
            {
                return b_JenisKelamin;
            }
            set
            {
                b_JenisKelamin = value;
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
        public string Kota_
        {
            get
            {
                return b_Kota_;
            }
            set
            {
                b_Kota_ = value;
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
        public string NoRek
        {
            get
            {
                return b_NoRek;
            }
            set
            {
                b_NoRek = value;
            }
        }
        public string Bank
        {
            get
            {
                return b_Bank;
            }
            set
            {
                b_Bank = value;
            }
        }
        public string NPWP
        {
            get
            {
                return b_NPWP;
            }
            set
            {
                b_NPWP = value;
            }
        }
        public string Pendidikan
        {
            get
            {
                return b_Pendidikan;
            }
            set
            {
                b_Pendidikan = value;
            }
        }
        public string IDJabatan
        {
            get
            {
                return b_IDJabatan;
            }
            set
            {
                b_IDJabatan = value;
            }
        }
        public DateTime TglMasuk
        {
            get
            {
                return b_TglMasuk;
            }
            set
            {
                b_TglMasuk = value;
            }
        }
        public DateTime TglKeluar
        {
            get
            {
                return b_TglKeluar;
            }
            set
            {
                b_TglKeluar = value;
            }
        }
        /// <summary>
        /// The setter stores the caller's MemoryStream reference without copying or rewinding it,
        /// and this class never disposes it. The creator of the stream decides its lifetime; Read
        /// on it after disposal throws ObjectDisposedException, and readers may need to set
        /// Position to 0 first.
        /// </summary>
        public MemoryStream Foto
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
        public string ItemGaji
        {
            get
            {
                return b_ItemGaji;
            }
            set
            {
                b_ItemGaji = value;
            }
        }
        /// <summary>
        /// Named differently from its field. It returns the same List instance it was given, so
        /// adding to or removing from the returned list changes this object's contents; it is null
        /// until assigned.
        /// </summary>
        public List<ListKomponenGaji> _ListKomponenGajis
        {
            get
            {
                return b_ListKomponenGaji;
            }
            set
            {
                b_ListKomponenGaji = value;
            }
        }
        public string KodeUser
        {
            get
            {
                return b_KodeUser;
            }
            set
            {
                b_KodeUser = value;
            }
        }
        public string Pass
        {
            get
            {
                return b_Pass;
            }
            set
            {
                b_Pass = value;
            }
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
        public string KodeGudang
        {
            get
            {
                return b_KodeGudang;
            }
            set
            {
                b_KodeGudang = value;
            }
        }
        public string KodeKas
        {
            get
            {
                return b_KodeKas;
            }
            set
            {
                b_KodeKas = value;
            }
        }
        public string IdJenisUser
        {
            get
            {
                return b_IdJenisUser;
            }
            set
            {
                b_IdJenisUser = value;
            }
        }
        public string StatusGudang
        {
            get
            {
                return b_StatusGudang;
            }
            set
            {
                b_StatusGudang = value;
            }
        }
        public string StatusKas
        {
            get
            {
                return b_StatusKas;
            }
            set
            {
                b_StatusKas = value;
            }
        }
        public string Status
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
        public string StatusGantiTanggal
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
        public string StatusIzinkanHapusItem
        {
            get
            {
                return b_StatusIzinkanHapusItem;
            }
            set
            {
                b_StatusIzinkanHapusItem = value;
            }
        }
        public string AksesDashBoard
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
        public string StatusAturStok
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
        public string StatusPerbaikanBarang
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
    /// <summary>
    /// One entry of the list above: an int No, a name, a double Jumlah and a string id.
    /// KomponenGajiDT and KomponenGajiTUHL declare these four members and more, but nothing here
    /// converts between them.
    /// </summary>
    public class ListKomponenGaji
    {
        /// <summary>
        /// No is stored as given; nothing here numbers the entries in a list.
        /// </summary>
        int b_No;
        string b_KomponenGaji;
        /// <summary>
        /// double, so values such as 0.1 are not exact, and totals over many entries may show small
        /// rounding differences.
        /// </summary>
        double b_Jumlah;
        /// <summary>
        /// Kept as text even where it looks numeric.
        /// </summary>
        string b_IDKomponenGaji;

        /// <summary>
        /// Creates an entry with No 0, Jumlah 0 and null strings.
        /// </summary>
        public ListKomponenGaji()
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
    }
}
