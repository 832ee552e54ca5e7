/*
 * Declares data access for Gaji records: Gaji lists, HitungGaji listing and saving, BayarGaji
 * payments, their history and deletion, slip printing, report detail lists and KomponenGaji
 * checks. Lists come back as IList of entity objects, saves return a string, and lookups and
 * checks return a Pesan. Nothing in the contract ties one call to another, so each member stands
 * on its own.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IGajiRepository
    {
        #region Gaji

        /// <summary>
        /// Dates arrive here as strings, while the HitungGaji and report members below take
        /// DateTime, so callers format these themselves; the interface fixes no format.
        /// </summary>
        IList<Gaji> GetAllGaji(string tglAwal, string tglAkhir);
        IList<Gaji> GetByNameGaji(string name, string tglAwal, string tglAkhir);

        #endregion

        #region HitungGaji

        /// <summary>
        /// Sorting and search mode come in as the strings UrutBerdasarkan and enumPencarian, and
        /// the interface puts no limit on their values.
        /// </summary>
        IList<HitungGajiDT> GetListDataHitungGaji(string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, String Status, string UrutBerdasarkan, string enumPencarian);
        IList<DetailPenggajianDT> GetListGajiPenghasilan(String KodePegawai);
        /// <summary>
        /// Six loose strings travel beside the HitungGajiTUHL object; they are positional, so
        /// swapping two at a call site still compiles.
        /// </summary>
        string SimpanPenggajian(HitungGajiTUHL Obj, string Absensi1, string Absensi2, string NomorRJ, string NomorPJ, string NomorRJKK, string NomorPJKK);

        #endregion

        #region BayarGaji

        IList<BayarGajiDT> GetDataBayarGaji();
        string SimpanPembayaranGaji(BayarGajiTUHL Obj);

        #endregion

        #region Histori BayarGaji

        IList<HistoriBayarGajiDT> GetListHistoriBayarGaji(string Cari, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort);
        /// <summary>
        /// Returns a Pesan, while HapusPembayaranGaji just below returns a plain String, so each
        /// delete's result is read differently.
        /// </summary>
        Pesan HapusPenggajian(string Nomor);
        String HapusPembayaranGaji(string Nomor);

        #endregion

        #region Print Slip Gaji

        IList<SlipGaji> GetPrintSplipGaji(String query);
        IList<DetailSlipGaji> GetDetailPrintSplipGaji(String NoBukti, string posisi);
        Pesan GetCountSlipGaji(String query);

        #endregion

        #region Laporan Hitung Gaji

        IList<HitungGajiDT> GetDataHitungGaji(string NamaPegawai, DateTime Date1, DateTime Date2);

        #endregion

        #region Laporan Detail Hitung Gaji

        IList<DetailAbsenPermenitDT> GetListAbsenPermenit(string KodePegawai, DateTime Date);
        IList<DetailJumlahAbsenDT> GetListJmlAbsen(string KodePegawai, DateTime date);
        IList<DetailKomisiDT> GetListKomisi(string KodePegawai, DateTime date);

        #endregion

        #region Komponen Gaji

        Pesan CekStatusKomponenGaji(string IDKomponenGaji, String StatusKomponen);
        Pesan CekNamaKomponenGaji(string Nama, string NamaUbah);
        Pesan CekKomponenGajiPegawai(string IDKomponenGaji);

        #endregion
    }
}
