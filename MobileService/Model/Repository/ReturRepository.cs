/*
 * Reads and writes retur records in a Firebird database through the Firebird ADO.NET provider. The
 * query methods fill DataTables or DataSets from SQL against the pembelian and penjualan table
 * families. The save and delete methods call stored procedures and report their outcome either as
 * a Pesan with Status and Keterangan or as a plain string. Several queries compute the quantity
 * still open on an original detail line by subtracting the quantities already recorded in active
 * retur details, and drop lines where nothing is left. For the ReturKembaliBarang flow,
 * SimpanReturKembaliBarangInternal has to run first, because it writes the generated Nomor and
 * NoBukti back into the object that the detail, poin and jurnal methods then send.
 */
using System;
using System.Linq;
using MobileService.Model.Context;
using System.Data;
using System.Data.SqlClient;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;
using CymeNo.Helper.Model;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IReturRepository. Every command and adapter here takes its connection from the
    /// Conn property rather than from the injected context.
    /// </summary>
    public class ReturRepository : IReturRepository
    {

        private IDbContextFbird _context;

        public ReturRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Evaluated anew on every access, so each command or adapter asks the DBConnection
        /// singleton for its connection at the moment it is built. None of the methods here open,
        /// close or dispose that connection themselves; only the commands, adapters and readers are
        /// disposed.
        /// </summary>
        private static FbConnection Conn { get { return DBConnection.GetInstance().GetConnection(); } }

        /// <summary>
        /// Returns a DataSet with two unnamed tables in a fixed order: table 0 holds the Pembelian
        /// header columns for the given nomor, and table 1 holds that purchase's detail lines that
        /// still have a quantity left to retur. Callers therefore reach the tables by position.
        /// </summary>
        public DataSet GetPBNotas(string NomorTransaksi)
        {
            DataSet ds = new DataSet();
            DataTable dtbeli = new DataTable();
            DataTable dtdetail = new DataTable();
            try
            {
                // Selects header columns only. A nomor with no match yields an empty table with
                // the columns still defined, not an exception.
                string SQLstr = @"select pb.kodecabang, pb.kodegudang, pb.kodesupplier, pb.kodesopir, pb.kodetransaksi, pb.subtotal, pb.potonganrp, pb.potonganpersen, pb.ppnrp, pb.ppnpersen, pb.biayalain, pb.totalharga, pb.kredit, pb.statuspembelian, pb.statusbiaya, pb.keterangan from Pembelian pb where pb.nomor = @nomor ";
                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", NomorTransaksi);
                    da.Fill(dtbeli);
                }

                // Jumlah is the purchased quantity minus the sum of detailreturpembelian
                // quantities for the same purchase, kodebarang and trimmed serial, counting only
                // returpembelian rows with statusaktif = 1. The CASE turns the NULL sum of an item
                // with no retur yet into 0. For example, 10 bought with active returs of 3 and 2
                // gives Jumlah 5, and an inactive retur of 4 is ignored. If all 10 were returned,
                // Jumlah is 0 and the outer filter vp.jumlah > 0 removes the line. CBRetur 'false'
                // and JumlahRetur 0 are constant columns, so each row starts with those fields
                // already present.
                string SQLstr2 = @"select * from (select dp.kodebarang, b.nama, dp.idsatuan, 'false' as CBRetur, 0 as JumlahRetur,
                            dp.jumlah as jumlahbeli,
                            (dp.jumlah - case when (select sum(drp.jumlah) from detailreturpembelian drp
                            inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian)
                            where drp.nomorpembelian=dp.nomorpembelian and rp.statusaktif=1 and
                            drp.kodebarang=dp.kodebarang and trim(drp.serial)=trim(dp.serial)) is null then 0 else
                            (select sum(drp.jumlah) from detailreturpembelian drp
                            inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian)
                            where drp.nomorpembelian=dp.nomorpembelian and rp.statusaktif=1 and
                            drp.kodebarang=dp.kodebarang and trim(drp.serial)=trim(dp.serial)) end) as Jumlah,
                            sb.nama as satuan,
                            dp.hargabeli,  dp.diskontotal, dp.diskonitem, dp.diskonpersen,
                            dp.pajakrp, dp.pajakpersen,
                            dp.jumlahharga, dp.serial from detailpembelian dp
                            inner join barang b on (b.kode=dp.kodebarang)
                            inner join satuanbarang sb on (sb.id=dp.idsatuan)
                            where dp.nomorpembelian = @nomor) vp where vp.jumlah > 0";

                using (FbDataAdapter daItem = new FbDataAdapter(SQLstr2, Conn))
                {
                    daItem.SelectCommand.CommandType = CommandType.Text;
                    // The same transaction number is bound again because this adapter has its own
                    // command and parameter collection.
                    daItem.SelectCommand.Parameters.AddWithValue("@nomor", NomorTransaksi);
                    daItem.Fill(dtdetail);
                }
            }
            catch (Exception)
            {
                throw;
            }

            // The tables are added only after both fills succeed, since any exception inside the
            // try is rethrown before reaching here.
            ds.Tables.Add(dtbeli);
            ds.Tables.Add(dtdetail);

            return ds;
        }

        /// <summary>
        /// Saves a purchase retur header through the SIMPANRETURPEMBELIAN procedure, using only the
        /// first row of Obj. Each column is read by name. An empty table, a missing column or an
        /// unconvertible date raises an exception that the catch turns into Status "Error" with the
        /// exception message, so callers must check Status rather than expect an exception.
        /// </summary>
        public Pesan SimpanReturPembelian(DataTable Obj)
        {
            Pesan Pesan = new Pesan();

            try
            {
                // The command comes from Conn.CreateCommand(), so its Connection is already set.
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "SIMPANRETURPEMBELIAN";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    command.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.Rows[0]["KodeSupplier"];
                    command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // The cell is converted with Convert.ToDateTime and then sent as a "yyyy/MM/dd
                    // HH:mm:ss" text, so any seconds survive but fractions of a second are
                    // dropped. A DBNull cell throws an InvalidCastException and ends in the Error
                    // branch.
                    command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("tglkembali", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKembali"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    // The value comes from the StatusRetur column, whereas SimpanReturPenjualan
                    // reads the same procedure argument from a column named Status.
                    command.Parameters.AddWithValue("statusretur", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusRetur"];
                    // ItemRetur and ItemMinimal are each passed as a single text value straight
                    // from the row. No parsing happens in this method.
                    command.Parameters.AddWithValue("itemretur", FbDbType.VarChar).Value = Obj.Rows[0]["ItemRetur"];
                    command.Parameters.AddWithValue("itemminimal", FbDbType.VarChar).Value = Obj.Rows[0]["ItemMinimal"];
                    // Declared as ReturnValue, so it is filled only after ExecuteNonQuery and
                    // carries the number the procedure produces for the new record.
                    FbParameter retnomor = command.Parameters.Add("retnomor", FbDbType.Char);
                    retnomor.Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    // A DBNull result becomes an empty string in Keterangan. A null Value makes
                    // the ToString call throw, which lands in the Error branch.
                    var Autonumber = retnomor.Value;

                    // On success, Keterangan carries the generated number rather than a message,
                    // so the caller can refer to the saved record by it.
                    Pesan.Status = "Berhasil";
                    Pesan.Keterangan = Autonumber.ToString();
                }
            }
            catch (Exception Ex)
            {
                Pesan.Status = "Error";
                Pesan.Keterangan = Ex.Message;
            }


            return Pesan;
        }

        public DataTable GetDataBarangRetur(string cariRetur, string NomorOrKode, string NamaCari)
        {
            DataTable dt = new DataTable();

            try
            {
                string dtCek = string.Empty;

                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    // Matches the search text against the kode cast to text or against either
                    // barcode column, comparing upper-cased values so case does not matter. "first
                    // 1" together with "order by B.nama" picks the alphabetically first matching
                    // barang when several match. Because the query starts from detailbarcode, only
                    // barang that have a detailbarcode row can be found this way.
                    command.CommandText = @"select first 1 b.kode from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) where statusaktif = 1 and(cast(b.kode as varchar(100)) = @cari or UPPER(B.Barcode) = UPPER(@cari) or UPPER(db.Barcode) = UPPER(@cari)) order by B.nama ";
                    command.Parameters.AddWithValue("@cari", NamaCari);
                    using (FbDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // The left join can produce a row with a NULL kode, which is treated
                            // the same as no match.
                            dtCek = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                        }
                        else
                        {
                            dtCek = string.Empty;
                        }
                    }
                }

                // If a kode was found it replaces the search text. For example, a scanned barcode
                // belonging to kode B01 becomes "B01", so the listing matches b.kode = 'B01'
                // instead of looking for the barcode inside names. Otherwise the original NamaCari
                // is used as a name fragment.
                string SQLstr = GetSQL(cariRetur, NomorOrKode, dtCek == string.Empty ? NamaCari : dtCek);

                // When cariRetur matches none of the GetSQL cases, SQLstr is empty and no valid
                // query reaches the adapter, so the failure is rethrown to the caller.
                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomorOrKode", NomorOrKode);
                    da.Fill(dt);
                }

                return dt;
            }
            catch (Exception)
            {
                throw;


            }

            return dt;
        }

        /// <summary>
        /// Maps the cariRetur mode string, compared exactly and case-sensitively, to the SQL text
        /// for one listing. NamaCari is upper-cased and each single quote is doubled before it is
        /// placed inside a quoted literal. For example, o'neil becomes O''NEIL, and it is wrapped
        /// in % for a substring match on the upper-cased barang name. In every case, barang with
        /// statusbarang 2 are excluded and only active source transactions are listed.
        /// </summary>
        private static string GetSQL(string cariRetur, string NomorOrKode, string NamaCari)
        {
            switch (cariRetur)
            {
                // Sales lines of one pelanggan, with the remaining quantity computed as purchased
                // minus active returpenjualan quantities. Here the match uses purchase number and
                // kodebarang only, not serial. Both a name fragment and an exact kode are
                // accepted.
                case "PERPELANGGAN":
                    return @"select * from (select p.nomor, p.nobukti, p.tanggal, dp.kodebarang as kode, b.nama as namabarang, '0' as JumlahRetur, dp.jumlah as JumlahBeliJual, (dp.jumlah - case when (select sum(drp.jumlah) from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) where drp.nomorpenjualan=dp.nomorpenjualan and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) is null then 0 else (select sum(drp.jumlah) from detailreturpenjualan drp inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) where drp.nomorpenjualan=dp.nomorpenjualan and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) end) as Jumlah, sb.nama as Satuan, dp.kodepegawai, dp.hargajual, dp.diskonpersen, dp.diskontotal, dp.diskonitem, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial, p.ppnrp as pajakrp, p.ppnpersen as pajakpersen,p.statusaktif from detailpenjualan dp inner join penjualan p on(p.nomor = dp.nomorpenjualan) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and p.kodepelanggan = @nomorOrKode and (upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or b.kode = '" + NamaCari.ToUpper().Replace("'", "''") + "' )  order by b.nama) vp where vp.jumlah > 0 and statusaktif=1 ";

                // Purchase lines of one supplier, with the remaining quantity computed against
                // active returpembelian. hargabeli is aliased HargaJual and an empty kodepegawai
                // is added, so the columns line up with the sales-based modes. A NULL serial
                // becomes '0' here, while the other modes use ''.
                case "PERSUPPLIER":
                    return @"select * from (select p.nomor, p.nobukti, p.tanggal, dp.kodebarang as kode, b.nama as namabarang, '' as kodepegawai, '0' as JumlahRetur, dp.jumlah as JumlahBeliJual, (dp.jumlah - case when (select sum(drp.jumlah) from detailreturpembelian drp inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian) where drp.nomorpembelian=dp.nomorpembelian and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) is null then 0 else (select sum(drp.jumlah) from detailreturpembelian drp inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian) where drp.nomorpembelian=dp.nomorpembelian and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) end) as jumlah, sb.nama as Satuan, dp.hargabeli as HargaJual, dp.diskonpersen, dp.diskonitem, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '0') as serial, p.ppnrp as pajakrp, p.ppnpersen as pajakpersen, p.statusaktif from detailpembelian dp inner join pembelian p on(p.nomor = dp.nomorpembelian) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and p.kodesupplier = @nomorOrKode and (upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or b.kode = '" + NamaCari.ToUpper().Replace("'", "''") + "' )  order by b.nama) vp where vp.jumlah > 0 and statusaktif=1 ";

                // Same query as PERSUPPLIER but without the supplier filter, so purchase lines
                // from every supplier are searched. @nomorOrKode does not appear in this text.
                case "RETURTANPANOTA":
                    return @"select * from (select p.nomor, p.nobukti, p.tanggal, dp.kodebarang as kode, b.nama as namabarang, '' as kodepegawai, '0' as JumlahRetur, dp.jumlah as JumlahBeliJual, (dp.jumlah - case when (select sum(drp.jumlah) from detailreturpembelian drp inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian) where drp.nomorpembelian=dp.nomorpembelian and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) is null then 0 else (select sum(drp.jumlah) from detailreturpembelian drp inner join returpembelian rp on (rp.nomor=drp.nomorreturpembelian) where drp.nomorpembelian=dp.nomorpembelian and drp.kodebarang=dp.kodebarang and rp.statusaktif=1) end) as jumlah, sb.nama as Satuan, dp.hargabeli as HargaJual, dp.diskonpersen, dp.diskonitem, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial, p.ppnrp as pajakrp, p.ppnpersen as pajakpersen, p.statusaktif from detailpembelian dp inner join pembelian p on(p.nomor = dp.nomorpembelian) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and (upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or b.kode = '" + NamaCari.ToUpper().Replace("'", "''") + "' )  order by b.nama) vp where vp.jumlah > 0 and statusaktif=1 ";

                // Sales lines of one pelanggan filtered by name only, with the full line jumlah
                // and no subtraction of earlier returs.
                case "PERSUPPLIERKONSINYASI":
                    return @"select dp.kodebarang as kode, b.nama as namabarang, dp.jumlah, sb.nama as Satuan, '' as kodepegawai, '0' as JumlahRetur, dp.hargajual, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial from detailpenjualan dp inner join penjualan p on(p.nomor = dp.nomorpenjualan) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and p.kodepelanggan = @nomorOrKode and upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' and p.statusaktif=1  order by b.nama ";

                // Lines of a single sales transaction selected by its Nomor, including the line's
                // own pajakrp and pajakpersen. The full jumlah is returned without deducting
                // earlier returs.
                case "PERNOTAPENJUALAN":
                    return @"select dp.kodebarang as kode, b.nama as namabarang, dp.jumlah, sb.nama as Satuan, dp.kodepegawai, dp.pajakrp, dp.pajakpersen, '' as kodepegawai, '0' as JumlahRetur, 
                dp.hargajual, dp.diskonpersen, dp.diskontotal, dp.diskonitem, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial from detailpenjualan dp 
                inner join penjualan p on(p.nomor = dp.nomorpenjualan)
                inner join barang b on(b.kode = dp.kodebarang) 
                inner join satuanbarang sb on(sb.id = dp.idsatuan)
                where b.statusbarang <> 2 and p.Nomor = @nomorOrKode and upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' and p.statusaktif=1 order by b.nama ";

                // Lines of a single purchase selected by its Nomor, with hargabeli exposed as
                // HargaJual and no deduction of earlier returs.
                case "PERNOTAPEMBELIAN":
                    return @"select dp.kodebarang as kode, b.nama as namabarang, dp.jumlah, sb.nama as Satuan, '' as kodepegawai, '0' as JumlahRetur, dp.hargabeli as HargaJual, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial from detailpembelian dp inner join pembelian p on(p.nomor = dp.nomorpembelian) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and p.Nomor = @nomorOrKode and upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' and p.statusaktif=1 order by b.nama ";

                // Produces the same query text as PERSUPPLIERKONSINYASI, so both modes list the
                // same rows for a given pelanggan.
                case "PERNOTAKONSINYASI":
                    return @"select dp.kodebarang as kode, b.nama as namabarang, dp.jumlah, sb.nama as Satuan, '' as kodepegawai, '0' as JumlahRetur, dp.hargajual, dp.diskontotal, dp.jumlahharga, b.statushargajual, dp.idsatuan, coalesce(dp.serial, '') as serial from detailpenjualan dp inner join penjualan p on(p.nomor = dp.nomorpenjualan) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) where b.statusbarang <> 2 and p.kodepelanggan = @nomorOrKode and upper(b.nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' and p.statusaktif=1 order by b.nama ";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Deletes a purchase retur through the HAPUSRETURPEMBELIAN procedure, using Nomor and
        /// KodeUser from the first row of Obj. Unlike the Pesan-returning methods, the outcome is a
        /// plain string: "Berhasil" on success, or otherwise the exception message. Callers tell
        /// them apart by comparing the text with "Berhasil".
        /// </summary>
        public string HapusReturPembelianToko(System.Data.DataTable Obj)
        {
            string Keterangan = string.Empty;

            try
            {
                using (FbCommand command = new FbCommand())
                {
                    command.CommandText = "HAPUSRETURPEMBELIAN";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Connection = Conn;

                    command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];

                    command.ExecuteNonQuery();
                }

                Keterangan = "Berhasil";
            }
            catch (Exception e)
            {
                Keterangan = e.Message;
            }

            return Keterangan;
        }

        /// <summary>
        /// Returns one row per detail line of the given returpembelian, with the header values such
        /// as nobukti, totals, supplier, gudang and kas name repeated on each row. STATUS shows
        /// 'POTONG NOTA' when statusretur is '1' and 'KEMBALI UANG' for any other value.
        /// </summary>
        public DataTable GetReturPembelian(string Nomor)
        {
            DataTable dt = new DataTable();

            try
            {
                // The kas join is a left join, so a retur without a kodekas still appears with a
                // NULL namakas. Every other join is inner, so a detail whose gudang, supplier,
                // satuan or barang row is missing is left out. Both jumlah and retur are the same
                // drp.jumlah value.
                string SQLstr =
                        @"select * from (select  rp.nobukti, rp.tanggal,
                    b.nama as nama, trim(drp.serial) as serial, sb.nama as satuan, drp.jumlah as jumlah, 
                    drp.jumlah as retur, drp.hargabeli1 as harga, drp.diskontotal, drp.diskonitem, drp.diskonpersen, drp.pajakrp, 
                    drp.pajakpersen, drp.jumlahharga as JmlHarga, rp.subtotal, rp.potonganrp, rp.potonganpersen,
                    CASE WHEN RP.STATUSRETUR = '1' THEN 'POTONG NOTA' ELSE 'KEMBALI UANG' END AS STATUS, 
                    rp.biayalain, rp.totalharga, sp.nama as namasupplier, g.nama as gudang, rp.kodeuser, kas.nama as namakas 
                    from returpembelian rp
                    inner join gudang g on (g.kode = rp.kodegudang)
                    inner join supplier sp on (sp.kode = rp.kodesupplier)
                    inner join detailreturpembelian drp on (drp.nomorreturpembelian=rp.nomor)
                    inner join SATUANBARANG SB on (SB.ID=drp.idsatuan)
                    left join kas on kas.kode=rp.kodekas 
                    inner join barang b on (b.kode=drp.kodebarang) where drp.nomorreturpembelian = @nomor)";

                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", Nomor);
                    da.Fill(dt);
                }

                return dt;
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }



        /// <summary>
        /// Same shape as GetPBNotas, but for penjualan: table 0 holds the header and table 1 holds
        /// the detail lines that still have a quantity left. Active returpenjualan details are
        /// subtracted per kodebarang and trimmed serial.
        /// </summary>
        public DataSet GetPJNotas(string NomorTransaksi)
        {
            DataSet ds = new DataSet();
            DataTable dtpjual = new DataTable();
            DataTable dtdetail = new DataTable();

            try
            {
                // biayalain is reported only when statusbiaya is 1. For example, a header with
                // statusbiaya 0 and biayalain 5000 returns 0, so the extra cost is not carried
                // into the retur.
                string SQLstr = @"select pj.kodecabang, pj.kodegudang, pj.kodepelanggan, pj.kodesales, pj.kodetransaksi, pj.subtotal, pj.potonganrp, pj.potonganpersen, pj.ppnrp, pj.ppnpersen, case when pj.statusbiaya = 1 then pj.biayalain else 0 end as biayalain, pj.totalharga, pj.kembali, pj.statuspenjualan, pj.statusbiaya, pj.keterangan from penjualan pj where pj.nomor = @nomor ";
                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", NomorTransaksi);
                    da.Fill(dtpjual);
                }

                // Adds kodepegawai and the pegawai and sales commission columns to the detail
                // rows. The remaining Jumlah is computed and filtered exactly as in the purchase
                // version.
                string SQLstr2 = @"select * from (select dp.kodebarang, b.nama as nama, dp.kodepegawai, dp.idsatuan, 'false' as CBRetur, 0 as JumlahRetur,
                            dp.jumlah as jumlahjual,
                            (dp.jumlah - case when (select sum(drp.jumlah) from detailreturpenjualan drp
                            inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                            where rp.statusaktif=1 and drp.nomorpenjualan=dp.nomorpenjualan and
                            drp.kodebarang=dp.kodebarang and trim(drp.serial)=trim(dp.serial)) is null then 0 else
                            (select sum(drp.jumlah) from detailreturpenjualan drp
                            inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                            where rp.statusaktif=1 and drp.nomorpenjualan=dp.nomorpenjualan and
                            drp.kodebarang=dp.kodebarang and trim(drp.serial)=trim(dp.serial)) end) as Jumlah,
                            sb.nama as satuan,
                            dp.hargajual,  dp.diskontotal, dp.diskonitem, dp.diskonpersen,
                            dp.komisipegawairp, dp.komisipegawaipersen, dp.komisisalesrp, dp.komisisalespersen,
                            dp.pajakrp, dp.pajakpersen,
                            dp.jumlahharga, dp.serial from detailpenjualan dp
                            inner join barang b on (b.kode=dp.kodebarang)
                            inner join satuanbarang sb on (sb.id=dp.idsatuan)
                            where dp.nomorpenjualan = @nomor) vp where vp.jumlah > 0";

                using (FbDataAdapter daItem = new FbDataAdapter(SQLstr2, Conn))
                {
                    daItem.SelectCommand.CommandType = CommandType.Text;
                    daItem.SelectCommand.Parameters.AddWithValue("@nomor", NomorTransaksi);
                    daItem.Fill(dtdetail);
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Reached only when both fills succeeded, because failures are rethrown inside the
            // try.
            ds.Tables.Add(dtpjual);
            ds.Tables.Add(dtdetail);

            return ds;
        }

        /// <summary>
        /// Saves a sales retur through the SIMPANRETURPENJUALAN procedure, using the first row of
        /// Obj. No return-value parameter is declared, so unlike SimpanReturPembelian no generated
        /// number comes back. The result is "Berhasil" or the exception message.
        /// </summary>
        public string SimpanReturPenjualan(DataTable Obj)
        {
            string Pesan = string.Empty;

            try
            {
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "SIMPANRETURPENJUALAN";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    command.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    command.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    // IDShift is taken from the row here, whereas SimpanReturKembaliBarangInternal
                    // always sends NULL for idshift.
                    command.Parameters.AddWithValue("IDShift", FbDbType.Char).Value = Obj.Rows[0]["IDShift"];
                    command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // Both dates go through Convert.ToDateTime and are then sent as formatted
                    // text, the same way as in SimpanReturPembelian. A DBNull or unparsable cell
                    // ends in the exception-message result.
                    command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("tglkembali", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKembali"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    command.Parameters.AddWithValue("statusretur", FbDbType.SmallInt).Value = Obj.Rows[0]["Status"];
                    command.Parameters.AddWithValue("itemretur", FbDbType.VarChar).Value = Obj.Rows[0]["ItemRetur"];

                    command.ExecuteNonQuery();
                }

                Pesan = "Berhasil";
            }
            catch (Exception e)
            {
                Pesan = e.Message;
            }

            return Pesan;
        }

        /// <summary>
        /// Lists kodebarang and barang name for every detail line of the given returpenjualan. No
        /// status condition is applied, so barang are not filtered by whether they are active.
        /// Nomor is trimmed before binding, and a null Nomor throws before any query runs.
        /// </summary>
        public DataTable GetCekBarangTidakAktif(String Nomor)
        {
            DataTable dt = new DataTable();
            try
            {
                string SQLstr = "select dp.kodebarang, b.nama from detailreturPenjualan dp inner join barang b on (b.kode=dp.kodebarang) where dp.nomorreturPenjualan=@nomor ";
                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", Nomor.Trim());
                    da.Fill(dt);
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// The purchase-retur counterpart of GetCekBarangTidakAktif. It reads detailreturPembelian
        /// for the trimmed Nomor and likewise applies no status condition.
        /// </summary>
        public DataTable GetCekBarangTidakAktifRPembelian(String Nomor)
        {
            DataTable dt = new DataTable();
            try
            {
                string SQLstr = "select dp.kodebarang, b.nama from detailreturPembelian dp inner join barang b on (b.kode=dp.kodebarang) where dp.nomorreturPembelian=@nomor ";
                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", Nomor.Trim());
                    da.Fill(dt);
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Returns one row per detail line of the given returpenjualan, joined with pelanggan,
        /// gudang, satuan, barang and an optional kas. The column aliases differ from
        /// GetReturPembelian: harga comes from hargajual, and the discounts are exposed as DiskonRp
        /// and persen. STATUS uses the same '1' mapping.
        /// </summary>
        public DataTable GetReturPenjualan(string Nomor)
        {
            DataTable dt = new DataTable();

            try
            {
                string SQLstr =
                        @"select * from (select  rp.nobukti, rp.tanggal,
                    b.nama, trim(drp.serial) as serial, sb.nama as satuan, drp.jumlah as Jumlah,
                    drp.jumlah as retur, drp.hargajual as harga, drp.diskontotal as DiskonRp, drp.diskonpersen as persen, drp.pajakrp, drp.pajakpersen,
                    drp.jumlahharga as JmlHarga, rp.subtotal, rp.potonganrp, rp.potonganpersen,
                    CASE WHEN RP.STATUSRETUR = '1' THEN 'POTONG NOTA' ELSE 'KEMBALI UANG' END AS STATUS, rp.biayalain, rp.totalharga,
                    pl.nama as namapelanggan, g.nama as gudang, rp.kodeuser, kas.nama as namakas
                    from returpenjualan rp
                    inner join gudang g on (g.kode = rp.kodegudang)
                    inner join pelanggan pl on (pl.kode = rp.kodepelanggan)
                    inner join detailreturpenjualan drp on (drp.nomorreturpenjualan=rp.nomor)
                    inner join satuanbarang sb on (sb.id=drp.idsatuan)
                    left join kas on kas.kode=rp.kodekas 
                    inner join barang b on (b.kode=drp.kodebarang) where drp.nomorreturpenjualan = @nomor)";

                using (FbDataAdapter da = new FbDataAdapter(SQLstr, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@nomor", Nomor);
                    da.Fill(dt);
                }

                return dt;
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }


        /// <summary>
        /// Saves the header of a ReturKembaliBarang through simpanreturtukarbarang, using
        /// parameters typed explicitly with FbParameter. This must run before the detail, poin and
        /// jurnal methods, because on success it overwrites retur.Nomor and retur.NoBukti with the
        /// values the procedure returns, and those methods send the updated values.
        /// </summary>
        public Pesan SimpanReturKembaliBarangInternal(ReturKembaliBarang retur)
        {
            Pesan pesan = new Pesan();

            try
            {
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "simpanreturtukarbarang";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new FbParameter("nomor", FbDbType.Char)).Value = retur.Nomor;
                    command.Parameters.Add(new FbParameter("kodecabang", FbDbType.Char)).Value = retur.KodeCabang;
                    command.Parameters.Add(new FbParameter("kodegudang", FbDbType.Char)).Value = retur.KodeGudang;
                    command.Parameters.Add(new FbParameter("kodekas", FbDbType.Char)).Value = retur.KodeKas;
                    command.Parameters.Add(new FbParameter("kodepelanggan", FbDbType.Char)).Value = retur.KodePelanggan;
                    command.Parameters.Add(new FbParameter("kodesales", FbDbType.Char)).Value = retur.KodeSales;
                    command.Parameters.Add(new FbParameter("kodetransaksi", FbDbType.Char)).Value = retur.KodeTransaksi;
                    command.Parameters.Add(new FbParameter("kodeuser", FbDbType.VarChar)).Value = retur.KodeUser;
                    // idshift is always sent as NULL, whatever the retur object holds.
                    command.Parameters.Add(new FbParameter("idshift", FbDbType.Integer)).Value = DBNull.Value;
                    command.Parameters.Add(new FbParameter("nobukti", FbDbType.VarChar)).Value = retur.NoBukti;
                    // Dates are passed as the object's own values rather than as formatted text,
                    // unlike the DataTable-based save methods.
                    command.Parameters.Add(new FbParameter("tanggal", FbDbType.TimeStamp)).Value = retur.Tanggal;
                    command.Parameters.Add(new FbParameter("tglkembali", FbDbType.TimeStamp)).Value = retur.TanggalKembali;
                    // The subtotal argument comes from SubtotalTukar.
                    command.Parameters.Add(new FbParameter("subtotal", FbDbType.Numeric)).Value = retur.SubtotalTukar;
                    command.Parameters.Add(new FbParameter("potonganrp", FbDbType.Numeric)).Value = retur.PotonganRp;
                    command.Parameters.Add(new FbParameter("potonganpersen", FbDbType.Numeric)).Value = retur.PotonganPersen;
                    command.Parameters.Add(new FbParameter("ppnrp", FbDbType.Numeric)).Value = retur.PpnRp;
                    command.Parameters.Add(new FbParameter("ppnpersen", FbDbType.Numeric)).Value = retur.PpnPersen;
                    command.Parameters.Add(new FbParameter("biayalain", FbDbType.Numeric)).Value = retur.BiayaLain;
                    command.Parameters.Add(new FbParameter("totalharga", FbDbType.Numeric)).Value = retur.TotalHarga;
                    command.Parameters.Add(new FbParameter("keterangan", FbDbType.VarChar)).Value = retur.Keterangan;
                    command.Parameters.Add(new FbParameter("statusretur", FbDbType.SmallInt)).Value = retur.StatusRetur;
                    command.Parameters.Add(new FbParameter("tunai", FbDbType.Numeric)).Value = retur.Tunai;
                    command.Parameters.Add(new FbParameter("kembali", FbDbType.Numeric)).Value = retur.Kembali;


                    // Both retnomor and retnobukti are ReturnValue parameters, which the procedure
                    // fills with the generated number and document number.
                    var retnomor = command.Parameters.Add("retnomor", FbDbType.Char);
                    retnomor.Direction = ParameterDirection.ReturnValue;

                    var retnobukti = command.Parameters.Add("retnobukti", FbDbType.VarChar);
                    retnobukti.Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    // Writing the results into the passed object is how the follow-on methods
                    // receive the new keys. The caller must pass the same instance on to them.
                    retur.Nomor = retnomor.Value.ToString();
                    retur.NoBukti = retnobukti.Value.ToString();
                }

                pesan.Status = "Berhasil";
                // The success text joins NoBukti first and Nomor second with a comma. For example,
                // a returned nomor R1 and nobukti NB1 give "NB1,R1".
                pesan.Keterangan = retur.NoBukti + "," + retur.Nomor;

            }
            catch (Exception Ex)
            {
                pesan.Status = "Error";
                pesan.Keterangan = Ex.Message;
            }

            return pesan;
        }


        /// <summary>
        /// Sends each entry of DetailreturKembaliBarang to SIMPAN_DETAILRETURTUKARBARANG, one
        /// command per item, all tagged with retur.Nomor and retur.NoBukti as set by the header
        /// save. An empty list makes no calls and still reports "Berhasil". No transaction is
        /// created here, so when item n fails, items before it have already been sent and the loop
        /// stops with Status "Error".
        /// </summary>
        public Pesan SimpanDetailReturKembaliBarang(ReturKembaliBarang retur)
        {
            var pesan = new Pesan();

            try
            {
                // A null detail list throws on enumeration and is reported through the Error
                // branch.
                var details = retur.DetailreturKembaliBarang;

                foreach (var item in details)
                {
                    using (FbCommand command = new FbCommand())
                    {
                        command.CommandText = "SIMPAN_DETAILRETURTUKARBARANG";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;

                        command.Parameters.Add(new FbParameter("P_NOMORRETUR", FbDbType.Char)).Value = retur.Nomor;
                        command.Parameters.Add(new FbParameter("P_NOBUKTI", FbDbType.VarChar)).Value = retur.NoBukti;
                        command.Parameters.Add(new FbParameter("P_NOMORPENJUALAN", FbDbType.Char)).Value = item.NomorPenjualan;
                        command.Parameters.Add(new FbParameter("P_KODEBARANG", FbDbType.Char)).Value = item.KodeBarang;

                        command.Parameters.Add(new FbParameter("P_KODEPEGAWAI", FbDbType.Char)).Value = item.KodePegawai;
                        command.Parameters.Add(new FbParameter("P_IDSATUAN", FbDbType.Integer)).Value = item.IdSatuan;
                        command.Parameters.Add(new FbParameter("P_JUMLAH", FbDbType.Numeric)).Value = item.Jumlah;
                        // Posisi is passed through unchanged from each item.
                        command.Parameters.Add(new FbParameter("P_POSISI", FbDbType.SmallInt)).Value = item.Posisi;
                        command.Parameters.Add(new FbParameter("P_HARGAJUAL", FbDbType.Numeric)).Value = item.HargaJual;

                        command.Parameters.Add(new FbParameter("P_DISKONTOTAL", FbDbType.Numeric)).Value = item.DiskonTotal;
                        command.Parameters.Add(new FbParameter("P_DISKONITEM", FbDbType.Numeric)).Value = item.DiskonItem;
                        command.Parameters.Add(new FbParameter("P_DISKONPERSEN", FbDbType.Numeric)).Value = item.DiskonPersen;
                        command.Parameters.Add(new FbParameter("P_PAJAKRP", FbDbType.Numeric)).Value = item.PajakRp;
                        command.Parameters.Add(new FbParameter("P_PAJAKPERSEN", FbDbType.Numeric)).Value = item.PajakPersen;

                        command.Parameters.Add(new FbParameter("P_JUMLAHHARGA", FbDbType.Numeric)).Value = item.JumlahHarga;
                        // Serial is trimmed before sending, matching the trim(serial) comparisons
                        // used by the remaining-quantity queries. A null Serial throws and stops
                        // the loop.
                        command.Parameters.Add(new FbParameter("P_SERIAL", FbDbType.VarChar)).Value = item.Serial.Trim();


                        command.ExecuteNonQuery();
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            catch (Exception ex)
            {
                pesan.Status = "Error";
                pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Calls simpan_poin_returtukarbarang with only the retur number, so retur.Nomor must
        /// already hold the value set by SimpanReturKembaliBarangInternal. Success and failure are
        /// reported through Pesan like the other ReturKembaliBarang steps.
        /// </summary>
        public Pesan SimpanTransaksiPoinReturKembaliBarang(ReturKembaliBarang retur)
        {
            var pesan = new Pesan();

            try
            {
                using (FbCommand command = new FbCommand())
                {
                    command.CommandText = "simpan_poin_returtukarbarang";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = Conn;

                    command.Parameters.Add(new FbParameter("p_nomorretur", FbDbType.Char)).Value = retur.Nomor;

                    command.ExecuteNonQuery();
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            catch (Exception ex)
            {
                pesan.Status = "Error";
                pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Records the jurnal for a ReturKembaliBarang by calling simpan_jurnal_returtukarbarang.
        /// It first reads statusbiaya and statusppn from the sales transaction named in the first
        /// detail item, and passes both along with the retur header amounts.
        /// </summary>
        public Pesan SimpanJurnalReturKembaliBarang(ReturKembaliBarang retur)
        {
            var pesan = new Pesan();

            try
            {
                // Only the first detail's NomorPenjualan is used. An empty detail list makes
                // First() throw, and the catch reports that as Status "Error".
                var nomorPenjualan = retur.DetailreturKembaliBarang.First().NomorPenjualan;
                // A blank sales number is rejected before any database call, with its own message
                // in Keterangan.
                if (string.IsNullOrWhiteSpace(nomorPenjualan))
                    throw new Exception("NomorPenjualan tidak boleh kosong.");

                int StatusPPN, StatusBiaya;
                GetStatusBiayaDanPPN(nomorPenjualan, out StatusPPN, out  StatusBiaya);


                using (FbCommand command = new FbCommand())
                {
                    command.CommandText = "simpan_jurnal_returtukarbarang";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = Conn;

                    command.Parameters.Add(new FbParameter("p_nomorretur", FbDbType.Char)).Value = retur.Nomor;
                    command.Parameters.Add(new FbParameter("p_tanggal", FbDbType.TimeStamp)).Value = retur.Tanggal;
                    command.Parameters.Add(new FbParameter("p_nobukti", FbDbType.VarChar)).Value = retur.NoBukti;
                    command.Parameters.Add(new FbParameter("p_kodetransaksi", FbDbType.Char)).Value = retur.KodeTransaksi;
                    command.Parameters.Add(new FbParameter("p_kodeuser", FbDbType.VarChar)).Value = retur.KodeUser;
                    command.Parameters.Add(new FbParameter("p_kodekas", FbDbType.Char)).Value = retur.KodeKas;
                    command.Parameters.Add(new FbParameter("p_totalharga", FbDbType.Numeric)).Value = retur.TotalHarga;
                    command.Parameters.Add(new FbParameter("p_potonganrp", FbDbType.Numeric)).Value = retur.PotonganRp;
                    command.Parameters.Add(new FbParameter("p_ppnrp", FbDbType.Numeric)).Value = retur.PpnRp;
                    command.Parameters.Add(new FbParameter("p_biayalain", FbDbType.Numeric)).Value = retur.BiayaLain;
                    command.Parameters.Add(new FbParameter("p_statusbiaya", FbDbType.SmallInt)).Value = StatusBiaya;
                    command.Parameters.Add(new FbParameter("p_statusppn", FbDbType.SmallInt)).Value = StatusPPN;
                    // statusretur is fixed at 2 for this procedure, whatever retur.StatusRetur
                    // holds.
                    command.Parameters.Add(new FbParameter("p_statusretur", FbDbType.SmallInt)).Value = 2;
                    command.Parameters.Add(new FbParameter("p_keterangan", FbDbType.VarChar)).Value = retur.Keterangan;


                    command.ExecuteNonQuery();
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            catch (Exception ex)
            {
                pesan.Status = "Error";
                pesan.Keterangan = ex.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Reads statusbiaya and statusppn of one penjualan row into the two out values. This runs
        /// on a plain command outside any catch, so its exceptions surface in
        /// SimpanJurnalReturKembaliBarang's handler.
        /// </summary>
        private static void GetStatusBiayaDanPPN(string nomorPenjualan, out int statusPPN, out int statusBiaya)
        {
            // Both outputs start at 0, so a sales number with no matching row yields 0 for each
            // instead of an error.
            statusBiaya = statusPPN = 0;
            using (var command = new FbCommand())
            {
                // Column order in the select matters: index 0 is read as statusbiaya and index 1
                // as statusppn.
                command.CommandText = @"select statusbiaya,statusppn from penjualan where nomor=@p_nomor;";
                command.CommandType = CommandType.Text;
                command.Connection = Conn;
                command.Parameters.Add(new FbParameter("@p_nomor", FbDbType.Char)).Value = nomorPenjualan;

                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is read. Since nomor is used as the lookup key, at most
                    // one matching row is consumed.
                    if (reader.Read())
                    {
                        statusBiaya = reader.GetInt32(0);
                        statusPPN = reader.GetInt32(1);
                    }
                }
            }
        }
    }
}
