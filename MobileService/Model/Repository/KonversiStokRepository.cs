/*
 * Keeps stock-conversion standards, which are STANDARKONVERSISTOK headers with
 * DETAILSTANDARKONVERSISTOK rows, and stock-conversion transactions in Firebird, all through the
 * DBConnection singleton's connection. The standard writers pick insert, update or delete from a
 * _base string of "Tambah", "Ubah" or "Hapus". Deleting a header removes its detail rows first,
 * inside one transaction. Transactions are saved and deleted by stored procedures that read only
 * the first row of a DataTable, and they are listed by date range or loaded by number. Writers
 * catch exceptions and return the message, or "Berhasil" on success; readers let exceptions reach
 * the caller.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;
using MobileService.Model.Entity;
using MobileService.Model.Context;
using System.Data;
using MobileService.Helper;
using System.Windows.Forms;

namespace MobileService.Model.Repository
{
    public class KonversiStokRepository : IKonversiStokRepository
    {
        private IDbContextFbird _context;
        QueryHelper queryHelper = new QueryHelper();
        public KonversiStokRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each read returns the singleton's connection. Nothing here opens or closes it, so it has
        /// to be open already.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// The filter is upper-cased and its single quotes are doubled before it is placed in the
        /// SQL text, so "o'brien" becomes "O''BRIEN" and stays inside the literal. Only standards
        /// with status=1 are returned. A null Keterangan throws.
        /// </summary>
        public DataTable GetDataStandarKonversiStok(string Keterangan)
        {
            DataTable temp = new DataTable();
            string sql = "select * from standarkonversistok where upper(nama) like '%" + Keterangan.ToUpper().Replace("'", "''") + "%' and status=1";
            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.Fill(temp);
                da.Dispose();
            }
            return temp;
        }

        public DataTable GetDataDetailStandarKonversiStok(string Posisi, string IDStandar)
        {
            DataTable temp = new DataTable();
            // The inner joins drop detail rows whose item code or unit id has no match in barang
            // or satuanbarang. Rows come back in ascending dk.id order.
            string sql = "select dk.kodebarang, b.nama, dk.jumlah, sb.nama as namasatuan, dk.idsatuan, dk.id from detailstandarkonversistok dk inner join barang b on (b.kode=dk.kodebarang) inner join satuanbarang sb on (sb.id=dk.idsatuan) where posisi=@Posisi and dk.idstandarkonversistok=@IDStandar order by dk.id ";
            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.Parameters.AddWithValue("@Posisi", Posisi);
                da.SelectCommand.Parameters.AddWithValue("@IDStandar", IDStandar);
                da.Fill(temp);
                da.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// _base selects the action. Any other value runs nothing and still returns "Berhasil".
        /// "Tambah" ignores ID, "Ubah" changes only JUMLAH and IDSATUAN of row ID, and "Hapus" uses
        /// only ID.
        /// </summary>
        public string SimpanDetailStandar(string IDSTANDARKONVERSISTOK, string KODEBARANG, string IDSATUAN, string  JUMLAH, string POSISI, string ID, string _base)
        {
            string hasil;
            try
            {
                using (FbCommand cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    if (_base == "Tambah")
                    {
                        // CATATAN is always written as an empty string.
                        cmd.CommandText = "INSERT INTO DETAILSTANDARKONVERSISTOK (IDSTANDARKONVERSISTOK, KODEBARANG, IDSATUAN, JUMLAH, POSISI, CATATAN) VALUES (@IDSTANDARKONVERSISTOK, @KODEBARANG, @IDSATUAN, @JUMLAH, @POSISI, @CATATAN); ";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@IDSTANDARKONVERSISTOK", FbDbType.VarChar).Value = IDSTANDARKONVERSISTOK;
                        cmd.Parameters.AddWithValue("@KODEBARANG", FbDbType.VarChar).Value = KODEBARANG;
                        cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.VarChar).Value = IDSATUAN;
                        cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = JUMLAH;
                        cmd.Parameters.AddWithValue("@POSISI", FbDbType.VarChar).Value = POSISI;
                        cmd.Parameters.AddWithValue("@CATATAN", FbDbType.VarChar).Value = string.Empty;
                        cmd.ExecuteNonQuery();
                    }
                    else if (_base == "Ubah")
                    {
                        // The standard, item and POSISI of an existing detail row stay unchanged
                        // here. Changing them takes a delete followed by a new insert.
                        cmd.CommandText = "UPDATE DETAILSTANDARKONVERSISTOK SET JUMLAH = @JUMLAH,IDSATUAN = @IDSATUAN WHERE(ID = @ID); ";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@JUMLAH", FbDbType.VarChar).Value = JUMLAH;
                        cmd.Parameters.AddWithValue("@IDSATUAN", FbDbType.Integer).Value = IDSATUAN;
                        cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (_base == "Hapus")
                    {
                        cmd.CommandText = "DELETE FROM DETAILSTANDARKONVERSISTOK WHERE ID=@ID; ";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                        cmd.ExecuteNonQuery();
                    }
                }
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }
            return hasil;
        }

        /// <summary>
        /// GEN_ID with an increment of 0 reads the generator's current value without advancing it.
        /// A value of 57 comes back as Status "Berhasil" and Keterangan "57".
        /// </summary>
        public Pesan GetIDDetailKonversiStok()
        {
            Pesan pesan = new Pesan();
            double nomor = 0;
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "SELECT GEN_ID(GEN_DETAILSTANDARKONVERSISTOK_I,0) AS ID FROM RDB$DATABASE ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    using (FbDataReader fbReader = cmd.ExecuteReader())
                    {
                        if (fbReader.Read())
                        {
                            // int.Parse fails on a value above 2147483647. The catch below then
                            // reports Status "error" with the exception message.
                            nomor = fbReader["id"] is DBNull ? 0 : int.Parse(fbReader["id"].ToString());
                        }
                    }
                    cmd.Dispose();
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = nomor.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// The _base values work as in SimpanDetailStandar. Insert sets STATUS to 1 so the new
        /// standard shows up in GetDataStandarKonversiStok, and an unknown _base still returns
        /// "Berhasil".
        /// </summary>
        public string SimpanStandar(string ID, string Nama, string _base)
        {
            string hasil;
            try
            {
                using (FbCommand cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    if (_base == "Tambah")
                    {
                        cmd.CommandText = "INSERT INTO STANDARKONVERSISTOK (NAMA, KETERANGAN, STATUS) VALUES (@NAMA, @KETERANGAN, 1); ";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = Nama;
                        cmd.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = string.Empty;
                        cmd.ExecuteNonQuery();
                    }
                    else if (_base == "Ubah")
                    {
                        cmd.CommandText = "UPDATE STANDARKONVERSISTOK SET NAMA = @NAMA WHERE(ID = @ID); ";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = Nama;
                        cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (_base == "Hapus")
                    {
                        // The detail rows are deleted before the header, and both deletes commit
                        // together. If either delete fails, both are rolled back and the exception
                        // is rethrown to the outer catch, which returns its message.
                        FbTransaction trans = DBConnection.GetInstance().GetConnection().BeginTransaction();
                        try
                        {
                            using (FbCommand cmd1 = DBConnection.GetInstance().GetConnection().CreateCommand())
                            {
                                cmd1.Transaction = trans;
                                cmd1.CommandText = "DELETE FROM DETAILSTANDARKONVERSISTOK WHERE IDSTANDARKONVERSISTOK=@IDSTANDARKONVERSISTOK; ";
                                cmd1.CommandType = CommandType.Text;
                                cmd1.Parameters.AddWithValue("@IDSTANDARKONVERSISTOK", FbDbType.Integer).Value = ID;
                                cmd1.ExecuteNonQuery();
                            }
                            // cmd was created before the transaction began, so it has to be
                            // enlisted explicitly, as cmd1 was.
                            cmd.Transaction = trans;
                            cmd.CommandText = "DELETE FROM STANDARKONVERSISTOK WHERE ID=@ID; ";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                            cmd.ExecuteNonQuery();
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }
                    }
                }
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }
            return hasil;
        }

        /// <summary>
        /// Only row 0 is read. An empty table throws IndexOutOfRangeException on the next line,
        /// which sits outside the try, so the exception reaches the caller instead of being
        /// returned as text.
        /// </summary>
        public string SimpanKonversiStok(DataTable obj)
        {
            string hasil;
            DateTime dt = Convert.ToDateTime(obj.Rows[0]["Tanggal"]);
            // In a custom format string "/" means the culture's date separator, so under a culture
            // that uses "-" the text uses dashes. That text is then sent as the TimeStamp
            // parameter.
            string tanggal = dt.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANKONVERSISTOKSTOK";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("kodegudang1", FbDbType.Char).Value = obj.Rows[0]["KodeGudang1"];
                    cmd.Parameters.AddWithValue("kodegudang2", FbDbType.Char).Value = obj.Rows[0]["KodeGudang2"];
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = obj.Rows[0]["NoBukti"];
                    cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = tanggal;
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Rows[0]["Keterangan"];
                    // The item fields are passed on as single VARCHAR values. How their contents
                    // are read is left to the stored procedure.
                    cmd.Parameters.AddWithValue("itemstokA", FbDbType.VarChar).Value = obj.Rows[0]["ItemA"];
                    cmd.Parameters.AddWithValue("itemstokB", FbDbType.VarChar).Value = obj.Rows[0]["ItemB"];
                    cmd.Parameters.AddWithValue("itemminimal", FbDbType.VarChar).Value = obj.Rows[0]["ItemMinimal"];
                    cmd.Parameters.AddWithValue("ItemMutasi", FbDbType.VarChar).Value = obj.Rows[0]["ItemMutasi"];
                    cmd.Parameters.AddWithValue("itemminimal2", FbDbType.VarChar).Value = obj.Rows[0]["ItemMinimal2"];
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }
            return hasil;
        }

        /// <summary>
        /// Columns added without a type default to string, so Tanggal keeps the DateTime as text.
        /// Only Jumlah, HargaBeli1 and JumlahHarga are typed as double. A Nomor with no matching
        /// rows returns this empty schema.
        /// </summary>
        public DataTable GetDataKonversiStok(string Nomor)
        {
            DataTable temp = new DataTable();
            temp.Columns.Add("NoBukti");
            temp.Columns.Add("Tanggal");
            temp.Columns.Add("KodeGudang");
            temp.Columns.Add("KodeUser");
            temp.Columns.Add("Keterangan");
            temp.Columns.Add("KodeBarang");
            temp.Columns.Add("Nama");
            temp.Columns.Add("Jumlah", typeof(Double));
            temp.Columns.Add("NamaSatuan");
            temp.Columns.Add("HargaBeli1", typeof(Double));
            temp.Columns.Add("JumlahHarga", typeof(Double));
            temp.Columns.Add("IdSatuan");
            temp.Columns.Add("Posisi");
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    // Each detail row repeats its header fields. The inner joins leave out details
                    // whose item or unit has no match.
                    cmd.CommandText = "SELECT  KONVERSISTOK.NOBUKTI, KONVERSISTOK.TANGGAL, KONVERSISTOK.KODEGUDANG, KONVERSISTOK.KODEUSER, KONVERSISTOK.KETERANGAN, DETAILKONVERSISTOK.KODEBARANG, BARANG.NAMA, DETAILKONVERSISTOK.JUMLAH, SATUANBARANG.NAMA AS NAMASATUAN, DETAILKONVERSISTOK.HARGABELI1, DETAILKONVERSISTOK.JUMLAHHARGA, DETAILKONVERSISTOK.IDSATUAN, DETAILKONVERSISTOK.POSISI FROM DETAILKONVERSISTOK INNER JOIN KONVERSISTOK ON(KONVERSISTOK.NOMOR = DETAILKONVERSISTOK.NOMORKONVERSISTOK) INNER JOIN BARANG ON(BARANG.KODE= DETAILKONVERSISTOK.KODEBARANG) INNER JOIN SATUANBARANG ON(SATUANBARANG.ID= DETAILKONVERSISTOK.IDSATUAN) WHERE NOMORKONVERSISTOK = @Nomor";
                    cmd.Parameters.AddWithValue("@Nomor", Nomor);

                    using (FbDataReader fbReader = cmd.ExecuteReader())
                    {
                        while (fbReader.Read())
                        {
                            string NoBukti = fbReader["NoBukti"] is DBNull ? string.Empty : fbReader["NoBukti"].ToString();
                            // A NULL tanggal becomes a fixed fallback date. Otherwise the value
                            // goes through ToString and DateTime.Parse under the current culture.
                            DateTime Tanggal = fbReader["tanggal"] is DBNull ? DateTime.Parse("1998/01/01") : DateTime.Parse(fbReader["tanggal"].ToString());
                            string KodeGudang = fbReader["KodeGudang"] is DBNull ? string.Empty : fbReader["KodeGudang"].ToString();
                            string KodeUser = fbReader["KodeUser"] is DBNull ? string.Empty : fbReader["KodeUser"].ToString();
                            string Keterangan = fbReader["keterangan"] is DBNull ? string.Empty : fbReader["keterangan"].ToString();
                            string KodeBarang = fbReader["KodeBarang"] is DBNull ? string.Empty : fbReader["KodeBarang"].ToString();
                            string Nama = fbReader["Nama"] is DBNull ? string.Empty : fbReader["Nama"].ToString();
                            double Jumlah = fbReader["Jumlah"] is DBNull ? 0 : double.Parse(fbReader["Jumlah"].ToString());
                            string NamaSatuan = fbReader["NamaSatuan"] is DBNull ? "" : fbReader["NamaSatuan"].ToString();
                            double HargaBeli1 = fbReader["HargaBeli1"] is DBNull ? 0 : double.Parse(fbReader["HargaBeli1"].ToString());
                            double JumlahHarga = fbReader["JumlahHarga"] is DBNull ? 0 : double.Parse(fbReader["JumlahHarga"].ToString());
                            string IdSatuan = fbReader["IdSatuan"] is DBNull ? string.Empty : fbReader["IdSatuan"].ToString();
                            string Posisi = fbReader["Posisi"] is DBNull ? string.Empty : fbReader["Posisi"].ToString();
                            temp.Rows.Add(NoBukti, Tanggal, KodeGudang, KodeUser, Keterangan, KodeBarang, Nama, Jumlah, NamaSatuan, HargaBeli1, JumlahHarga, IdSatuan, Posisi);
                        }
                    }
                }
                return temp;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The dates are written into the SQL text as whole-day bounds, from date1 at 00:00:00 to
        /// date2 at 23:59:59. Any time part of the arguments is ignored and both end days are fully
        /// included.
        /// </summary>
        public DataTable GetDataKonversiStok(string Keterangan, string KodeUser, DateTime date1, DateTime date2)
        {
            DataTable temp = new DataTable();
            string sql = "select tanggal, nomor, nobukti, keterangan, kodeuser from konversistok where status=1 and tanggal between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' and upper(kodeuser) like @KodeUser and (upper(nobukti) like @Keterangan or upper(keterangan) like @Keterangan)";
            using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                // Empty filters become "%%", which matches every non-null value. The same
                // @Keterangan pattern is checked against both nobukti and keterangan.
                da.SelectCommand.Parameters.AddWithValue("@KodeUser", "%" + KodeUser + "%");
                da.SelectCommand.Parameters.AddWithValue("@Keterangan", "%" + Keterangan + "%");
                da.Fill(temp);
                da.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// Reads Nomor and KodeUser from row 0 inside the try. Here an empty table's
        /// IndexOutOfRangeException is caught and its message returned, unlike in
        /// SimpanKonversiStok.
        /// </summary>
        public string HapusKonversiStok(DataTable obj)
        {
            string hasil;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "HAPUSKONVERSISTOK";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("nomor", FbDbType.Char).Value = obj.Rows[0]["Nomor"];
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = obj.Rows[0]["KodeUser"];
                    cmd.ExecuteNonQuery();
                }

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
