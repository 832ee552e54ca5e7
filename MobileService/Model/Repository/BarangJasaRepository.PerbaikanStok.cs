/*
 * Repairs the stock records of one item. If the item has no opening-balance card row (code BR0001)
 * or no per-warehouse row, SimpanPerbaikanStokBarang adds one for each GUDANG code, with the
 * item's JumlahAwal in the default warehouse and zero elsewhere. It then recomputes the BARANG
 * total and each DETAILGUDANG quantity from KARTUSTOK, after the inserts so new rows count. Every
 * write shares one transaction on a connection the method owns, while the static helpers for the
 * opening quantity and the next card number query Conn. Callers get results as strings or a Pesan,
 * not as exceptions.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Returns "Berhasil" after committing, or the exception message after rolling back, so
        /// callers must compare the string rather than catch. The steps run in a fixed order:
        /// create opening card rows, create warehouse rows, then recompute the item total and the
        /// per-warehouse totals. The recomputes come last so that rows added by the first two steps
        /// are counted. Re-running the method on an already repaired item adds nothing and only
        /// recomputes the totals.
        /// </summary>
        public string SimpanPerbaikanStokBarang(string KodeBarang, string defaultGudang, string defaultCabang, string defaultUser)
        {
            string hasil;
            // Declared before the try block so that the catch can roll back and the finally can
            // dispose whatever was created before a failure.
            FbConnection fbConnection = null;
            FbTransaction fbTransaction = null;
            try
            {
                // one transaction on its own connection: a failed insert leaves no half-repaired item behind
                // (the helpers below read the shared connection, outside it)
                fbConnection = new FbConnection(DBConnection.ConnectionString());
                fbConnection.Open();
                // Every command below sets this transaction explicitly. A command on this
                // connection without it would run outside the unit that is committed or rolled
                // back at the end.
                fbTransaction = fbConnection.BeginTransaction();
                using (FbCommand cmd1 = new FbCommand())
                {
                    // BR0001 is the code this method also writes into the new rows. The check and
                    // the inserts must use the same code, or every run would add another set of
                    // opening rows.
                    cmd1.CommandText = "SELECT * FROM KARTUSTOK WHERE KODEBARANG=@KODEBARANG AND KODETRANSAKSI='BR0001' ";
                    cmd1.CommandType = CommandType.Text;
                    cmd1.Connection = fbConnection;
                    cmd1.Transaction = fbTransaction;
                    cmd1.Parameters.AddWithValue("@KODEBARANG", KodeBarang);
                    using (FbDataReader rdr1 = cmd1.ExecuteReader())
                    {
                        // The test covers the item as a whole. If any warehouse already has a
                        // BR0001 row for it, no warehouse gets one, even a warehouse that lacks
                        // its own.
                        if (!rdr1.Read())
                        {
                            //Saldo Awal belum di Kartustok
                            using (FbCommand cmd2 = new FbCommand())
                            {
                                // The GUDANG list is not filtered by branch, so each warehouse
                                // code in the table gets a row stamped with defaultCabang.
                                cmd2.CommandText = "SELECT KODE FROM GUDANG ";
                                cmd2.CommandType = CommandType.Text;
                                cmd2.Connection = fbConnection;
                                cmd2.Transaction = fbTransaction;
                                using (FbDataReader rdr2 = cmd2.ExecuteReader())
                                {
                                    while (rdr2.Read())
                                    {
                                        // A NULL warehouse code becomes an empty string. It then
                                        // only matches defaultGudang if defaultGudang is empty
                                        // too.
                                        string Kodegudang = rdr2["KODE"] is DBNull ? string.Empty : rdr2["KODE"].ToString();

                                        // Only the warehouse equal to defaultGudang receives the
                                        // opening quantity. If no code matches, every inserted row
                                        // carries zero and the item's JumlahAwal ends up nowhere.
                                        if (Kodegudang == defaultGudang)
                                        {
                                            // Yields 0 when the item is not in BARANG or its
                                            // JumlahAwal is NULL. In that case the default
                                            // warehouse row is inserted with zero, just like the
                                            // others.
                                            double saldo = GetSaldoAwalBarang(KodeBarang);

                                            using (FbCommand cmd = fbConnection.CreateCommand())
                                            {
                                                cmd.Transaction = fbTransaction;
                                                cmd.CommandText = @"INSERT INTO KARTUSTOK 
                                            (NOMOR, REFTRANSAKSI, NOBUKTI, KODETRANSAKSI, KODEUSER, KODECABANG, 
                                            KODEGUDANG, KODEBARANG, KODESUPPLIER, SERIAL, IDSATUANTRANSAKSI, JUMLAHTRANSAKSI, IDSATUAN, 
                                            JUMLAH, BERAT, POSISI, HARGABELI, DISKONBELI, HARGARATA, HARGATERAKHIR, HARGAFIFO, 
                                            REFNOMORFIFO, SALDOFIFO, EXPIRED, TGLTRANSAKSI, TGLINPUT, KETERANGAN, STATUS, KADAR_, 
                                            ONGKOS, HARGAJUAL, DISKONJUAL, HARGA24K) 
                                            VALUES
                                            (@NOMOR, @REFTRANSAKSI, @NOBUKTI, @KODETRANSAKSI, @KODEUSER, @KODECABANG, 
                                            @KODEGUDANG, @KODEBARANG, @KODESUPPLIER, @SERIAL, @IDSATUANTRANSAKSI, @JUMLAHTRANSAKSI, @IDSATUAN, 
                                            @JUMLAH, @BERAT, @POSISI, @HARGABELI, @DISKONBELI, @HARGARATA, @HARGATERAKHIR, @HARGAFIFO, 
                                            @REFNOMORFIFO, @SALDOFIFO, @EXPIRED, @TGLTRANSAKSI, @TGLINPUT, @KETERANGAN, @STATUS, @KADAR_, 
                                            @ONGKOS, @HARGAJUAL, @DISKONJUAL, @HARGA24K);";
                                                cmd.CommandType = CommandType.Text;
                                                // A fresh card number is drawn for each inserted
                                                // row. The generator step is not undone if the
                                                // transaction later rolls back, so failed runs leave
                                                // gaps in NOMOR.
                                                cmd.Parameters.AddWithValue("@NOMOR", FbDbType.VarChar).Value = GetNomorKartuStok();
                                                cmd.Parameters.AddWithValue("@REFTRANSAKSI", FbDbType.VarChar).Value = "-";
                                                cmd.Parameters.AddWithValue("@NOBUKTI", FbDbType.VarChar).Value = "-";
                                                cmd.Parameters.AddWithValue("@KODETRANSAKSI", FbDbType.VarChar).Value = "BR0001";
                                                cmd.Parameters.AddWithValue("@KODEUSER", FbDbType.VarChar).Value = defaultUser;
                                                cmd.Parameters.AddWithValue("@KODECABANG", FbDbType.VarChar).Value = defaultCabang;
                                                cmd.Parameters.AddWithValue("@KODEGUDANG", FbDbType.VarChar).Value = Kodegudang;
                                                cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = KodeBarang;
                                                cmd.Parameters.AddWithValue("@KODESUPPLIER", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@SERIAL", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@IDSATUANTRANSAKSI", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                // The transaction quantity and the stock quantity
                                                // get the same value. The unit ID in both unit
                                                // columns comes from separate GetIDSatuan calls.
                                                cmd.Parameters.AddWithValue("@JUMLAHTRANSAKSI", FbDbType.VarChar).Value = saldo;
                                                cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = saldo;
                                                cmd.Parameters.AddWithValue("@BERAT", FbDbType.VarChar).Value = 0;
                                                // POSISI 1 makes the row count as an addition when
                                                // the recompute below sums JUMLAH * POSISI. For
                                                // example, a row with JUMLAH 12 adds 12 to the
                                                // total.
                                                cmd.Parameters.AddWithValue("@POSISI", FbDbType.VarChar).Value = 1;
                                                // The four price columns each call
                                                // GetHargaBeliRataRata(KodeBarang) separately, once
                                                // per column.
                                                cmd.Parameters.AddWithValue("@HARGABELI", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@DISKONBELI", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGARATA", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@HARGATERAKHIR", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@HARGAFIFO", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@REFNOMORFIFO", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@SALDOFIFO", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@EXPIRED", FbDbType.VarChar).Value = null;
                                                // A fixed timestamp string is used instead of the
                                                // current time. The zero-quantity branch uses the
                                                // same string, so all opening rows for the item
                                                // share one date.
                                                cmd.Parameters.AddWithValue("@TGLTRANSAKSI", FbDbType.VarChar).Value = "2019/01/01 00:00:00";
                                                cmd.Parameters.AddWithValue("@TGLINPUT", FbDbType.VarChar).Value = "2019/01/01 00:00:00";
                                                // This text marks the row as created by the repair,
                                                // not by a normal transaction.
                                                cmd.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = "Perbaikan Saldo Awal";
                                                cmd.Parameters.AddWithValue("@STATUS", FbDbType.VarChar).Value = 1;
                                                cmd.Parameters.AddWithValue("@KADAR_", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@ONGKOS", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@DISKONJUAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGA24K", FbDbType.VarChar).Value = 0;
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                        else
                                        {
                                            //Kartustok untuk gudang lain tetap di create dengan nilai 0
                                            using (FbCommand cmd = fbConnection.CreateCommand())
                                            {
                                                cmd.Transaction = fbTransaction;
                                                // Same statement and columns as the
                                                // default-warehouse insert. Only JUMLAHTRANSAKSI and
                                                // JUMLAH differ, being zero here, so a column change
                                                // must be made in both places.
                                                cmd.CommandText = @"INSERT INTO KARTUSTOK 
                                            (NOMOR, REFTRANSAKSI, NOBUKTI, KODETRANSAKSI, KODEUSER, KODECABANG, 
                                            KODEGUDANG, KODEBARANG, KODESUPPLIER, SERIAL, IDSATUANTRANSAKSI, JUMLAHTRANSAKSI, IDSATUAN, 
                                            JUMLAH, BERAT, POSISI, HARGABELI, DISKONBELI, HARGARATA, HARGATERAKHIR, HARGAFIFO, 
                                            REFNOMORFIFO, SALDOFIFO, EXPIRED, TGLTRANSAKSI, TGLINPUT, KETERANGAN, STATUS, KADAR_, 
                                            ONGKOS, HARGAJUAL, DISKONJUAL, HARGA24K) 
                                            VALUES
                                            (@NOMOR, @REFTRANSAKSI, @NOBUKTI, @KODETRANSAKSI, @KODEUSER, @KODECABANG, 
                                            @KODEGUDANG, @KODEBARANG, @KODESUPPLIER, @SERIAL, @IDSATUANTRANSAKSI, @JUMLAHTRANSAKSI, @IDSATUAN, 
                                            @JUMLAH, @BERAT, @POSISI, @HARGABELI, @DISKONBELI, @HARGARATA, @HARGATERAKHIR, @HARGAFIFO, 
                                            @REFNOMORFIFO, @SALDOFIFO, @EXPIRED, @TGLTRANSAKSI, @TGLINPUT, @KETERANGAN, @STATUS, @KADAR_, 
                                            @ONGKOS, @HARGAJUAL, @DISKONJUAL, @HARGA24K);";
                                                cmd.CommandType = CommandType.Text;
                                                cmd.Parameters.AddWithValue("@NOMOR", FbDbType.VarChar).Value = GetNomorKartuStok();
                                                cmd.Parameters.AddWithValue("@REFTRANSAKSI", FbDbType.VarChar).Value = "-";
                                                cmd.Parameters.AddWithValue("@NOBUKTI", FbDbType.VarChar).Value = "-";
                                                cmd.Parameters.AddWithValue("@KODETRANSAKSI", FbDbType.VarChar).Value = "BR0001";
                                                cmd.Parameters.AddWithValue("@KODEUSER", FbDbType.VarChar).Value = defaultUser;
                                                cmd.Parameters.AddWithValue("@KODECABANG", FbDbType.VarChar).Value = defaultCabang;
                                                cmd.Parameters.AddWithValue("@KODEGUDANG", FbDbType.VarChar).Value = Kodegudang;
                                                cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = KodeBarang;
                                                cmd.Parameters.AddWithValue("@KODESUPPLIER", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@SERIAL", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@IDSATUANTRANSAKSI", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                // Zero quantity with POSISI 1 contributes nothing to
                                                // the sums below, but it still gives this warehouse
                                                // a BR0001 row.
                                                cmd.Parameters.AddWithValue("@JUMLAHTRANSAKSI", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@BERAT", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@POSISI", FbDbType.VarChar).Value = 1;
                                                cmd.Parameters.AddWithValue("@HARGABELI", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@DISKONBELI", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGARATA", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@HARGATERAKHIR", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@HARGAFIFO", FbDbType.VarChar).Value = GetHargaBeliRataRata(KodeBarang);
                                                cmd.Parameters.AddWithValue("@REFNOMORFIFO", FbDbType.VarChar).Value = string.Empty;
                                                cmd.Parameters.AddWithValue("@SALDOFIFO", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@EXPIRED", FbDbType.VarChar).Value = null;
                                                cmd.Parameters.AddWithValue("@TGLTRANSAKSI", FbDbType.VarChar).Value = "2019/01/01 00:00:00";
                                                cmd.Parameters.AddWithValue("@TGLINPUT", FbDbType.VarChar).Value = "2019/01/01 00:00:00";
                                                cmd.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = "Perbaikan Saldo Awal";
                                                cmd.Parameters.AddWithValue("@STATUS", FbDbType.VarChar).Value = 1;
                                                cmd.Parameters.AddWithValue("@KADAR_", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@ONGKOS", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@DISKONJUAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@HARGA24K", FbDbType.VarChar).Value = 0;
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                    }

                                }
                            }//end Saldo Awal belum di Kartustok
                        }
                    }

                }//end cmd1

                //Patch update Detailgudang
                using (FbCommand cmd1 = new FbCommand())
                {
                    // Same all-or-nothing test as for the card rows. One existing DETAILGUDANG row
                    // for the item skips creation for every warehouse.
                    cmd1.CommandText = "SELECT * FROM DETAILGUDANG WHERE KODEBARANG=@KODEBARANG";
                    cmd1.CommandType = CommandType.Text;
                    cmd1.Connection = fbConnection;
                    cmd1.Transaction = fbTransaction;
                    cmd1.Parameters.AddWithValue("@KODEBARANG", KodeBarang);
                    using (FbDataReader rdr1 = cmd1.ExecuteReader())
                    {
                        if (!rdr1.Read())
                        {
                            //Saldo Awal belum di Detailgudang
                            using (FbCommand cmd2 = new FbCommand())
                            {
                                cmd2.CommandText = "SELECT KODE FROM GUDANG ";
                                cmd2.CommandType = CommandType.Text;
                                cmd2.Connection = fbConnection;
                                cmd2.Transaction = fbTransaction;
                                using (FbDataReader rdr2 = cmd2.ExecuteReader())
                                {
                                    while (rdr2.Read())
                                    {
                                        // The warehouse codes are read again with a second query.
                                        // This block runs independently of whether the card block
                                        // inserted anything.
                                        string Kodegudang = rdr2["KODE"] is DBNull ? string.Empty : rdr2["KODE"].ToString();

                                        if (Kodegudang == defaultGudang)
                                        {
                                            // The JUMLAH written here is provisional. The
                                            // per-warehouse recompute below overwrites it with the
                                            // sum of that warehouse's card rows within this
                                            // transaction.
                                            double saldo = GetSaldoAwalBarang(KodeBarang);
                                            using (FbCommand cmd = fbConnection.CreateCommand())
                                            {
                                                cmd.Transaction = fbTransaction;
                                                cmd.CommandText = @"INSERT INTO DETAILGUDANG 
                                            (KODEBARANG, KODECABANG, KODEGUDANG, IDSATUAN, JUMLAH, JUMLAHMINIMAL, BERAT) 
                                            VALUES 
                                            (@KODEBARANG, @KODECABANG, @KODEGUDANG, @IDSATUAN, @JUMLAH, @JUMLAHMINIMAL, @BERAT);";
                                                cmd.CommandType = CommandType.Text;
                                                cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = KodeBarang;
                                                cmd.Parameters.AddWithValue("@KODECABANG", FbDbType.VarChar).Value = defaultCabang;
                                                cmd.Parameters.AddWithValue("@KODEGUDANG", FbDbType.VarChar).Value = Kodegudang;
                                                // The unit ID comes from the same helper as the card
                                                // rows, so both tables record the item in the same
                                                // unit.
                                                cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = saldo;
                                                cmd.Parameters.AddWithValue("@JUMLAHMINIMAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@BERAT", FbDbType.VarChar).Value = 0;
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                        else
                                        {
                                            //Detailgudang untuk gudang lain tetap di create dengan nilai 0
                                            using (FbCommand cmd = fbConnection.CreateCommand())
                                            {
                                                cmd.Transaction = fbTransaction;
                                                cmd.CommandText = @"INSERT INTO DETAILGUDANG 
                                            (KODEBARANG, KODECABANG, KODEGUDANG, IDSATUAN, JUMLAH, JUMLAHMINIMAL, BERAT) 
                                            VALUES 
                                            (@KODEBARANG, @KODECABANG, @KODEGUDANG, @IDSATUAN, @JUMLAH, @JUMLAHMINIMAL, @BERAT);";
                                                cmd.CommandType = CommandType.Text;
                                                cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = KodeBarang;
                                                cmd.Parameters.AddWithValue("@KODECABANG", FbDbType.VarChar).Value = defaultCabang;
                                                cmd.Parameters.AddWithValue("@KODEGUDANG", FbDbType.VarChar).Value = Kodegudang;
                                                cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.VarChar).Value = GetIDSatuan(KodeBarang);
                                                // Other warehouses start at zero. The recompute
                                                // below replaces this value with the sum of their
                                                // card rows.
                                                cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@JUMLAHMINIMAL", FbDbType.VarChar).Value = 0;
                                                cmd.Parameters.AddWithValue("@BERAT", FbDbType.VarChar).Value = 0;
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }//end Saldo Awal belum di Detailgudang
                        }
                    }
                }//end cmd1 detailgudang

                //patch update barang
                using (FbCommand cmd = fbConnection.CreateCommand())
                {
                    cmd.Transaction = fbTransaction;
                    // Sets the item total to the signed sum over all its card rows in every
                    // warehouse. For example, rows (JUMLAH 10, POSISI 1) and (JUMLAH 3, POSISI -1)
                    // give 10 - 3 = 7. SQL SUM over no rows is NULL, so an item with no card rows
                    // at all gets a NULL total.
                    cmd.CommandText = @"update barang set jumlah=(select sum(kartustok.jumlah * kartustok.posisi) as jumlah
                from kartustok where kartustok.kodebarang = barang.kode) where kode = @kode;";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@kode", FbDbType.VarChar).Value = KodeBarang;
                    cmd.ExecuteNonQuery();
                }

                //patch update detailgudang
                using (FbCommand cmd = fbConnection.CreateCommand())
                {
                    cmd.Transaction = fbTransaction;
                    // Recomputes each existing warehouse row of the item from the card rows with
                    // the same item and warehouse code. A warehouse row with no matching card rows
                    // is set to NULL, because SUM over no rows is NULL.
                    cmd.CommandText = string.Format(@"update detailgudang set 
                jumlah=(select sum(kartustok.jumlah * kartustok.posisi) as jumlah
                from kartustok where kartustok.kodebarang = detailgudang.kodebarang and 
                kartustok.kodegudang = detailgudang.kodegudang) where kodebarang = @kodebarang;");
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@kodebarang", FbDbType.VarChar).Value = KodeBarang;
                    cmd.ExecuteNonQuery();
                }

                // Commit is reached only when every insert and update above succeeded. Any
                // exception skips it and goes to the rollback.
                fbTransaction.Commit();
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                // If Rollback itself throws, that exception leaves the method instead of a message
                // string. The finally block still disposes the connection.
                if (fbTransaction != null) fbTransaction.Rollback();
                // The error is returned as plain text in place of "Berhasil". No exception reaches
                // the caller from the steps inside the try.
                hasil = ex.Message;
            }
            finally
            {
                // Disposing the connection also releases the transaction. This runs on success, on
                // failure, and when no connection could be created.
                if (fbConnection != null) fbConnection.Dispose();
            }
            return hasil;
        }

        /// <summary>
        /// Reads the item's JumlahAwal through Conn. Returns 0 when the code is not found or the
        /// column is NULL.
        /// </summary>
        public static double GetSaldoAwalBarang(string Kode)
        {
            double hasil = 0;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandText = "SELECT JumlahAwal FROM BARANG WHERE KODE=@KODE";
                cmd.CommandType = CommandType.Text;
                // Conn is the class's shared connection, not the one passed in by any caller. This
                // query has no transaction set, so it reads whatever Conn's default context
                // allows.
                cmd.Connection = Conn;
                cmd.Parameters.AddWithValue("@KODE", Kode);
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // The value is turned into text and parsed back with double.Parse, and
                        // both steps use the current culture. For example, a stored 25 becomes the
                        // string "25" and then 25.0.
                        hasil = rdr["JumlahAwal"] is DBNull ? 0 : double.Parse(rdr["JumlahAwal"].ToString());
                    }
                }
            }
            return hasil;
        }

        /// <summary>
        /// Returns the next card-row number by stepping the generator, or 0 if the query yields no
        /// row or a NULL.
        /// </summary>
        public static int GetNomorKartuStok()
        {
            int hasil = 0;
            using (FbCommand cmd = new FbCommand())
            {
                // GEN_ID with step 1 increments GEN_KARTUSTOK_NOMOR and returns the new value.
                // Selecting from the single-row RDB$DATABASE table makes exactly one row come
                // back. Each call consumes a number whether or not the row that uses it is ever
                // committed.
                cmd.CommandText = string.Format(@"SELECT GEN_ID(GEN_KARTUSTOK_NOMOR, 1) AS NOMOR FROM RDB$DATABASE");
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // The value is parsed as Int32. A generator value beyond 2,147,483,647
                        // makes int.Parse throw OverflowException, which in
                        // SimpanPerbaikanStokBarang becomes the returned error message.
                        hasil = rdr["NOMOR"] is DBNull ? 0 : int.Parse(rdr["NOMOR"].ToString());
                    }
                }
            }
            return hasil;
        }

        /// <summary>
        /// Wraps the unit-ID lookup for an API caller. On success, Status is "Berhasil" and
        /// Keterangan holds the ID as text. On failure, Status is "error" and Keterangan holds the
        /// exception message.
        /// </summary>
        public Pesan GetIDSatuanAPI(string KodeBarang)
        {
            var hasil = new Pesan();
            try
            {
                // Stays 0 when the item code is not found or idsatuan is NULL. Both cases still
                // report "Berhasil" with Keterangan "0".
                double id = 0;
                string query = "select idsatuan from barang where kode=@kode ";
                using (FbCommand cmd = new FbCommand(query, Conn))
                {
                    cmd.Parameters.AddWithValue("@kode", KodeBarang);
                    using (FbDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Parsed as a double, so the result is a number even though it travels
                            // back as text. For example, a stored 4 comes back as the string "4".
                            id = rs["idsatuan"] is DBNull ? 0 : double.Parse(rs["idsatuan"].ToString());
                        }
                    }
                }

                hasil.Status = "Berhasil";
                // The ID is sent as a string because Keterangan carries either this value or an
                // error message, depending on Status.
                hasil.Keterangan = id.ToString();
            }
            catch(Exception ex)
            {
                // Any failure while querying is caught here, so the caller always receives a Pesan
                // and never an exception from this method.
                hasil.Status = "error";
                hasil.Keterangan = ex.Message;
            }
            
            return hasil;
        }
    }
}
