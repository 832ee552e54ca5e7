/*
 * Serves sales-side lookups and reports from a Firebird database: single values for one order or
 * sale, order and receivable listings, a profit-per-item report, a doctor list and promo checks.
 * The methods returning Pesan put their result as text in Keterangan with Status "Berhasil", or on
 * any exception set Status "error" and the exception message. The DataTable methods fill a new
 * table through FbDataAdapter on Conn and return it even after an exception, so a failure reaches
 * the caller as an empty or partly filled table. The static helpers GetJenisBarang, GetMerkBarang,
 * GetPelangganSupplier and SortFilterDokter turn filter or sort choices into SQL text spliced into
 * the report queries.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Returns the statusorder of the order whose nomor matches, as text in Keterangan; only
        /// the first row is read.
        /// </summary>
        public Pesan StatusBertahap(string NomorOrder)
        {
            Pesan RowRes = new Pesan();
            try
            {
                int StatusOrder = 0;
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandText = "select statusorder from orderpenjualan where nomor = @NomorOrder";
                    Command.Parameters.Add("@NomorOrder", NomorOrder);
                    Command.Connection = Conn;
                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // Both a missing order and a null column leave the value at 0, so the
                            // caller cannot tell them apart.
                            StatusOrder = Reader["statusorder"] is DBNull ? 0 : int.Parse(Reader["statusorder"].ToString());
                        }
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = StatusOrder.ToString();
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
            }

            return RowRes;
        }

        /// <summary>
        /// Totals how many units of one item appear across every sale (penjualan) whose nomororder
        /// points at the given order.
        /// </summary>
        public Pesan GetJmlBelumDiAmbil(string Nomor, string KodeBarang)
        {
            Pesan RowRes = new Pesan();
            try
            {
                double Jumlah = 0;
                using (FbCommand Command = new FbCommand())
                {
                    // With two sales linked to the order holding 2 and 3 units of the item, the
                    // result is "5"; with none, SUM yields one row holding NULL.
                    Command.CommandText = @"select sum(dp.jumlah) as jumlah from detailpenjualan dp
																		inner join penjualan p on(dp.nomorpenjualan = P.nomor)
																		where p.nomororder = @Nomor and dp.kodebarang = @KodeBarang";
                    Command.Parameters.Add("@Nomor", Nomor);
                    Command.Parameters.Add("@KodeBarang", KodeBarang);
                    Command.Connection = Conn;
                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // The NULL from an empty SUM is mapped to 0, so an order with no
                            // matching sales reports "0".
                            Jumlah = Reader["Jumlah"] is DBNull ? 0 : double.Parse(Reader["Jumlah"].ToString());
                        }
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = Jumlah.ToString();
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
            }

            return RowRes;
        }

        /// <summary>
        /// Returns one row per detail line of the order, with the header columns (customer, totals,
        /// payment split, kas name) repeated on each row.
        /// </summary>
        public DataTable GetOrderPenjualan(string Nomor)
        {
            DataTable Data = new DataTable();
            try
            {
                // Inner joins on detail, barang and satuanbarang mean an order with no detail
                // lines, or whose item or unit row is missing, returns no rows; customer, employee
                // and kas use outer joins, so their columns are null when absent. StatusPenjualan
                // is always 0, and selesai reads 'SELESAI' only when statusselesai is '1'.
                string Sql = "select op.nobukti, pl.nama as NamaPelanggan, pl.alamat, pl.telp, 0 as StatusPenjualan, op.tanggal, op.jatuhtempo, op.subtotal, op.potonganrp, op.ppnrp, op.biayalain, op.totalharga, (op.tunai) as tunai, op.kredit, op.kodeuser, b.nama, dop.jumlah, sb.nama as satuan, dop.hargajual as harga, pg.nama as keterangan, kas.nama as namakas, dop.diskontotal as DiskonRp, dop.jumlahharga as JmlHarga, case when op.statusselesai = '1' then 'SELESAI' else 'PROSES' end as selesai, op.jamtargetselesai, dop.kodepegawai from orderpenjualan op left outer join pelanggan pl on(pl.kode= op.kodepelanggan) inner join detailorderpenjualan dop on(dop.nomororderpenjualan = op.nomor) left outer join pegawai pg on(dop.kodepegawai = pg.kode) inner join barang b on(b.kode = dop.kodebarang) inner join satuanbarang sb on(sb.id = dop.idsatuan) left join kas on kas.kode=op.kodekas where op.nomor = @Nomor ";
                using (FbDataAdapter Sqf = new FbDataAdapter(Sql, Conn))
                {
                    Sqf.SelectCommand.CommandType = CommandType.Text;
                    Sqf.SelectCommand.Parameters.Add("@Nomor", Nomor);
                    Sqf.Fill(Data);
                    Sqf.Dispose();
                }
                return Data;
            }
            catch (Exception)
            {
                return Data;
            }
        }

        /// <summary>
        /// Builds one of two receivable reports: with statusSemua a per-customer balance list,
        /// otherwise the open documents of one customer matched by exact name.
        /// </summary>
        public DataTable laporanPiutangPenjualan(string namapelanggan, bool statusSemua)
        {
            DataTable Data = new DataTable();
            try
            {
                string Sql = "";
                if (statusSemua)
                {
                    string Nama_Pelanggan = ("SEMUA".Equals(namapelanggan)) ? string.Empty : namapelanggan;
                    // Balance per customer is sum(posisi * (potongan + jumlah)) over
                    // detailpiutang; e.g. rows (posisi 1, potongan 0, jumlah 100) and (posisi -1,
                    // potongan 0, jumlah 40) give 60. Only customers with saldo above 0 are kept,
                    // and kode is returned as id.
                    Sql = string.Format(@"select kode as id, nomorkartu, nama, alamat, saldo from(select pl.kode, pl.nomorkartu, pl.nama, pl.alamat, sum(dp.posisi * (dp.potongan + dp.jumlah)) as saldo from detailpiutang dp inner join piutang p on(p.nomor = dp.nomorpiutang) inner join pelanggan pl on(pl.kode = p.kodepelanggan) group by pl.kode, pl.nama, pl.alamat, pl.nomorkartu ) where saldo >0", Nama_Pelanggan.ToUpper().Replace("'", "''"));
                }
                else
                {
                    // First half: each sale's receivable minus the total of active returns against
                    // that sale (a missing return sum counts as 0). Second half: piutang documents
                    // with kodetransaksi PT0001 or PT0002. Both are unioned, rows with a zero
                    // balance are dropped and the result is ordered by date.
                    Sql = @"select * from (
                            select * from
                            (
                            select
                            pl.tanggal, pl.nomor, pl.nobukti, pl.keterangan as Catatan,
                            sum(dp.posisi * (dp.potongan + dp.jumlah)) - (Select
                            case when sum(drp.jumlahharga) is null then 0 else sum(drp.jumlahharga) end
                            from detailreturpenjualan drp
                            inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                            where drp.nomorpenjualan = pl.nomor and rp.statusaktif = 1 ) as saldoPiutang
                            from
                            detailpiutang dp
                            inner join penjualan pl on (pl.nomor=dp.reftransaksi)
                            inner join pelanggan on (pelanggan.kode=pl.kodepelanggan)
                            where pelanggan.nama=@namapelanggan
                            group by pl.tanggal, pl.nomor, pl.nobukti, pl.keterangan
                            order by pl.tanggal
                            )
                            union all
                            select * from
                            (
                            select
                            pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan as Catatan, 
                            sum (dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang
                            from
                            detailpiutang dp
                            inner join Piutang pt on (pt.nomor=dp.reftransaksi)
                            inner join pelanggan on (pelanggan.kode=pt.kodepelanggan)
                            where pt.kodetransaksi in ('PT0001','PT0002') and pelanggan.nama=@namapelanggan
                            group by pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan
                            order by pt.tanggal
                            )
                            ) where saldopiutang <> 0 order by tanggal  ";
                }


                using (FbDataAdapter Sqf = new FbDataAdapter(Sql, Conn))
                {
                    Sqf.SelectCommand.CommandType = CommandType.Text;
                    // Only the per-customer query contains @namapelanggan, so the parameter is
                    // added just for that branch.
                    if (!statusSemua)
                    {
                        Sqf.SelectCommand.Parameters.Add("@namapelanggan", namapelanggan);
                    }
                    Sqf.Fill(Data);
                    Sqf.Dispose();
                }
                return Data;
            }
            catch (Exception)
            {
                return Data;
            }
        }

        /// <summary>
        /// Builds a profit report over sales minus returns in a date range, either grouped per item
        /// and price (statusRekap) or one row per sale or return line, filtered by item type,
        /// brand, customer, operator and supplier.
        /// </summary>
        public DataTable LabaRugiBarangRekap(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok, bool statusRekap)
        {
            DataTable Data = new DataTable();
            try
            {
                string Sql = string.Empty;
                string KondisiSupplier = NamaSupplier == "SEMUA" ? string.Empty : " AND UPPER(b.namasupplier) = @Supplier ";
                string KondisiOperator = Operator == "SEMUA" ? string.Empty : " AND UPPER(p.kodeuser) = @Operator ";
                // The rekap query aliases returpenjualan as p, so the sale condition fits it
                // unchanged; the line-level query aliases it rp, so p.kodeuser is rewritten to
                // rp.kodeuser for placeholder {6}.
                string KondisiOperatorRetur = statusRekap ? KondisiOperator : KondisiOperator.Replace("p.kodeuser", "rp.kodeuser");
                if (statusRekap)
                {
                    // The setting picks the cost column: hargabeli1 when it equals the
                    // HargaBeliRataRata value, otherwise hargabeli2.
                    if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                    {
                        // Dates span from 00:00:00 of Date1 to 23:59:59 of Date2, so both end days
                        // are whole. Rows are grouped by item, sale price, cost and unit, so one
                        // item sold at two prices gives two rows. Example: 3 units totalling 30000
                        // with cost 8000 give HARGAPOKOK 24000 and labakotor 6000; a return of 1
                        // unit totalling 10000 adds jumlah -1, HARGATOTAL -10000, HARGAPOKOK -8000
                        // and labakotor -2000. Sales with statuspenjualan 2 or statusaktif other
                        // than 1 are left out.
                        Sql = string.Format(@"select dp.kodebarang, b.nama AS BARANGJASA, b.namasatuan, sum(dp.jumlah) as jumlah, dp.hargajual, sum(dp.jumlahharga) as HARGATOTAL, dp.hargabeli1 AS HARGABELI, (sum(dp.jumlah * dp.hargabeli1)) as HARGAPOKOK, sum(dp.jumlahharga) - (sum(dp.jumlah * dp.hargabeli1)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp inner join penjualan p on (p.nomor = dp.nomorpenjualan) inner join barang b on (b.kode = dp.kodebarang) INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} group by dp.kodebarang, b.nama, b.namasatuan, dp.hargajual, dp.hargabeli1, sb.nama union all select drp.kodebarang, b.nama AS BARANGJASA, b.namasatuan, sum(drp.jumlah) * -1 as jumlah, drp.hargajual, sum(drp.jumlahharga) * -1 as HARGATOTAL, drp.hargabeli1 AS HARGABELI, (sum(drp.jumlah * drp.hargabeli1)) * -1 as HARGAPOKOK, (sum(drp.jumlahharga) - (sum(drp.jumlah * drp.hargabeli1))) * -1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp inner join returpenjualan p on (p.nomor = drp.nomorreturpenjualan) inner join barang b on (b.kode = drp.kodebarang) INNER JOIN satuanbarang SB ON(DrP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) where p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} group by drp.kodebarang, b.nama, b.namasatuan, drp.hargajual, drp.hargabeli1, sb.nama", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"), KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
                    }
                    else
                    {
                        Sql = string.Format(@"select dp.kodebarang, b.nama AS BARANGJASA, b.namasatuan, sum(dp.jumlah) as jumlah, dp.hargajual, sum(dp.jumlahharga) as HARGATOTAL, dp.hargabeli2 as HARGABELI, (dp.hargabeli2 * sum(dp.jumlah)) as HARGAPOKOK, sum(dp.jumlahharga) - (dp.hargabeli2 * sum(dp.jumlah)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp inner join penjualan p on (p.nomor = dp.nomorpenjualan) inner join barang b on (b.kode = dp.kodebarang) INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} group by dp.kodebarang, b.nama, b.namasatuan, dp.hargajual, dp.hargabeli2, sb.nama union all select drp.kodebarang, b.nama AS BARANGJASA, b.namasatuan, sum(drp.jumlah) * -1 as jumlah, drp.hargajual, sum(drp.jumlahharga) * -1 as HARGATOTAL, drp.hargabeli2 as HARGABELI, (drp.hargabeli2 * sum(drp.jumlah)) * -1 as HARGAPOKOK, (sum(drp.jumlahharga) - (drp.hargabeli2 * sum(drp.jumlah))) * -1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp inner join returpenjualan p on (p.nomor = drp.nomorreturpenjualan) inner join barang b on (b.kode = drp.kodebarang) INNER JOIN satuanbarang SB ON(DrP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) where p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} group by drp.kodebarang, b.nama, b.namasatuan, drp.hargajual, drp.hargabeli2, sb.nama", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"), KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
                    }
                }
                else
                {
                    // Line-level rows keep date, nota number and discount; the return half uses
                    // {6} for the operator and supplier conditions, while customer, type and brand
                    // filters are shared through {2} to {4}.
                    if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                    {
                        Sql = string.Format(@"select p.tanggal, p.nobukti as NOTA, b.nama as BARANGJASA, dp.jumlah, dp.diskontotal as diskon, dp.hargajual, dp.jumlahharga as HARGATOTAL, dp.hargabeli1 as HARGABELI, (dp.hargabeli1 * dp.jumlah) as HARGAPOKOK, (dp.jumlahharga - (dp.hargabeli1*dp.jumlah)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp inner join penjualan p on (p.nomor = dp.nomorpenjualan) inner join barang b on (b.kode = dp.kodebarang) INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} union all select rp.tanggal, rp.nobukti as NOTA, b.nama as BARANGJASA, drp.jumlah*-1 AS JUMLAH, drp.diskontotal as diskon, drp.hargajual, drp.jumlahharga*-1 AS HARGATOTAL, drp.hargabeli1 as HARGABELI, (drp.hargabeli1 * drp.jumlah)*-1 as HARGAPOKOK, ((drp.jumlahharga) - (drp.hargabeli1 * drp.jumlah))*-1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN) inner join barang b on (b.kode = drp.kodebarang) INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN) where Rp.tanggal between '{0}' and '{1}' and rp.statusaktif = 1 {2} {3} {4} {6} ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"), KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
                    }
                    else
                    {
                        Sql = string.Format(@"select p.tanggal, p.nobukti as NOTA, b.nama as BARANGJASA, dp.jumlah, dp.diskontotal as diskon, dp.hargajual, dp.jumlahharga as HARGATOTAL, dp.hargabeli2 as HARGABELI, (dp.hargabeli2 * dp.jumlah) as HARGAPOKOK, (dp.jumlahharga - (dp.hargabeli2*dp.jumlah)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp inner join penjualan p on (p.nomor = dp.nomorpenjualan) inner join barang b on (b.kode = dp.kodebarang) INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5} union all select rp.tanggal, rp.nobukti as NOTA, b.nama as BARANGJASA, drp.jumlah*-1 AS JUMLAH, drp.diskontotal as diskon, drp.hargajual, drp.jumlahharga*-1 AS HARGATOTAL, drp.hargabeli2 as HARGABELI, (drp.hargabeli2 * drp.jumlah)*-1 as HARGAPOKOK, (drp.jumlahharga - (drp.hargabeli2 * drp.jumlah))*-1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN) inner join barang b on (b.kode = drp.kodebarang) INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN) where Rp.tanggal between '{0}' and '{1}' and rp.statusaktif = 1 {2} {3} {4} {6} ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"), KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
                    }
                }
                using (FbDataAdapter Sqf = new FbDataAdapter(Sql, Conn))
                {
                    Sqf.SelectCommand.CommandType = CommandType.Text;
                    // Parameters are added only when their condition text was put into the query,
                    // keeping the placeholders and parameters in step.
                    if (Operator != "SEMUA") Sqf.SelectCommand.Parameters.AddWithValue("@Operator", Operator.ToUpper());
                    if (NamaSupplier != "SEMUA") Sqf.SelectCommand.Parameters.AddWithValue("@Supplier", NamaSupplier.ToUpper());
                    Sqf.Fill(Data);
                    Sqf.Dispose();
                }
                return Data;
            }
            catch (Exception)
            {
                return Data;
            }
        }

        /// <summary>
        /// "" and "SEMUA" mean no filter; any other value gives a case-insensitive match on
        /// b.namajenis with quotes doubled, e.g. "a'b" yields " and upper(b.namajenis)='A''B' ".
        /// </summary>
        public static string GetJenisBarang(string JenisBarang)
        {
            switch (JenisBarang)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    return " and upper(b.namajenis)='" + JenisBarang.ToUpper().Replace("'", "''") + "' ";
            }
        }

        /// <summary>
        /// Same rule as GetJenisBarang for b.namamerk: "" or "SEMUA" adds nothing, anything else an
        /// upper-cased equality with quotes doubled.
        /// </summary>
        public static string GetMerkBarang(string MerkBarang)
        {
            switch (MerkBarang)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    return " and upper(b.namamerk)='" + MerkBarang.ToUpper().Replace("'", "''") + "' ";
            }
        }

        /// <summary>
        /// _param is the table alias to compare on; ("abc", "PL") yields " AND UPPER(PL.NAMA)='ABC'
        /// ", and an empty name yields no condition, which is why callers first replace "SEMUA"
        /// with an empty string.
        /// </summary>
        public static string GetPelangganSupplier(string _PelangganSupplier, string _param)
        {
            if (_PelangganSupplier != string.Empty) return string.Format(" AND UPPER({0}.NAMA)='{1}' ", _param, _PelangganSupplier.ToUpper().Replace("'", "''")); return string.Empty;
        }

        /// <summary>
        /// Returns the statuspenjualan of one sale as text.
        /// </summary>
        public Pesan GetStatusPenjualan(string Nomor)
        {
            Pesan RowRes = new Pesan();
            try
            {
                string statusPenjualan = "1";
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandText = "select statuspenjualan from penjualan where nomor = @Nomor ";
                    Command.Parameters.Add("@Nomor", Nomor);
                    Command.Connection = Conn;
                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // A missing sale or a null status both report "1", the starting value.
                            statusPenjualan = (Reader["statuspenjualan"] is DBNull) ? "1" : Reader["statuspenjualan"].ToString();
                        }
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = statusPenjualan.ToString();
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
            }

            return RowRes;
        }

        /// <summary>
        /// Lists doctors, active ones unless StatusNonAktif asks for statusaktif 0, filtered by
        /// text contained in the name or nosip and in the address.
        /// </summary>
        public DataTable GetDokterAll(string NamaCari, string Alamat, Boolean StatusNonAktif, string NameSorting, string sort)
        {
            DataTable Data = new DataTable();
            try
            {
                int statusAktif = StatusNonAktif ? 0 : 1;
                // Inputs are upper-cased and quotes doubled before being placed inside LIKE
                // '%...%'; an empty search text gives '%%', which matches every non-null value. A
                // doctor with a null alamat never matches the address test, since LIKE on NULL is
                // not true.
                string Sql = string.Format(@"select d.kode, d.nosip, d.nama, d.tgllahir, d.jeniskelamin, d.alamat, d.telp, d.keterangan
				from dokter d where d.statusaktif = {0} and (upper(d.nama) like '%{1}%' or upper(d.nosip) like '%{1}%') and upper(d.alamat) like '%{2}%' order by {3} ", statusAktif, NamaCari.ToUpper().Replace("'", "''"), Alamat.ToUpper().Replace("'", "''"), SortFilterDokter(NameSorting, sort));
                using (FbDataAdapter Sqf = new FbDataAdapter(Sql, Conn))
                {
                    Sqf.SelectCommand.CommandType = CommandType.Text;
                    Sqf.Fill(Data);
                    Sqf.Dispose();
                }
                return Data;
            }
            catch (Exception)
            {
                return Data;
            }
        }

        /// <summary>
        /// Maps the sort choice to a fixed ORDER BY text, so the caller's strings never enter the
        /// query directly. Unknown columns fall back to d.nama, and only the exact text
        /// "Descending" gives desc; e.g. ("ALAMAT", "Descending") yields " d.alamat desc".
        /// </summary>
        private static string SortFilterDokter(string SortBy, string pencarianSort)
        {
            string pencarianSorting = (pencarianSort == "Descending") ? "desc" : "asc";
            switch (SortBy)
            {
                case "NOSIP":
                    return " d.nosip " + pencarianSorting + "";
                case "NAMA":
                    return " d.nama " + pencarianSorting + "";
                case "ALAMAT":
                    return " d.alamat " + pencarianSorting + "";
                default:
                    return " d.nama " + pencarianSorting + "";
            }
        }

        /// <summary>
        /// Returns the name of the sales person linked to the order.
        /// </summary>
        public Pesan GetSalesOrder(string Nomor)
        {
            Pesan RowRes = new Pesan();
            try
            {
                string namaSales = "-";
                using (FbCommand Command = new FbCommand())
                {
                    // The inner join drops orders whose kodesales has no sales row, so those
                    // orders, like a missing order, report "-".
                    Command.CommandText = @"select sales.nama as namasales from orderpenjualan
						inner join sales on(sales.kode = orderpenjualan.kodesales)
						where nomor = @Nomor";
                    Command.Parameters.Add("@Nomor", Nomor);
                    Command.Connection = Conn;
                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            namaSales = Reader["namasales"] is DBNull ? "-" : Reader["namasales"].ToString();
                        }
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = namaSales.ToString();
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
            }

            return RowRes;
        }


        /// <summary>
        /// Returns the STATUSPPN of one sale as text, 0 when the sale is missing or the value is
        /// null.
        /// </summary>
        public Pesan GetStatusPPn(string Nomor)
        {
            Pesan RowRes = new Pesan();
            try
            {
                int statusPPN = 0;
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandText = @"SELECT STATUSPPN FROM PENJUALAN 
                    WHERE NOMOR=@Nomor ";
                    Command.Parameters.Add("@Nomor", Nomor);
                    Command.Connection = Conn;
                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            statusPPN = (Reader["STATUSPPN"] is DBNull) ? 0 : int.Parse(Reader["STATUSPPN"].ToString());
                        }
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = statusPPN.ToString();
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
            }

            return RowRes;
        }

        /// <summary>
        /// Works out how much the buyer saves against the item's hargajual1 for the chosen unit, or
        /// "0" for customers whose type is marked default.
        /// </summary>
        public Pesan GetJumlahHemat(string kodePelanggan, string kodeBarang, int idSatuan, double hargaJualTransaksi, double jumlahBeli)
        {
            Pesan RowRes = new Pesan();
            try
            {
                double valSelisih = 0;
                double valHargaSatuanTerendah = 0;
                double valNilaiSatuan = 1;

                using (FbCommand command = new FbCommand())
                {
                    // This method gets its connection from DBConnection rather than Conn.
                    command.Connection = DBConnection.GetInstance().GetConnection();
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"
                        select jp.statusdefault
                        from pelanggan as p
                        inner join jenispelanggan jp on jp.id=p.idjenispelanggan
                        where p.kode=@kodePelanggan;";
                    command.Parameters.Add("@kodePelanggan", kodePelanggan);
                    FbDataReader resPelanggan = command.ExecuteReader();
                    if (resPelanggan.Read())
                    {
                        // A statusdefault of 1 ends the method early with "0", so the price lookup
                        // is skipped for those customers.
                        if (resPelanggan.GetInt16(0) == 1)
                        {
                            RowRes.Status = "Berhasil";
                            RowRes.Keterangan = "0";
                            return RowRes;
                        }
                    }

                    // Only items whose statushargajual is 2 or 3 qualify; nilai from detailsatuan
                    // converts the chosen unit to base units.
                    command.CommandText = @"
                        select b.hargajual1 as hargajual, ds.nilai
                        from barang as b
                        inner join detailsatuan ds on b.kode=ds.kodebarang
                        where
                            ds.kodebarang=@kodeBarang
                            and b.statushargajual in (2, 3)
                            and ds.idsatuan=@idSatuan";

                    // The command is reused, so the customer parameter must be cleared before
                    // adding the item parameters.
                    command.Parameters.Clear();
                    command.Parameters.Add("@kodeBarang", kodeBarang);
                    command.Parameters.Add("@idSatuan", idSatuan);
                    FbDataReader resBarang = command.ExecuteReader();
                    // With no matching row the price stays 0 and nilai 1, so the difference
                    // becomes negative and is clamped to 0 whenever the transaction price is not
                    // negative.
                    if (resBarang.Read())
                    {
                        valHargaSatuanTerendah = resBarang.GetDouble(0);
                        valNilaiSatuan = resBarang.GetDouble(1);
                    }
                }

                // Example: 2 units of a unit worth 12 base units at hargajual1 1000 cost 24000 at
                // that price; with hargaJualTransaksi 20000 the saving is 4000. Were the
                // transaction dearer, the negative result is raised to 0.
                valSelisih = (jumlahBeli * valNilaiSatuan) * valHargaSatuanTerendah - hargaJualTransaksi;
                valSelisih = valSelisih < 0 ? 0 : valSelisih;
                RowRes.Status = "Berhasil";
                RowRes.Keterangan = valSelisih.ToString();
                return RowRes;
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
                return RowRes;
            }

        }
        /// <summary>
        /// Reports "True" when the item and unit are in a promo whose date range covers the
        /// transaction day, otherwise "False".
        /// </summary>
        public Pesan GetBarangPromo(string Kodebarang, string IDSatuan, DateTime TglTransaksi)
        {
            Pesan RowRes = new Pesan();
            bool Ada = false;
            try
            {
                // A null item code skips the query, and the method reports "False" without error.
                if (Kodebarang != null)
                {
                    // Dates are cast to date and compared inclusively, so a promo ending on the
                    // transaction day still counts; the transaction date is written as yyyy/MM/dd
                    // text.
                    string Sql = string.Format(@"select dp.kodebarang, p.kodepromo from promo p
                inner join detailpromo dp on (dp.idpromo=p.id)
                where cast(p.tglmulai as date) <= '{0}' and
                cast(p.tglberakhir as date) >= '{0}' and dp.kodebarang=@Kodebarang and dp.idsatuan=@IDSatuan", TglTransaksi.ToString("yyyy/MM/dd"));
                    using (FbCommand command = new FbCommand())
                    {
                        command.CommandText = Sql;
                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@Kodebarang", Kodebarang);
                        command.Parameters.Add("@IDSatuan", IDSatuan);
                        command.Connection = Conn;
                        using (FbDataReader Reader = command.ExecuteReader())
                        {
                            if (Reader.Read())
                            {
                                // Only the first matching row is checked, and a null kodepromo
                                // counts as no promo.
                                Ada = (Reader["kodepromo"] is DBNull) ? false : true;
                            }
                        }
                        command.Dispose();
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = Ada.ToString();
                return RowRes;
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
                return RowRes;
            }
        }
        /// <summary>
        /// Uses the same promo and date-range match as GetBarangPromo but returns the statusperiode
        /// of the first matching promo.
        /// </summary>
        public Pesan GetCekTipePeriodePromo(string Kodebarang, string IDSatuan, DateTime TglTransaksi)
        {
            Pesan RowRes = new Pesan();
            int statusPeriodePromo = 1;
            try
            {
                if (Kodebarang != null)
                {
                    string Sql = string.Format(@"select p.statusperiode from promo p
                inner join detailpromo dp on (dp.idpromo=p.id)
                where cast(p.tglmulai as date) <= '{0}' and
                cast(p.tglberakhir as date) >= '{0}' and dp.kodebarang=@Kodebarang and dp.idsatuan=@IDSatuan", TglTransaksi.ToString("yyyy/MM/dd"));
                    using (FbCommand command = new FbCommand())
                    {
                        command.CommandText = Sql;
                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@Kodebarang", Kodebarang);
                        command.Parameters.Add("@IDSatuan", IDSatuan);
                        command.Connection = Conn;
                        using (FbDataReader Reader = command.ExecuteReader())
                        {
                            if (Reader.Read())
                            {
                                // The value stays 1 when no promo matches, the column is null, or
                                // the item code was null.
                                statusPeriodePromo = (Reader["statusperiode"] is DBNull) ? 1 : int.Parse(Reader["statusperiode"].ToString());
                            }
                        }
                        command.Dispose();
                    }
                }

                RowRes.Status = "Berhasil";
                RowRes.Keterangan = statusPeriodePromo.ToString();
                return RowRes;
            }
            catch (Exception ex)
            {
                RowRes.Status = "error";
                RowRes.Keterangan = ex.Message;
                return RowRes;
            }
        }
    }
}
