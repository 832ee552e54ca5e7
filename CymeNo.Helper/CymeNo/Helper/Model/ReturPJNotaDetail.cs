/*
 * Defines plain data holders: classes that each hold one record, and detail classes whose rows
 * ReturPBNota, ReturPBNotaEmas and ReturKembaliBarang keep in list properties. No type here has
 * behaviour. Each property only reads or writes one value, with no validation, conversion or
 * calculation, so totals, discounts and taxes must be worked out and kept consistent by the code
 * that fills them. Most classes use explicit private backing fields and double for money.
 * ReturKembaliBarang and DetailReturKembaliBarang use auto-properties and decimal instead, so
 * values crossing between the two groups need conversion.
 */
using System;
using System.Collections.Generic;

namespace CymeNo.Helper.Model
{
   /// <summary>
   /// Holds one detail row as independent values. The quantities JumlahJual, JumlahRetur and Jumlah
   /// are kept as strings, and money values as double. Callers must parse the quantities
   /// themselves, and nothing here rejects text that is not a number. The empty constructor leaves
   /// every string null, every double 0 and CBRetur false, so a row that is created but not filled
   /// reads as unflagged with zero amounts.
   /// </summary>
   public class ReturPJNotaDetail
    {
        /// <summary>
        /// Backing field for No. It is an int, so it starts at 0 and, unlike the quantity fields,
        /// needs no parsing.
        /// </summary>
        private int b_No;
        private string b_KodeBarang;
        private string b_Nama;
        private string b_KodePegawai;
        /// <summary>
        /// JumlahJual, JumlahRetur and Jumlah are three separate strings. Nothing here checks that
        /// one is not larger than another or keeps them in step, so any such rule belongs to the
        /// code that sets them.
        /// </summary>
        private string b_JumlahJual;
        /// <summary>
        /// Backing field for CBRetur. It is a plain bool with no link to JumlahRetur: setting the
        /// flag changes no quantity, and a row can carry a return quantity while the flag is false.
        /// </summary>
        private bool b_CBRetur;
        private string b_JumlahRetur;
        private string b_Jumlah;
        private string b_Satuan;
        /// <summary>
        /// DiskonPersen and DiskonItem, like PajakPersen and PajakRp, are stored side by side with
        /// no formula between them. If a caller changes a percent, the matching amount keeps its
        /// old value until the caller recomputes it. JumlahHarga is likewise never derived from
        /// HargaJual here.
        /// </summary>
        private double b_HargaJual;
        private double b_DiskonTotal;
        private double b_DiskonItem;
        private double b_DiskonPersen;
        private double b_PajakRp;
        private double b_PajakPersen;
        private double b_JumlahHarga;
        /// <summary>
        /// IDSatuan is a string here, while DetailReturKembaliBarang stores IdSatuan as Int32.
        /// Copying between the two needs int parsing, and int.Parse throws FormatException on
        /// non-numeric text.
        /// </summary>
        private string b_IDSatuan;
        private string b_Serial;

        public ReturPJNotaDetail()
        { 
        }
        public int No { get { return b_No; } set { b_No = value; } }
        public string KodeBarang { get { return b_KodeBarang; } set { b_KodeBarang = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string KodePegawai { get { return b_KodePegawai; } set { b_KodePegawai = value; } }
        public string JumlahJual { get { return b_JumlahJual; } set { b_JumlahJual = value; } }
        public bool CBRetur { get { return b_CBRetur; } set { b_CBRetur = value; } }
        public string JumlahRetur { get { return b_JumlahRetur; } set { b_JumlahRetur = value; } }
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public double DiskonTotal { get { return b_DiskonTotal; } set { b_DiskonTotal = value; } }
        public double DiskonItem { get { return b_DiskonItem; } set { b_DiskonItem = value; } }
        public double PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public double PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public double JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public string Serial { get { return b_Serial; } set { b_Serial = value; } }

    }

    /// <summary>
    /// Has the same shape as ReturPJNotaDetail with three differences: it adds Kadar and Ongkos as
    /// doubles, and it has Barcode where the other has Serial. Kadar is numeric here, but KadarEmas
    /// in ReturPBNotaDetailEmas is a string, so code handling both kinds of row cannot share one
    /// conversion path for that value.
    /// </summary>
    public class ReturPJNotaDetailEmas
    {
        private int b_No;
        private string b_KodeBarang;
        private string b_Nama;
        private string b_KodePegawai;
        private double b_Kadar;
        private string b_JumlahJual;
        private bool b_CBRetur;
        private string b_JumlahRetur;
        private string b_Jumlah;
        private string b_Satuan;
        private double b_HargaJual;
        /// <summary>
        /// Ongkos sits beside HargaJual as a separate double. Nothing here adds it into
        /// JumlahHarga, so any total that should include it must be computed by the caller.
        /// </summary>
        private double b_Ongkos;
        private double b_DiskonTotal;
        private double b_DiskonItem;
        private double b_DiskonPersen;
        private double b_PajakRp;
        private double b_PajakPersen;
        private double b_JumlahHarga;
        private string b_IDSatuan;
        /// <summary>
        /// Barcode takes the place of the Serial field of ReturPJNotaDetail. Code that reads Serial
        /// generically from detail rows finds no such property on this type.
        /// </summary>
        private string b_Barcode;

        public ReturPJNotaDetailEmas()
        { 
        }
        public int No { get { return b_No; } set { b_No = value; } }
        public string KodeBarang { get { return b_KodeBarang; } set { b_KodeBarang = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string KodePegawai { get { return b_KodePegawai; } set { b_KodePegawai = value; } }
        public double Kadar { get { return b_Kadar; } set { b_Kadar = value; } }
        public string JumlahJual { get { return b_JumlahJual; } set { b_JumlahJual = value; } }
        public bool CBRetur { get { return b_CBRetur; } set { b_CBRetur = value; } }
        public string JumlahRetur { get { return b_JumlahRetur; } set { b_JumlahRetur = value; } }
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
        public double Ongkos { get { return b_Ongkos; } set { b_Ongkos = value; } }
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public double DiskonTotal { get { return b_DiskonTotal; } set { b_DiskonTotal = value; } }
        public double DiskonItem { get { return b_DiskonItem; } set { b_DiskonItem = value; } }
        public double PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public double PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public double JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }

    }
    /// <summary>
    /// Holds one record keyed by Nomor, with a second number in NomorPenjualan, several code
    /// strings, two dates and a set of money totals. The totals are independent doubles. SubTotal,
    /// PotonganRp, PPnRp, Biayalain and TotalHarga are not combined anywhere in this class, so
    /// TotalHarga reads 0 until a caller assigns it, even when the other amounts are set.
    /// </summary>
    public class ReturPJTUHL
    {
        private string b_Nomor;
        private string b_NomorPenjualan;
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeKas;
        private string b_KodePelanggan;
        private string b_KodeSales;
        private string b_KodeTransaksi;
        private string b_KodeUser;
        private string b_IDShift;
        /// <summary>
        /// Backing field for the NoBukti property. The field name differs from the property name,
        /// so a search for b_NoBukti finds nothing in this class, and serializers or binders
        /// working on properties see this value as NoBukti.
        /// </summary>
        private string b_Invoice;
        /// <summary>
        /// Tanggal and TglKembali start as DateTime.MinValue because the constructor sets neither.
        /// An unfilled record therefore cannot be told apart from one deliberately given
        /// DateTime.MinValue.
        /// </summary>
        private DateTime b_Tanggal;
        private DateTime b_TglKembali;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_Biayalain;
        private double b_TotalHarga;
        private string b_Keterangan;
        /// <summary>
        /// Status and ItemRetur are free strings, with no fixed set of values checked here.
        /// ReturKembaliBarang, by contrast, stores StatusRetur as an Int32.
        /// </summary>
        private string b_Status;
        private string b_ItemRetur;

        public ReturPJTUHL()
        {
        }

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string NomorPenjualan { get { return b_NomorPenjualan; } set { b_NomorPenjualan = value; } }
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        /// <summary>
        /// IDShift is a string here but an Int32 named IdShift in ReturKembaliBarang. Moving it
        /// across needs parsing in one direction and ToString in the other.
        /// </summary>
        public string IDShift { get { return b_IDShift; } set { b_IDShift = value; } }
        public string NoBukti { get { return b_Invoice; } set { b_Invoice = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime TglKembali { get { return b_TglKembali; } set { b_TglKembali = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double Biayalain { get { return b_Biayalain; } set { b_Biayalain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string Status { get { return b_Status; } set { b_Status = value; } }
        public string ItemRetur { get { return b_ItemRetur; } set { b_ItemRetur = value; } }
    }

    /// <summary>
    /// Holds one nota with its totals and a list of ReturPBNotaDetail rows in ListDetail. Unlike
    /// ReturPBTUHL, it has no Nomor or date of its own. The constructor does not create the list,
    /// so ListDetail is null until assigned, and calling ListDetail.Add on a fresh instance throws
    /// NullReferenceException.
    /// </summary>
    public class ReturPBNota
    {
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeSupplier;
        private string b_KodeSopir;
        private string b_KodeTransaksi;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_Biayalain;
        private double b_TotalHarga;
        /// <summary>
        /// Kembali and UangMuka are plain doubles with no relation to TotalHarga here. For example,
        /// with TotalHarga 100 and UangMuka 30, nothing here derives any third figure such as 70,
        /// so whatever balance the caller needs must be worked out outside this class.
        /// </summary>
        private double b_Kembali;
        private double b_UangMuka;
        /// <summary>
        /// StatusPembelian and StatusBiaya are unchecked strings. Any value, including null, is
        /// accepted and returned unchanged.
        /// </summary>
        private string b_StatusPembelian;
        private string b_StatusBiaya;
        private string b_Keterangan;        
        private List<ReturPBNotaDetail> b_ListDetail;

        public ReturPBNota()
        {
        }

        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeSupplier { get { return b_KodeSupplier; } set { b_KodeSupplier = value; } }
        public string KodeSopir { get { return b_KodeSopir; } set { b_KodeSopir = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double Biayalain { get { return b_Biayalain; } set { b_Biayalain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Kembali { get { return b_Kembali; } set { b_Kembali = value; } }
        public double UangMuka { get { return b_UangMuka; } set { b_UangMuka = value; } }
        public string StatusPembelian { get { return b_StatusPembelian; } set { b_StatusPembelian = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        /// <summary>
        /// The getter returns the stored list itself, not a copy, so items added or removed through
        /// it change this nota. Assigning a new list replaces the old one, and two notas given the
        /// same list share every change.
        /// </summary>
        public List<ReturPBNotaDetail> ListDetail { get { return b_ListDetail; } set { b_ListDetail = value; } }       
    }

    /// <summary>
    /// A field-for-field copy of ReturPBNota, except that ListDetail holds ReturPBNotaDetailEmas
    /// rows. The two classes share no base type or interface, so code that processes both must be
    /// written twice, and a field added to one does not appear in the other.
    /// </summary>
    public class ReturPBNotaEmas
    {
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeSupplier;
        private string b_KodeSopir;
        private string b_KodeTransaksi;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_Biayalain;
        private double b_TotalHarga;
        private double b_Kembali;
        private double b_UangMuka;
        private string b_StatusPembelian;
        private string b_StatusBiaya;
        private string b_Keterangan;
        private List<ReturPBNotaDetailEmas> b_ListDetail;

        public ReturPBNotaEmas()
        {
        }

        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeSupplier { get { return b_KodeSupplier; } set { b_KodeSupplier = value; } }
        public string KodeSopir { get { return b_KodeSopir; } set { b_KodeSopir = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double Biayalain { get { return b_Biayalain; } set { b_Biayalain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Kembali { get { return b_Kembali; } set { b_Kembali = value; } }
        public double UangMuka { get { return b_UangMuka; } set { b_UangMuka = value; } }
        public string StatusPembelian { get { return b_StatusPembelian; } set { b_StatusPembelian = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public List<ReturPBNotaDetailEmas> ListDetail { get { return b_ListDetail; } set { b_ListDetail = value; } }
    }

    /// <summary>
    /// Counterpart of ReturPJNotaDetail with JumlahBeli and HargaBeli in place of JumlahJual and
    /// HargaJual, and without KodePegawai. The string quantities and the unlinked discount and tax
    /// pairs follow the same rules as there.
    /// </summary>
    public class ReturPBNotaDetail
    {
        private int b_No;
        private string b_KodeBarang;
        private string b_Nama;
        private string b_JumlahBeli;
        private bool b_CBRetur;
        private string b_JumlahRetur;
        private string b_Jumlah;
        private string b_Satuan;
        private double b_HargaBeli;
        private double b_DiskonTotal;
        private double b_DiskonItem;
        private double b_DiskonPersen;
        private double b_PajakRp;
        private double b_PajakPersen;
        private double b_JumlahHarga;
        private string b_IDSatuan;
        private string b_Serial;

        public ReturPBNotaDetail()
        {
        }
        public int No { get { return b_No; } set { b_No = value; } }
        public string KodeBarang { get { return b_KodeBarang; } set { b_KodeBarang = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string JumlahBeli { get { return b_JumlahBeli; } set { b_JumlahBeli = value; } }
        public bool CBRetur { get { return b_CBRetur; } set { b_CBRetur = value; } }
        public string JumlahRetur { get { return b_JumlahRetur; } set { b_JumlahRetur = value; } }
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public double DiskonTotal { get { return b_DiskonTotal; } set { b_DiskonTotal = value; } }
        public double DiskonItem { get { return b_DiskonItem; } set { b_DiskonItem = value; } }
        public double PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public double PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public double JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public string Serial { get { return b_Serial; } set { b_Serial = value; } }
    }

    /// <summary>
    /// Variant of ReturPBNotaDetail that adds KadarEmas as a string and has no Serial. It also
    /// lacks the Ongkos and Barcode found in ReturPJNotaDetailEmas, so the two Emas detail types
    /// are not interchangeable.
    /// </summary>
    public class ReturPBNotaDetailEmas
    {
        private int b_No;
        private string b_KodeBarang;
        private string b_Nama;
        private string b_JumlahBeli;
        /// <summary>
        /// Stored as text. Code comparing it with ReturPJNotaDetailEmas.Kadar, which is a double,
        /// must parse it first, and text that is not a number makes double.Parse throw
        /// FormatException.
        /// </summary>
        private string b_KadarEmas;
        private bool b_CBRetur;
        private string b_JumlahRetur;
        private string b_Jumlah;
        private string b_Satuan;
        private double b_HargaBeli;
        private double b_DiskonTotal;
        private double b_DiskonItem;
        private double b_DiskonPersen;
        private double b_PajakRp;
        private double b_PajakPersen;
        private double b_JumlahHarga;
        private string b_IDSatuan;

        public ReturPBNotaDetailEmas()
        {
        }
        public int No { get { return b_No; } set { b_No = value; } }
        public string KodeBarang { get { return b_KodeBarang; } set { b_KodeBarang = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string JumlahBeli { get { return b_JumlahBeli; } set { b_JumlahBeli = value; } }
        public string KadarEmas { get { return b_KadarEmas; } set { b_KadarEmas = value; } }
        public bool CBRetur { get { return b_CBRetur; } set { b_CBRetur = value; } }
        public string JumlahRetur { get { return b_JumlahRetur; } set { b_JumlahRetur = value; } }
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public double DiskonTotal { get { return b_DiskonTotal; } set { b_DiskonTotal = value; } }
        public double DiskonItem { get { return b_DiskonItem; } set { b_DiskonItem = value; } }
        public double PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public double PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public double JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
    }

    /// <summary>
    /// Mirrors ReturPJTUHL, with NomorPembelian and KodeSupplier in place of NomorPenjualan and
    /// KodePelanggan. It splits the single Status into StatusRetur and StatusNota and adds an
    /// ItemMinimal string. Unlike ReturPJTUHL, its NoBukti property is backed by a field of the
    /// same name.
    /// </summary>
    public class ReturPBTUHL
    {
        private string b_Nomor;
        private string b_NomorPembelian;
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeKas;
        private string b_KodeSupplier;
        private string b_KodeSales;
        private string b_KodeTransaksi;
        private string b_KodeUser;
        private string b_IDShift;
        private string b_NoBukti;
        private DateTime b_Tanggal;
        private DateTime b_TglKembali;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_Biayalain;
        private double b_TotalHarga;
        private string b_Keterangan;
        private string b_StatusRetur;
        private string b_StatusNota;
        private string b_ItemRetur;
        /// <summary>
        /// ItemMinimal is a string like ItemRetur. No comparison between the two happens here, so
        /// any rule linking them is up to the caller.
        /// </summary>
        private string b_ItemMinimal;

        public ReturPBTUHL()
        {
        }

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string NomorPembelian { get { return b_NomorPembelian; } set { b_NomorPembelian = value; } }
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string KodeSupplier { get { return b_KodeSupplier; } set { b_KodeSupplier = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        public string IDShift { get { return b_IDShift; } set { b_IDShift = value; } }
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime TglKembali { get { return b_TglKembali; } set { b_TglKembali = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double Biayalain { get { return b_Biayalain; } set { b_Biayalain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string StatusRetur { get { return b_StatusRetur; } set { b_StatusRetur = value; } }
        public string StatusNota { get { return b_StatusNota; } set { b_StatusNota = value; } }
        public string ItemRetur { get { return b_ItemRetur; } set { b_ItemRetur = value; } }
        public string ItemMinimal { get { return b_ItemMinimal; } set { b_ItemMinimal = value; } }
    }

    /// <summary>
    /// Uses auto-properties and decimal money values rather than backing fields and double. decimal
    /// keeps base-10 amounts exact: 0.1 plus 0.2 gives exactly 0.3 as decimal but not as double. No
    /// implicit conversion exists between double and decimal, so values copied in from the
    /// double-based classes need explicit casts. A cast of NaN, infinity or an out-of-range double
    /// throws OverflowException.
    /// </summary>
    public class ReturKembaliBarang
    {
        public String Nomor { get; set; }
        public String KodeCabang { get; set; }
        public String KodeGudang { get; set; }
        public String KodeKas { get; set; }
        public String KodePelanggan { get; set; }
        public String KodeSales { get; set; }
        public String KodeTransaksi { get; set; }
        public String KodeUser { get; set; }
        /// <summary>
        /// A new instance has IdShift 0, which cannot be told apart from a shift explicitly
        /// numbered 0.
        /// </summary>
        public Int32 IdShift { get; set; }

        /// <summary>
        /// Preset to the literal "OTOMATIS" by the property initializer, so a new instance never
        /// has a null NoBukti unless a caller assigns null. Code that needs to know whether a
        /// caller supplied a value must compare against that literal.
        /// </summary>
        public String NoBukti { get; set; } = "OTOMATIS";

        public DateTime Tanggal { get; set; }
        /// <summary>
        /// Named TanggalKembali here but TglKembali in the older classes, so property-name mapping
        /// between them does not match this pair automatically.
        /// </summary>
        public DateTime TanggalKembali { get; set; }

        /// <summary>
        /// TotalRetur and SubtotalTukar are separate decimals with no formula linking them to
        /// TotalHarga. For instance, TotalRetur 50 and SubtotalTukar 80 leave TotalHarga at 0 until
        /// the caller sets it.
        /// </summary>
        public decimal TotalRetur { get; set; }

        public decimal SubtotalTukar { get; set; }

        public decimal PotonganRp { get; set; }

        public decimal PotonganPersen { get; set; }

        public decimal PpnRp { get; set; }

        public decimal PpnPersen { get; set; }

        public decimal BiayaLain { get; set; }

        public decimal TotalHarga { get; set; }

        public String Keterangan { get; set; }

        /// <summary>
        /// StatusRetur is an Int32 here but a string in ReturPBTUHL. Carrying a status across needs
        /// a parse, which throws FormatException for non-numeric text.
        /// </summary>
        public Int32 StatusRetur { get; set; }

        /// <summary>
        /// The explicit = 0 gives the same value decimal already defaults to, so a new instance
        /// reads 0 either way.
        /// </summary>
        public decimal Kembali { get; set; } = 0;

        /// <summary>
        /// Tunai is not compared with TotalHarga or used to set Kembali here. For example, with
        /// TotalHarga 70 and Tunai 100, Kembali still reads 0 until a caller assigns it.
        /// </summary>
        public decimal Tunai { get; set; }

        /// <summary>
        /// Null until assigned. It accepts any IList implementation, including an array, whose Add
        /// throws NotSupportedException, so callers that append rows need a growable list such as
        /// List.
        /// </summary>
        public IList<DetailReturKembaliBarang> DetailreturKembaliBarang { get; set; }
    }

    /// <summary>
    /// Detail row for ReturKembaliBarang, using auto-properties and decimal. Each row carries its
    /// own NomorRetur, NomorPenjualan and NoBukti strings. Nothing here copies them from the parent
    /// record, so a caller adding rows must fill them.
    /// </summary>
    public class DetailReturKembaliBarang
    {
        public String NomorRetur { get; set; }
        public String NomorPenjualan { get; set; }
        public String NoBukti { get; set; }

        public String KodeBarang { get; set; }
        public String KodePegawai { get; set; }

        /// <summary>
        /// An Int32 that starts at 0. Values coming from the string IDSatuan of the older detail
        /// classes need parsing first.
        /// </summary>
        public Int32 IdSatuan { get; set; }

        /// <summary>
        /// Jumlah is a decimal here rather than a string, so it needs no parsing once set and can
        /// hold fractional quantities such as 1.5.
        /// </summary>
        public decimal Jumlah { get; set; }
        /// <summary>
        /// Posisi is not checked for uniqueness or order across the rows of a list, so two rows may
        /// share a value.
        /// </summary>
        public Int32 Posisi { get; set; }

        /// <summary>
        /// As in the older detail classes, the discount and tax amounts are stored without a
        /// formula between them, and JumlahHarga is not derived from HargaJual and Jumlah. With
        /// HargaJual 10 and Jumlah 3, JumlahHarga stays 0 until assigned rather than becoming 30.
        /// </summary>
        public decimal HargaJual { get; set; }
        public decimal DiskonTotal { get; set; }
        public decimal DiskonItem { get; set; }
        public decimal DiskonPersen { get; set; }
        public decimal PajakRp { get; set; }
        public decimal PajakPersen { get; set; }
        public decimal JumlahHarga { get; set; }
        public String Serial { get; set; }
    }
}
