/*
 * Declares the data-access contract for Pelanggan records and their jenis pelanggan groups. It
 * also covers deposit, piutang and sales lookups keyed by KodePelanggan. Results come back as
 * IList or List collections, a DataTable for the city list, or Pesan for single values and checks.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IPelangganRepository
    {
        /// <summary>
        /// These three writes take the Pelanggan entity and return int. SimpanPelanggan takes
        /// PelangganInput plus a perintah string and returns string instead, so the two write paths
        /// use different input types.
        /// </summary>
        int SavePelanggan(Pelanggan obj);
        int UpdatePelanggan(Pelanggan obj);
        int DeletePelanggan(Pelanggan obj);
        IList<Pelanggan> GetByNamePelanggan(string name);
        IList<Pelanggan> GetAllPelanggan();
        IList<AtributPelanggan> GetJenisPelanggans(string Nama);
        /// <summary>
        /// Takes nine filter, sort and paging arguments. The last one, tampilData, is the only int
        /// among them.
        /// </summary>
        IList<PelangganDT> GetCariPelangganAdvance(string NamaJenisPelanggan, string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string namasales, string sort, int tampilData);
        string SimpanPelanggan(PelangganInput obj, string perintah);
        string SimpanJenisPelanggan(TBJenisPelanggan obj, string perintah);
        IList<AtributJenisPelanggan> GetAtributJenisPelanggan(string Nama);
        IList<PelangganInput> GetUbahPelanggan(string Kode, string idJenisPelanggan);
        Pesan GetTransaksiPelanggan(string Kode, string status);
        Pesan GetPelangganStatusAktif(string Kode);
        Pesan HitungDepositPelanggan(string KodePelanggan);
        IList<ClientJB> GetCariPelanggan(string CariNama, string CariAlamat);
        Pesan GetIDJPelangganAPI(string KodePelanggan);
        Pesan GetIDJPelangganByName(string NamaJenisPelanggan);
        Pesan GetNamaJPelanggan(string ID);
        IList<PelangganDT> GetPelangganCB(string Default);
        Pesan GetDefaultIDJPelanggan();
        Pesan GetKodePelangganAPI(string Nama);
        /// <summary>
        /// Returns the concrete List type rather than IList, and takes statusaktif as an int rather
        /// than a bool.
        /// </summary>
        List<PelangganDT> GetPelangganAll(string cari, int statusaktif, string NameSorting);
        IList<TBJenisPelanggan> GetJenisPelanggansAllAPI(string Nama);
        string UpdateDefaultJenisPelanggan(string IDJenisPelanggan);
        DataTable GetListKotaAll();
        /// <summary>
        /// The second argument, UbahNomorKartu, is passed alongside the NomorKartu being checked,
        /// as in the other Cek and duplicate checks that take an Ubah value.
        /// </summary>
        Pesan GetDuplicateNomorKartu(string NomorKartu, string UbahNomorKartu);
        Pesan GetMaxPiutang(string KodePelanggan);
        Pesan GetTotalPiutang(string KodePelanggan);
        Pesan GetStatusHargaPenjualanAPI(string kode);
        Pesan GetKodeSalesPelanggan(string Kode);
        Pesan GetKodePelangganExact(string Nama);
    }
}
