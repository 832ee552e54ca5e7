/*
 * Declares the contract for bulk price adjustment. Two Get methods build candidate rows for
 * selling and buying prices from a tipe, an amount and category filters. Separate Simpan calls
 * then store the master record, the new prices and the detail rows. The interface itself fixes no
 * order between those Simpan calls.
 */
using MobileService.Model.Entity;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IPenyesuaianHargaRepository
    {
        DataTable GetDataHargaJual(string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori, string SubKategori, string baseStatusJBarang);
        DataTable GetDataHargaBeli(string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori, string SubKategori, string baseStatusJBarang);
        /// <summary>
        /// Every argument is a string except Tanggal, so NilaiPenyesuaian is passed as text even
        /// though GetDataHargaJual takes the amount as a double.
        /// </summary>
        string SimpanMasterPenyesuaian(string IDPelanggan, string KodeUser, DateTime Tanggal, string Tipe, string JenisPenyesuaian, string NilaiPenyesuaian, string Keterangan);
        string SimpanHargaJual(DataTable Obj, string DefaultIDJenisPelanggan);
        string SimpanHargaBeli(DataTable Obj);
        string SimpanDetailPenyesuaian(DataTable Obj);
        DataTable GetDataPerubahanHarga(string Cari, string Kategori, string SubKategori, string baseStatusJBarang);
        DataTable GetDataPerubahanHargaPresentase(string Cari, string Kategori, string SubKategori, string baseStatusJBarang);
    }
}
