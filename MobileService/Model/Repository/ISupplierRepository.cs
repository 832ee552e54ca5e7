/*
 * Declares the data-access contract for Supplier records. It has older int-returning Save, Update
 * and Delete methods on the Supplier entity next to DataTable-based search, save and load methods.
 * It also has Pesan lookups for transactions, kode, active status, deposit and saldo awal hutang.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface ISupplierRepository
    {
        int SaveSupplier(Supplier obj);
        int UpdateSupplier(Supplier obj);
        int DeleteSupplier(Supplier obj);
        IList<Supplier> GetByNameSupplier(string name);
        IList<Supplier> GetAllSupplier();
        /// <summary>
        /// The return type DataTable sits on its own line, and the method name follows on the next
        /// line.
        /// </summary>
        DataTable
            GetSupplierAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort);
        /// <summary>
        /// Unlike SimpanPelanggan and SimpanSales, this save takes a DataTable rather than a typed
        /// input object, together with the perintah string.
        /// </summary>
        string SimpanSupplier(DataTable Obj, string perintah);
        IList<string> GetNamaSupplierAll(string defaultdisplay);
        IList<ClientJB> GetCariSupplier(string CariNama, string CariAlamat);
        DataTable LoadDataUbah(string cari);
        Pesan GetTransaksiSupplier(string KodeSupplier);
        Pesan GetKodeSupplier(string NamaSupplier);
        /// <summary>
        /// Takes a bool StatusAktif and returns string. GetSupplierStatusAktif below reads the
        /// status back as Pesan.
        /// </summary>
        string GetNonaktif(string Kode, bool StatusAktif);
        Pesan GetSupplierStatusAktif(string Kode);
        Pesan HitungDepositSupplier(string Kode);
        IList<string> GetKategoriEmas();
        DataTable GetDataExporSupplier();
        Pesan GetSupplierSaldoAwalHutang(string Kode);
    }
}
