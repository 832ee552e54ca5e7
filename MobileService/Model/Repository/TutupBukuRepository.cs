/*
 * Month-end and year-end closing support for a Firebird database, working through the connection
 * supplied by DBConnection.GetInstance(). The check methods look in TutupBuku for a closing record
 * of a period and put "True" or "False" in Pesan.Keterangan. GetJumlahPenyusutan adds up monthly
 * straight-line depreciation over active assets. GetKelompokAset calls it for each asset group to
 * build a table. The Simpan and Hapus methods pass fields of the first DataTable row to stored
 * procedures. Pesan methods report failure as Status "error" with the exception message, string
 * methods return "Berhasil" or the message, and GetKelompokAset lets its exceptions propagate.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using Microsoft.VisualBasic;
using CymeNo.Helper;

namespace MobileService.Model.Repository
{
    public class TutupBukuRepository : ITutupBukuRepository
    {
        private IDbContextFbird _context;

        public TutupBukuRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each access asks DBConnection for its connection. Nothing in this class opens, closes or
        /// disposes it, so its lifetime is managed by DBConnection.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        /// <summary>
        /// Checks only the first row for transaction code TB0001 in the period's month and year
        /// that also has statuskuncitransaksi = 1. The day part of Periode is ignored.
        /// </summary>
        public Pesan CekTutupBulan(System.DateTime Periode)
        {
            Pesan resp = new Pesan();
            try
            {
                bool Nilai = false;
                string sql = "select nomor from TutupBuku where kodetransaksi='TB0001' and extract(month from periode)='" + Periode.Month.ToString() + "' and extract(year from periode)='" + Periode.Year.ToString() + "' and statuskuncitransaksi=1";
                using (FbCommand command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        // A row with a non-null nomor gives true; no row or a null nomor leaves
                        // false.
                        Nilai = (rs["nomor"] is DBNull ? 0 : 1) == 1 ? true : false;
                    }
                }
                // bool.ToString puts "True" or "False" in Keterangan, so callers compare text.
                resp.Status = "Berhasil";
                resp.Keterangan = Nilai.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Same as CekTutupBulan but without the statuskuncitransaksi filter, so any closing record
        /// for the month counts whatever its lock status.
        /// </summary>
        public Pesan CekTutupBulan2(System.DateTime Periode)
        {
            Pesan resp = new Pesan();
            try
            {
                bool Nilai = false;
                string sql = "select nomor from TutupBuku where kodetransaksi = 'TB0001' and extract(month from periode)='" + Periode.Month.ToString() + "' and extract(year from periode)='" + Periode.Year.ToString() + "'";
                using (FbCommand command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        Nilai = (rs["nomor"] is DBNull ? 0 : 1) == 1 ? true : false;
                    }
                }
                resp.Status = "Berhasil";
                resp.Keterangan = Nilai.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Unlike the monthly checks, this matches the exact periode date formatted as yyyy/MM/dd,
        /// together with code TB0002 and statuskuncitransaksi = 1.
        /// </summary>
        public Pesan CekTutupTahun(System.DateTime Periode)
        {
            Pesan resp = new Pesan();
            try
            {
                bool Nilai = false;
                string sql = "select nomor from TutupBuku where kodetransaksi='TB0002' and periode='" + Periode.ToString("yyyy/MM/dd") + "' and statuskuncitransaksi=1";
                using (FbCommand command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        Nilai = (rs["nomor"] is DBNull ? 0 : 1) == 1 ? true : false;
                    }
                }
                resp.Status = "Berhasil";
                resp.Keterangan = Nilai.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Reads setting T02 and returns its integer value as text. A missing row becomes an error
        /// with the thrown message, and a non-integer value makes int.Parse fail into an error
        /// Pesan.
        /// </summary>
        public Pesan GetPeriodeAwal()
        {
            Pesan resp = new Pesan();
            try
            {
                double Nilai = 0;
                string sql = "select Nilai from Setting where kodesetting='T02'";
                using (FbCommand command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        Nilai = int.Parse(rs["Nilai"].ToString());
                    }
                    else
                    {
                        throw new Exception("Kode setting T02 belum ada pada table setting");
                    }
                }
                resp.Status = "Berhasil";
                resp.Keterangan = Nilai.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Same as GetPeriodeAwal but for setting T03.
        /// </summary>
        public Pesan GetPeriodeAkhir()
        {
            Pesan resp = new Pesan();
            try
            {
                double Nilai = 0;
                string sql = "select Nilai from Setting where kodesetting='T03'";
                using (FbCommand command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        Nilai = int.Parse(rs["Nilai"].ToString());
                    }
                    else
                    {
                        throw new Exception("Kode setting T03 belum ada pada table setting");
                    }
                }
                resp.Status = "Berhasil";
                resp.Keterangan = Nilai.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Adds up rounded monthly depreciation for assets with status=1 and the given depreciation
        /// account; a null account is matched as an empty string. Any failure, including a
        /// non-numeric TanggalBeli or UmurEkonomis, becomes an error Pesan.
        /// </summary>
        public Pesan GetJumlahPenyusutan(string AkunPenyusutan, int Tahun, string Bulan)
        {
            Pesan resp = new Pesan();
            try
            {
        
                double Penyusutan = 0;
                using (FbCommand cmd = new FbCommand())
                {
                    // Day 0 of the next month rolls back to the last day of the month taken from
                    // Bulan. Month 2 gives DateSerial(Tahun, 3, 0), the last day of February;
                    // month 12 gives month 13, day 0, which is 31 December of the same year.
                    System.DateTime TglAkhir = DateAndTime.DateSerial(Tahun, int.Parse(DateTimeHelper.GetNilaiBulanIndonesia(Bulan)) + 1, 0);
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "select aset.* from aset where " + 
                        "status=1 and kodeakunpenyusutan=@kodeakunpenyusutan";
                    cmd.Parameters.AddWithValue("@kodeakunpenyusutan", AkunPenyusutan ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // DateDiff with Month counts month boundaries crossed, not full
                            // months, so a purchase on the last day of one month is 1 month before
                            // the end of the next month.
                            int IntervalBulan = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, System.DateTime.Parse(dr["TanggalBeli"].ToString()), TglAkhir, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));

                            // UmurEkonomis is in years; times 12 gives the life in months, for
                            // example 5 years gives 60.
                            int UmurEkonomisBulan = int.Parse(dr["UmurEkonomis"].ToString()) * 12;

                            // Assets bought in the same month or later (interval 0 or less) and
                            // assets past their life (interval 61 with a 60-month life) add
                            // nothing.
                            if ((IntervalBulan <= 0) || (IntervalBulan > UmurEkonomisBulan))
                                Penyusutan = Penyusutan + 0;
                            else 
                            {
                                double HargaPerolehan = (dr["HargaPerolehan"] is DBNull ? 0 : double.Parse(dr["HargaPerolehan"].ToString()));
                                double NilaiResidu = (dr["NilaiResidu"] is DBNull ? 0 : double.Parse(dr["NilaiResidu"].ToString()));
                                double UmurEkonomis = (dr["UmurEkonomis"] is DBNull ? 0 : double.Parse(dr["UmurEkonomis"].ToString()));
                                // Straight-line per month, for example a cost of 12,000,000 with
                                // no residual value over 5 years gives 12,000,000 / 60 = 200,000.
                                // Each asset's value is rounded to a whole number with
                                // Math.Round's default to-even rule before it is added.
                                double Hitung = (HargaPerolehan - NilaiResidu) / (UmurEkonomis * 12);
                                Penyusutan += Math.Round(Hitung, 0);
                            }
                        }
                    }
                }
                resp.Status = "Berhasil";
                resp.Keterangan = Penyusutan.ToString();
            }
            catch (Exception e)
            {
                resp.Status = "error";
                resp.Keterangan = e.Message;
            }
            return resp;
        }

        /// <summary>
        /// Each added row holds the depreciation account's total for the period. No counts only the
        /// rows actually added, so the numbers run 1, 2, 3 with no gaps.
        /// </summary>
        public DataTable GetKelompokAset(int Tahun, string Bulan)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("No");
            dt.Columns.Add("Nama");
            dt.Columns.Add("Jumlah", typeof(double));
            dt.Columns.Add("AkunPenyusutan");
            dt.Columns.Add("AkunAkumPenyusutan");
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select distinct * from kelompokaset";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        int No = 1;
                        while (dr.Read())
                        {
                            int NoTampil = No;
                            string Nama = dr["Nama"].ToString();
                            double Penyusutan = Convert.ToDouble(this.GetJumlahPenyusutan(dr["kodeakunpenyusutan"].ToString(), Tahun, Bulan).Keterangan);
                            string AkunPenyusutan = dr["kodeakunpenyusutan"].ToString();
                            string AkunAkumPenyusutan = dr["kodeakunakumpenyusutan"].ToString();

                            // Groups with zero depreciation are left out, and No moves on only
                            // when a row is added.
                            if (Penyusutan > 0)
                            {
                                dt.Rows.Add(new object[] { NoTampil, Nama, Penyusutan, AkunPenyusutan, AkunAkumPenyusutan });
                                No++;
                            }
                        }
                    }
                }
                return dt;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only Obj.Rows[0] is read. An empty table raises an exception whose message is returned
        /// in place of "Berhasil", so callers must compare the returned text.
        /// </summary>
        public string SimpanTutupBuku(System.Data.DataTable Obj)
        {
            string msg;
            try
            {
                using (FbCommand MyCmd = new FbCommand())
                {
                    MyCmd.CommandText = "SimpanTutupBuku";
                    MyCmd.CommandType = CommandType.StoredProcedure;
                    MyCmd.Connection = Conn;
                    MyCmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    MyCmd.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    MyCmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.Rows[0]["KodeUser"];
                    MyCmd.Parameters.AddWithValue("otorisasi", FbDbType.VarChar).Value = Obj.Rows[0]["Otorisasi"];
                    // Periode is converted to a DateTime and then passed as yyyy/MM/dd text.
                    MyCmd.Parameters.AddWithValue("periode", FbDbType.Date).Value = Convert.ToDateTime(Obj.Rows[0]["Periode"]).ToString("yyyy/MM/dd");
                    MyCmd.Parameters.AddWithValue("totaltutupbuku", FbDbType.Numeric).Value = Obj.Rows[0]["TotalTutupBuku"];
                    MyCmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    MyCmd.Parameters.AddWithValue("itempenyusutan", FbDbType.VarChar).Value = Obj.Rows[0]["ItemPenyusutan"];
                    MyCmd.Parameters.AddWithValue("statuspenyusutan", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPenyusutan"];
                    MyCmd.Parameters.AddWithValue("statuskuncitransaksi", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusKunciTransaksi"];
                    MyCmd.ExecuteNonQuery();
                };
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// Uses only the Periode of the first row; other columns are ignored.
        /// </summary>
        public string HapusTutupBuku(System.Data.DataTable Obj)
        {
            string msg;
            try
            {
                using (FbCommand MyCmd = new FbCommand())
                {
                    MyCmd.CommandText = "HAPUSTUTUPBUKU";
                    MyCmd.CommandType = CommandType.StoredProcedure;
                    MyCmd.Connection = Conn;
                    MyCmd.Parameters.AddWithValue("periode", FbDbType.Date).Value = Convert.ToDateTime(Obj.Rows[0]["Periode"]).ToString("yyyy/MM/dd");
                    MyCmd.ExecuteNonQuery();
                };
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// periodeawal and periodeakhir both take the same Periode value. tanggal is today's local
        /// date as yyyy/MM/dd text, not a value from Obj.
        /// </summary>
        public string SimpanTutupBukuTahunan(System.Data.DataTable Obj)
        {
            string msg;
            try
            {
                using (FbCommand MyCmd = new FbCommand())
                {
                    MyCmd.CommandText = "SimpanTutupBukuTahunan";
                    MyCmd.CommandType = CommandType.StoredProcedure;
                    MyCmd.Connection = Conn;
                    MyCmd.Parameters.AddWithValue("kodetransaksi", FbDbType.Char).Value = Obj.Rows[0]["KodeTransaksi"];
                    MyCmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.Rows[0]["KodeUser"];
                    MyCmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value =  System.DateTime.Now.ToString("yyyy/MM/dd");
                    MyCmd.Parameters.AddWithValue("periodeawal", FbDbType.Date).Value = Obj.Rows[0]["Periode"];
                    MyCmd.Parameters.AddWithValue("periodeakhir", FbDbType.VarChar).Value = Obj.Rows[0]["Periode"];
                    MyCmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    MyCmd.ExecuteNonQuery();
                };
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }
    }
}
