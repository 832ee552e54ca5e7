/*
 * Answers report and chart requests by querying the database and sending each result back over the
 * WebSocket passed in. Every handler follows the same sequence. It opens a new DbContextFbird in a
 * using block and binds a fresh GrafikRepository or LaporanRepository to it through the shared
 * _repositoryGrafik or _repositoryLaporan field. It makes one repository call, then leaves the
 * block so the context is disposed. Finally it passes the header and the result to
 * ConvertMessageToJson and sends the text with ws.Send. Four handlers also log a result count to
 * listBox1 through Invoke, and TotalPenjualanPerBarang rewrites a status before sending. No
 * handler returns anything to its caller; the socket is the only output.
 */
using AxataModernUI.Controls;
using CymeNo.Helper.Dto;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region Laporan
        /// <summary>
        /// Fetches the per-item series for kode between tglAwal and tglAkhir. The dates stay
        /// strings here and reach the repository unparsed, so their expected format is set by the
        /// repository, not by this method.
        /// </summary>
        private void GetGrafikHargaJualPerBarang(string header, string kode, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<Grafik> lstGrafik = new List<Grafik>();
            string json;

            // The context exists only inside this block and is disposed at the closing brace. That
            // happens before the reply is built and sent, so all database work is finished before
            // any network I/O starts.
            using (IDbContextFbird context = new DbContextFbird())
            {
                // The shared field is overwritten on every request with a repository bound to this
                // call's context. Its content is only meaningful inside this using block.
                _repositoryGrafik = new GrafikRepository(context);
                // ToList reads every row while the context is still open. If the repository
                // returns a deferred sequence, dropping ToList would postpone the read until after
                // disposal, when ConvertMessageToJson walks it.
                lstGrafik = _repositoryGrafik.GetGrafikHargaJualPerBarang(kode, tglAwal, tglAkhir).ToList();
            } // endUsing

            #region LogInfo
            // Invoke runs the add on the thread that owns listBox1 and blocks the calling thread
            // until it finishes, so the log line is written before the reply goes out. The count
            // is 0 when the query finds nothing.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("message : 'get grafik penjualan tahunan', results: {0}", lstGrafik.Count))));

            #endregion

            // An empty list is still converted and sent, so a query that succeeds with no rows
            // still produces a reply.
            json = ConvertMessageToJson(header, lstGrafik);
            // WebSocketSharp's Send transmits the text synchronously on this connection. If the
            // query or the conversion throws, this line is never reached and the exception leaves
            // the method without any reply being sent.
            ws.Send(json);
        }

        /// <summary>
        /// Filter, Nilai and Status go to the repository untouched, together with the Date1 to
        /// Date2 range.
        /// </summary>
        private void TabelPenjualanTerlaris(string header, string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dtSales = new DataTable();
            string json;

            // A DataTable is disconnected from its source once filled, so the result stays usable
            // after this context is disposed.
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtSales = _repositoryGrafik.TabelPenjualanTerlaris(Filter, Nilai, Status, Date1, Date2);
            }
            // A table with no rows is serialized and sent like any other.
            json = ConvertMessageToJson(header, dtSales);
            ws.Send(json);
        }

        /// <summary>
        /// Same flow and the same five filter arguments as TabelPenjualanTerlaris; only the
        /// repository method called differs.
        /// </summary>
        private void TabelJasaTerlaris(string header, string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dtSales = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtSales = _repositoryGrafik.TabelJasaTerlaris(Filter, Nilai, Status, Date1, Date2);
            }
            json = ConvertMessageToJson(header, dtSales);
            ws.Send(json);
        }

        /// <summary>
        /// Takes a single Filter string and a date range, without the Nilai and Status arguments of
        /// the two handlers above.
        /// </summary>
        private void TabelHargaPenjualanPerbarang(string header, string Filter, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dtSales = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtSales = _repositoryGrafik.TabelHargaPenjualanPerbarang(Filter, Date1, Date2);
            }
            json = ConvertMessageToJson(header, dtSales);
            ws.Send(json);
        }

        /// <summary>
        /// periodeLaporan is a string forwarded as given alongside the start and end values.
        /// Nothing here checks that start is before end or ties the period to the range.
        /// </summary>
        private void TablePenjualanPelanggan(string header, string kodePelanggan, DateTime start, DateTime end, string periodeLaporan, WebSocket ws)
        {
            DataTable dtPelanggan = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtPelanggan = _repositoryGrafik.TablePenjualanPelanggan(kodePelanggan, start, end, periodeLaporan);
            }
            json = ConvertMessageToJson(header, dtPelanggan);
            ws.Send(json);
        }

        /// <summary>
        /// Mirrors TablePenjualanPelanggan with kodeSales in place of kodePelanggan. Both build the
        /// reply from a GrafikRepository DataTable.
        /// </summary>
        private void TablePenjualanSales(string header, string kodeSales, DateTime start, DateTime end, string periodeLaporan, WebSocket ws)
        {
            DataTable dtSales = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtSales = _repositoryGrafik.TablePenjualanSales(kodeSales, start, end, periodeLaporan);
            }
            json = ConvertMessageToJson(header, dtSales);
            ws.Send(json);
        }

        /// <summary>
        /// The whole FilterGrafikPenjualan object goes to the repository in one piece. A new filter
        /// field therefore needs handling only in the repository, not in this method.
        /// </summary>
        private void TableGrafikPenjualan(string header, FilterGrafikPenjualan filter, WebSocket ws)
        {
            DataTable dtStok = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtStok = _repositoryGrafik.TableGrafikPenjualan(filter);
            }

            json = ConvertMessageToJson(header, dtStok);
            ws.Send(json);
        }

        /// <summary>
        /// Multi-period counterpart of TableGrafikPenjualan taking a
        /// FilterGrafikPenjualanMultiPeriode. dtStok simply holds whatever table the repository
        /// returns.
        /// </summary>
        private void TableGrafikPenjualanMultiPeriode(string header, FilterGrafikPenjualanMultiPeriode filter, WebSocket ws)
        {
            DataTable dtStok = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtStok = _repositoryGrafik.TableGrafikPenjualanMultiPeriode(filter);
            }
            json = ConvertMessageToJson(header, dtStok);
            ws.Send(json);
        }

        /// <summary>
        /// tglAwal, tglAkhir and hari are strings forwarded as given; the repository decides how
        /// hari is applied.
        /// </summary>
        private void GetGrafikAktivitasPenjualanPerJam(string header, string tglAwal, string tglAkhir, string hari, WebSocket ws)
        {
            DataTable dtlaporan = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtlaporan = _repositoryGrafik.GetGrafikAktivitasPenjualanPerJam(tglAwal, tglAkhir, hari);
            } // endUsing

            json = ConvertMessageToJson(header, dtlaporan);
            ws.Send(json);
        }

        /// <summary>
        /// Calls the daily activity query with the same two date strings as the hourly handler, but
        /// without hari.
        /// </summary>
        private void GetGrafikAktivitasPenjualanPerHari(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            DataTable dtlaporan = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtlaporan = _repositoryGrafik.GetGrafikAktivitasPenjualanPerHari(tglAwal, tglAkhir);
            } // endUsing

            json = ConvertMessageToJson(header, dtlaporan);
            ws.Send(json);
        }

        /// <summary>
        /// Takes an IntervalDate instead of two separate dates. The object and periodeLaporan are
        /// forwarded unchanged, so any range checking happens in the repository.
        /// </summary>
        private void DataLaporanAktivitasPerJam(string header, IntervalDate intervalDate, string periodeLaporan, WebSocket ws)
        {
            DataTable dtlaporan = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtlaporan = _repositoryGrafik.DataLaporanAktivitasPerJam(intervalDate, periodeLaporan);
            } // endUsing

            json = ConvertMessageToJson(header, dtlaporan);
            ws.Send(json);
        }

        /// <summary>
        /// Same as DataLaporanAktivitasPerJam except that it calls DataLaporanAktivitasPerHari.
        /// </summary>
        private void DataLaporanAktivitasPerHari(string header, IntervalDate intervalDate, string periodeLaporan, WebSocket ws)
        {
            DataTable dtlaporan = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryGrafik = new GrafikRepository(context);
                dtlaporan = _repositoryGrafik.DataLaporanAktivitasPerHari(intervalDate, periodeLaporan);
            } // endUsing

            json = ConvertMessageToJson(header, dtlaporan);
            ws.Send(json);
        }

        /// <summary>
        /// The first handler here that uses LaporanRepository. Its payload is a single string
        /// rather than a table or list, and it needs no arguments besides the header and socket.
        /// </summary>
        private void GetPeriodeAwal(string header, WebSocket ws)
        {
            string periodeAwal = "";
            string json;

            // The LaporanRepository handlers open their context exactly as the GrafikRepository
            // ones do, one fresh context per request.
            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                periodeAwal = _repositoryLaporan.GetPeriodeAwal();
            } // endUsing

            json = ConvertMessageToJson(header, periodeAwal);
            ws.Send(json);
        }

        /// <summary>
        /// Looks up one string value for tglAwal and namaKas and sends it without parsing. Any
        /// number or date formatting inside it is decided by the repository.
        /// </summary>
        private void GetSaldoAwalArusKas(string header, string tglAwal, string namaKas, WebSocket ws)
        {
            string hasil = "";
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                hasil = _repositoryLaporan.GetSaldoAwalArusKas(tglAwal, namaKas);
            } // endUsing

            json = ConvertMessageToJson(header, hasil);
            ws.Send(json);
        }

        /// <summary>
        /// Same shape as GetGrafikHargaJualPerBarang: the list is materialized inside the using
        /// block, its count is logged, and then the reply is sent.
        /// </summary>
        private void GetLaporanNeraca(string header, string tglAwal, string tglAkhir, WebSocket ws)
        {
            List<LaporanNeraca> hasil = new List<LaporanNeraca>();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                // Without ToList, hasil.Count and ConvertMessageToJson could enumerate after the
                // context is disposed.
                hasil = _repositoryLaporan.GetLaporanNeraca(tglAwal, tglAkhir).ToList();
            } // endUsing

            #region LogInfo

            // ListBox tidak dapat diakses dari thread yang berbeda.
            // Gunakan method invoker untuk mengcapture apa yang terjadi pada thread.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("message : 'get laporan neraca', results: {0}", hasil.Count))));

            #endregion

            json = ConvertMessageToJson(header, hasil);
            ws.Send(json);
        }

        /// <summary>
        /// jenis is the only argument beyond the two date strings, and it is forwarded unchanged.
        /// </summary>
        private void GetLaporanLabaRugi(string header, string tglAwal, string tglAkhir, string jenis, WebSocket ws)
        {
            List<LaporanLabaRugi> hasil = new List<LaporanLabaRugi>();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                hasil = _repositoryLaporan.GetLaporanLabaRugi(tglAwal, tglAkhir, jenis).ToList();
            } // endUsing

            #region LogInfo

            // ListBox tidak dapat diakses dari thread yang berbeda.
            // Gunakan method invoker untuk mengcapture apa yang terjadi pada thread.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("message : 'get laporan labarugi', results: {0}", hasil.Count))));

            #endregion

            json = ConvertMessageToJson(header, hasil);
            ws.Send(json);
        }

        /// <summary>
        /// Takes the same namaKas as GetSaldoAwalArusKas plus an end date. The two are separate
        /// requests, and this method does not call the other.
        /// </summary>
        private void GetLaporanArusKas(string header, string tglAwal, string tglAkhir, string namaKas, WebSocket ws)
        {
            List<LaporanArusKas> hasil = new List<LaporanArusKas>();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                hasil = _repositoryLaporan.GetLaporanArusKas(tglAwal, tglAkhir, namaKas).ToList();
            } // endUsing

            #region LogInfo

            // ListBox tidak dapat diakses dari thread yang berbeda.
            // Gunakan method invoker untuk mengcapture apa yang terjadi pada thread.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("message : 'get laporan arusKas', results: {0}", hasil.Count))));

            #endregion

            json = ConvertMessageToJson(header, hasil);
            ws.Send(json);
        }

        /// <summary>
        /// Unlike the three list reports above, this one receives DateTime values rather than
        /// strings. NamaCari and Kategori are passed as given.
        /// </summary>
        private void GetBukuBesar(string header, DateTime Awal, DateTime Akhir, string NamaCari, string Kategori, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.GetBukuBesar(Awal, Akhir, NamaCari, Kategori);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// JenisLaporan, Operator and Pelanggan are plain strings forwarded unchanged. How each one
        /// narrows the Date1 to Date2 range is decided by the repository.
        /// </summary>
        private void PenjualanHarian(string header, string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanHarian(JenisLaporan, Operator, Pelanggan, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Adds TipeTransaksi and the TampilDetail flag to the PenjualanHarian arguments. The flag
        /// is only passed through, so whatever row shape the repository builds for it is what gets
        /// sent.
        /// </summary>
        private void PenjualanNota(string header, string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string TipeTransaksi, bool TampilDetail, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanNota(JenisLaporan, Operator, Pelanggan, Date1, Date2, TipeTransaksi, TampilDetail);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Filters by Operator, JenisBarang, MerkBarang and StatusBarang over Date1 to Date2.
        /// TotalPenjualanPerBarang takes the same arguments plus JenisNilai.
        /// </summary>
        private void PenjualanPerBarang(string header, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanPerBarang(Operator, JenisBarang, MerkBarang, StatusBarang, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Takes Sales in place of Operator compared with PenjualanHarian, keeping the same
        /// argument order otherwise.
        /// </summary>
        private void PenjualanNotaSales(string header, string JenisLaporan, string Pelanggan, string Sales, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PenjualanNotaSales(JenisLaporan, Pelanggan, Sales, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Tampildetail is forwarded together with StatusBarang, Pelanggan and the range.
        /// </summary>
        private void OrderPerNota(string header, string StatusBarang, string Pelanggan, DateTime Date1, DateTime Date2, bool Tampildetail, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.OrderPerNota(StatusBarang, Pelanggan, Date1, Date2, Tampildetail);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// The only handler that replies with a Pesan instead of rows; the repository reports the
        /// outcome in its Status.
        /// </summary>
        private void TotalPenjualanPerBarang(string header, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, int JenisNilai, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                pesan = _repositoryLaporan.TotalPenjualanPerBarang(Operator, JenisBarang, MerkBarang, StatusBarang, Date1, Date2, JenisNilai);
            } // endUsing

            // The comparison is exact and case-sensitive. "Berhasil" becomes "success", while
            // "berhasil" or any other value, null included, is sent unchanged.
            if(pesan.Status == "Berhasil")
            {
                // Only Status is rewritten; every other field of pesan goes out as the repository
                // filled it.
                pesan.Status = "success";
            }

            json = ConvertMessageToJson(header, pesan);
            ws.Send(json);
        }

        /// <summary>
        /// StatusSelesai and StatusAmbil are two separate string filters forwarded with the range.
        /// </summary>
        private void OrderPerBarang(string header, string StatusSelesai, string StatusAmbil, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.OrderPerBarang(StatusSelesai, StatusAmbil, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// StatusBarang is an int here, while other handlers take it as a string, and Jumlah is a
        /// string. Both are forwarded without conversion.
        /// </summary>
        private void BarangTerlaris(string header, string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int StatusBarang, string JenisLaporan, string Jumlah, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.BarangTerlaris(JenisBarang, MerkBarang, Date1, Date2, StatusBarang, JenisLaporan, Jumlah);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Has no date range; only namapelanggan and jenis reach the repository.
        /// </summary>
        private void DaftarPiutangPenjualan(string header, string namapelanggan, string jenis, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DaftarPiutangPenjualan(namapelanggan, jenis);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Takes the same eight filters as LabaRugiBarang, including BarangTampilHargaPokok as a
        /// string. The two handlers differ only in the repository method they call.
        /// </summary>
        private void LabaRugiBarangRekap(string header, string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiBarangRekap(Pelanggan, Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2, BarangTampilHargaPokok);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Detail counterpart of LabaRugiBarangRekap, with an identical argument list.
        /// </summary>
        private void LabaRugiBarang(string header, string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiBarang(Pelanggan, Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2, BarangTampilHargaPokok);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// LabaRugiTransaksiDetail and LabaRugiTransaksi take the seven filters without
        /// BarangTampilHargaPokok.
        /// </summary>
        private void LabaRugiTransaksiDetail(string header, string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiTransaksiDetail(Pelanggan, Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Summary counterpart of LabaRugiTransaksiDetail, with an identical argument list.
        /// </summary>
        private void LabaRugiTransaksi(string header, string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.LabaRugiTransaksi(Pelanggan, Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// namapelanggan and jenislaporan are forwarded with the Date1 to Date2 range.
        /// </summary>
        private void DataPelanggan(string header, string namapelanggan, string jenislaporan, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataPelanggan(namapelanggan, jenislaporan, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Shares its seven arguments and their order with LabaRugiTransaksi but calls
        /// ParamLabaRugiBarang.
        /// </summary>
        private void ParamLabaRugiBarang(string header, string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.ParamLabaRugiBarang(Pelanggan, Operator, JenisBarang, MerkBarang, NamaSupplier, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// The daily, monthly and yearly table handlers take only a date range. Each calls its own
        /// repository method, so any grouping happens in the repository.
        /// </summary>
        private void TabelPenjualanHarian(string header, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.TabelPenjualanHarian(Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Same range-only call as TabelPenjualanHarian, for the monthly table.
        /// </summary>
        private void TabelPenjualanBulanan(string header, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.TabelPenjualanBulanan(Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Same range-only call as TabelPenjualanHarian, for the yearly table.
        /// </summary>
        private void TabelPenjualanTahunan(string header, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.TabelPenjualanTahunan(Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Takes the same five filters in the same order as PenjualanHarian.
        /// </summary>
        private void ReturPerbarang(string header, string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.ReturPerbarang(JenisLaporan, Operator, Pelanggan, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Filters by KodePelanggan, whereas DaftarPiutangPenjualan filters by namapelanggan.
        /// Neither handler has a date range.
        /// </summary>
        private void PiutangPenjualanPelanggan(string header, string KodePelanggan, string jenis, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PiutangPenjualanPelanggan(KodePelanggan, jenis);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Adds a Date1 to Date2 range to the namapelanggan and jenis filters used by
        /// DaftarPiutangPenjualan.
        /// </summary>
        private void PembayaranPiutang(string header, string namapelanggan, string jenis, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.PembayaranPiutang(namapelanggan, jenis, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Forwards namaSales together with the range.
        /// </summary>
        private void RekapDataSales(string header, string namaSales, DateTime Date1, DateTime Date2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.RekapDataSales(namaSales, Date1, Date2);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Only namaSales reaches the repository; there is no date range.
        /// </summary>
        private void DataSales(string header, string namaSales, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataSales(namaSales);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// DefaultNamaJenisPelanggan comes from the caller and is forwarded as the sixth argument;
        /// this method supplies no default of its own.
        /// </summary>
        private void ReturPenjualan(string header, string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string DefaultNamaJenisPelanggan, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.ReturPenjualan(JenisLaporan, Operator, Pelanggan, Date1, Date2, DefaultNamaJenisPelanggan);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// DataStokMinimal, DataHargaBeli, DataHargaBeliTerakhir and DataHargaJual share
        /// KodeGudang, JenisBarang, NamaSupplier, MerkBarang and Urut in that order. Urut is
        /// forwarded unchanged.
        /// </summary>
        private void DataStokMinimal(string header, string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataStokMinimal(KodeGudang, JenisBarang, NamaSupplier, MerkBarang, Urut);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// defaultBarangTampilHargaPokok is an int here, while the LabaRugiBarang handlers receive
        /// their BarangTampilHargaPokok as a string.
        /// </summary>
        private void DataHargaBeli(string header, string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut, int defaultBarangTampilHargaPokok, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataHargaBeli(KodeGudang, JenisBarang, NamaSupplier, MerkBarang, Urut, defaultBarangTampilHargaPokok);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Same five arguments as DataStokMinimal, without the int flag that DataHargaBeli takes.
        /// </summary>
        private void DataHargaBeliTerakhir(string header, string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataHargaBeliTerakhir(KodeGudang, JenisBarang, NamaSupplier, MerkBarang, Urut);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            ws.Send(json);
        }

        /// <summary>
        /// Same five arguments as DataHargaBeliTerakhir; only the repository method differs.
        /// </summary>
        private void DataHargaJual(string header, string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string json;

            using (IDbContextFbird context = new DbContextFbird())
            {
                _repositoryLaporan = new LaporanRepository(context);
                dt = _repositoryLaporan.DataHargaJual(KodeGudang, JenisBarang, NamaSupplier, MerkBarang, Urut);
            } // endUsing

            json = ConvertMessageToJson(header, dt);
            // As in every handler here, the send happens after the context is disposed and is the
            // method's only output.
            ws.Send(json);
        }
        #endregion

    }
}
