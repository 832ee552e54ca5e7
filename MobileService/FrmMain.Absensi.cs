/*
 * Answers WebSocket requests for stock opname, cash book, attendance, shift, kasbon and commission
 * data, and sends each result back on the socket that asked for it. Every handler follows the same
 * sequence: open a new DbContextFbird, build the matching repository into a form field, make one
 * repository call, leave the using block, then pass the caller's header and the result to
 * ConvertMessageToJson and send that string on ws. Read handlers forward lists, a DataTable or a
 * Pesan as the repository returns them. Write handlers turn the repository's string reply into a
 * Pesan with Status "success" or "error". Some handlers also log a result count to listBox1 before
 * replying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;
using AxataModernUI.Controls;
using MobileService.Model.Context;
using MobileService.Model.Repository;
using MobileService.Model.Entity;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region Stock Opname

        /// <summary>
        /// Filters stock opname rows by name within a date range that arrives as two strings;
        /// tglAwal and tglAkhir go to the repository unparsed, so their format is whatever
        /// GetByNameStokOpname expects.
        /// </summary>
        private void GetByNameHandlerStokOpname(string name, string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<StoKOpnameDT> getAll = new List<StoKOpnameDT>();
            using (var ctx = new DbContextFbird())
            {
                // The repository field is shared by the form, and every handler here overwrites
                // it. The instance stored here is bound to this call's context, which the using
                // block disposes, so nothing should rely on the field keeping a usable repository
                // afterwards.
                _repositoryStokOpname = new StokOpnameRepository(ctx);
                // ToList runs inside the using block so the rows are read while the context is
                // still open; enumerating a deferred result after disposal could fail.
                getAll = _repositoryStokOpname.GetByNameStokOpname(name, tglAwal, tglAkhir).ToList();
            }

            // Invoke runs the add on the thread that owns listBox1, so this can be called from a
            // socket callback thread; it is synchronous, so the log line appears before the reply
            // is sent. With 3 rows the entry ends in "results: 3".
            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("Cari penjualan berdasarkan nama : '{0}', results: {1}", name, getAll.Count))));
            // There is no try/catch, so an exception from the repository, the log or the
            // conversion propagates out and the client receives no reply.
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same flow as the by-name handler above, but with only the date range as a filter.
        /// </summary>
        private void GetAllStokOpname(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<StoKOpnameDT> getAll = new List<StoKOpnameDT>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryStokOpname = new StokOpnameRepository(ctx);
                getAll = _repositoryStokOpname.GetAllStokOpname(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get all penjualan, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        #endregion

        #region Bukukas

        /// <summary>
        /// Cash book lookup by name and date range, following the same open, query, log and send
        /// order as the stock opname handlers.
        /// </summary>
        private void GetByNameHandlerBukuKas(string name, string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<BukuKas> getAll = new List<BukuKas>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetByNameBukuKas(name, tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("Cari penjualan berdasarkan nama : '{0}', results: {1}", name, getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Returns every cash book row in the date range; the date strings pass through unchanged,
        /// as in the by-name variant.
        /// </summary>
        private void GetAllBukuKas(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<BukuKas> getAll = new List<BukuKas>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetAllBukuKas(tglAwal, tglAkhir).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get all penjualan, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Takes only an end date and a cash account name, with no start date, and sends whatever
        /// rows GetSaldoAwalBukuKas yields.
        /// </summary>
        private void GetSaldoAwalBukuKas(string header, string tglAkhir, string namakas, WebSocket ws)
        {
            List<BukuKas> getAll = new List<BukuKas>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetSaldoAwalBukuKas(tglAkhir, namakas).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get saldo awal kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Looks up detail rows for a single voucher number; nobukti is the only filter.
        /// </summary>
        private void GetDetailBukuKasDetailKas(string header, string nobukti, WebSocket ws)
        {
            List<DetailBukuKasDetailKas> getAll = new List<DetailBukuKasDetailKas>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                // An unknown nobukti only produces an empty list if the repository returns one;
                // the reply is then sent with a count of 0 in the log.
                getAll = _repositoryBukuKas.GetDetailBukuKasDetailKas(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get detail buku kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same single-voucher lookup as the kas detail handler, but returning piutang detail rows.
        /// </summary>
        private void GetDetailBukuKasDetailPiutang(string header, string nobukti, WebSocket ws)
        {
            List<DetailBukuKasDetailPiutang> getAll = new List<DetailBukuKasDetailPiutang>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetDetailBukuKasDetailPiutang(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get detail buku kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same single-voucher lookup, returning hutang detail rows.
        /// </summary>
        private void GetDetailBukuKasDetailHutang(string header, string nobukti, WebSocket ws)
        {
            List<DetailBukuKasDetailHutang> getAll = new List<DetailBukuKasDetailHutang>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetDetailBukuKasDetailHutang(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get detail buku kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same single-voucher lookup, returning sales-return detail rows.
        /// </summary>
        private void GetDetailBukuKasDetailReturPenjualan(string header, string nobukti, WebSocket ws)
        {
            List<DetailBukuKasDetailReturPenjualan> getAll = new List<DetailBukuKasDetailReturPenjualan>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetDetailBukuKasDetailReturPenjualan(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get detail buku kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same single-voucher lookup, returning purchase-return detail rows.
        /// </summary>
        private void GetDetailBukuKasDetailReturPembelian(string header, string nobukti, WebSocket ws)
        {
            List<DetailBukuKasDetailReturPembelian> getAll = new List<DetailBukuKasDetailReturPembelian>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryBukuKas = new BukuKasRepository(ctx);
                getAll = _repositoryBukuKas.GetDetailBukuKasDetailReturPembelian(nobukti).ToList();
            }

            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("get detail buku kas, results: {0}", getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        #endregion

        #region Absensi

        /// <summary>
        /// Unlike the stock opname and cash book handlers, this one receives typed DateTime bounds
        /// and passes the sort field, sort direction and Mode strings straight to the repository.
        /// It writes nothing to listBox1.
        /// </summary>
        private void GetAllAbsensi(string header, string NamaPegawai, DateTime tglAwal, DateTime tglAkhir,
            string NameSorting, string sort, string Mode, WebSocket ws)
        {
            List<AbsenDT> getAll = new List<AbsenDT>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                getAll = _repositoryAbsensi.GetAllAbsensi(NamaPegawai, tglAwal, tglAkhir, NameSorting, sort, Mode).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Saves an attendance record and reports the outcome as a Pesan.
        /// </summary>
        private void SimpanAbsen(AbsenTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.SimpanAbsen(Obj);
            }
            // Only an exact, case-sensitive match of "Berhasil" counts as success. For example,
            // "berhasil" or any error text becomes Status "error" with that text as Keterangan. A
            // null res also takes the error branch and leaves Keterangan null.
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                data.Status = "error";
                // On failure, the repository's own message is sent to the client unchanged.
                data.Keterangan = res;
            }

            // The status object goes out as the payload in both branches, so the client always
            // gets a reply unless an exception is thrown first.
            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same result mapping as SimpanAbsen; only the success text differs ("Diubah").
        /// </summary>
        private void UbahAbsen(AbsenTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.UbahAbsen(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Diubah";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same result mapping as SimpanAbsen, with the success text "Dihapus".
        /// </summary>
        private void HapusAbsen(AbsenTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.HapusAbsen(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// The Pesan comes straight from the repository and is sent without the "Berhasil" to
        /// "success" translation used by the write handlers, so its Status values are whatever
        /// CekPembayaranGaji sets.
        /// </summary>
        private void CekPembayaranGaji(Int32 idAbsensij, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                // The new Pesan created above is replaced here; if the repository returns null,
                // null is what gets passed to ConvertMessageToJson.
                data = _repositoryAbsensi.CekPembayaranGaji(idAbsensij);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Check handler for one employee code; like CekPembayaranGaji, it forwards the
        /// repository's Pesan untranslated.
        /// </summary>
        private void CekAbsenMasuk(string KodePegawai, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.CekAbsenMasuk(KodePegawai);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same as CekAbsenMasuk, but narrowed to one employee on the given TglMasuk date.
        /// </summary>
        private void CekAbsenHarian(string KodePegawai, DateTime TglMasuk, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.CekAbsenHarian(KodePegawai, TglMasuk);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Records a check-in; the result mapping and success text match SimpanAbsen.
        /// </summary>
        private void AbsenMasuk(AbsenTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.AbsenMasuk(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Forwards the Pesan returned for the employee code without changing its Status.
        /// </summary>
        private void IDAbsensi(string KodePegawai, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.IDAbsensi(KodePegawai);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Records a check-out. The success text is "Ditambahkan", the same as a check-in, so the
        /// client cannot tell the two apart from Keterangan alone.
        /// </summary>
        private void AbsenKeluar(AbsenTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.AbsenKeluar(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Sends a DataTable rather than a typed list; its columns are whatever GetShift selects
        /// for the given Hari and StatusAktif.
        /// </summary>
        private void GetShift(string header, string Hari, string StatusAktif, WebSocket ws)
        {
            DataTable data = new DataTable();

            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.GetShift(Hari, StatusAktif);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Creates a shift from a name plus detailshift, which is passed as a single string whose
        /// format is defined by SimpanShift; the reply uses the same "Berhasil" mapping.
        /// </summary>
        private void SimpanShift(string header, string nama, string detailshift, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.SimpanShift(nama, detailshift);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Updates the shift identified by the string Id; success text "Diubah".
        /// </summary>
        private void UbahShift(string header, string Id, string nama, string detailshift, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.UbahShift(Id, nama, detailshift);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Diubah";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Deletes the shift identified by Id; success text "Dihapus".
        /// </summary>
        private void HapusShift(string header, string Id, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                res = _repositoryAbsensi.HapusShift(Id);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Unlike the other shift writes, this forwards the repository's Pesan directly, with no
        /// "Berhasil" check.
        /// </summary>
        private void simpanStatusShift(string header, string Id, string StatusAktif, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.simpanStatusShift(Id, StatusAktif);
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Passes the AktifkanFiturShift flag, a name filter and an active-status filter to the
        /// repository as strings and sends the resulting shift list.
        /// </summary>
        private void GetAllShift(string header, string AktifkanFiturShift, string nama, string statusAKtif, WebSocket ws)
        {
            List<Shift> getAll = new List<Shift>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                getAll = _repositoryAbsensi.GetAllShift(AktifkanFiturShift, nama, statusAKtif).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Returns detail rows for all shifts, filtered only by the AktifkanFiturShift string.
        /// </summary>
        private void GetAllDetailShifts(string header, string AktifkanFiturShift, WebSocket ws)
        {
            List<DetailShift> getAll = new List<DetailShift>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                getAll = _repositoryAbsensi.GetAllDetailShifts(AktifkanFiturShift).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Returns the detail rows of one shift; the id here is an int, while the shift write
        /// handlers take Id as a string.
        /// </summary>
        private void GetDetailShift(string header, int id, WebSocket ws)
        {
            List<DetailShift> getAll = new List<DetailShift>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                getAll = _repositoryAbsensi.GetDetailShift(id).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Forwards the Pesan the repository builds for the attendance id, untranslated.
        /// </summary>
        private void GetIdShift(string idAbsen, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.GetIdShift(idAbsen);
            }
            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same pattern as GetIdShift; what the Pesan carries for the photo is decided by GetPhoto.
        /// </summary>
        private void GetPhoto(string idAbsen, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                data = _repositoryAbsensi.GetPhoto(idAbsen);
            }
            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Sends a list of path strings for the given date and base path; the list is materialized
        /// inside the using block like the others.
        /// </summary>
        private void GetPhotoPaths(string header, DateTime date, string path, WebSocket ws)
        {
            List<string> getAll = new List<string>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryAbsensi = new AbsensiRepository(ctx);
                getAll = _repositoryAbsensi.GetPhotoPaths(date, path).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }
        #endregion

        #region Kasbon
        /// <summary>
        /// Lists kasbon rows filtered by employee and position names; the ordering string and
        /// search mode go to the repository unchanged.
        /// </summary>
        private void GetAllKasbon(string header, string NamaPegawai, string NamaJabatan, string UrutBerdasarkan, string enumPencarian, WebSocket ws)
        {
            List<KasbonDT> getAll = new List<KasbonDT>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                getAll = _repositoryKasbon.GetAllKasbon(NamaPegawai, NamaJabatan, UrutBerdasarkan, enumPencarian).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Saves a kasbon and maps the string result exactly as SimpanAbsen does.
        /// </summary>
        private void SimpanKasbon(KasbonTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                res = _repositoryKasbon.SimpanKasbon(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Ditambahkan";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Sends kasbon history for one employee name between two DateTime bounds.
        /// </summary>
        private void GetHistoriKasbon(string header, DateTime TglAwal, DateTime TglAkhir, string NamaPegawai, WebSocket ws)
        {
            List<KasbonHistoriDT> getAll = new List<KasbonHistoriDT>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                getAll = _repositoryKasbon.GetHistoriKasbon(TglAwal, TglAkhir, NamaPegawai).ToList();
            }
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Forwards the repository's Pesan but normalizes a Status of "Berhasil" to "success".
        /// </summary>
        private void HitungMaxDateKasbos(string KodePegawai, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                data = _repositoryKasbon.HitungMaxDateKasbos(KodePegawai);
            }
            // Only Status is rewritten, and only on an exact "Berhasil"; any other Status, and
            // Keterangan in every case, reach the client as the repository set them. A null data
            // would throw here before anything is sent.
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Same Status normalization as HitungMaxDateKasbos, applied to the employee's kasbon
        /// total.
        /// </summary>
        private void HitungKasbonPegawai(string KodePegawai, string header, WebSocket ws)
        {
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                data = _repositoryKasbon.HitungKasbonPegawai(KodePegawai);
            }
            if (data.Status == "Berhasil")
            {
                data.Status = "success";
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }

        /// <summary>
        /// Deletes a kasbon using the standard "Berhasil" to success/error mapping, with the
        /// success text "Dihapus".
        /// </summary>
        private void HapusKasbon(KasbonTUHL Obj, string header, WebSocket ws)
        {
            string res = "";
            Pesan data = new Pesan();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKasbon = new KasbonRepository(ctx);
                res = _repositoryKasbon.HapusKasbon(Obj);
            }
            if (res == "Berhasil")
            {
                data.Status = "success";
                data.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                data.Status = "error";
                data.Keterangan = res;
            }

            string newMsg = ConvertMessageToJson(header, data);
            ws.Send(newMsg);
        }
        #endregion

        #region Komisi

        /// <summary>
        /// Commission lookup by name and date-string range. It logs the count to listBox1 through
        /// Invoke before replying, as the stock opname and cash book handlers do.
        /// </summary>
        private void GetByNameHandlerKomisi(string name, string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Komisi> getAll = new List<Komisi>();
            using (var ctx = new DbContextFbird())
            {
                _repositoryKomisi = new KomisiRepository(ctx);
                getAll = _repositoryKomisi.GetByNameKomisi(name, tglAwal, tglAkhir).ToList();
            }

            // The count is taken after ToList, so the log matches the number of items that are
            // serialized on the next line.
            listBox1.Invoke((MethodInvoker)(() => listBox1.Items.Add(String.Format("Cari komisi berdasarkan nama : '{0}', results: {1}", name, getAll.Count))));
            string newMsg = ConvertMessageToJson(header, getAll);
            ws.Send(newMsg);
        }

        #endregion
    }
}
