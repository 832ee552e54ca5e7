/*
 * Lists, counts and deletes sales and sales-return records in a Firebird database. The two list
 * methods build SQL text from their filter arguments through the private helpers below, attach
 * only the @Gudang and @Operator parameters whose fragments were included, and map each row into a
 * DTO numbered by its position in the result. The smaller methods count a customer's orders not
 * yet taken, read the item codes of one sale, and call deletion stored procedures. Every method
 * runs on the class's Conn connection, which none of them opens or closes. The list methods let
 * database errors propagate, while the others catch them and report through their return value.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;


namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository: IPenjualanRepository
    {
        /// <summary>
        /// Returns one numbered TransaksiPenjualanDT per row, for either sales (ModeForm
        /// "DataPenjualan") or sales returns (ModeForm "DataReturPenjualan"). A filter is skipped
        /// when its argument equals "SEMUA", compared case-insensitively through ToUpper. Rows from
        /// transaction types named 'PENJUALAN MITRA' and rows whose statusaktif is not 1 are always
        /// excluded.
        /// </summary>
        public IList<TransaksiPenjualanDT> GetListPenjualan(string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan)
        {
            List<TransaksiPenjualanDT> list = new List<TransaksiPenjualanDT>();
            // The fixed time parts make the range run from the start of TglAwal's day through the
            // last second of TglAkhir's day, whatever time the DateTime arguments carry.
            string SAwal = TglAwal.ToString("yyyy/MM/dd 00:00:00");
            string SAkhir = TglAkhir.ToString("yyyy/MM/dd 23:59:59");
            // The customer text is uppercased, its single quotes are doubled and it is placed
            // inside the SQL as a substring match on the customer name. For an input of O'NEIL the
            // fragment reads like '%O''NEIL%'.
            string SPelanggan = Pelanggan.ToUpper() == ("SEMUA") ? string.Empty : "and upper(pl.nama) like'%" + Pelanggan.ToUpper().Replace("'", "''") + "%' ";
            string SGudang = Gudang.ToUpper() == ("SEMUA") ? string.Empty : "and g.nama = @Gudang ";
            // Two operator fragments exist because sale rows use alias p and return rows use alias
            // rp. Both refer to the same @Operator parameter.
            string SOperator = Operator.ToUpper() == ("SEMUA") ? string.Empty : " and p.kodeuser = @Operator ";
            string SOperator2 = Operator.ToUpper() == ("SEMUA") ? string.Empty : " and rp.kodeuser = @Operator ";
            // GetJenisTransaksi maps TUNAI to 0 and KREDIT to 1, and any other value to both.
            // Sales with statuspenjualan 2 are therefore never listed here.
            string Filter = " and p.statuspenjualan in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            string Filter2 = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // The return rows are appended by UNION unless Tipetransaksi exactly equals the
            // uppercased text "TAMPILKAN TANPA RETUR". Each return is marked with status -1 and
            // its total is negated. Tunai is set only for statusretur 2: a statusretur-2 return of
            // 50000 yields total -50000 and tunai -50000. The distinct collapses the duplicates
            // produced by joining one row per return detail line.
            string STanparetur = Tipetransaksi == ("Tampilkan tanpa retur".ToUpper()) ? string.Empty : " union select distinct rp.tanggal, rp.nomor, rp.nobukti, pl.kode || '-' || pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, "
               + " case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit,0 as kartukredit,0 as kartudebit, rp.keterangan, rp.kodeuser, coalesce(kass.nama, '') as namakas from returpenjualan rp inner join detailreturpenjualan drp on (drp.nomorreturpenjualan = rp.nomor)"
               + " inner join gudang g on (g.kode = rp.kodegudang) inner join pelanggan pl on(pl.kode= rp.kodepelanggan) INNER JOIN jenistransaksi JT ON (JT.kode = rp.kodetransaksi) left join kas as kass on kass.kode=rp.kodekas where JT.nama <> 'PENJUALAN MITRA' "
               + " and rp.statusaktif = 1 and rp.tanggal between '" + SAwal + "' and '" + SAkhir + "' " + SOperator2 + SPelanggan + SGudang + " ";
            using (var Command = new FbCommand())
            {

                Command.Connection = Conn;
                Command.CommandType = CommandType.Text;
                if (ModeForm == ("DataPenjualan"))
                {
                    // The inner union is wrapped in an outer select so that the nobukti/keterangan
                    // search and the ORDER BY apply to sales and returns together. The ORDER BY
                    // uses the output column names returned by SortFilter. An empty search text
                    // gives '%%' and matches every non-null nobukti.
                    Command.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.kode || '-' || pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total,"
                     + "p.tunai, p.kredit, p.kartukredit, p.kartudebit, p.keterangan, p.kodeuser, coalesce(kas.nama, '') as namakas from penjualan p inner join gudang g on(g.kode = p.kodegudang) inner join pelanggan pl on(pl.kode= p.kodepelanggan) "
                     + " INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) left join kas on kas.kode=p.kodekas where JT.nama <> 'PENJUALAN MITRA' and p.statusaktif = 1 " + Filter + " and p.tanggal between '" + SAwal + "' and '" + SAkhir + "' "
                     + SOperator + SGudang + SPelanggan + STanparetur + ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' "
                     + " or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortFilter(NameSorting, sort) + " ";
                    // @Gudang is added only in this mode, since the return-mode query does not
                    // contain the warehouse fragment. The parameter receives the Gudang text as
                    // passed, not uppercased.
                    if (Gudang.ToUpper() != ("SEMUA"))
                        Command.Parameters.AddWithValue("@Gudang", Gudang);
                }
                else if (ModeForm == ("DataReturPenjualan"))
                {
                    // Return-mode rows fill the sale-only money columns with zeros and carry
                    // statusretur as statuspenjualan. Customers are joined with an outer join, so
                    // a return without a customer yields a null name.
                    Command.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, pl.kode || '-' || pl.nama as namapelanggan, rp.statusretur as statuspenjualan, rp.totalharga as total, 0 as tunai, 0 as kredit, 0 as kartukredit, 0 as kartudebit, 0 as bayar, rp.keterangan, rp.kodeuser "
                     + " from returpenjualan rp inner join detailreturpenjualan drp on (drp.nomorreturpenjualan = rp.nomor) left outer join penjualan p on (p.nomor = drp.nomorpenjualan) left outer join pelanggan pl on(pl.kode = rp.kodepelanggan) "
                     + " INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama <> 'PENJUALAN MITRA' and rp.statusaktif = 1 " + Filter2 + " and rp.tanggal between '" + SAwal + "' and '" + SAkhir + "' " + SOperator2 + SPelanggan + ") rp "
                     + " where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) "
                     + " order by " + SortFilter(NameSorting, sort) + " ";
                }
                // The operator value is uppercased before binding, so it matches only kodeuser
                // values stored in uppercase.
                if (Operator.ToUpper() != ("SEMUA"))
                    Command.Parameters.AddWithValue("@Operator", Operator.ToUpper());

                using (var Reader = Command.ExecuteReader())
                {
                    // No numbers the rows 1, 2, 3… in the order the query sorted them, which is
                    // not necessarily the order of the sales numbers.
                    int No = 1;
                    while (Reader.Read())
                    {
                        var mdlTransaksiPenjualan = new TransaksiPenjualanDT();
                        mdlTransaksiPenjualan.No = No;
                        // A null tanggal is replaced by a fixed fallback date rather than left
                        // unset.
                        mdlTransaksiPenjualan.Tanggal = Reader["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(Reader["tanggal"].ToString());
                        mdlTransaksiPenjualan.Nomor = Reader["nomor"] is DBNull ? string.Empty : Reader["nomor"].ToString();
                        mdlTransaksiPenjualan.NoBukti = Reader["nobukti"] is DBNull ? string.Empty : Reader["nobukti"].ToString();
                        // A null name, which includes a concatenation in which pl.nama is null, is
                        // shown as the caller-supplied DefaultNamaJenisPelanggan.
                        mdlTransaksiPenjualan.Pelanggan = Reader["namapelanggan"] is DBNull ? DefaultNamaJenisPelanggan : Reader["namapelanggan"].ToString();
                        mdlTransaksiPenjualan.Tunai = Reader["tunai"] is DBNull ? 0 : double.Parse(Reader["tunai"].ToString());
                        // Tunai must be assigned before this line because the cash-account name is
                        // passed only when Tunai is above zero. In return mode tunai is always 0,
                        // so the namakas column, which that query does not select, is never read.
                        mdlTransaksiPenjualan.JenisTransaksi = Reader["statuspenjualan"] is DBNull ? string.Empty : PembelianRepository.StatusTransaksi(ModeForm, int.Parse(Reader["statuspenjualan"].ToString()), mdlTransaksiPenjualan.Tunai > 0 ? Reader["namakas"].ToString() : "");
                        mdlTransaksiPenjualan.Total = Reader["total"] is DBNull ? 0 : double.Parse(Reader["total"].ToString());
                        mdlTransaksiPenjualan.Kredit = Reader["kredit"] is DBNull ? 0 : double.Parse(Reader["kredit"].ToString());
                        mdlTransaksiPenjualan.KartuDebet = Reader["kartudebit"] is DBNull ? 0 : double.Parse(Reader["kartudebit"].ToString());
                        mdlTransaksiPenjualan.KartuKredit = Reader["kartukredit"] is DBNull ? 0 : double.Parse(Reader["kartukredit"].ToString());
                        mdlTransaksiPenjualan.Keterangan = Reader["keterangan"] is DBNull ? string.Empty : Reader["keterangan"].ToString();
                        mdlTransaksiPenjualan.KodeUser = Reader["KodeUser"] is DBNull ? string.Empty : Reader["KodeUser"].ToString();

                        list.Add(mdlTransaksiPenjualan);
                        No++;
                    }

                }
            }
            return list;
        }
        /// <summary>
        /// Returns the SQL list of statuspenjualan values placed inside "in (...)". Any
        /// unrecognised value, including null, selects both 0 and 1.
        /// </summary>
        private static string GetJenisTransaksi(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "TUNAI": return ("0");
                case "KREDIT": return ("1");
                default: return "0,1";
            }
        }
        /// <summary>
        /// Same as GetJenisTransaksi but for statusretur. POTONG NOTA gives 1, KEMBALI UANG gives
        /// 2, and anything else gives both.
        /// </summary>
        private static string GetJenisRetur(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "POTONG NOTA": return ("1");
                case "KEMBALI UANG": return ("2");
                default: return ("1,2");
            }
        }
        /// <summary>
        /// Builds the ORDER BY body from output column names of the list queries. Only the exact
        /// text "Descending" sorts descending; every other value, null included, sorts ascending.
        /// An unknown SortBy falls back to sorting by date.
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string Sort = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL": return " tanggal " + Sort;
                case "NOBUKTI": return " nobukti " + Sort;
                case "JENIS TRANSAKSI": return " statuspenjualan " + Sort;
                case "PELANGGAN": return " namapelanggan " + Sort;
                case "USER": return (" kodeuser " + Sort);
                default: return (" Tanggal " + Sort);

            }
        }
        /// <summary>
        /// Turns a numeric status into a display label that depends on ModeForm. A ModeForm not
        /// matched here, such as "TundaPenjualan" from GetListDataPenjualan, or a status not listed
        /// for that mode, yields "-". In the two return modes statuses 1 and 2 are the return
        /// kinds, while in the other modes -1 marks a return row.
        /// </summary>
        private static string StatusTransaksi(string ModeForm, int StatusTransaksi)
        {
            if (ModeForm == ("DataPenjualan"))
            {
                switch (StatusTransaksi)
                {
                    case 0: return ("PENJUALAN TUNAI");
                    case 1: return ("PENJUALAN KREDIT");
                    case -1: return ("RETUR PENJUALAN");
                    default: return ("-");
                }
            }
            else if (ModeForm == ("DataPembelian"))
            {
                switch (StatusTransaksi)
                {
                    case 0: return ("PEMBELIAN TUNAI");
                    case 1: return ("PEMBELIAN KREDIT");
                    case -1: return ("RETUR PEMBELIAN");
                    default: return ("-");
                }
            }
            else if (ModeForm == ("OrderPenjualan"))
            {
                switch (StatusTransaksi)
                {
                    case 0: return ("ORDER PENJUALAN (PROSES)");
                    case 1: return ("ORDER PENJUALAN (SELESAI)");
                    case -1: return ("RETUR PENJUALAN");
                    default: return ("-");
                }
            }
            else if (ModeForm == ("OrderPembelian"))
            {
                switch (StatusTransaksi)
                {
                    case 0: return ("ORDER PEMBELIAN (SELESAI)");
                    case 1: return ("ORDER PEMBELIAN (PROSES)");
                    case 2: return ("ORDER PEMBELIAN (BERTAHAP)");
                    case 3: return ("ORDER PEMBELIAN (BERTAHAP SELESAI)");
                    case -1: return ("RETUR PEMBELIAN");
                    default: return ("-");
                }
            }
            else if (ModeForm == ("DataReturPenjualan"))
            {
                switch (StatusTransaksi)
                {
                    case 1: return ("POTONGAN NOTA");
                    case 2: return ("KEMBALI UANG");
                    default: return ("-");
                }
            }
            else if (ModeForm == ("DataReturPembelian"))
            {
                switch (StatusTransaksi)
                {
                    case 1: return ("POTONGAN NOTA");
                    case 2: return ("KEMBALI UANG");
                    default: return ("-");
                }
            }
            else
            {
                return ("-");
            }
        }

        /// <summary>
        /// Counts the customer's orderpenjualan rows whose statusambil is 0. On success Status is
        /// "Berhasil" and Keterangan holds the count as text, for example "3". On any exception
        /// Status is "error" and Keterangan holds the message.
        /// </summary>
        public Pesan GetJmlBelumDiAmbil(string KodePelanggan)
        {
            Pesan mdlPesan = new Pesan();
            try
            {
                double JmlBelumDiambil = 0;
                using (var Command = new FbCommand())
                {
                    Command.CommandText = @"select count(op.nomor) as Jumlah from orderpenjualan op 
					where kodepelanggan=@KodePelanggan and op.statusambil=0";
                    Command.Connection = Conn;
                    // A null customer code is bound as an empty string, so the count is then taken
                    // for customers whose code is empty.
                    Command.Parameters.AddWithValue("@KodePelanggan", KodePelanggan ?? string.Empty);
                    using (var Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // COUNT returns one row even when nothing matches, so a customer
                            // without open orders yields "0".
                            JmlBelumDiambil = Reader["Jumlah"] is DBNull ? 0 : double.Parse(Reader["Jumlah"].ToString());
                        }
                    }
                }
                mdlPesan.Status = ("Berhasil");
                mdlPesan.Keterangan = JmlBelumDiambil.ToString();

            }
            catch (Exception ex)
            {
                mdlPesan.Status = ("error");
                mdlPesan.Keterangan = ex.Message;
            }
            return mdlPesan;
        }

        /// <summary>
        /// Runs the HAPUSRETURPENJUALAN stored procedure for one return. Callers detect success
        /// only by the returned text equalling "Berhasil"; otherwise they receive the exception
        /// message.
        /// </summary>
        public string HapusReturPenjualanToko(PenjualanDB Obj, string DefaultKodeCabang)
        {
            string Pesan;
            try
            {
                using (var Command = new FbCommand())
                {
                    Command.CommandText = "HAPUSRETURPENJUALAN";
                    Command.CommandType = CommandType.StoredProcedure;
                    Command.Connection = Conn;
                    // AddWithValue receives FbDbType.VarChar as its value argument, and the
                    // following .Value assignment replaces it with the real value.
                    Command.Parameters.AddWithValue("Nomor", FbDbType.VarChar).Value = Obj.Nomor;
                    Command.Parameters.AddWithValue("kodecabang", FbDbType.VarChar).Value = DefaultKodeCabang;
                    Command.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;
                    Command.ExecuteNonQuery();
                }
                Pesan = ("Berhasil");
            }
            catch (Exception ex) { Pesan = ex.Message; }
            return Pesan;
        }

        /// <summary>
        /// Returns a table with one kodebarang/nama row per detail line of the given sale. On any
        /// exception, including a null Nomor failing at Trim, the table is returned empty or as far
        /// as it was filled.
        /// </summary>
        public DataTable GetKodeNamaBarangPenjualan(string Nomor)
        {
            var Tb = new DataTable();
            try
            {

                string SQLCommand = string.Format(@"select dp.kodebarang, b.nama from detailPenjualan dp inner join barang b on (b.kode=dp.kodebarang) where dp.nomorPenjualan=@Nomor ");
                using (var Command = new FbDataAdapter(SQLCommand, Conn))
                {
                    Command.SelectCommand.CommandType = CommandType.Text;
                    // Nomor is trimmed before binding, so padded input still matches the stored
                    // sale number.
                    Command.SelectCommand.Parameters.AddWithValue("@Nomor", Nomor.Trim());
                    Command.Fill(Tb);
                    Command.Dispose();
                }
                return Tb;
            }
            catch (Exception)
            {
                return Tb;
            }
        }

        /// <summary>
        /// Runs the HAPUSPENJUALAN stored procedure. Obj.Keterangan is passed as the deletion note,
        /// and the result follows the same "Berhasil" or exception-message convention as
        /// HapusReturPenjualanToko.
        /// </summary>
        public string HapusPenjualanToko(PenjualanDB Obj)
        {
            string Pesan;
            try
            {
                using (var Command = new FbCommand())
                {
                    Command.CommandText = "HAPUSPENJUALAN";
                    Command.CommandType = CommandType.StoredProcedure;
                    Command.Connection = Conn;
                    Command.Parameters.AddWithValue("Nomor", FbDbType.VarChar).Value = Obj.Nomor;
                    Command.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;
                    Command.Parameters.AddWithValue("Keteranganhapus", FbDbType.VarChar).Value = Obj.Keterangan;
                    Command.ExecuteNonQuery();
                }

                Pesan = ("Berhasil");
            }
            catch (Exception ex) { Pesan = ex.Message; }
            return Pesan;
        }

        /// <summary>
        /// Lists held sales ("TundaPenjualan"), returns only ("DataReturPenjualan"), or, for any
        /// other ModeForm, non-held sales together with returns, always ordered by date and then
        /// number. Unlike GetListPenjualan, "SEMUA" is compared case-sensitively and the customer
        /// column is the plain name without its code.
        /// </summary>
        public IList<TransaksiDT> GetListDataPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan)
        {
            List<TransaksiDT> list = new List<TransaksiDT>();
            string Filter = Operator == "SEMUA" ? string.Empty : " and p.kodeuser = @Operator ";
            string Filter2 = Operator == "SEMUA" ? string.Empty : " and rp.kodeuser = @Operator ";
            using (var Command = new FbCommand())
            {
                Command.Connection = Conn;
                Command.CommandType = CommandType.Text;
                if (ModeForm == "TundaPenjualan")
                {
                    // Held sales are those with statuspenjualan 2. All branches of the case
                    // compute the same amount: (totalharga − kredit) + kartukredit + kartudebit.
                    // For totalharga 100000, kredit 40000, kartukredit 10000 and kartudebit 0,
                    // bayar is 70000.
                    Command.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total , "
                     + " case when p.statuspenjualan=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar , p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode= p.kodepelanggan) "
                     + "where p.statusaktif = 1 and p.statuspenjualan = 2 and (Upper(p.nobukti) like'%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Filter + " "
                     + " ) p order by p.tanggal, p.nomor ";

                }
                else if (ModeForm == ("DataReturPenjualan"))
                {
                    // Returns carry status -1 and bayar 0 here, and their total keeps its stored
                    // sign.
                    Command.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) "
                     + " where rp.statusaktif = 1 and (Upper(rp.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(rp.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Filter2 + " "
                     + " ) p order by p.tanggal, p.nomor ";
                }
                else
                {
                    // Every sale except held ones is combined with all active returns, and the
                    // return totals are negated so they reduce the sum of Total across the list.
                    Command.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namapelanggan, p.statuspenjualan, p.totalharga as total,"
                     + "case when p.statuspenjualan = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspenjualan = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from penjualan p left outer join pelanggan pl on(pl.kode= p.kodepelanggan) "
                     + "where p.statusaktif = 1 and p.statuspenjualan <> 2 and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Filter + " "
                     + " union"
                     + " select rp.tanggal, rp.nomor, rp.nobukti, pl.nama as namapelanggan, -1 as statuspenjualan, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpenjualan rp left outer join pelanggan pl on(pl.kode= rp.kodepelanggan) "
                     + " where rp.statusaktif = 1 and (Upper(rp.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(rp.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + Filter2 + " "
                     + " ) p order by p.tanggal, p.nomor ";
                }
                // Here the operator is bound exactly as given, without uppercasing.
                if (Operator != "SEMUA")
                    Command.Parameters.AddWithValue("@Operator", Operator);
                using (var Reader = Command.ExecuteReader())
                {
                    int No = 1;
                    while (Reader.Read())
                    {
                        var mdlTransaksiDT = new TransaksiDT();
                        mdlTransaksiDT.No = No;
                        mdlTransaksiDT.Tanggal = Reader["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(Reader["tanggal"].ToString());
                        mdlTransaksiDT.Nomor = Reader["nomor"] is DBNull ? string.Empty : Reader["nomor"].ToString();
                        mdlTransaksiDT.NoBukti = Reader["nobukti"] is DBNull ? string.Empty : Reader["nobukti"].ToString();
                        mdlTransaksiDT.Pelanggan = Reader["namapelanggan"] is DBNull ? DefaultNamaJenisPelanggan : Reader["namapelanggan"].ToString();
                        // This uses the local two-argument StatusTransaksi, so held-sale rows get
                        // "-" and combined-mode returns get the label for -1 only when ModeForm is
                        // one of the modes listed there.
                        mdlTransaksiDT.JenisTransaksi = Reader["statuspenjualan"] is DBNull ? string.Empty : StatusTransaksi(ModeForm, int.Parse(Reader["statuspenjualan"].ToString()));
                        mdlTransaksiDT.Total = Reader["total"] is DBNull ? 0 : double.Parse(Reader["total"].ToString());
                        if (ModeForm == "TundaPenjualan")
                        {
                            // Bayar is stored as text produced by NumberHelper.Separator, not as a
                            // number, and a null value becomes "0".
                            mdlTransaksiDT.Bayar = Reader["bayar"] is DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(Reader["bayar"].ToString());
                        }
                        else
                        {
                            mdlTransaksiDT.Bayar = Reader["bayar"] is DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(Reader["bayar"].ToString());
                        }
                        mdlTransaksiDT.Keterangan = Reader["keterangan"] is DBNull ? string.Empty : Reader["keterangan"].ToString();
                        mdlTransaksiDT.KodeUser = Reader["KodeUser"] is DBNull ? string.Empty : Reader["KodeUser"].ToString();

                        list.Add(mdlTransaksiDT);
                        No++;
                    }

                }
            }
            return list;
        }

    }

}
