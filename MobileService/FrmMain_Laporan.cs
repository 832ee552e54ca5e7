/*
 * Each method answers one request by opening a fresh DbContextFbird, wrapping it in a new
 * repository held in a shared FrmMain field, running one query or save, and sending the result
 * over the supplied WebSocket. The reply is the JSON string that ConvertMessageToJson builds from
 * the header and the payload. Reports and lookup lists come back as a DataTable or a List. Checks
 * and saves come back as a Pesan whose Status is renamed from "Berhasil" to "success". The context
 * is disposed before serializing, so each payload is already read into memory by then.
 */
using Dapper;
using NLog;
using NLog.Fluent;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows.Forms;
using WebSocketSharp;
using WebSocketSharp.Server;
using MobileService.Model.Entity;
using System.Data;
using Newtonsoft.Json;
using MobileService.Model.Repository;
using MobileService.Model.Context;

namespace MobileService
{
    //LAPORAN========================================================================================
    partial class FrmMain
    {
        #region PERPUTARAN BARANG (STOK)

        /// <summary>
        /// Date1 and Date2 go to the repository unchanged, and the repository alone decides how the
        /// range is bounded. This method does no validation or swapping, so a reversed range
        /// reaches the query exactly as given.
        /// </summary>
        private void PerputarangBarang(string header, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            // The empty table is only a placeholder that the repository result replaces. If the
            // query throws, the exception leaves the method before any reply is sent, and the
            // using block still disposes the context.
            DataTable dt = new DataTable();
            // The context lives only for this using block, so the repository built on it is usable
            // only inside the block. The result is already a DataTable by the time the context is
            // disposed.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // Because this assigns the shared _repositoryLaporan field rather than a local,
                // the field ends up pointing at the repository of the most recent report call,
                // whose context is disposed once that call leaves its using block.
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PerputarangBarang(Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2);
            }
            // The request's header passes through unchanged next to the table, and
            // ConvertMessageToJson combines the two into the single string sent below.
            string JsonBack = ConvertMessageToJson(header, dt);
            // Exactly one Send happens per call, on the socket passed in. The method returns
            // nothing to its own caller.
            ws.Send(JsonBack);
        }
        #endregion
        #region Daftar Barang

        /// <summary>
        /// defaultBarangTampilHargaPokok is an int switch passed on as is, together with the sort
        /// key Urut. This method does not interpret either value, so what they mean is decided by
        /// LaporanRepository.DataBarang.
        /// </summary>
        private void DataBarang(string header, string Gudang, string JenisBarang, string Merk, string NamaSupplier, string Urut, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataBarang(Gudang, JenisBarang, Merk, NamaSupplier, Urut, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }

        #endregion
        #region Daftar Jasa

        /// <summary>
        /// Only a category filter and a sort key reach the query here. Unlike DataBarang, there is
        /// no warehouse, brand or supplier filter.
        /// </summary>
        private void DataJasa(string header, string JenisBarang, string Urut, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataJasa(JenisBarang, Urut);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }

        #endregion
        #region Daftar Paket

        /// <summary>
        /// Same shape as DataJasa, taking only JenisBarang and Urut, but the table comes from
        /// LaporanRepository.DataPaket.
        /// </summary>
        private void DataPaket(string header, string JenisBarang, string Urut, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataPaket(JenisBarang, Urut);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }

        #endregion
        #region Snapshot Stok Barang

        /// <summary>
        /// Shares its parameter list and order with LaporanStokOpnameRekap. The two differ only in
        /// which repository method they call.
        /// </summary>
        private void LaporanStokOpname(string header, string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LaporanStokOpname(KodeGudang, JenisBarang, MerkBarang, NamaSupplier, Urut, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Rekap Snapshot Stok Barang

        /// <summary>
        /// Every argument, including the date pair and the int display switch, is forwarded to
        /// LaporanStokOpnameRekap in the order received.
        /// </summary>
        private void LaporanStokOpnameRekap(string header, string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LaporanStokOpnameRekap(KodeGudang, JenisBarang, MerkBarang, NamaSupplier, Urut, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Barang Masuk

        /// <summary>
        /// LaporanBarangMasuk and LaporanBarangKeluar take identical filters and no display switch.
        /// Each forwards them in the order received.
        /// </summary>
        private void LaporanBarangMasuk(string header, string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LaporanBarangMasuk(KodeGudang, JenisBarang, MerkBarang, NamaSupplier, Urut, Date1, Date2);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Barang Keluar

        /// <summary>
        /// Mirrors LaporanBarangMasuk. Only the repository method differs, so a change to the
        /// filter list has to be made in both handlers and both repository methods.
        /// </summary>
        private void LaporanBarangKeluar(string header, string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LaporanBarangKeluar(KodeGudang, JenisBarang, MerkBarang, NamaSupplier, Urut, Date1, Date2);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Stok
        /// <summary>
        /// Has no warehouse, supplier or sort argument. Filtering is by JenisBarang and MerkBarang
        /// over Date1 to Date2, with the int display switch passed through.
        /// </summary>
        private void LabaRugiStokRekap(string header, string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiStokRekap(JenisBarang, MerkBarang, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Stok Merk
        /// <summary>
        /// Takes the same arguments as LabaRugiStokRekap; only the repository method differs.
        /// </summary>
        private void LabaRugiStok(string header, string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiStok(JenisBarang, MerkBarang, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Stok Kategori
        /// <summary>
        /// Filtering here is by JenisKategori, JenisLaporan, Penyesuaian, Kategori and SubKategori
        /// instead of JenisBarang and MerkBarang. All five are strings handed straight to the
        /// repository, with no parsing or defaulting in this method.
        /// </summary>
        private void LabaRugiStokRekapKategori(string header, string JenisKategori, string JenisLaporan, string Penyesuaian, string Kategori, string SubKategori, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiStokRekapKategori(JenisKategori, JenisLaporan, Penyesuaian, Kategori, SubKategori, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Penjualan Perbarang
        /// <summary>
        /// The filters arrive bundled in one DtoStringSQLPenjualanPerBarang object. The same type
        /// feeds PenjualanPerbarangRekap, so both sales reports accept the same filter shape.
        /// </summary>
        private void PenjualanPerbarang(string header, DtoStringSQLPenjualanPerBarang filter, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanPerbarang(filter);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Penjualan Perbarang Rekap
        /// <summary>
        /// Uses the same DTO as PenjualanPerbarang. The object reference is passed on as received,
        /// and this method neither reads nor changes it.
        /// </summary>
        private void PenjualanPerbarangRekap(string header, DtoStringSQLPenjualanPerBarang filter, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanPerbarangRekap(filter);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Laporan Penjualan Per Menu Rekap
        /// <summary>
        /// The filters arrive as separate strings, including StatusBarang, rather than as the DTO
        /// used by the two sales reports above.
        /// </summary>
        private void PenjualanPerMenuRekap(string header, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanPerMenuRekap(Operator, JenisBarang, MerkBarang, StatusBarang, Date1, Date2);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Cek Jurnal Tidak imbang

        /// <summary>
        /// Passes no filter, so the result depends only on
        /// TJurnalUmumRepository.GetCekJurnaTidakImbang. This and the following journal handlers
        /// keep their repository in _repositoryJurnalUmum.
        /// </summary>
        private void GetCekJurnaTidakImbang(string header, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryJurnalUmum = new TJurnalUmumRepository(context);
                dt = _repositoryJurnalUmum.GetCekJurnaTidakImbang();
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Get Jurnal Umum Berdasarkan Tanggal

        /// <summary>
        /// NamaCari is forwarded after the two dates, which is the repository's argument order. An
        /// empty or null value reaches the repository unchanged.
        /// </summary>
        private void GetJurnalUmum(string header, DateTime Date1, DateTime Date2, string NamaCari, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryJurnalUmum = new TJurnalUmumRepository(context);
                dt = _repositoryJurnalUmum.GetJurnalUmum(Date1, Date2, NamaCari);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region Simpan Jurnal
        /// <summary>
        /// The repository reports the outcome as a string instead of throwing. Exactly "Berhasil"
        /// means success, and any other text is treated as an error message and sent back verbatim.
        /// </summary>
        private void SimpanJurnal(string header, DataTable obj, WebSocket ws)
        {
            string isSukses = "";
            Pesan result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryJurnalUmum = new TJurnalUmumRepository(context);
                // The outcome string is captured inside the using block, and the decision below is
                // made after the context is disposed.
                isSukses = _repositoryJurnalUmum.SimpanJurnal(obj);

            }
            // String == is a case-sensitive ordinal comparison, so "berhasil" or "Berhasil " falls
            // into the error branch. Example: a return of "Berhasil" sends Status "success" with
            // the fixed Keterangan, while any failure text is sent as Status "error" with that
            // text as Keterangan.
            if (isSukses == "Berhasil")
            {
                result.Status = "success";
                result.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                result.Status = "error";
                result.Keterangan = isSukses;
            }
            // Unlike the report handlers, the payload is a Pesan rather than a table, so the
            // client receives a Status and Keterangan pair under the same header.
            string JsonBack = ConvertMessageToJson(header, result);
            ws.Send(JsonBack);
        }
        #endregion
        #region Hapus Jurnal
        /// <summary>
        /// Follows the same string-outcome rule as SimpanJurnal. defaultKodeUser is passed to the
        /// repository together with the table and is not checked here.
        /// </summary>
        private void HapusJurnal(string header, DataTable obj, string defaultKodeUser, WebSocket ws)
        {
            string isSukses = "";
            Pesan result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryJurnalUmum = new TJurnalUmumRepository(context);
                isSukses = _repositoryJurnalUmum.HapusJurnal(obj, defaultKodeUser);

            }
            if (isSukses == "Berhasil")
            {
                result.Status = "success";
                result.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                result.Status = "error";
                result.Keterangan = isSukses;
            }
            string JsonBack = ConvertMessageToJson(header, result);
            ws.Send(JsonBack);
        }
        #endregion
        #region Get Detail Jurnal Umum

        /// <summary>
        /// Nomor is forwarded without trimming or null checks, and the detail rows come back as a
        /// DataTable.
        /// </summary>
        private void GetDetailJurnalUmum(string header, string Nomor, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryJurnalUmum = new TJurnalUmumRepository(context);
                dt = _repositoryJurnalUmum.GetDetailJurnalUmum(Nomor);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion

        #region Cari Produsen

        /// <summary>
        /// The search values come first here, with header and socket last. That is the reverse of
        /// the report handlers above, so argument order must be checked at each call site.
        /// </summary>
        private void GetCariProdusen(string CariNama, string CariAlamat, string header, WebSocket ws)
        {
            List<ClientJB> list = new List<ClientJB>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                // ToList reads the whole sequence before the using block disposes the context, so
                // serialization below works on an in-memory list.
                list = _repositoryProdusen.GetCariProdusen(CariNama, CariAlamat).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion

        #region Load Data Ubah Produsen

        /// <summary>
        /// cari is the only lookup key. The reply is always a list, so zero or one ProdusenInput
        /// entries still produce a reply, possibly an empty list.
        /// </summary>
        private void LoadDataUbahProdusen(string cari, string header, WebSocket ws)
        {
            List<ProdusenInput> list = new List<ProdusenInput>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                list = _repositoryProdusen.LoadDataUbah(cari).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion

        #region Simpan Produsen

        /// <summary>
        /// Perintah both steers the repository and builds the success text, which is "Data Berhasil
        /// Di" plus Perintah in lower case. Example: "Simpan" yields "Data Berhasil Disimpan" and
        /// "Ubah" yields "Data Berhasil Diubah". On the success path Perintah must be non-null,
        /// since ToLower is called on it.
        /// </summary>
        private void SimpanProdusen(ProdusenInput obj, string header, string Perintah, WebSocket ws)
        {
            string isSukses = "";
            Pesan result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                isSukses = _repositoryProdusen.SimpanProdusen(obj, Perintah);
            }
            if (isSukses == "Berhasil")
            {
                result.Status = "success";
                result.Keterangan = "Data Berhasil Di" + Perintah.ToLower();

                // Each branch serializes and sends on its own, so exactly one reply goes out
                // whichever way the comparison falls.
                string JsonBack = ConvertMessageToJson(header, result);
                ws.Send(JsonBack);
            }
            else
            {
                result.Status = "error";
                result.Keterangan = isSukses;
                string JsonBack = ConvertMessageToJson(header, result);
                ws.Send(JsonBack);
            }
        }
        #endregion
        #region Produsen Get Transaksi Produsen

        /// <summary>
        /// The repository returns a Pesan directly. Only a Status of exactly "Berhasil" is renamed
        /// to "success"; any other Status and every other field go out as the repository set them.
        /// </summary>
        private void GetTransaksiProdusen(string kode, string header, WebSocket ws)
        {
            // This placeholder is replaced by the repository's Pesan. If the repository returned
            // null, reading Status below would throw before anything is sent.
            Pesan Hasil = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                Hasil = _repositoryProdusen.GetTransaksiProdusen(kode);
            }
            if (Hasil.Status == "Berhasil")
            {
                Hasil.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Hasil);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetNamaProdusenAll
        /// <summary>
        /// Returns names only, as a list of strings, and takes no filter argument.
        /// </summary>
        private void GetNamaProdusenAll(string header, WebSocket ws)
        {
            List<string> list = new List<string>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                list = _repositoryProdusen.GetNamaProdusenAll().ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetKodeProdusen
        /// <summary>
        /// Looks up by nama and applies the same rename from "Berhasil" to "success" as the other
        /// Pesan handlers.
        /// </summary>
        private void GetKodeProdusen(string nama, string header, WebSocket ws)
        {
            Pesan Hasil = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryProdusen = new ProdusenRepository(context);
                Hasil = _repositoryProdusen.GetKodeProdusen(nama);
            }
            if (Hasil.Status == "Berhasil")
            {
                Hasil.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Hasil);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetPelangganKerjasama
        /// <summary>
        /// This is the only handler here built on KerjaSamaMitraRepository, stored in
        /// _repositoryKerjaSamaMitra. The reply follows the same Pesan status rule.
        /// </summary>
        private void GetPelangganKerjasama(string KodePelanggan, string header, WebSocket ws)
        {
            Pesan Hasil = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryKerjaSamaMitra = new KerjaSamaMitraRepository(context);
                Hasil = _repositoryKerjaSamaMitra.GetPelangganKerjasama(KodePelanggan);
            }
            if (Hasil.Status == "Berhasil")
            {
                Hasil.Status = "success";
            }

            string JsonBack = ConvertMessageToJson(header, Hasil);
            ws.Send(JsonBack);
        }
        #endregion
        #region Cek Tutup Tahun
        /// <summary>
        /// periode is a full DateTime passed untouched, and TransaksiRepository.CekTutupTahun
        /// decides which part of it matters. From here on, handlers share the _repositoryTransaksi
        /// field.
        /// </summary>
        private void CekTutupTahun(DateTime periode, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.CekTutupTahun(periode);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetListStokOpname
        /// <summary>
        /// Every filter, the pair NameSorting and sort, and the int display switch go to the
        /// repository in this order, with no defaults filled in here.
        /// </summary>
        private void GetListStokOpname(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Namabarang, string Operator, string JenisSelisih, string Penyesuian, string Gudang, string Kategori, string SubKategori, string NameSorting, string sort, int defaultBarangTampilHargaPokok, string header, WebSocket ws)
        {
            List<StoKOpnameDT> list = new List<StoKOpnameDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                // ToList materializes the StoKOpnameDT rows while the context is still open.
                list = _repositoryTransaksi.GetListStokOpname(CariNobuktiOrKet, Date1, Date2, Namabarang, Operator, JenisSelisih, Penyesuian, Gudang, Kategori, SubKategori, NameSorting, sort, defaultBarangTampilHargaPokok).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region Cek Tutup Bulan
        /// <summary>
        /// Mirrors CekTutupTahun but calls CekTutupBulan. The returned Pesan is sent with its
        /// Status renamed only when it equals "Berhasil".
        /// </summary>
        private void CekTutupBulan(DateTime periode, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.CekTutupBulan(periode);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetListDetailTransaksiKas

        /// <summary>
        /// Compared with GetListTransaksiKas below, this adds CariJenisPemasukkan as an extra
        /// filter, forwarded as a plain string.
        /// </summary>
        private void GetListDetailTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, string CariJenisPemasukkan, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort, string header, WebSocket ws)
        {
            List<DetailTransaksiKasDT> list = new List<DetailTransaksiKasDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                list = _repositoryTransaksi.GetListDetailTransaksiKas(ModeTransaksi, CariNobuktiOrKet, CariJenisPemasukkan, Date1, Date2, JenisKas, Operator, NameSorting, sort).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetKodeKasTransaksi
        /// <summary>
        /// Both keys are passed through unvalidated. An unmatched pair is answered with whatever
        /// Pesan the repository builds, and its status is unchanged unless it is "Berhasil".
        /// </summary>
        private void GetKodeKasTransaksi(string JenisTransaksi, string NomorTransaksi, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetKodeKasTransaksi(JenisTransaksi, NomorTransaksi);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetListTransaksiKas
        /// <summary>
        /// Same filters as GetListDetailTransaksiKas minus CariJenisPemasukkan; the rows come back
        /// as TransaksiKasDT.
        /// </summary>
        private void GetListTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort, string header, WebSocket ws)
        {
            List<TransaksiKasDT> list = new List<TransaksiKasDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                list = _repositoryTransaksi.GetListTransaksiKas(ModeTransaksi, CariNobuktiOrKet, Date1, Date2, JenisKas, Operator, NameSorting, sort).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetTransaksiJurnal
        /// <summary>
        /// Takes no input besides the header, so the repository alone decides the Pesan content.
        /// </summary>
        private void GetTransaksiJurnal(string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetTransaksiJurnal();
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetSaldoAwalAkunInduk
        /// <summary>
        /// KodeAkun and LevelAkun are both strings, so a numeric level must arrive as text. This
        /// method performs no conversion.
        /// </summary>
        private void GetSaldoAwalAkunInduk(string KodeAkun, string LevelAkun, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetSaldoAwalAkunInduk(KodeAkun, LevelAkun);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetNoBuktiSama
        /// <summary>
        /// The three strings are forwarded in the order received, and the Pesan reply follows the
        /// same status rule.
        /// </summary>
        private void GetNoBuktiSama(string NomorBukti, string NomorBuktiUbah, string TabelName, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetNoBuktiSama(NomorBukti, NomorBuktiUbah, TabelName);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion

        #region GetCekReturPenjualan
        /// <summary>
        /// NomorPenjualan is the only key, and the reply carries the repository's Pesan with the
        /// usual status rename.
        /// </summary>
        private void GetCekReturPenjualan(string NomorPenjualan, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetCekReturPenjualan(NomorPenjualan);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetBayarPiutang
        /// <summary>
        /// Same flow as GetCekReturPenjualan, keyed by NomorPenjualan, but the Pesan comes from
        /// GetBayarPiutang.
        /// </summary>
        private void GetBayarPiutang(string NomorPenjualan, string header, WebSocket ws)
        {
            Pesan Result = new Pesan();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                Result = _repositoryTransaksi.GetBayarPiutang(NomorPenjualan);
            }
            if (Result.Status == "Berhasil")
            {
                Result.Status = "success";
            }
            string JsonBack = ConvertMessageToJson(header, Result);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetDataListPenyesuaianStok
        /// <summary>
        /// Tipe is the only int filter and is passed on unchanged alongside the date range and the
        /// sorting pair.
        /// </summary>
        private void GetDataListPenyesuaianStok(int Tipe, string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Gudang, string Penyesuaian, string NameSorting, string sort, string header, WebSocket ws)
        {
            List<PenyesuaianStokDT> list = new List<PenyesuaianStokDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                list = _repositoryTransaksi.GetDataListPenyesuaianStok(Tipe, CariNobuktiOrKet, Date1, Date2, Gudang, Penyesuaian, NameSorting, sort).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetDataListPenyesuaianStokDetail
        /// <summary>
        /// Adds CariNamaBarang to the filters of GetDataListPenyesuaianStok and returns
        /// PenyesuaianStokDetailDT rows instead.
        /// </summary>
        private void GetDataListPenyesuaianStokDetail(int Tipe, string CariNobuktiOrKet, string CariNamaBarang, DateTime Date1, DateTime Date2, string Gudang, string Penyesuaian, string NameSorting, string sort, string header, WebSocket ws)
        {
            List<PenyesuaianStokDetailDT> list = new List<PenyesuaianStokDetailDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                list = _repositoryTransaksi.GetDataListPenyesuaianStokDetail(Tipe, CariNobuktiOrKet, CariNamaBarang, Date1, Date2, Gudang, Penyesuaian, NameSorting, sort).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetListOrderPembelian

        /// <summary>
        /// Returns a DataTable, unlike the neighbouring list handlers that return typed lists. Here
        /// header comes first, while GetListOrderPenjualan takes it near the end.
        /// </summary>
        private void GetListOrderPembelian(string header, string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Supplier, string NameSorting, string sort, string CariNobuktiOrKet, string Status, WebSocket ws)
        {
            DataTable dt = new DataTable();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                dt = _repositoryTransaksi.GetListOrderPembelian(ModeForm, TglAwal, TglAkhir, Operator, Supplier, NameSorting, sort, CariNobuktiOrKet, Status);
            }
            string JsonBack = ConvertMessageToJson(header, dt);
            ws.Send(JsonBack);
        }
        #endregion
        #region GetListOrderPenjualan

        /// <summary>
        /// DefaultNamaJenisPelanggan is forwarded with the other filters, and the matches are read
        /// into a List&lt;TransaksiDT&gt; before the context closes.
        /// </summary>
        private void GetListOrderPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan, string header, WebSocket ws)
        {
            List<TransaksiDT> list = new List<TransaksiDT>();
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryTransaksi = new TransaksiRepository(context);
                list = _repositoryTransaksi.GetListOrderPenjualan(ModeForm, TglAwal, TglAkhir, TextCari, Operator, DefaultNamaJenisPelanggan).ToList();
            }
            string JsonBack = ConvertMessageToJson(header, list);
            ws.Send(JsonBack);
        }
        #endregion

    }
}
