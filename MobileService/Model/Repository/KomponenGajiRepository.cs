/*
 * Reads and saves KomponenGaji rows in Firebird through the connection held by the DBConnection
 * singleton. GetKomponenGaji lists active rows that match a name fragment and a Posisi, numbering
 * them from 1. When StsHitungGaji is true, rows whose StatusKomponen is "10" take their Jumlah
 * from a calculation made for one employee code instead of the stored value. SimpanKomponenGaji
 * hands one record to the SIMPANKOMPONENGAJI stored procedure and reports the outcome as a string
 * instead of throwing. GetUbahKomponenGaji loads rows by ID through DataRecordExtensions, which
 * turn DBNull into default values.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using MobileService.Model.Entity;
using MobileService.Model.Context;
using System.Data;
using MobileService.Helper;
using System.Windows.Forms;

namespace MobileService.Model.Repository
{
    public class KomponenGajiRepository : IKomponenGajiRepository
    {
        private IDbContextFbird _context;
        /// <summary>
        /// Built in the constructor on the same context and read only by GetKomponenGaji when
        /// StsHitungGaji is true.
        /// </summary>
        private IKasbonRepository _repositoryKomponenGaji;
        QueryHelper queryHelper = new QueryHelper();
        public KomponenGajiRepository(IDbContextFbird context)
        {
            _context = context;
            _repositoryKomponenGaji = new KasbonRepository(context);
        }

        /// <summary>
        /// Every read asks the DBConnection singleton for its connection. The commands in this
        /// class never open or close it, so it must already be open when they run.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        public IList<KomponenGajiDT> GetKomponenGaji(string NamaKomponenGaji, string Posisi, string _KodePegawai, bool StsHitungGaji = false)
        {
            List<KomponenGajiDT> Data = new List<KomponenGajiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "select * from KomponenGaji where statusaktif=1 and upper(nama) like @Nama and posisi=@Posisi ";
                // Both the column and the filter are upper-cased and the filter is wrapped in %,
                // so "gaji" matches a stored "TUNJANGAN GAJI". An empty filter becomes "%%", which
                // matches every non-null name. A null filter throws NullReferenceException.
                cmd.Parameters.AddWithValue("@Nama", "%" + NamaKomponenGaji.ToUpper() + "%");
                cmd.Parameters.AddWithValue("@Posisi", Posisi);
                using (FbDataReader fbReader = cmd.ExecuteReader())
                {
                    int no = 1;
                    while (fbReader.Read())
                    {
                        KomponenGajiDT temp = new KomponenGajiDT();
                        temp.No = no;
                        temp.KomponenGaji = fbReader["NAMA"] is DBNull ? string.Empty : fbReader["NAMA"].ToString();
                        if(StsHitungGaji == true)
                        {
                            // This result is computed on every row while the flag is set, before
                            // the row's StatusKomponen is checked.
                            Pesan msg = _repositoryKomponenGaji.HitungKasbonPegawai(_KodePegawai);
                            // If StatusKomponen is "10" and _KodePegawai is "P01", Jumlah is
                            // double.Parse(msg.Keterangan). Otherwise it is the stored Jumlah, or
                            // 0 when that is NULL. A non-numeric Keterangan throws
                            // FormatException, and nothing in this method catches it.
                            temp.Jumlah = (fbReader["StatusKomponen"].ToString() == "10" && _KodePegawai != string.Empty) ? double.Parse(msg.Keterangan) : fbReader["Jumlah"] is DBNull ? 0 : double.Parse(fbReader["Jumlah"].ToString());
                        }
                        else
                        {
                            temp.Jumlah = fbReader["Jumlah"] is DBNull ? 0 : double.Parse(fbReader["Jumlah"].ToString());
                        }
                        temp.IDKomponenGaji = fbReader["ID"] is DBNull ? string.Empty : fbReader["ID"].ToString();
                        temp.Posisi = fbReader["Posisi"] is DBNull ? string.Empty : fbReader["Posisi"].ToString();
                        temp.StatusKomponen = fbReader["StatusKomponen"] is DBNull ? string.Empty : fbReader["StatusKomponen"].ToString();
                        temp.StatusAktif = fbReader["statusAktif"] is DBNull ? string.Empty : fbReader["statusAktif"].ToString();
                        Data.Add(temp);
                        no = no + 1;
                    }
                }
            }
            return Data;
        }

        /// <summary>
        /// Failures, including an unparsable Perintah, are caught and their message is returned in
        /// place of "Berhasil".
        /// </summary>
        public string SimpanKomponenGaji(KomponenGajiTUHL Obj, string Perintah)
        {
            string hasil;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANKOMPONENGAJI";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // An empty IDKomponenGaji is sent as "0".
                    cmd.Parameters.AddWithValue("ID", FbDbType.Integer).Value = Obj.IDKomponenGaji == string.Empty ? "0" : Obj.IDKomponenGaji;
                    cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = Obj.KomponenGaji;
                    cmd.Parameters.AddWithValue("Jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                    cmd.Parameters.AddWithValue("Posisi", FbDbType.SmallInt).Value = Obj.Posisi;
                    cmd.Parameters.AddWithValue("StatusKomponen", FbDbType.SmallInt).Value = Obj.StatusKomponen;
                    cmd.Parameters.AddWithValue("StatusAktif", FbDbType.SmallInt).Value = Obj.StatusAktif;
                    cmd.Parameters.AddWithValue("Perintah", FbDbType.SmallInt).Value = int.Parse(Perintah);
                    cmd.Parameters.AddWithValue("StatusJenisKomisiKasir", FbDbType.SmallInt).Value = Obj.StatusJenisKomisiKasir;
                    cmd.Parameters.AddWithValue("StatusHitungKomisiKasir", FbDbType.SmallInt).Value = Obj.StatusHitungKomisiKasir;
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

        public IList<KomponenGajiDT> GetUbahKomponenGaji(string  IDKomponenGaji)
        {
            List<KomponenGajiDT> Data = new List<KomponenGajiDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "select * from KomponenGaji where ID=@ID ";
                cmd.Parameters.AddWithValue("@ID", IDKomponenGaji);
                using (FbDataReader fbReader = cmd.ExecuteReader())
                {
                    int no = 1;
                    while (fbReader.Read())
                    {
                        KomponenGajiDT temp = new KomponenGajiDT();
                        temp.No = no;
                        temp.KomponenGaji = fbReader.GetStringOrDefault("NAMA");
                        temp.Jumlah = fbReader.GetDoubleOrDefault("Jumlah");
                        temp.IDKomponenGaji = fbReader.GetStringOrDefault("ID");
                        temp.Posisi = fbReader.GetStringOrDefault("Posisi");
                        temp.StatusKomponen = fbReader.GetStringOrDefault("StatusKomponen");
                        temp.StatusAktif = fbReader.GetStringOrDefault("statusAktif");
                        temp.StatusJenisKomisiKasir = fbReader.GetStringOrDefault("StatusJenisKomisiKasir");
                        temp.StatusHitungKomisiKasir = fbReader.GetStringOrDefault("StatusHitungKomisiKasir");
                        Data.Add(temp);
                    }
                }
            }
            return Data;
        }
    }

    public static class DataRecordExtensions
    {
        /// <summary>
        /// Returns defaultValue for a NULL column. A column name not in the record makes the
        /// indexer throw.
        /// </summary>
        public static string GetStringOrDefault(this IDataRecord record, string columnName, string defaultValue = "")
        {
            return record[columnName] is DBNull ? defaultValue : record[columnName].ToString();
        }

        /// <summary>
        /// Converts the value to text and back with ToString and double.Parse. Both use the current
        /// culture, so 12.5 becomes "12,5" under a comma-decimal culture and still parses back to
        /// 12.5.
        /// </summary>
        public static double GetDoubleOrDefault(this IDataRecord record, string columnName, double defaultValue = 0)
        {
            return record[columnName] is DBNull ? defaultValue : double.Parse(record[columnName].ToString());
        }
    }
}
