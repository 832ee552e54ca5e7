/*
 * Builds the list screens and yes/no checks of a sales, purchase, stock and cash program by
 * assembling Firebird SQL text and running it on the shared MainProgram.Conn connection. Filter
 * choices become SQL fragments: "SEMUA", or "Semua" in some methods, drops a filter, and any other
 * value is spliced in with its quotes doubled. Small private helpers turn UI labels into status
 * code lists, ORDER BY clauses and status text. Each list method maps rows to display objects with
 * a running row number and leaves running totals in public static fields. Callers read those
 * fields right after the list call, before another list call resets them.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// Every member is static, so the totals declared below are shared by all callers in the
    /// process. A list method and the read of its totals must happen together, with no other list
    /// call in between, or the fields hold the later list's sums. The class holds no connection of
    /// its own; every method borrows MainProgram.Conn and disposes only the commands and readers it
    /// creates.
    /// </summary>
    public class TransaksiDao
    {
        /// <summary>
        /// Sum of the Total column of the last list that adds into it. In the combined sales and
        /// purchase lists, returns enter negated, so a sale of 100000 and a return of 20000 leave
        /// 80000. Not every writer resets it first: GetDataPenyesuaianStok and the transfer lists
        /// add to it without a reset, but they only ever add zero, so the previous value stands.
        /// </summary>
        public static Double TotalTransaksi = 0;
        /// <summary>
        /// Sum of totaljual over the rows of the last trade-in list. For two rows selling 3000000
        /// and 2500000, it holds 5500000 after GetTukarTambah returns.
        /// </summary>
        public static Double TotalJual = 0;
        /// <summary>
        /// Sum of totalbeli over the same trade-in rows. TotalJual minus TotalBeli equals the sum
        /// of the per-row selisih values, because each row's selisih is its own totaljual minus
        /// totalbeli.
        /// </summary>
        public static Double TotalBeli = 0;
        /// <summary>
        /// Sum of the paid amount of the last list that adds into it. Lists that keep Bayar as
        /// formatted text parse it back to add it, and the order lists with a numeric Bayar add it
        /// directly. GetListPenjualan, GetListPenjualanEmas and GetPenjualanMitra neither reset nor
        /// add to it, so after those calls it still holds an earlier list's value.
        /// </summary>
        public static Double TotalBayar = 0; //harta

        /// <summary>
        /// Cash part of the last per-payment sales list. Only GetListPenjualan and
        /// GetListPenjualanEmas add to these four fields. The purchase lists and GetPenjualanMitra
        /// reset all four to zero and add nothing, so they read 0 after those calls.
        /// </summary>
        public static Double Tunai = 0;
        /// <summary>
        /// Credit part of the same lists. Return rows in the sales union select 0 as kredit, so
        /// returns never change it.
        /// </summary>
        public static Double Kredit = 0;
        /// <summary>
        /// Sum of the kartudebit column. Return rows add 0 to it.
        /// </summary>
        public static Double KartuDebet = 0;
        /// <summary>
        /// Sum of the kartukredit column. Return rows add 0 to it.
        /// </summary>
        public static Double KartuKredit = 0;
        /// <summary>
        /// Lists sales in a date range, with a free-text search on nobukti or keterangan. ModeForm
        /// picks which rows are read and is also passed on to StatusTransaksi, which labels the
        /// status column. Both dates are sent as text, with TglAwal widened to 00:00:00 and
        /// TglAkhir to 23:59:59. A range from the 1st to the 3rd of a month therefore covers three
        /// whole days.
        /// </summary>
        public static List<TransaksiDT> GetListDataPenjualan(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String TextCari, String Operator)
        {
            // TotalTransaksi and TotalBayar are shared static fields that hold the totals of the
            // last list loaded. Each list method resets the fields it uses before reading, so two
            // lists loaded one after another never add into each other.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            // "SEMUA" means no operator filter. Any other value limits the rows to that user code,
            // with quotes doubled so a name containing an apostrophe still gives valid SQL.
            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            // Same operator filter for the returpenjualan alias rp, used in the return branch and
            // in the second half of the union, so both halves follow one operator choice. The
            // comparison with "SEMUA" is exact here, so "semua" in lower case is not treated as
            // "all" and becomes a filter on that literal user code.
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";

            // The command is created without a connection and is disposed when this block ends.
            // Disposing a command does not close the shared connection it was given.
            using (FbCommand cmd = new FbCommand())
            {
                // Every query in this class runs on this one shared connection, and ADO.NET
                // requires the connection to be open before ExecuteReader is called. The commands
                // never set a transaction of their own.
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // Three modes. Held sales are status 2 only, returns come from returpenjualan
                // only, and every other mode lists non-held sales together with returns in one
                // union.
                if (ModeForm == EnumTransaksi.TundaPenjualan)
                {
                    // The bayar expression works out to (totalharga - kredit) + kartukredit +
                    // kartudebit. For example, a total of 100000 with 30000 on credit and no card
                    // payment gives 70000.
                    cmd.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total, " +
           "case when p.statuspenjualan=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                          "else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                          "else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode = p.kodepelanggan) " +
                          "where p.statusaktif = 1 and p.statuspenjualan = 2 and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" +
                          TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " ) p " +
                          "order by p.tanggal, p.nomor ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPenjualan)
                {
                    // Return rows carry a fixed status of -1 and a bayar of 0. In this mode the
                    // total keeps its positive sign, so TotalTransaksi is the sum of the returned
                    // amounts, while TotalBayar stays 0.
                    cmd.CommandText = "select * from (" +
                            "select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) " +
                            "where rp.statusaktif = 1 and " +
                            "(Upper(rp.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(rp.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and rp.tanggal between '" +
                            TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + " " +
                            ") p " +
                            "order by p.tanggal, p.nomor ";
                }
                else
                {
                    // UNION merges the sales half and the returns half and removes identical rows.
                    // The outer select then sorts the merged set by date and then by nomor.
                    // Returns enter with a negated total: a sale of 150000 and a return of 50000
                    // in the range give a TotalTransaksi of 100000. Held sales (status 2) are
                    // excluded here because that mode lists them on their own.
                    cmd.CommandText = "select * from (" +
                   "select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total, case when p.statuspenjualan=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                   "else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode= p.kodepelanggan) " +
                   "where p.statusaktif = 1 and p.statuspenjualan <> 2 and " +
                   "(Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" +
                   TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " " +
                   "union " +
                   "select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) " +
                   "where rp.statusaktif = 1 and (Upper(rp.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(rp.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and rp.tanggal between '" +
                   TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + " " +
                   ") p " +
                   "order by p.tanggal, p.nomor ";
                }

                // Rows are read forward once. Each row becomes one TransaksiDT, and the totals
                // grow as rows are read, so the totals cover exactly the rows in the returned
                // list.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Row numbers start at 1 and follow the query's ORDER BY, so they are display
                    // positions, not database keys.
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        // Every reader in this class maps a null date to the same fixed
                        // placeholder date, so a grid shows a value instead of failing, and the
                        // row still sorts.
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        // A null nomor or nobukti becomes an empty string, so the grid never
                        // receives null text.
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        // A sale whose customer code has no pelanggan row still appears through
                        // the left outer join, with a null name. That null shows as
                        // MainProgram.DefaultNamaJenisPelanggan.
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        // The status number is parsed with int.Parse and then labelled according
                        // to the mode. StatusTransaksi has branches only for the modes it lists,
                        // and any other mode, TundaPenjualan among them, gets "-".
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        // Total is parsed from the provider's text form. ToString and Double.Parse
                        // both use the current culture, so the value parses back to the same
                        // number.
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        // For held sales the Bayar column shows the user code instead of an
                        // amount, so these rows are not added to TotalBayar.
                        if (ModeForm == EnumTransaksi.TundaPenjualan)
                        {
                            dataBDT.Bayar = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        }
                        else
                        {
                            // A null bayar becomes the text "0", so the Double.Parse further down
                            // still succeeds. Any other value is formatted for display through
                            // NumberHelper.Separator.
                            dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                            // TotalBayar parses back the string that was formatted for display, so
                            // it depends on NumberHelper.Separator producing text that
                            // Double.Parse accepts.
                            TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        }
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        // KodeUser is copied to its own column in every mode, so for held sales
                        // the user code appears twice, in Bayar and in KodeUser.
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        // Every row adds into TotalTransaksi, including negated returns and held
                        // sales, even though held sales are kept out of TotalBayar.
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            // An empty result is returned as an empty list, and the totals are then 0 because of
            // the resets at the top.
            return listTransaksi;
        }
        /// <summary>
        /// Same as GetListDataPenjualan but without the text search. Bayar is summed in every mode,
        /// including held sales.
        /// </summary>
        public static List<TransaksiDT> GetListDataPenjualanEmas(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String Operator)
        {
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            // Exact "SEMUA" comparison, as in GetListDataPenjualan. Quotes in the operator are
            // doubled by EscapeSql before the value is spliced in.
            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // The three branches repeat the queries of GetListDataPenjualan without the
                // nobukti and keterangan LIKE clauses. Every row that passes the date, status and
                // operator filters is returned.
                if (ModeForm == EnumTransaksi.TundaPenjualan)
                {
                    cmd.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total, " +
           "case when p.statuspenjualan=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                          "else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                          "else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode = p.kodepelanggan) " +
                          "where p.statusaktif = 1 and p.statuspenjualan = 2 and p.tanggal between '" +
                          TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " ) p " +
                          "order by p.tanggal, p.nomor ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPenjualan)
                {
                    cmd.CommandText = "select * from (" +
                            "select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) " +
                            "where rp.statusaktif = 1 and rp.tanggal between '" +
                            TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + " " +
                            ") p " +
                            "order by p.tanggal, p.nomor ";
                }
                else
                {
                    // Returns are negated in this union as well. Their bayar is 0, so they lower
                    // TotalTransaksi but not TotalBayar. For a sale of 200000 with a bayar of
                    // 200000 and a return of 40000, TotalTransaksi is 160000 and TotalBayar is
                    // 200000.
                    cmd.CommandText = "select * from (" +
                   "select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total, case when p.statuspenjualan=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                   "else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode= p.kodepelanggan) " +
                   "where p.statusaktif = 1 and p.statuspenjualan <> 2 and p.tanggal between '" +
                   TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " " +
                   "union " +
                   "select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) " +
                   "where rp.statusaktif = 1 and rp.tanggal between '" +
                   TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + " " +
                   ") p " +
                   "order by p.tanggal, p.nomor ";
                }

                // The mapping is the same as in GetListDataPenjualan, except that the Bayar column
                // is filled the same way in every mode.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        // Held-sale rows here show their computed bayar amount, not the user code
                        // that GetListDataPenjualan puts in this column.
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        // The formatted Bayar text is parsed back into a number here, so this
                        // total depends on NumberHelper.Separator producing text that Double.Parse
                        // accepts.
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            // TotalTransaksi and TotalBayar now describe exactly the rows in this list.
            return listTransaksi;
        }
        /// <summary>
        /// Lists sales orders with statusorder 1 or 2. The payment shown is the tunai column. The
        /// result has no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public static List<TransaksiDT> GetListOrderPenjualan(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String TextCari, String Operator)
        {
            // The same two totals are reset, so reading them after this call gives the order
            // totals, not those of an earlier sales list.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;               
                // statusselesai is aliased as statuspenjualan so the shared mapping code below can
                // read it. With ModeForm OrderPenjualan, 0 reads as in process and 1 as finished.
                // The derived table has no alias and no outer WHERE, so the select * only passes
                // its columns through.
                cmd.CommandText = "select * from (" +
                    "select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statusselesai as statuspenjualan, p.totalharga as total, " +
                    "(p.tunai) as bayar, p.keterangan, p.kodeuser from orderpenjualan p left outer join pelanggan pl on(pl.kode= p.kodepelanggan) " +
                    "where p.statusorder in (1, 2) and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" +
                    TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " ) ";
               
                // Orders with no pelanggan row are kept by the left outer join and show the
                // default customer name.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        // The status passed here is statusselesai, not statusorder, although the
                        // WHERE clause filters on statusorder in (1, 2).
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        // bayar is the order's tunai column, not the computed expression the sales
                        // lists use. A null value becomes "0".
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        // Order totals are added without any change of sign, because this query
                        // has no return half.
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            // The row order is whatever the database returns, so the No values follow that order.
            return listTransaksi;
        }

        /// <summary>
        /// Only DataReturPenjualan builds a query here. Any other mode leaves CommandText empty
        /// before ExecuteReader runs.
        /// </summary>
        public static List<TransaksiDT> Getlistreturpenjualan(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, String Jenistransaksi, String Tipetransaksi, string NameSorting, EnumPencarianSort sort)
        {
            // Both shared totals are reset before any query runs, so they are zero even when no
            // query text is built.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            // "SEMUA" is compared after ToUpper, so any casing turns the operator filter off. The
            // value placed in the SQL is the upper-cased operator with its quotes doubled.
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // The customer filter is a case-insensitive substring match, not an exact name match.
            String namapelanggan = Pelanggan.ToUpper() == "SEMUA" ? String.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            // GetJenisRetur turns the UI choice into the statusretur list: 1, 2, or both.
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // The warehouse name is compared with "=" against the upper-cased Gudang, through the
            // gudang join g in the return query.
            String gudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                if (ModeForm == EnumTransaksi.DataReturPenjualan)
                {
                    // Inner joins to pelanggan and gudang drop any return whose customer or
                    // warehouse row is missing.
                    cmd.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, " +
                        "rp.statusretur as statuspenjualan, rp.totalharga as total, 0 as bayar, " +
                        "rp.keterangan, rp.kodeuser from returpenjualan rp inner join pelanggan pl on(pl.kode = rp.kodepelanggan) inner join gudang g on (g.kode = rp.kodegudang) where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan + gudang +
                         ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                       "order by " + SortFilter(NameSorting, sort) + " ";
                }
                // statusretur (1 or 2) comes back under the alias statuspenjualan, and in this
                // mode StatusTransaksi turns it into 'POTONGAN NOTA' or 'KEMBALI UANG'.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        // The label comes from the DataReturPenjualan branch of StatusTransaksi,
                        // so only statusretur 1 and 2 get text.
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        // Returns keep a positive total in this list, so two returns of 25000 and
                        // 15000 give a TotalTransaksi of 40000.
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            // TotalBayar stays 0 here, because every row selects 0 as bayar.
            return listTransaksi;
        }
        /// <summary>
        /// Purchase list. In DataPembelian mode, purchase returns can be added as negative rows.
        /// Both modes leave out partner purchases, identified by the transaction name 'PEMBELIAN
        /// MITRA'.
        /// </summary>
        public static List<TransaksiDT> GetListPembelian(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, String Jenistransaksi, String Tipetransaksi, string NameSorting, EnumPencarianSort sort)
        {
            // All six shared totals are reset, but only TotalTransaksi and TotalBayar are summed
            // in this method.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            // The warehouse filter is reused in the purchase half and in the return union, and
            // both of them join gudang as g. It compares g.nama with the upper-cased Gudang.
            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // The supplier filter matches an upper-cased substring of sp.nama, and "SEMUA" in any
            // casing turns it off. The same fragment is spliced into the purchase half, the return
            // union and the return-mode query.
            String namasupplier = Supplier.ToUpper() == "SEMUA" ? String.Empty : "and upper(sp.nama) like'%" + Supplier.ToUpper().Replace("'", "''") + "%' ";
            // GetJenisTransaksi maps TUNAI to 0, KREDIT to 1 and anything else to both.
            String jenispembelian = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            // Only the DataReturPembelian branch uses jenisretur. With Jenistransaksi "TUNAI",
            // GetJenisRetur falls to its default and keeps both kinds of return.
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // This compares against the upper-cased label, so callers must pass Tipetransaksi
            // already upper-cased to hide returns. Any other value appends the negated return
            // rows.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, -1 as statuspembelian, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join detailreturpembelian drp on (drp.nomorreturpembelian = rp.nomor) inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = rP.kodetransaksi) where JT.nama <> 'PEMBELIAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + kdgudang + namasupplier + " ";
            // The command is disposed at the end of this block, and the reader inside it is
            // disposed before the command.
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // The return half joins detailreturpembelian, so a return with three detail lines
                // gives three identical rows. The UNION then merges them into one.
                if (ModeForm == EnumTransaksi.DataPembelian)
                {
                    // Purchase rows show the supplier as code and name joined by '-', and the
                    // return half shows the name only, so both forms can appear in one list. The
                    // outer WHERE applies the text search to both halves after the union.
                    cmd.CommandText = "select * from(select p.tanggal, p.nomor, p.nobukti, sp.kode || '-' || sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, " +
                        "case when p.statuspembelian = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                        "else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join supplier sp on (sp.kode = p.kodesupplier) inner join gudang g on (g.kode = p.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama <> 'PEMBELIAN MITRA' and p.statusaktif = 1 " + jenispembelian + " and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namasupplier + tipetransaksi +
                            ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                            "order by " + SortFilterPembelian(NameSorting, sort) + " ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPembelian)
                {
                    // Return mode shows the return kind as text ('POTONG NOTA' or 'KEMBALI UANG')
                    // rather than a number. Because of that, the reader below copies it as-is
                    // instead of calling StatusTransaksi.
                    cmd.CommandText = "select DISTINCT * from (select rp.tanggal, rp.nomor, rp.nobukti, sp.kode || '-' || sp.nama as namasupplier, CASE WHEN rp.statusretur = 1 THEN 'POTONG NOTA' ELSE  'KEMBALI UANG' END as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join detailreturpembelian drp on(drp.nomorreturpembelian = rp.nomor) inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on(g.kode = rp.kodegudang) where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdgudang + kdoperatorretur + namasupplier + "" +
                        "UNION ALL " +
                        "select rp.tanggal, rp.nomor, rp.nobukti, sp.kode || '-' || sp.nama as namasupplier, CASE WHEN rp.statusretur = 1 THEN 'POTONG NOTA' ELSE  'KEMBALI UANG' END as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser " +
                        " from returpembelian rp " +
                        " inner join detailreturpembelian drp on(drp.nomorreturpembelian = rp.nomor) " +
                        " inner join supplier sp on(sp.kode = rp.kodesupplier) " +
                        " inner join gudang g on(g.kode = rp.kodegudang) " +
                        " where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdgudang + kdoperatorretur + namasupplier + ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                      "order by " + SortFilterPembelian(NameSorting, sort) + " ";
                }

                // In return mode the two halves of the UNION ALL select the same rows. The outer
                // DISTINCT collapses those copies, and the copies from the detail join, into one
                // row per return.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        // The mixed-case column name in the lookup reaches the lower-case alias in
                        // the select.
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        // Pelanggan holds the supplier label for purchase lists. A null name falls
                        // back to the customer default name.
                        dataBDT.Pelanggan = dr["namasupplier"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namasupplier"].ToString();
                        // Only the purchase mode has a numeric status to translate. In return mode
                        // the column already holds text.
                        if (ModeForm == EnumTransaksi.DataPembelian)
                        {
                            dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        }
                        else
                        {
                            dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : (dr["statuspembelian"].ToString());
                        }

                        // Return rows from the purchase union arrive negated, while rows in return
                        // mode arrive positive (totalharga * 1). The sign of TotalTransaksi
                        // therefore depends on the mode.
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        // Return rows select 0 as bayar in both modes, so only purchase rows raise
                        // TotalBayar.
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// Lists purchase orders with statusorder 1 or 2. The payment shown is the tunai column.
        /// The query has no ORDER BY.
        /// </summary>
        public static List<TransaksiDT> GetListOrderPembelian(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String TextCari, String Operator)
        {
            // The totals are reset, so the purchase-order sums stand alone after this call.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // statusorder is aliased as statuspembelian. With ModeForm OrderPembelian, 1 is
                // labelled in process and 2 staged. Only statusorder 1 and 2 are read, so orders
                // with status 0 or 3 never appear in this list.
                cmd.CommandText = "select * from (" +
                    "select p.tanggal, p.nomor, p.nobukti, pl.nama as namasupplier, p.statusorder as statuspembelian, p.totalharga as total, " +
                    "(p.tunai) as bayar, p.keterangan, p.kodeuser from orderpembelian p left outer join supplier pl on(pl.kode= p.kodesupplier) " +
                    "where p.statusorder in (1, 2) and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" +
                    TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + " ) ";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        // Orders whose supplier row is missing are kept by the left outer join and
                        // show the customer default name.
                        dataBDT.Pelanggan = dr["namasupplier"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namasupplier"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        // TotalBayar sums the tunai of every listed order, parsed back from its
                        // formatted text.
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }

        /// <summary>
        /// Sales list that keeps each payment method separate. It fills the static Tunai, Kredit,
        /// KartuDebet and KartuKredit totals alongside TotalTransaksi.
        /// </summary>
        public static List<TransaksiPenjualanDT> GetListPenjualan(EnumTransaksi ModeForm,String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, String Pelanggan,String Operator, String Jenistransaksi,String Tipetransaksi, String NameSorting, EnumPencarianSort sort)
        {
            // The four payment totals are reset together with TotalTransaksi. TotalBayar is not
            // reset here.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            List<TransaksiPenjualanDT> listTransaksi = new List<TransaksiPenjualanDT>();
            // The warehouse name goes into the SQL as typed, not upper-cased as in the purchase
            // lists. The same fragment is appended to the sales half and to the return union, but
            // not to the return-mode query.
            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : "and g.nama = '" + EscapeSql(Gudang) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String namapelanggan = Pelanggan.ToUpper() == "SEMUA" ? String.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            // GetJenisTransaksi yields statuspenjualan 0, 1 or both, so held sales (status 2)
            // never enter this list.
            String jenistransaksi = " and p.statuspenjualan in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            // Only the DataReturPenjualan branch uses this fragment.
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // For a return of kind 2 ('KEMBALI UANG'), the refund is booked as negative tunai so
            // the cash total drops. A 'POTONG NOTA' return changes only TotalTransaksi.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select distinct rp.tanggal, rp.nomor, rp.nobukti, pl.kode || '-' || pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit,0 as kartukredit,0 as kartudebit, rp.keterangan, rp.kodeuser from returpenjualan rp inner join detailreturpenjualan drp on (drp.nomorreturpenjualan = rp.nomor) inner join gudang g on (g.kode = rp.kodegudang) inner join pelanggan pl on(pl.kode= rp.kodepelanggan) INNER JOIN jenistransaksi JT ON (JT.kode = rp.kodetransaksi) where JT.nama <> 'PENJUALAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan + kdgudang + " ";
            // The command is disposed at the end of this block, and the reader inside it is
            // disposed before the command.
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // Only DataPenjualan and DataReturPenjualan build a query. Any other mode runs
                // with empty CommandText.
                if (ModeForm == EnumTransaksi.DataPenjualan)
                {
                    // Sales rows carry their own tunai, kredit and card columns, and the union
                    // adds return rows with matching columns, so the outer select can search and
                    // sort both together. Both halves exclude 'PENJUALAN MITRA'. For example, a
                    // cash sale of 120000 with a tunai of 120000 and a 'KEMBALI UANG' return of
                    // 20000 give a Total of 100000 and a Tunai of 100000.
                    cmd.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.kode || '-' || pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total," +
                        "p.tunai, p.kredit, p.kartukredit, p.kartudebit, p.keterangan, p.kodeuser from penjualan p inner join gudang g on(g.kode = p.kodegudang) inner join pelanggan pl on(pl.kode= p.kodepelanggan) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama <> 'PENJUALAN MITRA' and p.statusaktif = 1 " + jenistransaksi +
                        "and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namapelanggan + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPenjualan)
                {
                    // The return mode aliases the status as statuspenjualan and selects zero
                    // tunai, kredit and card columns. The reader below expects statuspenjualan and
                    // tunai, so this mode depends on those columns being present.
                    cmd.CommandText = "select * from (select distinct rp.tanggal, rp.nomor, rp.nobukti, pl.kode || '-' || pl.nama as namapelanggan, rp.statusretur as statuspenjualan, rp.totalharga as total, 0 as tunai, 0 as kredit, 0 as kartukredit, 0 as kartudebit, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp inner join detailreturpenjualan drp on (drp.nomorreturpenjualan = rp.nomor) left outer join penjualan p on (p.nomor = drp.nomorpenjualan) left outer join pelanggan pl on(pl.kode = rp.kodepelanggan) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama <> 'PENJUALAN MITRA' and rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan +
                        ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +                      
                      "order by " + SortFilter(NameSorting, sort) + " ";
                }
                // One TransaksiPenjualanDT is built per row, with the four payment columns kept
                // apart.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiPenjualanDT dataBDT = new TransaksiPenjualanDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        // In DataReturPenjualan mode, statuspenjualan holds statusretur 1 or 2. In
                        // DataPenjualan mode, -1 marks a union return row and is labelled 'RETUR
                        // PENJUALAN'.
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        // Each payment column parses to 0 when it is null, so a sale with an unset
                        // card column still adds cleanly.
                        dataBDT.Tunai = dr["tunai"] is DBNull ? 0 : Double.Parse(dr["tunai"].ToString());
                        dataBDT.Kredit = dr["kredit"] is DBNull ? 0 : Double.Parse(dr["kredit"].ToString());
                        dataBDT.KartuDebet = dr["kartudebit"] is DBNull ? 0 : Double.Parse(dr["kartudebit"].ToString());
                        dataBDT.KartuKredit = dr["kartukredit"] is DBNull ? 0 : Double.Parse(dr["kartukredit"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        // Each payment total grows by its own column. A 'POTONG NOTA' return
                        // lowers TotalTransaksi but none of these four, because its tunai is
                        // selected as 0.
                        Tunai = Tunai + dataBDT.Tunai;
                        Kredit = Kredit + dataBDT.Kredit;
                        KartuDebet = KartuDebet + dataBDT.KartuDebet;
                        KartuKredit = KartuKredit + dataBDT.KartuKredit;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            // Afterwards TotalTransaksi and the four payment totals describe exactly these rows.
            return listTransaksi;
        }
        /// <summary>
        /// Turns the UI sort label into an ORDER BY clause. Unknown labels fall back to the date.
        /// Only Descending gives desc; every other value sorts ascending.
        /// </summary>
        private static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            // Every sort helper builds its direction this way. The returned text is appended right
            // after "order by", so it must name a column of the outer select.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            // SortBy is matched exactly and case-sensitively, so "tanggal" in lower case falls to
            // the default branch.
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                case "JENIS TRANSAKSI":
                    // The sort uses the alias statuspenjualan, so it works only in queries whose
                    // select list contains a column with that name.
                    return " statuspenjualan " + Order;
                case "PELANGGAN":
                    return " namapelanggan " + Order;
                case "USER":
                    // kodeuser is selected by every list that sorts through this helper.
                    return " kodeuser " + Order;
                default:
                    // Firebird folds unquoted identifiers to upper case, so " Tanggal " names the
                    // same column as " tanggal ".
                    return " Tanggal " + Order;
            }
        }
        /// <summary>
        /// Sort mapping for the cash in and cash out lists. These column names must exist in the
        /// kas select.
        /// </summary>
        private static string FilterKasMasuk(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is the same as in SortFilter: only Descending gives desc.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                case "JENIS KAS":
                    // jeniskas is the alias of k.nama, so this sorts by the name of the cash
                    // account.
                    return " jeniskas " + Order;
                case "TOTAL":
                    // In GetListTransaksiKas, total is tk.subtotal, so TOTAL orders the rows by
                    // the header amount.
                    return " total " + Order;
                case "USER":
                    return " kodeuser " + Order;
                default:
                    return " Tanggal " + Order;
            }
        }

        /// <summary>
        /// Status codes follow StatusTransaksi: 0 is cash and 1 is credit. The default returns
        /// both, so "SEMUA" or an empty choice lists everything.
        /// </summary>
        private static string GetJenisTransaksi(String JenisTransaksi)
        {
            // The codes are returned as text and pasted between the parentheses of an IN clause,
            // so "0,1" becomes in (0,1).
            switch (JenisTransaksi)
            {
                case "TUNAI":
                    return "0";
                case "KREDIT":
                    return "1";
                default:
                    // An empty string or any unlisted label also lands here and keeps both cash
                    // and credit.
                    return "0,1";
            }
        }
        /// <summary>
        /// Return codes: 1 is 'POTONG NOTA' and 2 is 'KEMBALI UANG'. Any other value means both.
        /// </summary>
        private static string GetJenisRetur(String JenisTransaksi)
        {
            // The result is spliced into an IN list in the same way, so "1,2" becomes in (1,2).
            switch (JenisTransaksi)
            {
                case "POTONG NOTA":
                    return "1";
                case "KEMBALI UANG":
                    return "2";
                default:
                    // "TUNAI" and "KREDIT", the sales-type choices, also land here, so choosing a
                    // sale type never hides returns of either kind.
                    return "1,2";
            }
        }
        /// <summary>
        /// Maps a numeric status to a display label. The meaning of each number depends on the
        /// mode. Unknown modes or codes give "-".
        /// </summary>
        private static string StatusTransaksi(EnumTransaksi ModeForm, int StatusTransaksi)
        {
            // The same number means different things in each mode: 1 is credit for sales but
            // 'POTONGAN NOTA' for returns. Callers must pass the mode that matches the column they
            // read.
            if (ModeForm == EnumTransaksi.DataPenjualan)
            {
                switch (StatusTransaksi)
                {
                    // 0 and 1 follow the statuspenjualan codes that GetJenisTransaksi sends, and
                    // -1 is the fixed status the union gives to return rows.
                    case 0:
                        return "PENJUALAN TUNAI";
                    case 1:
                        return "PENJUALAN KREDIT";
                    case -1:
                        return "RETUR PENJUALAN";
                    default:
                        return "-";
                }
            }
            else if (ModeForm == EnumTransaksi.DataPembelian)
            {
                switch (StatusTransaksi)
                {
                    case 0:
                        return "PEMBELIAN TUNAI";
                    case 1:
                        return "PEMBELIAN KREDIT";
                    case -1:
                        return "RETUR PEMBELIAN";
                    default:
                        return "-";
                }
            }
            else if (ModeForm == EnumTransaksi.OrderPenjualan)
            {
                // For sales orders, 0 is in process and 1 is finished. GetListOrderPenjualan
                // passes statusselesai with this mode.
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
            else if (ModeForm == EnumTransaksi.OrderPembelian)
            {
                switch (StatusTransaksi)
                {
                    // For purchase orders, 0 means completed and 1 means in process, the reverse
                    // of sales orders. GetStatusOrderPembelian uses the same mapping.
                    case 0:
                        return "ORDER PEMBELIAN (SELESAI)";
                    case 1:
                        return "ORDER PEMBELIAN (PROSES)";
                    // Stages 2 and 3 have labels here, but GetStatusOrderPembelian never asks for
                    // them. They appear only through the filter statusorder in (1, 2) of the first
                    // GetListOrderPembelian, which can show stage 2.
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
            else if (ModeForm == EnumTransaksi.DataReturPenjualan)
            {
                // Return modes have no 0 or -1 case, so only 1 and 2 get labels.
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
            else if (ModeForm == EnumTransaksi.DataReturPembelian)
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
            else
            {
                // Modes such as TundaPenjualan and DataPenjualanMitra reach this branch.
                return "-";
            }
        }
        /// <summary>
        /// Returns the cash account code stored on the given transaction. It returns an empty
        /// string when the number is not found or the type is not one of those listed.
        /// </summary>
        public static string GetKodeKasTransaksi(EnumTransaksi JenisTransaksi, String NomorTransaksi)
        {
            // The result starts empty and is overwritten only when a branch finds a row.
            String kodekas = String.Empty;
            // Each branch runs the same one-column lookup against a different table. Only the
            // first row is read, and DISTINCT makes repeated equal codes count once.
            if (JenisTransaksi == EnumTransaksi.OrderPenjualan)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    // NOMOR is compared as a quoted literal after EscapeSql doubles any quote, so
                    // a number such as O'1 is sent as 'O''1'.
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM ORDERPENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.DataPenjualan)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    // This branch looks up posted sales, as distinct from the orders of the branch
                    // above.
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.ReturPenjualan)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM RETURPENJUALAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }  
            else if (JenisTransaksi == EnumTransaksi.OrderPembelian)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM ORDERPEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.DataPembelian)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.ReturPembelian)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM RETURPEMBELIAN WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? string.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.Piutang)
            {
                // In this branch and the ones below, CommandText is set before Connection. The
                // order does not matter, because nothing runs until ExecuteReader.
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM PIUTANG WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    cmd.Connection = MainProgram.Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? String.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.Hutang)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM HUTANG WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    cmd.Connection = MainProgram.Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? String.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.KasMasuk || JenisTransaksi == EnumTransaksi.KasKeluar)
            {
                // Cash in and cash out share TRANSAKSIKAS, and the cash lists tell them apart by
                // kodetransaksi, so one branch serves both.
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS FROM TRANSAKSIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    cmd.Connection = MainProgram.Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS"] is DBNull ? String.Empty : dr["KODEKAS"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.MutasiKas1)
            {
                // MutasiKas1 and MutasiKas2 read different columns of the same mutasikas row,
                // KODEKAS1 and KODEKAS2.
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The source side of a cash transfer is read from KODEKAS1.
                    cmd.CommandText = "SELECT DISTINCT KODEKAS1 FROM MUTASIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    cmd.Connection = MainProgram.Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS1"] is DBNull ? String.Empty : dr["KODEKAS1"].ToString();
                        }
                    }
                }
            }
            else if (JenisTransaksi == EnumTransaksi.MutasiKas2)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT DISTINCT KODEKAS2 FROM MUTASIKAS WHERE NOMOR ='" + EscapeSql(NomorTransaksi) + "' ";
                    cmd.Connection = MainProgram.Conn;
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kodekas = dr["KODEKAS2"] is DBNull ? String.Empty : dr["KODEKAS2"].ToString();
                        }
                    }
                }
            }
            // Any JenisTransaksi without a branch returns the empty string unchanged.
            return kodekas;
        }
        /// <summary>
        /// Returns the last closing date of the cash account, formatted as the end of that day. If
        /// the account has never been closed, it returns the end of the day before Date1.
        /// </summary>
        public static string GetCekTutupTransaksi(string KodeKas, DateTime Date1)
        {
            // The fallback is computed before the query, so it stands if the reader yields
            // nothing. For a Date1 on the 10th, it is the 9th at 23:59:59.
            string tanggalstring = Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59");
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                // MAX always returns exactly one row, and that row holds NULL when nothing is
                // closed. The DBNull branch below therefore handles "no closing yet", not the else
                // of dr.Read().
                cmd.CommandText = "SELECT DISTINCT MAX(TANGGAL) AS TANGGAL FROM TUTUPTRANSAKSI WHERE KODEKAS ='" + EscapeSql(KodeKas) + "'";
                cmd.Connection = MainProgram.Conn;
                // The result is one row because of the aggregate, and DISTINCT over a single row
                // changes nothing.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // A stored closing time is cut to its date and pushed to 23:59:59, so the
                        // result always ends at the last second of the closing day.
                        tanggalstring = dr["TANGGAL"] is DBNull ? Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59") : DateTime.Parse(dr["TANGGAL"].ToString()).ToString("yyyy/MM/dd 23:59:59");
                    }
                }
            }
            return tanggalstring;
        }
        /// <summary>
        /// True when any piutang row points to this sale through RefJurnal. The row's status is not
        /// checked.
        /// </summary>
        public static bool GetBayarPiutang(String NomorPenjualan)
        {
            // The flag starts false and is returned unchanged when no row matches.
            bool bayarpiutang = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                // RefJurnal on piutang is compared with the sale number. One matching row is
                // enough, so only the first read matters.
                cmd.CommandText = "select Nomor from piutang where RefJurnal='" + EscapeSql(NomorPenjualan) + "' ";
                cmd.Connection = MainProgram.Conn;
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // The value is assigned and returned in one step. The using blocks still
                        // dispose the reader and command on this early return.
                        return bayarpiutang = true;
                    }
                }
            }
            return bayarpiutang;
        }
        /// <summary>
        /// Counterpart of GetBayarPiutang for purchases: returns true when any Hutang row's
        /// RefJurnal equals NomorPembelian, whatever that row's status.
        /// </summary>
        public static bool GetBayarHutang(String NomorPembelian)
        {
            bool bayarhutang = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select Nomor from Hutang where RefJurnal='" + EscapeSql(NomorPembelian) + "' ";
                cmd.Connection = MainProgram.Conn;
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        return bayarhutang = true;
                    }
                }
            }
            return bayarhutang;
        }
        /// <summary>
        /// Only active returns (statusaktif 1) count, so a cancelled return does not block changes
        /// to the sale.
        /// </summary>
        public static bool GetCekReturPenjualan(String NomorPenjualan)
        {
            bool cekretur = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The detail table links a return to a sale. The join to returpenjualan exists
                // only to read statusaktif.
                cmd.CommandText = "select drp.Nomorreturpenjualan from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) where drp.NomorPenjualan='" + EscapeSql(NomorPenjualan) + "' and rp.statusaktif=1 ";
                cmd.Connection = MainProgram.Conn;
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // The first matching detail row is enough, and disposal still happens on
                        // this early return.
                        return true;
                    }
                }
            }
            return cekretur;
        }
        /// <summary>
        /// This matches returns by refjurnal and does not filter on status, unlike the sales
        /// version.
        /// </summary>
        public static bool GetCekReturPembelian(String NomorPembelian)
        {
            bool cekretur = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                // refjurnal on the return holds the purchase number. GetListPembelianMitra uses
                // the same link to join a purchase return to its purchase.
                cmd.CommandText = "select Nomor from returPembelian where refjurnal='" + EscapeSql(NomorPembelian) + "'";
                cmd.Connection = MainProgram.Conn;
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        return true;
                    }
                }
            }
            return cekretur;
        }
        /// <summary>
        /// Same result as GetCekTutupTransaksi. Here the command and reader are disposed by hand
        /// rather than by using blocks.
        /// </summary>
        public static String CekTutupTransaksi(String KodeKas, DateTime Date1)
        {
            // The fallback is the end of the day before Date1, the same as in
            // GetCekTutupTransaksi.
            String cektutup = Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59");
            // The SQL is the same as in GetCekTutupTransaksi, so both methods give the same answer
            // for the same account.
            String sqlCommandTT = "select distinct MAX(TANGGAL) AS TANGGAL FROM TUTUPTRANSAKSI WHERE KODEKAS ='" + EscapeSql(KodeKas) + "'";
            FbCommand cmd = new FbCommand();
            // CommandType is not set, and the ADO.NET default for a command is Text.
            cmd.CommandText = sqlCommandTT;
            cmd.Connection = MainProgram.Conn;
            FbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                cektutup = dr["TANGGAL"] is DBNull ? Date1.AddDays(-1).ToString("yyyy/MM/dd 23:59:59") : DateTime.Parse(dr["TANGGAL"].ToString()).ToString("yyyy/MM/dd 23:59:59");
            }
            // Disposing the reader releases its result set on the shared connection before the
            // command is disposed.
            dr.Dispose();
            cmd.Dispose();
            return cektutup;
        }
        /// <summary>
        /// NamaTabel is inserted into the SQL as given, so it must be a table name that has
        /// nomororder and statusaktif columns. The result is true when an active row references the
        /// order.
        /// </summary>
        public static bool CekOrderTransaksi(String NomorOrder, String NamaTabel)
        {
            // The flag starts false, and each branch below sets it explicitly.
            bool cekorder = false;
            string sqlCommandTT;
            // NomorOrder is joined into the text before String.Format runs. Format then replaces
            // {0} with NamaTabel.
            sqlCommandTT = String.Format("select nomororder from {0} where nomororder='" + EscapeSql(NomorOrder) + "' and statusaktif = 1 ", NamaTabel);
            if (sqlCommandTT == String.Empty) return cekorder;
            using (FbCommand FBCmd = new FbCommand(sqlCommandTT, MainProgram.Conn))
            {
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    // Any active row referring to the order sets the flag. The number of rows does
                    // not matter.
                    if (dr.Read())
                    {
                        cekorder = true;
                    }
                    else
                    {
                        cekorder = false;
                    }
                }
            }
            return cekorder;
        }
        /// <summary>
        /// Year closing is recorded as a TutupBuku row with code 'TB02', and its periode must equal
        /// the given date exactly. A time part is ignored because only yyyy/MM/dd is sent.
        /// </summary>
        public static bool GetCekTutupTahun(DateTime periode)
        {
            // The flag starts false. The branches below set it only to confirm a row with a
            // non-empty nomor.
            bool cektutup = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // periode is sent as yyyy/MM/dd text and compared with "=", so the date must be
                // exactly the stored year-closing period.
                cmd.CommandText = "select nomor from TutupBuku where kodetransaksi='TB02' and periode='" + periode.ToString("yyyy/MM/dd") + "' and statusaktif=1";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // A row that exists but has an empty nomor still counts as not closed.
                        if (string.IsNullOrEmpty(dr["nomor"].ToString()))
                        {
                            cektutup = false;
                        }
                        else
                        {
                            cektutup = true;
                        }
                    }
                    else
                    {
                        cektutup = false;
                    }
                }
            }
            return cektutup;
        }
        /// <summary>
        /// Month closing uses code 'TB01' and matches only the month and year of periode, so any
        /// day within the month finds it.
        /// </summary>
        public static bool GetCekTutupBulan(DateTime periode)
        {
            bool cektutup = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // Month and year are sent as quoted numbers and compared with the extracted
                // values. A periode in March checks month '3' and that year, whatever the day.
                cmd.CommandText = "select nomor from TutupBuku where kodetransaksi='TB01' and extract(month from periode)='" + periode.Month + "' and extract(year from periode)='" + periode.Year + "' and statusaktif=1";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // As in the yearly check, a row whose nomor is null or empty counts as not
                        // closed. DBNull's ToString gives an empty string.
                        if (string.IsNullOrEmpty(dr["nomor"].ToString()))
                        {
                            cektutup = false;
                        }
                        else
                        {
                            cektutup = true;
                        }
                    }
                    else
                    {
                        cektutup = false;
                    }
                }
            }
            return cektutup;
        }
        /// <summary>
        /// Cash in uses kodetransaksi 'KS0001' and cash out uses 'KS0002'. Any other mode leaves
        /// the command empty.
        /// </summary>
        public static List<TransaksiKasDT> GetDataTransaksiKas(EnumTransaksi ModeTransaksi, DateTime Date1, DateTime Date2)
        {
            // TotalTransaksi is reset. TotalBayar and the payment totals are left as they were.
            TotalTransaksi = 0;
            List<TransaksiKasDT> listPP = new List<TransaksiKasDT>();
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                if (ModeTransaksi == EnumTransaksi.KasMasuk)
                {
                    // Cash lists join Kas on kodekas, so an entry whose account row is missing
                    // drops out. The rows are ordered by date only.
                    FBCmd.CommandText = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, " +
                        "tk.keterangan, tk.kodeuser From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) " +
                        "where tk.kodetransaksi = 'KS0001' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' order by tk.tanggal ";
                }
                else if (ModeTransaksi == EnumTransaksi.KasKeluar)
                {
                    FBCmd.CommandText = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, " +
                        "tk.keterangan, tk.kodeuser From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) " +
                        "where tk.kodetransaksi = 'KS0002' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' order by tk.tanggal ";
                }
                // An empty CommandText, when the mode is neither KasMasuk nor KasKeluar, reaches
                // ExecuteReader as it is.
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiKasDT dataPP = new TransaksiKasDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.JenisKas = dr["JenisKas"] is DBNull ? String.Empty : dr["JenisKas"].ToString();
                        // Total is tk.subtotal, the header amount, not a sum of the detail lines.
                        dataPP.Total = dr["Total"] is DBNull ? 0 : Double.Parse(dr["Total"].ToString());
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.User = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        // The sum of subtotals over the listed entries, for example 50000 and
                        // 75000 giving 125000.
                        TotalTransaksi = TotalTransaksi + dataPP.Total;
                        listPP.Add(dataPP);
                        No++;
                    }
                }
            }
            return listPP;
        }
        /// <summary>
        /// Returns a DataTable for direct binding to a grid. TotalTransaksi is reset here, but no
        /// rows are added to it.
        /// </summary>
        public static DataTable GetListTransaksiKas(EnumTransaksi ModeTransaksi, String CariNobuktiOrKet, DateTime Date1, DateTime Date2, string JenisKas, String Operator, String NameSorting, EnumPencarianSort sort)
        {
            // TotalTransaksi is reset, and the caller reads sums from the returned table instead.
            TotalTransaksi = 0;
            DataTable items = new DataTable();
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and tk.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // The account filter is an exact, case-sensitive "SEMUA", while
            // GetListDetailTransaksiKas compares case-insensitively.
            String kdjeniskas = JenisKas == ("SEMUA") ? String.Empty : "and k.nama like'%" + JenisKas.Replace("'", "''") + "%' ";
            // Only KasMasuk and KasKeluar give sqldata a query.
            string sqldata = String.Empty;
            if (ModeTransaksi == EnumTransaksi.KasMasuk)
            {
                // The search and the account filter are in the same WHERE, so a row must pass
                // both. An empty search becomes like '%%', which keeps every row whose nobukti or
                // keterangan is not null.
                sqldata = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser " +
                    "From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas)" +
                    " where tk.kodetransaksi = 'KS0001' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                    "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdjeniskas +
                    "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                    "order by " + FilterKasMasuk(NameSorting, sort) + " ";
            }
            else if (ModeTransaksi == EnumTransaksi.KasKeluar)
            {
                sqldata = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser " +
                    "From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas)" +
                    " where tk.kodetransaksi = 'KS0002' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                    "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdjeniskas +
                    "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                     "order by " + FilterKasMasuk(NameSorting, sort) + " ";
            }
            // Fill opens the connection if it is closed and closes it again afterwards, as ADO.NET
            // adapters do. An open connection stays open.
            using (FbDataAdapter da = new FbDataAdapter(sqldata, MainProgram.Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                // Fill builds the DataTable columns from the select's aliases, so a grid bound to
                // it sees columns such as jeniskas and total.
                da.Fill(items);
                da.Dispose();
            }
            return items;
        }
        /// <summary>
        /// Lists one row per kas detail line, joined to its account name. CariJenisPemasukkan
        /// filters on a substring of the account name. An empty string matches every account.
        /// </summary>
        public static DataTable GetListDetailTransaksiKas(EnumTransaksi ModeTransaksi, String CariNobuktiOrKet,String CariJenisPemasukkan ,DateTime Date1, DateTime Date2, string JenisKas, String Operator, String NameSorting, EnumPencarianSort sort)
        {
            // No total is reset or summed here. The returned table is the whole result.
            DataTable items = new DataTable();
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and tk.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // "Semua" is matched after both sides are upper-cased, so any casing of the word turns
            // the filter off.
            String kdjeniskas = JenisKas.ToUpper() == ("Semua").ToUpper() ? String.Empty : "and k.nama like'%" + JenisKas.Replace("'", "''") + "%' ";
            string sqldata = String.Empty;
            if (ModeTransaksi == EnumTransaksi.KasMasuk)
            {
                // One row per detailtransaksikas line, so a header with three lines appears three
                // times, each with its own jumlah and catatan. The akun join supplies the name of
                // each line's account, which the substring filter tests.
                sqldata = "select tk.tanggal, tk.nomor, tk.nobukti, k.nama as JenisKas, a.nama as jenispemasukkan, dtk.jumlah, dtk.catatan, tk.kodeuser from detailtransaksikas dtk " +
                    "inner join transaksikas tk on (tk.nomor=dtk.nomortransaksikas) " +
                    "inner join kas k on (k.kode=tk.kodekas) " +
                    "inner join akun a on (a.kode=dtk.kodeakun) " +
                    "where tk.kodetransaksi = 'KS0001' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                    "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdjeniskas + " and upper(a.nama) like '%" + CariJenisPemasukkan.ToUpper().Replace("'", "''") + "%'" + " and (upper(nobukti) like '%" +
                    CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                    "order by " + FilterKasMasuk(NameSorting, sort) + " ";
            }
            else if (ModeTransaksi == EnumTransaksi.KasKeluar)
            {
                sqldata = "select tk.tanggal, tk.nomor, tk.nobukti, k.nama as JenisKas, a.nama as jenispemasukkan, dtk.jumlah, dtk.catatan, tk.kodeuser from detailtransaksikas dtk " +
                   "inner join transaksikas tk on (tk.nomor=dtk.nomortransaksikas) " +
                   "inner join kas k on (k.kode=tk.kodekas) " +
                   "inner join akun a on (a.kode=dtk.kodeakun) " +
                   "where tk.kodetransaksi = 'KS0002' and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                   "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdjeniskas + " and upper(a.nama) like '%" + CariJenisPemasukkan.ToUpper().Replace("'", "''") + "%'" + " and (upper(nobukti) like '%" +
                   CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                    "order by " + FilterKasMasuk(NameSorting, sort) + " ";
            }
            // The table is filled the same way as in GetListTransaksiKas, through the shared
            // connection.
            using (FbDataAdapter da = new FbDataAdapter(sqldata, MainProgram.Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.Fill(items);
                da.Dispose();
            }
            return items;
        }
        /// <summary>
        /// Penyesuaian is the posisi value to list. Position 1 is labelled 'STOK MASUK' and every
        /// other value 'STOK KELUAR'.
        /// </summary>
        public static List<PenyesuaianStokDT> GetDataPenyesuaianStok(Int32 Penyesuaian, DateTime Date1, DateTime Date2)
        {
           // Nothing is reset in this method, so TotalTransaksi keeps its earlier value plus zero.
           List<PenyesuaianStokDT> listPP = new List<PenyesuaianStokDT>();
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                // Penyesuaian is sent as quoted text, so a value of 1 becomes posisi='1'.
                FBCmd.Connection = MainProgram.Conn;
                // DISTINCT collapses the copies created by joining detail lines. The inner join
                // also drops adjustments that have no details.
                FBCmd.CommandText = "select distinct tk.tanggal, tk.nomor, tk.nobukti, g.nama as gudang, " +
                        "case when tk.posisi = 1 then 'STOK MASUK' else 'STOK KELUAR' end as JenisPenyesuaian, " +
                        "tk.keterangan from penyesuaianstok tk " +
                        "inner join gudang g on(g.kode = tk.kodegudang) " +
                        "inner join detailpenyesuaianstok dps on(dps.nomorpenyesuaianstok = tk.nomor) " +
                        "where tk.posisi='" + Penyesuaian.ToString() + "' and tk.status = 1 and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' ";
                // tk.status = 1 keeps active adjustments only. There is no ORDER BY, so the row
                // numbers follow the database's order.
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        PenyesuaianStokDT dataPP = new PenyesuaianStokDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.Gudang = dr["Gudang"] is DBNull ? String.Empty : dr["Gudang"].ToString();
                        dataPP.JenisPenyesuaian = dr["JenisPenyesuaian"] is DBNull ? String.Empty : dr["JenisPenyesuaian"].ToString();
                        // Total is always "0", so TotalTransaksi is unchanged by this list.
                        dataPP.Total = "0";
                        // A null keterangan becomes an empty string.
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        TotalTransaksi = TotalTransaksi + Double.Parse(dataPP.Total);
                        listPP.Add(dataPP);
                        No++;
                    }
                }
            }
            return listPP;
        }
        /// <summary>
        /// Unlike the filtered overload further down, this one has no statusaktif filter.
        /// BiayaKirim is always 0.
        /// </summary>
        public static List<MutasiStokDT> GetDataMutasiStok(DateTime Date1, DateTime Date2)
        {
            // TotalTransaksi is not reset here, and the loop adds only zero to it.
            List<MutasiStokDT> listpp = new List<MutasiStokDT>();
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // Both warehouse joins are inner joins, so a transfer whose source or destination
                // warehouse row is missing is not listed. Without ORDER BY, the row numbers follow
                // the database's order.
                FBCmd.CommandText = "select ms.tglkirim, ms.nomor, ms.nobukti, g1.nama as gudang1, " +
                        "g2.nama as gudang2, ms.keterangan from mutasistok ms " +
                        "inner join gudang g1 on(g1.kode = ms.kodegudang1) " +
                        "inner join gudang g2 on(g2.kode = ms.kodegudang2) " +
                        "where ms.tglkirim between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        MutasiStokDT dataPP = new MutasiStokDT();
                        dataPP.No = No;
                        // TglKirim serves as the row date, and a null value gets the same fixed
                        // placeholder date as the other lists.
                        dataPP.Tanggal = dr["TglKirim"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["TglKirim"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.GudangAsal = dr["Gudang1"] is DBNull ? String.Empty : dr["Gudang1"].ToString();
                        dataPP.GudangTujuan = dr["Gudang2"] is DBNull ? String.Empty : dr["Gudang2"].ToString();
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.BiayaKirim = 0;
                        // BiayaKirim is 0, so this addition leaves TotalTransaksi unchanged.
                        TotalTransaksi = TotalTransaksi + dataPP.BiayaKirim;

                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }
        /// <summary>
        /// Lists one row per stock-count line of the active counts (status 1) in the date range,
        /// with the item, its unit, the recorded, physical and difference quantities, and the price
        /// and value of the difference.
        /// </summary>
        public static List<StoKOpnameDT> GetDataStokOpname(DateTime Date1, DateTime Date2)
        {
            List<StoKOpnameDT> listpp = new List<StoKOpnameDT>();
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // NilaiSelisih is the purchase price times the difference. For example, 5000 × -2
                // gives -10000, a shortage. A null adjustment account still keeps the row because
                // of the left outer join.
                FBCmd.CommandText = "select so.tanggal, so.nomor, so.nobukti, dso.kodebarang as kode, " +
                        "b.nama, sb.nama as satuan, dso.jumlahtercatat as JmlTercatat, dso.jumlahfisik as JmlFisik, dso.jumlahselisih as Selisih, dso.hargabeli1 as HargaBeli, (dso.hargabeli1 * dso.jumlahselisih) as NilaiSelisih, so.keterangan, a.nama as penyesuaian, so.kodeuser from detailstokopname dso " +
                        "inner join stokopname so on(so.nomor = dso.nomorstokopname) " +
                        "inner join barang b on(b.kode = dso.kodebarang) " +
                        "inner join satuanbarang sb on(sb.id = dso.idsatuan) " +
                        "left outer join akun a on(a.kode = dso.akunpenyesuaian) " +
                        "where so.status=1 and so.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' ";

                // Rows come back in no set order, and each one becomes a StoKOpnameDT numbered
                // from 1.
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        StoKOpnameDT dataPP = new StoKOpnameDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.Kode = dr["Kode"] is DBNull ? String.Empty : dr["Kode"].ToString();
                        dataPP.Nama = dr["Nama"] is DBNull ? String.Empty : dr["Nama"].ToString();
                        dataPP.Satuan = dr["Satuan"] is DBNull ? String.Empty : dr["Satuan"].ToString();
                        // Quantities are kept as text, while prices are parsed to numbers, so the
                        // quantities show as the provider formats them. A null quantity shows "0".
                        dataPP.JmlTercatat = dr["JmlTercatat"] is DBNull ? "0" : dr["JmlTercatat"].ToString();
                        dataPP.JmlFisik = dr["JmlFisik"] is DBNull ? "0" : dr["JmlFisik"].ToString();
                        dataPP.Selisih = dr["Selisih"] is DBNull ? "0" : dr["Selisih"].ToString();
                        dataPP.HargaBeli = dr["HargaBeli"] is DBNull ? 0 : Double.Parse(dr["HargaBeli"].ToString());
                        // NilaiSelisih is computed in SQL, so a null price or difference makes it
                        // null, which becomes 0 here.
                        dataPP.NilaiSelisih = dr["NilaiSelisih"] is DBNull ? 0 : Double.Parse(dr["NilaiSelisih"].ToString());
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        // A line with no adjustment account shows an empty Penyesuaian, because
                        // the account join is a left outer join.
                        dataPP.Penyesuaian = dr["penyesuaian"] is DBNull ? String.Empty : dr["penyesuaian"].ToString();
                        dataPP.User = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }
        /// <summary>
        /// JenisSelisih "SELISIH LEBIH" keeps positive differences. Any value other than "SEMUA" or
        /// "SELISIH LEBIH" keeps negative ones.
        /// </summary>
        public static List<StoKOpnameDT> GetListStokOpname(String CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Namabarang, String Operator, String JenisSelisih, String Penyesuian, String NameSorting, EnumPencarianSort sort)
        {
            // No totals are reset or summed by this list.
            List<StoKOpnameDT> listpp = new List<StoKOpnameDT>();
            // For example, "SELISIH KURANG" or any other text adds jumlahselisih < 0, so a line
            // with a difference of +2 is left out.
            String kdjenisselisih = JenisSelisih == ("SEMUA") ? String.Empty : JenisSelisih == ("SELISIH LEBIH") ? " and dso.jumlahselisih > 0 " : " and dso.jumlahselisih < 0 ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and so.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // The item filter matches an upper-cased substring of b.nama, and "SEMUA" in any
            // casing turns it off.
            String nabarang = Namabarang.ToUpper() == "SEMUA" ? String.Empty : "and upper(b.nama) like'%" + Namabarang.ToUpper().Replace("'", "''") + "%' ";
            // This compares against the mixed-case "Semua", while the other filters here compare
            // against upper-case "SEMUA".
            String kdpenyesuaian = Penyesuian == "Semua" ? String.Empty : "and a.nama like'%" + Penyesuian.Replace("'", "''") + "%' ";

            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // Both non-"SEMUA" difference choices drop lines with a difference of exactly
                // zero. The account filter compares against a.nama, so it also drops lines with no
                // account.
                FBCmd.CommandText = "select so.tanggal, so.nomor, so.nobukti, dso.kodebarang as kode, " +
                        "b.nama, sb.nama as satuan, dso.jumlahtercatat as JmlTercatat, dso.jumlahfisik as JmlFisik, dso.jumlahselisih as Selisih, dso.hargabeli1 as HargaBeli, (dso.hargabeli1 * dso.jumlahselisih) as NilaiSelisih, so.keterangan, a.nama as penyesuaian, so.kodeuser from detailstokopname dso " +
                        "inner join stokopname so on(so.nomor = dso.nomorstokopname) " +
                        "inner join barang b on(b.kode = dso.kodebarang) " +
                        "inner join satuanbarang sb on(sb.id = dso.idsatuan) " +
                        "left outer join akun a on(a.kode = dso.akunpenyesuaian) " +
                        "where so.status=1 " + kdjenisselisih + " and so.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + nabarang + kdpenyesuaian +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        StoKOpnameDT dataPP = new StoKOpnameDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.Kode = dr["Kode"] is DBNull ? String.Empty : dr["Kode"].ToString();
                        dataPP.Nama = dr["Nama"] is DBNull ? String.Empty : dr["Nama"].ToString();
                        dataPP.Satuan = dr["Satuan"] is DBNull ? String.Empty : dr["Satuan"].ToString();
                        dataPP.JmlTercatat = dr["JmlTercatat"] is DBNull ? "0" : dr["JmlTercatat"].ToString();
                        dataPP.JmlFisik = dr["JmlFisik"] is DBNull ? "0" : dr["JmlFisik"].ToString();
                        dataPP.Selisih = dr["Selisih"] is DBNull ? "0" : dr["Selisih"].ToString();
                        dataPP.HargaBeli = dr["HargaBeli"] is DBNull ? 0 : Double.Parse(dr["HargaBeli"].ToString());
                        dataPP.NilaiSelisih = dr["NilaiSelisih"] is DBNull ? 0 : Double.Parse(dr["NilaiSelisih"].ToString());
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.Penyesuaian = dr["penyesuaian"] is DBNull ? String.Empty : dr["penyesuaian"].ToString();
                        dataPP.User = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }

        /// <summary>
        /// Builds a ledger for one account. The first row is the opening balance dated the day
        /// before Date1. Each journal line after it carries a running balance.
        /// </summary>
        public static List<BukuBesarDT> GetDataBukuBesar(DateTime Date1, DateTime Date2, String KodeAkun)
        {
            // The ledger rows are built in three steps: the account's own saldoawal, the sum of
            // journal lines before Date1, and then each line in the range.
            List<BukuBesarDT> listpp = new List<BukuBesarDT>();
            int No = 1;
            // Stays 0 when the account code is not found.
            Double SaldoAwal = 0;
            // Running balance carried from row to row. It starts as the opening balance, and each
            // journal row updates it.
            double SaldoSebelum = 0;
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // Only saldoawal is used. If the code matches no account, SaldoAwal stays 0.
                FBCmd.CommandText = "select kode, saldoawal from akun where  kode='" + EscapeSql(KodeAkun) + "' ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // The account's initial balance is rounded to whole units before anything
                        // is added to it.
                        SaldoAwal = dr["SaldoAwal"] is DBNull ? 0 : Math.Round(Double.Parse(dr["SaldoAwal"].ToString()), 0);
                    }
                }
            }
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // posisi times saldonormal gives each amount its sign relative to the account's
                // normal side. The sum of all lines before Date1 is then added to saldoawal.
                FBCmd.CommandText = "select sum(dj.jumlah*dj.posisi*saldonormal) as Jumlah from detailjurnal dj " +
                                     " inner join jurnal j on (dj.refjurnal=j.refjurnal) " +
                                     " inner join akun a on (dj.kodeakun=a.kode) " +
                                     " where tanggal < '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and a.kode='" + EscapeSql(KodeAkun) + "' ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    // An aggregate with no GROUP BY always returns one row. With no earlier
                    // entries, Jumlah is NULL and the opening balance is just saldoawal.
                    if (dr.Read())
                    {
                        BukuBesarDT dataPP = new BukuBesarDT();
                        dataPP.No = No;
                        dataPP.Tanggal = Date1.AddDays(-1);
                        dataPP.NomorJurnal = "-";
                        dataPP.Keterangan = "Saldo Awal";
                        dataPP.Debet = 0;
                        dataPP.Kredit = 0;
                        // For example, a saldoawal of 1000000 and earlier lines summing to -250000
                        // give an opening Saldo of 750000.
                        dataPP.Saldo = dr["Jumlah"] is DBNull ? SaldoAwal : Math.Round(Double.Parse(dr["Jumlah"].ToString()) + SaldoAwal, 0);
                        // The opening balance becomes the starting point for the running balance
                        // below.
                        SaldoSebelum = dataPP.Saldo;
                        listpp.Add(dataPP);
                        No++;
                    }
                    else
                    {
                        BukuBesarDT dataPP = new BukuBesarDT();
                        dataPP.No = No;
                        dataPP.Tanggal = Date1.AddDays(-1);
                        dataPP.NomorJurnal = "-";
                        dataPP.Keterangan = "Saldo Awal";
                        dataPP.Debet = 0;
                        dataPP.Kredit = 0;
                        dataPP.Saldo = dr["Jumlah"] is DBNull ? SaldoAwal : Math.Round(Double.Parse(dr["Jumlah"].ToString()) + SaldoAwal, 0);
                        SaldoSebelum = dataPP.Saldo;
                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            // This third query reads the journal lines inside the range. Each one changes the
            // balance carried from the row before.
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // The query returns the account's journal lines in the range, oldest first. Lines
                // with the same tanggal have no further sort key, so the balances between them can
                // come out in another order, although the last balance is the same.
                FBCmd.CommandText = "select j.*,dj.*,a.saldoawal,a.saldonormal from jurnal j inner join detailjurnal dj on (j.refjurnal=dj.refjurnal) " +
                                     "inner join akun a on (dj.kodeakun=a.kode) where  dj.kodeakun='" + EscapeSql(KodeAkun) + "' and  j.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' order by tanggal";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    // Journal rows are numbered after the opening row, so the first of them gets
                    // No 2.
                    while (dr.Read())
                    {
                        BukuBesarDT dataPP = new BukuBesarDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.NomorJurnal = dr["RefJurnal"] is DBNull ? String.Empty : dr["RefJurnal"].ToString();
                        dataPP.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        // Posisi "1" is read as debit. Every other value is read as credit.
                        if (dr["Posisi"].ToString() == "1")
                        {
                            // Amounts are rounded to whole units, like the opening balance, so
                            // every Saldo is a whole number.
                            dataPP.Debet = dr["Jumlah"] is DBNull ? 0 : Math.Round(Double.Parse(dr["Jumlah"].ToString()), 0);
                            dataPP.Kredit = 0;
                        }
                        else
                        {
                            dataPP.Debet = 0;
                            dataPP.Kredit = dr["Jumlah"] is DBNull ? 0 : Math.Round(Double.Parse(dr["Jumlah"].ToString()), 0);
                        }
                        // For an account with saldonormal 1, debit raises the balance and credit
                        // lowers it. Otherwise the reverse applies. For example, from 500 a debit
                        // of 200 gives 700 on a normal-1 account and 300 otherwise.
                        if (dr["SaldoNormal"].ToString() == "1")
                        {
                            dataPP.Saldo = SaldoSebelum + dataPP.Debet - dataPP.Kredit;
                        }
                        else
                        {
                            dataPP.Saldo = SaldoSebelum - dataPP.Debet + dataPP.Kredit;
                        }
                        // The balance carries forward row by row, so each row's Saldo depends on
                        // every row before it in the list.
                        SaldoSebelum = dataPP.Saldo;
                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            // The first row of the list is the opening row, and the rest follow in journal order.
            return listpp;
        }
        /// <summary>
        /// Returns the last day of month PeriodeAkhir in the fiscal year that contains Tanggal. A
        /// closing month earlier than Tanggal's month rolls over to next year.
        /// </summary>
        public static DateTime SetTanggalTutup(DateTime Tanggal, int PeriodeAkhir)
        {
            // The day number of the closing month is found by asking DateSerial for day 0 of the
            // following month.
            int hari;
            // The initial DateTime.Now is overwritten in both branches.
            DateTime tanggaltutup = DateTime.Now;
            if (PeriodeAkhir >= Tanggal.Month)
            {
                // DateSerial with day 0 yields the last day of the previous month, so month
                // PeriodeAkhir + 1 with day 0 gives the end of PeriodeAkhir. A PeriodeAkhir of 12
                // becomes month 13, which DateSerial carries into January of the next year.
                hari = DateAndTime.Day(DateAndTime.DateSerial(Tanggal.Year, PeriodeAkhir + 1, 0));
                // For example, Tanggal in February of a leap year with PeriodeAkhir 2 gives hari
                // 29, so the result is the 29th of February.
                tanggaltutup = DateAndTime.DateSerial(Tanggal.Year, PeriodeAkhir, hari);
            }
            else
            {
                // For example, Tanggal in May with PeriodeAkhir 3 gives the last day of March next
                // year. With PeriodeAkhir 12 it gives the last day of December in the same year.
                hari = DateAndTime.Day(DateAndTime.DateSerial(Tanggal.Year + 1, PeriodeAkhir + 1, 0));
                tanggaltutup = DateAndTime.DateSerial(Tanggal.Year + 1, PeriodeAkhir, hari);
            }
            // The time part of the result is midnight, because DateSerial builds dates without a
            // time.
            return tanggaltutup;
        }
        /// <summary>
        /// True when another row in TabelName uses NomorBukti as either its NOMOR or its NOBUKTI.
        /// NomorBuktiUbah excludes the row being edited, so saving a record with its own receipt
        /// number is not seen as a duplicate.
        /// </summary>
        public static bool GetNoBuktiSama(String NomorBukti, String NomorBuktiUbah, String TabelName)
        {
            // The flag starts false and is set only when a clashing row is read.
            bool nobuktisama = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The table name is inserted as given, so it must be a table with NOMOR and
                // NOBUKTI columns.
                cmd.CommandText = String.Format("SELECT P.NOBUKTI FROM {0} P WHERE ((P.NOMOR='{1}') OR (P.NOBUKTI='{1}')) AND (P.NOBUKTI<>'{2}') ", TabelName, EscapeSql(NomorBukti), EscapeSql(NomorBuktiUbah));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // In SQL, NULL <> '...' is not true, so every row that gets here has a
                        // non-null NOBUKTI, and any row read yields true.
                        nobuktisama = !(dr["NoBukti"] is DBNull);
                    }
                }
            }
            return nobuktisama;
        }
        /// <summary>
        /// Looks up the name of a jenistransaksi code. The list queries compare against names of
        /// this kind, such as 'PENJUALAN MITRA'.
        /// </summary>
        public static string GetNamaTransaksi(String KodeTransaksi)
        {
            String namatransaksi = String.Empty;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = String.Format("SELECT JT.NAMA FROM JENISTRANSAKSI JT WHERE JT.KODE='{0}'", EscapeSql(KodeTransaksi));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // A null name gives an empty string, the same result as an unknown code,
                        // so a caller cannot tell the two apart.
                        namatransaksi = dr["NAMA"] is DBNull ? String.Empty : dr["NAMA"].ToString();
                    }
                }
            }
            return namatransaksi;
        }
        /// <summary>
        /// Returns true when the journal table has no rows at all, meaning the books are still
        /// empty.
        /// </summary>
        public static bool GetTransaksiJurnal()
        {
            // The flag starts true, so a table with no rows reports empty.
            bool jurnalkosong = true;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // FIRST 1 asks Firebird for at most one row, so the check reads one row however
                // large JURNAL is.
                cmd.CommandText = "SELECT first 1 refjurnal AS JUMLAH FROM JURNAL ";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // A row that exists but has a null refjurnal still counts as empty.
                        jurnalkosong = dr["JUMLAH"] is DBNull;
                    }
                }
            }
            return jurnalkosong;
        }
        /// <summary>
        /// KasAsal and KasTujuan filter by the exact names of the source and destination
        /// warehouses, despite the parameter names. "Semua" is matched case-sensitively.
        /// </summary>
        public static List<MutasiStokDT> GetDataMutasiStok(String CariNobuktiOrKet, DateTime Date1, DateTime Date2, String KasAsal, String KasTujuan, String NameSorting, EnumPencarianSort sort)
        {
            // TotalTransaksi is not reset here, and only zero is added to it.
            List<MutasiStokDT> listpp = new List<MutasiStokDT>();
            // The source warehouse name must match exactly, with its quotes doubled by EscapeSql.
            String kdkasasal = KasAsal == "Semua" ? String.Empty : "and g1.nama = '" + EscapeSql(KasAsal) + "'";
            String kdkastujuan = KasTujuan == "Semua" ? String.Empty : "and g2.nama = '" + EscapeSql(KasTujuan) + "'";
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // Only active transfers (statusaktif = 1) are listed. The search checks nobukti or
                // ms.keterangan, and the sort comes from FilterMutasiGudang.
                FBCmd.CommandText = "select ms.tglkirim, ms.nomor, ms.nobukti, g1.nama as gudang1, " +
                        "ms.kodeuser1, ms.kodeuser2, g2.nama as gudang2, ms.keterangan from mutasistok ms " +
                        "inner join gudang g1 on(g1.kode = ms.kodegudang1) " +
                        "inner join gudang g2 on(g2.kode = ms.kodegudang2) " +
                        "where ms.statusaktif = 1 and ms.tglkirim between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdkasasal + kdkastujuan + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(ms.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                        "order by " + FilterMutasiGudang(NameSorting, sort) + " ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        MutasiStokDT dataPP = new MutasiStokDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["TglKirim"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["TglKirim"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.GudangAsal = dr["Gudang1"] is DBNull ? String.Empty : dr["Gudang1"].ToString();
                        dataPP.GudangTujuan = dr["Gudang2"] is DBNull ? String.Empty : dr["Gudang2"].ToString();
                        // The two user codes stored on the transfer are copied to UserAsal and
                        // UserTujuan.
                        dataPP.UserAsal = dr["kodeuser1"] is DBNull ? String.Empty : dr["kodeuser1"].ToString();
                        dataPP.UserTujuan = dr["kodeuser2"] is DBNull ? String.Empty : dr["kodeuser2"].ToString();
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.BiayaKirim = 0;
                        // BiayaKirim is 0, so TotalTransaksi does not change.
                        TotalTransaksi = TotalTransaksi + dataPP.BiayaKirim;

                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }
        /// <summary>
        /// Same as GetDataMutasiStok, but only for rows whose statusmutasi equals StatusMutasi.
        /// </summary>
        public static List<MutasiStokDT> GetDataMutasiStokEmas(String CariNobuktiOrKet, DateTime Date1, DateTime Date2, String KasAsal, String KasTujuan, String NameSorting, EnumPencarianSort sort, int StatusMutasi)
        {
            // The warehouse filters work exactly as in GetDataMutasiStok.
            List<MutasiStokDT> listpp = new List<MutasiStokDT>();
            String kdkasasal = KasAsal == "Semua" ? String.Empty : "and g1.nama = '" + EscapeSql(KasAsal) + "'";
            String kdkastujuan = KasTujuan == "Semua" ? String.Empty : "and g2.nama = '" + EscapeSql(KasTujuan) + "'";
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // StatusMutasi is an int, so its text goes into the SQL unquoted, for example
                // ms.statusmutasi = 2.
                FBCmd.CommandText = "select ms.tglkirim, ms.nomor, ms.nobukti, g1.nama as gudang1, " +
                        "ms.kodeuser1, ms.kodeuser2, g2.nama as gudang2, ms.keterangan from mutasistok ms " +
                        "inner join gudang g1 on(g1.kode = ms.kodegudang1) " +
                        "inner join gudang g2 on(g2.kode = ms.kodegudang2) " +
                        "where ms.statusmutasi = " + StatusMutasi.ToString() + " AND ms.statusaktif = 1 and ms.tglkirim between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdkasasal + kdkastujuan + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(ms.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                        "order by " + FilterMutasiGudang(NameSorting, sort) + " ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        MutasiStokDT dataPP = new MutasiStokDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["TglKirim"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["TglKirim"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.GudangAsal = dr["Gudang1"] is DBNull ? String.Empty : dr["Gudang1"].ToString();
                        dataPP.GudangTujuan = dr["Gudang2"] is DBNull ? String.Empty : dr["Gudang2"].ToString();
                        dataPP.UserAsal = dr["kodeuser1"] is DBNull ? String.Empty : dr["kodeuser1"].ToString();
                        dataPP.UserTujuan = dr["kodeuser2"] is DBNull ? String.Empty : dr["kodeuser2"].ToString();
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.BiayaKirim = 0;
                        TotalTransaksi = TotalTransaksi + dataPP.BiayaKirim;

                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }
        /// <summary>
        /// Sort mapping for the transfer lists. The default sorts by TANGGAL, a column the transfer
        /// select does not return; the date column there is TglKirim.
        /// </summary>
        private static string FilterMutasiGudang(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is chosen as in the other sort helpers.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " TglKirim " + Order;
                case "GUDANG ASAL":
                    // Gudang1 and Gudang2 are the aliases of the source and destination warehouse
                    // names in the transfer select.
                    return " Gudang1 " + Order;
                case "GUDANG TUJUAN":
                    return " Gudang2 " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                default:
                    return " TANGGAL " + Order;
            }
        }
        /// <summary>
        /// Tipe is the posisi of the adjustment. Penyesuaian matches the account name exactly, not
        /// as a substring.
        /// </summary>
        public static List<PenyesuaianStokDT> GetDataListPenyesuaianStok(int Tipe, String CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Gudang, String Penyesuaian, String NameSorting, EnumPencarianSort sort)
        {
            // No total is reset here. Rows add only zero to TotalTransaksi.
            List<PenyesuaianStokDT> listPP = new List<PenyesuaianStokDT>();
            // "Semua" must be written with exactly that casing to turn the warehouse or account
            // filter off.
            String kdgudang = Gudang == "Semua" ? String.Empty : "and g.nama = '" + EscapeSql(Gudang) + "'";
            String kdpenyesuaian = Penyesuaian == "Semua" ? String.Empty : "and a.nama = '" + EscapeSql(Penyesuaian) + "'";
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;

                // DISTINCT removes the duplicate headers caused by the detail join. Total is
                // always "0" below, so TotalTransaksi stays unchanged.
                FBCmd.CommandText = "select distinct tk.tanggal, tk.nomor, tk.nobukti, g.nama as gudang, " +
                        "a.nama as JenisPenyesuaian, " +
                        "tk.keterangan,   tk.kodeuser from penyesuaianstok tk " +
                        "inner join gudang g on(g.kode = tk.kodegudang) " +
                        "inner join detailpenyesuaianstok dps on(dps.nomorpenyesuaianstok = tk.nomor) " +
                        "inner join akun a on(a.kode = tk.akunpenyesuaian) " +
                        "where tk.posisi='" + Tipe.ToString() + "' and tk.status = 1 and tk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdgudang + " " + kdpenyesuaian +
                        "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(tk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                        "order by " + FilterBarangMasuk(NameSorting, sort) + " ";
                // Unlike GetDataPenyesuaianStok, JenisPenyesuaian here is the adjustment account's
                // name, not a fixed label. The inner akun join drops adjustments that have no
                // account.
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        PenyesuaianStokDT dataPP = new PenyesuaianStokDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.JenisPenyesuaian = dr["JenisPenyesuaian"] is DBNull ? String.Empty : dr["JenisPenyesuaian"].ToString();
                        dataPP.Gudang = dr["Gudang"] is DBNull ? String.Empty : dr["Gudang"].ToString();
                        // Total is fixed at "0", so TotalTransaksi does not change.
                        dataPP.Total = "0";
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.User = dr["kodeuser"] is DBNull ? String.Empty : dr["kodeuser"].ToString();
                        TotalTransaksi = TotalTransaksi + Double.Parse(dataPP.Total);
                        listPP.Add(dataPP);
                        No++;
                    }
                }
            }

            return listPP;
        }
        /// <summary>
        /// Sort mapping for the adjustment header list, where gudang is the alias of g.nama.
        /// </summary>
        private static string FilterBarangMasuk(string SortBy, EnumPencarianSort pencarianSort)
        {
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                case "GUDANG":
                    // The alias gudang exists in GetDataListPenyesuaianStok's select.
                    return " gudang " + Order;
                default:
                    return " TANGGAL " + Order;
            }
        }
        /// <summary>
        /// One row per adjusted item. totalhpp is hargabeli2 times quantity; for example, 3 items
        /// at 4000 give 12000.
        /// </summary>
        public static List<PenyesuaianStokDetailDT> GetDataListPenyesuaianStokDetail(int Tipe, String CariNobuktiOrKet, String CariNamaBarang, DateTime Date1, DateTime Date2, string Gudang, String Penyesuaian, String NameSorting, EnumPencarianSort sort)
        {
            // No total is reset or summed. Each row carries its own TotalHpp.
            List<PenyesuaianStokDetailDT> listPP = new List<PenyesuaianStokDetailDT>();
            String kdgudang = Gudang == "Semua" ? String.Empty : "and g.nama = '" + EscapeSql(Gudang) + "'";
            String kdpenyesuaian = Penyesuaian == "Semua" ? String.Empty : "and a.nama = '" + EscapeSql(Penyesuaian) + "'";
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // Unlike the header list, this select is not wrapped, which is why FilterDetail
                // names columns with table prefixes. There is one row per detail line, and both
                // the item-name search and the nobukti or keterangan search must pass.
                FBCmd.CommandText = "select ps.tanggal, ps.nomor, ps.nobukti, b.nama, " +
                        "dps.jumlah, sb.nama as namasatuan, dps.hargabeli2 as hpp, " +
                        "dps.hargabeli2* dps.jumlah as totalhpp, a.nama as penyesuaian, " +
                        "g.nama as namagudang, dps.catatan, ps.kodeuser from penyesuaianstok ps " +
                        "inner join detailpenyesuaianstok dps on(dps.nomorpenyesuaianstok = ps.nomor) " +
                        "inner join barang b on(b.kode = dps.kodebarang) " +
                        "inner join satuanbarang sb on(sb.id = dps.idsatuan) " +
                        "inner join akun a on(a.kode = ps.akunpenyesuaian) " +
                        "inner join gudang g on(g.kode = ps.kodegudang) " +
                        "where ps.posisi = '" + Tipe.ToString() + "' and ps.status=1 and upper(b.nama) like '%" + CariNamaBarang.ToUpper().Replace("'", "''") + "%' " +
                        "and ps.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' and (upper(ps.nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(ps.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )  " + kdgudang + " " + kdpenyesuaian + " " +
                        "order by " + FilterDetail(NameSorting, sort) + " ";
                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        PenyesuaianStokDetailDT dataPP = new PenyesuaianStokDetailDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataPP.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataPP.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        dataPP.Nama = dr["nama"] is DBNull ? String.Empty : dr["nama"].ToString();
                        dataPP.Jumlah = dr["jumlah"] is DBNull ? 0 : Double.Parse(dr["jumlah"].ToString());
                        dataPP.NamaSatuan = dr["namasatuan"] is DBNull ? String.Empty : dr["namasatuan"].ToString();
                        dataPP.Hpp = dr["hpp"] is DBNull ? 0 : Double.Parse(dr["hpp"].ToString());
                        // TotalHpp comes from SQL as hargabeli2 times jumlah, and a null in either
                        // gives 0 here.
                        dataPP.TotalHpp = dr["totalhpp"] is DBNull ? 0 : Double.Parse(dr["totalhpp"].ToString());
                        dataPP.JenisPenyesuaian = dr["penyesuaian"] is DBNull ? String.Empty : dr["penyesuaian"].ToString();
                        dataPP.Gudang = dr["namagudang"] is DBNull ? String.Empty : dr["namagudang"].ToString();
                        dataPP.Catatan = dr["catatan"] is DBNull ? String.Empty : dr["catatan"].ToString();
                        dataPP.User = dr["kodeuser"] is DBNull ? String.Empty : dr["kodeuser"].ToString();
                        listPP.Add(dataPP);
                        No++;
                    }
                }
            }
            return listPP;
        }
        /// <summary>
        /// Sort names here carry table prefixes, because this query's ORDER BY is not wrapped in a
        /// derived table.
        /// </summary>
        private static string FilterDetail(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is chosen as in the other sort helpers.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " ps.tanggal " + Order;
                case "NOBUKTI":
                    return " ps.nobukti " + Order;
                case "GUDANG":
                    return " g.nama " + Order;
                case "NAMA":
                    return " b.nama " + Order;
                default:
                    return " ps.tanggal " + Order;
            }
        }
        /// <summary>
        /// Gold sales list. Sales that have a reftukartambah are excluded, so sales created from a
        /// trade-in do not appear twice.
        /// </summary>
        public static List<TransaksiPenjualanDT> GetListPenjualanEmas(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, String Pelanggan, String Operator, String Jenistransaksi, String Tipetransaksi, String NameSorting, EnumPencarianSort sort)
        {
            // The four payment totals are reset, but TotalBayar is not.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            List<TransaksiPenjualanDT> listTransaksi = new List<TransaksiPenjualanDT>();
            // The warehouse name is spliced in as typed, and "SEMUA" in any casing turns it off.
            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : "and g.nama = '" + EscapeSql(Gudang) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String namapelanggan = Pelanggan.ToUpper() == "SEMUA" ? String.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            // Held sales are excluded, since the IN list holds only 0 and 1.
            String jenistransaksi = " and p.statuspenjualan in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // This return half neither excludes partner returns nor joins detail lines. Every
            // active return that passes the date and filter clauses is added negated, and refunds
            // are booked as negative tunai.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit,0 as kartukredit,0 as kartudebit, rp.keterangan, rp.kodeuser from returpenjualan rp inner join gudang g on (g.kode = rp.kodegudang) inner join pelanggan pl on(pl.kode= rp.kodepelanggan) where rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan + kdgudang + " ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                if (ModeForm == EnumTransaksi.DataPenjualan)
                {
                    // The clause upper(dpl.kadaremas) like '%%' keeps lines whose kadaremas is not
                    // null. The detailpenjualan join repeats each sale once per line, and DISTINCT
                    // folds them back to one row per sale.
                    cmd.CommandText = "select * from (select distinct p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total," +
                        "p.tunai, p.kredit, p.kartukredit, p.kartudebit, p.keterangan, p.kodeuser from penjualan p inner join gudang g on(g.kode = p.kodegudang) inner join pelanggan pl on(pl.kode= p.kodepelanggan) inner join detailpenjualan dpl on(dpl.nomorpenjualan= p.nomor) where p.statusaktif = 1 and p.reftukartambah is null " + jenistransaksi +
                        " and (upper(dpl.kadaremas) like '%%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namapelanggan + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPenjualan)
                {
                    // Returns keep a positive total and zero payment columns, so this mode changes
                    // only TotalTransaksi. Unlike the return mode of GetListPenjualan, it has no
                    // gudang join and no warehouse filter.
                    cmd.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, rp.statusretur as statuspenjualan, rp.totalharga as total, 0 as tunai, 0 as kredit, 0 as kartukredit, 0 as kartudebit, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp inner join pelanggan pl on(pl.kode = rp.kodepelanggan) where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan +
                        ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                }
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiPenjualanDT dataBDT = new TransaksiPenjualanDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Tunai = dr["tunai"] is DBNull ? 0 : Double.Parse(dr["tunai"].ToString());
                        dataBDT.Kredit = dr["kredit"] is DBNull ? 0 : Double.Parse(dr["kredit"].ToString());
                        dataBDT.KartuDebet = dr["kartudebit"] is DBNull ? 0 : Double.Parse(dr["kartudebit"].ToString());
                        dataBDT.KartuKredit = dr["kartukredit"] is DBNull ? 0 : Double.Parse(dr["kartukredit"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        Tunai = Tunai + dataBDT.Tunai;
                        Kredit = Kredit + dataBDT.Kredit;
                        KartuDebet = KartuDebet + dataBDT.KartuDebet;
                        KartuKredit = KartuKredit + dataBDT.KartuKredit;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// Purchases made from customers. Unlike GetListPembelian, the supplier code is joined to
        /// the pelanggan table.
        /// </summary>
        public static List<TransaksiDT> GetListPembelianPelanggan(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, String Jenistransaksi, String Tipetransaksi, string NameSorting, EnumPencarianSort sort)
        {
            // Six totals are reset, and only TotalTransaksi and TotalBayar are summed below.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            // The supplier filter tests an upper-cased substring of sp.nama, where sp here is the
            // pelanggan table.
            String namasupplier = Supplier.ToUpper() == "SEMUA" ? String.Empty : "and upper(sp.nama) like'%" + Supplier.ToUpper().Replace("'", "''") + "%' ";
            String jenispembelian = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // In this union the return's kodesupplier is also joined to pelanggan, so both halves
            // take the name from the customer table. There is no detail join, so each return gives
            // a single row.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, -1 as statuspembelian, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join pelanggan sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) where rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + kdgudang + namasupplier + " ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                if (ModeForm == EnumTransaksi.DataPembelian)
                {
                    // Purchases linked to a trade-in (reftukartambah set) are left out. The bayar
                    // expression is the same as in GetListPembelian.
                    cmd.CommandText = "select * from(select p.tanggal, p.nomor, p.nobukti, sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, " +
                        "case when p.statuspembelian = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                        "else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join pelanggan sp on (sp.kode = p.kodesupplier) inner join gudang g on (g.kode = p.kodegudang) where p.statusaktif = 1 and reftukartambah is null " + jenispembelian + " and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namasupplier + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                          "order by " + SortFilterPembelianPelanggan(NameSorting, sort) + " ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPembelian)
                {
                    // Return mode reads statusretur as statuspembelian, and StatusTransaksi labels
                    // it through the DataReturPembelian branch: 1 'POTONGAN NOTA', 2 'KEMBALI
                    // UANG'.
                    cmd.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, rp.statusretur as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join pelanggan sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdgudang + kdoperatorretur + namasupplier + ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                      "order by " + SortFilterPembelianPelanggan(NameSorting, sort) + " ";
                }

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataBDT.Pelanggan = dr["namasupplier"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namasupplier"].ToString();
                        // StatusTransaksi receives ModeForm unchanged. DataPembelian labels 0, 1
                        // and -1 as purchase types, and DataReturPembelian labels 1 and 2 as kinds
                        // of return.
                        dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        // Return rows have a bayar of 0, so only purchase rows raise TotalBayar.
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// The "PELANGGAN" label sorts by namasupplier, because purchase queries alias the party
        /// name that way.
        /// </summary>
        private static string SortFilterPembelianPelanggan(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is chosen as in the other sort helpers.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                case "JENIS TRANSAKSI":
                    return " statuspembelian " + Order;
                case "PELANGGAN":
                    return " namasupplier " + Order;
                case "USER":
                    return " kodeuser " + Order;
                default:
                    return " Tanggal " + Order;
            }
        }
        /// <summary>
        /// Gold purchases from suppliers. Purchases that have a reftukartambah are left out, as
        /// they are in the gold sales list.
        /// </summary>
        public static List<TransaksiDT> GetListPembelianEmas(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, String Jenistransaksi, String Tipetransaksi, string NameSorting, EnumPencarianSort sort)
        {
            // Six totals are reset, and only TotalTransaksi and TotalBayar are summed below.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            TotalBayar = 0; //harta
            List<TransaksiDT> listTransaksi = new List<TransaksiDT>();

            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String namasupplier = Supplier.ToUpper() == "SEMUA" ? String.Empty : "and upper(sp.nama) like'%" + Supplier.ToUpper().Replace("'", "''") + "%' ";
            String jenispembelian = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // Return rows enter this union negated, with a bayar of 0 and no detail join, so each
            // return appears once.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, -1 as statuspembelian, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) where rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + kdgudang + namasupplier + " ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                if (ModeForm == EnumTransaksi.DataPembelian)
                {
                    // Purchases linked to a trade-in are left out. The supplier name comes from
                    // the supplier table, not from pelanggan.
                    cmd.CommandText = "select * from(select p.tanggal, p.nomor, p.nobukti, sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, " +
                        "case when p.statuspembelian = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) " +
                        "else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join supplier sp on (sp.kode = p.kodesupplier) inner join gudang g on (g.kode = p.kodegudang) where p.statusaktif = 1 and p.reftukartambah is null " + jenispembelian + " and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namasupplier + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                          "order by " + SortFilterPembelian(NameSorting, sort) + " ";
                }
                else if (ModeForm == EnumTransaksi.DataReturPembelian)
                {
                    // In return mode the total keeps its positive sign.
                    cmd.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, rp.statusretur as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) where rp.statusaktif = 1 " + jenisretur +
                        "and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdgudang + kdoperatorretur + namasupplier + ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                      "order by " + SortFilterPembelian(NameSorting, sort) + " ";
                }

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiDT dataBDT = new TransaksiDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataBDT.Pelanggan = dr["namasupplier"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namasupplier"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? "0" : NumberHelper.Separator(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        TotalBayar = TotalBayar + Double.Parse(dataBDT.Bayar);
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// Sort mapping for the supplier lists, where namasupplier and statuspembelian are the
        /// aliases every caller's select uses.
        /// </summary>
        private static string SortFilterPembelian(string SortBy, EnumPencarianSort pencarianSort)
        {
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nobukti " + Order;
                case "JENIS TRANSAKSI":
                    // statuspembelian is a number in most purchase selects, so this sorts by code,
                    // not by label.
                    return " statuspembelian " + Order;
                case "SUPPLIER":
                    return " namasupplier " + Order;
                case "USER":
                    return " kodeuser " + Order;
                default:
                    return " Tanggal " + Order;
            }
        }
        /// <summary>
        /// Trade-in sort: "NOBUKTI" sorts by nomor, since the trade-in table is listed by nomor
        /// only.
        /// </summary>
        private static string SortFilterTukar(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is chosen as in the other sort helpers.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Order;
                case "NOBUKTI":
                    return " nomor " + Order;
                case "USER":
                    // user1 is the alias given to tt.kodeuser in the trade-in select.
                    return " user1 " + Order;
                default:
                    return " Tanggal " + Order;
            }
        }
        /// <summary>
        /// Trade-in list. TotalJual and TotalBeli are reset here and summed for each row. Other
        /// list methods do not touch these two totals.
        /// </summary>
        public static List<TransaksiTukarTambah> GetTukarTambah(DateTime TglAwal, DateTime TglAkhir, String Operator, String Gudang2, String Gudang1, String CariNobuktiOrKet, String NameSorting, EnumPencarianSort sort)
        {
            // Only the two trade-in totals are reset. TotalTransaksi and TotalBayar keep their
            // values from earlier calls.
            TotalJual = 0;
            TotalBeli = 0;
            List<TransaksiTukarTambah> listTransaksi = new List<TransaksiTukarTambah>();
            // Both warehouse choices are upper-cased before the comparison with "SEMUA", and the
            // name is spliced in as typed.
            String kdgudang1 = Gudang1.ToUpper() == ("SEMUA") ? String.Empty : "and g1.nama = '" + EscapeSql(Gudang1) + "' ";
            // The operator is compared exactly with "SEMUA", unlike the warehouse choices.
            String kdoperator = Operator == ("SEMUA") ? String.Empty : " and tt.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdgudang2 = Gudang2.ToUpper() == ("SEMUA") ? String.Empty : "and g2.nama = '" + EscapeSql(Gudang2) + "' ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // Gudang1 filters the buying warehouse (g1) and Gudang2 the selling warehouse
                // (g2). The search matches nomor only.
                cmd.CommandText = "select tt.nomor, tt.tanggal, tt.totaljual, tt.totalbeli, g1.nama as gudangbeli, g2.nama as gudangjual " +
                    ",(tt.totaljual - tt.totalbeli) as selisih, tt.kodeuser as user1 from tukartambah tt inner join gudang g1 on (g1.kode=tt.kodegudangbeli)" +
                    "inner join gudang g2 on(g2.kode = tt.kodegudangjual)" +
                    "where tt.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang1 + kdgudang2 + " and (upper(nomor) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%')" +
                    "order by " + SortFilterTukar(NameSorting, sort) + " ";
                // Each trade-in row is mapped and added to the two totals as it is read.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiTukarTambah dataBDT = new TransaksiTukarTambah();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.JumlahJual = dr["totaljual"] is DBNull ? 0 : Double.Parse(dr["totaljual"].ToString());
                        dataBDT.JumlahBeli = dr["totalbeli"] is DBNull ? 0 : Double.Parse(dr["totalbeli"].ToString());
                        dataBDT.GudangJual = dr["gudangjual"] is DBNull ? String.Empty : dr["gudangjual"].ToString();
                        dataBDT.GudangBeli = dr["gudangbeli"] is DBNull ? String.Empty : dr["gudangbeli"].ToString();
                        // selisih is totaljual minus totalbeli. For example, 5000000 sold against
                        // 4200000 bought gives 800000, which is labelled below.
                        dataBDT.Selisih = dr["selisih"] is DBNull ? 0 : Double.Parse(dr["selisih"].ToString());
                        // A difference of exactly zero is labelled 'SELISIH LEBIH', because only
                        // negative values count as a shortfall.
                        if (dataBDT.Selisih < 0)
                        {
                            dataBDT.Keterangan = "SELISIH KURANG";
                        }
                        else
                        {
                            dataBDT.Keterangan = "SELISIH LEBIH";
                        }
                        dataBDT.User = dr["user1"] is DBNull ? String.Empty : dr["user1"].ToString();
                        // TotalTransaksi is not touched by this list.
                        TotalJual = TotalJual + dataBDT.JumlahJual;
                        TotalBeli = TotalBeli + dataBDT.JumlahBeli;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// SortGudang gives stock-count sort clauses by column alias.
        /// </summary>
        private static string SortGudang(string SortBy, EnumPencarianSort pencarianSort)
        {
            // The direction is chosen as in the other sort helpers.
            string Order = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return "Tanggal " + Order;
                case "NOBUKTI":
                    return "NoBukti " + Order;
                case "NAMA":
                    return "Nama " + Order;
                case "JUMLAH":
                    // JUMLAH sorts by the recorded quantity, JmlTercatat, not by the physical one.
                    return "JmlTercatat " + Order;
                case "USER":
                    return "KodeUser " + Order;
                case "NILAI SELISIH":
                    return " NilaiSelisih " + Order;
                default:
                    return " TANGGAL " + Order;
            }
        }
        /// <summary>
        /// Purchase orders filtered by supplier name (exact match) and by a status label taken from
        /// GetStatusOrderPembelian. Here Bayar is numeric, not a formatted string.
        /// </summary>
        public static List<TransaksiOrderPembelianDT> GetListOrderPembelian(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String Operator, string Supplier, string NameSorting, EnumPencarianSort sort, String CariNobuktiOrKet, String Status)
        {
            // Only TotalTransaksi and TotalBayar are reset and summed.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiOrderPembelianDT> listTransaksi = new List<TransaksiOrderPembelianDT>();

            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";
            // The supplier must match the name exactly. An order with no supplier row has a null
            // name, which no filter other than "SEMUA" matches.
            String namapelanggan = Supplier == "SEMUA" ? String.Empty : " and pl.nama = '" + EscapeSql(Supplier) + "' ";
            // Even with "SEMUA" the IN list is 0,1, so staged orders (2 and 3) stay out for every
            // choice.
            String jenistransaksi = "and p.statusorder in (" + GetStatusOrderPembelian(Status) + ") ";

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;

                // The inner select carries every filter except the text search, which the outer
                // WHERE applies to nobukti and keterangan.
                cmd.CommandText = "select * from (" +
                    "select p.tanggal, p.nomor, p.nobukti, pl.nama as namasupplier, p.statusorder as statuspembelian, p.totalharga as total, " +
                    "(p.tunai) as bayar, p.keterangan, p.kodeuser from orderpembelian p left outer join supplier pl on(pl.kode= p.kodesupplier) " +
                    "where p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + jenistransaksi + namapelanggan + " ) " +
                    "where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                      "order by " + SortFilterPembelian(NameSorting, sort) + " ";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiOrderPembelianDT dataBDT = new TransaksiOrderPembelianDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataBDT.Supplier = dr["namasupplier"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namasupplier"].ToString();
                        // Selesai holds the label from StatusTransaksi for the caller's ModeForm.
                        // With OrderPembelian, 0 reads 'ORDER PEMBELIAN (SELESAI)' and 1 reads
                        // '(PROSES)'.
                        dataBDT.Selesai = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        // Bayar is parsed straight to a number, so TotalBayar needs no round trip
                        // through formatted text.
                        dataBDT.Bayar = dr["bayar"] is DBNull ? 0 : Double.Parse(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        TotalBayar = TotalBayar + dataBDT.Bayar;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// An unknown label falls back to "1", meaning in process only, rather than to all orders.
        /// </summary>
        private static string GetStatusOrderPembelian(String JenisTransaksi)
        {
            // Purchase orders use 1 for in process and 0 for finished, the reverse of
            // GetStatusOrder for sales orders.
            switch (JenisTransaksi)
            {
                case "PROSES":
                    return "1";
                case "SELESAI":
                    return "0";
                case "SEMUA":
                    // "SEMUA" covers finished and in-process orders only.
                    return "0,1";
                default:
                    return "1";
            }
        }
        /// <summary>
        /// Sets the finished flag and time on a sales order. StatusSelesai true is stored as 1 and
        /// false as 0. Parameters keep NomorOrder and the date out of the SQL text.
        /// </summary>
        public static void GetSimpanStatusOrder(string NomorOrder, bool StatusSelesai, string TanggalSelesai)
        {
            // CreateCommand ties the command to the shared connection, so Connection does not need
            // to be set.
            using (FbCommand cmd = MainProgram.Conn.CreateCommand())
            {
                cmd.CommandText =
                    "UPDATE ORDERPENJUALAN SET JAMSELESAI = @TANGGALSELESAI, STATUSSELESAI = @STATUSSELESAI WHERE(NOMOR = @KODE)";
                cmd.CommandType = CommandType.Text;
                // The second argument of AddWithValue is a value, so the FbDbType passed there is
                // replaced at once by the .Value assignment, and the parameter ends up holding
                // NomorOrder.
                cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = NomorOrder;
                cmd.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = StatusSelesai == true ? 1 : 0;
                // TanggalSelesai is passed as a string to a timestamp parameter, so it must be in
                // a form the server accepts as a date.
                cmd.Parameters.AddWithValue("@TANGGALSELESAI", FbDbType.TimeStamp).Value = TanggalSelesai;
                // Every ORDERPENJUALAN row with that NOMOR is updated. The affected-row count is
                // not read, so an unknown number changes nothing and raises no error.
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Sales orders with readable status text. statusselesai 1 shows as 'SELESAI' and anything
        /// else as 'PROSES'; statusambil 1 shows as 'SUDAH' and anything else as 'BELUM'.
        /// </summary>
        public static List<TransaksiOrderDT> GetListOrderPenjualan(EnumTransaksi ModeForm, DateTime TglAwal, DateTime TglAkhir, String Operator, string Pelanggan, string NameSorting, EnumPencarianSort sort, String CariNobuktiOrKet, String StatusSelesai, String StatusAmbil)
        {
            // Only TotalTransaksi and TotalBayar are reset and summed.
            TotalTransaksi = 0;
            TotalBayar = 0; //harta
            List<TransaksiOrderDT> listTransaksi = new List<TransaksiOrderDT>();

            String kdoperator = Operator == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator) + "' ";
            String kdoperatorretur = Operator == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator) + "' ";
            // The customer must match the name exactly. The inner join means orders without a
            // customer row never appear.
            String namapelanggan = Pelanggan == "SEMUA" ? String.Empty : " and pl.nama = '" + EscapeSql(Pelanggan) + "' ";
            // The status filter is an IN list, so "SEMUA" gives in (0,1).
            String statusselesai = "and p.statusselesai in (" + GetStatusOrder(StatusSelesai) + ") ";
            // This filter ends without a trailing space, and the query text adds " ) " right after
            // it.
            String statusambil = "and p.statusambil in (" + GetStatusAmbil(StatusAmbil) + ")";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // statusselesai and statusambil are turned into words in SQL by comparing them
                // with '1' as text. The reader copies those words as they are, so StatusTransaksi
                // is not used in this list.
                cmd.CommandText = "select * from (" +
                    "select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.jamtargetselesai, case when P.statusselesai = '1' then 'SELESAI' else 'PROSES' end as statusselesai, p.jamselesai, case when p.statusambil = '1' then 'SUDAH' else 'BELUM' END as STATUSAMBIL, p.jamambil, p.totalharga as total, " +
                    "(p.tunai) as bayar, p.keterangan, p.kodeuser from orderpenjualan p inner join pelanggan pl on(pl.kode= p.kodepelanggan) " +                    
                    "where p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + namapelanggan + statusselesai + statusambil + " ) " +
                    "where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                      "order by " + SortFilter(NameSorting, sort) + " ";
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiOrderDT dataBDT = new TransaksiOrderDT();
                        dataBDT.No = No;
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataBDT.Pelanggan = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        // Null target, finish or pickup times show as "-" instead of a date.
                        dataBDT.Target = dr["jamtargetselesai"] is DBNull ? "-" : DateTime.Parse(dr["jamtargetselesai"].ToString()).ToString("dd/MM/yyyy HH:mm");
                        dataBDT.Selesai = dr["statusselesai"] is DBNull ? String.Empty : dr["statusselesai"].ToString();
                        dataBDT.TanggalSelesai = dr["jamselesai"] is DBNull ? "-" : DateTime.Parse(dr["jamselesai"].ToString()).ToString("dd/MM/yyyy HH:mm");
                        dataBDT.Ambil = dr["statusambil"] is DBNull ? String.Empty : dr["statusambil"].ToString();
                        dataBDT.TanggalAmbil = dr["jamambil"] is DBNull ? "-" : DateTime.Parse(dr["jamambil"].ToString()).ToString("dd/MM/yyyy HH:mm");
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Bayar = dr["bayar"] is DBNull ? 0 : Double.Parse(dr["bayar"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        TotalBayar = TotalBayar + dataBDT.Bayar;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }

        /// <summary>
        /// For sales orders, 0 means in process and 1 means finished. An unknown label falls back
        /// to in process only.
        /// </summary>
        private static string GetStatusOrder(String JenisTransaksi)
        {
            // The label is spliced into an IN list, as the other status helpers are.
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
        /// <summary>
        /// An unknown pickup label falls back to both states, so nothing is hidden.
        /// </summary>
        private static string GetStatusAmbil(String JenisTransaksi)
        {
            // The label is spliced into an IN list, and "SEMUA" and the default give the same
            // result.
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
        /// Gold item transfers with statusmutasi 2 or 3 only.
        /// </summary>
        public static List<MutasiStokDT> GetDataMutasiStokEmasItem(String CariNobuktiOrKet, DateTime Date1, DateTime Date2, String KasAsal, String KasTujuan, String NameSorting, EnumPencarianSort sort)
        {
            // TotalTransaksi is not reset here, and only zero is added to it.
            List<MutasiStokDT> listpp = new List<MutasiStokDT>();
            String kdkasasal = KasAsal == "Semua" ? String.Empty : "and g1.nama = '" + EscapeSql(KasAsal) + "'";
            String kdkastujuan = KasTujuan == "Semua" ? String.Empty : "and g2.nama = '" + EscapeSql(KasTujuan) + "'";
            using (FbCommand FBCmd = new FbCommand())
            {
                FBCmd.CommandType = CommandType.Text;
                FBCmd.Connection = MainProgram.Conn;
                // statusmutasi in (2,3) replaces the single-status filter of
                // GetDataMutasiStokEmas. The rest of the query is the same.
                FBCmd.CommandText = "select ms.tglkirim, ms.nomor, ms.nobukti, g1.nama as gudang1, " +
                        "ms.kodeuser1, ms.kodeuser2, g2.nama as gudang2, ms.keterangan from mutasistok ms " +
                        "inner join gudang g1 on(g1.kode = ms.kodegudang1) " +
                        "inner join gudang g2 on(g2.kode = ms.kodegudang2) " +
                        "where ms.statusmutasi in (2,3) AND ms.statusaktif = 1 and ms.tglkirim between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + kdkasasal + kdkastujuan + "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(ms.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                        "order by " + FilterMutasiGudang(NameSorting, sort) + " ";

                using (FbDataReader dr = FBCmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        MutasiStokDT dataPP = new MutasiStokDT();
                        dataPP.No = No;
                        dataPP.Tanggal = dr["TglKirim"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["TglKirim"].ToString());
                        dataPP.Nomor = dr["Nomor"] is DBNull ? String.Empty : dr["Nomor"].ToString();
                        dataPP.NoBukti = dr["NoBukti"] is DBNull ? String.Empty : dr["NoBukti"].ToString();
                        dataPP.GudangAsal = dr["Gudang1"] is DBNull ? String.Empty : dr["Gudang1"].ToString();
                        dataPP.GudangTujuan = dr["Gudang2"] is DBNull ? String.Empty : dr["Gudang2"].ToString();
                        dataPP.UserAsal = dr["kodeuser1"] is DBNull ? String.Empty : dr["kodeuser1"].ToString();
                        dataPP.UserTujuan = dr["kodeuser2"] is DBNull ? String.Empty : dr["kodeuser2"].ToString();
                        dataPP.Keterangan = dr["Keterangan"] is DBNull ? String.Empty : dr["Keterangan"].ToString();
                        dataPP.BiayaKirim = 0;
                        TotalTransaksi = TotalTransaksi + dataPP.BiayaKirim;

                        listpp.Add(dataPP);
                        No++;
                    }
                }
            }
            return listpp;
        }


        /// <summary>
        /// Partner sales only, selected by the transaction name 'PENJUALAN MITRA'. The return union
        /// joins back to the sale so that it can return the partnership number as well.
        /// </summary>
        public static List<TransaksiPenjualanMitraDT> GetPenjualanMitra(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, String Pelanggan, String Operator, String Tipetransaksi, String NameSorting, EnumPencarianSort sort)
        {
            // The four payment totals are reset together with TotalTransaksi.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            List<TransaksiPenjualanMitraDT> listTransaksi = new List<TransaksiPenjualanMitraDT>();
            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : "and g.nama = '" + EscapeSql(Gudang) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String namapelanggan = Pelanggan.ToUpper() == "SEMUA" ? String.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            // Return rows join through the detail lines to the original sale, keep only returns of
            // partner sales, and carry that sale's nomorkerjasamamitra. Detail lines that repeat
            // one return give identical rows, which UNION merges.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit,0 as kartukredit,0 as kartudebit, rp.keterangan, rp.kodeuser, p.nomorkerjasamamitra from returpenjualan rp inner join detailreturpenjualan drp on (drp.nomorreturpenjualan = rp.nomor) inner join penjualan p on (p.nomor = drp.nomorpenjualan) inner join gudang g on (g.kode = rp.kodegudang) inner join pelanggan pl on(pl.kode= rp.kodepelanggan) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama = 'PENJUALAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + namapelanggan + kdgudang + " ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                // Only DataPenjualanMitra builds a query. Any other mode runs with empty
                // CommandText.
                if (ModeForm == EnumTransaksi.DataPenjualanMitra)
                {
                    // Partner sales linked to a trade-in are left out, and the detail join plus
                    // DISTINCT keep one row per sale. The payment columns are selected, but this
                    // method does not sum them, so the reset payment totals stay 0.
                    cmd.CommandText = "select * from (select distinct p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total," +
                        "p.tunai, p.kredit, p.kartukredit, p.kartudebit, p.keterangan, p.kodeuser, p.nomorkerjasamamitra from penjualan p inner join gudang g on(g.kode = p.kodegudang) inner join pelanggan pl on(pl.kode= p.kodepelanggan) inner join detailpenjualan dpl on(dpl.nomorpenjualan= p.nomor) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama = 'PENJUALAN MITRA' and p.statusaktif = 1 and p.reftukartambah is null " +
                        " and (upper(dpl.kadaremas) like '%%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namapelanggan + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                }
                // An empty CommandText, when ModeForm is not DataPenjualanMitra, reaches
                // ExecuteReader as it is.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiPenjualanMitraDT dataBDT = new TransaksiPenjualanMitraDT();
                        dataBDT.No = No;
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        // A sale or return whose original sale has no partnership number shows an
                        // empty NoKerjasama.
                        dataBDT.NoKerjasama = dr["nomorkerjasamamitra"] is DBNull ? String.Empty : dr["nomorkerjasamamitra"].ToString();
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nama = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspenjualan"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspenjualan"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        // Returns arrive negated from the union, so they lower TotalTransaksi.
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }
        /// <summary>
        /// Partner purchases selected by 'PEMBELIAN MITRA', with the supplier code joined to
        /// pelanggan. Only DataPembelian builds a query.
        /// </summary>
        public static List<TransaksiPenjualanMitraDT> GetListPembelianMitra(EnumTransaksi ModeForm, String Gudang, String CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, String Jenistransaksi, String Tipetransaksi, string NameSorting, EnumPencarianSort sort)
        {
            // Six totals are reset, but only TotalTransaksi is summed below.
            TotalTransaksi = 0;
            Tunai = 0;
            Kredit = 0;
            KartuDebet = 0;
            KartuKredit = 0;
            TotalBayar = 0; //harta
            List<TransaksiPenjualanMitraDT> listTransaksi = new List<TransaksiPenjualanMitraDT>();

            String kdgudang = Gudang.ToUpper() == "SEMUA" ? String.Empty : " and g.nama = '" + EscapeSql(Gudang.ToUpper()) + "' ";
            String kdoperator = Operator.ToUpper() == "SEMUA" ? String.Empty : " and p.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String kdoperatorretur = Operator.ToUpper() == "SEMUA" ? String.Empty : " and rp.kodeuser = '" + EscapeSql(Operator.ToUpper()) + "' ";
            String namapelanggan = Supplier.ToUpper() == "SEMUA" ? String.Empty : "and upper(sp.nama) like'%" + Supplier.ToUpper().Replace("'", "''") + "%' ";
            String jenispembelian = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            String jenisretur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // A purchase return reaches its purchase through refjurnal, the same link
            // GetCekReturPembelian uses, and the supplier code is looked up in pelanggan. Only
            // returns of partner purchases enter the union.
            String tipetransaksi = Tipetransaksi == ("Tampilkan tanpa retur").ToUpper() ? String.Empty :
                " union select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as STATUSPEMBELIAN, rp.totalharga * -1 as total, case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit,0 as kartukredit,0 as kartudebit, rp.keterangan, rp.kodeuser, p.nomorkerjasamamitra from returpembelian rp inner join detailreturPEMBELIAN drp on (drp.nomorreturpembelian = rp.nomor) inner join PEMBELIAN p on (p.nomor = rp.refjurnal) inner join gudang g on (g.kode = rp.kodegudang) inner join PELANGGAN pl on(pl.kode= rp.kodesupplier) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama = 'PEMBELIAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperatorretur + kdgudang + namapelanggan + " ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = CommandType.Text;
                if (ModeForm == EnumTransaksi.DataPembelian)
                {
                    // The pelanggan alias pl provides namapelanggan, and the detail join plus
                    // DISTINCT keep one row per purchase. The reader below reads that name and the
                    // partnership number.
                    cmd.CommandText = "select * from (select distinct p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspembelian, p.totalharga as total," +
                        "p.tunai, p.kredit, p.kartukredit, p.kartudebit, p.keterangan, p.kodeuser, p.nomorkerjasamamitra from PEMBELIAN p inner join gudang g on(g.kode = p.kodegudang) inner join PELANGGAN pl on(pl.kode= p.kodesupplier) inner join detailpembelian dpl on(dpl.nomorpembelian = p.nomor) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama = 'PEMBELIAN MITRA' AND p.statusaktif = 1 " + jenispembelian +
                        "and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") +
                        "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + kdoperator + kdgudang + namapelanggan + tipetransaksi +
                        ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' )" +
                        "order by " + SortFilter(NameSorting, sort) + " ";
                }
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int No = 1;
                    while (dr.Read())
                    {
                        TransaksiPenjualanMitraDT dataBDT = new TransaksiPenjualanMitraDT();
                        dataBDT.No = No;
                        dataBDT.Nomor = dr["nomor"] is DBNull ? String.Empty : dr["nomor"].ToString();
                        dataBDT.NoBukti = dr["nobukti"] is DBNull ? String.Empty : dr["nobukti"].ToString();
                        // nomorkerjasamamitra comes from the purchase in both halves, so a return
                        // shows the partnership number of its purchase.
                        dataBDT.NoKerjasama = dr["nomorkerjasamamitra"] is DBNull ? String.Empty : dr["nomorkerjasamamitra"].ToString();
                        dataBDT.Tanggal = dr["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(dr["tanggal"].ToString());
                        dataBDT.Nama = dr["namapelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["namapelanggan"].ToString();
                        dataBDT.JenisTransaksi = dr["statuspembelian"] is DBNull ? String.Empty : StatusTransaksi(ModeForm, int.Parse(dr["statuspembelian"].ToString()));
                        dataBDT.Total = dr["total"] is DBNull ? 0 : Double.Parse(dr["total"].ToString());
                        dataBDT.Keterangan = dr["keterangan"] is DBNull ? String.Empty : dr["keterangan"].ToString();
                        dataBDT.KodeUser = dr["KodeUser"] is DBNull ? String.Empty : dr["KodeUser"].ToString();
                        TotalTransaksi = TotalTransaksi + dataBDT.Total;
                        listTransaksi.Add(dataBDT);
                        No++;
                    }
                }
            }
            return listTransaksi;
        }

        /// <summary>
        /// Uses code 'TB0002', while GetCekTutupTahun uses 'TB02'. Each finds only rows stored with
        /// its own code.
        /// </summary>
        public static bool CekTutupTahun(DateTime periode)
        {
            // The flag starts false and is set to true only when a row has a non-empty nomor.
            bool cektutup = false;
            // periode is sent as yyyy/MM/dd and must equal the stored value exactly.
            String sqlCommandTT = "select nomor from TutupBuku where kodetransaksi='TB0002' and periode='" + periode.ToString("yyyy/MM/dd") + "' and statusaktif=1";
            FbCommand cmd = new FbCommand(sqlCommandTT, MainProgram.Conn);
            // The reader and command are disposed by hand after the single read.
            FbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                if (string.IsNullOrEmpty(dr["nomor"].ToString()))
                {
                    cektutup = false;
                }
                else
                {
                    cektutup = true;
                }
            }
            dr.Dispose();
            cmd.Dispose();
            return cektutup;
        }
        /// <summary>
        /// Uses code 'TB0001' and matches on month and year, like GetCekTutupBulan with 'TB01'.
        /// </summary>
        public static bool CekTutupBulan(DateTime periode)
        {
            // The flag starts false and is set to true only when a row has a non-empty nomor.
            bool cektutup = false;
            // The day of periode is ignored, so any date within the month finds that month's
            // closing row.
            String sqlCommandTT = "select nomor from TutupBuku where kodetransaksi='TB0001' and extract(month from periode)='" + periode.Month + "' and extract(year from periode)='" + periode.Year + "' and statusaktif=1";
            FbCommand cmd = new FbCommand(sqlCommandTT, MainProgram.Conn);
            FbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                if (string.IsNullOrEmpty(dr["nomor"].ToString()))
                {
                    cektutup = false;
                }
                else
                {
                    cektutup = true;
                }
            }
            dr.Dispose();
            cmd.Dispose();
            return cektutup;
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. A null value
        /// becomes an empty string, so filters built from it compare against ''.
        /// </summary>
        private static string EscapeSql(String value)
        {
            // For example, d'Or becomes d''Or, which Firebird reads back as d'Or inside quotes.
            return value == null ? String.Empty : value.Replace("'", "''");
        }
    }
}
