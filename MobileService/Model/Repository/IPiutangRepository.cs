/*
 * Declares the data-access contract for piutang: balances, histories, payments and deposits per
 * pelanggan. Entries cover both the older typed list methods and the DataTable-based back-end
 * methods.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IPiutangRepository
    {
        IList<Piutang> GetByNamePiutang(string name);
        IList<Piutang> GetAllPiutang();
        IList<DetailPiutang> GetDetailPiutang(string pelanggan);
        int BayarPiutang(BayarPiutang obj);
        IList<Deposit> GetDepositPelanggan(string pelanggan);
        // back end
        IList<DTPLSaldoAwal> GetSaldoAwalPelanggan(string NamaJenisPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string sort);
        string SimpanSaldoAwalPiutang(DTSaldoAwalPelanggan obj);
        Pesan GetSaldoPiutangAPI(string KodePelanggan);
        DataTable GetListPiutang(string NamaPelanggan, string CariNamaOrKode, string Alamat, string Kota, string NameSorting, string NamaSales, string sort);
        Pesan GetSaldoPiutangPerNota(string KodePelanggan);
        string SimpanPiutang(DataTable Obj);
        string SimpanTambahPiutang(DataTable Obj);
        /// <summary>
        /// GetHistoriPiutang has two overloads. This one takes a single string, and the one below
        /// takes a DateTime range, filters and a ModeDetail flag. Overload resolution picks between
        /// them by argument types.
        /// </summary>
        DataTable GetHistoriPiutang(string _list);
        DataTable GetPiutang(string KodePelanggan);
        DataTable GetHistoriPiutang(DateTime Awal, DateTime Akhir, string NamaPelanggan, string TextCari, Boolean ModeDetail);
        Pesan GetCekHapusHistoriPiutang(string Nomor);
        Pesan GetCekDetailPiutang(string Nomor);
        string HapusPiutang(DataTable Obj);
        DataTable GetListPiutangjatuhTempo(int JumlahHari);
        /// <summary>
        /// Returns several DataTables for one NomorBukti, keyed by string.
        /// </summary>
        Dictionary<string, DataTable> GetDetailBayarPiutang(string NomorBukti);
    }
}
