/*
 * Serves commission, payroll, salary-component, sales-staff and sales-chart requests that arrive
 * over a WebSocket, with one private handler per request kind. Each handler opens its own
 * DbContextFbird, stores a new repository in a form-level field, reads or writes through it, and
 * materializes the result before the context is disposed. The result is then combined with the
 * caller's header by ConvertMessageToJson and sent back on the same WebSocket. Write and check
 * handlers turn the repository's outcome into a Pesan whose Status becomes "success" when the
 * repository reported "Berhasil". Some handlers also log a result count to listBox1 through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json;
using Dapper;
using System.Data.SqlClient;
using WebSocketSharp;
using WebSocketSharp.Server;
using System.Net.Http;
using System.Net.Http.Headers;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using MobileService.Model.Context;

namespace MobileService
{
    public partial class FrmMain : AxataModernUI.Controls.AxataForm
    {
        /// <summary>
        /// Returns the commission rows for the tglAwal..tglAkhir range. The dates stay strings here
        /// and are passed to the repository unchanged, so their format is whatever KomisiRepository
        /// expects.
        /// </summary>
        private void GetAllKomisi(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Komisi> results = new List<Komisi>();

            // Each call gets a fresh context, and the using block disposes it once the query is
            // done, so the context never outlives this handler.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // _repositoryKomisi is a form-level field that every commission handler writes.
                // Each call replaces it with a repository bound to this call's context, and that
                // context is disposed at the end of the block.
                _repositoryKomisi = new KomisiRepository(context);

                // ToList runs inside the using block so any deferred enumeration finishes while
                // the context is still open. If the repository yields lazily and this moved
                // outside the block, enumeration would run against a disposed context.
                results = _repositoryKomisi.GetAllKomisi(tglAwal, tglAkhir).ToList();
            }

            // Invoke runs the Add on the thread that owns listBox1, which WinForms requires when
            // the handler is reached from another thread. The call blocks until that thread has
            // processed it.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("get all komisi, results: {0}", results.Count))));

            // An empty list is still serialized and sent, so the client gets a reply even when
            // nothing matched.
            string message = ConvertMessageToJson(header, results);
            // If the repository or serializer throws, execution never reaches this Send. The
            // client then gets no reply, and the exception propagates to whoever called the
            // handler.
            ws.Send(message);
        }

        /// <summary>
        /// Advanced commission search by employee name, date range, status, sort choice and search
        /// mode. All filtering and ordering are left to the repository; this handler forwards the
        /// six filter arguments and relays the rows.
        /// </summary>
        private void GetListKomisiPegawaiAdvance(string header, string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, string Status, string UrutBerdasarkan, string enumPencarian, WebSocket ws)
        {
            List<KomisiPegawaiDT> results = new List<KomisiPegawaiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryKomisi = new KomisiRepository(context);

                results = _repositoryKomisi.GetListKomisiPegawaiAdvance(NamaPegawai, tglAwal, tglAkhir, Status, UrutBerdasarkan, enumPencarian).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns per-cashier commission detail for one employee code on one date. Unlike
        /// GetAllKomisi, it writes nothing to listBox1.
        /// </summary>
        private void GetListKomisiKasir(string header, string KodePegawai, DateTime date, WebSocket ws)
        {
            List<DetailKomisiKasirDT> results = new List<DetailKomisiKasirDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryKomisi = new KomisiRepository(context);

                results = _repositoryKomisi.GetListKomisiKasir(KodePegawai,date).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Looks up salary rows by name within a date range. From here on, the payroll handlers
        /// store their repository in _repositoryGaji, which they all share.
        /// </summary>
        private void GetByNameHandlerGaji(string name, string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Gaji> results = new List<Gaji>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetByNameGaji(name, tglAwal, tglAkhir).ToList();
            }

            // The log line embeds the searched name in quotes, so an empty name appears as '' next
            // to its result count.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("Cari gaji berdasarkan nama : '{0}', results: {1}", name, results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Unfiltered salary listing for a string date range, logged to listBox1 like GetAllKomisi.
        /// </summary>
        private void GetAllGaji(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Gaji> results = new List<Gaji>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetAllGaji(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("get all gaji, results: {0}", results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Takes the same six filter arguments as GetListKomisiPegawaiAdvance, but reads
        /// payroll-calculation rows (HitungGajiDT) from the payroll repository.
        /// </summary>
        private void GetListDataHitungGaji(string header, string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, string Status, string UrutBerdasarkan, string enumPencarian, WebSocket ws)
        {
            List<HitungGajiDT> results = new List<HitungGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListDataHitungGaji(NamaPegawai, tglAwal, tglAkhir, Status, UrutBerdasarkan, enumPencarian).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns income detail for one employee code; there is no date filter at this level.
        /// </summary>
        private void GetListGajiPenghasilan(string header, string KodePegawai, WebSocket ws)
        {
            List<DetailPenggajianDT> results = new List<DetailPenggajianDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListGajiPenghasilan(KodePegawai).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Saves a payroll calculation together with two attendance strings and four document
        /// numbers. The arguments are passed on by position, so swapping NomorRJ/NomorPJ or the KK
        /// pair here would hand them to the repository in the wrong slots.
        /// </summary>
        private void SimpanPenggajian(HitungGajiTUHL Obj, string Absensi1, string Absensi2, string NomorRJ, string NomorPJ, string NomorRJKK, string NomorPJKK, string header, WebSocket ws)
        {
            string results = "";
            Pesan obj = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                // The repository answers with a plain string. Only the exact value "Berhasil"
                // counts as success; any other text is treated as an error message.
                results = _repositoryGaji.SimpanPenggajian(Obj, Absensi1, Absensi2, NomorRJ, NomorPJ, NomorRJKK, NomorPJKK);
            }

            // The comparison is exact and case-sensitive. For example, "berhasil" or "Berhasil "
            // with a trailing space falls into the error branch and is sent back as the error
            // text.
            if (results == "Berhasil")
            {
                obj.Status = "success";
                obj.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                obj.Status = "error";
                // The repository's own text becomes Keterangan, so the client sees its reason
                // verbatim.
                obj.Keterangan = results;
            }

            // Unlike the read handlers, this reply carries a single Pesan object rather than a
            // list.
            string message = ConvertMessageToJson(header, obj);
            ws.Send(message);
        }

        /// <summary>
        /// Reads the payable-salary list; the request carries no filter arguments at all.
        /// </summary>
        private void GetDataBayarGaji(string header, WebSocket ws)
        {
            List<BayarGajiDT> results = new List<BayarGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetDataBayarGaji().ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Records a salary payment. It uses the same "Berhasil" to "success" mapping and the same
        /// "Data Berhasil Ditambahkan" text as SimpanPenggajian.
        /// </summary>
        private void SimpanPembayaranGaji(BayarGajiTUHL Obj, string header, WebSocket ws)
        {
            string results = "";
            Pesan obj = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.SimpanPembayaranGaji(Obj);
            }

            if (results == "Berhasil")
            {
                obj.Status = "success";
                obj.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                obj.Status = "error";
                obj.Keterangan = results;
            }

            string message = ConvertMessageToJson(header, obj);
            ws.Send(message);
        }

        /// <summary>
        /// Returns payment history filtered by search text, date range, cash type and operator,
        /// ordered by NameSorting in direction sort. All of these are passed as-is.
        /// </summary>
        private void GetListHistoriBayarGaji(string header, string Cari, DateTime tglAwal, DateTime tglAkhir, string JenisKas, string Operator, string NameSorting, string sort, WebSocket ws)
        {
            List<HistoriBayarGajiDT> results = new List<HistoriBayarGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListHistoriBayarGaji(Cari, tglAwal, tglAkhir, JenisKas, Operator, NameSorting, sort).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// The delete returns a Pesan straight from the repository rather than a string.
        /// </summary>
        private void HapusPenggajian(string Nomor, string header, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.HapusPenggajian(Nomor);
            }

            // Only Status is rewritten, and only when it is "Berhasil". Any other status, and
            // whatever Keterangan the repository set, reaches the client untouched.
            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }


            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Unlike HapusPenggajian, the payment delete receives a string and builds its own Pesan,
        /// with "Data Berhasil Dihapus" as the success text.
        /// </summary>
        private void HapusPembayaranGaji(string Nomor, string header, WebSocket ws)
        {
            string results = "";
            Pesan obj = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.HapusPembayaranGaji(Nomor);
            }

            if (results == "Berhasil")
            {
                obj.Status = "success";
                obj.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                obj.Status = "error";
                obj.Keterangan = results;
            }

            string message = ConvertMessageToJson(header, obj);
            ws.Send(message);
        }

        /// <summary>
        /// The query string from the request is passed unchanged to the repository, which decides
        /// what it selects.
        /// </summary>
        private void GetPrintSplipGaji(string header, string query, WebSocket ws)
        {
            List<SlipGaji> results = new List<SlipGaji>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetPrintSplipGaji(query).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns slip detail rows for one NoBukti, narrowed by posisi.
        /// </summary>
        private void GetDetailPrintSplipGaji(string header, string NoBukti, string posisi, WebSocket ws)
        {
            List<DetailSlipGaji> results = new List<DetailSlipGaji>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetDetailPrintSplipGaji(NoBukti,posisi).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Takes the same kind of query string as GetPrintSplipGaji but returns a Pesan. Only a
        /// "Berhasil" status is normalized to "success".
        /// </summary>
        private void GetCountSlipGaji(string header, string query, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetCountSlipGaji(query);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Like GetListDataHitungGaji, but filtered only by name and date range, without status,
        /// sort or search mode.
        /// </summary>
        private void GetDataHitungGaji(string header, string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, WebSocket ws)
        {
            List<HitungGajiDT> results = new List<HitungGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetDataHitungGaji(NamaPegawai, tglAwal, tglAkhir).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns per-minute attendance detail for one employee on one Date.
        /// </summary>
        private void GetListAbsenPermenit(string header, string KodePegawai, DateTime Date, WebSocket ws)
        {
            List<DetailAbsenPermenitDT> results = new List<DetailAbsenPermenitDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListAbsenPermenit(KodePegawai, Date).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns attendance totals for one employee and date from the payroll repository.
        /// </summary>
        private void GetListJmlAbsen(string header, string KodePegawai, DateTime Date, WebSocket ws)
        {
            List<DetailJumlahAbsenDT> results = new List<DetailJumlahAbsenDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListJmlAbsen(KodePegawai, Date).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Although named like the commission handlers, this one reads through _repositoryGaji, not
        /// _repositoryKomisi.
        /// </summary>
        private void GetListKomisi(string header, string KodePegawai, DateTime Date, WebSocket ws)
        {
            List<DetailKomisiDT> results = new List<DetailKomisiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.GetListKomisi(KodePegawai, Date).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// This check and the next two follow one pattern: the repository returns a Pesan, and only
        /// "Berhasil" is rewritten to "success". A failed check therefore reaches the client with
        /// whatever status the repository chose.
        /// </summary>
        private void CekStatusKomponenGaji(string header, string IDKomponenGaji, string StatusKomponen, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.CekStatusKomponenGaji(IDKomponenGaji, StatusKomponen);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Passes both the name and the changed name; the comparison made between them is up to the
        /// repository.
        /// </summary>
        private void CekNamaKomponenGaji(string header, string Nama, string NamaUbah, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.CekNamaKomponenGaji(Nama, NamaUbah);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Checks a salary component against employee data by component ID, with the same status
        /// normalization as above.
        /// </summary>
        private void CekKomponenGajiPegawai(string header, string IDKomponenGaji, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGaji = new GajiRepository(context);

                results = _repositoryGaji.CekKomponenGajiPegawai(IDKomponenGaji);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Lists salary components for one name, position and employee code. StsHitungGaji is
        /// forwarded as a bool flag without being inspected here.
        /// </summary>
        private void GetKomponenGaji(string header, string NamaKomponenGaji, string Posisi, string _KodePegawai, bool StsHitungGaji, WebSocket ws)
        {
            List<KomponenGajiDT> results = new List<KomponenGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                // _repositoryKomponenGaji is another form-level field, replaced on each component
                // call like the other repository fields.
                _repositoryKomponenGaji = new KomponenGajiRepository(context);

                results = _repositoryKomponenGaji.GetKomponenGaji(NamaKomponenGaji, Posisi, _KodePegawai, StsHitungGaji).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Perintah is forwarded to the repository's save. The success text stays "Data Berhasil
        /// Ditambahkan" whatever Perintah holds.
        /// </summary>
        private void SimpanKomponenGaji(KomponenGajiTUHL Obj, string Perintah, string header, WebSocket ws)
        {
            string results = "";
            Pesan obj = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryKomponenGaji = new KomponenGajiRepository(context);

                results = _repositoryKomponenGaji.SimpanKomponenGaji(Obj, Perintah);
            }

            if (results == "Berhasil")
            {
                obj.Status = "success";
                obj.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                obj.Status = "error";
                obj.Keterangan = results;
            }

            string message = ConvertMessageToJson(header, obj);
            ws.Send(message);
        }

        /// <summary>
        /// Loads a component by ID for editing; the result still comes back as a list.
        /// </summary>
        private void GetUbahKomponenGaji(string header, string IDKomponenGaji, WebSocket ws)
        {
            List<KomponenGajiDT> results = new List<KomponenGajiDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryKomponenGaji = new KomponenGajiRepository(context);

                results = _repositoryKomponenGaji.GetUbahKomponenGaji(IDKomponenGaji).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Lists sales staff filtered by name-or-code, address, city and an inactive flag, ordered
        /// by NameSorting and sort.
        /// </summary>
        private void GetAllSales(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort, string header, WebSocket ws)
        {
            List<SalesDT> results = new List<SalesDT>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.GetAllSales(CariNamaOrKode, Alamat, Kota, StatusNonAktif, NameSorting, sort).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Fetches the editable record for cari as a list of SalesInput, the same type SimpanSales
        /// accepts.
        /// </summary>
        private void GetUbahSales(string cari, string header, WebSocket ws)
        {
            List<SalesInput> results = new List<SalesInput>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.GetUbahSales(cari).ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Saves sales staff. Perintah drives both the repository call and the wording of the
        /// success message.
        /// </summary>
        private void SimpanSales(SalesInput obj, string header, string Perintah, WebSocket ws)
        {
            string results = "";
            Pesan objResult = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.SimpanSales(obj, Perintah);
            }

            if (results == "Berhasil")
            {
                objResult.Status = "success";
                // Worked example: Perintah "Simpan" gives "Data Berhasil Disimpan", and "Ubah"
                // gives "Data Berhasil Diubah". Perintah must be non-null on this path, otherwise
                // ToLower throws and no reply is sent.
                objResult.Keterangan = "Data Berhasil Di"+Perintah.ToLower();

                // Each branch serializes and sends on its own, so either path replies exactly
                // once.
                string message = ConvertMessageToJson(header, objResult);
                ws.Send(message);
            }
            else
            {
                objResult.Status = "error";
                objResult.Keterangan = results;

                string message = ConvertMessageToJson(header, objResult);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Returns the plain Sales list with no filter.
        /// </summary>
        private void GetListSales(string header, WebSocket ws)
        {
            List<Sales> results = new List<Sales>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.GetListSales().ToList();
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Looks up a sales code by name. The answer comes back in a Pesan, with "Berhasil"
        /// normalized to "success".
        /// </summary>
        private void GetKodeSales(string nama, string header, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.GetKodeSales(nama);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Does the reverse of GetKodeSales, looking up the name for a given code with the same
        /// status normalization.
        /// </summary>
        private void GetNamaSales(string kode, string header, WebSocket ws)
        {
            Pesan results = new Pesan();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositorySales = new SalesRepository(context);

                results = _repositorySales.GetNamaSales(kode);
            }

            if (results.Status == "Berhasil")
            {
                results.Status = "success";
            }

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }    

        /// <summary>
        /// Returns daily sales chart points for the date range. GrafikRepository goes into
        /// _repositoryGrafik, which all the chart handlers share.
        /// </summary>
        private void GetGrafikPenjualanHarian(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Grafik> results = new List<Grafik>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);

                results = _repositoryGrafik.GetGrafikPenjualanHarian(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("message : 'get grafik penjualan harian', results: {0}", results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns monthly chart points; the dates are passed through as strings like in the daily
        /// version.
        /// </summary>
        private void GetGrafikPenjualanBulanan(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Grafik> results = new List<Grafik>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);

                results = _repositoryGrafik.GetGrafikPenjualanBulanan(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("message : 'get grafik penjualan bulanan', results: {0}", results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Returns yearly chart points over the same string date range.
        /// </summary>
        private void GetGrafikPenjualanTahunan(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Grafik> results = new List<Grafik>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);

                results = _repositoryGrafik.GetGrafikPenjualanTahunan(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("message : 'get grafik penjualan tahunan', results: {0}", results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }

        /// <summary>
        /// Best-seller chart. filter, limit and status arrive as strings and are forwarded
        /// unchanged with the date range; limit is neither parsed nor checked here.
        /// </summary>
        private void GetGrafikPenjualanTerlaris(string header, string filter, string limit, string status, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Grafik> results = new List<Grafik>();

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);

                results = _repositoryGrafik.GetGrafikPenjualanTerlaris(filter, limit, status, tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(String.Format("message : 'get grafik penjualan tahunan', results: {0}", results.Count))));

            string message = ConvertMessageToJson(header, results);
            ws.Send(message);
        }
    }
}
