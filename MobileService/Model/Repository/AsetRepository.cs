/*
 * Reads and writes fixed-asset records in a Firebird database. It checks whether an account has
 * journal entries or an asset number is already taken, lists asset groups, builds DataTables of
 * assets with straight-line depreciation measured against a chosen date, and adds, edits or
 * deletes assets through stored procedures. Every query runs on the connection returned by the
 * DBConnection singleton, either directly or through the Conn property. Lookups build SQL text
 * with single quotes doubled, while Simpan passes its values as command parameters. The check
 * methods report through a Pesan whose Status is "Berhasil" or "error", and Simpan returns
 * "Berhasil" or the exception message.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Repository behind IAsetRepository. Its methods share no state between calls apart from the
    /// singleton connection, so they can be called in any order.
    /// </summary>
    public class AsetRepository : IAsetRepository
    {
        private IDbContextFbird _context;

        public AsetRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Fetches the connection from the DBConnection singleton on every access. Commands that
        /// set Connection = Conn therefore run on the same connection as those that call
        /// GetInstance().GetConnection() themselves.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Tells whether any journal detail row uses the given account code. The answer comes back
        /// as the text "True" or "False" in Keterangan, with Status "Berhasil". A null code is
        /// searched as an empty string.
        /// </summary>
        public Pesan GetCekTransaksiAset(string AkunPenyusutan)
        {
            Pesan pseaan = new Pesan();
            try
            {
                bool hasil = false;
                string Sql;
                // Single quotes are doubled so that a code such as O'B stays inside the SQL string
                // literal.
                Sql = "select kodeakun from detailjurnal where kodeakun='" + (AkunPenyusutan ?? string.Empty).Replace("'", "''") + "' ";
                using (FbCommand cmd = new FbCommand(Sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader DR = cmd.ExecuteReader())
                if (DR.Read())
                {
                    // Only the first matching row is read. The WHERE clause filters on this same
                    // column, so any row that is returned makes hasil true.
                    hasil = (DR["KodeAkun"] is DBNull) ? false : true;
                }

                pseaan.Status = "Berhasil";
                pseaan.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                // Any database or SQL failure is reported in the Pesan rather than thrown, so
                // callers must check Status before reading Keterangan as a boolean.
                pseaan.Status = "error";
                pseaan.Keterangan = ex.Message;
            }
            return pseaan;
        }

        /// <summary>
        /// Checks case-insensitively whether noaset already exists, ignoring rows whose number
        /// equals noasetUbah. This lets an edit keep its own number: renaming "a-01" to "A-01"
        /// while noasetUbah is "A-01" finds no clash. Pass an empty noasetUbah when adding a new
        /// asset.
        /// </summary>
        public Pesan GetCekNoAset(string noaset, string noasetUbah)
        {
            Pesan pseaan = new Pesan();
            try
            {
                bool hasil = false;
                string Sql;
                // Both arguments are upper-cased before use. A null argument throws inside the try
                // block and comes back as Status "error".
                Sql = "SELECT NOASET FROM ASET WHERE UPPER(NOASET) = '" + noaset.ToUpper().Replace("'", "''") + "' AND UPPER(NOASET) <> '" + noasetUbah.ToUpper().Replace("'", "''") + "' ";
                using (FbCommand cmd = new FbCommand(Sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader DR = cmd.ExecuteReader())
                if (DR.Read())
                {
                    hasil = true;
                }

                pseaan.Status = "Berhasil";
                pseaan.Keterangan = hasil.ToString();
            }
            catch (Exception ex)
            {
                pseaan.Status = "error";
                pseaan.Keterangan = ex.Message;
            }
            return pseaan;
        }

        /// <summary>
        /// Returns every asset group name in the order the database yields them. A null name
        /// becomes an empty string, so the list length always equals the row count. There is no try
        /// block, so query errors reach the caller.
        /// </summary>
        public IList<string> GetKelompokAset()
        {
            List<string> Nm = new List<string>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandText = "Select nama from KelompokAset"; cmd.CommandType = CommandType.Text; cmd.Connection = Conn;
                using (FbDataReader DR = cmd.ExecuteReader())
                {
                    while (DR.Read())
                    {
                        string Nama = (DR["Nama"] is DBNull) ? string.Empty : DR["Nama"].ToString();
                        Nm.Add(Nama);
                    }
                }
            }
            return Nm;
        }

        /// <summary>
        /// Looks up a group by name and returns its id, account codes, useful life and depreciation
        /// method as text columns. LIKE is used without added wildcards, so the name matches
        /// exactly but without regard to case, unless the caller's string itself contains % or _.
        /// </summary>
        public DataTable GetKelompokAset(string NamaKelompokAset)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("IDKelompokAset");
            dt.Columns.Add("AkunAset");
            dt.Columns.Add("AkunPenyusutan");
            dt.Columns.Add("AkunAkumulasi");
            dt.Columns.Add("Umur");
            dt.Columns.Add("MetodePenyusutan");
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text; cmd.Connection = Conn;
                    cmd.CommandText = "Select * from KelompokAset where upper(nama) like '" + NamaKelompokAset.ToUpper().Replace("'", "''") + "' ";
                    using (FbDataReader DR = cmd.ExecuteReader())
                    {
                        while (DR.Read())
                        {
                            String id = (DR["ID"] is DBNull) ? string.Empty : DR["ID"].ToString();
                            String akunaset = (DR["KODEAKUNASET"] is DBNull) ? string.Empty : DR["KODEAKUNASET"].ToString();
                            String akunpenyusutan = (DR["KODEAKUNPENYUSUTAN"] is DBNull) ? string.Empty : DR["KODEAKUNPENYUSUTAN"].ToString();
                            String akunakumulasipenyusutan = (DR["KODEAKUNAKUMPENYUSUTAN"] is DBNull) ? string.Empty : DR["KODEAKUNAKUMPENYUSUTAN"].ToString();
                            String Umur = (DR["UMUR"] is DBNull) ? string.Empty : DR["UMUR"].ToString();
                            String Metode = (DR["METODE"] is DBNull) ? string.Empty : DR["METODE"].ToString();
                            String metodepenyusutan = "";
                            // Only method code "1" has a label. Any other code, including a
                            // missing one, gives an empty MetodePenyusutan.
                            if (Metode == "1")
                            {
                                metodepenyusutan = "Garis Lurus";
                            }

                            dt.Rows.Add(id, akunaset, akunpenyusutan, akunakumulasipenyusutan, Umur, metodepenyusutan);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Errors are swallowed. The caller gets the table with whatever rows were added
                // before the failure, which may be none.
                return dt;
            }
        }

        /// <summary>
        /// Lists assets with their depreciation position as of TglAwal. KelompokAset "Semua"
        /// disables the group filter, Cari is matched as a case-insensitive substring of the asset
        /// name, and NameSorting/sort choose the ORDER BY through SortFilter. Each row's
        /// TanggalHitung column holds TglAwal.
        /// </summary>
        public DataTable GetDataAsetAll(string KelompokAset, string Cari, DateTime TglAwal, bool xStatusAktif, string NameSorting, string sort)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("No");
            dt.Columns.Add("Id");
            dt.Columns.Add("NoAset");
            dt.Columns.Add("Nama");
            dt.Columns.Add("KelompokAset");
            dt.Columns.Add("TanggalBeli");
            dt.Columns.Add("TanggalHitung");
            dt.Columns.Add("HargaPerolehan", typeof(double));
            dt.Columns.Add("NilaiResidu", typeof(double));
            dt.Columns.Add("UmurEkonomis");
            dt.Columns.Add("NoUrut10");
            dt.Columns.Add("NoUrut11");
            dt.Columns.Add("NoUrut12");
            dt.Columns.Add("AkunPenyusutan");

            try
            {
                int no = 0;
                // Any value other than "Semua" is matched as a substring, so "Kendaraan" also
                // matches a group named "Kendaraan Dinas".
                string PencarianKelompokAset = KelompokAset == "Semua" ? string.Empty : " AND upper(kelompokaset.nama) like '%" + KelompokAset.ToUpper().Replace("'", "''") + "%' ";
                // The flag is inverted into the status column value: true selects status 0 and
                // false selects status 1.
                int STatusAktif = xStatusAktif == true ? 0 : 1;

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text; cmd.Connection = Conn;
                    cmd.CommandText = string.Format("select aset.*,kelompokaset.nama as kelompokaset from aset inner join kelompokaset on (kelompokaset.id=aset.idkelompokaset) where  status={0} {1} and Upper(aset.nama) like '%{2}%' order by {3}", STatusAktif, PencarianKelompokAset, Cari.Replace("'", "''").ToUpper(), SortFilter(NameSorting, sort));
                    using (FbDataReader DR = cmd.ExecuteReader())
                    {
                        while (DR.Read())
                        {
                            // The counter increases for every row read, before the date branch, so
                            // No follows the sorted query order across both branches.
                            no += 1;

                            // An asset bought after TglAwal has not started depreciating. It gets
                            // zeros in the price, residue and depreciation positions of the row,
                            // and only its useful life and identifying fields are kept.
                            if (DateTime.Parse(DR["TanggalBeli"].ToString()).Date > TglAwal.Date)
                            {
                                int xno = no;
                                int Id = (DR["Id"] is DBNull) ? 0 : int.Parse(DR["Id"].ToString());
                                string NoAset = (DR["NoAset"] is DBNull) ? string.Empty : DR["NoAset"].ToString();
                                string Nama = (DR["Nama"] is DBNull) ? string.Empty : DR["Nama"].ToString();
                                string KelompokAset1 = (DR["KelompokAset"] is DBNull) ? string.Empty : DR["KelompokAset"].ToString();
                                DateTime TanggalBeli = (DR["TanggalBeli"] is DBNull) ? DateTime.Now : DateTime.Parse(DR["TanggalBeli"].ToString());
                                DateTime TanggalUnit = TglAwal;
                                int UmurEkonomis = 0;
                                int PembagianUmur = 0;
                                double Umur = (DR["UmurEkonomis"] is DBNull) ? 0 : double.Parse(DR["UmurEkonomis"].ToString());
                                string NilaiTahunan = "0";
                                string AnoPenyusutan = "0";
                                string NilaiBuku = "0";
                                string KodeAkunPenyusutan = (DR["KodeAkunPenyusutan"] is DBNull) ? string.Empty : DR["KodeAkunPenyusutan"].ToString();

                                dt.Rows.Add(xno, Id, NoAset, Nama, KelompokAset1, TanggalBeli, TanggalUnit, UmurEkonomis, PembagianUmur, Umur, NilaiTahunan, AnoPenyusutan, NilaiBuku, KodeAkunPenyusutan);
                            }
                            else
                            {
                                int xno = no;
                                int Id = (DR["Id"] is DBNull) ? 0 : int.Parse(DR["Id"].ToString());
                                string NoAset = (DR["NoAset"] is DBNull) ? string.Empty : DR["NoAset"].ToString();
                                string Nama = (DR["Nama"] is DBNull) ? string.Empty : DR["Nama"].ToString();
                                string KelompokAset1 = (DR["KelompokAset"] is DBNull) ? string.Empty : DR["KelompokAset"].ToString();
                                DateTime TanggalBeli = (DR["TanggalBeli"] is DBNull) ? DateTime.Now : DateTime.Parse(DR["TanggalBeli"].ToString());
                                DateTime TanggalUnit = TglAwal;
                                double HargaPerolehan = (DR["HargaPerolehan"] is DBNull) ? 0 : double.Parse(DR["HargaPerolehan"].ToString());
                                double NilaiResidu = (DR["NilaiResidu"] is DBNull) ? 0 : double.Parse(DR["NilaiResidu"].ToString());
                                double Umur = (DR["UmurEkonomis"] is DBNull) ? 0 : double.Parse(DR["UmurEkonomis"].ToString());

                                // DateDiff with "m" counts calendar-month boundaries crossed and
                                // ignores the day. For example, 2020/01/31 to 2020/02/01 counts as
                                // 1, and 2020/01/01 to 2020/01/31 counts as 0.
                                var PembagianUmur = DateAndTime.DateDiff("m", TanggalBeli.ToString("yyyy/MM/dd"), TanggalUnit.ToString("yyyy/MM/dd"), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                                double NilaiTahunan = 0;
                                double XPenyusutanPertahun = 0;
                                double NilaiBuku = 0;
                                string AnoPenyusutan = "0";
                                string APenyusutanPertahun = "0";
                                string ANilaiBuku = "0";
                                // The asset counts as fully depreciated when it has no useful
                                // life, or when more months have passed than the life in months.
                                // With a life of 5 years, 61 elapsed months exceeds 60 and takes
                                // this branch, while exactly 60 months still uses the normal
                                // calculation.
                                if (Umur <= 0 || PembagianUmur > Umur * 12)
                                {
                                    double Ha = double.Parse(DR["HargaPerolehan"] is DBNull ? "0" : DR["HargaPerolehan"].ToString()); //Nilai Aset
                                    double Nr = double.Parse(DR["NilaiResidu"] is DBNull ? "0" : DR["NilaiResidu"].ToString());
                                    NilaiTahunan = 0;
                                    // When fully depreciated, the monthly charge is 0, the
                                    // accumulated amount is the whole depreciable base (cost minus
                                    // residue, rounded), and the book value is 0.
                                    XPenyusutanPertahun = Math.Round(Ha - Nr, 0);
                                    NilaiBuku = 0;
                                    AnoPenyusutan = NilaiTahunan.ToString();
                                    APenyusutanPertahun = CymeNo.Helper.NumberHelper.Separator(Math.Round(XPenyusutanPertahun, 0));
                                    ANilaiBuku = NilaiBuku.ToString();
                                }
                                else
                                {
                                    // Straight-line depreciation per month. For a cost of
                                    // 12,000,000, residue 0, a life of 5 years and 12 elapsed
                                    // months: 60 months gives 200,000 per month, 2,400,000
                                    // accumulated and a book value of 9,600,000.
                                    double Ha = double.Parse(DR["HargaPerolehan"] is DBNull ? "0" : DR["HargaPerolehan"].ToString()); //Nilai Aset
                                    double Nr = double.Parse(DR["NilaiResidu"] is DBNull ? "0" : DR["NilaiResidu"].ToString());
                                    double similarity = Umur;
                                    double umurekonaset = similarity * 12;
                                    double Dep = Ha - Nr;
                                    double Dep1 = Dep / umurekonaset;
                                    NilaiTahunan = Math.Round(Dep1, 0);
                                    // The monthly charge is rounded before being multiplied, so
                                    // the accumulated amount is months times the rounded charge.
                                    // Math.Round rounds midpoints to even by default.
                                    XPenyusutanPertahun = Math.Round(PembagianUmur * NilaiTahunan, 0);
                                    // Book value here is measured from the depreciable base (cost
                                    // minus residue), not from cost alone.
                                    NilaiBuku = Math.Round((Ha - Nr) - XPenyusutanPertahun, 0);
                                    AnoPenyusutan = CymeNo.Helper.NumberHelper.Separator(NilaiTahunan);
                                    APenyusutanPertahun = CymeNo.Helper.NumberHelper.Separator(XPenyusutanPertahun);
                                    ANilaiBuku = CymeNo.Helper.NumberHelper.Separator(NilaiBuku);
                                }
                                string KodeAkunPenyusutan = (DR["KodeAkunPenyusutan"] is DBNull) ? string.Empty : DR["KodeAkunPenyusutan"].ToString();

                                // The three depreciation figures are stored as separator-formatted
                                // strings in the text columns between UmurEkonomis and
                                // AkunPenyusutan.
                                dt.Rows.Add(xno, Id, NoAset, Nama, KelompokAset1, TanggalBeli, TanggalUnit, HargaPerolehan, NilaiResidu, Umur, AnoPenyusutan, APenyusutanPertahun, ANilaiBuku, KodeAkunPenyusutan);

                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Unlike the lookup methods, query and parse errors are rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// Loads one asset by id together with its group name, stored account codes and the
        /// depreciation figures saved on the record, not recalculated ones. A null id is searched
        /// as an empty string, and no match returns an empty table that still has all the columns.
        /// </summary>
        public DataTable GetDataUbah(string IDAset)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("NoAset");
            dt.Columns.Add("Nama");
            dt.Columns.Add("KelompokAset");
            dt.Columns.Add("AkunAkumulasi");
            dt.Columns.Add("AkunAset");
            dt.Columns.Add("AkunPenyusutan");
            dt.Columns.Add("TanggalBeli");
            dt.Columns.Add("TanggalHitung");
            dt.Columns.Add("HargaPerolehan");
            dt.Columns.Add("NilaiResidu");
            dt.Columns.Add("UmurEkonomis");
            dt.Columns.Add("PenyusutanPerBulan");
            dt.Columns.Add("AkumPenyusutan");
            dt.Columns.Add("NilaiBuku");
            dt.Columns.Add("Status", typeof(int));
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text; cmd.Connection = Conn;
                    cmd.CommandText = "select Aset.*,kelompokaset.nama as kelompokaset from Aset inner join kelompokaset on(Aset.idkelompokaset= kelompokAset.Id) where aset.id= '" + (IDAset ?? string.Empty).Replace("'", "''") + "'";
                    using (FbDataReader DR = cmd.ExecuteReader())
                    {
                        while (DR.Read())
                        {
                            int Id = (DR["Id"] is DBNull) ? 0 : int.Parse(DR["Id"].ToString());
                            string NoAset = (DR["NoAset"] is DBNull) ? string.Empty : DR["NoAset"].ToString();
                            string Nama = (DR["Nama"] is DBNull) ? string.Empty : DR["Nama"].ToString();
                            string KelompokAset = (DR["KelompokAset"] is DBNull) ? string.Empty : DR["KelompokAset"].ToString();
                            string KodeAkunAkumPenyusutan = (DR["KodeAkunAkumPenyusutan"] is DBNull) ? string.Empty : DR["KodeAkunAkumPenyusutan"].ToString();
                            string KodeAkunAset = (DR["KodeAkunAset"] is DBNull) ? string.Empty : DR["KodeAkunAset"].ToString();
                            string KodeAkunPenyusutan = (DR["KodeAkunPenyusutan"] is DBNull) ? string.Empty : DR["KodeAkunPenyusutan"].ToString();
                            // A missing purchase or calculation date is replaced by the current
                            // time, so the caller always receives a date value.
                            DateTime TanggalBeli = (DR["TanggalBeli"] is DBNull) ? DateTime.Now : DateTime.Parse(DR["TanggalBeli"].ToString());
                            DateTime TanggalHitung = (DR["TanggalHitung"] is DBNull) ? DateTime.Now : DateTime.Parse(DR["TanggalHitung"].ToString());
                            double HargaPerolehan = (DR["HargaPerolehan"] is DBNull) ? 0 : double.Parse(DR["HargaPerolehan"].ToString());
                            double NilaiResidu = (DR["NilaiResidu"] is DBNull) ? 0 : double.Parse(DR["NilaiResidu"].ToString());
                            double Umur = (DR["UmurEkonomis"] is DBNull) ? 0 : double.Parse(DR["UmurEkonomis"].ToString());
                            // The PenyusutanPerBulan, AkumPenyusutan and NilaiBuku columns are
                            // read into local variables whose names differ, then added to the row
                            // in that same order.
                            double NilaiTahunan = (DR["PenyusutanPerbulan"] is DBNull) ? 0 : double.Parse(DR["PenyusutanPerbulan"].ToString());
                            double AnoPenyusutan = (DR["AkumPenyusutan"] is DBNull) ? 0 : double.Parse(DR["AkumPenyusutan"].ToString());
                            double APenyusutanPertahun = (DR["NilaiBuku"] is DBNull) ? 0 : double.Parse(DR["NilaiBuku"].ToString());
                            int Status = (DR["Status"] is DBNull) ? 0 : int.Parse(DR["Status"].ToString());

                            dt.Rows.Add(Id, NoAset, Nama, KelompokAset, KodeAkunAkumPenyusutan, KodeAkunAset, KodeAkunPenyusutan, TanggalBeli, TanggalHitung, HargaPerolehan, NilaiResidu, Umur, NilaiTahunan, AnoPenyusutan, APenyusutanPertahun, Status);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        /// <summary>
        /// Runs the stored procedure chosen by Perintah ("Tambah" adds, "Ubah" updates, "Hapus"
        /// deletes) using only the first row of Obj. The row must contain every column the chosen
        /// branch reads, or an exception is caught and its message returned. Any other Perintah
        /// runs nothing but still returns "Berhasil".
        /// </summary>
        public string Simpan(DataTable Obj, string Perintah)
        {
            string q;
            try
            {
                if (Perintah == "Tambah")
                {
                    using (FbCommand cmd = new FbCommand())
                    {
                        cmd.CommandText = "SimpanAsetTetap"; cmd.CommandType = CommandType.StoredProcedure; cmd.Connection = Conn;
                        // The value given to AddWithValue is overwritten by the assignment to
                        // Value, so the parameter ends up carrying the DataRow value.
                        cmd.Parameters.AddWithValue("idkelompokaset", FbDbType.Char).Value = Obj.Rows[0]["IdKelompok"];
                        cmd.Parameters.AddWithValue("kodeakunaset", FbDbType.Char).Value = Obj.Rows[0]["AkunAset"];
                        cmd.Parameters.AddWithValue("kodeakunpenyusutan", FbDbType.Char).Value = Obj.Rows[0]["AkunPenyusutan"];
                        cmd.Parameters.AddWithValue("kodeakunakumpenyusutan", FbDbType.Char).Value = Obj.Rows[0]["AkunAkumulasi"];
                        cmd.Parameters.AddWithValue("noaset", FbDbType.VarChar).Value = Obj.Rows[0]["noaset"];
                        cmd.Parameters.AddWithValue("Nama", FbDbType.Char).Value = Obj.Rows[0]["Nama"];
                        // Dates are converted to DateTime and then sent as "yyyy/MM/dd HH:mm:ss"
                        // text, so the row value must be convertible by Convert.ToDateTime.
                        cmd.Parameters.AddWithValue("TanggalBeli", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TanggalBeli"]).ToString("yyyy/MM/dd HH:mm:ss");
                        cmd.Parameters.AddWithValue("TanggalHitung", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TanggalHitung"]).ToString("yyyy/MM/dd HH:mm:ss");
                        cmd.Parameters.AddWithValue("HargaPerolehan", FbDbType.Numeric).Value = Obj.Rows[0]["HargaPerolehan"];
                        cmd.Parameters.AddWithValue("NilaiResidu", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiResidu"];
                        cmd.Parameters.AddWithValue("UmurEkonomis", FbDbType.Numeric).Value = Obj.Rows[0]["UmurEkonomis"];
                        cmd.Parameters.AddWithValue("Metode", FbDbType.Numeric).Value = Obj.Rows[0]["Metode"];
                        cmd.Parameters.AddWithValue("PenyusutanPerBulan", FbDbType.Numeric).Value = Obj.Rows[0]["PenyusutanPerBulan"];
                        cmd.Parameters.AddWithValue("AkumPenyusutan", FbDbType.Numeric).Value = Obj.Rows[0]["AkumPenyusutan"];
                        cmd.Parameters.AddWithValue("NilaiBuku", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiBuku"];
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (Perintah == "Ubah")
                {
                    using (FbCommand cmd = new FbCommand())
                    {
                        // An update sends the same fields as an add plus id and status, so the row
                        // must carry both extra columns.
                        cmd.CommandText = "UbahAsetTetap"; cmd.CommandType = CommandType.StoredProcedure; cmd.Connection = Conn;
                        cmd.Parameters.AddWithValue("id", FbDbType.Char).Value = Obj.Rows[0]["id"];
                        cmd.Parameters.AddWithValue("idkelompokaset", FbDbType.Char).Value = Obj.Rows[0]["IdKelompok"];
                        cmd.Parameters.AddWithValue("kodeakunaset", FbDbType.Char).Value = Obj.Rows[0]["AkunAset"];
                        cmd.Parameters.AddWithValue("kodeakunpenyusutan", FbDbType.Char).Value = Obj.Rows[0]["AkunPenyusutan"];
                        cmd.Parameters.AddWithValue("kodeakunakumpenyusutan", FbDbType.Char).Value = Obj.Rows[0]["AkunAkumulasi"];
                        cmd.Parameters.AddWithValue("noaset", FbDbType.VarChar).Value = Obj.Rows[0]["noaset"];
                        cmd.Parameters.AddWithValue("Nama", FbDbType.Char).Value = Obj.Rows[0]["Nama"];
                        cmd.Parameters.AddWithValue("TanggalBeli", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TanggalBeli"]).ToString("yyyy/MM/dd HH:mm:ss");
                        cmd.Parameters.AddWithValue("TanggalHitung", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TanggalHitung"]).ToString("yyyy/MM/dd HH:mm:ss");
                        cmd.Parameters.AddWithValue("HargaPerolehan", FbDbType.Numeric).Value = Obj.Rows[0]["HargaPerolehan"];
                        cmd.Parameters.AddWithValue("NilaiResidu", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiResidu"];
                        cmd.Parameters.AddWithValue("UmurEkonomis", FbDbType.Numeric).Value = Obj.Rows[0]["UmurEkonomis"];
                        cmd.Parameters.AddWithValue("Metode", FbDbType.Numeric).Value = Obj.Rows[0]["Metode"];
                        cmd.Parameters.AddWithValue("PenyusutanPerBulan", FbDbType.Numeric).Value = Obj.Rows[0]["PenyusutanPerBulan"];
                        cmd.Parameters.AddWithValue("AkumPenyusutan", FbDbType.Numeric).Value = Obj.Rows[0]["AkumPenyusutan"];
                        cmd.Parameters.AddWithValue("NilaiBuku", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiBuku"];
                        cmd.Parameters.AddWithValue("status", FbDbType.Numeric).Value = Obj.Rows[0]["status"];
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (Perintah == "Hapus")
                {
                    // Delete needs only the Id column. The command is created from the same
                    // singleton connection instead of through Conn.
                    using (FbCommand cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                    {
                        cmd.CommandText = "HAPUSASETTETAP"; cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("id", FbDbType.SmallInt).Value = Obj.Rows[0]["Id"];
                        cmd.ExecuteNonQuery();
                    }
                }
                q = "Berhasil";
            }
            catch (Exception ex)
            {
                // The exception message is returned in place of "Berhasil", so callers tell
                // success from failure by comparing against that exact word.
                q = ex.Message;
            }
            return q;
        }

        /// <summary>
        /// Maps a UI sort label and direction to an ORDER BY fragment. Only "Descending" sorts
        /// descending, and every other direction value sorts ascending. An unknown label falls back
        /// to sorting by NoAset. The returned text is inserted directly into the query, so only
        /// these fixed column names ever reach the SQL.
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string ps = (pencarianSort == "Descending") ? "desc" : "asc";
            switch (SortBy)
            {
                case "NO ASET":
                    return " NoAset " + ps;
                case "NAMA":
                    return " Nama " + ps;
                case "KATEGORI":
                    return " KelompokAset " + ps;
                case "TANGGAL BELI":
                    return " TanggalBeli " + ps;
                default:
                    return " NoAset " + ps;
            }
        }
    }
}
