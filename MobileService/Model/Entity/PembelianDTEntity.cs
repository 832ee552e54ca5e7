/*
 * Declares the header records OPembelianDT, OPembelianDTEmas and OPembelianDB plus the line record
 * PembelianDTEmas, all built from private b_ fields behind get/set properties with empty
 * constructors. OPembelianDT and OPembelianDTEmas share the same 23 scalar fields and differ only
 * in the element type of ItemJual, List<PembelianDT> versus List<PembelianDTEmas>. Both lists
 * start null, since neither constructor creates them. OPembelianDB carries codes such as
 * KodeCabang, KodeKas, KodeUser and IDShift instead of Supplier, Gudang and Alamat, and holds its
 * lines in the string ItemBeli. No total is computed anywhere; SubTotal, PPnRp, TotalHarga and the
 * rest hold whatever a caller assigns.
 */
using System;
using System.Collections.Generic;

namespace MobileService.Model.Entity
{
    /// <summary>
    /// Header that keeps display values (Supplier, Gudang, Alamat) beside their codes, plus its
    /// PembelianDT lines in ItemJual.
    /// </summary>
    public class OPembelianDT
    {
        #region Declare

        private string b_Nomor;
        private string b_NoBukti;
        private string b_Supplier;
        private string b_KodeSupplier;
        private string b_Gudang;
        private string b_KodeGudang;
        private string b_Alamat;
        private string b_Keterangan;
        /// <summary>
        /// StatusOrder and StatusBiaya are strings, but StatusPPn and StatusHitungPPn are ints.
        /// OPembelianDB declares all four with the same types, so values copy across without
        /// conversion.
        /// </summary>
        private string b_StatusOrder;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusBiaya;
        /// <summary>
        /// Both DateTimes default to DateTime.MinValue, so a header built without TglKirim carries
        /// that value rather than null.
        /// </summary>
        private DateTime b_Tanggal;
        private DateTime b_TglKirim;
        private double b_Tunai;
        private double b_Kredit;
        /// <summary>
        /// The amount fields are independent doubles. Setting PotonganPersen does not change
        /// PotonganRp, and setting SubTotal does not change TotalHarga; each reads back exactly
        /// what was last assigned, or 0 if never set.
        /// </summary>
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        /// <summary>
        /// Starts null because the constructor creates no list. A caller must assign a list before
        /// calling ItemJual.Add, or a NullReferenceException follows.
        /// </summary>
        private List<PembelianDT> b_ItemJual;
        #endregion

        #region Constructor

        public OPembelianDT()
        {
            
        }
        #endregion

        #region Property

        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }

        public string KodeSupplier
        {
            get { return b_KodeSupplier; }
            set { b_KodeSupplier = value; }
        }

        public string Gudang
        {
            get { return b_Gudang; }
            set { b_Gudang = value; }
        }

        public string KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }

        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string StatusOrder
        {
            get { return b_StatusOrder; }
            set { b_StatusOrder = value; }
        }

        public int StatusPPn
        {
            get { return b_StatusPPn; }
            set { b_StatusPPn = value; }
        }

        public int StatusHitungPPn
        {
            get { return b_StatusHitungPPn; }
            set { b_StatusHitungPPn = value; }
        }

        public string StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public DateTime TglKirim
        {
            get { return b_TglKirim; }
            set { b_TglKirim = value; }
        }

        public double Tunai
        {
            get { return b_Tunai; }
            set { b_Tunai = value; }
        }

        public double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }

        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }

        public double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }

        public double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }

        public double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }

        public double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }

        public double BiayaLain
        {
            get { return b_BiayaLain; }
            set { b_BiayaLain = value; }
        }

        public double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so adding or removing items through the
        /// returned reference changes this header's lines.
        /// </summary>
        public List<PembelianDT> ItemJual
        {
            get { return b_ItemJual; }
            set { b_ItemJual = value; }
        }
        #endregion
    }

    /// <summary>
    /// Field-for-field the same as OPembelianDT except that ItemJual holds PembelianDTEmas. The two
    /// classes share no code, so a field added to one does not appear in the other.
    /// </summary>
    public class OPembelianDTEmas
    {
        #region Declare

        private string b_Nomor;
        private string b_NoBukti;
        private string b_Supplier;
        private string b_KodeSupplier;
        private string b_Gudang;
        private string b_KodeGudang;
        private string b_Alamat;
        private string b_Keterangan;
        private string b_StatusOrder;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusBiaya;
        private DateTime b_Tanggal;
        private DateTime b_TglKirim;
        private double b_Tunai;
        private double b_Kredit;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        /// <summary>
        /// Null until assigned, exactly as in OPembelianDT.
        /// </summary>
        private List<PembelianDTEmas> b_ItemJual;
        #endregion

        #region Constructor

        public OPembelianDTEmas()
        {

        }
        #endregion

        #region Property

        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }

        public string KodeSupplier
        {
            get { return b_KodeSupplier; }
            set { b_KodeSupplier = value; }
        }

        public string Gudang
        {
            get { return b_Gudang; }
            set { b_Gudang = value; }
        }

        public string KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }

        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string StatusOrder
        {
            get { return b_StatusOrder; }
            set { b_StatusOrder = value; }
        }

        public int StatusPPn
        {
            get { return b_StatusPPn; }
            set { b_StatusPPn = value; }
        }

        public int StatusHitungPPn
        {
            get { return b_StatusHitungPPn; }
            set { b_StatusHitungPPn = value; }
        }

        public string StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public DateTime TglKirim
        {
            get { return b_TglKirim; }
            set { b_TglKirim = value; }
        }

        public double Tunai
        {
            get { return b_Tunai; }
            set { b_Tunai = value; }
        }

        public double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }

        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }

        public double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }

        public double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }

        public double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }

        public double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }

        public double BiayaLain
        {
            get { return b_BiayaLain; }
            set { b_BiayaLain = value; }
        }

        public double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }

        public List<PembelianDTEmas> ItemJual
        {
            get { return b_ItemJual; }
            set { b_ItemJual = value; }
        }
        #endregion
    }

    /// <summary>
    /// Flat header holding codes and amounts only. Its lines live in the string ItemBeli rather
    /// than a list, so nothing in this class ties them to PembelianDT or PembelianDTEmas.
    /// </summary>
    public class OPembelianDB
    {
        #region Declare

        private string b_Nomor;
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeKas;
        private string b_KodeSupplier;
        private string b_KodeUser;
        private string b_IDShift;
        private string b_NoBukti;
        private DateTime b_Tanggal;
        private DateTime b_TglKirim;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        private double b_Tunai;
        private double b_Kredit;
        private string b_StatusBiaya;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusOrder;
        private string b_Keterangan;
        /// <summary>
        /// KeteranganHapus appears only in this header; the two list-based headers have no matching
        /// field, so copying into them drops it.
        /// </summary>
        private string b_KeteranganHapus;
        /// <summary>
        /// A single string that starts null; this class defines no format for its contents.
        /// </summary>
        private string b_ItemBeli;
        #endregion

        #region Constructor

        public OPembelianDB()
        {

        }
        #endregion

        #region Property

        public string Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }

        public string KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }

        public string KodeKas
        {
            get { return b_KodeKas; }
            set { b_KodeKas = value; }
        }

        public string KodeSupplier
        {
            get { return b_KodeSupplier; }
            set { b_KodeSupplier = value; }
        }

        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }

        public string IDShift
        {
            get { return b_IDShift; }
            set { b_IDShift = value; }
        }
      
        public string NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public DateTime TglKirim
        {
            get { return b_TglKirim; }
            set { b_TglKirim = value; }
        }

        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }

        public double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }

        public double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }

        public double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }

        public double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }

        public double BiayaLain
        {
            get { return b_BiayaLain; }
            set { b_BiayaLain = value; }
        }

        public double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }

        public double Tunai
        {
            get { return b_Tunai; }
            set { b_Tunai = value; }
        }

        public double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }

        public string StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }

        public int StatusPPn
        {
            get { return b_StatusPPn; }
            set { b_StatusPPn = value; }
        }

        public int StatusHitungPPn
        {
            get { return b_StatusHitungPPn; }
            set { b_StatusHitungPPn = value; }
        }

        public string StatusOrder
        {
            get { return b_StatusOrder; }
            set { b_StatusOrder = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public string KeteranganHapus
        {
            get { return b_KeteranganHapus; }
            set { b_KeteranganHapus = value; }
        }

        public string ItemBeli
        {
            get { return b_ItemBeli; }
            set { b_ItemBeli = value; }
        }
        #endregion
    }

    /// <summary>
    /// Line record in which every value is a string except StatusPajak, the only bool, which starts
    /// false.
    /// </summary>
    public class PembelianDTEmas
    {

        private string b_Nama;
        private string b_Kode;
        private string b_Kadar;
        /// <summary>
        /// BeratAwal and Berat are separate strings, and neither is derived from the other. Parsing
        /// one with double.Parse throws FormatException if it is empty and ArgumentNullException if
        /// it was never set.
        /// </summary>
        private string b_BeratAwal;
        private string b_Berat;
        private string b_Satuan;
        private string b_HargaBeli;
        private string b_Potongan;
        private string b_DiskonPersen;
        private string b_DiskonRp;
        /// <summary>
        /// Stored, not computed from HargaBeli, Berat or the discount fields; it reads back exactly
        /// what was assigned.
        /// </summary>
        private string b_JumlahHarga;
        private string b_IDSatuan;
        private string b_KodePegawai;
        private string b_PajakRp;
        private string b_PajakPersen;
        private bool b_StatusPajak;

        public PembelianDTEmas()
        {

        }

        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }
        public string Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
        }
        public string BeratAwal
        {
            get { return b_BeratAwal; }
            set { b_BeratAwal = value; }
        }
        public string Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        public string HargaBeli
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        public string Potongan
        {
            get { return b_Potongan; }
            set { b_Potongan = value; }
        }
        public string DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }
        public string DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }
        public string JumlahHarga
        {
            get { return b_JumlahHarga; }
            set { b_JumlahHarga = value; }
        }
        public string IDSatuan
        {
            get { return b_IDSatuan; }
            set { b_IDSatuan = value; }
        }
        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }
        public string PajakRp
        {
            get { return b_PajakRp; }
            set { b_PajakRp = value; }
        }
        public string PajakPersen
        {
            get { return b_PajakPersen; }
            set { b_PajakPersen = value; }
        }
        public bool StatusPajak
        {
            get { return b_StatusPajak; }
            set { b_StatusPajak = value; }
        }
    }
}
