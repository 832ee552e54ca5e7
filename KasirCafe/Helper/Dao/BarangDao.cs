/*
 * Reads and maintains item-related data over the shared Firebird connection MainProgram.Conn;
 * every method is static and creates and disposes its own command within the call. One part checks
 * return transactions: GetCekSatuanBarang walks the detail lines of a sales or purchase return and
 * asks GetCekDetailSatuan, line by line, whether the item still has that line's unit in
 * detailSatuan. The other part treats MERKBARANG rows with STATUS 3 as printer groups, listing,
 * adding, renaming and deleting them and setting their DEFAULTPRINTER. The sales-receipt printer
 * name from CymeNo.Settings is both the initial value and the fallback. The ExecuteReader and
 * ExecuteNonQuery calls need MainProgram.Conn to be open already.
 */
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace KasirCafe.Helper.Dao{
    /// <summary>
    /// Has no instance state; every member is a static query or update.
    /// </summary>
    public class BarangDao{
        /// <summary>
        /// Returns the KodeBarang of the first return line, in reader order, whose item and unit
        /// pair GetCekDetailSatuan does not find. It returns an empty string when every line passes
        /// or the return has no lines. Example: lines (B01, S1) and (B02, S9), where only B01 has
        /// unit S1 in detailSatuan, give "B02". DataPenjualan reads detailreturpenjualan and
        /// DataPembelian reads detailreturpembelian, each joined to its header on the return
        /// number.
        /// </summary>
        public static string GetCekSatuanBarang(EnumTransaksi enumTransaksi, string NomorTransaksi){
            string _Result = string.Empty;
            using (var cmd = new FbCommand()){
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                if (enumTransaksi == EnumTransaksi.DataPenjualan)
                    cmd.CommandText = "select drp.kodebarang, drp.idsatuan from detailreturpenjualan drp inner join returpenjualan rp on(rp.nomor = drp.nomorreturpenjualan) where rp.nomor = @NOMOR ";
                else if (enumTransaksi == EnumTransaksi.DataPembelian)
                    cmd.CommandText = "select drp.kodebarang, drp.idsatuan from detailreturpembelian drp inner join returpembelian rp on(rp.nomor = drp.nomorreturpembelian) where rp.nomor = @NOMOR ";
                // A null return number is bound as an empty string instead of making the parameter
                // null.
                cmd.Parameters.AddWithValue("@NOMOR", NomorTransaksi ?? string.Empty);
                using (FbDataReader reader = cmd.ExecuteReader()){
                    while (reader.Read()){
                        _Result = string.Empty;
                        // DBNull codes and units become empty strings and are passed to the unit
                        // check as they are.
                        string KodeBarang = reader["KodeBarang"] is DBNull ? string.Empty : reader["KodeBarang"].ToString();
                        string IDSatuan = reader["IdSatuan"] is DBNull ? string.Empty : reader["IdSatuan"].ToString();
                        // Runs a second query per line while this reader is still open on the same
                        // connection, and leaves the loop at the first line that fails.
                        if (!GetCekDetailSatuan(KodeBarang, IDSatuan)){
                            return KodeBarang;
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// True only when detailSatuan has a row for this exact unit id and item code and that
        /// row's idsatuan is not null; no matching row gives false. Null arguments are bound as
        /// empty strings.
        /// </summary>
        public static bool GetCekDetailSatuan(string KodeBarang, string IDSatuan){
            bool _Hasil = false;
            // first 1 limits the result to a single row, since only its existence is checked.
            string SQLCommd = "select first 1 idsatuan from detailSatuan where idsatuan = @IDSATUAN and kodebarang = @KODEBARANG";
            using (FbCommand cmd = new FbCommand(SQLCommd, MainProgram.Conn)){
                cmd.Parameters.AddWithValue("@IDSATUAN", IDSatuan ?? string.Empty);
                cmd.Parameters.AddWithValue("@KODEBARANG", KodeBarang ?? string.Empty);
                using (FbDataReader drd = cmd.ExecuteReader()){
                    if (drd.Read()){
                        _Hasil = drd["idsatuan"] is DBNull ? false : true;
                    }
                }
            }
            return _Hasil;
        }

        public static string GetIDGroupPrinter(int ID){
            // Starts from the sales-receipt printer name. That name is returned unchanged when no
            // MERKBARANG row has this ID or the row's DEFAULTPRINTER is null.
            string hasil = CymeNo.Settings.Penjualan.PrinterNameCetakNota;
            // ID is an int, so the formatted SQL can only hold digits; for example, 7 gives
            // "id=7".
            string SQLCommand = string.Format(@"select defaultprinter from merkbarang where id={0} ",  ID);
            using (FbCommand cmd = new FbCommand(SQLCommand, MainProgram.Conn)){
                using (FbDataReader drd = cmd.ExecuteReader()){
                    if (drd.Read()) {
                        hasil = drd["defaultprinter"] is DBNull ? CymeNo.Settings.Penjualan.PrinterNameCetakNota : drd["defaultprinter"].ToString();
                    }
                }
            }
            return hasil;
        }

        public static DataTable GetListGrupPrinter(){
            System.Data.DataTable hasil = new System.Data.DataTable();            
            try{
                // STATUS 3 marks printer-group rows, the same value GetTambahGrupPrinter inserts.
                // The resulting table has the columns NAMA, DEFAULTPRINTER and ID.
                string SQLCommand = string.Format(@"SELECT NAMA, DEFAULTPRINTER, ID FROM MERKBARANG WHERE STATUS=3");
                using (FbDataAdapter adapter = new FbDataAdapter(SQLCommand, MainProgram.Conn)){
                    adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
                    // Fill adds one row per printer group; when there are no groups, the returned
                    // table has no rows.
                    adapter.Fill(hasil);
                    adapter.Dispose();
                }
                
                return hasil;
            }
            catch (Exception){
                throw;
            }
        }

        /// <summary>
        /// Gives every printer group that has no DEFAULTPRINTER the current sales-receipt printer
        /// name. Groups that already have a printer, and rows with any other STATUS, are left as
        /// they are.
        /// </summary>
        public static void GetUpdateListGrupPrinter(){
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand()){
                customCommand.CommandText = @"UPDATE MERKBARANG SET DEFAULTPRINTER = @DEFAULTPRINTER WHERE (STATUS = 3 AND DEFAULTPRINTER IS NULL);";
                customCommand.CommandType = System.Data.CommandType.Text;
                ((FbParameter)customCommand.Parameters.AddWithValue("@DEFAULTPRINTER", FbDbType.VarChar)).Value = CymeNo.Settings.Penjualan.PrinterNameCetakNota;
                // The printer name assigned to the parameter's Value replaces the FbDbType passed
                // to AddWithValue, so the name is what the update sends.
                customCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets the printer of one group by ID. ID arrives as a string and is bound to an Integer
        /// parameter, so it is expected to hold digits. An ID that matches no row changes nothing
        /// and raises no error.
        /// </summary>
        public static void GetUpdateListGrupPrinter(string ID, string namaprinter){
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand()){
                customCommand.CommandText = @"UPDATE MERKBARANG SET DEFAULTPRINTER = @DEFAULTPRINTER WHERE (ID = @ID);";
                customCommand.CommandType = System.Data.CommandType.Text;
                ((FbParameter)customCommand.Parameters.AddWithValue("@DEFAULTPRINTER", FbDbType.VarChar)).Value = namaprinter;
                ((FbParameter)customCommand.Parameters.AddWithValue("@ID", FbDbType.Integer)).Value = ID;
                customCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts a new printer group with STATUS 3, so it shows up in GetListGrupPrinter. Its
        /// initial DEFAULTPRINTER is the sales-receipt printer until GetUpdateListGrupPrinter(ID,
        /// namaprinter) changes it. ID is not supplied here.
        /// </summary>
        public static void GetTambahGrupPrinter(string nama){
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand()){
                customCommand.CommandText = @"INSERT INTO MERKBARANG (NAMA, STATUS, DEFAULTPRINTER) VALUES (@NAMA, @STATUS, @DEFAULTPRINTER);";
                customCommand.CommandType = System.Data.CommandType.Text;
                ((FbParameter)customCommand.Parameters.AddWithValue("@NAMA", FbDbType.VarChar)).Value = nama;
                ((FbParameter)customCommand.Parameters.AddWithValue("@STATUS", FbDbType.SmallInt)).Value = 3;
                ((FbParameter)customCommand.Parameters.AddWithValue("@DEFAULTPRINTER", FbDbType.VarChar)).Value = CymeNo.Settings.Penjualan.PrinterNameCetakNota;
                customCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renames a group by ID and leaves its STATUS and DEFAULTPRINTER unchanged.
        /// </summary>
        public static void GetUbahGrupPrinter(string ID, string nama){
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand()){
                customCommand.CommandText = @"UPDATE MERKBARANG SET NAMA = @NAMA WHERE (ID = @ID);";
                customCommand.CommandType = System.Data.CommandType.Text;
                ((FbParameter)customCommand.Parameters.AddWithValue("@NAMA", FbDbType.VarChar)).Value = nama;
                ((FbParameter)customCommand.Parameters.AddWithValue("@ID", FbDbType.Integer)).Value = ID;
                customCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the MERKBARANG row with this ID; the statement does not test STATUS, so it
        /// removes the row whatever its status.
        /// </summary>
        public static void GetHapusGrupPrinter(string ID){
            using (FbCommand customCommand = MainProgram.Conn.CreateCommand()){
                customCommand.CommandText = @"DELETE FROM MERKBARANG WHERE ID=@ID;";
                customCommand.CommandType = System.Data.CommandType.Text;                
                ((FbParameter)customCommand.Parameters.AddWithValue("@ID", FbDbType.Integer)).Value = ID;
                customCommand.ExecuteNonQuery();
            }
        }
    }
}
