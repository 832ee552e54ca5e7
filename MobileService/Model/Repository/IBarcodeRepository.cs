/*
 * Barcode lookups: a DataTable of satuan and barcodes for one kodeBarang, and two Pesan lookups
 * keyed by barcode.
 */
using MobileService.Model.Entity;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IBarcodeRepository
    {
        System.Data.DataTable GetSatuanAndBarcodes(string kodeBarang);
        Pesan GetHargaSatuan(string kodeBarang, string barcode);
        Pesan GetSatuan(string barcode);
    }
}
