/*
 * Declares the contract for Retur of Pembelian and Penjualan transactions, covering nota lookups,
 * saves, deletes and checks for inactive barang. Pembelian and Penjualan nota lookups return a
 * DataSet, which allows several tables per call. The remaining reads return DataTable.
 */
using MobileService.Model.Entity;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IReturRepository
    {
        DataSet GetPBNotas(string NomorTransaksi);
        Pesan SimpanReturPembelian(DataTable Obj);
        DataTable GetDataBarangRetur(string cariRetur, string NomorOrKode, string NamaCari);
        string HapusReturPembelianToko(DataTable Obj);
        DataTable GetReturPembelian(string Nomor);
        //Retur Penjualan
        DataSet GetPJNotas(string NomorTransaksi);
        string SimpanReturPenjualan(DataTable Obj);
        DataTable GetCekBarangTidakAktif(string Nomor);
        DataTable GetCekBarangTidakAktifRPembelian(string Nomor);
        DataTable GetReturPenjualan(string Nomor);
        /// <summary>
        /// These four methods each take the same ReturKembaliBarang object from CymeNo.Helper.Model
        /// and return Pesan. The interface imposes no call order among them.
        /// </summary>
        Pesan SimpanReturKembaliBarangInternal(CymeNo.Helper.Model.ReturKembaliBarang retur);
        Pesan SimpanDetailReturKembaliBarang(CymeNo.Helper.Model.ReturKembaliBarang retur);
        Pesan SimpanTransaksiPoinReturKembaliBarang(CymeNo.Helper.Model.ReturKembaliBarang retur);
        Pesan SimpanJurnalReturKembaliBarang(CymeNo.Helper.Model.ReturKembaliBarang retur);
    }
}
