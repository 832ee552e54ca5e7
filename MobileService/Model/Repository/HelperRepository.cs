/*
 * Builds and runs Firebird SQL for a sales, purchasing, stock and cash back end: next master
 * codes, document numbers and barcodes, duplicate-name and code-in-use checks, SETTING reads and
 * writes, menu access rights, and report query text. Most public methods catch exceptions and
 * answer with a Pesan whose Status is "Berhasil" with the result in Keterangan, or "error" with
 * the exception message. Queries get their connection from the DBConnection singleton, mostly
 * through the static Conn property. Caller-supplied table names are mostly checked by NamaObjek,
 * and most caller-supplied literals have their quotes doubled before being spliced into SQL.
 * Attendance photos go from simpanGambar through SaveResizedImage and file encryption into the
 * resources folder, and getGambar reads them back.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using RestSharp.Extensions;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;

using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IHelperRepository. Each method builds its own FbCommand or adapter per call, so
    /// calls share nothing but the connection that Conn hands out.
    /// </summary>
    public class HelperRepository : IHelperRepository
    {
        private IDbContextFbird _context;
        private QueryHelper queryHelper = new QueryHelper();

        public HelperRepository(IDbContextFbird context)
        {
            _context = context;
        }


        /// <summary>
        /// Asks the DBConnection singleton on every access. Whether the same open connection comes
        /// back each time is decided there; commands in this class never open or close it
        /// themselves.
        /// </summary>
        static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b. Null is returned unchanged, and concatenating it into the SQL then yields
        /// an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a name as a table identifier only if it starts with an ASCII letter and
        /// continues with ASCII letters, digits, _ or $. Otherwise it throws ArgumentException,
        /// which each calling method's catch turns into an error Pesan. For example KAS and
        /// MUTASI_2 pass, while 2KAS, an empty string, or a name containing a space or quote is
        /// rejected.
        /// </summary>
        private static string NamaObjek(string nama)
        {
            if (string.IsNullOrEmpty(nama) || !((nama[0] >= 'A' && nama[0] <= 'Z') || (nama[0] >= 'a' && nama[0] <= 'z'))
                || !nama.All(c => (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_' || c == '$'))
                throw new ArgumentException("Nama tabel tidak valid: " + nama);
            return nama;
        }

        /// <summary>
        /// Returns the next master code for an entity name: the PasangKodeDepan prefix plus a
        /// zero-padded number one above the highest existing suffix. JASA, PAKET and LAINLAIN are
        /// stored in BARANG, so they read BARANG but only among codes starting with their own
        /// letter. PELANGGAN codes get no letter prefix. Name matching in this method is
        /// case-sensitive, while the prefix lookup upper-cases, so a lower-case barang gets prefix
        /// B but the five-digit width of a one-letter prefix.
        /// </summary>
        public Pesan GetKodeOtomatis(string nama)
        {
            var sql = new Pesan();
            try { 
            // The prefix has two, one or zero characters, and its length decides the number width
            // whenever the target table is not BARANG.
            string namaTabel = PasangKodeDepan(nama);
            // This is the default when the table has no codes yet. BARANG-stored entities get 7
            // digits (B0000001, J0000001), two-character prefixes get 4 digits (KS0001), and the
            // rest get 5 (G00001, or 00001 for an unknown name with an empty prefix). PELANGGAN's
            // prefix 00 plus 0001 gives 000001.
            string Kode = ReplaceNamaTabel(nama) == "BARANG" ? string.Format("{0}{1}", namaTabel, "0000001") : string.Format("{0}{1}", namaTabel, namaTabel.Length == 2 ? "0001" : "00001");
            // {0} is how many trailing characters of MAX(kode) to read, {1} is the table and {2}
            // is an optional WHERE that keeps only one letter's codes inside BARANG. MAX compares
            // text, so the highest code is the newest only while all codes in a table share one
            // width.
            string str = "SELECT right(max(kode),{0}) AS kode from {1}{2} ";
            string w = string.Empty;
            // Only the four BARANG-stored entities get a filter. Without it, JASA would continue
            // after the highest code of any letter in the shared table.
            if (nama == "PAKET")
                w = " WHERE SUBSTRING(KODE from 1 for 1) = 'K' ";
            else if (nama == "JASA")
                w = " WHERE SUBSTRING(KODE from 1 for 1) = 'J' ";
            else if (nama == "BARANG")
                w = " WHERE SUBSTRING(KODE from 1 for 1) = 'B' ";
            else if (nama == "LAINLAIN")
                w = " WHERE SUBSTRING(KODE from 1 for 1) = 'L' ";
            FbCommand cmd = new FbCommand();
            cmd.Connection = Conn;
            // PELANGGAN reads six characters because its whole code is the number.
            if (ReplaceNamaTabel(nama) == "PELANGGAN")
            {
                cmd.CommandText = string.Format(str, "6", NamaObjek(ReplaceNamaTabel(nama)), w);
            }
            else
            {
                // The suffix width read here must match the default above: 7 for BARANG-stored
                // entities, otherwise 4 or 5 by prefix length.
                cmd.CommandText = string.Format(str, ReplaceNamaTabel(nama) == "BARANG" ? "7" : namaTabel.Length == 2 ? "4" : "5", NamaObjek(ReplaceNamaTabel(nama)), w);
            }
           

            var reader = cmd.ExecuteReader();
            // MAX always yields one row. On an empty table its value is NULL, which prints as
            // empty text and keeps the default code.
            reader.Read();
            if (reader[0].ToString() != string.Empty)
            {
                if (ReplaceNamaTabel(nama) == "BARANG")
                {
                    // Example: the highest J code J0000041 gives suffix 0000041, so the result is
                    // J0000042.
                    Kode = namaTabel + (int.Parse(reader[0].ToString()) + 1).ToString("0000000");
                }
                else if (ReplaceNamaTabel(nama) == "PELANGGAN")
                {
                    // Any PL inside the six characters is read as 00 before parsing. For example
                    // 000041 becomes 000042, and the result has no letter prefix.
                    Kode = (int.Parse(reader[0].ToString().Replace("PL","00")) + 1).ToString("000000");
                }
                else
                {
                    // Example for KAS: the highest code KS0007 gives suffix 0007, so the result is
                    // KS0008. For GUDANG, G00019 becomes G00020. The format pads but does not cap,
                    // so KS9999 is followed by KS10000. A non-numeric suffix makes int.Parse
                    // throw, and the error comes back in the Pesan.
                    if (namaTabel.Length == 2)
                        Kode = namaTabel + (int.Parse(reader[0].ToString()) + 1).ToString("0000");
                    else
                        Kode = namaTabel + (int.Parse(reader[0].ToString()) + 1).ToString("00000");
                }
            }
                sql.Status = "Berhasil";
                sql.Keterangan = Kode;
            }
            catch(Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Maps an entity or transaction name, case-insensitively, to its code prefix; unknown
        /// names give an empty prefix and a null name throws at ToUpper. Several prefixes are
        /// shared: PEGAWAI and PENGGAJIAN both map to PG. PELANGGAN maps to 00 rather than letters.
        /// </summary>
        private static string PasangKodeDepan(string namaTabel)
        {
            string kodedepan = string.Empty;
            switch (namaTabel.ToUpper())
            {
                case "PELANGGAN":
                    kodedepan = "00";
                    break;
                case "KAS":
                    kodedepan = "KS";
                    break;
                case "SUPPLIER":
                    kodedepan = "SP";
                    break;
                case "PEGAWAI":
                    kodedepan = "PG";
                    break;
                case "BARANG":
                    // Single-letter prefixes (B, J, K, L, G, H, D) make GetKodeOtomatis choose a
                    // five-digit suffix, except for the entities stored in BARANG, which use
                    // seven.
                    kodedepan = "B";
                    break;
                case "JASA":
                    kodedepan = "J";
                    break;
                case "PAKET":
                    kodedepan = "K";
                    break;
                case "LAINLAIN":
                    kodedepan = "L";
                    break;
                case "PRODUSEN":
                    kodedepan = "PD";
                    break;
                case "SALES":
                    kodedepan = "SL";
                    break;
                case "PEMBELIAN":
                    kodedepan = "PB";
                    break;
                case "RETURPEMBELIAN":
                    kodedepan = "RB";
                    break;
                case "PENJUALAN":
                    kodedepan = "PJ";
                    break;
                case "RETURPENJUALAN":
                    kodedepan = "RJ";
                    break;
                case "PIUTANG":
                    kodedepan = "PT";
                    break;
                case "HUTANG":
                    kodedepan = "HT";
                    break;
                case "ORDERPENJUALAN":
                    kodedepan = "OJ";
                    break;
                case "ORDERPEMBELIAN":
                    kodedepan = "OB";
                    break;
                case "KASMASUK":
                    kodedepan = "KM";
                    break;
                case "KASKELUAR":
                    kodedepan = "KK";
                    break;
                case "MUTASIKAS":
                    kodedepan = "MK";
                    break;
                case "PENYESUAIANSTOK":
                    kodedepan = "PS";
                    break;
                case "STOKOPNAME":
                    kodedepan = "SO";
                    break;
                case "TAMBAHHUTANG":
                    kodedepan = "TH";
                    break;
                case "TAMBAHPIUTANG":
                    kodedepan = "TP";
                    break;
                case "MUTASISTOK":
                    kodedepan = "MG";
                    break;
                case "MUTASIITEMTAMBAH":
                    kodedepan = "MS";
                    break;
                case "KASBON":
                    kodedepan = "KB";
                    break;
                // Shares PG with PEGAWAI. GetNoBukti puts a B in front, so pay documents start
                // with BPG.
                case "PENGGAJIAN":
                    kodedepan = "PG";
                    break;
                case "PEMBAYARANGAJI":
                    kodedepan = "BG";
                    break;
                case "GUDANG":
                    kodedepan = "G";
                    break;
                case "HEWAN":
                    kodedepan = "H";
                    break;
                case "DOKTER":
                    kodedepan = "D";
                    break;
            }
            return kodedepan;
        }

        /// <summary>
        /// Redirects JASA, PAKET and LAINLAIN to the BARANG table, where they are told apart by the
        /// first letter of KODE. Every other name, including lower-case forms of these three, is
        /// returned unchanged.
        /// </summary>
        private static string ReplaceNamaTabel(string NamaTabel)
        {
            switch (NamaTabel)
            {
                case "JASA":
                    return "BARANG";
                case "PAKET":
                    return "BARANG";
                case "LAINLAIN":
                    return "BARANG";

                default:
                    return NamaTabel;
            }
        }

        /// <summary>
        /// Builds a document number from B, the PasangKodeDepan prefix, the date as yyMMdd and a
        /// four-digit sequence equal to the count of that day's rows plus one. Example: for
        /// PENJUALAN with three sales already on that date, the result is BPJ, then the six date
        /// digits, then 0004. Because the sequence comes from COUNT rather than from the highest
        /// number, it equals the next number only while the day's rows are numbered one to the
        /// count without gaps.
        /// </summary>
        public Pesan GetNoBukti(string NamaTabel, DateTime date)
        {
            var sql = new Pesan();
            try
            {
                string nobukti = string.Empty;
                string kode = "B" + PasangKodeDepan(NamaTabel);
                // With a fixed prefix, two-digit year, month and day, numbers of one kind sort by
                // date as text.
                string Thn = date.ToString("yyMMdd");
                
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    // Cash in and cash out share TRANSAKSIKAS and are counted separately by
                    // KODETRANSAKSI, so each keeps its own daily sequence.
                    if (NamaTabel == "KASMASUK" || NamaTabel == "KASKELUAR")
                    {
                        string _kodetransaksikas = NamaTabel == "KASMASUK" ? "KS0001" : "KS0002";
                        // The day window runs from 00:00:00 to 23:59:59 of the given date, written
                        // as yyyy/MM/dd literals.
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='" + _kodetransaksikas + "' AND TANGGAL BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, "TRANSAKSIKAS");
                    }
                    else if (NamaTabel == "TAMBAHHUTANG")
                    {
                        // Added payables live in HUTANG and are counted only among rows with
                        // KODETRANSAKSI HT0002. The TAMBAHPIUTANG branch does the same in PIUTANG
                        // with PT0002.
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='HT0002' AND TANGGAL BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, "HUTANG");
                    }
                    else if (NamaTabel == "TAMBAHPIUTANG")
                    {
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE KODETRANSAKSI='PT0002' AND TANGGAL BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, "PIUTANG");
                    }
                    else if (NamaTabel == "MUTASISTOK")
                    {
                        // Stock transfers are dated by TGLKIRIM rather than TANGGAL.
                        // MUTASIITEMTAMBAH counts the same MUTASISTOK rows, so both draw on one
                        // daily count while keeping their own prefixes.
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TGLKIRIM BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, NamaTabel);
                    }
                    else if (NamaTabel == "MUTASIITEMTAMBAH")
                    {
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TGLKIRIM BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, "MUTASISTOK");
                    }
                    else
                    {
                        // Any other name is used as the table itself, after NamaObjek rejects
                        // anything that is not a plain identifier.
                        string _query = "SELECT COUNT(NOMOR) AS KODE FROM {0} WHERE TANGGAL BETWEEN '" + date.ToString("yyyy/MM/dd 00:00:00") + "' AND '" + date.ToString("yyyy/MM/dd 23:59:59") + "' ";
                        cmd.CommandText = string.Format(_query, NamaObjek(NamaTabel));
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        // COUNT always returns a row, so a day with no documents goes through this
                        // branch with 0 and gets 0001.
                        if (reader.Read())
                        {
                            // Format 0000 pads but does not cap: the day's ten-thousandth document
                            // gets a five-digit sequence.
                            nobukti = kode + Thn + (int.Parse(reader[0].ToString()) + 1).ToString("0000");
                        }
                        else
                            nobukti = kode + Thn + "0001";
                    }
                }
                   
                sql.Status = "Berhasil";
                sql.Keterangan = nobukti;
            }
            catch(Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Reports "true" when a row other than the one being edited already has the given name,
        /// compared case-insensitively. namaUbah is the record's current name. For
        /// baseStatusJBarang Muser, the KodeUser column is compared instead of Nama. For Barang,
        /// Jasa or Paket, the search is limited to rows whose STATUS equals
        /// StatusHelper.StatusBarang for that kind.
        /// </summary>
        public Pesan CekNama(string namaTabel, string nama, string namaUbah, string baseStatusJBarang)
        {
            var sql = new Pesan();
            try { 
            string val1 = "false";
            string strStatus = string.Empty;
            if (baseStatusJBarang == "Barang" || baseStatusJBarang == "Jasa" || baseStatusJBarang == "Paket")
                strStatus = " AND STATUS='" + StatusHelper.StatusBarang(baseStatusJBarang).ToString() + "'";
            string namaStr = baseStatusJBarang == "Muser" ? "KodeUser" : "Nama";
            // Quotes are doubled inline here, and a null nama or namaUbah throws at ToUpper, which
            // comes back as an error Pesan. Example: nama Kopi with namaUbah kopi gives
            // UPPER(Nama) = 'KOPI' AND UPPER(Nama) <> 'KOPI', which never matches. Saving a record
            // under its own name therefore answers false.
            string strSql = string.Format("SELECT {0} nama FROM {1} WHERE UPPER({2}) = '" + nama.ToUpper().Replace("'", "''") + "' AND UPPER({3}) <> '" + namaUbah.ToUpper().Replace("'", "''") + "'" + strStatus, namaStr, NamaObjek(namaTabel), namaStr, namaStr);
            FbCommand cmd = new FbCommand();
            cmd.Connection = Conn;
            cmd.CommandText = strSql;
            var reader = cmd.ExecuteReader();
            // Only whether a first row exists matters; the reader is not scanned further.
            if (reader.Read())
            {
                val1 = "true";
            }
                sql.Status = "Berhasil";
                sql.Keterangan = val1;
            }
            catch(Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Asks the stored procedure cekkodedigunakan whether a code is referenced. The answer is
        /// "true" when the procedure's first row has a non-null kode column. It is "false" when
        /// that column is NULL or no row comes back.
        /// </summary>
        public Pesan CekKodeDigunakan(string KodeTransaksi, string Cari, string NamaTabel)
        {
            var sql = new Pesan();
            try
            {
                string nilai = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "cekkodedigunakan";
                    cmd.Connection = Conn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Each parameter's final value is set by the .Value assignment: KodeTransaksi,
                    // Cari and NamaTabel in that order.
                    cmd.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = KodeTransaksi;
                    cmd.Parameters.AddWithValue("cari", FbDbType.VarChar).Value = Cari;
                    cmd.Parameters.AddWithValue("namatabel", FbDbType.VarChar).Value = NamaTabel;


                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            nilai = dr["kode"] is DBNull ? "false" : "true";
                        }
                    }
                }

                sql.Status = "Berhasil";
                sql.Keterangan = nilai;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Returns, without running it, the SELECT text that prints one document identified by
        /// NoBukti, chosen by enumPrint. An unrecognised enumPrint leaves the text empty yet still
        /// reports Berhasil. None returns the text Not Selected SQL, also with Berhasil, so callers
        /// must check the text as well as Status.
        /// </summary>
        public Pesan StrSQL(string NoBukti,string enumPrint)
        {
            var sql = new Pesan();
            try { 
            string str = string.Empty;
            switch (enumPrint)
            {
                case "NotaPenjualan":
                    // Gives one row per sale detail. Grouping includes dp.id, so each SUM covers a
                    // single detail line, identical items stay on separate lines, and rows come in
                    // entry order. Customer and customer type are left outer joins, so a sale
                    // without a customer still prints, with null customer columns.
                    str = @"
                        select
                            pj.nomor, pl.kode, pl.nama as namapelanggan,
                            pl.alamat as alamatpelanggan, pl.telp,
                            dp.kodebarang, b.nama as namabarang,
                            sum(dp.jumlah) as Jumlah, pj.uangmukaorder,
                            sb.nama as satuan, dp.hargajual,
                            sum(dp.diskonpersen) as diskonpersen,
                            sum(dp.diskonitem) as diskonitem,
                            sum(dp.diskontotal) as diskontotal,
                            Sum(dp.jumlahharga) as jumlahharga,
                            pj.subtotal, pj.kembali, pj.potonganrp,
                            pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai,
                            (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar,
                            pj.statuspenjualan, jp.nama as namajenispelanggan,
                            pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode,
                            dp.serial, b.statushargajual, dp.idsatuan
                        from detailpenjualan dp
                        inner join barang b on(b.kode = dp.kodebarang)
                        inner join satuanbarang sb on(sb.id = dp.idsatuan)
                        inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                        left outer join pelanggan pl on(pl.kode= pj.kodepelanggan)
                        left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                        where pj.nomor= '" + EscapeSql(NoBukti) + @"'
                        group by
                            dp.id, pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp,
                            dp.kodebarang, b.nama, sb.nama, dp.hargajual, pj.subtotal,
                            pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain, pj.kredit,
                            pj.tunai, pj.kartukredit, pj.kartudebit, pj.statuspenjualan,
                            jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode,
                            pj.uangmukaorder, dp.serial, b.statushargajual, dp.idsatuan
                        order by dp.id";
                    break;
                case "NotaPenjualanEmas":
                    // Gold sale note: Jumlah is the summed weight, and the item name comes from
                    // detailbarcodeemas through the line's gold barcode. All joins are inner, so a
                    // sale without a matching customer, customer type or gold barcode returns no
                    // rows.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, dbe.nama as namabarang, sum(dp.berat) as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspenjualan, jp.nama as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, dp.barcodeemas, dp.kadaremas, dp.ongkos from detailpenjualan dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join penjualan pj on(pj.nomor = dp.nomorpenjualan) inner join pelanggan pl on(pl.kode= pj.kodepelanggan) inner join jenispelanggan jp on(jp.id= pl.idjenispelanggan) inner join detailbarcodeemas dbe on (dbe.barcode=dp.barcodeemas) where pj.nomor= '" + EscapeSql(NoBukti) + "' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, dbe.nama, sb.nama, dp.hargajual, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.kartukredit, pj.kartudebit, pj.statuspenjualan, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, dp.barcodeemas, dp.kadaremas, dp.ongkos ";
                    break;
                case "NotaReturPenjualan":
                    // Return note shaped like the sales note so the same column names serve one
                    // layout. kembali and kredit are fixed at 0, tunai and Bayar both carry
                    // totalharga, and the return date also fills jatuhtempo.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,0 as kredit, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, pj.statusretur, '' as StatusPenjualan, jp.nama as namajenispelanggan, pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode from detailreturpenjualan dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join returpenjualan pj on(pj.nomor = dp.nomorreturpenjualan) inner join pelanggan pl on(pl.kode= pj.kodepelanggan) inner join jenispelanggan jp on(jp.id= pl.idjenispelanggan) where pj.nomor= '" + EscapeSql(NoBukti) + "' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargajual, pj.subtotal, pj.potonganrp, pj.ppnrp, pj.biayalain, jp.nama, pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode ";
                    break;
                case "NotaReturPembelian":
                    // Purchase return note reusing the sales column names: supplier data fills the
                    // pelanggan columns, the item's hargabeli1 is shown as hargajual, and
                    // namajenispelanggan is empty text.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, sb.nama as satuan, dp.hargabeli2, b.hargabeli1 as hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,0 as kredit, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, pj.statusretur, '' as StatusPenjualan, '' as namajenispelanggan, pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode from detailreturpembelian dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join returpembelian pj on(pj.nomor = dp.nomorreturpembelian) inner join supplier pl on(pl.kode = pj.kodesupplier) where pj.nomor = '" + EscapeSql(NoBukti) + "' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargabeli2, pj.subtotal, pj.potonganrp, pj.ppnrp, pj.biayalain, pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode, hargajual";
                    break;
                case "NotaPembelian":
                    // Purchase note without grouping, one row per detail line. hargabeli is
                    // aliased hargajual and statuspembelian is aliased statuspenjualan. The
                    // customer type is the constant Umum, and kembali repeats kredit.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp,dp.kodebarang, b.nama as namabarang, dp.jumlah, sb.nama as satuan, dp.hargabeli as hargajual, dp.diskonpersen, 'Umum' as namajenispelanggan,dp.diskonitem, dp.diskontotal, dp.jumlahharga as jumlahharga, pj.subtotal, pj.kredit as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspembelian as statuspenjualan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode from detailpembelian dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join pembelian pj on(pj.nomor = dp.nomorpembelian) left outer join supplier pl on(pl.kode= pj.kodesupplier) where pj.nomor= '" + EscapeSql(NoBukti) + "' ";
                    break;
                case "NotaOrderPenjualan":
                    // Sales order note: Bayar is only tunai, statusambil is reported as
                    // statuspenjualan, and jamtargetselesai as tgltargetselesai.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, (pj.tunai) as Bayar, pj.statusambil as statuspenjualan, jp.nama as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai as tgltargetselesai from detailorderpenjualan dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join orderpenjualan pj on(pj.nomor = dp.nomororderpenjualan) left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan) where pj.nomor= '" + EscapeSql(NoBukti) + "' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargajual, pj.subtotal, kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.statusambil, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai ";
                    break;
                case "NotaOrderPembelian":
                    // Purchase order note: statuspenjualan is fixed at 0, the customer type is the
                    // constant UMUM, and supplier fields fill the pelanggan columns.
                    str = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, 0 as statuspenjualan, dp.jumlah, sb.nama as satuan, dp.hargabeli as hargajual, dp.diskonpersen, dp.diskonitem, dp.diskontotal, dp.jumlahharga as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain, (pj.tunai) as Bayar, pj.tunai, pj.kredit, pj.statusorder, 'UMUM' as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode from detailorderpembelian dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join orderpembelian pj on(pj.nomor = dp.nomororderpembelian) left outer join supplier pl on(pl.kode= pj.kodesupplier) where pj.nomor='" + EscapeSql(NoBukti) + "' ";
                    break;
                case "SlipGaji":
                    // Pay slip with one row per pay component of the PENGGAJIAN whose NOMOR equals
                    // NoBukti. It carries employee name, position, pay month and week, and
                    // DP.POSISI for the layout.
                    str = "SELECT P.NOBUKTI, PG.NAMA AS NAMAPEGAWAI, J.NAMA AS NAMAJABATAN, P.BULANGAJI, P.MINGGUGAJI, KG.NAMA AS NAMAKOMPONENGAJI, DP.JUMLAH, DP.POSISI FROM DETAILPENGGAJIAN DP INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN J ON(J.ID = PG.IDJABATAN) INNER JOIN KOMPONENGAJI KG ON (KG.ID = DP.IDKOMPONEN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + "'";
                    break;
                case "RekapPenjualan":
                    str = "SELECT P.NOBUKTI, PG.NAMA AS NAMAPEGAWAI, J.NAMA AS NAMAJABATAN, P.BULANGAJI, P.MINGGUGAJI, KG.NAMA AS NAMAKOMPONENGAJI, DP.JUMLAH, DP.POSISI, b.barcode FROM DETAILPENGGAJIAN DP INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN) INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN J ON(J.ID = PG.IDJABATAN) INNER JOIN KOMPONENGAJI KG ON (KG.ID = DP.IDKOMPONEN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + "'";
                    break;
                case "NotaSuratJalan":
                    // Delivery note from a sale: only a sale with STATUSAKTIF = 1 is returned. It
                    // lists item names, quantities and units without prices.
                    str = "SELECT P.NOMOR, P.NOBUKTI, P.TANGGAL, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT, PL.TELP, B.NAMA AS NAMABARANG, DP.JUMLAH, SB.NAMA AS NAMASATUAN, P.KETERANGAN FROM DETAILPENJUALAN DP INNER JOIN PENJUALAN P ON(P.NOMOR = DP.NOMORPENJUALAN) INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.STATUSAKTIF = 1 AND P.NOMOR = '" + EscapeSql(NoBukti) + "' ";
                    break;
                case "NotaSuratJalanOrder":
                    // Delivery note from a sales order. Unlike the sale variant, it has no
                    // STATUSAKTIF filter.
                    str = "SELECT P.NOMOR, P.NOBUKTI, P.TANGGAL, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT, PL.TELP, B.NAMA AS NAMABARANG, DP.JUMLAH, SB.NAMA AS NAMASATUAN, P.KETERANGAN FROM DETAILORDERPENJUALAN DP INNER JOIN ORDERPENJUALAN P ON(P.NOMOR = DP.NOMORORDERPENJUALAN) INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + "' ";
                    break;
                case "None":
                    str = "Not Selected SQL";
                    break;
            }
                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Answers "true" or "false" for whether the user's type may perform the action named by
        /// Base (Hapus, Lihat, Ubah or Tambah) on the menu item named NamaMenuAnak. The user type
        /// comes from MUSER by KODEUSER, and the menu id from MENUANAK by name. A missing HAKAKSES
        /// row, a NULL flag or a flag of 0 all give false; any other flag value gives true. Any
        /// other Base leaves the answer false without querying.
        /// </summary>
        public Pesan GetAksesButton(string NamaMenuAnak, string Base, string defaultKodeUser)
        {
            var sql = new Pesan();
            try { 
                    string A = "false";
                    using (var CMD = new FbCommand())
                    {
                        CMD.CommandType = CommandType.Text;
                        CMD.Connection = Conn;
                        // The four branches differ only in which HAKAKSES flag column they read.
                        // Only the first matching row is used.
                        if (Base == "Hapus")
                        {
                            CMD.CommandText = "SELECT  H.STATUSHAPUS FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= '" + EscapeSql(defaultKodeUser) + "') AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= '" + EscapeSql(NamaMenuAnak) + "') ";
                            using (FbDataReader Dr = CMD.ExecuteReader())
                            {
                                if (Dr.Read())
                                {
                                    // Example: STATUSHAPUS 1 gives true; 0 or NULL gives false.
                                    A = Dr["STATUSHAPUS"] is DBNull ? "false" : Dr["STATUSHAPUS"].ToString() == "0" ? "false" : "true";
                                }
                            }
                        }
                        else if (Base == "Lihat")
                        {
                            CMD.CommandText = "SELECT  H.STATUSLIHAT FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= '" + EscapeSql(defaultKodeUser) + "') AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= '" + EscapeSql(NamaMenuAnak) + "') ";
                            using (FbDataReader Dr = CMD.ExecuteReader())
                            {
                                if (Dr.Read())
                                {
                                    A = Dr["STATUSLIHAT"] is DBNull ? "false" : Dr["STATUSLIHAT"].ToString() == "0" ? "false" : "true";
                                }
                            }
                        }
                        else if (Base == "Ubah")
                        {
                            CMD.CommandText = "SELECT  H.STATUSUBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= '" + EscapeSql(defaultKodeUser) + "') AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= '" + EscapeSql(NamaMenuAnak) + "') ";
                            using (FbDataReader Dr = CMD.ExecuteReader())
                            {
                                if (Dr.Read())
                                {
                                    A = Dr["STATUSUBAH"] is DBNull ? "false" : Dr["STATUSUBAH"].ToString() == "0" ? "false" : "true";
                                }
                            }
                        }

                        else if (Base == "Tambah")
                        {
                            CMD.CommandText = "SELECT  H.STATUSTAMBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= '" + EscapeSql(defaultKodeUser) + "') AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= '" + EscapeSql(NamaMenuAnak) + "') ";
                            using (FbDataReader Dr = CMD.ExecuteReader())
                            {
                                if (Dr.Read())
                                {
                                    A = Dr["STATUSTAMBAH"] is DBNull ? "false" : Dr["STATUSTAMBAH"].ToString() == "0" ? "false" : "true";
                                }
                            }
                        }
                    }
                    sql.Status = "Berhasil";
                    sql.Keterangan = A;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Returns, without running it, the SQL for a period recap chosen by enumPrint. None
        /// becomes an error Pesan carrying Not Selected SQL. Any other unknown value gives empty
        /// text with Berhasil.
        /// </summary>
        public Pesan StrSQLRekap(DateTime Date1, DateTime Date2, string User, string enumPrint)
        {
            var sql = new Pesan();
            try { 
            string str = string.Empty;
            switch (enumPrint)
            {
                case "RekapPenjualan":
                    // Combines active sales with STATUSPENJUALAN other than 2, from the start of
                    // Date1 to the end of Date2, with negated returns from the same range. The
                    // outer TOTAL is recomputed from the four payment columns. Returns with
                    // STATUSRETUR 2 are subtracted from TUNAI; other returns add zero to every
                    // column. Example: sales tunai 100 and kredit 50, a status-2 return of 20 and
                    // a status-1 return of 10 give TUNAI 80, KREDIT 50, TOTAL 130.
                    str = "SELECT SUM(TUNAI) AS TUNAI, SUM(KREDIT) AS KREDIT, SUM(KARTUDEBIT) AS KARTUDEBIT, SUM(KARTUKREDIT) AS KARTUKREDIT, SUM(TUNAI + KREDIT + KARTUDEBIT + KARTUKREDIT) AS TOTAL FROM (SELECT SUM(PENJUALAN.TUNAI) AS TUNAI, SUM(PENJUALAN.KREDIT) AS KREDIT, SUM(PENJUALAN.KARTUDEBIT) AS KARTUDEBIT, SUM(PENJUALAN.KARTUKREDIT) AS KARTUKREDIT, SUM(PENJUALAN.TOTALHARGA) AS TOTAL FROM PENJUALAN WHERE PENJUALAN.STATUSAKTIF = 1 AND PENJUALAN.STATUSPENJUALAN <> 2 AND PENJUALAN.TANGGAL BETWEEN '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' UNION ALL SELECT CASE WHEN RETURPENJUALAN.STATUSRETUR = 2 THEN SUM(RETURPENJUALAN.TOTALHARGA) * -1 ELSE 0 END AS TUNAI, 0 AS KREDIT, 0 AS KARTUDEBIT, 0 AS KARTUKREDIT, SUM(RETURPENJUALAN.TOTALHARGA) * -1 AS TOTAL FROM RETURPENJUALAN WHERE RETURPENJUALAN.STATUSAKTIF = 1 AND RETURPENJUALAN.TANGGAL BETWEEN '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' GROUP BY RETURPENJUALAN.STATUSRETUR) ";
                    break;
                case "TutupTransaksiKas":
                    // Cash session closing: matches tutuptransaksi on the exact timestamp Date1,
                    // to the second, and on the user. selisihkas is actual minus recorded cash,
                    // and sisasaldo is actual cash minus the amount deposited. Date2 does not take
                    // part here.
                    str = "select  pk.jumlahtercatat,pk.jumlahsebenarnya,(pk.jumlahsebenarnya-pk.jumlahtercatat) as selisihkas, tt.jumlahsetor, (tt.jumlahsebenarnya-tt.jumlahsetor) as sisasaldo,k1.nama as NamaKas1,k2.nama NamaKas2 from tutuptransaksi tt inner join mutasikas mk on (mk.nomor=tt.nomormutasikas) inner join perhitungankas pk on (pk.nomor=tt.nomorperhitungankas) inner join kas k1 on (k1.kode=mk.kodekas1) inner join kas k2 on(k2.kode=mk.kodekas2) where tt.tanggal='" + Date1.ToString("yyyy/MM/dd HH:mm:ss") + "' and tt.kodeuser='" + EscapeSql(User) + "'";
                    break;
                case "None":
                    throw new Exception("Not Selected SQL");
            }
                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Runs the given query, loads the whole result into a DataTable and returns its row count
        /// as text, e.g. "42". All rows are read into memory to obtain the count.
        /// </summary>
        public Pesan GetPanjangDataQuery(string query)
        {
            var sql = new Pesan();
            try
            {
                Double restultnilai = 0;
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Takes the connection straight from the singleton, the same getter Conn
                    // calls.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = query;

                    using (var reader = cmd.ExecuteReader())
                    {
                        var table = new DataTable();
                        table.Load(reader);
                        restultnilai = table.Rows.Count;
                    }
                }

                sql.Status = "Berhasil";
                sql.Keterangan = restultnilai.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Returns SQL text for a cash transaction note: one row per detailtransaksikas line, with
        /// its account name, the cash account name and the header total. Judul comes back as a
        /// constant judul column, so the printout carries the caller's title.
        /// </summary>
        public Pesan StrSQLKasMasuk(string Nobukti, string enumPrint, string Judul)
        {
            var sql = new Pesan();
            try
            {

                string str = string.Empty;
                switch (enumPrint)
                {
                    case "NotaKasMasuk":
                        str = "select '" + EscapeSql(Judul) + "' as judul, tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.nomor = '" + EscapeSql(Nobukti) + "' ";
                        break;
                    // None becomes an error Pesan. Any other unknown enumPrint gives empty text
                    // with Berhasil.
                    case "None":
                        throw new Exception("Not Selected SQL");
                }
                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Reads the serial number setting and answers "true" or "false" from the first character
        /// of the registration text decrypted from it. A missing setting row, or a decryption that
        /// yields empty text, answers "true". Text whose first character is not 0 answers "false",
        /// and text starting with 0 answers "true".
        /// </summary>
        public Pesan GetTrialVersiApp()
        {
            var sql = new Pesan();
            try
            {
                string str = "true";
                var cmd = new FbCommand();
                // The serial sits under the SETTING code that GetKodeSetting returns for
                // SerialNumber.
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(CymeNo.Helper.Enums.KodeSettings.SerialNumber) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    var SN = Dr["NIlai"] is DBNull ? string.Empty : Dr["NIlai"].ToString();
                    // The stored serial must have at least five dash-separated groups. With fewer,
                    // including an empty or NULL value, the indexing below throws and the caller
                    // gets an error Pesan. Groups after the fifth are ignored.
                    string[] CipherString = SN.Split('-');
                    string CstringSN = CipherString[0] + CipherString[1] + CipherString[2] + CipherString[3] + CipherString[4];
                    // The company name and address settings are stored encrypted. Their decrypted
                    // forms together become the key that Decrypt uses for the serial.
                    string namaper = CymeNo.Helper.EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string alamatper = CymeNo.Helper.EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    // The joined groups are converted from hex to a string, which Decrypt then
                    // reads as base64. Any failure inside Decrypt yields an empty RegNo rather
                    // than an exception.
                    string RegNo = Decrypt(namaper, alamatper, CymeNo.Helper.RexConverterHelper.ConvertHexToString(CstringSN), true);
                    if (RegNo == string.Empty)
                        str = "true";
                    else
                    {
                        // Only the first character is inspected. The rest of the decrypted text
                        // does not affect the answer.
                        if (RegNo.Substring(0, 1) != "0")
                            str = "false";
                        else
                            str = "true";
                    }
                }
                else
                    str = "true";

                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Decodes the serial the same way as GetTrialVersiApp but returns the decrypted
        /// registration text itself. 0001 is returned only when the serial setting row is missing,
        /// and a failed decryption returns empty text with Berhasil.
        /// </summary>
        public Pesan GetIDVersiApp()
        {
            var sql = new Pesan();
            try
            {
                string str = "0001";
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(CymeNo.Helper.Enums.KodeSettings.SerialNumber) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    var SN = Dr["NIlai"] is DBNull ? string.Empty : Dr["NIlai"].ToString();
                    string[] CipherString = SN.Split('-');
                    string CstringSN = CipherString[0] + CipherString[1] + CipherString[2] + CipherString[3] + CipherString[4];
                    string namaper = CymeNo.Helper.EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string alamatper = CymeNo.Helper.EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    string RegNo = Decrypt(namaper, alamatper, CymeNo.Helper.RexConverterHelper.ConvertHexToString(CstringSN), true);
                    str = RegNo;
                }

                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Runs a SETTING lookup on every read and returns the raw stored value, or empty text when
        /// the row is missing or NULL. Reading the property twice queries twice.
        /// </summary>
        public static string NamaPerusahaan
        {
            get
            {
                string s = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(CymeNo.Helper.Enums.KodeSettings.NamaPerusahaan) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                    s = Dr["NIlai"] is DBNull ? string.Empty : Dr["NIlai"].ToString();
                else
                    s = string.Empty;
                return s;
            }
        }

        /// <summary>
        /// Same lookup as NamaPerusahaan, using the address setting code.
        /// </summary>
        public static string AlamatPerusahaan
        {
            get
            {
                string s = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + GetKodeSetting(CymeNo.Helper.Enums.KodeSettings.AlamatPerusahaan) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                    s = Dr["NIlai"] is DBNull ? string.Empty : Dr["NIlai"].ToString();
                else
                    s = string.Empty;
                return s;
            }
        }

        /// <summary>
        /// Decrypts base64 ciphertext with TripleDES in ECB mode with PKCS7 padding, keyed by the
        /// UTF-8 bytes of NamaPerusahaan followed by alamatperusahaan. With useHashing, the key is
        /// the 16-byte MD5 of that text, a length TripleDES accepts. Without it, the raw bytes must
        /// be exactly 16 or 24 long. Any failure, such as bad base64, a wrong key length or bad
        /// padding from a different key, returns an empty string instead of throwing.
        /// </summary>
        public static string Decrypt(string NamaPerusahaan, string alamatperusahaan, string cipherString, bool useHashing)
        {
            try
            {
                byte[] keyArray;
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                string key = NamaPerusahaan + alamatperusahaan;
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);
                var tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tdes.CreateDecryptor();
                // TransformFinalBlock processes the whole ciphertext in one call and strips the
                // padding. A different key usually shows up here as a padding error, which the
                // catch turns into empty text.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a KodeSettings enum value to its three-character SETTING code, grouped by leading
        /// letter (P, T, S, D, E, Q, I). Unlisted values give an empty code. The string overload
        /// below knows more names, so a name added only there resolves to empty text here.
        /// </summary>
        public static string GetKodeSetting(CymeNo.Helper.Enums.KodeSettings Kode)
        {
            var str = string.Empty;
            switch (Kode)
            {
                case CymeNo.Helper.Enums.KodeSettings.NamaPerusahaan:
                    str = "P01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.AlamatPerusahaan:
                    str = "P02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TelpPerusahaan:
                    str = "P03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Fax:
                    str = "P04";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.WebSite:
                    str = "P05";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Email:
                    str = "P06";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LogoPerusahaan:
                    str = "P07";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.JenisAplikasi:
                    str = "P08";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TAT:
                    str = "P09";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SerialNumber:
                    str = "P10";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.NPWP:
                    str = "P11";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.NoPKP:
                    str = "P12";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.DefaultKodeGudang:
                    str = "P13";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.VersiAplikasi:
                    str = "P14";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SettingCabang:
                    str = "P15";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TanggalAwalProgram:
                    str = "T01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PeriodeAwal:
                    str = "T02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PeriodeAkhir:
                    str = "T03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.IzinkanTransaksi:
                    str = "S01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.KasMinus:
                    str = "S02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.GajiPermenit:
                    str = "S03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilHargaPokok:
                    str = "S04";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilModeBarang:
                    str = "S05";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangPeringatanStokMinimal:
                    str = "S06";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanFocusEnter:
                    str = "S07";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanOpsiDiskon:
                    str = "S08";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanJenisPelanggan:
                    str = "S09";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanJenisBayar:
                    str = "S10";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanBiayaKirim:
                    str = "S11";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanPesanSimpan:
                    str = "S12";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanPesanBarangYgSama:
                    str = "S13";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanPesanCetakNota:
                    str = "S14";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanPesanStokMinimal:
                    str = "S15";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanIzinkanMenambahBarangYgSama:
                    str = "S16";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli:
                    str = "S17";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanTampilGambarBarang:
                    str = "S18";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanDefaultJumlahJual:
                    str = "S19";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanDecimalPlace:
                    str = "S20";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianOpsiDiskon:
                    str = "S21";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianJenisBayar:
                    str = "S22";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual:
                    str = "S23";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainJenisPajak:
                    str = "S24";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainHutangJatuhTempoHari:
                    str = "S25";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainPiutangJatuhTempoHari:
                    str = "S26";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainAktifPeringatanHutang:
                    str = "S27";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainAktifPeringatanPiutang:
                    str = "S28";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainDefaultPpn:
                    str = "S29";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianTampilExpired:
                    str = "S30";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainIzinkanInputSaldo:
                    str = "S31";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainIzinkanKasMinus:
                    str = "S32";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum:
                    str = "S33";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainTampilkanSaldoAwalMaster:
                    str = "S34";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainTanggalLebihBesar:
                    str = "S35";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanModePembayaran:
                    str = "S36";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianModePembayaran:
                    str = "S37";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainRekamMedisTglKembaliTempoHari:
                    str = "S38";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali:
                    str = "S39";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainDefaultGudangTukarTambah:
                    str = "S40";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi:
                    str = "S41";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilkanMultiSatuanPadaPencarian:
                    str = "S42";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianTampilkanPesanHargaBeliBerubah:
                    str = "S43";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangPeringatanExpiredDate:
                    str = "S44";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangExpiredDateHari:
                    str = "S45";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanIzinkanJumlahNol:
                    str = "S46";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanIzinkanUmumBisaKredit:
                    str = "S47";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.LainLainNotifikasiExpiredDateTerbaru:
                    str = "S48";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilkanKeteranganMultiSatuan:
                    str = "S49";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar:
                    str = "S50";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanIzinkanMengubahJumlahHarga:
                    str = "S51";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangAktifkanKunciStok:
                    str = "S52";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanAktifkanDeposit:
                    str = "S53";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilkanRakPadaPencarian:
                    str = "S54";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.BarangTampilkanSupplierPadaPencarian:
                    str = "S55";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianAktifkanDeposit:
                    str = "S56";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PembelianTampilanHargaBeli:
                    str = "S57";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.PenjualanBatasiOrderPelanggan:
                    str = "S58";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Header1:
                    str = "D01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Header2:
                    str = "D02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Header3:
                    str = "D03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Footer1:
                    str = "D04";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Footer2:
                    str = "D05";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Footer3:
                    str = "D06";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Footer4:
                    str = "D07";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Footer5:
                    str = "D08";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Header4:
                    str = "D09";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.Header5:
                    str = "D10";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanLogo:
                    str = "D11";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanUserPadaNota:
                    str = "D12";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanTanggalCetak:
                    str = "D13";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanAlamatPelanggan:
                    str = "D14";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanTeleponPelanggan:
                    str = "D15";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanKeteranganHemat:
                    str = "D16";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.DefaultHeaderNamaPerusahaan:
                    str = "D17";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.DefaultHeaderAlamatPerusahaan:
                    str = "D18";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.DBVersi:
                    str = "D19";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.AppVersi:
                    str = "D20";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanKeteranganNota:
                    str = "D21";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanSaldoHutangPiutangNota:
                    str = "D22";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanPersenDiskonPadaNota:
                    str = "D23";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.TampilkanHargaPadaNotaOrderPenjualan:
                    str = "D24";
                    break;

                // The E and Q codes continue after the D block, in the same order as the string
                // overload, so both overloads give each shared name the same code.
                case CymeNo.Helper.Enums.KodeSettings.EmasHarga24K:
                    str = "E01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.EmasSelisih:
                    str = "E02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.RangeKadarAtas:
                    str = "E03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.RangeKadarBawah:
                    str = "E04";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPSettingPoin:
                    str = "Q01";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPHitungPoinBerdasarkan:
                    str = "Q02";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPHitungSetiapKelipatanFaktur:
                    str = "Q03";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPNilaiPoin:
                    str = "Q04";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPBerlakuUntukSemuaItem:
                    str = "Q05";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPBerlakuUntukSemuaJenisPelanggan:
                    str = "Q06";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPPeriodePoinAwal:
                    str = "Q07";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPPeriodePoinAkhir:
                    str = "Q08";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPPeriodeTukarAwal:
                    str = "Q09";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.SPPeriodeTukarAkhir:
                    str = "Q10";
                    break;
                case CymeNo.Helper.Enums.KodeSettings.IDCloud:
                    str = "I01";
                    break;
                default:
                    str = string.Empty;
                    break;

            }
            return str;

        }

        /// <summary>
        /// Counts rows with statusaktif = 1 in the named table, after NamaObjek validation, and
        /// returns the number as text, e.g. "17".
        /// </summary>
        public Pesan GetJmlTransaksi(string NamaTabel)
        {
            var sql = new Pesan();
            try { 
            double val1 = 0;
            var cmd = new FbCommand();
            cmd.CommandText = string.Format("select Count(*) as jmltransaksi from {0} where statusaktif =1 ", NamaObjek(NamaTabel));
            cmd.Connection = Conn;
            var Dr = cmd.ExecuteReader();
            if (Dr.Read())
            {
                double str = Dr["jmltransaksi"] is DBNull ? 0 : double.Parse(Dr["jmltransaksi"].ToString());
                val1 = str;
            }
                sql.Status = "Berhasil";
                sql.Keterangan = val1.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// Fills and returns a DataTable from any SELECT text. Unlike most methods here, it has no
        /// catch, so database errors reach the caller.
        /// </summary>
        public DataTable PrintAll(string query)
        {
            var dt = new DataTable();
            string strtarik = query;
            using (var Da = new FbDataAdapter(strtarik, DBConnection.GetInstance().GetConnection()))
            {
                Da.SelectCommand.CommandType = CommandType.Text;
                Da.Fill(dt);
                Da.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Lists deletion log entries with their transaction type name, for either the PJ codes or
        /// the PB codes. TipeMenu must be PENJUALAN or PEMBELIAN. Any other value leaves the IN
        /// list empty, which Firebird rejects, and the exception is not caught here.
        /// </summary>
        public DataTable GetLog(string TipeMenu)
        {
            string KodeTransaksi = "";
            if (TipeMenu == "PENJUALAN")
                KodeTransaksi = "'PJ0001','PJ0002','PJ0003','PJ0004','PJ0005','PJ0006','PJ0007','PJ0008','PJ0009','PJ00010'";
            else if (TipeMenu == "PEMBELIAN")
                KodeTransaksi = "'PB0001','PB0002','PB0003','PB0004','PB0005','PB0006','PB0007','PB0008','PB0009','PB00010'";
            var dt = new DataTable();
            string strtarik = string.Format(@"select jenistransaksi.nama, loghapusdata.refnomor,
                loghapusdata.keterangan,loghapusdata.kodeuser from loghapusdata
                inner join jenistransaksi on (jenistransaksi.kode=loghapusdata.kodetransaksi)
                where kodetransaksi in ({0})", KodeTransaksi);
            using (var Da = new FbDataAdapter(strtarik, Conn))
            {
                Da.SelectCommand.CommandType = CommandType.Text;
                Da.Fill(dt);
                Da.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Returns SQL text summing, per customer, the sales total, cash, credit and order down
        /// payments for one sales code between the start of Date1 and the end of Date2. Only
        /// enumPrint NotaPenjualan yields text; any other value gives empty text with Berhasil.
        /// </summary>
        public Pesan StrSQLRekapSales(DateTime Date1, DateTime Date2, string KodeSales, string enumPrint)
        {
            var sql = new Pesan();
            try
            {
                string str = string.Empty;
                switch (enumPrint)
                {
                    case "NotaPenjualan":
                        str = string.Format(@"SELECT PL.KODE, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT,
                    SUM(P.TOTALHARGA) AS TOTALHARGA, SUM(P.TUNAI) AS TUNAI,
                    SUM(P.KREDIT) AS KREDIT, SUM(P.UANGMUKAORDER) AS UANGMUKAORDER FROM PENJUALAN P
                    INNER JOIN PELANGGAN PL ON (PL.KODE=P.KODEPELANGGAN)
                    WHERE P.KODESALES='{0}' AND P.TANGGAL BETWEEN '{1}' AND '{2}'
                    GROUP BY PL.KODE, PL.NAMA, PL.ALAMAT", EscapeSql(KodeSales), Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                        break;

                }
                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Returns the SQL for a stock adjustment note. NotaStokMasuk and NotaStokKeluar share one
        /// query and differ only in the PS.POSISI filter: 1 for NotaStokMasuk and -1 for
        /// NotaStokKeluar. hargabeli1 and hargabeli2 are shown as HPP and HPPTERAKHIR.
        /// </summary>
        public Pesan StrSQLStokMasuk(string Nobukti, string enumPrint)
        {
            var sql = new Pesan();
            try
            {
                string str = string.Empty;
                switch (enumPrint)
                {
                    case "NotaStokMasuk":
                        str = string.Format(@"SELECT PS.NOBUKTI, PS.TANGGAL, G.NAMA AS NAMAGUDANG, A.NAMA AS NAMAPENYESUAIAN, PS.KETERANGAN,
                    B.NAMA AS NAMABARANG, DPS.JUMLAH, SB.NAMA AS NAMASATUAN, DPS.HARGABELI1 AS HPP,
                    DPS.HARGABELI2 AS HPPTERAKHIR FROM DETAILPENYESUAIANSTOK DPS
                    INNER JOIN PENYESUAIANSTOK PS ON (PS.NOMOR=DPS.NOMORPENYESUAIANSTOK)
                    INNER JOIN GUDANG G ON (G.KODE=PS.KODEGUDANG)
                    INNER JOIN AKUN A ON (A.KODE=PS.AKUNPENYESUAIAN)
                    INNER JOIN BARANG B ON (B.KODE=DPS.KODEBARANG)
                    INNER JOIN SATUANBARANG SB ON (SB.ID=DPS.IDSATUAN)
                    WHERE PS.NOMOR='{0}' AND PS.POSISI='{1}' ", EscapeSql(Nobukti), 1);
                        break;
                    case "NotaStokKeluar":
                        str = string.Format(@"SELECT PS.NOBUKTI, PS.TANGGAL, G.NAMA AS NAMAGUDANG, A.NAMA AS NAMAPENYESUAIAN, PS.KETERANGAN,
                    B.NAMA AS NAMABARANG, DPS.JUMLAH, SB.NAMA AS NAMASATUAN, DPS.HARGABELI1 AS HPP,
                    DPS.HARGABELI2 AS HPPTERAKHIR FROM DETAILPENYESUAIANSTOK DPS
                    INNER JOIN PENYESUAIANSTOK PS ON (PS.NOMOR=DPS.NOMORPENYESUAIANSTOK)
                    INNER JOIN GUDANG G ON (G.KODE=PS.KODEGUDANG)
                    INNER JOIN AKUN A ON (A.KODE=PS.AKUNPENYESUAIAN)
                    INNER JOIN BARANG B ON (B.KODE=DPS.KODEBARANG)
                    INNER JOIN SATUANBARANG SB ON (SB.ID=DPS.IDSATUAN)
                    WHERE PS.NOMOR='{0}' AND PS.POSISI='{1}' ", EscapeSql(Nobukti), -1);
                        break;
                    case "None":
                        throw new Exception("Not Selected SQL");

                }
                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// String counterpart of the enum overload, used by SaveSetting and UpdateSetting to turn a
        /// setting name into its SETTING code. Unknown names, and names differing only in letter
        /// case, give an empty code. It covers more names than the enum version.
        /// </summary>
        public static string GetKodeSetting(string Kode)
        {
            var str = string.Empty;
            switch (Kode)
            {
                case "NamaPerusahaan":
                    str = "P01";
                    break;
                case "AlamatPerusahaan":
                    str = "P02";
                    break;
                case "TelpPerusahaan":
                    str = "P03";
                    break;
                case "Fax":
                    str = "P04";
                    break;
                case "WebSite":
                    str = "P05";
                    break;
                case "Email":
                    str = "P06";
                    break;
                case "LogoPerusahaan":
                    str = "P07";
                    break;
                case "JenisAplikasi":
                    str = "P08";
                    break;
                case "TAT":
                    str = "P09";
                    break;
                case "SerialNumber":
                    str = "P10";
                    break;
                case "NPWP":
                    str = "P11";
                    break;
                case "NoPKP":
                    str = "P12";
                    break;
                case "DefaultKodeGudang":
                    str = "P13";
                    break;
                case "VersiAplikasi":
                    str = "P14";
                    break;
                case "SettingCabang":
                    str = "P15";
                    break;
                // P16 is known only to this overload.
                case "NonaktifkanModifikasiSupplier":
                    str = "P16";
                    break;
                case "TanggalAwalProgram":
                    str = "T01";
                    break;
                case "PeriodeAwal":
                    str = "T02";
                    break;
                case "PeriodeAkhir":
                    str = "T03";
                    break;
                case "IzinkanTransaksi":
                    str = "S01";
                    break;
                case "KasMinus":
                    str = "S02";
                    break;
                case "GajiPermenit":
                    str = "S03";
                    break;
                case "BarangTampilHargaPokok":
                    str = "S04";
                    break;
                case "BarangTampilModeBarang":
                    str = "S05";
                    break;
                case "BarangPeringatanStokMinimal":
                    str = "S06";
                    break;
                case "PenjualanFocusEnter":
                    str = "S07";
                    break;
                case "PenjualanOpsiDiskon":
                    str = "S08";
                    break;
                case "PenjualanJenisPelanggan":
                    str = "S09";
                    break;
                case "PenjualanJenisBayar":
                    str = "S10";
                    break;
                case "PenjualanBiayaKirim":
                    str = "S11";
                    break;
                case "PenjualanPesanSimpan":
                    str = "S12";
                    break;
                case "PenjualanPesanBarangYgSama":
                    str = "S13";
                    break;
                case "PenjualanPesanCetakNota":
                    str = "S14";
                    break;
                case "PenjualanPesanStokMinimal":
                    str = "S15";
                    break;
                case "PenjualanIzinkanMenambahBarangYgSama":
                    str = "S16";
                    break;
                case "PenjualanIzinkanHargaJualLebihKecilHargaBeli":
                    str = "S17";
                    break;
                case "PenjualanTampilGambarBarang":
                    str = "S18";
                    break;
                case "PenjualanDefaultJumlahJual":
                    str = "S19";
                    break;
                case "PenjualanDecimalPlace":
                    str = "S20";
                    break;
                case "PembelianOpsiDiskon":
                    str = "S21";
                    break;
                case "PembelianJenisBayar":
                    str = "S22";
                    break;
                case "PembelianIzinkanHargaBeliLebihBesarHargaJual":
                    str = "S23";
                    break;
                case "LainLainJenisPajak":
                    str = "S24";
                    break;
                case "LainLainHutangJatuhTempoHari":
                    str = "S25";
                    break;
                case "LainLainPiutangJatuhTempoHari":
                    str = "S26";
                    break;
                case "LainLainAktifPeringatanHutang":
                    str = "S27";
                    break;
                case "LainLainAktifPeringatanPiutang":
                    str = "S28";
                    break;
                case "LainLainDefaultPpn":
                    str = "S29";
                    break;
                case "PembelianTampilExpired":
                    str = "S30";
                    break;
                case "LainLainIzinkanInputSaldo":
                    str = "S31";
                    break;
                case "LainLainIzinkanKasMinus":
                    str = "S32";
                    break;
                case "PenjualanTampilkanPesanOrderPenjualanPelangganUmum":
                    str = "S33";
                    break;
                case "LainLainTampilkanSaldoAwalMaster":
                    str = "S34";
                    break;
                case "LainLainTanggalLebihBesar":
                    str = "S35";
                    break;
                case "PenjualanModePembayaran":
                    str = "S36";
                    break;
                case "PembelianModePembayaran":
                    str = "S37";
                    break;
                case "LainLainRekamMedisTglKembaliTempoHari":
                    str = "S38";
                    break;
                case "LainLainRekamMedisAktifPeringatanTglKembali":
                    str = "S39";
                    break;
                case "LainLainDefaultGudangTukarTambah":
                    str = "S40";
                    break;
                case "LainLainIzinKanTransaksiSaatTutupTransaksi":
                    str = "S41";
                    break;
                case "BarangTampilkanMultiSatuanPadaPencarian":
                    str = "S42";
                    break;
                case "PembelianTampilkanPesanHargaBeliBerubah":
                    str = "S43";
                    break;
                case "BarangPeringatanExpiredDate":
                    str = "S44";
                    break;
                case "BarangExpiredDateHari":
                    str = "S45";
                    break;
                case "PenjualanIzinkanJumlahNol":
                    str = "S46";
                    break;
                case "PenjualanIzinkanUmumBisaKredit":
                    str = "S47";
                    break;
                case "LainLainNotifikasiExpiredDateTerbaru":
                    str = "S48";
                    break;
                case "BarangTampilkanKeteranganMultiSatuan":
                    str = "S49";
                    break;
                case "PenjualanTampilkanPembayaranTunaiSDTotalBayar":
                    str = "S50";
                    break;
                case "PenjualanIzinkanMengubahJumlahHarga":
                    str = "S51";
                    break;
                case "BarangAktifkanKunciStok":
                    str = "S52";
                    break;
                case "PenjualanAktifkanDeposit":
                    str = "S53";
                    break;
                case "BarangTampilkanRakPadaPencarian":
                    str = "S54";
                    break;
                case "BarangTampilkanSupplierPadaPencarian":
                    str = "S55";
                    break;
                case "PembelianAktifkanDeposit":
                    str = "S56";
                    break;
                case "PembelianTampilanHargaBeli":
                    str = "S57";
                    break;
                case "PenjualanBatasiOrderPelanggan":
                    str = "S58";
                    break;
                // S59 to S73 are known only to this overload; the enum overload returns empty text
                // for them.
                case "PenjualanReturTotalNol":
                    str = "S59";
                    break;
                case "PembelianReturTotalNol":
                    str = "S60";
                    break;

                case "PenjualanTampilkanBarcodeDanNamaBarang":
                    str = "S61";
                    break;
                case "PenjualanGantiPotongan":
                    str = "S62";
                    break;
                case "BarangTampilkanSatuanTerbesarPadaPencarian":
                    str = "S63";
                    break;
                case "LainLainModeTutupTransaksi":
                    str = "S64";
                    break;
                case "LainLainGantiPajak":
                    str = "S65";
                    break;
                case "LainLainLogKeteranganHapus":
                    str = "S66";
                    break;
                case "PenjualanDefaultService":
                    str = "S67";
                    break;
                case "PenjualanIzinkanTanpaMeja":
                    str = "S68";
                    break;
                case "LainLainKunciMenuDenganPassword":
                    str = "S69";
                    break;
                case "BarangSatuanBeratBarang":
                    str = "S70";
                    break;
                case "BarangTampilkanBeratDiPenjualan":
                    str = "S71";
                    break;
                case "LainLainAktifkanPesanBackupTutupAplikasi":
                    str = "S72";
                    break;
                case "BarangTampilkanDataBarangMultiSatuan":
                    str = "S73";
                    break;
                case "Header1":
                    str = "D01";
                    break;
                case "Header2":
                    str = "D02";
                    break;
                case "Header3":
                    str = "D03";
                    break;
                case "Footer1":
                    str = "D04";
                    break;
                case "Footer2":
                    str = "D05";
                    break;
                case "Footer3":
                    str = "D06";
                    break;
                case "Footer4":
                    str = "D07";
                    break;
                case "Footer5":
                    str = "D08";
                    break;
                case "Header4":
                    str = "D09";
                    break;
                case "Header5":
                    str = "D10";
                    break;
                case "TampilkanLogo":
                    str = "D11";
                    break;
                case "TampilkanUserPadaNota":
                    str = "D12";
                    break;
                case "TampilkanTanggalCetak":
                    str = "D13";
                    break;
                case "TampilkanAlamatPelanggan":
                    str = "D14";
                    break;
                case "TampilkanTeleponPelanggan":
                    str = "D15";
                    break;
                case "TampilkanKeteranganHemat":
                    str = "D16";
                    break;
                case "DefaultHeaderNamaPerusahaan":
                    str = "D17";
                    break;
                case "DefaultHeaderAlamatPerusahaan":
                    str = "D18";
                    break;
                case "DBVersi":
                    str = "D19";
                    break;
                case "AppVersi":
                    str = "D20";
                    break;
                case "TampilkanKeteranganNota":
                    str = "D21";
                    break;
                case "TampilkanSaldoHutangPiutangNota":
                    str = "D22";
                    break;
                case "TampilkanPersenDiskonPadaNota":
                    str = "D23";
                    break;
                case "TampilkanHargaPadaNotaOrderPenjualan":
                    str = "D24";
                    break;
                // D25 to D32 are also known only here.
                case "TampilkanSales":
                    str = "D25";
                    break;
                case "TampilkanPelanggan":
                    str = "D26";
                    break;
                case "TampilkanJenisBayar":
                    str = "D27";
                    break;
                case "PrintMode":
                    str = "D28";
                    break;
                case "TampilkanSopir":
                    str = "D29";
                    break;
                case "TampilkanBeratDiSuratJalanA4":
                    str = "D30";
                    break;
                case "GantiPenerimaDgCheckerNotaPenjualan21":
                    str = "D31";
                    break;
                case "TampilkanCheckerPadaSuratJalan":
                    str = "D32";
                    break;
                case "EmasHarga24K":
                    str = "E01";
                    break;
                case "EmasSelisih":
                    str = "E02";
                    break;
                case "RangeKadarAtas":
                    str = "E03";
                    break;
                case "RangeKadarBawah":
                    str = "E04";
                    break;
                case "SPSettingPoin":
                    str = "Q01";
                    break;
                case "SPHitungPoinBerdasarkan":
                    str = "Q02";
                    break;
                case "SPHitungSetiapKelipatanFaktur":
                    str = "Q03";
                    break;
                case "SPNilaiPoin":
                    str = "Q04";
                    break;
                case "SPBerlakuUntukSemuaItem":
                    str = "Q05";
                    break;
                case "SPBerlakuUntukSemuaJenisPelanggan":
                    str = "Q06";
                    break;
                case "SPPeriodePoinAwal":
                    str = "Q07";
                    break;
                case "SPPeriodePoinAkhir":
                    str = "Q08";
                    break;
                case "SPPeriodeTukarAwal":
                    str = "Q09";
                    break;
                case "SPPeriodeTukarAkhir":
                    str = "Q10";
                    break;
                case "IDCloud":
                    str = "I01";
                    break;
                // AktifkanFiturShift falls through to StatusShift, so both names read and write
                // the same I02 row.
                case "AktifkanFiturShift":
                case "StatusShift":
                    str = "I02";
                    break;

                // The O codes are known only to this overload as well.
                case "PengaturanBarcodeAktifkanBarcodeCustom":
                    str = "O01";
                    break;
                case "PengaturanBarcodeHurufDepan":
                    str = "O02";
                    break;
                case "PengaturanBarcodeDigit":
                    str = "O03";
                    break;

                default:
                    str = string.Empty;
                    break;

            }
            return str;
        }

        /// <summary>
        /// Returns the raw stored value for a SETTING code such as P01. Unlike SaveSetting and
        /// UpdateSetting, the argument is the code itself, not a setting name, so GetKodeSetting is
        /// not applied. A missing row or NULL gives empty text with Berhasil.
        /// </summary>
        public Pesan GetStrSetting(string KodeSetting)
        {
            var sql = new Pesan();
            try { 
            string str = string.Empty;
            var cmd = new FbCommand();
            cmd.CommandText = "select Nilai from setting where kodesetting='" + EscapeSql(KodeSetting) + "' ";
            cmd.Connection = Conn;
            var Dr = cmd.ExecuteReader();
            if (Dr.Read())
            {
                str = Dr["NIlai"] is DBNull ? string.Empty : Dr["NIlai"].ToString();
            }

                sql.Status = "Berhasil";
                sql.Keterangan = str;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// Looks up the row for a SETTING code (the code, not a name) and reports True or False in
        /// Keterangan, in bool.ToString capitalisation. A missing row gives False.
        /// </summary>
        public Pesan GetBoolSetting(string KodeSetting)
        {
            var sql = new Pesan();
            try
            {
                bool bl = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + EscapeSql(KodeSetting) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    bl = (Dr["NIlai"] is DBNull ? 0 : 1) == 1;
                }

                sql.Status = "Berhasil";
                sql.Keterangan = bl.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// Parses the stored text of a SETTING code as a DateTime and returns it formatted back to
        /// text. A missing row or NULL gives the current time, and unparsable text becomes an error
        /// Pesan.
        /// </summary>
        public Pesan GetDateTimeSetting(string KodeSetting)
        {
            var sql = new Pesan();
            try
            {
                DateTime Dt = DateTime.Now;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + EscapeSql(KodeSetting) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    // DateTime.Parse and the later ToString both use the current culture, so the
                    // stored text must be in a form that culture reads.
                    Dt = Dr["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(Dr["NIlai"].ToString());
                }

                sql.Status = "Berhasil";
                sql.Keterangan = Dt.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Parses the stored text of a SETTING code as a decimal. A missing row or NULL gives 0,
        /// and unparsable text becomes an error Pesan.
        /// </summary>
        public Pesan GetDecimalSetting(string KodeSetting)
        {
            var sql = new Pesan();
            try
            {
                decimal Dc;
                Dc = 0;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting='" + EscapeSql(KodeSetting) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    // decimal.Parse and ToString follow the current culture, so 2.5 may be read or
                    // written as 2,5 depending on the machine.
                    Dc = Dr["NIlai"] is DBNull ? decimal.Zero : decimal.Parse(Dr["NIlai"].ToString());
                }

                sql.Status = "Berhasil";
                sql.Keterangan = Dc.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// Inserts a new SETTING row whose code comes from GetKodeSetting(Kode), so Kode is a
        /// setting name such as NamaPerusahaan. It returns Berhasil or the exception message as a
        /// plain string. It only inserts; changing an existing value goes through UpdateSetting.
        /// </summary>
        public string SaveSetting(string Kode, string Keterangan, string Nilai)
        {
            string str;
            try
            {
                var cmd = new FbCommand();
                cmd.CommandText = "INSERT INTO Setting (kodesetting,Keterangan,Nilai) VALUES(@kodesetting,@Keterangan,@NIlai)";
                cmd.Connection = Conn;
                // An unknown name maps to an empty code, and the row is inserted with that empty
                // kodesetting.
                cmd.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Kode);
                cmd.Parameters.Add("@Keterangan", FbDbType.VarChar).Value = Keterangan;
                cmd.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                cmd.ExecuteNonQuery();
                str = "Berhasil";
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            return str;

        }

        /// <summary>
        /// Sets the value on the row whose code GetKodeSetting(Kode) gives. It reports Berhasil
        /// even when no row has that code, because the affected row count is not checked.
        /// </summary>
        public string UpdateSetting(string Kode, string Nilai)
        {
            string str;
            try
            {
                var cmd = new FbCommand();
                // Only the new value is passed as a parameter; the code from GetKodeSetting is
                // placed in the SQL text directly.
                cmd.CommandText = "Update setting set Nilai=@Nilai where KodeSetting='" + GetKodeSetting(Kode) + "' ";
                cmd.Connection = Conn;
                cmd.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                cmd.ExecuteNonQuery();
                str = "Berhasil";
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            return str;
        }

        /// <summary>
        /// Creates the default customer 000000 named UMUM when no customer has that code. Returns
        /// Berhasil or the exception message.
        /// </summary>
        public string GetCekPelangganDefault()
        {
            string str;
            try
            {
                bool Cek = true;
                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = "select kode from pelanggan where kode='000000' ";
                    using (var Dr = cmd.ExecuteReader())
                    {
                        if (Dr.Read())
                        {
                            int Str;
                            // A found row always has a non-null Kode, so finding the row sets Cek
                            // to false and skips the insert. Only an empty result keeps Cek true.
                            if (!(Dr["Kode"] is DBNull))
                                Str = 0;
                            else
                                Str = 1;
                            Cek = (Str) == 1;
                        }
                    }
                }

                if (Cek)
                {
                    using (var cmd = Conn.CreateCommand())
                    {
                        // The customer type comes from the JENISPELANGGAN row with STATUSDEFAULT =
                        // 1. If several rows carry that flag, the subquery fails and its message
                        // is returned. Fixed dates and empty strings fill the remaining columns.
                        cmd.CommandText = @"INSERT INTO PELANGGAN (KODE, IDJENISPELANGGAN, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOPIUTANG, MAXSALDOPIUTANG, NOMORKARTU, TGLTERBIT, TGLEXPIRED, FOTO, KETERANGAN, STATUSAKTIF) VALUES('000000', (SELECT ID FROM JENISPELANGGAN WHERE STATUSDEFAULT = 1), 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, 0, '00.00000', '2019/01/01', '2019/01/01', NULL, '', 1) ";
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }

                str = "Berhasil";
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            return str;
        }

        /// <summary>
        /// Supplier version of GetCekPelangganDefault: inserts supplier 000000 named UMUM only when
        /// no supplier with that code exists, and returns Berhasil or the exception message.
        /// </summary>
        public string GetCekSupplierDefault()
        {
            string str;
            try
            {
                bool Cek = true;
                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = "select kode from supplier where kode='000000' ";
                    using (var Dr = cmd.ExecuteReader())
                    {
                        if (Dr.Read())
                        {
                            int str2;
                            if (!(Dr["Kode"] is DBNull))
                                str2 = 0;
                            else
                                str2 = 1;
                            Cek = (str2) == 1;
                        }
                    }
                }

                if (Cek)
                {
                    using (var cmd = Conn.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO SUPPLIER (KODE, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOHUTANG, FOTO, KETERANGAN, STATUSAKTIF) VALUES ('000000', 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, NULL, '', 1) ";
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }

                str = "Berhasil";
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            return str;

        }

        /// <summary>
        /// Reports "True" or "False" (capitalised, unlike CekNama's lower case) for whether another
        /// BARANG row of the given item kind, with STATUSKONSINYASI = 0, already has the name,
        /// ignoring case. The STATUSBARANG number comes from StatusHelper.StatusBarang, and
        /// namaUbah excludes the record's current name.
        /// </summary>
        public Pesan CekNamaBarang(string StsJBarang, string nama, string namaUbah)
        {
            var sql = new Pesan();
            try { 
            bool result = false;
            var cmd = new FbCommand();
            cmd.CommandText = string.Format("SELECT nama FROM BARANG WHERE STATUSBARANG={0} AND STATUSKONSINYASI=0 AND UPPER(nama) = '" + nama.ToUpper().Replace("'", "''") + "' AND UPPER(nama) <> '" + namaUbah.ToUpper().Replace("'", "''") + "'", MobileService.Helper.StatusHelper.StatusBarang(StsJBarang));
            cmd.Connection = Conn;
            var Dr = cmd.ExecuteReader();
            if (Dr.Read())
            {
                result = true;
            }
                sql.Status = "Berhasil";
                sql.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;

        }

        /// <summary>
        /// Generates the next barcode for a prefix: the trimmed prefix plus a number one above the
        /// highest existing suffix in DETAILBARCODE, left-padded with zeros to DigitBelakang
        /// digits. Example: prefix AB with five digits and highest AB00041 gives AB00042. With no
        /// matching barcode, MAX is NULL and the result is AB00001.
        /// </summary>
        public Pesan BarcodeOtomatis(int DigitBelakang, string DigitDepan)
        {
            var sql = new Pesan();
            try
            {
                int Cek = 1;
                string BelakangBarcode = Cek.ToString().PadLeft(DigitBelakang, '0');
                string NewBarcode = DigitDepan.Trim() + BelakangBarcode;
                var cmd = new FbCommand();
                // MAX compares the suffixes as text, so it finds the numerically largest only
                // while every suffix under the prefix has the same width. A non-numeric suffix
                // makes int.Parse throw, and the call returns an error Pesan.
                cmd.CommandText = string.Format(@"SELECT max(right(TRIM(BARCODE), {0})) AS KODE FROM DETAILBARCODE 
                                    WHERE left(BARCODE, {1}) = '{2}'", DigitBelakang, DigitDepan.Trim().Length, EscapeSql(DigitDepan));
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    Cek = Dr["KODE"] is DBNull ? 1 : (int.Parse(Dr["KODE"].ToString()) + 1);
                    // PadLeft never truncates: after AB99999 the next code is AB100000.
                    BelakangBarcode = Cek.ToString().PadLeft(DigitBelakang, '0');
                    NewBarcode = DigitDepan.Trim() + BelakangBarcode;
                }

                sql.Status = "Berhasil";
                sql.Keterangan = NewBarcode;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Collects the non-empty footer lines stored under SETTING codes D04 to D08. There is no
        /// ORDER BY, so the list comes in whatever order the database returns. Any error returns
        /// the lines gathered so far instead of throwing.
        /// </summary>
        public IList<string> listOfFooterNota()
        {
            var initRow = new List<string>();
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select kodesetting,nilai from setting where kodesetting in('D04','D05','D06','D07','D08') and Nilai<>'' ";

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var nilai = reader["Nilai"] is DBNull ? string.Empty : reader["Nilai"].ToString();
                            initRow.Add(nilai);
                        }
                    }
                }
                return initRow;
            }
            catch (Exception)
            {
                return initRow;
            }

        }

        public Pesan NomorOtomatis(string Nomor)
        {
            var sql = new Pesan();
            try
            {
                string NomorTransaksi = "";
                var cmd = new FbCommand();
                cmd.CommandText = "SELECT RIGHT (MAX(NOMOR), 4) AS KODE FROM {0} WHERE LEFT(NOMOR, 12) = '" + EscapeSql(Nomor) + "' ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    NomorTransaksi = (int.Parse(Dr[0].ToString()) + 1).ToString("0000");
                }

                sql.Status = "Berhasil";
                sql.Keterangan = NomorTransaksi;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Gets a transaction code by selecting KODE from the selectable procedure
        /// BUATKODETRANSAKSI with the transaction name as argument; how the code is built is up to
        /// that procedure. NULL or no row gives empty text with Berhasil.
        /// </summary>
        public Pesan GetKodeTransaksiDB(string NamaTransaksi)
        {
            var sql = new Pesan();
            try
            {
                string Kode = "";
                var cmd = new FbCommand();
                cmd.CommandText = "SELECT KODE FROM BUATKODETRANSAKSI('" + EscapeSql(NamaTransaksi) + "') ";
                cmd.Connection = Conn;
                var Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    Kode = Dr["KODE"] is DBNull ? string.Empty : Dr["KODE"].ToString();
                }

                sql.Status = "Berhasil";
                sql.Keterangan = Kode;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }
            return sql;
        }

        /// <summary>
        /// Runs the note query picked by the lower-case key paramStr1, with paramStr2 as the
        /// document NOMOR, and returns the filled DataTable. allsetting returns the whole SETTING
        /// table. There is no catch, so database errors reach the caller.
        /// </summary>
        public DataTable GetDataTableByType(string paramStr1, string paramStr2, string paramStr3, string paramStr4, string paramStr5, string paramStr6, string paramStr7, string paramStr8, string paramStr9, string paramStr10, DateTime paramDate1, DateTime paramDate2, bool paramBool1, bool paramBool2, double paramDb1, double paramDb2, int paramInt1, int paramInt2)
        {
            string noPrint = "";
            string queryStr1 = "";
            switch (paramStr1)
            {
                case "notapenjualan":
                    // Same query as StrSQL's NotaPenjualan with totalharga and kodeuser added,
                    // which is why the group by list includes them too.
                    queryStr1 = @"
                        select
                            pj.nomor, pl.kode, pl.nama as namapelanggan,
                            pl.alamat as alamatpelanggan, pl.telp,
                            dp.kodebarang, b.nama as namabarang,
                            sum(dp.jumlah) as Jumlah, pj.uangmukaorder,
                            sb.nama as satuan, dp.hargajual,
                            sum(dp.diskonpersen) as diskonpersen,
                            sum(dp.diskonitem) as diskonitem,
                            sum(dp.diskontotal) as diskontotal,
                            Sum(dp.jumlahharga) as jumlahharga,
                            pj.subtotal, pj.totalharga, pj.kodeuser, pj.kembali, pj.potonganrp,
                            pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai,
                            (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar,
                            pj.statuspenjualan, jp.nama as namajenispelanggan,
                            pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode,
                            dp.serial, b.statushargajual, dp.idsatuan
                        from detailpenjualan dp
                        inner join barang b on(b.kode = dp.kodebarang)
                        inner join satuanbarang sb on(sb.id = dp.idsatuan)
                        inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                        left outer join pelanggan pl on(pl.kode= pj.kodepelanggan)
                        left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                        where pj.nomor= '" + EscapeSql(paramStr2) + @"'
                        group by
                            dp.id, pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp,
                            dp.kodebarang, b.nama, sb.nama, dp.hargajual, pj.totalharga, pj.kodeuser, pj.subtotal,
                            pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain, pj.kredit,
                            pj.tunai, pj.kartukredit, pj.kartudebit, pj.statuspenjualan,
                            jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode,
                            pj.uangmukaorder, dp.serial, b.statushargajual, dp.idsatuan
                        order by dp.id";
                    break;
                case "notareturpenjualan":
                    // {0} receives the escaped document number through string.Format just below;
                    // the other cases follow the same pattern.
                    noPrint = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp,
                            dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, sb.nama as satuan,
                            dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem,
                            sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 
                            0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,0 as kredit, 
                            case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai, 
                            case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, 
                            pj.statusretur, pj.kodeuser, '' as StatusPenjualan,
                            jp.nama as namajenispelanggan, pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode from detailreturpenjualan dp 
                            inner join barang b on(b.kode = dp.kodebarang) 
                            inner join satuanbarang sb on(sb.id = dp.idsatuan) 
                            inner join returpenjualan pj on(pj.nomor = dp.nomorreturpenjualan) 
                            inner join pelanggan pl on(pl.kode= pj.kodepelanggan) 
                            inner join jenispelanggan jp on(jp.id= pl.idjenispelanggan) 
                            where pj.nomor= '{0}' group by pj.nomor, pl.kode, pl.nama,
                            pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargajual, pj.subtotal, 
                            pj.potonganrp, pj.ppnrp, pj.biayalain, 
                            jp.nama, pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode, pj.kodeuser";
                    queryStr1 = string.Format(noPrint, EscapeSql(paramStr2));
                    break;
                case "notareturpembelian":
                    noPrint = "select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, sb.nama as satuan, dp.hargabeli2, b.hargabeli1 as hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,0 as kredit, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, pj.statusretur, pj.kodeuser, '' as StatusPenjualan, '' as namajenispelanggan, pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode from detailreturpembelian dp inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join returpembelian pj on(pj.nomor = dp.nomorreturpembelian) inner join supplier pl on(pl.kode = pj.kodesupplier) where pj.nomor = '{0}' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargabeli2, pj.subtotal, pj.potonganrp, pj.ppnrp, pj.biayalain, pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode, hargajual, pj.kodeuser";
                    queryStr1 = string.Format(noPrint, EscapeSql(paramStr2));
                    break;
                case "notabayarpiutang":
                    noPrint = @"select p.nobukti, sp.kode, sp.nama, p.tanggal, p.kodeuser,
                            coalesce(cast(p.tanggal as date), 'Saldo Awal') as tglBeli, dh.reftransaksi, dh.jumlah  from piutang p
                            inner join detailpiutang dh on (dh.nomorpiutang=p.nomor)
                            inner join pelanggan sp on (sp.kode=p.kodepelanggan)
                            left outer join penjualan pj on (pj.nomor=dh.reftransaksi)
                            where p.nomor='{0}'";
                    queryStr1 = string.Format(noPrint, EscapeSql(paramStr2));
                    break;
                case "notabayarhutang":
                    // Payable payment note with one row per detailhutang line. The purchase is
                    // left-joined on reftransaksi, so lines that match no purchase are still
                    // listed.
                    noPrint = @"select hutang.nobukti, sp.kode, sp.nama, hutang.tanggal, hutang.kodeuser,
                            coalesce(cast(p.tanggal as date), 'Saldo Awal') as tglBeli, dh.reftransaksi, dh.jumlah  from hutang
                            inner join detailhutang dh on (dh.nomorhutang=hutang.nomor)
                            inner join supplier sp on (sp.kode=hutang.kodesupplier)
                            left outer join pembelian p on (p.nomor=dh.reftransaksi)
                            where hutang.nomor='{0}'";
                    queryStr1 = string.Format(noPrint, EscapeSql(paramStr2));
                    break;
                case "notakasmasukkeluar":
                    // The same cash transaction note as StrSQLKasMasuk, without the judul column.
                    noPrint = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah From TransaksiKas tk inner join Kas k on(k.kode = tk.kodekas) inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.nomor = '{0}'";
                    queryStr1 = string.Format(noPrint, EscapeSql(paramStr2));
                    break;
                case "allsetting":
                    noPrint = "select * from setting";
                    queryStr1 = noPrint;
                    break;
            }

            var dt = new DataTable();
            using (var Da = new FbDataAdapter(queryStr1, Conn))
            {
                Da.SelectCommand.CommandType = CommandType.Text;
                Da.Fill(dt);
                Da.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Parses a SQL script file with FbScript and runs its statements as one batch on the
        /// connection from Conn, passing true for auto-commit. Returns Berhasil or the exception
        /// message.
        /// </summary>
        public string ExecuteScript(string scriptPath)
        {
            string str;
            try
            {
                var script = new FirebirdSql.Data.Isql.FbScript(scriptPath);
                script.Parse();

                var ba = new FirebirdSql.Data.Isql.FbBatchExecution(Conn);
                ba.AppendSqlStatements(script);
                ba.Execute(true);
                str = "Berhasil";
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }

            return str;
        }

        /// <summary>
        /// Returns every ABSENSI row with status 1 for the employee, newest JAMMASUK first. Each
        /// row is an ExpandoObject keyed by the column names the reader reports, so callers index
        /// it as a dictionary. simpanGambar relies on the first item being the latest. Exceptions
        /// are not caught here.
        /// </summary>
        public List<object> GetAbsenLast(string kodepegawai)
        {
            List<object> list = new List<object>();

            string query = "select * from absensi where status = 1 and kodepegawai = '"+ EscapeSql(kodepegawai) + "' order by jammasuk desc";
            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = query;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        IDictionary<string, object> expando = new System.Dynamic.ExpandoObject();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Column names become dictionary keys exactly as the reader reports
                            // them. Firebird reports unquoted names in upper case, so lookups must
                            // use forms like ID.
                            expando.Add(reader.GetName(i), reader.GetValue(i));
                        }

                        list.Add(expando);
                    }
                }
            }

            return list;

        }

        /// <summary>
        /// Decodes base64 image bytes, draws them scaled to exactly width by height with
        /// high-quality bicubic settings, creates the output folder if needed and saves the result
        /// as JPEG. The aspect ratio is not kept: a 400 by 400 source saved at 800 by 600 is
        /// widened twice and heightened one and a half times. Invalid base64 or image data throws
        /// to the caller.
        /// </summary>
        public static void SaveResizedImage(string base64String, int width, int height, string outputPath)
        {
            byte[] image = Convert.FromBase64String(base64String);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(image))
            {
                // GDI+ needs the source stream open while the Image is in use; nesting the usings
                // keeps the MemoryStream alive until drawing is done.
                using (System.Drawing.Image originalImage = System.Drawing.Image.FromStream(ms))
                {
                    using (System.Drawing.Bitmap resizedBitmap = new System.Drawing.Bitmap(width, height))
                    {
                        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(resizedBitmap))
                        {
                            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            

                            graphics.DrawImage(originalImage, 0, 0, width, height);
                            
                            // The folder is created again here, so callers other than simpanGambar
                            // can pass a path whose folder does not exist yet.
                            Directory.CreateDirectory(Path.GetDirectoryName(outputPath));


                            resizedBitmap.Save(outputPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores an attendance photo on the employee's latest active ABSENSI row. It resizes the
        /// image to 800 by 600, encrypts it into resources under a tick-based name, deletes the
        /// unencrypted temp file, and records the file name in that row's FOTO. With no active
        /// attendance row nothing is written, yet the call still reports Berhasil. On success
        /// Keterangan echoes the input base64, not the stored file name.
        /// </summary>
        public Pesan simpanGambar(string gambar, string kodePegawai)
        {
            var sql = new Pesan();
            try
            {
                List<object> list = GetAbsenLast(kodePegawai);
                string hasil = "";

                if(list.Count != 0){
                    string appPath = AppDomain.CurrentDomain.BaseDirectory;
                    // The gambar_ prefix keeps the temporary name distinct from the final one,
                    // which is built from a later Ticks reading without a prefix.
                    string tempFileName = string.Format("gambar_{0}.jpg", DateTime.Now.Ticks);
                    string tempOutputFilePath = Path.Combine(appPath, "resources", tempFileName);

                    Directory.CreateDirectory(Path.GetDirectoryName(tempOutputFilePath));

                    SaveResizedImage(gambar, 800, 600, tempOutputFilePath);

                    string outputFileName = string.Format("{0}.jpg", DateTime.Now.Ticks);
                    string outputFilePath = Path.Combine(appPath, "resources", outputFileName);

                    // Only the encrypted file keeps the final name. getGambar later reads that
                    // name back from FOTO and decrypts it.
                    CymeNo.Helper.FileEncryptionDecryption.EncryptFile(tempOutputFilePath, outputFilePath);

                    // Removes the plain resized image so that only the encrypted copy remains in
                    // resources.
                    if (File.Exists(tempOutputFilePath))
                    {
                        File.Delete(tempOutputFilePath);
                    }

                    // list[0] is the newest row because GetAbsenLast orders by JAMMASUK
                    // descending, and its key is ID in upper case.
                    IDictionary<string, object> data = list[0] as IDictionary<string, object>;

                    using (var cmd = new FbCommand())
                    {
                        cmd.Connection = Conn;
                        cmd.CommandText = "UPDATE ABSENSI SET FOTO = '" + outputFileName + "' where id = " + data["ID"]?.ToString();

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                            }
                        }
                    }


                    
                }

                hasil = gambar;
                sql.Status = "Berhasil";
                sql.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }

            return sql;
        }

        /// <summary>
        /// Reads resources/namaFile, the name simpanGambar stored in FOTO, decrypts it and returns
        /// the image as base64 in Keterangan. Any exception from the decryption helper, such as for
        /// a missing file, becomes an error Pesan.
        /// </summary>
        public Pesan getGambar(string namaFile)
        {
            var sql = new Pesan();
            try
            {
                string base64Image = "";
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                string encryptedFilePath = Path.Combine(appPath, "resources", namaFile); 
                string decryptedFilePath = Path.Combine(appPath, "resources", string.Format("{0}.jpg", DateTime.Now.Ticks));

                string data = CymeNo.Helper.FileEncryptionDecryption.DecryptFileToBase64(encryptedFilePath);
                base64Image = data;
                sql.Status = "Berhasil";
                sql.Keterangan = base64Image;
            }
            catch (Exception ex)
            {
                sql.Status = "error";
                sql.Keterangan = ex.Message;
            }

            return sql;
        }
    }
}
