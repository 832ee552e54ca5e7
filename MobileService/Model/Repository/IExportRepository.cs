/*
 * Declares export data access. Cek methods return a Pesan, BarangTokoTUHL saves and updates return
 * a string, and penjualan and order pembelian are each fetched by Nomor as a header table plus a
 * detail table.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IExportRepository
    {
        /// <summary>
        /// NamaTable selects the table by name, and ID is passed as a string.
        /// </summary>
        Pesan GetCekIDAtribut(string NamaTable, string ID);
        Pesan GetCekProdusen(string Kode);
        Pesan GetCekSupplier(string Kode);
        Pesan GetCekDataBarang(string Kode);

        System.Data.DataTable GetDataBarangMasukKeluar(string Nomor, string Posisi); 
        System.Data.DataTable GetDataSatuanBarang();
        System.Data.DataTable GetDataJenisPelanggan();

        string SimpanBarangEkspor(BarangTokoTUHL obj);
        string UbahBarangEkspor(BarangTokoTUHL obj);

        /// <summary>
        /// Returns typed EksporDataDB rows rather than a DataTable.
        /// </summary>
        IList<EksporDataDB> GetDataBarangExport();

        System.Data.DataTable GetDTPenjualan(string Nomor);
        System.Data.DataTable GetDTDetailPenjualan(string Nomor);

        Pesan GetStatusBarang(string Kode);

        System.Data.DataTable GetDTOrderPembelian(string Nomor); 
        System.Data.DataTable GetDTDetailOrderPembelian(string Nomor);
    }
}
