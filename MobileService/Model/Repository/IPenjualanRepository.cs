/*
 * Declares the data-access contract for Penjualan transactions and covers several areas. Item and
 * barcode lookups with pricing, discounts and serial numbers come first, then tunda documents,
 * order documents and returns. The section marked Back End holds reports, promo maintenance and
 * journal or stock repair calls. Reads return IList of DT types, DataTable or Pesan, and writes
 * return string or Pesan.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IPenjualanRepository
    {
        IList<Penjualan> GetByNamePenjualan(string name, string tglAwal, string tglAkhir);
        /// <summary>
        /// Dates arrive as strings here, unlike the DateTime ranges used by GetListPenjualan and
        /// GetListDataPenjualan.
        /// </summary>
        IList<Penjualan> GetAllPenjualan(string tglAwal, string tglAkhir,string Pelanggan, string Operator,
            string Tipetransaksi, string Jenistransaksi, string Gudang);
        IList<DetailPenjualan> GetDetailPenjualan(string nobukti);
        int HapusPenjualan(string nobukti, string kodeuser);
        Pesan StatusSerialBarang(string KodeBarang);
        IList<PenjualanDT> GetKodeOrBarcode(string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual);
        /// <summary>
        /// Unlike GetKodeOrBarcode above, this variant takes idSatuan and idJenisPelanggan as ints
        /// and also takes kodePelanggan. Implementations must therefore accept numeric ids rather
        /// than strings.
        /// </summary>
        IList<PenjualanDT> GetBarangFromKodeOptimized(string kode, int idSatuan, int idJenisPelanggan, string kodePelanggan, string defaultPenjualanDefaultJumlahJual);
        IList<PenjualanDT> GetKodeOrBarcodeRetur(string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual);
        Pesan GetPencarianSerialBarang(string Serial, string KodeGudang);
        Pesan GetPosisiSerial(string KodeBarang, string Serial);
        IList<CariBPembelianDT> GetCBPenjualan(string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, bool TampilSemua, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian, int defaultBarangTampilkanSatuanTerbesarPadaPencarian);
        Pesan SimpanPenjualanToko(PenjualanDB Obj, string statusPenjualan);
        IList<TransaksiPenjualanDT> GetListPenjualan(string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan);
        /// <summary>
        /// This overload takes only KodePelanggan. A second GetJmlBelumDiAmbil(Nomor, KodeBarang)
        /// follows below, and the C# compiler picks between them by argument count. Both overloads
        /// have to be kept distinct by arity.
        /// </summary>
        Pesan GetJmlBelumDiAmbil(string KodePelanggan);
        string HapusReturPenjualanToko(PenjualanDB Obj, string DefaultKodeCabang);
        DataTable GetKodeNamaBarangPenjualan(string Nomor);
        string HapusPenjualanToko(PenjualanDB Obj);
        IList<TransaksiDT> GetListDataPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan);
        IList<OPenjualanDT> GetTundaPenjualans(string NomorTunda);
        string HapusTundaPenjualanToko(PenjualanDB Obj);
        Pesan JumlahAmbil(string NomorOrder, string KodeBarang);
        Pesan GetJumlahStok(string KodeBarang, string KodeGudang, int IDSatuan);
        Pesan GetHargaJual(string KodeBarang, string KodeGudang, int IDSatuan, double Jumlah, string IDJenisPelanggan);
        /// <summary>
        /// Jumlah is a string here while HargaJual is a double. GetHargaJual above takes Jumlah as
        /// a double, so callers convert differently for each.
        /// </summary>
        Pesan GetDiskonBarangAPI(string KodeBarang, string IdJenisPelanggan, string Jumlah, double HargaJual, string baseStatus, string enumxValues);
        Pesan GetSaldoJumlahOrder(string KodeBarang, string IDSatuan);
        Pesan StatusDiskonBarang(string KodeBarang);
        Pesan HargaJualOrder(string NomorOrder, string KodeBarang);
        IList<PenjualanDT> GetGantiSatuan(string Kode, int IDSatuan, double Jumlah, string IDJenisPelanggan);
        IList<EViewDetail> GetPenjualan(string Nomor);
        Pesan GetSalesPenjualan(string Nomor);
        IList<OPenjualanDT> GetOPenjualans(string NomorOrder);
        string SimpanOrderPenjualan(DataTable Obj);
        string UbahOrderPenjualan(DataTable Obj);
        string HapusOrderPenjualan(DataTable Obj, string kodeuser);
        Pesan StatusBertahap(string NomorOrder);
        /// <summary>
        /// This is the two-argument overload of GetJmlBelumDiAmbil. Removing either overload would
        /// rebind existing one-argument or two-argument calls or break them.
        /// </summary>
        Pesan GetJmlBelumDiAmbil(string Nomor, string KodeBarang);
        DataTable GetOrderPenjualan(string Nomor);
        //Back End
        DataTable laporanPiutangPenjualan(string namapelanggan, bool statusSemua);
        DataTable LabaRugiBarangRekap(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, bool statusRekap);
        Pesan GetStatusPenjualan(string Nomor);
        DataTable GetDokterAll(string NamaCari, string Alamat, bool StatusNonAktif, string NameSorting, string sort);
        Pesan GetSalesOrder(string Nomor);
        Pesan GetStatusPPn(string Nomor);
        /// <summary>
        /// All inputs are typed here: idSatuan is an int and the prices and quantities are doubles.
        /// </summary>
        Pesan GetJumlahHemat(string kodePelanggan, string kodeBarang, int idSatuan, double hargaJualTransaksi, double jumlahBeli);
        /// <summary>
        /// The promo lookups differ only in their time arguments. One set takes the transaction
        /// date, one takes a date plus a separate Jam time, and GetDataBarangPromoPeriodeHari takes
        /// an int IDHari plus Jam.
        /// </summary>
        Pesan GetBarangPromo(string Kodebarang, string IDSatuan, DateTime TglTransaksi);
        Pesan GetCekTipePeriodePromo(string Kodebarang, string IDSatuan, DateTime TglTransaksi);
        DataTable GetDataBarangPromoPeriodeTangal(string KodeBarang, string IDSatuan, DateTime TglTransaksi);
        DataTable GetDataBarangPromoPeriodeTanggalJam(string KodeBarang, string IDSatuan, DateTime Tanggal, DateTime Jam);
        DataTable GetDataBarangPromoPeriodeHari(string KodeBarang, string IDSatuan, int IDHari, DateTime Jam);
        DataTable GetDataPromo();
        Pesan CekKodeSamaPromo(string KodePromo, string KodePromoUbah);
        /// <summary>
        /// Promo writes take a DataTable. UpdatePromo also needs the IDPromo of the row being
        /// replaced.
        /// </summary>
        string SimpanPromo(DataTable Obj);
        string UpdatePromo(DataTable Obj, string IDPromo);
        string DeletePromo(DataTable Obj);
        DataTable GetCBPromo(string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, string IDJenisPelanggan);
        DataTable GetDataUbah(string IDPromo);
        Pesan CekKodePromoDiPenjualan(string idPromo);
        Pesan CekJurnalTidakImbang(string Nomor);
        string SimpanJurnalPenjualan(string Nomor);
        string PerbaikanStokPenjualan(string Nomor);
        string UpdateDetailPenjualanPromo(DataTable Obj);
        /// <summary>
        /// This is the only method in the interface that returns a single PelangganDT object rather
        /// than a list, DataTable or Pesan.
        /// </summary>
        PelangganDT GetPelangganFromNoBukti(string noBukti);
        Pesan GetOrderPenjualanLunas(string Nomor);
        /// <summary>
        /// Status is declared as Boolean, which is the same type as bool.
        /// </summary>
        string SimpanOrderPenjualanStsSelesai(string Nomor, Boolean Status);
    }
}
