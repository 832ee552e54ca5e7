/*
 * Declares Hutang data access: per-supplier lists and details, payment, deposits and balances,
 * saldo awal, history, due lists and delete checks. Typed lists and DataTables both appear, and
 * several writes take a DataTable.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IHutangRepository
    {
        IList<Hutang> GetByNameHutang(string name);
        IList<Hutang> GetAllHutang();
        IList<DetailHutang> GetDetailHutang(String supplier);
        /// <summary>
        /// Returns an int, unlike the string results of the other writes in this interface.
        /// </summary>
        int BayarHutang(BayarHutang obj);
        IList<Deposit> GetDepositSupplier(String supplier);
        Pesan GetSaldoHutangSupplier(String KodeSupplier);

        #region Saldo Awal Hutang
        IList<DTSPSaldoAwal> GetSaldoAwalSupplier(string CariNamaOrKode, string Alamat, string Kota,
           string NameSorting, string sort);
        string SimpanSaldoAwalHutang(DTSaldoAwalSupplier obj);
        #endregion

        #region Per Nota
        Pesan GetSaldoHutangPerNota(string KodeSupplier);

        #endregion

        DataTable GetListHutang(string CariNamaOrKode, string Alamat, string NameSorting, string sort);

        /// <summary>
        /// Overloaded with GetHistoriHutang(String) below; both return a DataTable, this one
        /// filtered by dates, supplier, search text and a detail flag, the other by one string.
        /// </summary>
        DataTable GetHistoriHutang(DateTime Awal, DateTime Akhir, string NamaSupplier, string TextCari, bool ModeDetail);

        string SimpanTambahHutang(DataTable Obj);

        string SimpanHutang(DataTable Obj);

        DataTable GetHutang(string KodeSupplier);

        string HapusHutang(DataTable Obj);

        DataTable GetHistoriHutang(String _list);

        /// <summary>
        /// The due window is a whole number of days.
        /// </summary>
        DataTable GetListHutangjatuhTempo(int JumlahHari);
        Pesan GetCekHapusHistoriHutang(String Nomor);

        /// <summary>
        /// Returns several DataTables keyed by string; this contract does not fix the key names.
        /// </summary>
        Dictionary<String, DataTable> GetDetailBayarHutang(string NomorBukti);

    }
}
