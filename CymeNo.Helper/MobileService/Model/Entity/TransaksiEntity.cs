/*
 * Defines plain data holders for transaction rows and two sets of column positions. TransaksiDT,
 * TransaksiPenjualanDT and TransaksiTukarTambah each pair a private b_ field with a public get/set
 * property that reads and writes it directly, with no checks, conversion or events. A fresh
 * instance therefore holds null strings, zero numbers and DateTime.MinValue until something
 * assigns them. NumberCellTransaksi and NumberCellTransaksiKas carry no instance data; they expose
 * static int positions. NumberCellTransaksi lists its ten positions in the same order as
 * TransaksiDT's ten properties, the last being User against KodeUser. No type here calls another,
 * so pairing a position class with a row class is left to the code that uses them.
 */
using System;

namespace MobileService.Model.Entity
{
    //TransaksiDT
    public class TransaksiDT
    {
        /// <summary>
        /// Backing fields for TransaksiDT; each property below returns and assigns exactly one of
        /// these, so a field and its property always hold the same value. Payment is the single
        /// string Bayar here, whereas TransaksiPenjualanDT splits it into four doubles.
        /// </summary>
        private int b_No;
        /// <summary>
        /// A DateTime cannot be null, so an unset Tanggal reads as DateTime.MinValue, which callers
        /// must tell apart from a real date.
        /// </summary>
        private DateTime b_Tanggal;
        private string b_Nomor;
        private string b_NoBukti;
        private string b_Pelanggan;
        private string b_JenisTransaksi;
        private double b_Total;
        /// <summary>
        /// Bayar is text, not a number, so any arithmetic with Total needs the caller to parse it
        /// first.
        /// </summary>
        private string b_Bayar;
        private string b_Keterangan;
        /// <summary>
        /// Sits at position NumberCellTransaksi.User (9), though the names differ.
        /// </summary>
        private string b_KodeUser;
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

        public DateTime Tanggal
        {
            get
            {
                return b_Tanggal;
            }
            set
            {
                b_Tanggal = value;
            }
        }

        public string Nomor
        {
            get
            {
                return b_Nomor;
            }
            set
            {
                b_Nomor = value;
            }
        }

        public string NoBukti
        {
            get
            {
                return b_NoBukti;
            }
            set
            {
                b_NoBukti = value;
            }
        }

        public string Pelanggan
        {
            get
            {
                return b_Pelanggan;
            }
            set
            {
                b_Pelanggan = value;
            }
        }

        public string JenisTransaksi
        {
            get
            {
                return b_JenisTransaksi;
            }
            set
            {
                b_JenisTransaksi = value;
            }
        }

        public double Total
        {
            get
            {
                return b_Total;
            }
            set
            {
                b_Total = value;
            }
        }

        public string Bayar
        {
            get
            {
                return b_Bayar;
            }
            set
            {
                b_Bayar = value;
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
    }

    //TransaksiPenjualanDT
    public class TransaksiPenjualanDT
    {
        /// <summary>
        /// Same leading fields as TransaksiDT, but Bayar is replaced by four double amounts Tunai,
        /// Kredit, KartuDebet and KartuKredit, each starting at 0.
        /// </summary>
        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nomor;
        private string b_NoBukti;
        private string b_Pelanggan;
        private string b_JenisTransaksi;
        /// <summary>
        /// Nothing ties Total to the four amounts below: the class neither sums them nor checks
        /// that, say, Tunai 60 plus Kredit 40 matches a Total of 100. Each reads back only what was
        /// last assigned.
        /// </summary>
        private double b_Total;
        private double b_Tunai;
        private double b_Kredit;
        private double b_KartuDebet;
        private double b_KartuKredit;
        private string b_Keterangan;
        private string b_KodeUser;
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

        public DateTime Tanggal
        {
            get
            {
                return b_Tanggal;
            }
            set
            {
                b_Tanggal = value;
            }
        }

        public string Nomor
        {
            get
            {
                return b_Nomor;
            }
            set
            {
                b_Nomor = value;
            }
        }

        public string NoBukti
        {
            get
            {
                return b_NoBukti;
            }
            set
            {
                b_NoBukti = value;
            }
        }

        public string Pelanggan
        {
            get
            {
                return b_Pelanggan;
            }
            set
            {
                b_Pelanggan = value;
            }
        }

        public string JenisTransaksi
        {
            get
            {
                return b_JenisTransaksi;
            }
            set
            {
                b_JenisTransaksi = value;
            }
        }

        public double Total
        {
            get
            {
                return b_Total;
            }
            set
            {
                b_Total = value;
            }
        }

        public double Tunai
        {
            get
            {
                return b_Tunai;
            }
            set
            {
                b_Tunai = value;
            }
        }

        public double Kredit
        {
            get
            {
                return b_Kredit;
            }
            set
            {
                b_Kredit = value;
            }
        }

        public double KartuDebet
        {
            get
            {
                return b_KartuDebet;
            }
            set
            {
                b_KartuDebet = value;
            }
        }

        public double KartuKredit
        {
            get
            {
                return b_KartuKredit;
            }
            set
            {
                b_KartuKredit = value;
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
    }

    //TransaksiTukarTambah
    public class TransaksiTukarTambah
    {
        /// <summary>
        /// JumlahJual and JumlahBeli each have their own Gudang field. Selisih is stored
        /// independently rather than computed, so with JumlahJual 500 and JumlahBeli 300 it still
        /// reads 0 until a caller assigns it.
        /// </summary>
        private int b_No;
        private DateTime b_Tanggal;
        private string b_Nomor;
        private double b_JumlahJual;
        private double b_JumlahBeli;
        /// <summary>
        /// The fields are spelled b_Gudangjual and b_Gudangbeli with a lower-case letter after
        /// Gudang, while the properties are GudangJual and GudangBeli; search by the right spelling
        /// when editing.
        /// </summary>
        private string b_Gudangjual;
        private string b_Gudangbeli;
        private double b_Selisih;
        private string b_Keterangan;
        /// <summary>
        /// This class names the field User where the other two row classes use KodeUser, so code
        /// mapping by property name must handle both spellings.
        /// </summary>
        private string b_User;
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
        public DateTime Tanggal
        {
            get
            {
                return b_Tanggal;
            }
            set
            {
                b_Tanggal = value;
            }
        }

        public string Nomor
        {
            get
            {
                return b_Nomor;
            }
            set
            {
                b_Nomor = value;
            }
        }

        public double JumlahJual
        {
            get
            {
                return b_JumlahJual;
            }
            set
            {
                b_JumlahJual = value;
            }
        }

        public double JumlahBeli
        {
            get
            {
                return b_JumlahBeli;
            }
            set
            {
                b_JumlahBeli = value;
            }
        }

        public string GudangJual
        {
            get
            {
                return b_Gudangjual;
            }
            set
            {
                b_Gudangjual = value;
            }
        }

        public string GudangBeli
        {
            get
            {
                return b_Gudangbeli;
            }

            set
            {
                b_Gudangbeli = value;
            }
        }

        public double Selisih
        {
            get
            {
                return b_Selisih;
            }
            set
            {
                b_Selisih = value;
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

        public string User
        {
            get
            {
                return b_User;
            }
            set
            {
                b_User = value;
            }
        }
    }

    //Cell Transaksi
    public class NumberCellTransaksi
    {
        /// <summary>
        /// Positions 0 through 9 for TransaksiDT-shaped rows. These are static fields, not
        /// constants, so any assignment is shared by every reader in the process. Setting Total to
        /// 7, for example, would make it collide with Bayar.
        /// </summary>
        public static int No = 0;
        public static int Tanggal = 1;
        public static int Nomor = 2;
        public static int NoBukti = 3;
        public static int Pelanggan = 4;
        public static int JenisTransaksi = 5;
        public static int Total = 6;
        public static int Bayar = 7;
        public static int Keterangan = 8;
        public static int User = 9;
    }

    //Cell TransaksiKas
    public class NumberCellTransaksiKas
    {
        /// <summary>
        /// This layout has eight positions, 0 through 7, and puts JenisKas at 4 where
        /// NumberCellTransaksi has Pelanggan. Total is therefore 5 here but 6 there, so take each
        /// position from the class that matches the row layout in use.
        /// </summary>
        public static int No = 0;
        public static int Tanggal = 1;
        public static int Nomor = 2;
        public static int NoBukti = 3;
        public static int JenisKas = 4;
        public static int Total = 5;
        public static int Keterangan = 6;
        public static int User = 7;
    }
}
