/*
 * Declares the BarangJasa data access. Writes named Save, Update, Delete, Simpan or Hapus mostly
 * return a string, checks and single lookups return a Pesan, and listings return typed lists or a
 * DataTable. Filters such as enumPencarian, baseStatusJBarang and enumTransaksi arrive as strings
 * rather than enums, and switches arrive as bools or ints. Several names are overloaded, so the
 * argument list picks which query runs.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IBarangJasaRepository
    {
        /// <summary>
        /// Save, update and delete each take a whole BarangTokoTUHL and report back through a
        /// string.
        /// </summary>
        string SaveBarangJasa(BarangTokoTUHL obj);
        string UpdateBarangJasa(BarangTokoTUHL obj);
        string DeleteBarangJasa(BarangTokoTUHL obj);
        IList<BarangJasa> GetByNameBarangJasa(string name);
        /// <summary>
        /// ViewData is an int and KeteranganMultiSatuan a string here, while GetDataPaket takes the
        /// matching setting as the int defaultBarangTampilkanKeteranganMultiSatuan.
        /// </summary>
        IList<BarangDT> GetByBarang(string enumPencarian, string Kategori, string Cari, bool StatusNonAktif, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang);
        IList<BarangDT> GetDataJasa(string Cari, string Kategori, string SubKategori, bool StatusAktif);
        IList<BarangDT> GetDataPaket(string enumPencarian, string Kategori2, string Cari, bool StatusNonAktif, bool ViewMenu, int ViewData, int defaultBarangTampilkanKeteranganMultiSatuan, string DefaultKodeGudang);
        /// <summary>
        /// This DataTable form takes the widest filter set of the listings, adding SubKategori,
        /// TextGudang, Kategori2 and the ViewMenu flag.
        /// </summary>
        System.Data.DataTable GetByBarangDT(string enumPencarian, string Kategori, string SubKategori, string TextGudang, string Kategori2, string Cari, bool StatusNonAktif, bool ViewMenu, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang, int defaultBarangTampilkanDataBarangMultiSatuan);

        IList<BarangJasa> GetAllBarangJasa();
        System.Data.DataTable GetAllBarang(string JenisBarang, string MerkBarang, string KodeGudang, string Rak, string Supplier, string Produsen);

        /// <summary>
        /// Each of these five methods returns its own row type for the same kode.
        /// </summary>
        IList<HargaJualMS> GetHargaJualMS(string kode);
        IList<HargaJualJP> GetHargaJualJP(string kode);
        IList<HargaJualMSJP> GetHargaJualMSJP(string kode);
        IList<HargaJualHJJ> GetHargaJualHJJ(string kode);
        IList<HargaJualMSHJJ> GetHargaJualMSHJJ(string kode);
        
        /// <summary>
        /// Returns an int, unlike the string results of the other writes, and takes statushargajual
        /// and itemharga as strings.
        /// </summary>
        int UbahHargaJualBarangJasa(string kode, string statushargajual, string itemharga);
        /// <summary>
        /// HargaPokok is passed as a string, not a number.
        /// </summary>
        IList<BarangTokoTUHL> LoadDataUbah(string KodeBarang, string HargaPokok);

        /// <summary>
        /// NamaTabel selects the source by name, so one method serves several attribute kinds.
        /// defaultdisplay may be omitted.
        /// </summary>
        IList<AtributBarang> GetListAtributBarang(string NamaTabel, string Tipe, string baseStatusJBarang, string Nama, string defaultdisplay = "");
        IList<AtributBarang> GetListAtributBarangDetail(string NamaTabel, string Tipe, string Nama);

        /// <summary>
        /// Perintah carries the command as a string beside the AtributBarang object and NamaTabel.
        /// </summary>
        string SimpanAtributBarang(AtributBarang obj, string NamaTabel, string Perintah);
        string SimpanAtributBarangDetail(AtributBarang obj, string NamaTabel, string Perintah);

        Pesan CekNamaPropertiBarang(string Nama, string TabelName);
        Pesan GetBarangOpenPrice(string KodeBarang);
        Pesan GetBarangStokMinus(string KodeBarang);

        Pesan GetCekSatuanTransaksi(string kode, string idSatuan);
        Pesan GetCekBarangTransaksi(string kode);


        /// <summary>
        /// Overload of CekNamaPropertiBarang that adds a Status argument to the two-argument form
        /// above.
        /// </summary>
        Pesan CekNamaPropertiBarang(string Nama, string TabelName, string Status);
        /// <summary>
        /// Takes both a Kode and a Barcode. A later overload takes only a Barcode, and
        /// GetDuplicateUbahBarcode takes a second BarcodeUbah value.
        /// </summary>
        Pesan GetDuplicateBarcode(string Kode, string Barcode);
        IList<Gudang> GetListGudang(string defaultdisplay);
        IList<BarangSaldoAwal> GetDataSaldoAwal(string enumPencarian, string Kategori, string Gudang, string Cari, string TextUrut, string pencarianSort, bool StatusNonAktif);
        /// <summary>
        /// Takes the range as two DateTime values, plus an int penjualanDecimal.
        /// </summary>
        IList<KartuStokDT> GetKartuStok(string KodeBarang, string KodeCabang, string NamaGudang, DateTime date1, DateTime date2, int penjualanDecimal);
        Pesan GetStatusAktifBarang(string KodeBarang);
        Pesan GetSaldoBarang(string KodeBarang, string KodeCabang);
        Pesan GetDiskonRp(string Kode);
        /// <summary>
        /// Despite the Get prefix, it takes a StatusAktif flag and returns a string like the writes
        /// do.
        /// </summary>
        string GetNonaktifBarang(string KodeBarang, bool StatusAktif);

        /// <summary>
        /// GetDataBarang is overloaded: this form takes no argument, and a later one takes a Nama.
        /// </summary>
        System.Data.DataTable GetDataBarang();

        /// <summary>
        /// Default gudang, cabang and user values come from the caller as strings.
        /// </summary>
        string SimpanPerbaikanStokBarang(string KodeBarang, string defaultGudang, string defaultCabang, string defaultUser);
        string SimpanPerbaikanHPP(string KodeBarang);

        string SimpanSaldoAwalBarang(DTSaldoAwalBarang Obj);
        Pesan GetKodeGudangAPI(string NamaGudang);
        Pesan GetHargaBeliTerakhirAPI(string kodeBarang);
        Pesan GetHargaBeliRataRataAPI(string KodeBarang);
        /// <summary>
        /// IDSatuan is a string in these API lookups, but an int in GetBatasHarga and
        /// GetNamaSatuan.
        /// </summary>
        Pesan GetNilaiPerSatuanBarangAPI(string KodeBarang, string IDSatuan);
        /// <summary>
        /// HargaBeli is a string here, but a double in GetHargaBeliBarangPaketAPI and
        /// GetHargaBeliPembelian.
        /// </summary>
        System.Data.DataTable HargaMultiSatuanAPI(string KodeBarang, string HargaBeli);

        string SimpanStokOpname(StokOpname Obj);
        string HapusStokOpname(StokOpname Obj);

        /// <summary>
        /// Jumlah is a double, and defaultEnumVersiAplikasi passes the version as text.
        /// </summary>
        Pesan GetCekPembelianMitra(string KodeBarang, string IdSatuan, string NomorKerjasamamitra, double Jumlah, string defaultEnumVersiAplikasi);
        Pesan GetIDSatuanAPI(string KodeBarang);
        Pesan GetStrIDSatuanAPI(string Kode);
        Pesan GetCekSatuanBarang(string enumTransaksi, string NomorTransaksi);
        IList<BatasHargaDT> GetBatasHarga(string KodeBarang, int IDSatuan);
        Pesan GetNamaSatuan(int IDSatuan);
        Pesan GetIDRakAPI(string NamaRak);
        Pesan GetNamaRak(string Kode);

        IList<AtributBarang> GetListCariSatuanBarang(string Kode, int IDJenisPelanggan, string NamaCari, string KodePelanggan, string enumTransaksi);
        IList<AtributBarang> GetListCariSatuanBarangPembelian(string Kode, int IDJenisPelanggan, string NamaCari);
        IList<BarcodeCetak> GetBarcodeBarang(string KodeBarang, string IDSatuam);
        /// <summary>
        /// The @ prefix lets the parameter use the C# keyword base as its name.
        /// </summary>
        string SimpanUbahStokMinimal(string Kode, double Nominal, string @base);

        System.Data.DataTable GetDetailSerial(string Kode);
        Pesan GetCekStatusBarang(string Kode);
        string GetSimpanStatusStokMinDanOPriceBarang(string KodeBarang, string NamaField, bool StatusAktif, bool All);
        /// <summary>
        /// defaultBarangTampilHargaPokok is an int setting passed in by the caller.
        /// </summary>
        IList<DetailPaket> GetDetailPakets(string Kode, int defaultBarangTampilHargaPokok);
        IList<TBDetailPaket> GetDetailPaketsKodeOrBarcode(string Kode);
        /// <summary>
        /// Jasa defaults to true when the caller omits it.
        /// </summary>
        IList<TBDetailPaket> GetCariBahanPaketsAll(string NamaCari, bool Jasa = true);
        IList<TBDetailBarangBarcode> GetCariBarangBarcodeAll(string NamaCari);

        Pesan GetCekKodeBarang(string Kode);

        Pesan GetHargaBeliBarangPaketAPI(string KodeBarang, string IDSatuan, double HargaBeli);

        Pesan GetCekSerialDB(string Serial);

        string SimpanPenyesuaianStok(PenyesuaianStok Obj);
        System.Data.DataTable GetCekBarangTidakAktifStokOpname(string Nomor);
        string HapusPenyesuaianStok(PenyesuaianStok Obj);

        /// <summary>
        /// These five lookups share one shape: a name plus statusJBarang as a string, returning a
        /// Pesan.
        /// </summary>
        Pesan GetIDKategori(string nama, string statusJBarang);
        Pesan GetIDSubKategori(string nama, string statusJBarang);
        Pesan GetIDSatuan(string nama, string statusJBarang);
        Pesan GetIDMotif(string nama, string statusJBarang);
        Pesan GetIDUkuran(string nama, string statusJBarang);

        System.Data.DataTable GetDataBarang(string Nama);

        /// <summary>
        /// Both kartu stok tables take the same filters except the first key, which is KodeBarang
        /// here and NamaBarang in the next method.
        /// </summary>
        System.Data.DataTable GetDataKartuStokPerBarang(string KodeBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier);
        System.Data.DataTable GetDataKartuStok(string NamaBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier);
        System.Data.DataTable GetBarangMasukKeluar(string Nomor, string Status);

        Pesan StatusStokMinusBarang(string KodeBarang);

        /// <summary>
        /// Mutasi stok save and delete both take a whole DataTable, and the delete also takes
        /// defaultKodeUser.
        /// </summary>
        string SimpanMutasiStok(System.Data.DataTable Obj);
        System.Data.DataTable GetDataMutasiStok(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string KasAsal, string KasTujuan, string NameSorting, string sort);
        string HapusMutasiStok(System.Data.DataTable Obj, string defaultKodeUser);
        System.Data.DataTable GetMutasistok(string Nomor);

        System.Data.DataTable GetStokOpname(string Nomor);

        /// <summary>
        /// Takes an AktifPeriodeTanggal flag beside date1 and date2, and baseStatusJBarang as a
        /// string.
        /// </summary>
        System.Data.DataTable GetDataHargaBeli(string Kategori, string SubKategori, bool AktifPeriodeTanggal, DateTime date1, DateTime date2, bool NonAktifBarang, string baseStatusJBarang);

        System.Data.DataTable GetListStokMinimal();
        /// <summary>
        /// JumlahHari is an int, and the notification setting arrives as a string.
        /// </summary>
        System.Data.DataTable GetListExpiredDate(int JumlahHari, string defaultLainLainNotifikasiExpiredDateTerdekat);

        Pesan GetDuplicateBarcode(string Barcode);
        Pesan GetDuplicateUbahBarcode(string Barcode, string BarcodeUbah);

        System.Data.DataTable GetListCabang();

        Pesan GetCekHapusBarang(string Kode);

        Pesan GetHargaJual(string KodeBarang);
        Pesan GetHargaJualSatuan(string KodeBarang, string IDSatuan);
        Pesan GetCekStatusHargaJual(string Kode);

        Pesan GetHargaBeliPembelian(string KodeBarang, string IDSatuan, double HargaBeli);

        Pesan GetSatuanTerkecil(string KodeBarang);
        System.Data.DataTable DTHGSatuanPembelian(string KodeBarang);

        System.Data.DataTable DTHGPelangganAPI(string KodeBarang);
        System.Data.DataTable DTHGSatuanAPI(string KodeBarang);
        /// <summary>
        /// The multi-satuan forms take a caller-supplied DataTable in data as well as KodeBarang,
        /// and the Jumlah form also takes SatuanKecil.
        /// </summary>
        System.Data.DataTable DTHGPelangganMultiSatuanAPI(string KodeBarang, System.Data.DataTable data);
        System.Data.DataTable DTHGJumlahAPI(string KodeBarang);
        System.Data.DataTable DTHGJumlahMultiSatuanAPI(string KodeBarang, string SatuanKecil, System.Data.DataTable data);

        /// <summary>
        /// Takes HargaBeli and Persen as doubles plus a PenyesuaianHarga flag.
        /// </summary>
        System.Data.DataTable DTHGLevelHarga(string KodeBarang, double HargaBeli, double Persen, bool PenyesuaianHarga);

        Pesan GetIdAtributBarang(string NamaTable, string Nama, string Status);
        Pesan GetIdAtributBarangDetail(string NamaTable, string Nama);

        /// <summary>
        /// Returns List&lt;LbCariBarang&gt; rather than IList, the only concrete list type in this
        /// interface.
        /// </summary>
        List<LbCariBarang> GetDataBarangKartuStok(string Nama);
        IList<String> GetBarangWithPhoto();

        Pesan GetKodeSupplierBarang(string Kode);
        Pesan GetNamaSupplierBarang(string Kode);
        Pesan GetExpiredDateBarang(string Kode);

        Pesan GetJumlahMinimalBarang(string Kode);
        Pesan GetStatusOpenPrice(string Kode);

        Pesan GetStatusUbahDiskon(string Kode);

        System.Data.DataTable GetBarangJasaTablet(string Nama, string StatusBarang);

        /// <summary>
        /// STATUSFAVORIT is an int, not a bool.
        /// </summary>
        string SimpanStatusFavorit(string KodeBarang, int STATUSFAVORIT);

        /// <summary>
        /// Returns a typed HargaBarangPenjualan for a kodeBarang and an int idSatuan.
        /// </summary>
        HargaBarangPenjualan GetHargaBarangPenjualanAPI(string kodeBarang, int idSatuan);

        Pesan GetBarangLevelHarga(string Kode);
        Pesan GetCekStatusLevelHarga(string Kode);
        Pesan GetDiskon(string Barcode);
    }
}
