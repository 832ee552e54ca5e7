/*
 * Declares the data-access contract for Sales records. It covers the filtered list, loading for
 * editing, saving with a perintah string, and name-to-kode and kode-to-name lookups, both returned
 * as Pesan.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface ISalesRepository
    {
        IList<SalesDT> GetAllSales(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort);
        IList<SalesInput> GetUbahSales(string cari);
        string SimpanSales(SalesInput obj, string perintah);
        IList<Sales> GetListSales();
        Pesan GetKodeSales(string NamaSales);
        Pesan GetNamaSales(string KodeSales);
    }
}
