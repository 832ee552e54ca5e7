/*
 * Reads and writes attendance rows (table absensi) and shift definitions (tables shift and
 * detailshift) in a Firebird database. Each query builds its own FbCommand on the connection
 * returned by the Conn property. Inserts, updates and deletes of attendance and shifts go through
 * named stored procedures, while reads use text SQL. GetAllAbsensi first calls
 * deleteDuplikatAbsensi, which deletes rows through HapusAbsen, so listing attendance can change
 * the table. An open clock-in is a status-1 row whose jammasuk equals jamkeluar: AbsenMasuk uses
 * CekAbsenMasukDateTime to refuse a second one, and CekAbsenMasuk and IDAbsensi report its time
 * and id. Most methods catch exceptions and hand back the message, either as a string reply or
 * inside a Pesan, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System.Data.OleDb;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// proses mengelola query yang berhubungan dengan tabel absensi
    /// </summary>
    public class AbsensiRepository : IAbsensiRepository
    {
        #region CONSTRUCTORS

        public AbsensiRepository(IDbContextFbird context)
        {
            _context = context;
        }

        #endregion

        #region INTERFACE MEMBERS

        /// <summary>
        /// Returns attendance rows whose jammasuk falls between the start of tglAwal and the last
        /// second of tglAkhir. Each row is joined to the employee's name and, when present, the
        /// shift, and rows are numbered from 1 in the order set by SortFilter. Mode "mobile" in any
        /// letter case filters on an exact comma-separated list of names. Any other mode does a
        /// substring match on NamaPegawai. NamaPegawai and Mode must not be null, because both are
        /// upper- or lower-cased directly.
        /// </summary>
        public IList<AbsenDT> GetAllAbsensi(string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, string NameSorting, string sort, string Mode = "desktop")
        {
            var lstAbs = new List<AbsenDT>();
            // In mobile mode this is the IN-list fragment from GetPegawaiNama, which is empty for
            // "" or "SEMUA", meaning all employees. Otherwise it is a LIKE clause with single
            // quotes doubled, so "ani" gives and upper(pg.nama) like '%ANI%'. Only strSqlMobile
            // uses this fragment; strSqlWeb embeds its own LIKE clause.
            var filterPegawai = Mode.ToLower() == "mobile" ? GetPegawaiNama(NamaPegawai.ToUpper()) : $"and upper(pg.nama) like '%" + NamaPegawai.ToUpper().Replace("'", "''") + "%' ";

            // Runs before the select so that clock-ins duplicated within the same minute are
            // already removed from the table when the list is read.
            deleteDuplikatAbsensi();
            // Web query. The name is always matched as a substring. The range runs from 00:00:00
            // on tglAwal to 23:59:59 on tglAkhir, so passing the same day for both returns that
            // whole day.
            var strSqlWeb = @"select absensi.id,absensi.status,absensi.KodePegawai, pg.nama, absensi.jammasuk,absensi.jamkeluar, absensi.foto, absensi.tarif_, ABSENSI.JAMKERJA,  absensi.keterangan, absensi.idshift, s.nama as namaShift from absensi inner join pegawai pg on (pg.kode = absensi.kodepegawai) left join shift s on absensi.idshift = s.id where upper(pg.nama) like '%" + NamaPegawai.ToUpper().Replace("'", "''") + "%' and absensi.jammasuk between '" + tglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + tglAkhir.ToString("yyyy/MM/dd 23:59:59") + @"' order by " + SortFilter(NameSorting, sort) + " ";
            // Mobile query. It selects the columns in a different order from the web query, which
            // does not matter because the reader below reads every column by name.
            var strSqlMobile = @"select a.id, a.status, a.KodePegawai, pg.nama, a.jamkerja, a.jammasuk, a.jamkeluar, a.tarif_, a.keterangan, a.foto, s.id as idshift, s.nama as namaShift from absensi a inner join pegawai pg on (pg.kode = a.kodepegawai) left join shift s on a.idshift = s.id where a.jammasuk between '" + tglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + tglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + filterPegawai + @"order by " + SortFilter(NameSorting, sort) + " ";

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // Mode is lower-cased before the comparison, so "Mobile" and "MOBILE" also choose
                // the mobile SQL.
                if (Mode.ToLower() == "mobile")
                {
                    cmd.CommandText = strSqlMobile;
                }
                else
                {
                    cmd.CommandText = strSqlWeb;
                }
                using (var rdr = cmd.ExecuteReader())
                {
                    // No is a running 1-based position in the result order, not the database id.
                    var no = 1;
                    while (rdr.Read())
                    {
                        var data = new AbsenDT();
                        data.No = no;
                        data.ID = rdr["id"] is DBNull ? "0" : rdr["id"].ToString();
                        data.KodePegawai = rdr["Kodepegawai"] is DBNull ? string.Empty : rdr["Kodepegawai"].ToString();
                        data.NamaPegawai = rdr["Nama"] is DBNull ? string.Empty : rdr["Nama"].ToString();
                        // A null clock time is replaced with DateTime.Now, so for such a row
                        // JmlMenit and GajiAbsen depend on when the list is read. Non-null values
                        // are parsed back from their string form.
                        data.JamMasuk = rdr["JamMasuk"] is DBNull ? DateTime.Now : DateTime.Parse(rdr["JamMasuk"].ToString());
                        data.JamKeluar = rdr["JamKeluar"] is DBNull ? DateTime.Now : DateTime.Parse(rdr["JamKeluar"].ToString());
                        // The minutes come from HitungHelper.HitungSelisihMenit on the two times,
                        // and GajiAbsen is HitungHelper.Perkalian of Tarif and those minutes, so
                        // pay is computed per row here rather than read from the table.
                        data.JmlMenit = HitungHelper.HitungSelisihMenit(data.JamMasuk, data.JamKeluar);
                        data.Tarif = rdr["Tarif_"] is DBNull ? 0 : double.Parse(rdr["Tarif_"].ToString());
                        data.GajiAbsen = HitungHelper.Perkalian(data.Tarif, data.JmlMenit);
                        data.Keterangan = rdr["Keterangan"] is DBNull ? string.Empty : rdr["Keterangan"].ToString();
                        // A null Status reads as "1".
                        data.Status = rdr["Status"] is DBNull ? "1" : rdr["Status"].ToString();
                        data.JamKerja = rdr["JamKerja"] is DBNull ? "" : rdr["JamKerja"].ToString();
                        data.IdShift = rdr["IdShift"] is DBNull ? "" : rdr["IdShift"].ToString();
                        data.NamaShift = rdr["NamaShift"] is DBNull ? "" : rdr["NamaShift"].ToString();
                        data.Foto = rdr["Foto"] is DBNull ? "" : rdr["Foto"].ToString();
                        no++;
                        lstAbs.Add(data);
                    }
                }
            }
            return lstAbs;
        }

        // Hapus data duplikat yang dikarenakan berbeda detik
        public void deleteDuplikatAbsensi()
        {
			// Collects the ids to remove. The query groups status-1 rows by employee, calendar
			// day, hour and minute, so clock-ins that differ only in seconds fall into one group.
			// Every group with more than one row gives its highest ID. Example: rows 10 at
			// 08:00:05 and 11 at 08:00:40 for one employee give 11, which is then deleted. A group
			// of three rows loses only one row per call.
			List<int> idList = new List<int>();
			string query = @"
                SELECT MAX(ID) AS ID
                FROM ABSENSI
                WHERE STATUS = 1
                GROUP BY KODEPEGAWAI, CAST(JAMMASUK AS DATE), EXTRACT(HOUR FROM JAMMASUK), EXTRACT(MINUTE FROM JAMMASUK)
                HAVING COUNT(*) > 1
            ";

			// Any failure while reading or deleting is swallowed, so GetAllAbsensi goes on with
			// whatever rows remain. HapusAbsen reports its own failures as a returned string,
			// which is not checked here.
			try
			{
				using (FbCommand cmd = new FbCommand())
				{
					cmd.CommandType = CommandType.Text;
					cmd.Connection = Conn;
					cmd.CommandText = query;
					using (FbDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							// The unboxing cast needs the ID column to arrive as Int32; any other
							// type throws and ends the whole pass through the catch.
							int ID = rdr["id"] is DBNull ? 0 : (int)rdr["id"];
							idList.Add(ID);
						}
					}
				}

				if (idList.Count > 0)
				{
					foreach (var item in idList)
					{
						// Only ID is set, since that is the one value HapusAbsen passes to its
						// procedure.
						var absensi = new AbsenTUHL();
						absensi.ID = item;
						HapusAbsen(absensi);
					}
				}
			}
			catch (Exception)
			{
			}
        }

        /// <summary>
        /// Builds the SQL fragment for the mobile name filter. The comparison is exact, so "" and
        /// "SEMUA" mean no filter only in that letter case; GetAllAbsensi upper-cases first. Any
        /// other value is split on commas, trimmed, upper-cased and quoted with single quotes
        /// doubled. Example: "ani, o'neil" gives and upper(pg.nama) in ('ANI', 'O''NEIL'). A
        /// trailing comma adds an empty '' entry. A null argument reaches the default branch and
        /// throws on Split.
        /// </summary>
        public static string GetPegawaiNama(string NamaPegawai)
        {
            switch (NamaPegawai)
            {
                case "":
                    {
                        return string.Empty;
                    }
                case "SEMUA":
                    {
                        return string.Empty;
                    }

                default:
                    string[] resultItems = NamaPegawai.Split(',').Select(item => item.Trim()).ToArray();
                    string concatenatedItems = "(" + string.Join(", ", resultItems.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    var strPegawai = "and upper(pg.nama) in " + concatenatedItems + " ";
                    return strPegawai;
            }
        }

        // method filtering untuk sorting
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            // Only the exact text "Descending" gives desc; anything else, null included, sorts
            // ascending. An unknown or null SortBy falls back to Nama, so only the fixed names
            // Nama or JamMasuk reach the ORDER BY.
            var stringSort = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "NAMA":
                    return " Nama " + stringSort;

                case "JAM MASUK":
                    return " JamMasuk " + stringSort;

                default:
                    return " Nama " + stringSort;
            }
        }

        // Method untuk simpan data Absensi
        public string SimpanAbsen(AbsenTUHL Obj)
        {
            // Inserts a complete attendance row through the SimpanAbsen procedure. It returns
            // "Berhasil" on success or the exception message on failure, so callers detect errors
            // by comparing the string.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "SimpanAbsen";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("KodeCabang", FbDbType.VarChar).Value = Obj.KodeCabang;
                    objCmd.Parameters.AddWithValue("KodePegawai", FbDbType.VarChar).Value = Obj.KodePegawai;
                    objCmd.Parameters.AddWithValue("Tarif_", FbDbType.Numeric).Value = Convert.ToDouble(Obj.Tarif_);
                    // Both times are sent as "yyyy/MM/dd HH:mm:ss" text, so any fraction of a
                    // second is dropped.
                    objCmd.Parameters.AddWithValue("JamMasuk", FbDbType.TimeStamp).Value = Obj.JamMasuk.ToString("yyyy/MM/dd HH:mm:ss");
                    objCmd.Parameters.AddWithValue("JamKeluar", FbDbType.TimeStamp).Value = Obj.JamKeluar.ToString("yyyy/MM/dd HH:mm:ss");
                    objCmd.Parameters.AddWithValue("JamKerja", FbDbType.VarChar).Value = Obj.JamKerja;
                    objCmd.Parameters.AddWithValue("IdShift", FbDbType.Integer).Value = Obj.IDShift;
                    objCmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    objCmd.Parameters.AddWithValue("Status", FbDbType.SmallInt).Value = Obj.Status;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method untuk ubah data Absensi
        public string UbahAbsen(AbsenTUHL Obj)
        {
            // Updates the row with id Obj.ID through the UbahAbsen procedure. It sends the same
            // fields as SimpanAbsen except KodeCabang, passes Tarif_ as it stands without
            // conversion, and gives the same "Berhasil" or message reply.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "UbahAbsen";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("IdAbsensi", FbDbType.Integer).Value = Obj.ID;
                    objCmd.Parameters.AddWithValue("KodePegawai", FbDbType.VarChar).Value = Obj.KodePegawai;
                    objCmd.Parameters.AddWithValue("Tarif_", FbDbType.Numeric).Value = Obj.Tarif_;
                    objCmd.Parameters.AddWithValue("JamMasuk", FbDbType.Numeric).Value = Obj.JamMasuk.ToString("yyyy/MM/dd HH:mm:ss");
                    objCmd.Parameters.AddWithValue("JamKeluar", FbDbType.Numeric).Value = Obj.JamKeluar.ToString("yyyy/MM/dd HH:mm:ss");
                    objCmd.Parameters.AddWithValue("JamKerja", FbDbType.VarChar).Value = Obj.JamKerja;
                    objCmd.Parameters.AddWithValue("IdShift", FbDbType.Integer).Value = Obj.IDShift;
                    objCmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    objCmd.Parameters.AddWithValue("Status", FbDbType.SmallInt).Value = Obj.Status;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method untuk hapus data absensi
        public string HapusAbsen(AbsenTUHL Obj)
        {
            // Deletes the row through the HapusAbsen procedure. If Foto is not empty, it then
            // removes that file from the resources folder under the application base directory.
            // The procedure runs first, so the row is gone even if the file step fails and the
            // exception message is returned.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "HapusAbsen";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("IdAbsensi", FbDbType.Integer).Value = Obj.ID;
                    objCmd.ExecuteNonQuery();
                    if (Obj.Foto != "")
                    {
                        var namaFile = Obj.Foto;
                        var basePath = AppDomain.CurrentDomain.BaseDirectory;
                        // GetFullPath resolves any ".." segments in Foto. The file is deleted only
                        // when the resolved path still starts with the resources folder plus a
                        // separator, compared ignoring case, and the file exists. Example: "a.jpg"
                        // is deleted, while "..\web.config" resolves outside the folder and is
                        // left alone. A rooted Foto makes Combine return it unchanged, so it fails
                        // the prefix test.
                        var folderFoto = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, "resources"));
                        var pathFoto = System.IO.Path.GetFullPath(System.IO.Path.Combine(folderFoto, namaFile));
                        var prefixFolder = folderFoto.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                        if (pathFoto.StartsWith(prefixFolder, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(pathFoto))
                        {
                            System.IO.File.Delete(pathFoto);
                        }
                    }
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Cek apakah gaji absensi sudah dibayarkan
        public Pesan CekPembayaranGaji(int idAbsensi)
        {
            // Keterangan is "true" when the row has a non-null refgaji. It is "false" when refgaji
            // is null or no row has that id. Status is "Berhasil", or "error" with the exception
            // message.
            Pesan pesan = new Pesan();
            try
            {
                string refgaji = "false";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    // idAbsensi is an int, so the quoted literal only ever holds digits and an
                    // optional minus sign.
                    cmd.CommandText = "select refgaji from absensi where id='" + idAbsensi.ToString() + "' ";
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            refgaji = rdr["refgaji"] is DBNull ? "false" : "true";
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = refgaji;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        // Cek apakah ada data absen masuk
        public Pesan CekAbsenMasuk(string KodePegawai)
        {
            // Looks up the employee's open clock-in, a status-1 row whose jammasuk equals
            // jamkeluar. If one is found, Keterangan holds its jammasuk as yyyy-MM-ddTHH:mm:ss. If
            // none is found, it holds now plus one day, the same future value
            // CekAbsenMasukDateTime returns. When several rows match, only the first one read is
            // used.
            Pesan pesan = new Pesan();
            try
            {
                DateTime jamMasuk = DateTime.Now.AddDays(1);
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select jammasuk from absensi where kodepegawai=@kodePegawai and jammasuk=jamkeluar and status= 1";
                    // A null code is sent as an empty string rather than a database null.
                    cmd.Parameters.AddWithValue("@kodePegawai", KodePegawai ?? string.Empty);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            jamMasuk = rdr["jammasuk"] is DBNull ? DateTime.Now.AddDays(1) : DateTime.Parse(rdr["jammasuk"].ToString());
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = jamMasuk.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        // Cek apakah ada data absen yang belum selesai, absen masuk tetapi belum absen keluar
        public Pesan CekAbsenHarian(string KodePegawai, DateTime TglMasuk)
        {
            // Keterangan is "True" or "False", capitalised by bool.ToString unlike the lowercase
            // text of CekPembayaranGaji. It tells whether the employee has a status-0 row whose
            // jammasuk falls on TglMasuk's calendar date; the time part of TglMasuk is ignored.
            Pesan pesan = new Pesan();
            try
            {
                bool kodepegawai = false;
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select kodepegawai from absensi where kodepegawai=@kodePegawai and CAST(jammasuk AS DATE)='" + TglMasuk.ToString("yyyy/MM/dd") + "' and status=0 ";
                    cmd.Parameters.AddWithValue("@kodePegawai", KodePegawai ?? string.Empty);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            // The WHERE clause compares kodepegawai to a value, so a returned
                            // row's kodepegawai is never null and any row read yields true.
                            kodepegawai = rdr["kodepegawai"] is DBNull ? false : true;
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = kodepegawai.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        // Ambil datetimestamp untuk cek waktu yang sama, yang strukturnya berbeda dari method diatas
        public DateTime CekAbsenMasukDateTime(string KodePegawai)
        {
            // Same lookup as CekAbsenMasuk, but it returns the DateTime itself and lets exceptions
            // reach the caller. With no open row, the result is now plus one day.
            DateTime jamMasuk = DateTime.Now.AddDays(1);
            using (var cmd = new FbCommand())
            {
                cmd.CommandText = "select jammasuk from absensi where kodepegawai=@kodePegawai and jammasuk=jamkeluar and status= 1";
                cmd.Parameters.AddWithValue("@kodePegawai", KodePegawai ?? string.Empty);
                cmd.Connection = Conn;
                using (var rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        jamMasuk = rdr["jammasuk"] is DBNull ? DateTime.Now.AddDays(1) : DateTime.Parse(rdr["jammasuk"].ToString());
                    }
                }
            }
            return jamMasuk;
        }

        // Method untuk simpan data Absensi masuk
        public string AbsenMasuk(AbsenTUHL Obj)
        {
            string reply;
            try
            {
                // An open clock-in has a jammasuk at or before now, so the check stops with "Data
                // Duplikat". With none, the sentinel lies a day ahead and the insert goes on.
                // Example: an open row at 07:55 checked at 08:10 gives 07:55 < 08:10, a duplicate.
                // A database error in the check is caught below and returned as its message.
                var jamMskCek = CekAbsenMasukDateTime(Obj.KodePegawai);
                if(jamMskCek < DateTime.Now) return "Data Duplikat";
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    // Unlike SimpanAbsen, no clock-in time is sent from here, only branch,
                    // employee, rate, note, working hours and shift id.
                    objCmd.CommandText = "SimpanAbsenMasuk";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                    objCmd.Parameters.AddWithValue("KodePegawai", FbDbType.Char).Value = Obj.KodePegawai;
                    objCmd.Parameters.AddWithValue("Tarif_", FbDbType.Numeric).Value = Obj.Tarif_;
                    objCmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    objCmd.Parameters.AddWithValue("JamKerja", FbDbType.VarChar).Value = Obj.JamKerja;
                    objCmd.Parameters.AddWithValue("IdShift", FbDbType.Integer).Value = Obj.IDShift;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Ambil ID Absensi
        public Pesan IDAbsensi(string KodePegawai)
        {
            // Keterangan holds the id of the employee's open clock-in row, under the same
            // condition as CekAbsenMasuk, or "0" when there is none.
            Pesan pesan = new Pesan();
            try
            {
                string id = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select Id from absensi where kodepegawai=@kodePegawai and jammasuk=jamkeluar and status= 1";
                    cmd.Parameters.AddWithValue("@kodePegawai", KodePegawai ?? string.Empty);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            id = rdr["id"] is DBNull ? "0" : rdr["id"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = id.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        // Method untuk simpan data Absensi keluar
        public string AbsenKeluar(AbsenTUHL Obj)
        {
            // Closes a clock-in through the SimpanAbsenKeluar procedure using Obj.ID, KodePegawai
            // and Status. No clock-out time is sent from here.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "SimpanAbsenKeluar";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("idAbsensi", FbDbType.VarChar).Value = Obj.ID;
                    objCmd.Parameters.AddWithValue("KodePegawai", FbDbType.VarChar).Value = Obj.KodePegawai;
                    objCmd.Parameters.AddWithValue("status", FbDbType.VarChar).Value = Obj.Status;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method Ambil Semua Shift
        public DataTable GetShift(string Hari, string StatusAktif)
        {
            // An empty Hari adds no day condition. Otherwise the day is matched ignoring case as a
            // substring through the @hari parameter, so "sen" becomes %SEN%.
            string filterHari = Hari == "" ? "" : "AND upper(ds.hari) like @hari";
            string nilaiHari = Hari == "" ? "" : "%" + Hari.ToUpper() + "%";
            // Two tables are built: data holds shift rows and pesan holds an error. Only one of
            // them is returned, so callers tell them apart by their columns.
            var data = new DataTable();
            data.Columns.Add("ID");
            data.Columns.Add("id_detail");
            data.Columns.Add("NAMA");
            data.Columns.Add("HARI");
            data.Columns.Add("JAMMASUK");
            data.Columns.Add("JAMKELUAR");
            data.Columns.Add("STATUSAKTIF");

            var pesan = new DataTable();
            pesan.Columns.Add("status");
            pesan.Columns.Add("Pesan");

            string status = string.Empty;
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    // The {0} slot only ever receives the empty string or the fixed @hari clause;
                    // the values themselves travel as parameters.
                    cmd.CommandText = string.Format(@"
						SELECT s.id, ds.id as id_detail, s.nama, ds.hari, ds.jammasuk, ds.jamkeluar, ds.statusaktif FROM SHIFT s
                            INNER JOIN DETAILSHIFT ds ON ds.idshift = s.id
                            WHERE s.statusaktif = @statusAktif {0}", filterHari);
                    cmd.Parameters.AddWithValue("@statusAktif", StatusAktif);
                    if (filterHari != "")
                        cmd.Parameters.AddWithValue("@hari", nilaiHari);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string Id = rdr["ID"] is DBNull ? string.Empty : rdr["ID"].ToString();
                            string Id_detail = rdr["id_detail"] is DBNull ? string.Empty : rdr["id_detail"].ToString();
                            string Nama = rdr["NAMA"] is DBNull ? string.Empty : rdr["NAMA"].ToString();
                            string hariShift = rdr["HARI"] is DBNull ? string.Empty : rdr["HARI"].ToString();
                            string JamMasuk = rdr["JAMMASUK"] is DBNull ? string.Empty : rdr["JAMMASUK"].ToString();
                            string JamKeluar = rdr["JAMKELUAR"] is DBNull ? string.Empty : rdr["JAMKELUAR"].ToString();
                            string statusAktifShift = rdr["STATUSAKTIF"] is DBNull ? string.Empty : rdr["STATUSAKTIF"].ToString();

                            // status is set once per row read. With zero rows it stays empty,
                            // which is not "error", so an empty data table is returned.
                            status = "success";
                            data.Rows.Add(Id, Id_detail, Nama, hariShift, JamMasuk, JamKeluar, statusAktifShift);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                status = "error";
                pesan.Rows.Add("error", ex.Message);
            }
            if (status != "error")
                return data;
            else
                return pesan;
        }

        // Method untuk simpan data Shift
        public string SimpanShift(string nama, string detailshift)
        {
            // Passes the shift name and the detailshift text unchanged to SIMPANSHIFT; this method
            // does not parse or check detailshift. It returns "Berhasil" or the exception message.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "SIMPANSHIFT";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("Nama_Shift", FbDbType.VarChar).Value = nama;
                    objCmd.Parameters.AddWithValue("Detail_Shift", FbDbType.VarChar).Value = detailshift;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method untuk ubah data Shift
        public string UbahShift(string Id, string nama, string detailshift)
        {
            // Same as SimpanShift for an existing shift, with Id sent as text to UBAHSHIFT.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "UBAHSHIFT";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("Id_Shift", FbDbType.VarChar).Value = Id;
                    objCmd.Parameters.AddWithValue("Nama_Shift", FbDbType.VarChar).Value = nama;
                    objCmd.Parameters.AddWithValue("Detail_Shift", FbDbType.VarChar).Value = detailshift;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method untuk hapus data shift
        public string HapusShift(string Id)
        {
            // Deletes a shift through HAPUSSHIFT, with Id sent as text.
            string reply;
            try
            {
                using (FbCommand objCmd = Conn.CreateCommand())
                {
                    objCmd.CommandText = "HAPUSSHIFT";
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.AddWithValue("Id_Shift", FbDbType.VarChar).Value = Id;
                    objCmd.ExecuteNonQuery();
                }
                reply = "Berhasil";
            }
            catch (Exception ex)
            {
                reply = ex.Message;
            }
            return reply;
        }

        // Method untuk simpan status aktif Shift
        public Pesan simpanStatusShift(string Id, string StatusAktif)
        {
            // Sets STATUSAKTIF for one shift id using parameters and echoes StatusAktif back in
            // Keterangan. Success is reported even when no row has that id, because the
            // affected-row count is not read.
            Pesan pesan = new Pesan();
            try
            {
                string status = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "UPDATE SHIFT SET STATUSAKTIF = @statusAktif WHERE ID = @id";
                    cmd.Parameters.AddWithValue("@statusAktif", StatusAktif);
                    cmd.Parameters.AddWithValue("@id", Id);
                    cmd.ExecuteNonQuery();
                    status = StatusAktif;
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = status.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Lists shifts whose upper(nama) matches nama.ToLikeFilter() and whose status equals the
        /// requested one. Only the exact text "Aktif" selects EStatusAKtif.Aktif; any other text,
        /// null included, selects NonAktif. AktifkanFiturShift "1" returns every shift except id 1;
        /// any other value returns only shift id 1.
        /// </summary>
        public IList<Shift> GetAllShift(string AktifkanFiturShift, string nama, string statusAKtif)
        {
            var paramStatusAktif = statusAKtif == "Aktif" ? EStatusAKtif.Aktif : EStatusAKtif.NonAktif;
            List<Shift> lstShift = new List<Shift>();
            bool onlyMultipleShift = AktifkanFiturShift == "1";

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    // The interpolation inserts only "<>" or "="; name and status go in as typed
                    // parameters.
                    cmd.CommandText = $@"
                    select id, nama, statusaktif
                    from shift
                    where upper(nama) like @nama
                        and statusaktif = @statusAktif
                        and id {(onlyMultipleShift ? "<>" : "=")} 1";

                    cmd.Parameters.Add(new FbParameter("@nama", FbDbType.VarChar)).Value = nama.ToLikeFilter();
                    cmd.Parameters.Add(new FbParameter("@statusAktif", FbDbType.SmallInt)).Value = (int)paramStatusAktif;
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Columns are read by position in select order. A null statusaktif is
                            // treated as 1 before the cast to EStatusAKtif.
                            lstShift.Add(new Shift()
                            {
                                Id = rdr.GetInt32(0),
                                Nama = rdr.IsDBNull(1) ? "" : rdr.GetString(1),
                                StatusAKtif = (EStatusAKtif)(rdr.IsDBNull(2) ? 1 : rdr.GetInt32(2))
                            });
                        }
                    }
                }
                return lstShift;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the message, so the original
                // exception type is not passed on.
                throw new Exception(ex.Message);
            }
        }

        public IList<DetailShift> GetAllDetailShifts(string AktifkanFiturShift)
        {
            // Reads every detail row and filters in memory. With flag "1" it returns the details
            // of shifts other than id 1, falling back to shift 1's details when there are none.
            // With any other flag it returns only shift 1's details. Example: flag "1" with only
            // shift 1 defined gives shift 1's rows.
            var lstDetailShift = new List<DetailShift>();
            bool onlyMultipleShift = AktifkanFiturShift == "1";
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = @"
                        select
                            ds.id, ds.idshift, s.nama,
                            ds.hari, ds.jammasuk, ds.jamkeluar, ds.statusaktif
                        from detailshift ds
                        inner join shift s on s.id=ds.idshift;";
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            lstDetailShift.Add(ReadDetailShift(rdr));
                        }
                    }
                }
                if(onlyMultipleShift)
                {
                    var lstMultiShift = lstDetailShift.Where(s => s.IdShift != 1).ToList();
                    if(lstMultiShift.Count > 0)
                        return lstMultiShift;

                }
                return lstDetailShift.Where(s => s.IdShift == 1).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Maps a row by position, so the select lists in GetAllDetailShifts and GetDetailShift
        /// must keep the order id, idshift, nama, hari, jammasuk, jamkeluar, statusaktif. id and
        /// idshift must not be null, since GetInt32 throws on null. Hari is trimmed. The two times
        /// are read as strings and parsed with TimeSpan.Parse, so "08:30:00" becomes 8 h 30 m and
        /// null becomes zero. A null statusaktif gives 0, unlike GetAllShift's default of 1.
        /// </summary>
        private static DetailShift ReadDetailShift(FbDataReader rdr)
        {
            return new DetailShift()
            {
                Id = rdr.GetInt32(0),
                IdShift = rdr.GetInt32(1),
                NamaShift = rdr.IsDBNull(2) ? "" : rdr.GetString(2),
                Hari = rdr.IsDBNull(3) ? "" : rdr.GetString(3).Trim(),
                JamMasuk = rdr.IsDBNull(4) ? TimeSpan.Parse("00:00:00") : TimeSpan.Parse(rdr.GetString(4)),
                JamKeluar = rdr.IsDBNull(5) ? TimeSpan.Parse("00:00:00") : TimeSpan.Parse(rdr.GetString(5)),
                StatusAKtif = (EStatusAKtif)(rdr.IsDBNull(6) ? 0 : rdr.GetInt32(6))
            };

        }

        /// <summary>
        /// Returns the detail rows of one shift id, or an empty list when it has none. Errors are
        /// rethrown as a plain Exception carrying the message.
        /// </summary>
        public IList<DetailShift> GetDetailShift(int idShift)
        {
            var lstDetailShift = new List<DetailShift>();
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    cmd.CommandText = @"
                    select
                        ds.id, ds.idshift, s.nama,
                        ds.hari, ds.jammasuk, ds.jamkeluar,
                        ds.statusaktif
                    from detailshift ds
                    inner join shift s on s.id=ds.idshift
                    where s.id = @id;";
                    cmd.Parameters.Add(new FbParameter("@id", FbDbType.Integer)).Value = idShift;
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            lstDetailShift.Add(ReadDetailShift(rdr));
                        }
                    }
                }
                return lstDetailShift;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        // Method Get idshift
        public Pesan GetIdShift(string idAbsen)
        {
            // Keterangan holds the idshift of the attendance row, or "0" when the row is missing
            // or its idshift is null.
            Pesan pesan = new Pesan();
            try
            {
                string id = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select idshift from absensi where id = @id";
                    cmd.Parameters.AddWithValue("@id", idAbsen);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            id = rdr["idshift"] is DBNull ? "0" : rdr["idshift"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = id.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        // Method Get foto
        public Pesan GetPhoto(string idAbsen)
        {
            // Keterangan holds the stored photo name of the attendance row, or "" when the row is
            // missing or foto is null.
            Pesan pesan = new Pesan();
            try
            {
                string foto = "";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select foto from absensi where id = @id";
                    cmd.Parameters.AddWithValue("@id", idAbsen);
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            foto = rdr["foto"] is DBNull ? "" : rdr["foto"].ToString();
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = foto.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Builds full file paths of the photos of attendance rows whose jammasuk date is on or
        /// before date. ".jpg" is appended when the stored name lacks it, ignoring case, so "abc"
        /// under folder res gives res\abc.jpg. Files are not checked for existence. Any error stops
        /// reading, and the paths gathered so far are returned.
        /// </summary>
        public IList<string> GetPhotoPaths(DateTime date, string path)
        {
            var paths = new List<string>();
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select foto from absensi where foto is not null and cast(jammasuk as date) <= @criteria;";
                    cmd.Parameters.Add(new FbParameter("@criteria", FbDbType.Date) { Value = date });
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                string file = reader.GetString(0);
                                if (!file.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
                                {
                                    file += ".jpg";
                                }

                                string fullPath = System.IO.Path.Combine(path, file);
                                paths.Add(fullPath);
                            }

                        }
                    }

                }
                return paths;
            }
            catch (Exception)
            {

            }
            return paths;
        }


        #endregion

        #region PRIVATE METHODS

        private MobileService.Model.Context.IDbContextFbird _context;
        MobileService.Helper.QueryHelper queryHelper = new MobileService.Helper.QueryHelper();
        // Konektion kedatabase
        private static FbConnection Conn
        {
            // Each access asks DBConnection's instance for a connection; the commands in this
            // class neither open nor close it.
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        #endregion
    }
}
