/*
 * Reads and writes sales orders, table records (MEJA) and the links between orders and tables
 * (ORDERMEJA) in a Firebird database. Every query takes its connection from the static Conn
 * property, which is re-evaluated on each use. Order saves and edits pass the first row of a
 * caller-built DataTable to stored procedures one field at a time. The remaining statements are
 * plain SQL text, some with bound parameters and some with values formatted into the string.
 * Methods returning Pesan catch any exception and report Status "error" with the message in
 * Keterangan, while the DataTable and list readers let exceptions reach the caller.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// The only instance field is the injected context; all connection handling goes through the
    /// static Conn property.
    /// </summary>
    public class CafeRepository : ICafeuRepository
    {
        IDbContextFbird _context;
        /// <summary>
        /// Stores the context exactly as given, with no null check.
        /// </summary>
        public CafeRepository(IDbContextFbird context)
        {
            this._context = context;
        }
        /// <summary>
        /// Evaluated on each access, so every command is bound to whatever connection the
        /// DBConnection singleton returns at that moment; nothing in this class opens or closes it.
        /// </summary>
        static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }
        /// <summary>
        /// Saves an order through one of two stored procedures and returns the procedure's return
        /// value as text in Keterangan. Only Obj.Rows[0] is read, so an empty table or a missing
        /// column throws inside the try and comes back as Status "error". enumStatus is compared
        /// exactly: "Tidak" picks the plain save, and any other string, including null or "tidak",
        /// picks the procedure that also takes an existing order's Nomor.
        /// </summary>
        public Pesan SimpanOrderPenjualanCafe(DataTable Obj, string enumStatus)
        {
            Pesan pesan = new Pesan();
            try
            {
                using (var command = new FbCommand())
                {
                    if (enumStatus == "Tidak")
                    {
                        command.CommandText = "SIMPANORDERPENJUALANCAFE"; command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;
                        command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    }
                    else
                    {
                        // This branch also sends Nomor, taken from the same first row, ahead of
                        // kodecabang.
                        command.CommandText = "SIMPANORDERPESANANBARUCAFE"; command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;
                        command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                        command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    }
                    // The header fields below are shared by both branches and copied from the
                    // first row without conversion, so a DBNull cell is sent as a null parameter
                    // value.
                    command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    command.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    command.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.Rows[0]["IDShift"];
                    command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];       
                    // The timestamp is parsed with Convert.ToDateTime and sent as a formatted
                    // string, so a DBNull cell throws InvalidCastException and the save is
                    // reported as "error". The "/" in the pattern is the current culture's date
                    // separator, and HH is a 24-hour clock, so 2:07:09 PM becomes "14:07:09" in
                    // the time part.
                    command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("TglKirim", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    command.Parameters.AddWithValue("ServiceRp", FbDbType.Numeric).Value = Obj.Rows[0]["ServiceRp"];
                    command.Parameters.AddWithValue("ServicePersen", FbDbType.Numeric).Value = Obj.Rows[0]["ServicePersen"];
                    command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    command.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    command.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    command.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    command.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    command.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    command.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    command.Parameters.AddWithValue("StatusTambahOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusTambahOrder"];
                    command.Parameters.AddWithValue("statuskategoriorder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusKategoriOrder"];
                    command.Parameters.AddWithValue("statusjenisbayar", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusJenisBayar"];
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    command.Parameters.AddWithValue("KetMeja", FbDbType.VarChar).Value = Obj.Rows[0]["KetMeja"];
                    command.Parameters.AddWithValue("AtasNama", FbDbType.VarChar).Value = Obj.Rows[0]["AtasNama"];
                    command.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.Rows[0]["ItemJual"];
                    command.Parameters.AddWithValue("ItemMeja", FbDbType.VarChar).Value = Obj.Rows[0]["ItemMeja"];
                    // "retnomor" is declared as the return value rather than as an input, so it is
                    // not taken from Obj; the call fills its Value, which is read back below.
                    FirebirdSql.Data.FirebirdClient.FbParameter Nomor = command.Parameters.Add("retnomor", FbDbType.Char);
                    Nomor.Direction = ParameterDirection.ReturnValue;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    // If the call leaves Value null, ToString throws NullReferenceException after
                    // the procedure has already run, and the method then reports "error".
                    object nilai = Nomor.Value;
                    pesan.Keterangan = nilai.ToString();
                }
                // Reached only when every step inside the using block succeeded; any earlier
                // exception goes straight to the catch, leaving Status "error" and the exception
                // message in Keterangan.
                pesan.Status = "Berhasil";
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Sends the same header fields as the second branch of SimpanOrderPenjualanCafe to
        /// UBAHORDERPENJUALANCAFE, with Nomor choosing the order. Nothing is read back, so on
        /// success Keterangan holds a fixed message, and the method does not check whether any row
        /// actually changed. An empty table, a missing column or a DBNull date fails inside the try
        /// and returns Status "error".
        /// </summary>
        public Pesan UbahOrderPenjualan(DataTable Obj)
        {
            Pesan pesan = new Pesan();
            try
            {
                using (var command = new FbCommand())
                {
                    command.CommandText = "UBAHORDERPENJUALANCAFE"; command.CommandType = CommandType.StoredProcedure;
                    command.Connection = Conn;
                    command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    command.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    command.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.Rows[0]["IDShift"];
                    command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];       
                    command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("TglKirim", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    command.Parameters.AddWithValue("ServiceRp", FbDbType.Numeric).Value = Obj.Rows[0]["ServiceRp"];
                    command.Parameters.AddWithValue("ServicePersen", FbDbType.Numeric).Value = Obj.Rows[0]["ServicePersen"];
                    command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    command.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    command.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    command.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    command.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    command.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    command.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    command.Parameters.AddWithValue("StatusTambahOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusTambahOrder"];
                    command.Parameters.AddWithValue("statuskategoriorder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusKategoriOrder"];
                    command.Parameters.AddWithValue("statusjenisbayar", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusJenisBayar"];
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    command.Parameters.AddWithValue("KetMeja", FbDbType.VarChar).Value = Obj.Rows[0]["KetMeja"];
                    command.Parameters.AddWithValue("AtasNama", FbDbType.VarChar).Value = Obj.Rows[0]["AtasNama"];
                    command.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.Rows[0]["ItemJual"];
                    command.Parameters.AddWithValue("ItemMeja", FbDbType.VarChar).Value = Obj.Rows[0]["ItemMeja"];
                    command.ExecuteNonQuery();
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data Berhasil Diubah";
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Lists MEJA rows whose STATUS is 1 when status is true and 0 otherwise, with names
        /// containing Nama ignoring case, ordered by name. Nama is uppercased and each single quote
        /// is doubled before it goes inside the LIKE literal, so "Bar's" becomes BAR''S, which SQL
        /// reads as BAR'S. An empty Nama gives LIKE '%%', which matches every non-null name, and %
        /// or _ inside Nama act as wildcards. A null Nama throws NullReferenceException to the
        /// caller.
        /// </summary>
        public DataTable GetDataMeja(string Nama, bool status)
        {
            DataTable dt = new DataTable();
            int nil = 0;
            if (status)
                nil = 1;
            try
            {
                // The format arguments are positional: {1} is the 0/1 status and {0} is the
                // escaped name, even though {1} appears first in the text.
                string SQL = string.Format(@"SELECT MEJA.ID, MEJA.NAMA, MEJA.STATUS FROM MEJA
                WHERE MEJA.STATUS = {1} 
                AND UPPER(MEJA.NAMA) LIKE '%{0}%' 
                ORDER BY NAMA ", Nama.ToUpper().Replace("'", "''"), nil);
                using (FbDataAdapter da = new FbDataAdapter(SQL, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Fill opens the connection if it finds it closed and closes it again
                    // afterward; a connection that is already open is left open.
                    da.Fill(dt);
                    da.Dispose();
                }

                return dt;
            }
            catch (Exception)
            {
                // The catch only rethrows, so errors reach the caller with their original stack
                // trace.
                throw;
            }
        }
        public DataTable GetDataOrderMeja(DateTime date, string IDMeja)
        {
            // The filter text and the parameter added below both depend on the same string.Empty
            // test, so the SQL never mentions @IDMEJA without a value being supplied.
            var FilterIDMeja = IDMeja == string.Empty ? "" : "and om.idmeja = @IDMEJA";

            DataTable dt = new DataTable();
            try
            {
                // The range runs from 00:00:00 to 23:59:59 of the date's own day, and the time
                // part of date is ignored, so a value of 15:30 on some day still covers that whole
                // day. Both bounds use the culture-dependent "/" separator, like the timestamps
                // sent elsewhere in this class.
                string SQL = string.Format(@"select om.idmeja, m.nama as namameja, op.atasnama, op.totalharga, op.tanggal, op.nomor, op.ketorang from ordermeja om
                inner join meja m on (m.id=om.idmeja)
                inner join orderpenjualan op on (op.nomor=om.nomororder)
                where op.tanggal between '{0}' and '{1}' and op.statusorder=1 {2} ",
                date.ToString("yyyy/MM/dd 00:00:00"), date.ToString("yyyy/MM/dd 23:59:59"), FilterIDMeja);

                using (FbDataAdapter da = new FbDataAdapter(SQL, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    if (IDMeja != string.Empty)
                        da.SelectCommand.Parameters.AddWithValue("@IDMEJA", IDMeja);
                    da.Fill(dt);
                    da.Dispose();
                }

                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Adds, edits or deletes a MEJA row depending on perintah. "Tambah" inserts Nama with
        /// STATUS fixed at 1 and ignores ID and Status, "Ubah" rewrites the name and status of the
        /// row with the given ID, and "Hapus" deletes that row. Any other perintah runs no
        /// statement but still returns "Berhasil". Keterangan is "Data berhasil di " followed by
        /// perintah, e.g. "Data berhasil di Hapus". An ID that matches no row changes nothing and
        /// still reports "Berhasil".
        /// </summary>
        public Pesan SimpanMeja(string ID, string Nama, string Status, string perintah)
        {
            Pesan pesan = new Pesan();
            try
            {
                if (perintah == "Tambah")
                {
                    using (FbCommand command = Conn.CreateCommand())
                    {
                        command.CommandText = @"INSERT INTO MEJA (NAMA, STATUS) VALUES (@NAMA, @STATUS); ";
                        command.CommandType = CommandType.Text;
                        command.Parameters.AddWithValue("@NAMA", FbDbType.Char).Value = Nama;
                        command.Parameters.AddWithValue("@STATUS", FbDbType.Char).Value = 1;
                        command.ExecuteNonQuery();
                    }
                }
                else if (perintah == "Ubah")
                {
                    // NAMA and STATUS are both overwritten on the row matching ID, so the caller
                    // has to send the current value of any field it does not mean to change.
                    using (FbCommand command = Conn.CreateCommand())
                    {
                        command.CommandText = @"UPDATE MEJA
                                        SET NAMA = @NAMA,
                                            STATUS = @STATUS
                                        WHERE(ID = @ID);
                    ";
                        command.CommandType = CommandType.Text;
                        command.Parameters.AddWithValue("@NAMA", FbDbType.Char).Value = Nama;
                        command.Parameters.AddWithValue("@STATUS", FbDbType.Char).Value = Status;
                        command.Parameters.AddWithValue("@ID", FbDbType.Char).Value = ID;
                        command.ExecuteNonQuery();
                    }
                }
                else if (perintah == "Hapus")
                {
                    using (FbCommand command = Conn.CreateCommand())
                    {
                        command.CommandText = @" DELETE FROM MEJA WHERE (ID = @ID);";
                        command.CommandType = CommandType.Text;
                        command.Parameters.AddWithValue("@ID", FbDbType.Char).Value = ID;
                        command.ExecuteNonQuery();
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data berhasil di " + perintah; ;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Sets KETORANG on the ORDERPENJUALAN row whose NOMOR equals Nomor; this is the value
        /// GetDataOrderMeja returns as ketorang. A Nomor that matches no order updates zero rows
        /// and still returns "Berhasil".
        /// </summary>
        public Pesan SimpanOrderPenjualanKetOrang(string Nomor, int KetOrang)
        {
            Pesan pesan = new Pesan();
            try
            {
                using (var command = new FbCommand())
                {
                    command.CommandText = @"UPDATE ORDERPENJUALAN
                    SET KETORANG = @KETORANG
                    WHERE (NOMOR = @NOMOR);";
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.Parameters.AddWithValue("@KETORANG", FbDbType.SmallInt).Value = KetOrang;
                    command.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data berhasil diubah";
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Reports in Keterangan, as "True" or "False", whether ORDERMEJA holds a row for table ID
        /// with a non-null NOMORORDER. IDMEJA and ID are both uppercased before comparing, so
        /// letter case in ID does not matter. Only the first matching row is read, and no row at
        /// all leaves the answer "False". Status stays "Berhasil" either way, so callers must parse
        /// Keterangan rather than Status to get the answer. A null ID throws inside the try and
        /// yields "error".
        /// </summary>
        public Pesan GetCekMejaDipakai(string ID)
        {
            Pesan pesan = new Pesan();
            try
            {
                bool nil = false;
                var SQL = "select NOMORORDER from ORDERMEJA where upper(IDMEJA)=@ID ";
                using (FbCommand cmd = new FbCommand(SQL, Conn))
                {
                    cmd.Parameters.AddWithValue("@ID", ID.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            nil = dr["NOMORORDER"] is DBNull ? false : true;
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = nil.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Moves an order from table ID to table IDGanti by rewriting IDMEJA on the ORDERMEJA link
        /// that matches both the order number and the old table. Other tables linked to the same
        /// order are left untouched. If no link matches, nothing changes and "Berhasil" is still
        /// returned. The parameters are bound without explicit types, so their database types
        /// follow the values passed.
        /// </summary>
        public Pesan SimpanGantiMeja(string ID, string Nomor, int IDGanti)
        {
            Pesan pesan = new Pesan();
            try
            {
                using (var command = new FbCommand())
                {
                    command.CommandText = @"
							UPDATE ORDERMEJA
							SET IDMEJA = @IDGANTI
							WHERE (NOMORORDER = @NOMOR) AND (IDMEJA = @ID);
					";
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.Parameters.AddWithValue("@IDGANTI", IDGanti);
                    command.Parameters.AddWithValue("@NOMOR", Nomor);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Meja Berhasil Diubah";
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Builds the payment-type clause for the outer query of GetDataOrderPenjualan. Exactly
        /// "Semua" returns a single space, so no filter is added. Any other value, including
        /// "SEMUA", is uppercased, quote-escaped and compared to the derived JENISPEMBAYARAN label,
        /// so "SEMUA" matches none of the three labels the query produces. With needWhere true,
        /// "Lunas" gives " Where  JENISPEMBAYARAN = 'LUNAS' "; with needWhere false the clause
        /// starts with " And ".
        /// </summary>
        private static string GetFilterJenisPembayaran(string jenisPembayaran, bool needWhere)
        {
            if (jenisPembayaran == "Semua")
            {
                return " ";
            }
            
            var prefix = needWhere ? " Where " : " And ";
            var filter = prefix + " JENISPEMBAYARAN = '" + jenisPembayaran.ToUpper().Replace("'", "''") + "' ";
            return filter;
        }
        /// <summary>
        /// Lists orders from ORDERPENJUALAN together with active (STATUSAKTIF 1) rows of PENJUALAN,
        /// sorted by TANGGAL. Both halves keep rows whose customer name or ATASNAMA contains Cari
        /// ignoring case and whose STATUSKATEGORIORDER equals StatusOrder, plus whatever clause
        /// QueryHelper.GetOperator returns for Operator. Codes become labels: category 1 'DI
        /// TEMPAT', 2 'RESERVASI', else 'DELIVERY'; payment 1 'BAYAR NANTI', 2 'LUNAS', else 'KARTU
        /// DEBIT/KREDIT'; STATUSSELESAI 0 'BELUM SELESAI', else 'SELESAI'.
        /// </summary>
        public DataTable GetDataOrderPenjualan(string Cari, string Operator, string StatusBayar, int StatusOrder, string jenisPembayaran = "Semua")
        {
            DataTable dt = new DataTable();
            // The outer query takes at most two conditions. When StatusBayar is "SEMUA" there is
            // no STATUSSELESAI clause, so the payment filter must open with Where; otherwise it
            // follows that clause and opens with And. For example, StatusBayar "SELESAI" with
            // jenisPembayaran "Lunas" gives WHERE STATUSSELESAI = 'SELESAI' followed by And
            // JENISPEMBAYARAN = 'LUNAS'.
            var filterJenisPembayaran = GetFilterJenisPembayaran(jenisPembayaran, StatusBayar == "SEMUA");
            try
            {
                // The outer filters test the label columns, not the stored codes, so StatusBayar
                // must be one of the label texts such as 'SELESAI' or 'BELUM SELESAI' to match. It
                // is quote-escaped but not uppercased. StatusOrder is written into the text as a
                // quoted number.
                string SQL = string.Format(@"SELECT * FROM (SELECT TANGGAL, NOBUKTI, PELANGGAN.NAMA AS NAMAPELANGGAN,
                CASE WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' ELSE CASE WHEN STATUSKATEGORIORDER = 2
                THEN 'RESERVASI' ELSE 'DELIVERY' END END AS KATEGORIORDER,
                CASE WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' ELSE CASE WHEN STATUSJENISBAYAR = 2
                THEN 'LUNAS' ELSE 'KARTU DEBIT/KREDIT' END END AS JENISPEMBAYARAN,
                TOTALHARGA, TUNAI, ORDERPENJUALAN.KETERANGAN, 
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI, 
                KODEUSER, ORDERPENJUALAN.NOMOR FROM ORDERPENJUALAN
                INNER JOIN PELANGGAN ON (PELANGGAN.KODE=ORDERPENJUALAN.KODEPELANGGAN)
                WHERE (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(ORDERPENJUALAN.ATASNAMA) LIKE '%{0}%') 
                AND STATUSKATEGORIORDER='{1}' {2}  
                UNION ALL 
                SELECT TANGGAL, NOBUKTI, PELANGGAN.NAMA AS NAMAPELANGGAN,
                CASE WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' ELSE CASE WHEN STATUSKATEGORIORDER = 2
                THEN 'RESERVASI' ELSE 'DELIVERY' END END AS KATEGORIORDER,
                CASE WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' ELSE CASE WHEN STATUSJENISBAYAR = 2
                THEN 'LUNAS' ELSE 'KARTU DEBIT/KREDIT' END END AS JENISPEMBAYARAN,
                TOTALHARGA, TUNAI, PENJUALAN.KETERANGAN,
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI,
                KODEUSER, PENJUALAN.NOMOR FROM PENJUALAN
                INNER JOIN PELANGGAN ON (PELANGGAN.KODE=PENJUALAN.KODEPELANGGAN)
                WHERE PENJUALAN.STATUSAKTIF=1 AND (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(PENJUALAN.ATASNAMA) LIKE '%{0}%')
                AND STATUSKATEGORIORDER='{1}' {2}) {3} {4} ORDER BY TANGGAL ",
                Cari.ToUpper().Replace("'", "''"), StatusOrder, QueryHelper.GetOperator(Operator, ""), StatusBayar == "SEMUA" ? string.Empty : "WHERE STATUSSELESAI = '" + StatusBayar.Replace("'", "''") + "' ", filterJenisPembayaran);

                using (FbDataAdapter da = new FbDataAdapter(SQL, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.Fill(dt);
                    da.Dispose();
                }

                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns in Keterangan, as text, the highest STATUSTAMBAHMENU among the detail lines of
        /// order NomorOrder. MAX over no rows yields NULL, which is reported as "1", the same
        /// fallback GetOPenjualans uses for a null NoTambahMenu. Lines with values 1, 1 and 2 give
        /// "2": the value is returned as found, not incremented.
        /// </summary>
        public Pesan GetNoUrutTambahMenu(string NomorOrder)
        {
            Pesan pesan = new Pesan();
            try
            {
                int nil = 0;
                string SQL = @"select max(detailorderpenjualan.statustambahmenu) as statustambahmenu 
                from detailorderpenjualan where nomororderpenjualan=@NOMOR";
                using (FbCommand cmd = new FbCommand(SQL, Conn))
                {
                    cmd.Parameters.AddWithValue("@NOMOR", NomorOrder);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // int.Parse throws FormatException if the column's text is not an
                            // integer, and the method then returns "error".
                            nil = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = nil.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }
        /// <summary>
        /// Loads one order with all its detail lines. The query returns one row per detail line
        /// with the header columns repeated, so the header is built from the first row only, while
        /// every row, the first included, becomes a PenjualanDTCafe item. The list is empty when no
        /// row comes back: an unknown number, an order with no detail line, or a missing customer,
        /// warehouse, item or unit row, since those joins are inner. Otherwise it holds exactly one
        /// element. A missing salesperson is allowed by the outer join and yields an empty Sales.
        /// There is no catch here, so database and parse errors reach the caller.
        /// </summary>
        public List<OPenjualanDTCafe> GetOPenjualans(string NomorOrder)
        {
            List<OPenjualanDTCafe> list = new List<OPenjualanDTCafe>();
            using (var command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = Conn;
                command.CommandText = @"select op.nomor, op.nobukti, op.kodepelanggan, pl.nama as NamaPelanggan, pl.alamat, 
                op.keterangan, op.statusorder, op.tanggal, op.jamtargetselesai, op.tunai, op.kredit, op.kodesales, 
                sl.nama as namasales, op.kodegudang, gd.nama as namagudang, op.statusppn, op.statusbiaya, op.subtotal, 
                op.potonganpersen, op.potonganrp, op.ppnpersen, op.ppnrp, op.servicepersen, op.servicerp, op.biayalain, op.totalharga, dop.kodebarang, 
                b.nama as namabarang, dop.jumlah, sb.nama as satuan, dop.hargajual, dop.diskonpersen, dop.diskontotal, 
                dop.diskonitem, dop.jumlahharga, b.berat, dop.idsatuan, pl.idjenispelanggan, dop.kodepegawai, b.statusstokminus, 
                b.statusopenprice, dop.pajakrp, dop.pajakpersen, b.statuspajak, op.StatusHitungPPn, op.atasnama, op.statuskategoriorder, 
                op.statusjenisbayar, op.ketmeja, dop.catatan, dop.statustambahmenu from orderpenjualan op 
                inner join pelanggan pl on(pl.kode = op.kodepelanggan) 
                left outer join sales sl on(sl.kode= op.kodesales) 
                inner join gudang gd on(gd.kode = op.kodegudang) 
                inner join detailorderpenjualan dop on(dop.nomororderpenjualan = op.nomor) 
                inner join barang b on(b.kode = dop.kodebarang) 
                inner join satuanbarang sb on(sb.id = dop.idsatuan) where op.nomor = @NOMOR";
                command.Parameters.AddWithValue("@NOMOR", NomorOrder);
                using (FbDataReader dr = command.ExecuteReader())
                {
                    // This first Read both tests for an empty result and moves to the row that
                    // supplies the header; the while loop below continues from the second row,
                    // which is why the first detail is built separately before it.
                    if (dr.Read())
                    {
                        OPenjualanDTCafe oPenjualan = new OPenjualanDTCafe();
                        oPenjualan.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        oPenjualan.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        oPenjualan.Pelanggan = dr["NamaPelanggan"] is DBNull ? string.Empty : dr["NamaPelanggan"].ToString();
                        oPenjualan.KodePelanggan = dr["KodePelanggan"] is DBNull ? string.Empty : dr["KodePelanggan"].ToString();
                        oPenjualan.Sales = dr["NamaSales"] is DBNull ? string.Empty : dr["NamaSales"].ToString();
                        oPenjualan.KodeSales = dr["KodeSales"] is DBNull ? string.Empty : dr["KodeSales"].ToString();
                        oPenjualan.Gudang = dr["NamaGudang"] is DBNull ? string.Empty : dr["NamaGudang"].ToString();
                        oPenjualan.KodeGudang = dr["KodeGudang"] is DBNull ? string.Empty : dr["KodeGudang"].ToString();
                        oPenjualan.Alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                        oPenjualan.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        // StatusOrder and StatusBiaya stay strings, defaulting to "1" and "0" when
                        // null, while the other status fields are parsed to int and default to 0.
                        oPenjualan.StatusOrder = dr["StatusOrder"] is DBNull ? "1" : dr["StatusOrder"].ToString();
                        oPenjualan.StatusPPn = dr["StatusPPn"] is DBNull ? 0 : int.Parse(dr["StatusPPn"].ToString());
                        oPenjualan.StatusHitungPPn = dr["StatusHitungPPn"] is DBNull ? 0 : int.Parse(dr["StatusHitungPPn"].ToString());
                        oPenjualan.StatusBiaya = dr["StatusBiaya"] is DBNull ? "0" : dr["StatusBiaya"].ToString();
                        // A null date falls back to the fixed date parsed from the literal. Its
                        // day and month are both 01, so it parses the same under day-first and
                        // month-first cultures. Non-null values round-trip through ToString and
                        // DateTime.Parse in the current culture. TglKirim is taken from
                        // jamtargetselesai.
                        oPenjualan.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["Tanggal"].ToString());
                        oPenjualan.TglKirim = dr["jamtargetselesai"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["jamtargetselesai"].ToString());
                        oPenjualan.Tunai = dr["Tunai"] is DBNull ? 0 : double.Parse(dr["Tunai"].ToString());
                        oPenjualan.Kredit = dr["Kredit"] is DBNull ? 0 : double.Parse(dr["Kredit"].ToString());
                        oPenjualan.SubTotal = dr["SubTotal"] is DBNull ? 0 : double.Parse(dr["SubTotal"].ToString());
                        oPenjualan.PotonganRp = dr["PotonganRp"] is DBNull ? 0 : double.Parse(dr["PotonganRp"].ToString());
                        oPenjualan.PotonganPersen = dr["PotonganPersen"] is DBNull ? 0 : double.Parse(dr["PotonganPersen"].ToString());
                        oPenjualan.PPnRp = dr["PPnRp"] is DBNull ? 0 : double.Parse(dr["PPnRp"].ToString());
                        oPenjualan.PPnPersen = dr["PPnPersen"] is DBNull ? 0 : double.Parse(dr["PPnPersen"].ToString());
                        oPenjualan.ServiceRp = dr["ServiceRp"] is DBNull ? 0 : double.Parse(dr["ServiceRp"].ToString());
                        oPenjualan.ServicePersen = dr["ServicePersen"] is DBNull ? 0 : double.Parse(dr["ServicePersen"].ToString());
                        oPenjualan.BiayaLain = dr["BiayaLain"] is DBNull ? 0 : double.Parse(dr["BiayaLain"].ToString());
                        oPenjualan.TotalHarga = dr["TotalHarga"] is DBNull ? 0 : double.Parse(dr["TotalHarga"].ToString());
                        oPenjualan.AtasNama = dr["AtasNama"] is DBNull ? string.Empty : dr["AtasNama"].ToString();
                        oPenjualan.StatusKategoriOrder = dr["StatusKategoriOrder"] is DBNull ? 0 : int.Parse(dr["StatusKategoriOrder"].ToString());
                        oPenjualan.StatusJenisBayar = dr["StatusJenisBayar"] is DBNull ? 0 : int.Parse(dr["StatusJenisBayar"].ToString());
                        oPenjualan.KetMeja = dr["KetMeja"] is DBNull ? string.Empty : dr["KetMeja"].ToString();

                        // Detail numbers such as Jumlah, HargaJual and JumlahHarga are kept as the
                        // text of the database value, with an empty string for null, so their
                        // formatting follows the current culture. DiskonRp is read from the
                        // diskonitem column.
                        List<PenjualanDTCafe> detail = new List<PenjualanDTCafe>();
                        PenjualanDTCafe stok = new PenjualanDTCafe();
                        stok.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                        stok.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                        stok.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                        stok.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                        stok.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                        stok.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                        stok.DiskonRp = dr["diskonitem"] is DBNull ? string.Empty : dr["diskonitem"].ToString();
                        stok.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                        stok.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                        stok.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                        stok.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                        stok.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        // Flag columns become true only when their text is exactly "1"; null, "0"
                        // or any other value gives false.
                        stok.StatusStokMinus = (dr["StatusStokMinus"] is DBNull ? 0 : dr["StatusStokMinus"].ToString() == "1" ? 1 : 0) != 0;
                        stok.StatusOpenPrice = (dr["StatusOpenPrice"] is DBNull ? 0 : dr["StatusOpenPrice"].ToString() == "1" ? 1 : 0) != 0;
                        stok.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                        stok.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                        stok.StatusPajak = (dr["StatusPajak"] is DBNull ? 0 : dr["StatusPajak"].ToString() == "1" ? 1 : 0) != 0;
                        stok.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                        // A null STATUSTAMBAHMENU counts as 1, matching the fallback in
                        // GetNoUrutTambahMenu.
                        stok.NoTambahMenu = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                        detail.Add(stok);
                        // Repeats the detail mapping above for every remaining row, so a change to
                        // one copy of that mapping must also be made to the other.
                        while (dr.Read())
                        {
                            stok = new PenjualanDTCafe();
                            stok.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                            stok.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                            stok.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            stok.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                            stok.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            stok.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                            stok.DiskonRp = dr["diskonitem"] is DBNull ? string.Empty : dr["diskonitem"].ToString();
                            stok.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                            stok.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            stok.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            stok.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            stok.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            stok.StatusStokMinus = (dr["StatusStokMinus"] is DBNull ? 0 : dr["StatusStokMinus"].ToString() == "1" ? 1 : 0) != 0;
                            stok.StatusOpenPrice = (dr["StatusOpenPrice"] is DBNull ? 0 : dr["StatusOpenPrice"].ToString() == "1" ? 1 : 0) != 0;
                            stok.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                            stok.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                            stok.StatusPajak = (dr["StatusPajak"] is DBNull ? 0 : dr["StatusPajak"].ToString() == "1" ? 1 : 0) != 0;
                            stok.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                            stok.NoTambahMenu = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                            detail.Add(stok);
                        }
                        // The header receives its detail list only after all rows are read, and it
                        // is added to the result here, inside the if, so no row means no element.
                        oPenjualan.ItemJual = detail;
                        list.Add(oPenjualan);
                    }
                    command.Dispose();
                }
            }
            return list;
        }
    }
}
