/*
 * Reads and checks Firebird accounting and inventory data, from stock opname and cash transactions
 * to orders, returns, ledger and points, and updates one order status. Each public method builds
 * SQL, mostly concatenated with quotes doubled and sometimes parameterized, runs it on the
 * DBConnection singleton's connection, and maps rows into DTO lists or DataTables, defaulting
 * DBNull values. Check methods return a Pesan with "Berhasil" or "error" and a "true"/"false"
 * string, number or exception message; list methods catch query exceptions and return the rows
 * gathered so far. Static helpers turn filter and sort choices into SQL fragments and status
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CymeNo.Helper;
using Dapper;
using Dapper.Contrib.Extensions;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public class TransaksiRepository : ITransaksiRepository
    {
        /// <summary>
        /// Held from the constructor; the queries below take their connection from Conn or from
        /// DBConnection directly rather than from this context.
        /// </summary>
        private IDbContextFbird _context;

        public TransaksiRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Every read asks the DBConnection singleton for its connection; the using blocks below
        /// dispose commands and readers but never this connection, so its lifetime is left to
        /// DBConnection.
        /// </summary>
        private static FbConnection Conn => DBConnection.GetInstance().GetConnection();

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal, e.g.
        /// TOKO'S becomes TOKO''S. Null stays null, and C# string concatenation renders null as
        /// nothing, so a null argument ends up as the literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Table names cannot be passed as command parameters, so names formatted into SQL are
        /// checked here: non-empty, an ASCII letter first, then only ASCII letters, digits, '_' or
        /// '$'. The explicit &lt;= 127 tests are needed because char.IsLetter also accepts
        /// non-ASCII letters. PENJUALAN passes unchanged; 1X, A-B or an empty name throw
        /// ArgumentException, which both calling methods catch and report as an error Pesan.
        /// </summary>
        private static string TableIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name) || name[0] > 127 || !char.IsLetter(name[0]) ||
                !name.All(c => c <= 127 && (char.IsLetterOrDigit(c) || c == '_' || c == '$')))
            {
                throw new ArgumentException("Nama tabel tidak valid: " + name, "name");
            }
            return name;
        }

        /// <summary>
        /// Reports whether TutupBuku holds an active TB0002 row for exactly the given date; the
        /// yyyy/MM/dd format drops the time of periode, so any time on that day gives the same
        /// answer. Any exception yields Status "error" with its message in Keterangan.
        /// </summary>
        public Pesan CekTutupTahun(DateTime periode)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                var sql = "select nomor from TutupBuku where kodetransaksi='TB0002' and periode='" + periode.ToString("yyyy/MM/dd") + "' and statusaktif=1";
                using (FbCommand cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader data = cmd.ExecuteReader())
                {
                    // Only the first row matters; no row leaves status at "false", and a row whose
                    // nomor is null also gives "false" because DBNull converts to an empty string.
                    if (data.Read())
                    {
                        if (string.IsNullOrEmpty(data["nomor"].ToString()))
                        {
                            status = "false";
                        }
                        else
                        {
                            status = "true";
                        }

                    }
                }
                // Berhasil only says the query ran; the answer travels in Keterangan as text, so
                // callers must compare against the strings "true" and "false".
                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Lists stock-opname detail lines of status-1 opname headers in a date range, filtered by
        /// difference sign, operator, item name, adjustment account, warehouse, category and
        /// subcategory, numbered 1, 2, 3 in the chosen sort order. Every list filter is upper-cased
        /// before the helpers see it, so helper values match the upper(...) columns they test.
        /// </summary>
        public IList<StoKOpnameDT> GetListStokOpname(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Namabarang, string Operator, string JenisSelisih, string Penyesuian, string Gudang, string Kategori, string SubKategori, string NameSorting, string sort, int defaultBarangTampilHargaPokok)
        {
            var ListData = new List<StoKOpnameDT>();
            // Building the filters also sits in this try; a null argument fails on ToUpper and the
            // caller just receives an empty list, as it does for any query or parsing error.
            try
            {
                // "SEMUA" adds no sign filter, "SELISIH LEBIH" keeps positive differences, and any
                // other value, including an empty string, keeps negative ones; "Selisih Kurang"
                // upper-cases to a value matched by neither test and filters jumlahselisih < 0.
                // Zero differences therefore only appear under "SEMUA".
                string opt = JenisSelisih.ToUpper() == "SEMUA" ? string.Empty : JenisSelisih.ToUpper() == "SELISIH LEBIH" ? " and dso.jumlahselisih > 0 " : " and dso.jumlahselisih < 0 ";
                string Operat = GetOperator(Operator.ToUpper());
                // The item-name filter is always added; an empty Namabarang becomes like '%%',
                // which keeps every row whose name is not null.
                string liBarang = "and upper(b.nama) like'%" + Namabarang.ToUpper().Replace("'", "''") + "%' ";
                string Penyesu = GetPenyesuaian(Penyesuian.ToUpper());
                string gudang = GetGudang(Gudang.ToUpper());
                string Katego = GetKategori(Kategori.ToUpper());
                string SubKat = GetSubKategori(SubKategori.ToUpper());
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // The defaultBarangTampilHargaPokok setting picks the price column: when it
                    // equals the HargaBeliRataRata value from PengaturanHelper, HargaBeli and
                    // NilaiSelisih use dso.hargabeli1, otherwise dso.hargabeli2. The two
                    // statements are otherwise identical, so a change to filters or columns must
                    // be made in both.
                    if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                    {
                        // NilaiSelisih is computed in SQL as price times difference, e.g. price
                        // 2,000 and selisih -3 give -6,000. The ORDER BY comes from SortGudang,
                        // whose terms name this select list's aliases.
                        cmd.CommandText =
                        "select so.tanggal, so.nomor, so.nobukti, dso.kodebarang as kode, " +
                        "b.nama, sb.nama as satuan, dso.jumlahtercatat as JmlTercatat, dso.jumlahfisik as JmlFisik, " +
                        "dso.jumlahselisih as Selisih, dso.hargabeli1 as HargaBeli, (dso.hargabeli1 * dso.jumlahselisih) as NilaiSelisih, " +
                        "so.keterangan, a.nama as penyesuaian, so.kodeuser " +
                        "from detailstokopname dso " +
                        "inner join stokopname so on(so.nomor = dso.nomorstokopname) " +
                        "inner join barang b on(b.kode = dso.kodebarang) " +
                        "inner join satuanbarang sb on(sb.id = dso.idsatuan) " +
                        "inner join gudang g on(so.kodegudang = g.kode) " +
                        "left outer join akun a on(a.kode = dso.akunpenyesuaian) " +
                        "where so.status=1 " + opt +
                        " and so.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " +
                        Operat + liBarang + Penyesu + gudang + Katego + SubKat + " and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(so.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortGudang(NameSorting, sort) + " ";

                    }
                    else
                    {
                        // Same statement as above except for hargabeli2; the between bounds take
                        // the date parts of Date1 and Date2 with fixed start-of-day and end-of-day
                        // times, so both end days are included whole.
                        cmd.CommandText =
                        "select so.tanggal, so.nomor, so.nobukti, dso.kodebarang as kode, b.nama, sb.nama as satuan, dso.jumlahtercatat as JmlTercatat, " +
                        "dso.jumlahfisik as JmlFisik, dso.jumlahselisih as Selisih, dso.hargabeli2 as HargaBeli, " +
                        "(dso.hargabeli2 * dso.jumlahselisih) as NilaiSelisih, so.keterangan, a.nama as penyesuaian, so.kodeuser " +
                        "from detailstokopname dso " +
                        "inner join stokopname so on(so.nomor = dso.nomorstokopname) " +
                        "inner join barang b on(b.kode = dso.kodebarang) " +
                        "inner join satuanbarang sb on(sb.id = dso.idsatuan) " +
                        "inner join gudang g on(so.kodegudang = g.kode) " +
                        "left outer join akun a on(a.kode = dso.akunpenyesuaian) " +
                        "where so.status=1 " + opt +
                        " and so.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " +
                        Operat + liBarang + Penyesu + gudang + Katego + SubKat + " and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(so.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortGudang(NameSorting, sort) + " ";

                    }

                    using (var data = cmd.ExecuteReader())
                    {
                        // Row numbers follow the reader order fixed by the ORDER BY, so No is a
                        // display position, not a key.
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new StoKOpnameDT();

                            data1.No = i;
                            // A null date becomes 1998/01/01 instead of failing; the three
                            // quantity columns stay strings, with "0" for null.
                            data1.Tanggal = data["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["Tanggal"].ToString());
                            data1.Nomor = data["Nomor"] is DBNull ? string.Empty : data["Nomor"].ToString();
                            data1.NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            data1.Kode = data["Kode"] is DBNull ? string.Empty : data["Kode"].ToString();
                            data1.Nama = data["Nama"] is DBNull ? string.Empty : data["Nama"].ToString();
                            data1.Satuan = data["Satuan"] is DBNull ? string.Empty : data["Satuan"].ToString();
                            data1.JmlTercatat = data["JmlTercatat"] is DBNull ? "0" : data["JmlTercatat"].ToString();
                            data1.JmlFisik = data["JmlFisik"] is DBNull ? "0" : data["JmlFisik"].ToString();
                            data1.Selisih = data["Selisih"] is DBNull ? "0" : data["Selisih"].ToString();
                            data1.HargaBeli = data["HargaBeli"] is DBNull ? 0 : double.Parse(data["HargaBeli"].ToString());
                            // Rounded to whole units with Math.Round's default banker's rounding,
                            // so 12.5 becomes 12 and 13.5 becomes 14; HargaBeli keeps its
                            // decimals.
                            data1.NilaiSelisih = data["NilaiSelisih"] is DBNull ? 0 : Math.Round(double.Parse(data["NilaiSelisih"].ToString()), 0);
                            data1.Keterangan = data["Keterangan"] is DBNull ? string.Empty : data["Keterangan"].ToString();
                            data1.Penyesuaian = data["penyesuaian"] is DBNull ? string.Empty : data["penyesuaian"].ToString();
                            data1.User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            ListData.Add(data1);
                            i++;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }

        /// <summary>
        /// Turns a comma-separated, already upper-cased warehouse list into an IN filter on
        /// upper(g.nama); "" and "SEMUA" mean no filter. For "GUDANG A, TOKO" the result is " and
        /// upper(g.nama) in ('GUDANG A', 'TOKO')". Items are trimmed but empty items are kept, so
        /// "A,,B" also lists an empty name; a null argument matches no case and throws at Split.
        /// </summary>
        public static string GetGudang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var items = jenis.Split(new[] { ',' }).Select(item => item.Trim()).ToArray();
                    var whereIn = "(" + string.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(g.nama) in " + whereIn;
            }
        }
        /// <summary>
        /// Same pattern as GetGudang, applied to upper(so.kodeuser) of the opname header.
        /// </summary>
        public static string GetOperator(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var items = jenis.Split(new[] { ',' }).Select(item => item.Trim()).ToArray();
                    var whereIn = "(" + string.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(so.kodeuser) in " + whereIn;
            }
        }
        /// <summary>
        /// Same pattern on upper(a.nama), the adjustment account joined by left outer join; since
        /// an IN test on a null a.nama is never true, lines without an adjustment account drop out
        /// once any value is given.
        /// </summary>
        public static string GetPenyesuaian(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var items = jenis.Split(new[] { ',' }).Select(item => item.Trim()).ToArray();
                    var whereIn = "(" + string.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(a.nama) in " + whereIn;
            }
        }
        /// <summary>
        /// Same pattern on upper(b.namajenis) of the item.
        /// </summary>
        public static string GetKategori(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var items = jenis.Split(new[] { ',' }).Select(item => item.Trim()).ToArray();
                    var whereIn = "(" + string.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(b.namajenis) in " + whereIn;
            }
        }
        /// <summary>
        /// Same pattern on upper(b.namamerk) of the item.
        /// </summary>
        public static string GetSubKategori(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    var items = jenis.Split(new[] { ',' }).Select(item => item.Trim()).ToArray();
                    var whereIn = "(" + string.Join(", ", items.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and upper(b.namamerk) in " + whereIn;
            }
        }
        /// <summary>
        /// Maps a sort key to an ORDER BY term of the stock-opname query; only the exact text
        /// "Descending" gives desc, anything else, including "descending", gives asc. Keys must be
        /// upper-case: ("NAMA", "Descending") gives "Nama desc", while "Nama" falls to the TANGGAL
        /// default. The terms are select-list aliases, so renaming an alias there means changing it
        /// here too.
        /// </summary>
        private static string SortGudang(string SortBy, string pencarianSort)
        {
            string urutan = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return "Tanggal " + urutan;
                case "NOBUKTI":
                    return "NoBukti " + urutan;
                case "NAMA":
                    return "Nama " + urutan;
                case "JUMLAH":
                    return "JmlTercatat " + urutan;
                case "USER":
                    return "KodeUser " + urutan;
                case "NILAI SELISIH":
                    return " NilaiSelisih " + urutan;
                default:
                    return " TANGGAL " + urutan;
            }
        }
        /// <summary>
        /// Month-level counterpart of CekTutupTahun: looks for an active TB0001 row whose periode
        /// lies in the same month and year as periode, so any day of that month gives the same
        /// answer. The extracted numbers are compared against quoted literals such as '7'.
        /// </summary>
        public Pesan CekTutupBulan(DateTime periode)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    cmd.CommandText = "select nomor from TutupBuku where kodetransaksi='TB0001' and extract(month from periode)='" + periode.Month.ToString() + "' and extract(year from periode)='" + periode.Year.ToString() + "' and statusaktif=1";
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            if (string.IsNullOrEmpty(data["nomor"].ToString()))
                            {
                                status = "false";
                            }
                            else
                            {
                                status = "true";
                            }
                        }
                        else
                        {
                            status = "false";
                        }
                    }
                }
                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }
        /// <summary>
        /// Lists detail lines of cash transactions within a date range, filtered by operator, cash
        /// name, account name and a search text matched against nobukti or the header keterangan.
        /// Only "KasMasuk" (kodetransaksi KS0001) and "KasKeluar" (KS0002) assign a query, and the
        /// two statements differ in nothing else.
        /// </summary>
        public IList<DetailTransaksiKasDT> GetListDetailTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, string CariJenisPemasukkan, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort)
        {
            var ListData = new List<DetailTransaksiKasDT>();
            try
            {
                // Operator is compared upper-cased with "SEMUA" and otherwise matched exactly
                // against tk.kodeuser in upper case, while JenisKas must be exactly "Semua" to
                // skip its filter and otherwise matches k.nama as a substring with the case as
                // given.
                string Operat = Operator.ToUpper() == "SEMUA" ? string.Empty : " and tk.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
                string JenKas = JenisKas == "Semua" ? string.Empty : "and k.nama like'%" + JenisKas.Replace("'", "''") + "%' ";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    if (ModeTransaksi == "KasMasuk")
                    {

                        // CariJenisPemasukkan always applies as a substring of upper(a.nama), so
                        // an empty string keeps every line. This query has no total column, so the
                        // TOTAL term from FilterKasMasuk, " total asc", is rewritten to " jumlah
                        // asc"; the spaces around total in the pattern keep other names untouched.
                        cmd.CommandText =
                        "select tk.tanggal, tk.nomor, tk.nobukti, k.nama as JenisKas, a.nama as jenispemasukkan, dtk.jumlah, dtk.catatan, tk.kodeuser " +
                        "from detailtransaksikas dtk inner join transaksikas tk on (tk.nomor=dtk.nomortransaksikas) " +
                        "inner join kas k on (k.kode=tk.kodekas) " +
                        "inner join akun a on (a.kode=dtk.kodeakun) " +
                        "where tk.kodetransaksi = 'KS0001' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' " +
                        "and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + JenKas + " and upper(a.nama) like '%" + CariJenisPemasukkan.ToUpper().Replace("'", "''") + "%' " +
                        "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) " +
                        "like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + FilterKasMasuk(NameSorting, sort).Replace(" total ", " jumlah ") + " ";
                    }
                    else if (ModeTransaksi == "KasKeluar")
                    {
                        cmd.CommandText =
                        "select tk.tanggal, tk.nomor, tk.nobukti, k.nama as JenisKas, a.nama as jenispemasukkan, dtk.jumlah, dtk.catatan, tk.kodeuser " +
                        "from detailtransaksikas dtk inner join transaksikas tk on (tk.nomor=dtk.nomortransaksikas) " +
                        "inner join kas k on (k.kode=tk.kodekas) " +
                        "inner join akun a on (a.kode=dtk.kodeakun) " +
                        "where tk.kodetransaksi = 'KS0002' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' " +
                        "and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + JenKas + " and upper(a.nama) like '%" + CariJenisPemasukkan.ToUpper().Replace("'", "''") + "%' " +
                        "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) " +
                        "like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + FilterKasMasuk(NameSorting, sort).Replace(" total ", " jumlah ") + " ";
                    }

                    using (var data = cmd.ExecuteReader())
                    {
                        // Numbering restarts at 1 on every call and follows the sort order of the
                        // query.
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new DetailTransaksiKasDT();

                            data1.No = i;
                            data1.Tanggal = data["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["Tanggal"].ToString());
                            data1.Nomor = data["Nomor"] is DBNull ? string.Empty : data["Nomor"].ToString();
                            data1.NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            data1.JenisKas = data["JenisKas"] is DBNull ? string.Empty : data["JenisKas"].ToString();
                            data1.JenisPemasukan = data["jenispemasukkan"] is DBNull ? string.Empty : data["jenispemasukkan"].ToString();
                            data1.Jumlah = data["jumlah"] is DBNull ? 0 : double.Parse(data["jumlah"].ToString());
                            data1.Catatan = data["catatan"] is DBNull ? string.Empty : data["catatan"].ToString();
                            data1.User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            ListData.Add(data1);

                            i++;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }
        /// <summary>
        /// ORDER BY terms for the two cash-transaction lists, written with their lower-case
        /// aliases. "TOTAL" yields " total ...", which GetListTransaksiKas uses as is and
        /// GetListDetailTransaksiKas rewrites to jumlah. As in SortGudang, only "Descending" sorts
        /// descending and unknown keys fall back to the date.
        /// </summary>
        private static string FilterKasMasuk(string SortBy, string pencarianSort)
        {
            string urutan = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + urutan;
                case "NOBUKTI":
                    return " nobukti " + urutan;
                case "JENIS KAS":
                    return " jeniskas " + urutan;
                case "TOTAL":
                    return " total " + urutan;
                case "USER":
                    return " kodeuser " + urutan;
                default:
                    return " Tanggal " + urutan;
            }
        }
        /// <summary>
        /// Returns in Keterangan the cash code stored on the transaction whose NOMOR equals
        /// NomorTransaksi, choosing the table from JenisTransaksi. "KasMasuk" and "KasKeluar" both
        /// read TRANSAKSIKAS, while "MutasiKas1" and "MutasiKas2" read KODEKAS1 or KODEKAS2 of
        /// MUTASIKAS. An unknown JenisTransaksi, a missing row and a null code all give an empty
        /// Keterangan with Status "Berhasil".
        /// </summary>
        public Pesan GetKodeKasTransaksi(string JenisTransaksi, string NomorTransaksi)
        {
            var pes = new Pesan();
            try
            {
                var status = "";

                // Each branch repeats the same steps against a different table and reads only the
                // first row returned.
                if (JenisTransaksi == "OrderPenjualan")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM ORDERPENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "DataPenjualan")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "ReturPenjualan")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM RETURPENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "OrderPembelian")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM ORDERPEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "DataPembelian")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "ReturPembelian")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM RETURPEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "Piutang")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PIUTANG WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        cmd.Connection = Conn;
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "Hutang")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM HUTANG WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        cmd.Connection = Conn;
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "KasMasuk" || JenisTransaksi == "KasKeluar")
                {
                    // Both cash modes share TRANSAKSIKAS, so the NOMOR alone picks the row.
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT DISTINCT KODEKAS FROM TRANSAKSIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        cmd.Connection = Conn;
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS"] is DBNull ? string.Empty : data["KODEKAS"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "MutasiKas1")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT DISTINCT KODEKAS1 FROM MUTASIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        cmd.Connection = Conn;
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS1"] is DBNull ? string.Empty : data["KODEKAS1"].ToString();
                            }
                        }
                    }
                }
                else if (JenisTransaksi == "MutasiKas2")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT DISTINCT KODEKAS2 FROM MUTASIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                        cmd.Connection = Conn;
                        using (var data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {
                                status = data["KODEKAS2"] is DBNull ? string.Empty : data["KODEKAS2"].ToString();
                            }
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Lists cash transaction headers, one row per TransaksiKas, for "KasMasuk" (KS0001) or
        /// "KasKeluar" (KS0002), exposing tk.subtotal as Total and filtering by date range,
        /// operator, cash kind and a search on nobukti or keterangan.
        /// </summary>
        public IList<TransaksiKasDT> GetListTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort)
        {
            var ListData = new List<TransaksiKasDT>();
            try
            {

                double Total = 0;
                // Both values are upper-cased first; QueryHelper builds the fragments for aliases
                // tk and k, and they are concatenated directly in front of the "and
                // (upper(nobukti)" part of the query.
                var Operat = QueryHelper.GetOperator(Operator.ToUpper(), "tk");
                var JenKas = QueryHelper.GetJenisKas(JenisKas.ToUpper(), "k");

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    if (ModeTransaksi == "KasMasuk")
                    {

                        // Unlike the detail list, this select has a total alias, so
                        // FilterKasMasuk's term is used without rewriting.
                        cmd.CommandText =
                        "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser " +
                        "From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) where tk.kodetransaksi = 'KS0001' and tk.tanggal " +
                        "between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + JenKas + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + FilterKasMasuk(NameSorting, sort) + " ";
                    }
                    else if (ModeTransaksi == "KasKeluar")
                    {
                        cmd.CommandText =
                        "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser " +
                        "From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) " +
                        "where tk.kodetransaksi = 'KS0002' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' " +
                        "and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + JenKas + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + FilterKasMasuk(NameSorting, sort) + " ";


                    }

                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new TransaksiKasDT();
                            data1.No = i;
                            data1.Tanggal = data["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["Tanggal"].ToString());
                            data1.Nomor = data["Nomor"] is DBNull ? string.Empty : data["Nomor"].ToString();
                            data1.NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            data1.JenisKas = data["JenisKas"] is DBNull ? string.Empty : data["JenisKas"].ToString();
                            // A null subtotal counts as 0.
                            data1.Total = data["Total"] is DBNull ? 0 : double.Parse(data["Total"].ToString());
                            data1.Keterangan = data["Keterangan"] is DBNull ? string.Empty : data["Keterangan"].ToString();
                            data1.User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            Total = Total + data1.Total;
                            ListData.Add(data1);
                            i++;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }
        /// <summary>
        /// Looks at one row of JURNAL, chosen by first 1 without ORDER BY, and reports "true" only
        /// when that row's refjurnal is null; an empty JURNAL or a non-null refjurnal gives
        /// "false".
        /// </summary>
        public Pesan GetTransaksiJurnal()
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    cmd.CommandText = "SELECT first 1 refjurnal AS JUMLAH FROM JURNAL ";
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = data["JUMLAH"] is DBNull ? "true" : "false";
                        }
                    }
                }
                pes.Status = "Berhasil";
                pes.Keterangan = status;

            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }

            return pes;
        }
        /// <summary>
        /// Sums the saldoAwal of accounts below KodeAkun and returns the total as text. With
        /// LevelAkun "1" it sums the grandchildren, the accounts whose parent is a child of
        /// KodeAkun; any other level sums the direct children. If account 1 has child 11, and 11
        /// has 111 with 100 and 112 with 50, level "1" on account 1 gives 150. No matching accounts
        /// make the sum null, reported as 0.
        /// </summary>
        public Pesan GetSaldoAwalAkunInduk(string KodeAkun, string LevelAkun)
        {
            var pes = new Pesan();
            try
            {
                double Saldo = 0;
                string query = string.Empty;
                if (LevelAkun == "1")
                {
                    // The inner select only supplies kode values for the IN test; its saldoawal
                    // alias has no effect.
                    query = "select sum(saldoAwal) as saldoawal from akun where kodeakuninduk in (select kode as saldoawal from akun where kodeakuninduk = '" + EscapeSql(KodeAkun) + "')";
                }
                else
                    query = "select sum(saldoAwal) as saldoawal from akun where kodeakuninduk='" + EscapeSql(KodeAkun) + "' ";

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    using (FbDataReader data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            Saldo = data["saldoawal"] is DBNull ? 0 : double.Parse(data["saldoawal"].ToString());
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = Saldo.ToString();
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }


        /// <summary>
        /// Reports "true" when the table TabelName, checked by TableIdentifier, has a row whose
        /// NOMOR or NOBUKTI equals NomorBukti and whose NOBUKTI differs from NomorBuktiUbah.
        /// Passing a record's current NOBUKTI as NomorBuktiUbah keeps it from matching itself: with
        /// B-7 for both, another row having NOMOR B-7 still counts, the row with NOBUKTI B-7 does
        /// not. Rows with a null NOBUKTI never pass the &lt;&gt; test.
        /// </summary>
        public Pesan GetNoBuktiSama(string NomorBukti, string NomorBuktiUbah, string TabelName)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    //karena nomor bisa saja ketukar antara nomor dan nobukti maka disini perlu join antar nomor
                    cmd.CommandText = string.Format("SELECT P.NOBUKTI FROM {0} P WHERE ((P.NOMOR=@NOMORBUKTI) OR (P.NOBUKTI=@NOMORBUKTI)) AND (P.NOBUKTI<>@NOMORBUKTIUBAH) ", TableIdentifier(TabelName));
                    // The values go in as parameters; only the table name is formatted into the
                    // text, which is why it is validated first.
                    cmd.Parameters.AddWithValue("@NOMORBUKTI", NomorBukti);
                    cmd.Parameters.AddWithValue("@NOMORBUKTIUBAH", NomorBuktiUbah);
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            var nobukti = data["NoBukti"].ToString();
                            status = data["NoBukti"] is DBNull ? "false" : "true";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Reports "true" when at least one detail line of an active RETURPENJUALAN (statusaktif 1)
        /// refers to NomorPenjualan; inactive returns are excluded by the join and its condition.
        /// </summary>
        public Pesan GetCekReturPenjualan(string NomorPenjualan)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "select drp.Nomorreturpenjualan from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) where drp.NomorPenjualan='" + EscapeSql(NomorPenjualan) + "' and rp.statusaktif=1 ";
                    cmd.Connection = Conn;
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = "true";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }
        /// <summary>
        /// Reports "true" when any PIUTANG row has RefJurnal equal to NomorPenjualan, and "false"
        /// when none does.
        /// </summary>
        public Pesan GetBayarPiutang(string NomorPenjualan)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "select Nomor from piutang where RefJurnal='" + EscapeSql(NomorPenjualan) + "' ";
                    cmd.Connection = Conn;
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = "true";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }
        /// <summary>
        /// Lists stock-adjustment headers whose posisi equals Tipe and status is 1 within a date
        /// range, filtered by warehouse and adjustment account names and a search on nobukti or
        /// keterangan. Total is always "0" in these rows.
        /// </summary>
        public IList<PenyesuaianStokDT> GetDataListPenyesuaianStok(int Tipe, string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Gudang, string Penyesuaian, string NameSorting, string sort)
        {
            var ListData = new List<PenyesuaianStokDT>();
            try
            {

                // Names are compared exactly, and a filter is skipped only for the exact text
                // "Semua", unlike the upper-case "SEMUA" used by the order lists.
                string GudangFilter = Gudang == "Semua" ? string.Empty : "and g.nama = '" + EscapeSql(Gudang) + "'";
                string PenyesuaianFilter = Penyesuaian == "Semua" ? string.Empty : "and a.nama = '" + EscapeSql(Penyesuaian) + "'";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // The inner join to detailpenyesuaianstok repeats a header once per detail
                    // line and distinct collapses the copies, so a header with three lines appears
                    // once, while a header with no detail lines is left out entirely. Tipe is an
                    // int, so quoting it just compares posisi with a literal such as '1'.
                    cmd.CommandText =
                        "select distinct tk.tanggal, tk.nomor, tk.nobukti, g.nama as gudang, a.nama as JenisPenyesuaian, " +
                        "tk.keterangan, tk.kodeuser " +
                        "from penyesuaianstok tk " +
                        "inner join gudang g on(g.kode = tk.kodegudang) " +
                        "inner join detailpenyesuaianstok dps on(dps.nomorpenyesuaianstok = tk.nomor) " +
                        "inner join akun a on(a.kode = tk.akunpenyesuaian) " +
                        "where tk.posisi='" + Tipe + "' and tk.status = 1 and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " +
                        GudangFilter + " " + PenyesuaianFilter + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' " +
                        "or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + FilterBarangMasuk(NameSorting, sort) + " ";
                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new PenyesuaianStokDT();
                            data1.No = i;
                            data1.Tanggal = data["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["Tanggal"].ToString());
                            data1.Nomor = data["Nomor"] is DBNull ? string.Empty : data["Nomor"].ToString();
                            data1.NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            data1.JenisPenyesuaian = data["JenisPenyesuaian"] is DBNull ? string.Empty : data["JenisPenyesuaian"].ToString();
                            data1.Gudang = data["Gudang"] is DBNull ? string.Empty : data["Gudang"].ToString();
                            data1.Total = "0";
                            data1.Keterangan = data["Keterangan"] is DBNull ? string.Empty : data["Keterangan"].ToString();
                            data1.User = data["kodeuser"] is DBNull ? string.Empty : data["kodeuser"].ToString();
                            ListData.Add(data1);

                            i++;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }

        /// <summary>
        /// ORDER BY for the adjustment header list; GUDANG uses the gudang alias of that select,
        /// and any other key, including NAMA, falls back to the date.
        /// </summary>
        private static string FilterBarangMasuk(string SortBy, string pencarianSort)
        {
            string urutan = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + urutan;
                case "NOBUKTI":
                    return " nobukti " + urutan;
                case "GUDANG":
                    return " gudang " + urutan;
                default:
                    return " TANGGAL " + urutan;
            }
        }
        /// <summary>
        /// Lists one row per adjustment detail line with item, quantity, unit, hargabeli2 as Hpp
        /// and their product as TotalHpp, for posisi Tipe, status 1, a date range, the same
        /// warehouse and account filters as the header list, and an item-name substring. Example:
        /// jumlah 4 and hargabeli2 2,500 give totalhpp 10,000.
        /// </summary>
        public IList<PenyesuaianStokDetailDT> GetDataListPenyesuaianStokDetail(int Tipe, string CariNobuktiOrKet, string CariNamaBarang, DateTime Date1, DateTime Date2, string Gudang, string Penyesuaian, string NameSorting, string sort)
        {

            var ListData = new List<PenyesuaianStokDetailDT>();
            try
            {

                string GudangFilter = Gudang == "Semua" ? string.Empty : "and g.nama = '" + EscapeSql(Gudang) + "'";
                string PenyesuaianFilter = Penyesuaian == "Semua" ? string.Empty : "and a.nama = '" + EscapeSql(Penyesuaian) + "'";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // Placeholders: {0} Tipe, {1} and {2} the day bounds, {3} the search text used
                    // for both nobukti and keterangan, {4} and {5} the warehouse and account
                    // fragments, {6} the ORDER BY and {7} the item name. User text enters only as
                    // format arguments, so braces inside it are not read as placeholders.
                    cmd.CommandText =
                        string.Format("select ps.tanggal, ps.nomor, ps.nobukti, b.nama, dps.jumlah, sb.nama as namasatuan, dps.hargabeli2 as hpp, "
                        + "dps.hargabeli2* dps.jumlah as totalhpp, a.nama as penyesuaian, g.nama as namagudang, dps.catatan, ps.kodeuser "
                        + "from penyesuaianstok ps "
                        + "inner join detailpenyesuaianstok dps on(dps.nomorpenyesuaianstok = ps.nomor) "
                        + "inner join barang b on(b.kode = dps.kodebarang) "
                        + "inner join satuanbarang sb on(sb.id = dps.idsatuan) "
                        + "inner join akun a on(a.kode = ps.akunpenyesuaian) "
                        + "inner join gudang g on(g.kode = ps.kodegudang) "
                        + "where ps.posisi = '{0}' and ps.status=1 and upper(b.nama) like '%{7}%' and ps.tanggal between '{1}' and '{2}' "
                        + "and (upper(ps.nobukti) like '%{3}%' or upper(ps.keterangan) like '%{3}%') " + "" +
                        " {4} {5}" +
                        "order by {6}", Tipe, Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), CariNobuktiOrKet.ToUpper().Replace("'", "''"),
                        GudangFilter, PenyesuaianFilter, FilterDetail(NameSorting, sort), CariNamaBarang.ToUpper().Replace("'", "''"));
                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new PenyesuaianStokDetailDT();
                            data1.No = i;
                            data1.Tanggal = data["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["tanggal"].ToString());
                            data1.Nomor = data["nomor"] is DBNull ? string.Empty : data["nomor"].ToString();
                            data1.NoBukti = data["nobukti"] is DBNull ? string.Empty : data["nobukti"].ToString();
                            data1.Nama = data["nama"] is DBNull ? string.Empty : data["nama"].ToString();
                            data1.Jumlah = data["jumlah"] is DBNull ? 0 : double.Parse(data["jumlah"].ToString());
                            data1.NamaSatuan = data["namasatuan"] is DBNull ? string.Empty : data["namasatuan"].ToString();
                            data1.Hpp = data["hpp"] is DBNull ? 0 : double.Parse(data["hpp"].ToString());
                            data1.TotalHpp = data["totalhpp"] is DBNull ? 0 : double.Parse(data["totalhpp"].ToString());
                            data1.JenisPenyesuaian = data["penyesuaian"] is DBNull ? string.Empty : data["penyesuaian"].ToString();
                            data1.Gudang = data["namagudang"] is DBNull ? string.Empty : data["namagudang"].ToString();
                            data1.Catatan = data["catatan"] is DBNull ? string.Empty : data["catatan"].ToString();
                            data1.User = data["kodeuser"] is DBNull ? string.Empty : data["kodeuser"].ToString();
                            ListData.Add(data1);

                            i++;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }


        /// <summary>
        /// Sort terms carry table aliases because this query selects straight from the joined
        /// tables without an outer select; NAMA orders by the item name b.nama.
        /// </summary>
        private static string FilterDetail(string SortBy, string pencarianSort)
        {
            string urutan = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " ps.tanggal " + urutan;
                case "NOBUKTI":
                    return " ps.nobukti " + urutan;
                case "GUDANG":
                    return " g.nama " + urutan;
                case "NAMA":
                    return " b.nama " + urutan;
                default:
                    return " ps.tanggal " + urutan;
            }
        }


        /// <summary>
        /// Returns purchase orders in a date range as a DataTable, filtered by operator and
        /// supplier name (exact matches, with "SEMUA" meaning no filter), order status and a search
        /// on nobukti or keterangan. The Selesai column receives the StatusTransaksi label of
        /// p.statusorder for ModeForm.
        /// </summary>
        public DataTable GetListOrderPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Supplier, string NameSorting, string sort, string CariNobuktiOrKet, string Status)
        {
            var ListData = new DataTable();
            // Rows are added by position further down, so this column order must match the
            // Rows.Add arguments; Total and Bayar are double columns and the rest are string
            // columns, so Tanggal is stored as text.
            ListData.Columns.Add("No");
            ListData.Columns.Add("Tanggal");
            ListData.Columns.Add("Nomor");
            ListData.Columns.Add("NoBukti");
            ListData.Columns.Add("Supplier");
            ListData.Columns.Add("Selesai");
            ListData.Columns.Add("Total", typeof(double));
            ListData.Columns.Add("Bayar", typeof(double));
            ListData.Columns.Add("Kas");
            ListData.Columns.Add("Keterangan");
            ListData.Columns.Add("KodeUser ");

            string Operat = Operator == "SEMUA" ? string.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            string RetOperat = Operator == "SEMUA" ? string.Empty : " and rp.kodeuser = '" + Operator + "' ";
            string CariSupplier = Supplier == "SEMUA" ? string.Empty : " and pl.nama = '" + EscapeSql(Supplier) + "' ";
            // GetStatusOrderPembelian chooses the IN list: "SEMUA" gives 0,1, "SELESAI" 0, and
            // "PROSES" or anything else 1, so orders with status 2 or 3 fall outside every choice.
            string FilterStatus = "and p.statusorder in (" + GetStatusOrderPembelian(Status) + ") ";


            try
            {

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    // The inner select renames columns and the outer query filters and sorts on
                    // those names, so nobukti and keterangan in the outer WHERE refer to its
                    // output. SortFilter speaks in sales aliases, so statuspenjualan and
                    // namapelanggan are renamed to statuspembelian and namasupplier; ("PELANGGAN",
                    // "Descending") ends up as " namasupplier desc".
                    cmd.CommandText =
                        "select * from " +
                        "(select p.tanggal, p.nomor, p.nobukti, pl.nama as namasupplier, p.statusorder as statuspembelian, " +
                        "p.totalharga as total, (p.tunai) as bayar, p.keterangan, p.kodeuser, kas.nama as namakas " +
                        "from orderpembelian p " +
                        "left outer join supplier pl on(pl.kode= p.kodesupplier) " +
                        "left join kas on kas.kode=p.kodekas " +
                        "where p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' " +
                        "and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + FilterStatus + CariSupplier + " ) " +
                        "where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) " +
                        "like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortFilter(NameSorting, sort).Replace("statuspenjualan", "statuspembelian").Replace("namapelanggan", "namasupplier") + " ";
                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var No = i;
                            var Tanggal = data["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["tanggal"].ToString());
                            var Nomor = data["nomor"] is DBNull ? string.Empty : data["nomor"].ToString();
                            var NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            var Pelanggan = data["namasupplier"] is DBNull ? "" : data["namasupplier"].ToString();
                            // The status text is parsed with int.Parse; under "OrderPembelian" 0
                            // reads as SELESAI and 1 as PROSES, the reverse of the sales-order
                            // mapping.
                            var JenisTransaksi = data["statuspembelian"] is DBNull ? string.Empty : StatusTransaksi(ModeForm, int.Parse(data["statuspembelian"].ToString()));
                            var Total = data["total"] is DBNull ? 0 : double.Parse(data["total"].ToString());
                            var Bayar = data["bayar"] is DBNull ? 0 : double.Parse(data["bayar"].ToString());
                            var Kas = data["namakas"] is DBNull ? string.Empty : data["namakas"].ToString();
                            var Keterangan = data["keterangan"] is DBNull ? string.Empty : data["keterangan"].ToString();
                            var User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            ListData.Rows.Add(No, Tanggal, Nomor, NoBukti, Pelanggan, JenisTransaksi, Total, Bayar, Kas, Keterangan, User);
                            i++;
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
            return ListData;
        }
        /// <summary>
        /// Maps the purchase-order status choice to the statusorder values placed in an IN clause;
        /// the default equals the "PROSES" result.
        /// </summary>
        private static string GetStatusOrderPembelian(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "PROSES":
                    return "1";
                case "SELESAI":
                    return "0";
                case "SEMUA":
                    return "0,1";
                default:
                    return "1";
            }
        }
        /// <summary>
        /// Shared ORDER BY builder for the order and return lists, written in sales-side aliases;
        /// callers whose queries use other names rewrite the result with Replace. Only the exact
        /// text "Descending" sorts descending.
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string urutan = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + urutan;
                case "NOBUKTI":
                    return " nobukti " + urutan;
                case "JENIS TRANSAKSI":
                    return " statuspenjualan " + urutan;
                case "PELANGGAN":
                    return " namapelanggan " + urutan;
                case "USER":
                    return " kodeuser " + urutan;
                default:
                    return " Tanggal " + urutan;
            }
        }
        /// <summary>
        /// Reports "true" when the validated table NamaTabel has an active row (statusaktif 1)
        /// whose nomororder equals NomorOrder; a table lacking either column makes the query fail,
        /// and that message comes back in an error Pesan.
        /// </summary>
        public Pesan CekOrderTransaksi(string NomorOrder, string NamaTabel)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = string.Format("select nomororder from {0} where nomororder=@NOMORORDER and statusaktif = 1 ", TableIdentifier(NamaTabel));
                    cmd.Parameters.AddWithValue("@NOMORORDER", NomorOrder);
                    cmd.Connection = Conn;
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = "true";
                        }
                        else
                        {
                            status = "false";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Lists sales returns and exchange returns together as a DataTable: active RETURPENJUALAN
        /// rows filtered by return type, plus active returtukarbarang rows given status 3 and a
        /// negated total, both limited by date range, operator, customer substring and warehouse,
        /// then searched on nobukti or keterangan and sorted.
        /// </summary>
        public DataTable Getlistreturpenjualan(string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan)
        {
            var ListData = new DataTable();
            ListData.Columns.Add("Tanggal");
            ListData.Columns.Add("Nomor");
            ListData.Columns.Add("NoBukti");
            ListData.Columns.Add("Pelanggan");
            ListData.Columns.Add("JenisTransaksi");
            ListData.Columns.Add("Total", typeof(double));
            ListData.Columns.Add("Bayar", typeof(double));
            ListData.Columns.Add("Keterangan");
            ListData.Columns.Add("KodeUser");

            // These fragments are built before the try, so a null Gudang, Pelanggan or Operator
            // throws out of the method instead of producing an empty table.
            string Operat = Operator.ToUpper() == "SEMUA" ? string.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            string CariPelanggan = Pelanggan.ToUpper() == "SEMUA" ? string.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            // GetJenisRetur gives 1 for "POTONG NOTA", 2 for "KEMBALI UANG" and both otherwise.
            // This fragment fills {0} of the first branch only, so exchange returns are listed
            // whatever type is chosen.
            string SaveString = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            string Gud = Gudang.ToUpper() == "SEMUA" ? string.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";
            try
            {
                // Placeholder map: {0} return-type filter, {1}/{2} and {6}/{7} the same dates
                // formatted inline by their specifiers, {3}/{8} operator, {4}/{9} customer,
                // {5}/{10} warehouse, {11} search text, {12} ORDER BY. UNION ALL takes column
                // names from the first branch, which lets the outer WHERE and SortFilter use
                // NOBUKTI, statuspenjualan and namapelanggan for both parts. An exchange total of
                // 75,000 is listed as -75,000.
                string query = string.Format(@"
                        select *
                        from (select RP.TANGGAL, RP.NOMOR, RP.NOBUKTI, PL.NAMA as NAMAPELANGGAN, RP.STATUSRETUR as STATUSPENJUALAN,
                                     RP.TOTALHARGA as TOTAL, 0 as BAYAR, RP.KETERANGAN, RP.KODEUSER, KAS.NAMA as NAMAKAS
                              from RETURPENJUALAN RP
                              inner join PELANGGAN PL on (PL.KODE = RP.KODEPELANGGAN)
                              inner join GUDANG G on (G.KODE = RP.KODEGUDANG)
                              left join KAS on KAS.KODE = RP.KODEKAS
                              where RP.STATUSAKTIF = 1 
                                    {0} 
                                    and RP.TANGGAL between '{1:yyyy/MM/dd 00:00:00}' and '{2:yyyy/MM/dd 23:59:59}' 
                                    {3}
                                    {4}
                                    {5}

                            union all
                            select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, 3 as statuspenjualan,
                                rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser, KAS.NAMA as NAMAKAS
                            from returtukarbarang rp
                            inner join pelanggan pl on rp.kodepelanggan=pl.kode
                            inner join gudang g on g.kode = rp.kodegudang
                            left join kas on kas.kode=rp.kodekas
                            where rp.statusaktif=1
                                and RP.TANGGAL between '{6:yyyy/MM/dd 00:00:00}' and '{7:yyyy/MM/dd 23:59:59}' 
                                {8}
                                {9}
                                {10}
                        ) RP
                        where (upper(NOBUKTI) like '%{11}%' or upper(KETERANGAN) like '%{11}%')
                        order by {12};", SaveString, TglAwal, TglAkhir, Operat, CariPelanggan, Gud, TglAwal, TglAkhir, Operat, CariPelanggan, Gud, CariNobuktiOrKet.ToUpper().Replace("'", "''"), SortFilter(NameSorting, sort));


                // No CommandType is set here; a command's default is Text, which this statement
                // needs.
                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = query;
                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {

                            var Tanggal = data["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["tanggal"].ToString());
                            var Nomor = data["nomor"] is DBNull ? string.Empty : data["nomor"].ToString();
                            var NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            var Pelangan = data["namapelanggan"] is DBNull ? DefaultNamaJenisPelanggan : data["namapelanggan"].ToString();
                            // The DataReturPenjualan labels cover 1, 2 and 3 and append the cash
                            // name in brackets, e.g. 2 with kas KAS TOKO gives "KEMBALI UANG (KAS
                            // TOKO)"; a null namakas converts to an empty string and adds nothing.
                            var JenisTransaksi = data["statuspenjualan"] is DBNull ? string.Empty : StatusTransaksi("DataReturPenjualan", int.Parse(data["statuspenjualan"].ToString()), data["namakas"].ToString());
                            var Total = data["total"] is DBNull ? 0 : double.Parse(data["total"].ToString());
                            // Both branches select bayar as the constant 0.
                            var Bayar = data["bayar"] is DBNull ? "0" : NumberHelper.Separator(data["bayar"].ToString());
                            var Keterangan = data["keterangan"] is DBNull ? string.Empty : data["keterangan"].ToString();
                            var User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            ListData.Rows.Add(Tanggal, Nomor, NoBukti, Pelangan, JenisTransaksi, Total, Bayar, Keterangan, User);

                            i++;
                        }
                    }

                }


            }
            catch (Exception)
            {
            }

            return ListData;
        }

        private static string GetJenisRetur(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "POTONG NOTA":
                    return "1";
                case "KEMBALI UANG":
                    return "2";
                default:
                    return "1,2";
            }
        }

        /// <summary>
        /// Returns sales orders in a date range as a DataTable with completion and pickup state,
        /// filtered by operator and customer (exact, "SEMUA" for none), completion status, pickup
        /// status and a search on nobukti or keterangan. The inner select turns both status flags
        /// into SELESAI/PROSES and SUDAH/BELUM text, and the outer query applies the search and the
        /// sort.
        /// </summary>
        public DataTable GetListOrderPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Pelanggan, string NameSorting, string sort, string CariNobuktiOrKet, string StatusSelesai, string StatusAmbil)
        {
            var ListData = new DataTable();
            ListData.Columns.Add("No");
            ListData.Columns.Add("Tanggal");
            ListData.Columns.Add("Nomor");
            ListData.Columns.Add("NoBukti");
            ListData.Columns.Add("Pelanggan");
            ListData.Columns.Add("Target");
            ListData.Columns.Add("Selesai");
            ListData.Columns.Add("TanggalSelesai");
            ListData.Columns.Add("Ambil");
            ListData.Columns.Add("TanggalAmbil");
            ListData.Columns.Add("Total", typeof(double));
            ListData.Columns.Add("Bayar", typeof(double));
            ListData.Columns.Add("Keterangan");
            ListData.Columns.Add("KodeUser");
            ListData.Columns.Add("Kas");

            string Operat = Operator == "SEMUA" ? string.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            string RetOperat = Operator == "SEMUA" ? string.Empty : " and rp.kodeuser = '" + Operator + "' ";
            string CariPelanggan = Pelanggan == "SEMUA" ? string.Empty : " and pl.nama = '" + EscapeSql(Pelanggan) + "' ";
            // GetStatusOrder maps "PROSES" to 0, "SELESAI" to 1 and "SEMUA" to 0,1, defaulting to
            // 0; GetStatusAmbil defaults to 0,1. An unrecognized pickup choice therefore filters
            // nothing, while an unrecognized completion choice shows only unfinished orders.
            string FilterStatus = "and p.statusselesai in (" + GetStatusOrder(StatusSelesai) + ") ";
            string FilterStatusAmbil = "and p.statusambil in (" + GetStatusAmbil(StatusAmbil) + ")";

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText =
                        "select * from (" +
                        "select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.jamtargetselesai, case when P.statusselesai = '1' then 'SELESAI' " +
                        "else 'PROSES' end as statusselesai, " +
                        "p.jamselesai, case when p.statusambil = '1' then 'SUDAH' else 'BELUM' END as STATUSAMBIL, p.jamambil, p.totalharga as total, (p.tunai) as bayar, p.keterangan, p.kodeuser, " +
                        "kas.nama as namakas from orderpenjualan p " +
                        "inner join pelanggan pl on(pl.kode= p.kodepelanggan) left join kas on kas.kode=p.kodekas " +
                        "where p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and " +
                        "'" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + CariPelanggan + FilterStatus + FilterStatusAmbil + ") " +
                        "where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) " +
                        "like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortFilter(NameSorting, sort) + " ";
                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var No = i;
                            var Tanggal = data["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["tanggal"].ToString());
                            var Nomor = data["nomor"] is DBNull ? string.Empty : data["nomor"].ToString();
                            var NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            var Pelangan = data["namapelanggan"] is DBNull ? "" : data["namapelanggan"].ToString();
                            // Target, completion and pickup times become dd/MM/yyyy HH:mm text, so
                            // a time of half past two in the afternoon shows as 14:30; null times
                            // show as "-".
                            var Target = data["jamtargetselesai"] is DBNull ? "-" : DateTime.Parse(data["jamtargetselesai"].ToString()).ToString("dd/MM/yyyy HH:mm");
                            var Selesai = data["statusselesai"] is DBNull ? string.Empty : data["statusselesai"].ToString();
                            var TanggalSelesai = data["jamselesai"] is DBNull ? "-" : DateTime.Parse(data["jamselesai"].ToString()).ToString("dd/MM/yyyy HH:mm");
                            var Ambil = data["statusambil"] is DBNull ? string.Empty : data["statusambil"].ToString();
                            var TanggalAmbil = data["jamambil"] is DBNull ? "-" : DateTime.Parse(data["jamambil"].ToString()).ToString("dd/MM/yyyy HH:mm");
                            var Total = data["total"] is DBNull ? 0 : double.Parse(data["total"].ToString());
                            var Bayar = data["bayar"] is DBNull ? 0 : double.Parse(data["bayar"].ToString());
                            var Keterangan = data["keterangan"] is DBNull ? string.Empty : data["keterangan"].ToString();
                            var User = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            var Kas = data["namakas"] is DBNull ? string.Empty : data["namakas"].ToString();
                            ListData.Rows.Add(No, Tanggal, Nomor, NoBukti, Pelangan, Target, Selesai, TanggalSelesai, Ambil, TanggalAmbil, Total, Bayar, Keterangan, User, Kas);

                            i++;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            return ListData;
        }

        /// <summary>
        /// Overload returning TransaksiDT items for orders with statusorder 1 or 2 in a date range,
        /// matched by TextCari on nobukti or keterangan and optionally by operator. Without ORDER
        /// BY, the numbering follows whatever order the database returns. The left outer join keeps
        /// orders without a matching customer, whose Pelanggan becomes DefaultNamaJenisPelanggan.
        /// </summary>
        public IList<TransaksiDT> GetListOrderPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan)
        {
            var ListData = new List<TransaksiDT>();
            try
            {
                string Operat = Operator == "SEMUA" ? string.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
                string RetOperat = Operator == "SEMUA" ? string.Empty : " and rp.kodeuser = '" + Operator + "' ";

                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandType = CommandType.Text;
                    // The search, date and operator conditions all sit inside the inner select;
                    // the outer select only wraps it.
                    cmd.CommandText ="select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statusselesai as statuspenjualan, " +
                        "p.totalharga as total, (p.tunai) as bayar, p.keterangan, p.kodeuser from orderpenjualan p left outer join pelanggan pl " +
                        "on(pl.kode= p.kodepelanggan) where p.statusorder in (1, 2) and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) " +
                        "like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and " +
                        "'" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Operat + " )";

                    using (var data = cmd.ExecuteReader())
                    {
                        int i = 1;
                        while (data.Read())
                        {
                            var data1 = new TransaksiDT();
                            data1.No = i;
                            data1.Tanggal = data["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["tanggal"].ToString());
                            data1.Nomor = data["nomor"] is DBNull ? string.Empty : data["nomor"].ToString();
                            data1.NoBukti = data["NoBukti"] is DBNull ? string.Empty : data["NoBukti"].ToString();
                            data1.Pelanggan = data["namapelanggan"] is DBNull ? DefaultNamaJenisPelanggan : data["namapelanggan"].ToString();
                            // JenisTransaksi is the StatusTransaksi label of statusselesai under
                            // ModeForm; with "OrderPenjualan" 0 is PROSES and 1 SELESAI.
                            data1.JenisTransaksi = data["statuspenjualan"] is DBNull ? string.Empty : StatusTransaksi(ModeForm, int.Parse(data["statuspenjualan"].ToString()));
                            data1.Total = data["total"] is DBNull ? 0 : double.Parse(data["total"].ToString());
                            data1.Bayar = data["bayar"] is DBNull ? "0" : NumberHelper.Separator(data["bayar"].ToString());
                            data1.Keterangan = data["keterangan"] is DBNull ? string.Empty : data["keterangan"].ToString();
                            data1.KodeUser = data["KodeUser"] is DBNull ? string.Empty : data["KodeUser"].ToString();
                            ListData.Add(data1);

                            i++;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            return ListData;
        }

        /// <summary>
        /// Maps a status code to the label shown for a form mode. The cash suffix is added only for
        /// DataPenjualan, DataPembelian and DataReturPenjualan, and only when kas is not blank:
        /// ("DataPenjualan", 1, "KAS") gives "PENJUALAN KREDIT (KAS)". Codes outside a mode's cases
        /// and unlisted modes return "-". The same number differs by mode: 0 is PROSES for
        /// OrderPenjualan but SELESAI for OrderPembelian.
        /// </summary>
        private static string StatusTransaksi(string ModeForm, int StatusTransaksi, string kas = "")
        {
            string namaKas = !string.IsNullOrWhiteSpace(kas) ? " (" + kas + ")" : "";
            if (ModeForm == "DataPenjualan")  //INI UNTUK DAFTAR PENJUALAN
            {
                switch (StatusTransaksi)
                {
                    case 0:
                        return "PENJUALAN TUNAI" + namaKas;
                    case 1:
                        return "PENJUALAN KREDIT" + namaKas;
                    case -1:
                        return "RETUR PENJUALAN" + namaKas;
                    default:
                        return "-";
                }
            }
            else if (ModeForm == "DataPembelian")  //UNTUK DAFTAR PEMBELIAN
            {
                switch (StatusTransaksi)
                {
                    case 0:
                        return "PEMBELIAN TUNAI" + namaKas;
                    case 1:
                        return "PEMBELIAN KREDIT" + namaKas;
                    case -1:
                        return "RETUR PEMBELIAN" + namaKas;
                    default:
                        return "-";
                }

            }
            else if (ModeForm == "OrderPenjualan")
            {
                switch (StatusTransaksi)
                {
                    case 0:
                        return "ORDER PENJUALAN (PROSES)";
                    case 1:
                        return "ORDER PENJUALAN (SELESAI)";
                    case -1:
                        return "RETUR PENJUALAN";
                    default:
                        return "-";
                }
            }
            else if (ModeForm == "OrderPembelian")
            {
                switch (StatusTransaksi)
                {
                    case 0:
                        return "ORDER PEMBELIAN (SELESAI)";
                    case 1:
                        return "ORDER PEMBELIAN (PROSES)";
                    case 2:
                        return "ORDER PEMBELIAN (BERTAHAP)";
                    case 3:
                        return "ORDER PEMBELIAN (BERTAHAP SELESAI)";
                    case -1:
                        return "RETUR PEMBELIAN";
                    default:
                        return "-";
                }
            }
            else if (ModeForm == "DataReturPenjualan")
            {
                switch (StatusTransaksi)
                {
                    case 1:
                        return "POTONGAN NOTA" + namaKas;
                    case 2:
                        return "KEMBALI UANG" + namaKas;
                    case 3:
                        return "KEMBALI BARANG" + namaKas;
                    default:
                        return "-";
                }
            }
            else if (ModeForm == "DataReturPembelian")
            {
                switch (StatusTransaksi)
                {
                    case 1:
                        return "POTONGAN NOTA";
                    case 2:
                        return "KEMBALI UANG";
                    default:
                        return "-";
                }
            }
            return "-";
        }
        private static string GetStatusOrder(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "PROSES":
                    return "0";
                case "SELESAI":
                    return "1";
                case "SEMUA":
                    return "0,1";
                default:
                    return "0";
            }
        }
        private static string GetStatusAmbil(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "BELUM DIAMBIL":
                    return "0";
                case "SUDAH DIAMBIL":
                    return "1";
                case "SEMUA":
                    return "0,1";
                default:
                    return "0,1";
            }
        }
        /// <summary>
        /// Writes the completion flag and time of the ORDERPENJUALAN row whose NOMOR equals
        /// NomorOrder and returns "Berhasil", or the exception message on failure. The affected-row
        /// count is not checked, so a NomorOrder matching no row also returns "Berhasil".
        /// </summary>
        public string GetSimpanStatusOrder(string NomorOrder, bool StatusSelesai, string TanggalSelesai)
        {
            string res;
            try
            {
                using (var trans = Conn.CreateCommand())
                {
                    trans.CommandText = @"UPDATE ORDERPENJUALAN SET JAMSELESAI = @TANGGALSELESAI, STATUSSELESAI = @STATUSSELESAI WHERE(NOMOR = @KODE)";
                    trans.CommandType = CommandType.Text;
                    // AddWithValue receives the FbDbType value as the initial value and returns
                    // the parameter, whose Value is then replaced, so what is sent is NomorOrder,
                    // 1 or 0 for StatusSelesai, and the TanggalSelesai string.
                    trans.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = NomorOrder;
                    trans.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = StatusSelesai == true ? 1 : 0;
                    trans.Parameters.AddWithValue("@TANGGALSELESAI", FbDbType.TimeStamp).Value = TanggalSelesai;
                    trans.ExecuteNonQuery();
                }
                res = "Berhasil";
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;

        }

        /// <summary>
        /// Builds a ledger for one account as a DataTable: an opening row dated the day before
        /// Date1, then one row per journal line from Date1 to Date2 in date order, each carrying
        /// debit, credit and the running balance.
        /// </summary>
        public DataTable GetDataBukuBesar(DateTime Date1, DateTime Date2, string KodeAkun)
        {
            var ListData = new DataTable();
            ListData.Columns.Add("No");
            ListData.Columns.Add("Tanggal");
            ListData.Columns.Add("NomorJurnal");
            ListData.Columns.Add("Keterangan");
            ListData.Columns.Add("Debet", typeof(double));
            ListData.Columns.Add("Kredit", typeof(double));
            ListData.Columns.Add("Saldo", typeof(double));

            // no numbers rows from 1 including the opening row; Saldo is the running balance
            // handed from the opening step into the loop.
            int no = 1;
            double SaldoAwal = 0, Saldo = 0;

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // First reads the account's stored saldoawal, rounded to whole units; an
                    // unknown KodeAkun leaves it 0.
                    cmd.CommandText = "select kode, saldoawal from akun where  kode='" + EscapeSql(KodeAkun) + "' ";
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            SaldoAwal = data["SaldoAwal"] is DBNull ? 0 : Math.Round(double.Parse(data["SaldoAwal"].ToString()), 0);
                        }
                    }
                }

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // Adds all journal movements dated before Date1, each line contributing jumlah
                    // × posisi × saldonormal. Lines (500, posisi 1, saldonormal 1) and (200,
                    // posisi -1, saldonormal 1) sum to 300, and a stored saldoawal of 1,000 then
                    // gives an opening of 1,300. A SUM without GROUP BY always returns one row, so
                    // the first branch below runs; a null sum leaves the opening equal to
                    // saldoawal.
                    cmd.CommandText = "select sum(dj.jumlah*dj.posisi*saldonormal) as Jumlah from detailjurnal dj " +
                        " inner join jurnal j on (dj.refjurnal=j.refjurnal) " +
                        " inner join akun a on (dj.kodeakun=a.kode) " +
                        " where tanggal < '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and a.kode='" + EscapeSql(KodeAkun) + "' ";
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            var SaldoAwalBaru = data["Jumlah"] is DBNull ? SaldoAwal : Math.Round(double.Parse(data["Jumlah"].ToString()) + SaldoAwal, 0);

                            // The opening row uses "-" as journal number and zero debit and
                            // credit, and its balance seeds Saldo for the loop.
                            ListData.Rows.Add(no, Date1.AddDays(-1), "-", "Saldo Awal", 0, 0, SaldoAwalBaru);
                            Saldo = SaldoAwalBaru;
                            no++;
                        }
                        else
                        {
                            var SaldoAwalBaru = data["Jumlah"] is DBNull ? SaldoAwal : Math.Round(double.Parse(data["Jumlah"].ToString()) + SaldoAwal, 0);

                            ListData.Rows.Add(no, Date1.AddDays(-1), "-", "Saldo Awal", 0, 0, SaldoAwalBaru);
                            Saldo = SaldoAwalBaru;
                            no++;
                        }
                    }
                }
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // j.* and dj.* bring in every column of both tables; the reads below pick
                    // Jumlah, Posisi, SaldoNormal, Tanggal, RefJurnal and keterangan by name.
                    cmd.CommandText = "select j.*,dj.*,a.saldoawal,a.saldonormal from jurnal j inner join detailjurnal dj on (j.refjurnal=dj.refjurnal) " +
                        "inner join akun a on (dj.kodeakun=a.kode) where  dj.kodeakun='" + EscapeSql(KodeAkun) + "' and  j.tanggal " +
                        "between '" + Date1.ToString("yyyy/MM/dd 00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' order by tanggal";
                    using (var data = cmd.ExecuteReader())
                    {
                        while (data.Read())
                        {
                            var Sal = data["Jumlah"] is DBNull ? SaldoAwal : Math.Round(double.Parse(data["Jumlah"].ToString()) + SaldoAwal, 0);
                            double Debit = 0, Kredit = 0;

                            // Posisi "1" puts the amount in Debet; any other value puts it in
                            // Kredit.
                            if (data["Posisi"].ToString() == "1")
                            {
                                Debit = data["Jumlah"] is DBNull ? 0 : Math.Round(double.Parse(data["Jumlah"].ToString()), 0);
                                Kredit = 0;
                            }
                            else
                            {
                                Debit = 0;
                                Kredit = data["Jumlah"] is DBNull ? 0 : Math.Round(double.Parse(data["Jumlah"].ToString()), 0);
                            }

                            // SaldoNormal "1" moves the balance by debit minus credit, otherwise
                            // by credit minus debit: from 1,300 a debit of 100 gives 1,400 on a
                            // saldonormal-1 account and 1,200 on any other.
                            if (data["SaldoNormal"].ToString() == "1")
                            {
                                Sal = Saldo + Debit - Kredit;
                            }
                            else
                            {
                                Sal = Saldo - Debit + Kredit;
                            }

                            Saldo = Sal;

                            // A null Tanggal shows as 1998/01/01, and RefJurnal fills the
                            // NomorJurnal column.
                            ListData.Rows.Add(no, data["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(data["Tanggal"].ToString()),
                                data["RefJurnal"] is DBNull ? string.Empty : data["RefJurnal"].ToString(),
                                data["keterangan"] is DBNull ? string.Empty : data["keterangan"].ToString(), Debit, Kredit, Sal);

                            Saldo = Sal;
                            no++;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return ListData;
        }

        /// <summary>
        /// Returns in Keterangan the jmlpoin of the first TRANSAKSIPOIN row whose reftransaksi
        /// equals Nomor, or 0 when there is none or it is null; double.ToString formats the number
        /// in the current culture.
        /// </summary>
        public Pesan GetPoinTransaksi(string Nomor)
        {
            var pes = new Pesan();
            try
            {
                double poin = 0.0;
                var query = "select tp.jmlpoin from transaksipoin tp where tp.reftransaksi = '" + EscapeSql(Nomor) + "' ";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    using (FbDataReader data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            poin = data["jmlpoin"] is DBNull ? 0.0 : double.Parse(data["jmlpoin"].ToString());
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = poin.ToString();
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }
        /// <summary>
        /// Net points of a customer within the date range: jmlpoin × posisi summed over the period,
        /// so rows (100, 1) and (30, -1) give 70. No rows give a null sum, reported as 0.
        /// </summary>
        public Pesan GetTotalPoinPelanggan(string KodePelanggan, DateTime date1, DateTime date2)
        {
            var pes = new Pesan();
            try
            {
                double poin = 0.0;
                var query = "select sum(tp.jmlpoin * tp.posisi) as Poin from transaksipoin tp where tp.kodepelanggan = '" + EscapeSql(KodePelanggan) + "' " +
                            " and tp.tanggal between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' ";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    using (FbDataReader data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            poin = data["poin"] is DBNull ? 0.0 : double.Parse(data["poin"].ToString());
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = poin.ToString();
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Reports "true" when a HUTANG row has RefJurnal equal to NomorPembelian, otherwise
        /// "false".
        /// </summary>
        public Pesan GetBayarHutang(string NomorPembelian)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "select Nomor from Hutang where RefJurnal='" + EscapeSql(NomorPembelian) + "' ";
                    cmd.Connection = Conn;
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = "true";
                        }
                        else
                        {
                            status = "false";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        /// <summary>
        /// Reports "true" when a returPembelian row has refjurnal equal to NomorPembelian,
        /// otherwise "false".
        /// </summary>
        public Pesan GetCekReturPembelian(string NomorPembelian)
        {
            var pes = new Pesan();
            try
            {
                var status = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "select Nomor from returPembelian where refjurnal='" + EscapeSql(NomorPembelian) + "'";
                    cmd.Connection = Conn;
                    using (var data = cmd.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            status = "true";
                        }
                        else
                        {
                            status = "false";
                        }
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }

        public Pesan IsBarangMasuk(string Nomor, string Jenis = "SO")
        {
            var pes = new Pesan();
            try
            {
                var status = "false";

                string query = @"select dso.jumlahselisih
                    from detailstokopname dso where dso.nomorstokopname='" + EscapeSql(Nomor) + "'";
                string query2 = "select p.posisi from penyesuaianstok p where p.nomor='" + EscapeSql(Nomor) + "'";

                string finalQuery = Jenis == "SO" ? query : query2;

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = finalQuery;
                    cmd.Connection = Conn;

                    if (Convert.ToDouble(cmd.ExecuteScalar()) > 0)
                    {
                        status = "true";
                    }
                    else
                    {
                        status = "false";
                    }
                }

                pes.Status = "Berhasil";
                pes.Keterangan = status;
            }
            catch (Exception ex)
            {
                pes.Status = "error";
                pes.Keterangan = ex.Message;
            }
            return pes;
        }
    }
}
