/*
 * Reads and writes journal data in a Firebird database, with every method taking its connection
 * from the DBConnection singleton through Conn rather than from the injected context.
 * GetJurnalUmum and GetDetailJurnalUmum return either a result table or a two-column status/Pesan
 * table. They return that status table both on an exception and when no rows match. SimpanJurnal
 * and HapusJurnal call stored procedures with values from the first row of the given table and
 * return "Berhasil" or the exception message. GetCekJurnaTidakImbang lists journals whose detail
 * lines do not net to zero and lets its errors reach the caller.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using System;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public class TJurnalUmumRepository : IJurnalUmumRepository
    {
        /// <summary>
        /// Stored by the constructor, but no method in this class reads it.
        /// </summary>
        private IDbContextFbird _context;
        public TJurnalUmumRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Every use fetches the connection again from the singleton; none of the methods here open
        /// or close it.
        /// </summary>
        private static FbConnection Conn { get { return DBConnection.GetInstance().GetConnection(); } }

        /// <summary>
        /// Each detail line counts as JUMLAH times POSISI, where POSISI is 1 for debit and -1 for
        /// credit, as GetDetailJurnalUmum shows. A journal with a 500 debit and a 300 credit sums
        /// to 200 and is listed, while a balanced one sums to 0 and is left out.
        /// </summary>
        public DataTable GetCekJurnaTidakImbang()
        {
            DataTable DT = new DataTable();
            try
            {
                // Every row gets the constant string 'false' in pilih and the total cast to
                // VARCHAR(15), so both reach the caller as text.
                string sql = @"SELECT 'false' AS pilih, refjurnal, nobukti, nama, CAST(total AS VARCHAR(15)) AS total
                FROM(
                    SELECT jurnal.refjurnal, TRIM(jurnal.nobukti) AS nobukti, jt.nama, SUM(JUMLAH * POSISI) AS total
                    FROM DETAILJURNAL
                    INNER JOIN jurnal ON(jurnal.refjurnal = detailjurnal.refjurnal)
                    INNER JOIN jenistransaksi jt ON(jt.kode = jurnal.kodetransaksi)
                    GROUP BY REFJURNAL, jurnal.nobukti, jt.nama
                ) AS subquery
                WHERE total<> 0; ";

                using (FbDataAdapter Command = new FbDataAdapter(sql, Conn))
                {
                    Command.SelectCommand.CommandType = CommandType.Text;
                    Command.Fill(DT);
                    Command.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return DT;
        }

        /// <summary>
        /// An empty NamaCari adds no text filter. A null NamaCari passes the check and reaches
        /// ToUpper outside the try block, so the exception goes to the caller.
        /// </summary>
        public DataTable GetJurnalUmum(DateTime Date1, DateTime Date2, String NamaCari)
        {
            string tambahan1 = string.Empty;
            string cari = null;
            if (NamaCari != string.Empty)
            {
                tambahan1 = "and (Upper(j.keterangan) like @cari  or upper(j.nobukti) like @cari)";
                // The term is wrapped for a case-insensitive substring match against keterangan or
                // nobukti; "abc" becomes "%ABC%".
                cari = "%" + NamaCari.ToUpper() + "%";
            }
            DataTable dtable = new DataTable();
            dtable.Columns.Add("No");
            dtable.Columns.Add("Tanggal");
            dtable.Columns.Add("RefJurnal");
            dtable.Columns.Add("Keterangan");
            dtable.Columns.Add("Nobukti");

            DataTable dtable1 = new DataTable();
            dtable1.Columns.Add("status");
            dtable1.Columns.Add("Pesan");

            // Set to "success" only once a row has been read, so an empty result returns the empty
            // status table rather than the empty journal table.
            string ada = string.Empty;
            int nomor = 0;

            try
            {
                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    // Date1 is formatted without a time so it starts at midnight, and Date2 gets
                    // 23.59.59, so the same day passed as both bounds selects that whole day.
                    command.CommandText = "select j.tanggal, j.refjurnal, j.keterangan, j.nobukti from jurnal j where kodetransaksi in ('JU0001','JU0002') " +
                        "and tanggal between '" + Date1.ToString("yyyy/MM/dd") + "' and '" + Date2.ToString("yyyy/MM/dd 23.59.59") + "' " + tambahan1 + " order by tanggal ";
                    if (cari != null)
                        command.Parameters.AddWithValue("@cari", cari);

                    using (FbDataReader dbbaca = command.ExecuteReader())
                    {
                        while (dbbaca.Read())
                        {
                            // Gives a 1-based running number in the tanggal order of the query.
                            nomor = nomor + 1;
                            var no = nomor;
                            // A null tanggal becomes a fixed fallback date; other values are
                            // parsed from their string form, which depends on the current culture.
                            var Tanggal = (dbbaca["tanggal"] is DBNull) ? DateTime.Parse("1998/01/01") : DateTime.Parse(dbbaca["tanggal"].ToString());
                            var RefJurnal = (dbbaca["RefJurnal"] is DBNull) ? string.Empty : dbbaca["RefJurnal"].ToString();
                            var Keterangan = (dbbaca["keterangan"] is DBNull) ? string.Empty : dbbaca["keterangan"].ToString();
                            var Nobukti = (dbbaca["nobukti"] is DBNull) ? string.Empty : dbbaca["nobukti"].ToString();
                            ada = "success";
                            dtable.Rows.Add(no, Tanggal, RefJurnal, Keterangan, Nobukti);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ada = "error";
                dtable1.Rows.Add("error", ex.Message);
            }
            if (ada == "success")
                return dtable;
            else
                return dtable1;
        }

        /// <summary>
        /// Only Rows[0] is read, so Obj needs at least one row with every column named below. A
        /// missing row or column throws inside the try, and its message is returned as the status.
        /// </summary>
        public string SimpanJurnal(DataTable Obj)
        {
            string Status = string.Empty;
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "SIMPANJURNAL";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    command.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    command.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.Rows[0]["KodeUser"];
                    // The date is round-tripped: it is parsed from the cell's string form and sent
                    // as a "yyyy/MM/dd HH:mm:ss" string.
                    command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = DateTime.Parse(Obj.Rows[0]["Tanggal"].ToString()).ToString("yyyy/MM/dd HH:mm:ss");
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    command.Parameters.AddWithValue("ItemJurnal", FbDbType.VarChar).Value = Obj.Rows[0]["ItemJurnal"];
                    command.ExecuteNonQuery();
                }
                // Set only after ExecuteNonQuery returns without an exception, so callers can test
                // for this literal to detect success.
                Status="Berhasil";
            }
            catch (Exception ex)
            {
                Status=ex.Message;
            }
            return Status;
        }

        /// <summary>
        /// The journal number comes from the first row, the user code from defaultKodeUser, and the
        /// deletion remark is always sent as an empty string.
        /// </summary>
        public string HapusJurnal(DataTable Obj, string defaultKodeUser)
        {
            string Status = string.Empty;
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "HAPUSJURNAL";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    command.Parameters.AddWithValue("KodePegawai", FbDbType.Char).Value = defaultKodeUser;
                    command.Parameters.AddWithValue("keteranganhapus", FbDbType.Char).Value = string.Empty;
                    command.ExecuteNonQuery();
                }
                Status = "Berhasil";
            }
            catch (Exception ex)
            {
                Status = ex.Message;
            }
            return Status;
        }

        /// <summary>
        /// Each line is split by posisi into one amount column, with the other column set to 0; a
        /// 250 line with posisi -1 gives debet 0 and kredit 250. Ordering by posisi descending
        /// lists debit lines before credit lines.
        /// </summary>
        public DataTable GetDetailJurnalUmum(string Nomor)
        {
            DataTable dtable = new DataTable();
            dtable.Columns.Add("KodeAkun");
            dtable.Columns.Add("Nama");
            dtable.Columns.Add("Debet", typeof(double));
            dtable.Columns.Add("Kredit", typeof(double));

            DataTable dtable1 = new DataTable();
            dtable1.Columns.Add("status");
            dtable1.Columns.Add("Pesan");

            string ada = string.Empty;
            int nomor = 0;

            try
            {
                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.CommandText = "select detailjurnal.kodeakun, akun.nama, "+
                        "case when detailjurnal.posisi = 1 then detailjurnal.jumlah else 0 end as debet, "+
                        "case when detailjurnal.posisi = -1 then detailjurnal.jumlah else 0 end as kredit "+
                        "from detailjurnal inner join jurnal on (jurnal.refjurnal=detailjurnal.refjurnal) " +
                        "inner join akun on (akun.kode=detailjurnal.kodeakun) where jurnal.refjurnal=@nomor order by posisi desc;";
                    // A null Nomor is sent as an empty string rather than as a database null.
                    command.Parameters.AddWithValue("@nomor", Nomor ?? string.Empty);

                    using (FbDataReader dbbaca = command.ExecuteReader())
                    {
                        while (dbbaca.Read())
                        {
                            var KodeAkun = (dbbaca["kodeakun"] is DBNull) ? string.Empty : dbbaca["kodeakun"].ToString();
                            var Nama = (dbbaca["nama"] is DBNull) ? string.Empty : dbbaca["nama"].ToString();
                            // Amounts are rounded to whole numbers with Math.Round's default
                            // to-even rule, so 1234.5 becomes 1234 and 1235.5 becomes 1236. The
                            // parse goes through ToString, so it depends on the current culture.
                            double D = (dbbaca["debet"] is DBNull) ? 0 : Math.Round(double.Parse(dbbaca["debet"].ToString()), 0);
                            double K = (dbbaca["kredit"] is DBNull) ? 0 : Math.Round(double.Parse(dbbaca["kredit"].ToString()), 0);
                            ada = "success";
                            dtable.Rows.Add(KodeAkun,Nama, D, K);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ada = "error";
                dtable1.Rows.Add("error", ex.Message);
            }
            // Same rule as GetJurnalUmum: no rows or an exception returns the status table.
            if (ada == "success")
                return dtable;
            else
                return dtable1;
        }

    }
}
