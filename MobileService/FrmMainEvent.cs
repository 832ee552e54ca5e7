/*
 * Request handlers that answer WebSocket calls about goods and services records by running one
 * BarangJasaRepository query or update and sending the result back as JSON on the same socket.
 * Each handler opens its own DbContextFbird in a using block and builds a repository on it. The
 * repository is stored in the shared field _repositoryBarangJasa, which every call replaces. After
 * the context is disposed, the handler passes the header and result to ConvertMessageToJson and
 * sends the text with ws.Send. Pesan results have "Berhasil" rewritten to "success", string
 * results from saves and deletes are wrapped in a new Pesan, and lists and DataTables are sent as
 * returned.
 */
using AxataModernUI.Controls;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region BarangJasa

        /// <summary>
        /// Status lookup pattern: the repository builds the whole Pesan, and this handler only
        /// renames the "Berhasil" status before sending. If the repository throws, the using block
        /// still disposes the context, but the exception leaves the method and nothing is sent on
        /// ws.
        /// </summary>
        private void GetIDRakAPI(string NamaRak, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            // Each call gets a fresh context that lives only for the repository call, so no
            // connection or transaction is kept between socket requests.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // The field is replaced on every handler call, so it always holds the repository
                // built by the most recent handler rather than one owned by this method.
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDRakAPI(NamaRak);
            }
            // The comparison is exact and case-sensitive. Only the literal "Berhasil" becomes
            // "success"; any other status string, including null, goes out exactly as the
            // repository set it, along with the rest of the Pesan fields.
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            // Serialization runs after the using block ends, so it must only need data already
            // held in result and not the now-disposed context. The same header is handed back so
            // the client can match the reply to its request.
            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same flow as GetIDRakAPI with Kode as the only lookup value. The Pesan is forwarded with
        /// only its "Berhasil" status renamed to "success".
        /// </summary>
        private void GetNamaRak(string Kode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetNamaRak(Kode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// All five filter values, including enumTransaksi as a plain string and IDJenisPelanggan
        /// as an int, are forwarded unchanged. The socket receives the JSON form of the list of
        /// AtributBarang, which is an empty JSON array if the repository returns no items.
        /// </summary>
        private void GetListCariSatuanBarang(string Kode, int IDJenisPelanggan, string NamaCari, string KodePelanggan, string enumTransaksi, string header, WebSocket ws)
        {
            List<AtributBarang> result = new List<AtributBarang>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                // ToList runs inside the using block, so any deferred enumeration from the
                // repository is forced while the context is still open. Moving it after the block
                // would enumerate against a disposed context.
                result = _repositoryBarangJasa.GetListCariSatuanBarang(Kode, IDJenisPelanggan, NamaCari, KodePelanggan, enumTransaksi).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same flow as GetListCariSatuanBarang but with three filters and no customer code or
        /// transaction kind. The list is again materialized before the context is disposed.
        /// </summary>
        private void GetListCariSatuanBarangPembelian(string Kode, int IDJenisPelanggan, string NamaCari, string header, WebSocket ws)
        {
            List<AtributBarang> result = new List<AtributBarang>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetListCariSatuanBarangPembelian(Kode, IDJenisPelanggan, NamaCari).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Both KodeBarang and IDSatuan are passed as strings. The reply is the serialized list of
        /// BarcodeCetak rows with no status wrapper, so the client gets no success or error flag
        /// from this handler.
        /// </summary>
        private void GetBarcodeBarang(string KodeBarang, string IDSatuan, string header, WebSocket ws)
        {
            List<BarcodeCetak> result = new List<BarcodeCetak>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetBarcodeBarang(KodeBarang, IDSatuan).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }


        private void SimpanUbahStokMinimal(string Kode, double Nominal, string @base, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.SimpanUbahStokMinimal(Kode, Nominal, @base);
            }
            // Only the exact text "Berhasil" counts as success. A null or empty return falls to
            // the else branch. Example: a return of "Berhasil" sends Status "success" with
            // Keterangan "Data Berhasil Disimpan".
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                newResult.Keterangan = "Data Berhasil Disimpan";

                string jsonResult = ConvertMessageToJson(header, newResult);
                ws.Send(jsonResult);
            }
            else 
            {
                // On any other result, the repository's own text becomes Keterangan, so the client
                // sees whatever message the repository produced. If the repository returned null,
                // Keterangan is null too.
                newResult.Status = "error";
                newResult.Keterangan = result;

                string jsonResult = ConvertMessageToJson(header, newResult);
                ws.Send(jsonResult);
            }

        }
        /// <summary>
        /// Returns a DataTable instead of a typed list. ConvertMessageToJson receives the table
        /// itself, and no status field is added.
        /// </summary>
        private void GetDetailSerial(string Kode, string header, WebSocket ws)
        {
            DataTable dtSerial = new DataTable();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                dtSerial = _repositoryBarangJasa.GetDetailSerial(Kode);
            }


            string jsonResult = ConvertMessageToJson(header, dtSerial);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Pesan lookup keyed by Kode, with the usual "Berhasil" to "success" rename before
        /// sending.
        /// </summary>
        private void GetCekStatusBarang(string Kode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekStatusBarang(Kode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// NamaField is forwarded as a string alongside two flags, StatusAktif and All; this
        /// handler does not check which field names are accepted. The string result is mapped to
        /// success or error in the same way as SimpanUbahStokMinimal.
        /// </summary>
        private void GetSimpanStatusStokMinDanOPriceBarang(string KodeBarang, string NamaField, bool StatusAktif, bool All, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetSimpanStatusStokMinDanOPriceBarang(KodeBarang, NamaField, StatusAktif, All);
            }
            // Both branches serialize and send, so exactly one message goes out whichever branch
            // runs.
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                newResult.Keterangan = "Data Berhasil Disimpan";

                string jsonResult = ConvertMessageToJson(header, newResult);
                ws.Send(jsonResult);
            }
            else
            {
                newResult.Status = "error";
                newResult.Keterangan = result;

                string jsonResult = ConvertMessageToJson(header, newResult);
                ws.Send(jsonResult);
            }


        }

        /// <summary>
        /// defaultBarangTampilHargaPokok is an int setting passed straight to the repository. This
        /// handler does not interpret or validate it.
        /// </summary>
        private void GetDetailPakets(string Kode, int defaultBarangTampilHargaPokok, string header, WebSocket ws)
        {
            List<DetailPaket> result = new List<DetailPaket>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDetailPakets(Kode, defaultBarangTampilHargaPokok).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// A single Kode string is forwarded. The result is a list of TBDetailPaket, forced with
        /// ToList while the context is open.
        /// </summary>
        private void GetDetailPaketsKodeOrBarcode(string Kode, string header, WebSocket ws)
        {
            List<TBDetailPaket> result = new List<TBDetailPaket>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDetailPaketsKodeOrBarcode(Kode).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// The Jasa flag is passed through with NamaCari. An empty result list is still serialized
        /// and sent, so the client always gets a reply unless an exception is thrown.
        /// </summary>
        private void GetCariBahanPaketsAll(string NamaCari, bool Jasa, string header, WebSocket ws)
        {
            List<TBDetailPaket> result = new List<TBDetailPaket>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCariBahanPaketsAll(NamaCari, Jasa).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same materialize-then-send flow, producing TBDetailBarangBarcode rows for the search
        /// text.
        /// </summary>
        private void GetCariBarangBarcodeAll(string NamaCari, string header, WebSocket ws)
        {
            List<TBDetailBarangBarcode> result = new List<TBDetailBarangBarcode>();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCariBarangBarcodeAll(NamaCari).ToList();

            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Pesan-returning check keyed by Kode. The client must read Status from the reply:
        /// "success" means the repository reported "Berhasil", and any other value is passed on
        /// unchanged.
        /// </summary>
        private void GetCekKodeBarang(string Kode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekKodeBarang(Kode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// HargaBeli is a double forwarded without validation, together with the goods code and
        /// unit id. The repository's Pesan is returned with only the "Berhasil" status renamed.
        /// </summary>
        private void GetHargaBeliBarangPaketAPI(string KodeBarang, string IDSatuan, double HargaBeli, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetHargaBeliBarangPaketAPI(KodeBarang, IDSatuan, HargaBeli);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Looks up a single serial string and forwards the repository's Pesan with the usual
        /// status rename.
        /// </summary>
        private void GetCekSerialDB(string Serial, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekSerialDB(Serial);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Takes a whole PenyesuaianStok object built by the caller, so any field checks happen in
        /// the repository. Unlike SimpanUbahStokMinimal, this handler sets the Pesan in the
        /// branches and sends once after them.
        /// </summary>
        private void SimpanPenyesuaianStok(PenyesuaianStok obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.SimpanPenyesuaianStok(obj);
            }
            // Exact match on "Berhasil". Any other string, including null, is reported as "error"
            // with that string as Keterangan.
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                newResult.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                newResult.Status = "error";
                newResult.Keterangan = result;
            }

            // One send covers both outcomes. The message is built from newResult, not from the raw
            // repository string.
            string jsonResult = ConvertMessageToJson(header, newResult);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Keyed by Nomor, returns a DataTable that is serialized as-is with no status.
        /// </summary>
        private void GetCekBarangTidakAktifStokOpname(string Nomor, string header, WebSocket ws)
        {
            DataTable result = new DataTable();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekBarangTidakAktifStokOpname(Nomor);
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Delete counterpart of SimpanPenyesuaianStok, using the same PenyesuaianStok type and the
        /// same success or error mapping.
        /// </summary>
        private void HapusPenyesuaianStok(PenyesuaianStok obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.HapusPenyesuaianStok(obj);
            }
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                // The success text differs from the save handlers ("Dihapus" instead of
                // "Disimpan"), so clients that compare Keterangan must expect both strings.
                newResult.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                newResult.Status = "error";
                newResult.Keterangan = result;
            }

            string jsonResult = ConvertMessageToJson(header, newResult);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// First of five id lookups that share one signature (nama, statusJBarang). Each calls the
        /// repository method of the same name and applies the same "Berhasil" to "success" rename.
        /// </summary>
        private void GetIDKategori(string nama, string statusJBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDKategori(nama, statusJBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same as GetIDKategori but calls the repository's GetIDSubKategori.
        /// </summary>
        private void GetIDSubKategori(string nama, string statusJBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDSubKategori(nama, statusJBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same lookup pattern, calling the repository's GetIDSatuan.
        /// </summary>
        private void GetIDSatuan(string nama, string statusJBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDSatuan(nama, statusJBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same lookup pattern, calling the repository's GetIDMotif.
        /// </summary>
        private void GetIDMotif(string nama, string statusJBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDMotif(nama, statusJBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Last of the five id lookups, calling the repository's GetIDUkuran.
        /// </summary>
        private void GetIDUkuran(string nama, string statusJBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetIDUkuran(nama, statusJBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Nama is the only filter. The DataTable goes to the client without a status wrapper.
        /// </summary>
        private void GetDataBarang(string Nama, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDataBarang(Nama);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Nine filters are forwarded in order, including both dates. This handler does not check
        /// that date1 is on or before date2, or that Urutkan and Sorting hold particular values.
        /// </summary>
        private void GetDataKartuStokPerBarang(string KodeBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDataKartuStokPerBarang(KodeBarang, Jenis, TypeTransaksi, NamaGudang, Urutkan, Sorting, date1, date2, Supplier);
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same filters as GetDataKartuStokPerBarang, but the first argument is a name, not a code,
        /// and it calls GetDataKartuStok.
        /// </summary>
        private void GetDataKartuStok(string NamaBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDataKartuStok(NamaBarang, Jenis, TypeTransaksi, NamaGudang, Urutkan, Sorting, date1, date2, Supplier);
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Nomor and Status are both strings forwarded unchanged, and the DataTable result is sent
        /// directly.
        /// </summary>
        private void GetBarangMasukKeluar(string Nomor, string Status, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetBarangMasukKeluar(Nomor, Status);
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Pesan lookup keyed by KodeBarang, with the standard status rename.
        /// </summary>
        private void StatusStokMinusBarang(string KodeBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.StatusStokMinusBarang(KodeBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// The caller supplies a DataTable, and its rows go to the repository as-is. The string
        /// result is mapped to "success" with "Data Berhasil Disimpan", or to "error" with the
        /// returned text.
        /// </summary>
        private void SimpanMutasiStok(DataTable obj, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.SimpanMutasiStok(obj);
            }
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                newResult.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                newResult.Status = "error";
                newResult.Keterangan = result;
            }

            string jsonResult = ConvertMessageToJson(header, newResult);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Seven filters are forwarded in order. KasAsal and KasTujuan are plain strings, and
        /// NameSorting and sort are not checked here.
        /// </summary>
        private void GetDataMutasiStok(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string KasAsal, string KasTujuan, string NameSorting, string sort, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDataMutasiStok(CariNobuktiOrKet, Date1, Date2, KasAsal, KasTujuan, NameSorting, sort);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// defaultKodeUser is forwarded with the table for the repository to use. On "Berhasil" the
        /// reply says "Data Berhasil Dihapus"; otherwise it carries the repository text as an
        /// error.
        /// </summary>
        private void HapusMutasiStok(DataTable obj, string defaultKodeUser, string header, WebSocket ws)
        {
            string result = "";
            Pesan newResult = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.HapusMutasiStok(obj, defaultKodeUser);
            }
            if (result == "Berhasil")
            {
                newResult.Status = "success";
                newResult.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                newResult.Status = "error";
                newResult.Keterangan = result;
            }

            string jsonResult = ConvertMessageToJson(header, newResult);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Single-record read by Nomor, serialized as a DataTable.
        /// </summary>
        private void GetMutasistok(string Nomor, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetMutasistok(Nomor);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Same shape as GetMutasistok, calling the repository's GetStokOpname.
        /// </summary>
        private void GetStokOpname(string Nomor, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetStokOpname(Nomor);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// The AktifPeriodeTanggal flag is passed with both dates; this handler does not decide
        /// whether the dates are used. baseStatusJBarang and NonAktifBarang are also forwarded
        /// without change.
        /// </summary>
        private void GetDataHargaBeli(string Kategori, string SubKategori, bool AktifPeriodeTanggal, DateTime date1, DateTime date2, bool NonAktifBarang, string baseStatusJBarang, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDataHargaBeli(Kategori, SubKategori, AktifPeriodeTanggal, date1, date2, NonAktifBarang, baseStatusJBarang);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Takes no filters. Every call runs the same repository query and sends the resulting
        /// DataTable.
        /// </summary>
        private void GetListStokMinimal(string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetListStokMinimal();
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// JumlahHari is forwarded as-is, so zero or negative values reach the repository
        /// unchecked. The second string is also passed through untouched.
        /// </summary>
        private void GetListExpiredDate(int JumlahHari, string defaultLainLainNotifikasiExpiredDateTerdekat, string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetListExpiredDate(JumlahHari, defaultLainLainNotifikasiExpiredDateTerdekat);
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Pesan check for a single barcode. The client reads the reply's Status, where "success"
        /// replaces "Berhasil".
        /// </summary>
        private void GetDuplicateBarcode(string Barcode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDuplicateBarcode(Barcode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Takes the current and the new barcode as two separate strings, forwarded in that order.
        /// </summary>
        private void GetDuplicateUbahBarcode(string Barcode, string BarcodeUbah, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetDuplicateUbahBarcode(Barcode, BarcodeUbah);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// No-argument read that returns a DataTable for the client.
        /// </summary>
        private void GetListCabang(string header, WebSocket ws)
        {
            DataTable result = new DataTable();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetListCabang();
            }


            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Pesan check keyed by Kode, with only the status rename applied before sending.
        /// </summary>
        private void GetCekHapusBarang(string Kode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekHapusBarang(Kode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }

        /// <summary>
        /// Returns the repository's Pesan for KodeBarang. Any price values travel inside that
        /// Pesan's fields, not as a separate payload.
        /// </summary>
        private void GetHargaJual(string KodeBarang, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetHargaJual(KodeBarang);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }
        /// <summary>
        /// Adds IDSatuan to the lookup in GetHargaJual. The reply has the same Pesan shape with the
        /// same status rename.
        /// </summary>
        private void GetHargaJualSatuan(string KodeBarang, string IDSatuan, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetHargaJualSatuan(KodeBarang, IDSatuan);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }
        /// <summary>
        /// Last Pesan handler, keyed by Kode. As in the others, only an exact "Berhasil" becomes
        /// "success".
        /// </summary>
        private void GetCekStatusHargaJual(string Kode, string header, WebSocket ws)
        {
            Pesan result = new Pesan();


            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(context);
                result = _repositoryBarangJasa.GetCekStatusHargaJual(Kode);
            }
            if (result.Status == "Berhasil")
            {
                result.Status = "success";
            }

            string jsonResult = ConvertMessageToJson(header, result);
            ws.Send(jsonResult);
        }
        #endregion


    }
}
