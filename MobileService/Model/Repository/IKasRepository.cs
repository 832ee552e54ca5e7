/*
 * Declares Kas data access: master records and lookups, Kas masuk and keluar, mutasi, buku kas,
 * tutup transaksi, deposits, supplier writes and a few maintenance calls. Typed entity lists sit
 * beside DataTable members, writes return a string, and single-value lookups mostly return a
 * Pesan.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IKasRepository
    {
        #region Kas

        IList<Kas> GetByNameKas(string name);
        /// <summary>
        /// Overloaded with the four-argument GetAllKas below, which returns KasDT rows filtered by
        /// name, active flag and sorting instead of Kas objects.
        /// </summary>
        IList<Kas> GetAllKas();
        Pesan GetKodeKas(String nama);
        Pesan GetNamaKas(String KodeKas);
        Pesan GetAkunKas(String kode);
        Pesan GetSaldoKas(String kode);

        Pesan GetTutupTransaksi(String kode, DateTime date);

        IList<KasDT> GetAllKas(string NamaCari, bool Nonaktif, string NameSorting,
            string sort);

        String SimpanKas(KasTUHL obj, String Perintah);

        /// <summary>
        /// Returns KasTUHL, the same type SimpanKas accepts, so an edited record can be passed back
        /// through SimpanKas.
        /// </summary>
        IList<KasTUHL> LoadDataUbah(string KodeKas);

        Pesan GetAkunTransaksi(String KodeAkun);

        IList<string> GetKasCB();

        IList<KasSaldoAwal> GetSaldoAwalKas(string TextCari, string TextUrut, string sort);
        IList<PropertiAkun> CreateGrupAkunKasBank(String JenisAkun, String JenisKas);
        String SimpanSaldoAwalKas(DTSaldoAwalKas obj);
        Pesan GetKasStatusAktif(string Kode);

        #endregion

        #region Kas Masuk Kas Keluar

        /// <summary>
        /// Save takes a KasMasukOrKeluarDT but delete takes a TransaksiKasDT, so the two operations
        /// need different objects.
        /// </summary>
        string SimpanKasMasukOrKeluar(KasMasukOrKeluarDT Obj);
        IList<String> GetKasNama();
        string HapusKasMasukOrKeluar(TransaksiKasDT Obj);

        #endregion

        #region Mutasi Kas

        /// <summary>
        /// Save and delete both take the full TMutasiKas, not just its number.
        /// </summary>
        string SimpanMutasiKas(TMutasiKas Obj);
        IList<MutasiKasDT> GetListMutasiKAs(string CariNobuktiOrKet, DateTime Date1, DateTime Date2,
            string KasAsal, string KasTujuan, string Operator, string NameSorting, string sort);
        string HapusMutasiKas(TMutasiKas Obj);
        #endregion

        #region Buku Kas

        IList<BukuKasDT> GetBukuKas(DateTime Date1, DateTime Date2, string Operator, string JenisKas, string CariNobuktiOrKet);

        #endregion

        #region Tutup Transaksi

        IList<DTTutupTransaksi> GetDataTutupTransaksi(DateTime Date1, DateTime Date2, string User, string Penyesuaian);
        Pesan GetTutupTransaksiTanggal(DateTime Tanggal);
        string SimpanTutupTransaksi(TUHLTutupTransaksi obj);
        /// <summary>
        /// Takes the DTTutupTransaksi row type that GetDataTutupTransaksi returns, so a listed row
        /// can be passed in directly, while save takes a TUHLTutupTransaksi.
        /// </summary>
        string HapusTutupTransaksi(DTTutupTransaksi obj);
        Pesan GetCekTanggalTutupTransaksi(DateTime TglTrasnsaksi, string KodeKas);
        Pesan GetCekOperatorTutup(string KodeUser, DateTime Tanggal);

        /// <summary>
        /// These three share one shape, a KodeKas and a date, each answering through a Pesan.
        /// </summary>
        Pesan GetTPengeluaranKas(string KodeKas, DateTime Date1);
        Pesan GetTPemasukkanKas(string KodeKas, DateTime Date1);
        Pesan GetTSaldoAwalKas(string KodeKas, DateTime Date1);


        #endregion

        DataTable PrintTutupTransaksi(string query);
        DataTable PrintRekapBukuKas(string jenis, string tglAwal, string tglAkhir);
        IList<EViewDetail2> GetDetailKasMasukKeluar(string Nomor, string ModeTransaksi);

        DataTable PrintKasMasuk(string query);

        #region For performance

        Pesan GetCekAkunHapusNonaktif(String KodeAkun);

        /// <summary>
        /// Returns a string even though it is given a bool StatusAktif.
        /// </summary>
        string GetNonaktif(string Kode, bool StatusAktif);

        string PerbaiakanJurnalTransaksi();

        DataTable GetKasMasukKeluar(string Nomor, string ModeTransaksi);

        #endregion

        #region Buku Kas

        /// <summary>
        /// The opening balance comes in as a double argument alongside the date range and JenisKas.
        /// </summary>
        DataTable GetBukuKasTransaksi(DateTime Date1, DateTime Date2, string JenisKas, double SaldoAwal);
        /// <summary>
        /// Pelanggan and supplier deposits have parallel getters and histories with two generic
        /// filter strings; SimpanDeposit and HapusDeposit take a DataTable.
        /// </summary>
        DataTable GetDataDeposit(string Filter1, string Filter2);
        string SimpanDeposit(DataTable Obj);
        DataTable GetHistoriDepositPelanggan(DateTime date1, DateTime date2, string Filter1, string Filter2);
        DataTable GetDataDepositSupplier(string Filter1, string Filter2);
        DataTable GetHistoriDepositSupplier(DateTime date1, DateTime date2, string Filter1, string Filter2);
        string HapusDeposit(DataTable Obj);
        Pesan HitungMaxDateDeposit(string KodePelanggan);
        Pesan HitungMaxDateDepositSupplier(string KodeSupplier);
        Pesan HitungDepositPelangganOrder(string NomorOrder);
        #endregion

        #region supplier
        string SimpanSupplier(DataTable Obj);
        string HapusSupplier(DataTable Obj);
        #endregion

        /// <summary>
        /// The table is chosen by the string argument, so one method serves lookups across tables.
        /// </summary>
        Pesan GetNama(string nomor, string table);
    }
}
