/*
 * Declares the data-access contract for Pembelian transactions, their order documents and the item
 * lookups used while entering them. Reads return IList of DT types or DataTable, depending on the
 * method. Writes return string, int or Pesan: SimpanPembelianToko returns Pesan, HapusPembelian
 * returns int, and the order and Hapus methods return string. Several lookups take default*
 * settings as explicit arguments, so the caller supplies them on each call.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IPembelianRepository
    {
        /// <summary>
        /// These two older lookups take tglAwal and tglAkhir as strings. GetListPembelian and the
        /// other list methods take DateTime ranges instead.
        /// </summary>
        IList<Pembelian> GetByNamePembelian(string name, string tglAwal, string tglAkhir);
        IList<Pembelian> GetAllPembelian(string tglAwal, string tglAkhir, string Supplier, string Operator,
            string Tipetransaksi, string Jenistransaksi, string Gudang);
        IList<DetailPembelian> GetDetailPembelian(string nobukti);
        int HapusPembelian(string nobukti, string kodeuser);
        /// <summary>
        /// The trailing default* ints are passed by the caller on every call rather than read by
        /// the repository.
        /// </summary>
        IList<CariBPembelianDT> GetCBPembelian(bool SemuaData, string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian);
        IList<PembelianDT> GetKodeOrBarcodeStokOpname(string Kode, string KodeGudang, int defaultBarangTampilHargaPokok);
        /// <summary>
        /// The Konversi variant below has the same arguments plus IDJenisPelanggan.
        /// </summary>
        IList<PembelianDT> GetKodeOrBarcode(string Kode, string _IDSatuan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli);
        IList<PembelianDT> GetKodeOrBarcodeKonversi(string Kode, string _IDSatuan, string IDJenisPelanggan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli);
        Pesan SimpanPembelianToko(PembelianDB Obj, string enumSimpan);
        DataTable GetListPembelian(string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan);
        IList<OPembelianDT> GetTundaPembelians(string NomorOrder, string defaultPembelianOpsiDiskon);
        DataTable GetKodeNamaBarangPembelian(string Nomor);
        string HapusPembelianToko(PembelianDB Obj);
        IList<TransaksiDT> GetListDataPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan);
        IList<TransaksiDT> GetListOrderPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan);
        IList<PembelianDT> GetGantiSatuan(string Kode, int IDSatuan);
        DataTable GetPembelian(string Nomor);
        DataTable GetCBPembelianSupplier(string Kriteria, string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2, bool TampilkanOrderNol);
        IList<OPembelianDT> GetOPembelians(string NomorOrder);
        /// <summary>
        /// The order writes take a whole DataTable instead of a typed entity. Only the Hapus
        /// variant adds a kodeuser argument.
        /// </summary>
        string SimpanOrderPembelian(DataTable Obj);
        string UbahOrderPembelian(DataTable Obj);
        string HapusOrderPembelian(DataTable Obj, string kodeuser);
        DataTable GetOrderPembelianDetail(string Nomor);
        Pesan GetStatusPembelian(string Nomor);
        string SimpanUbahHargaJual(DataTable Obj);
        DataTable GetPKMSupplier(string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2);
        string UpdateLeadTime(string Leadtime, string Kode);
        string PerbaikanStokPembelian(string Nomor);
    }
}
