/*
 * Repository operations on a Firebird database for sales (PENJUALAN) and sales orders
 * (ORDERPENJUALAN). They check whether a sale's journal balances, rebuild that journal through a
 * stored procedure, compare stock cards with item quantities, write promo fields onto sale detail
 * lines, find a sale's customer, and read or set payment and completion flags.
 * CekJurnalTidakImbang, SimpanJurnalPenjualan and PerbaikanStokPenjualan each open their own
 * connection from DBConnection.ConnectionString() and work inside one transaction that commits on
 * success and rolls back on error. The remaining instance methods use the class's shared Conn. All
 * public instance methods except GetPelangganFromNoBukti catch exceptions and return the message,
 * as a Pesan with Status "error" or as a plain string, with "Berhasil" meaning success.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Reports whether the journal whose REFJURNAL equals Nomor is out of balance. Keterangan
        /// holds bool.ToString(): "True" when at least one unbalanced group is found, and "False"
        /// when the journal balances or no journal matches.
        /// </summary>
        public Pesan CekJurnalTidakImbang(string Nomor)
        {
            Pesan p = new Pesan();
            try
            {
                bool hasilCek = false;
                using (FbConnection connection = new FbConnection())
                {
                    // Uses its own connection instead of Conn, so this check runs in a separate
                    // transaction that is committed or rolled back here.
                    connection.ConnectionString = MobileService.Model.Context.DBConnection.ConnectionString();
                    connection.Open();

                    using (var fbTransaction = connection.BeginTransaction())
                    {
                        try
                        {
                            using (var cmdDelete = connection.CreateCommand())
                            {
                                
                                cmdDelete.CommandText = @"WITH data AS (
                            SELECT SUM(detailjurnal.JUMLAH * detailjurnal.POSISI) as total
                                    FROM DETAILJURNAL
                                    INNER JOIN jurnal ON (jurnal.refjurnal = detailjurnal.refjurnal)
                                    INNER JOIN jenistransaksi jt ON (jt.kode = jurnal.kodetransaksi)
                                    WHERE jurnal.REFJURNAL = @NOMOR
                                    GROUP BY jurnal.refjurnal, jurnal.nobukti, jt.nama
                                    HAVING SUM(detailjurnal.JUMLAH * detailjurnal.POSISI) <> 0
                            )
                            SELECT count(total) AS TOTAL
                            FROM data";
                                cmdDelete.Transaction = fbTransaction;
                                cmdDelete.CommandType = CommandType.Text;
                                // A null Nomor is sent as an empty string, so the parameter is
                                // never NULL.
                                cmdDelete.Parameters.Add("@NOMOR", FbDbType.VarChar).Value = Nomor ?? string.Empty;

                                using (var objRead = cmdDelete.ExecuteReader())
                                {
                                    // COUNT without GROUP BY always returns exactly one row, so
                                    // Read succeeds even when no journal matches.
                                    if (objRead.Read())
                                    {
                                        int totalcek = objRead["TOTAL"] != DBNull.Value ? Convert.ToInt32(objRead["TOTAL"]) : 0;

                                        // Any nonzero count, meaning one or more unbalanced
                                        // groups, makes the result true.
                                        hasilCek = totalcek == 0 ? false : true;
                                    }
                                }
                            }

                            // The transaction only read data, so the commit changes nothing in the
                            // database.
                            fbTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            fbTransaction.Rollback();
                            // The rethrown exception carries only the message to the outer catch,
                            // which copies it into Keterangan. The original exception type and
                            // stack trace are not kept.
                            throw new Exception(ex.Message);
                        }
                        finally
                        {
                            // The connection is closed whether the commit or the rollback ran.
                            connection.Close();
                        }
                    }
                }

                //Keluaran Pesan 
                p.Status = "Berhasil";
                p.Keterangan = hasilCek.ToString();
                return p;
            }
            catch (Exception ex)
            {
                // Callers tell failure apart by Status "error", because Keterangan then holds an
                // exception message instead of "True" or "False".
                p.Status = "error";
                p.Keterangan = ex.Message;
                return p;
            }
        }

        /// <summary>
        /// Rebuilds the journal for sale Nomor in three steps: read the sale header, delete the
        /// existing DETAILJURNAL rows for that reference, then call the SIMPANJURNALPENJUALAN
        /// procedure with the header values. All three steps share one transaction, so if the
        /// procedure fails, the deleted rows come back on rollback. Returns "Berhasil" or the
        /// exception message.
        /// </summary>
        public string SimpanJurnalPenjualan(string Nomor)
        {
            string hasil = "";

            string nomor = "";
            // If no PENJUALAN row matches, tanggal keeps DateTime.Now. A matching row with a NULL
            // TANGGAL gives DateTime.MinValue instead.
            DateTime tanggal = DateTime.Now;
            string nobukti = "";
            string kodetransaksi = "";
            string kodeuser = "";
            string kodekas = "";
            string kodekartudebit = "";
            string kodekartukredit = "";
            double tunai = 0;
            double saldodeposit = 0;
            double kredit = 0;
            double kartudebit = 0;
            double kartukredit = 0;
            double uangmuka = 0;
            double potonganrp = 0;
            double ppnrp = 0;
            double biayalain = 0;
            int statusbiaya = 0;
            int statusppn = 0;
            int statuspenjualan = 0;
            string keterangan = "";

            try
            {
                using (FbConnection connection = new FbConnection())
                {
                    connection.ConnectionString = MobileService.Model.Context.DBConnection.ConnectionString();
                    connection.Open();

                    using (var fbTransaction = connection.BeginTransaction())
                    {
                        try
                        {
                            using (var cmdmasterrelation = connection.CreateCommand())
                            {
                                cmdmasterrelation.CommandText = @"SELECT NOMOR, TANGGAL, NOBUKTI, KODETRANSAKSI, KODEUSER, KODEKAS, 
                        KODEKARTUDEBIT, KODEKARTUKREDIT, TUNAI, SALDODEPOSIT, KREDIT, KARTUDEBIT, 
                        KARTUKREDIT, UANGMUKAORDER, POTONGANRP, PPNRP, BIAYALAIN, STATUSBIAYA, STATUSPPN, KETERANGAN, STATUSPENJUALAN 
                        FROM PENJUALAN WHERE NOMOR=@NOMOR ";
                                cmdmasterrelation.Transaction = fbTransaction;
                                cmdmasterrelation.CommandType = CommandType.Text;
                                cmdmasterrelation.Parameters.Add("@NOMOR", FbDbType.VarChar).Value = Nomor ?? string.Empty;

                                using (var masterobjReader = cmdmasterrelation.ExecuteReader())
                                {
                                    // Only the first row is read. When no sale matches, every
                                    // local keeps its default, and the delete and the procedure
                                    // call still run, with an empty nomor.
                                    if (masterobjReader.Read())
                                    {
                                        nomor = masterobjReader["NOMOR"] != DBNull.Value ? masterobjReader["NOMOR"].ToString() : string.Empty;
                                        tanggal = masterobjReader["TANGGAL"] != DBNull.Value ? (DateTime)masterobjReader["TANGGAL"] : DateTime.MinValue;
                                        nobukti = masterobjReader["NOBUKTI"] != DBNull.Value ? masterobjReader["NOBUKTI"].ToString() : string.Empty;
                                        kodetransaksi = masterobjReader["KODETRANSAKSI"] != DBNull.Value ? masterobjReader["KODETRANSAKSI"].ToString() : string.Empty;
                                        kodeuser = masterobjReader["KODEUSER"] != DBNull.Value ? masterobjReader["KODEUSER"].ToString() : string.Empty;
                                        kodekas = masterobjReader["KODEKAS"] != DBNull.Value ? masterobjReader["KODEKAS"].ToString() : string.Empty;
                                        kodekartudebit = masterobjReader["KODEKARTUDEBIT"] != DBNull.Value ? masterobjReader["KODEKARTUDEBIT"].ToString() : string.Empty;
                                        kodekartukredit = masterobjReader["KODEKARTUKREDIT"] != DBNull.Value ? masterobjReader["KODEKARTUKREDIT"].ToString() : string.Empty;
                                        tunai = masterobjReader["TUNAI"] != DBNull.Value ? Convert.ToDouble(masterobjReader["TUNAI"]) : 0;
                                        saldodeposit = masterobjReader["SALDODEPOSIT"] != DBNull.Value ? Convert.ToDouble(masterobjReader["SALDODEPOSIT"]) : 0;
                                        kredit = masterobjReader["KREDIT"] != DBNull.Value ? Convert.ToDouble(masterobjReader["KREDIT"]) : 0;
                                        kartudebit = masterobjReader["KARTUDEBIT"] != DBNull.Value ? Convert.ToDouble(masterobjReader["KARTUDEBIT"]) : 0;
                                        kartukredit = masterobjReader["KARTUKREDIT"] != DBNull.Value ? Convert.ToDouble(masterobjReader["KARTUKREDIT"]) : 0;
                                        uangmuka = masterobjReader["UANGMUKAORDER"] != DBNull.Value ? Convert.ToDouble(masterobjReader["UANGMUKAORDER"]) : 0;
                                        potonganrp = masterobjReader["POTONGANRP"] != DBNull.Value ? Convert.ToDouble(masterobjReader["POTONGANRP"]) : 0;
                                        ppnrp = masterobjReader["PPNRP"] != DBNull.Value ? Convert.ToDouble(masterobjReader["PPNRP"]) : 0;
                                        biayalain = masterobjReader["BIAYALAIN"] != DBNull.Value ? Convert.ToDouble(masterobjReader["BIAYALAIN"]) : 0;
                                        statusbiaya = masterobjReader["STATUSBIAYA"] != DBNull.Value ? Convert.ToInt32(masterobjReader["STATUSBIAYA"]) : 0;
                                        statusppn = masterobjReader["STATUSPPN"] != DBNull.Value ? Convert.ToInt32(masterobjReader["STATUSPPN"]) : 0;
                                        statuspenjualan = masterobjReader["STATUSPENJUALAN"] != DBNull.Value ? Convert.ToInt32(masterobjReader["STATUSPENJUALAN"]) : 0;
                                        keterangan = masterobjReader["KETERANGAN"] != DBNull.Value ? masterobjReader["KETERANGAN"].ToString() : string.Empty;

                                    }
                                }
                            }

                            using (var Hapuscmd = connection.CreateCommand())
                            {
                                // Removes the detail lines stored under this reference before the
                                // procedure runs, so the procedure is not executed on top of
                                // existing rows. A count of zero deleted rows is not treated as an
                                // error.
                                Hapuscmd.CommandText = @"DELETE FROM DETAILJURNAL WHERE REFJURNAL=@NOMOR; ";
                                Hapuscmd.Transaction = fbTransaction;
                                Hapuscmd.CommandType = CommandType.Text;
                                Hapuscmd.Parameters.Add("@NOMOR", FbDbType.VarChar).Value = Nomor ?? string.Empty;

                                //Execution
                                int hapus = Hapuscmd.ExecuteNonQuery();
                            }


                            ////SP SIMPAN JURNAL
                            using (var cmdsimpanjurnal = connection.CreateCommand())
                            {
                                cmdsimpanjurnal.CommandText = "SIMPANJURNALPENJUALAN";
                                cmdsimpanjurnal.Transaction = fbTransaction;
                                cmdsimpanjurnal.CommandType = CommandType.StoredProcedure;

                                // The procedure receives nomor as read from the row, not the Nomor
                                // argument. The two are equal when a row is found, and nomor is
                                // empty when none is.
                                cmdsimpanjurnal.Parameters.AddWithValue("nomor", FbDbType.Char).Value = nomor;
                                // The timestamp is sent as text in the pattern yyyy/MM/dd
                                // HH:mm:ss, so any fraction of a second is dropped.
                                cmdsimpanjurnal.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                                cmdsimpanjurnal.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = nobukti;
                                cmdsimpanjurnal.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = kodetransaksi;
                                cmdsimpanjurnal.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = kodeuser;
                                cmdsimpanjurnal.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = kodekas;
                                cmdsimpanjurnal.Parameters.AddWithValue("kodekartudebit", FbDbType.Char).Value = kodekartudebit;
                                cmdsimpanjurnal.Parameters.AddWithValue("kodekartukredit", FbDbType.Char).Value = kodekartukredit;
                                cmdsimpanjurnal.Parameters.AddWithValue("tunai", FbDbType.Numeric).Value = tunai;
                                cmdsimpanjurnal.Parameters.AddWithValue("saldodeposit", FbDbType.Numeric).Value = saldodeposit;
                                cmdsimpanjurnal.Parameters.AddWithValue("kredit", FbDbType.Numeric).Value = kredit;
                                cmdsimpanjurnal.Parameters.AddWithValue("kartudebit", FbDbType.Numeric).Value = kartudebit;
                                cmdsimpanjurnal.Parameters.AddWithValue("kartukredit", FbDbType.Numeric).Value = kartukredit;
                                cmdsimpanjurnal.Parameters.AddWithValue("uangmuka", FbDbType.Numeric).Value = uangmuka;
                                cmdsimpanjurnal.Parameters.AddWithValue("potonganrp", FbDbType.Numeric).Value = potonganrp;
                                cmdsimpanjurnal.Parameters.AddWithValue("ppnrp", FbDbType.Numeric).Value = ppnrp;
                                cmdsimpanjurnal.Parameters.AddWithValue("biayalain", FbDbType.Numeric).Value = biayalain;
                                cmdsimpanjurnal.Parameters.AddWithValue("statusbiaya", FbDbType.SmallInt).Value = statusbiaya;
                                cmdsimpanjurnal.Parameters.AddWithValue("statusppn", FbDbType.SmallInt).Value = statusppn;
                                cmdsimpanjurnal.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = keterangan;

                                //Execution
                                int queryresult = cmdsimpanjurnal.ExecuteNonQuery();

                            }

                            // The delete and the procedure's effects become visible together only
                            // here. An exception before this point undoes both.
                            fbTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            fbTransaction.Rollback();
                            throw new Exception(ex.Message);
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }


                //Keluaran Pesan 
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {

                // The method returns the raw exception text, so callers must compare the result
                // with "Berhasil" to detect success.
                hasil = ex.Message;
            }
            return hasil;

        }

        /// <summary>
        /// For each detail line of sale Nomor whose item has statusbarang = 1, runs CekStok inside
        /// this method's transaction. An item that appears on several detail lines is checked once
        /// per line. Returns "Berhasil" or the exception message.
        /// </summary>
        public string PerbaikanStokPenjualan(string Nomor)
        {
            string hasil = "";

            string kodebarang = "";

            try
            {
                using (FbConnection connection = new FbConnection())
                {
                    connection.ConnectionString = MobileService.Model.Context.DBConnection.ConnectionString();
                    connection.Open();

                    using (var fbTransaction = connection.BeginTransaction())
                    {
                        try
                        {

                            //sp cari stok
                            using (var cmddetail = connection.CreateCommand())
                            {
                                cmddetail.CommandText = @"select kodebarang from detailpenjualan
                            inner join barang on (barang.kode=detailpenjualan.kodebarang)
                            where nomorpenjualan=@NOMOR and barang.statusbarang=1";
                                cmddetail.Transaction = fbTransaction;
                                cmddetail.CommandType = CommandType.Text;
                                cmddetail.Parameters.Add("@NOMOR", FbDbType.VarChar).Value = Nomor ?? string.Empty;

                                using (var detailObjRead = cmddetail.ExecuteReader())
                                {
                                    while (detailObjRead.Read())
                                    {
                                        kodebarang = detailObjRead["kodebarang"] != DBNull.Value ? detailObjRead["kodebarang"].ToString() : string.Empty;
                                        // CekStok is passed the same connection and transaction,
                                        // so its query runs in this transaction while the detail
                                        // reader is still open.
                                        CekStok(kodebarang, fbTransaction, connection);
                                    }
                                }
                            }

                            // Only SELECT statements run in this transaction, so the commit writes
                            // nothing.
                            fbTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            fbTransaction.Rollback();
                            throw new Exception(ex.Message);
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }


                //Keluaran Pesan 
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {

                hasil = ex.Message;
            }
            return hasil;
        }

        /// <summary>
        /// Looks for a mismatch between an item's stock-card total and its BARANG.JUMLAH, using the
        /// caller's connection and transaction. Exceptions are not caught here and pass up to the
        /// caller.
        /// </summary>
        public static void CekStok(string KodeBarang, FbTransaction fbTransaction, FbConnection fbConnection)
        {
            using (var cmd1 = fbConnection.CreateCommand())
            {

                // The query returns a row only when the sum of JUMLAH × POSISI over the item's
                // KARTUSTOK rows differs from BARANG.JUMLAH. For example, entries of 10×1 and 3×-1
                // total 7: no row is returned if JUMLAH is 7, and one row if it is 8. An item with
                // no KARTUSTOK rows yields no row because of the inner join.
                cmd1.CommandText = @"SELECT barang.kode, 
                            SUM(kartustok.jumlah * kartustok.posisi) AS total_kartustok, barang.jumlah
                            FROM kartustok
                            INNER JOIN barang ON barang.kode = kartustok.kodebarang
                            WHERE kartustok.kodebarang = @KODEBARANG
                            GROUP BY barang.kode, barang.jumlah
                            HAVING SUM(kartustok.jumlah * kartustok.posisi) <>  barang.jumlah;";
                cmd1.Transaction = fbTransaction;
                cmd1.CommandType = CommandType.Text;
                // A null code becomes an empty string.
                cmd1.Parameters.Add("@KODEBARANG", FbDbType.VarChar).Value = KodeBarang ?? string.Empty;

                using (var objRead = cmd1.ExecuteReader())
                {
                    // Only the first returned row is read.
                    if (objRead.Read())
                    {
                        string kode = objRead["kode"] != DBNull.Value ? objRead["kode"].ToString() : string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Writes promo fields from each DataTable row onto the DETAILPENJUALAN lines that match
        /// both NomorPenjualan and KodeBarang. The table must have the columns IDPromo,
        /// PromoPersen, PromoRp, StatusPromo, NomorPenjualan and KodeBarang. A missing column
        /// throws, which rolls back every earlier update and returns the message.
        /// </summary>
        public string UpdateDetailPenjualanPromo(DataTable Obj)
        {
            string hasil = "";
            FbTransaction fbTransaction = null;

            try
            {
                fbTransaction = Conn.BeginTransaction();
                foreach (DataRow item in Obj.Rows)
                {
                    // Rows with a DBNull IDPromo are skipped, so this method never writes a NULL
                    // IDPROMO.
                    if (item["IDPromo"] != DBNull.Value)
                    {
                        using (var cmd = new FbCommand())
                        {
                            // Updates every detail line for that item in that sale. When no line
                            // matches, nothing changes and no error is raised.
                            cmd.CommandText = @"UPDATE DETAILPENJUALAN
                    SET IDPROMO = @IDPROMO,
                        PROMOPERSEN = @PROMOPERSEN,
                        PROMORP = @PROMORP,
                        STATUSPROMO = @STATUSPROMO
                    WHERE (NOMORPENJUALAN = @NOMORPENJUALAN AND KODEBARANG = @KODEBARANG);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;
                            cmd.Transaction = fbTransaction;

                            // Values are passed exactly as they come from the DataRow, so their
                            // runtime types decide how each parameter is converted.
                            cmd.Parameters.AddWithValue("@IDPROMO", FbDbType.Char).Value = item["IDPromo"];
                            cmd.Parameters.AddWithValue("@PROMOPERSEN", FbDbType.Char).Value = item["PromoPersen"];
                            cmd.Parameters.AddWithValue("@PROMORP", FbDbType.Char).Value = item["PromoRp"];
                            cmd.Parameters.AddWithValue("@STATUSPROMO", FbDbType.VarChar).Value = item["StatusPromo"];
                            cmd.Parameters.AddWithValue("@NOMORPENJUALAN", FbDbType.TimeStamp).Value = item["NomorPenjualan"];
                            cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = item["KodeBarang"];

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // A single commit covers all rows. An empty table, or one where every IDPromo is
                // DBNull, still commits and returns "Berhasil".
                fbTransaction.Commit();
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                // The null check matters because BeginTransaction can throw before fbTransaction
                // is assigned.
                if (fbTransaction != null) fbTransaction.Rollback();

                hasil = ex.Message;
            }
            return hasil;
        }

        /// <summary>
        /// Finds the customer of the sale whose NOBUKTI equals noBukti and whose NOMOR starts with
        /// PST-PJ, then loads that customer through PelangganRepository. Returns null when no sale
        /// matches, when the code is empty or whitespace, or when no loaded entry has exactly that
        /// code. Exceptions from either query pass to the caller.
        /// </summary>
        public PelangganDT GetPelangganFromNoBukti(string noBukti)
        {
            var kodePelanggan = string.Empty;

            using (var cmd = new FbCommand())
            {
                // There is no ORDER BY, so if several sales share the NOBUKTI, whichever row comes
                // first supplies the code.
                cmd.CommandText = $@"
                select p.kodepelanggan
                from penjualan p
                where p.nobukti = @P_nobukti 
				and p.nomor like 'PST-PJ%';
                ";
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new FbParameter("@p_nobukti", FbDbType.VarChar) { Value = noBukti });

                using (var ObjRead = cmd.ExecuteReader())
                {
                    if (ObjRead.Read())
                    {
                        // A NULL KODEPELANGGAN becomes an empty string, which leads to a null
                        // result below.
                        kodePelanggan = (ObjRead.IsDBNull(0) ? "" : ObjRead.GetString(0));
                        
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(kodePelanggan))
                return null;

            List<PelangganDT> angkutanlist = new List<PelangganDT>();
            // A new DbContextFbird is created for the lookup and disposed once the list has been
            // fetched.
            using (var db = new DbContextFbird())
            {
                PelangganRepository repo = new PelangganRepository(db);
                angkutanlist = repo.GetPelangganAll(kodePelanggan, 1, "");
            }

            // string.Equals here is an ordinal, case-sensitive comparison. FirstOrDefault returns
            // null when no entry matches.
            var result = angkutanlist.FirstOrDefault(k => k.Kode.Equals(kodePelanggan));
            return result;
        }

        /// <summary>
        /// Keterangan is "True" only when the record's STATUSJENISBAYAR equals 2, and "False"
        /// otherwise, including when no record matches.
        /// </summary>
        public Pesan GetOrderPenjualanLunas(string Nomor)
        {
            Pesan p = new Pesan();
            try
            {
                bool hasilCek = false;
                string ssql;

                // Removes every "PST-" in the trimmed number and keeps the first two characters.
                // For example, "PST-OJ0012" becomes "OJ0012" and then "OJ", which selects
                // ORDERPENJUALAN; any other prefix selects PENJUALAN. A null Nomor, or fewer than
                // two characters left, throws and ends in Status "error".
                string Tipe = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);

                if (Tipe == "OJ") ssql = "SELECT ORDERPENJUALAN.STATUSJENISBAYAR FROM ORDERPENJUALAN WHERE ORDERPENJUALAN.NOMOR=@NOMOR";
                else ssql = "SELECT PENJUALAN.STATUSJENISBAYAR FROM PENJUALAN WHERE PENJUALAN.NOMOR=@NOMOR";

                using (var cmd = new FbCommand(ssql, Conn))
                {
                    // The parameter gets the untrimmed Nomor; trimming only affects which table is
                    // chosen.
                    cmd.Parameters.Add("@NOMOR", FbDbType.VarChar).Value = Nomor;

                    using (var ObjRead = cmd.ExecuteReader())
                    {
                        if (ObjRead.Read())
                        {
                            // NULL gives false, 2 gives true, and any other integer gives false.
                            // Text that is not an integer makes int.Parse throw, which returns
                            // Status "error".
                            hasilCek = (ObjRead["STATUSJENISBAYAR"] is System.DBNull ? 0 : int.Parse(ObjRead["STATUSJENISBAYAR"].ToString()) == 2 ? 1 : 0) == 1;
                            
                        }
                    }
                    cmd.Dispose();
                }

                //Keluaran Pesan 
                p.Status = "Berhasil";
                p.Keterangan = hasilCek.ToString();
                return p;
            }
            catch (Exception ex)
            {
                p.Status = "error";
                p.Keterangan = ex.Message;
                return p;
            }
        }

        /// <summary>
        /// Sets STATUSSELESAI to 1 or 0 on ORDERPENJUALAN when the stripped prefix is "OJ", and on
        /// PENJUALAN otherwise, using the same prefix rule as GetOrderPenjualanLunas. The command
        /// runs on Conn with no transaction assigned.
        /// </summary>
        public string SimpanOrderPenjualanStsSelesai(string Nomor, bool Status)
        {
            string hasil = "";
            try
            {
                string Tipe = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);

                if (Tipe == "OJ")
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandText = @"UPDATE ORDERPENJUALAN SET STATUSSELESAI=@STATUSSELESAI WHERE(NOMOR=@NOMOR);";
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        // true is stored as 1 and false as 0.
                        cmd.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = (Status ? 1 : 0);
                        cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                }
                else
                {
                    using (var cmd = new FbCommand())
                    {
                        cmd.CommandText = @"UPDATE PENJUALAN SET STATUSSELESAI=@STATUSSELESAI WHERE(NOMOR=@NOMOR);";
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conn;

                        cmd.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = (Status ? 1 : 0);
                        cmd.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                }
                // The affected-row count is not checked, so a Nomor that matches no row still
                // returns "Berhasil".
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }
            return hasil;
        }
    }
}
