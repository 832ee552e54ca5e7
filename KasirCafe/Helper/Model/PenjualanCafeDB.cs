/*
 * Holds two flat records with public get/set properties and no behaviour, one for an order and one
 * for a sale, and the two share many property names. Nothing here checks, derives or copies values
 * between them. Each property keeps what the caller sets, or its type's default when unset: null
 * for strings, 0 for numbers and DateTime.MinValue for dates.
 */
using System;

namespace KasirCafe.Helper.Model
{
    /// <summary>
    /// A café order as OrderPenjualanDao saves it: ItemJual and ItemMeja hold the lines and tables as JSON.
    /// </summary>
    public class OPenjualanDB
    {
        /// <summary>
        /// The codes and numbers here stay null when not set, because nothing in this type requires
        /// them.
        /// </summary>
        public string Nomor { get; set; }
        public string KodeCabang { get; set; }
        public string KodeGudang { get; set; }
        public string KodeKas { get; set; }
        public string KodePelanggan { get; set; }
        public string KodeSales { get; set; }
        public string KodeUser { get; set; }
        public string IDShift { get; set; }
        public string NoBukti { get; set; }
        /// <summary>
        /// StatusBiaya and StatusOrder are strings, while the other status fields below are ints.
        /// </summary>
        public string StatusBiaya { get; set; }
        public string StatusOrder { get; set; }
        public string Keterangan { get; set; }
        public string KetMeja { get; set; }
        public string AtasNama { get; set; }
        public string ItemJual { get; set; }
        public string ItemMeja { get; set; }
        public string KeteranganHapus { get; set; }
        /// <summary>
        /// Tanggal and TglKirim are not nullable, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime Tanggal { get; set; }
        public DateTime TglKirim { get; set; }
        public double SubTotal { get; set; }
        /// <summary>
        /// Each amount has an Rp and a Persen property, here and for PPn and Service. Nothing
        /// derives one from the other, so a caller that changes one must set the other itself.
        /// </summary>
        public double PotonganRp { get; set; }
        public double PotonganPersen { get; set; }
        public double PPnRp { get; set; }
        public double PPnPersen { get; set; }
        public double ServiceRp { get; set; }
        public double ServicePersen { get; set; }
        public double BiayaLain { get; set; }
        /// <summary>
        /// TotalHarga is stored as given; it is not computed here from SubTotal and the amounts
        /// above.
        /// </summary>
        public double TotalHarga { get; set; }
        public double Tunai { get; set; }
        public double Kredit { get; set; }
        public int StatusPPn { get; set; }
        public int StatusHitungPPn { get; set; }
        public int StatusKategoriOrder { get; set; }
        public int StatusJenisBayar { get; set; }
        /// <summary>
        /// StatusTambahOrder is the only nullable int in either class, so "not set" (null) stays
        /// distinct from 0.
        /// </summary>
        public int? StatusTambahOrder { get; set; }
    }

    /// <summary>
    /// A café sale as PenjualanDao saves it: ItemJual holds the lines as JSON, ItemNomorOrder the orders it pays.
    /// </summary>
    public class PenjualanDB
    {
        /// <summary>
        /// PenjualanDB does not inherit from OPenjualanDB, so a field with the same name in both is
        /// a separate property that must be assigned on its own.
        /// </summary>
        public string Nomor { get; set; }
        /// <summary>
        /// The single NomorOrder string and the ItemNomorOrder text are both kept as given, and
        /// nothing here keeps them consistent.
        /// </summary>
        public string NomorOrder { get; set; }
        public string NomorTunda { get; set; }
        public string NoBukti { get; set; }
        public string KodeCabang { get; set; }
        public string KodeGudang { get; set; }
        public string KodeKas { get; set; }
        public string KodeKartuDebit { get; set; }
        public string KodeKartuKredit { get; set; }
        public string KodePelanggan { get; set; }
        public string KodeSales { get; set; }
        public string KodeUser { get; set; }
        public string KodeTransaksi { get; set; }
        public string IDShift { get; set; }
        public string StatusPenjualan { get; set; }
        public string StatusBiaya { get; set; }
        public string Keterangan { get; set; }
        public string KetMeja { get; set; }
        public string AtasNama { get; set; }
        public string ItemJual { get; set; }
        public string ItemMinimal { get; set; }
        public string ItemNomorOrder { get; set; }
        public string ItemSerial { get; set; }
        public string NomorKerjasamaMitra { get; set; }
        public DateTime Tanggal { get; set; }
        /// <summary>
        /// JatuhTempo also reads as DateTime.MinValue when unset.
        /// </summary>
        public DateTime JatuhTempo { get; set; }
        public double SubTotal { get; set; }
        public double PotonganRp { get; set; }
        public double PotonganPersen { get; set; }
        public double PPnRp { get; set; }
        public double PPnPersen { get; set; }
        public double ServiceRp { get; set; }
        public double ServicePersen { get; set; }
        public double BiayaLain { get; set; }
        public double TotalHarga { get; set; }
        /// <summary>
        /// Kembali and the payment parts below (Tunai, SaldoDeposit, Kredit, KartuDebit,
        /// KartuKredit) are separate values. Nothing here sums them or checks them against
        /// TotalHarga.
        /// </summary>
        public double Kembali { get; set; }
        public double UangMuka { get; set; }
        public double Tunai { get; set; }
        public double SaldoDeposit { get; set; }
        public double Kredit { get; set; }
        public double KartuDebit { get; set; }
        public double KartuKredit { get; set; }
        /// <summary>
        /// Commission for sales staff and for the cashier each keeps a Rp/Persen pair, just like
        /// the amounts above.
        /// </summary>
        public double KomisiSalesRp { get; set; }
        public double KomisiSalesPersen { get; set; }
        public double KomisiKasirRp { get; set; }
        public double KomisiKasirPersen { get; set; }
        public int StatusPPn { get; set; }
        public int StatusHitungPPn { get; set; }
        public int StatusKategoriOrder { get; set; }
        /// <summary>
        /// StatusJenisBayar defaults to 0 when unset.
        /// </summary>
        public int StatusJenisBayar { get; set; }
    }
}
