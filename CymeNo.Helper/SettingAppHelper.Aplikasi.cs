/*
 * Reads single application settings from a Firebird table named setting, one row at a time, keyed
 * by kodesetting. Each getter runs its own parameterized query on the shared static Conn and turns
 * the nilai column into text, a flag, a double or a DateTime. None of the getters opens Conn, so
 * it must already be open when any of them is read. Most settings come in pairs: a Cek getter that
 * reports whether the setting exists, and a value getter that returns the stored value or a fixed
 * fallback. Nothing is cached, so every property read is a fresh round trip that sees changes
 * written since the last read.
 */
using System.Data.SqlClient;
using CymeNo.Helper;
using System;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// Presence test for the application-type setting. It is true only when a row with that key
        /// exists and its nilai is not NULL, so a row holding NULL counts as absent. An empty
        /// string still counts as present, because only DBNull is tested.
        /// </summary>
        private static bool CekJenisAplikasi
        {
            get
            {
                var cek = false;
                // This getter builds a new FbCommand on the shared Conn and opens a reader that is
                // never closed or disposed. The Firebird client allows only one open reader per
                // connection in some modes, so calling two of these getters back to back can fail
                // if the earlier reader is still open.
                var comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                // The key is bound as the @kode parameter rather than spliced into the SQL text,
                // so every setting uses the same statement text. The key value comes from
                // GetKodeSetting for the given Enums.KodeSettings member.
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.JenisAplikasi));
                var read = comm.ExecuteReader();
                // Only the first row is read. The query has no ORDER BY, so if the table held two
                // rows for one key, the database decides which one sets the result.
                if (read.Read())
                    cek = read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the application-type value as text. It returns an empty string both when the row
        /// is missing and when nilai is NULL, so callers cannot tell those cases from an empty
        /// stored value. CekJenisAplikasi separates a missing or NULL value from a stored one.
        /// </summary>
        public static string JenisAplikasi
        {
            get
            {
                var jenisAplikasi = string.Empty;
                var comm = new FbCommand
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.JenisAplikasi));
                // The two using statements dispose the reader and then the command when the block
                // ends. That is why the value is copied into the local inside the block and
                // returned after it.
                using (comm)
                using (var read = comm.ExecuteReader())
                {
                    if (read.Read())
                    {
                        // ToString on DBNull already yields an empty string, so for NULL both
                        // branches give the same result. A non-text column value is turned into
                        // text by its own ToString.
                        jenisAplikasi = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();

                    }
                    else
                        jenisAplikasi = string.Empty;
                }

                return jenisAplikasi;
            }
        }

        /// <summary>
        /// Presence test for the version setting, with the same rule as CekJenisAplikasi: a row
        /// must exist and its nilai must not be NULL.
        /// </summary>
        private static bool CekVersiAplikasi
        {
            get
            {
                var cek = false;
                var comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.VersiAplikasi));
                var read = comm.ExecuteReader();
                if (read.Read())
                    cek = read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the version text exactly as stored, with no parsing, trimming or comparison. A
        /// missing row or a NULL value gives an empty string.
        /// </summary>
        public static string VersiAplikasi
        {
            get
            {
                var versiAplikasi = string.Empty;
                var comm = new FbCommand
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.VersiAplikasi));
                using (comm)
                using (var read = comm.ExecuteReader())
                {
                    if (read.Read())
                    {
                        versiAplikasi = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();

                    }
                    else
                        versiAplikasi = string.Empty;
                }

                return versiAplikasi;
            }
        }

        /// <summary>
        /// Presence test for the TAT key: true only for an existing row whose nilai is not NULL.
        /// </summary>
        private static bool CekTAT
        {
            get
            {
                var cek = false;
                var comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.TAT));
                var read = comm.ExecuteReader();
                if (read.Read())
                    cek = read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the TAT setting as raw text. Callers that need a number must parse it themselves
        /// and must handle the empty string returned for a missing or NULL row.
        /// </summary>
        public static string TAT
        {
            get
            {
                var Tat = string.Empty;
                var comm = new FbCommand
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.TAT));
                // The command and reader here are not wrapped in using statements, unlike the
                // JenisAplikasi and VersiAplikasi getters.
                var read = comm.ExecuteReader();
                if (read.Read())
                {
                    Tat = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();

                }
                else
                    Tat = string.Empty;

                return Tat;
            }
        }

        /// <summary>
        /// Presence test for the serial-number key: true only for an existing row whose nilai is
        /// not NULL.
        /// </summary>
        private static bool CekSerialNumber
        {
            get
            {
                var cek = false;
                var comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.SerialNumber));
                var read = comm.ExecuteReader();
                if (read.Read())
                    cek = read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the serial number as stored, with no trimming or validation. A missing row and a
        /// NULL value both give an empty string.
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                string serialno = string.Empty;
                var comm = new FbCommand
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.SerialNumber));
                var read = comm.ExecuteReader();
                if (read.Read())
                {
                    serialno = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();

                }
                else
                    serialno = string.Empty;

                return serialno;
            }
        }

        /// <summary>
        /// Presence test for the IzinkanTransaksi key, using the same non-NULL rule as the other
        /// private checks.
        /// </summary>
        private static bool CekIzinkanTransaksi
        {
            get
            {
                var cek = false;
                var comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.IzinkanTransaksi));
                var read = comm.ExecuteReader();
                if (read.Read())
                    cek = read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Turns the IzinkanTransaksi setting into a flag that is true only when the row exists and
        /// its text is exactly "1". Traced: "1" gives true, while "0" or "yes" gives false. A NULL
        /// value becomes an empty string through DBNull's ToString and gives false. A missing row
        /// also gives false.
        /// </summary>
        public static bool AktifkanIzinkanTransaksi
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.IzinkanTransaksi));
                var read = comm.ExecuteReader();
                if (read.Read())
                {
                    // The true set here is always replaced by one of the branches below, so the
                    // outcome depends only on the stored text.
                    flag = true;
                    if (!string.IsNullOrEmpty(read["NIlai"].ToString()))
                    {
                        // The comparison is an exact string match, so " 1" with a space, or "01",
                        // is treated as false.
                        if (read["NIlai"].ToString() == "1")
                            flag = true;
                        else
                            flag = false;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
        }

        /// <summary>
        /// Unlike the private presence tests, this check returns true as soon as a row exists, even
        /// when its nilai is NULL. A NULL value therefore reads as present here, while GajiPermenit
        /// falls back to 0 for it.
        /// </summary>
        public static bool CekGajiPermenit
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.GajiPermenit));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Parses the stored value with double.Parse, which uses the current culture's number
        /// format. A stored 2500 gives 2500.0, and a missing row or NULL gives 0. Text that is not
        /// a number in that culture, including an empty string, makes double.Parse throw a
        /// FormatException instead of falling back.
        /// </summary>
        public static double GajiPermenit
        {
            get
            {
                double result = 0;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.GajiPermenit));
                // Without braces, the if statement below is the body of the reader's using. The
                // reader is therefore disposed right after the value is read and before the
                // return.
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? 0 : double.Parse(reader["NIlai"].ToString());


                }
                return result;
            }
        }

        /// <summary>
        /// True whenever a row exists for the start-date key, whether or not its nilai is NULL.
        /// </summary>
        public static bool CekTanggalAwalProgram
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.TanggalAwalProgram));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the configured start date, or the first of January of the current year when the
        /// row is missing or NULL. The stored text goes through DateTime.Parse with the current
        /// culture, so day and month order follows that culture. Empty or unparseable text throws a
        /// FormatException rather than using the fallback.
        /// </summary>
        public static DateTime TanggalAwalProgram
        {
            get
            {
                // The fallback is built before the query, so a missing row returns it unchanged.
                // For current year Y it parses the text Y/01/01, which gives midnight of that day.
                DateTime tgl = DateTime.Parse(DateTime.Now.Year + "/01/01");
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.TanggalAwalProgram));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    // A NULL value rebuilds the same start-of-year fallback as a missing row.
                    tgl = reader["NIlai"] is DBNull ? DateTime.Parse(DateTime.Now.Year + "/01/01") : DateTime.Parse(reader["NIlai"].ToString());
                }
                return tgl;
            }
        }

        /// <summary>
        /// True whenever a row exists for the branch-setting key, even if its nilai is NULL.
        /// </summary>
        public static bool CekSettingCabang
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.SettingCabang));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the branch setting as text, with "0" when the row is missing or NULL. The value
        /// is not parsed, so a stored "00" comes back as "00" and does not equal the "0" fallback.
        /// </summary>
        public static string SettingCabang
        {
            get
            {
                string result = "0";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.SettingCabang));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "0" : reader["NIlai"].ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// True whenever a row exists for the AktifFiturCabang key, even if its nilai is NULL.
        /// </summary>
        public static bool CekAktifFiturCabang
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.AktifFiturCabang));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }

        /// <summary>
        /// True only when the stored text is exactly "1". A missing row, NULL, "0" or " 1" all give
        /// false. This is the same rule as AktifkanIzinkanTransaksi, reached without the separate
        /// empty-string step.
        /// </summary>
        public static bool AktifFiturCabang
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.AktifFiturCabang));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = reader["NIlai"] is DBNull ? false : (reader["NIlai"].ToString() == "1" ? true : false);
                }
                return flag;
            }
        }

        /// <summary>
        /// True whenever a row exists for the NonaktifkanModifikasiSupplier key, even if its nilai
        /// is NULL.
        /// </summary>
        public static bool CekNonaktifkanModifikasiSupplier
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.NonaktifkanModifikasiSupplier));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Flag getter with the exact-"1" rule. The comparison result itself is the flag, and NULL
        /// or a missing row leaves it false.
        /// </summary>
        public static bool NonaktifkanModifikasiSupplier
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.NonaktifkanModifikasiSupplier));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = reader["NIlai"] is DBNull ? false : reader["NIlai"].ToString() == "1";
                }
                return flag;
            }
        }


        /// <summary>
        /// True whenever a row exists for the PeriodeAwal key, even if its nilai is NULL.
        /// </summary>
        public static bool CekPeriodeAwal
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.PeriodeAwal));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the starting period as text, with "01" when missing or NULL. No padding is
        /// applied, so a stored 3 comes back as "3", while the fallback has two characters.
        /// </summary>
        public static string PeriodeAwal
        {
            get
            {
                string result = "01";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.PeriodeAwal));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "01" : reader["NIlai"].ToString();
                }
                return result;
            }
        }

        public static bool CekPeriodeAkhir
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.PeriodeAkhir));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the ending period as text, with "12" when the row is missing or NULL. As with
        /// PeriodeAwal, stored text is returned unchanged and is not checked against any range.
        /// </summary>
        public static string PeriodeAkhir
        {
            get
            {
                string result = "12";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.PeriodeAkhir));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "12" : reader["NIlai"].ToString();
                }
                return result;
            }
        }


        /// <summary>
        /// True whenever a row exists for the default-warehouse key, even if its nilai is NULL.
        /// </summary>
        public static bool CekDefaultKodeGudang
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.DefaultKodeGudang));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the default warehouse code as stored, or "G00001" when the row is missing or
        /// NULL. The code is not checked against any other table here.
        /// </summary>
        public static string DefaultKodeGudang
        {
            get
            {
                string result = "G00001";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.DefaultKodeGudang));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "G00001" : reader["NIlai"].ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// True whenever a row exists for the DBVersi key, even if its nilai is NULL.
        /// </summary>
        public static bool CekDBVersi
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.DBVersi));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Returns the DBVersi text, or "19.01.01" when missing or NULL. The value is plain text
        /// and is never split or compared here.
        /// </summary>
        public static string DBVersi
        {
            get
            {
                string result = "19.01.01";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.DBVersi));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "19.01.01" : reader["NIlai"].ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// True whenever a row exists for the AppVersi key, even if its nilai is NULL.
        /// </summary>
        public static bool CekAppVersi
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.AppVersi));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Uses the same "19.01.01" fallback as DBVersi, but reads its own key. The two values can
        /// therefore differ once either row is written.
        /// </summary>
        public static string AppVersi
        {
            get
            {
                string result = "19.01.01";
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.AppVersi));
                using (comm)
                using (var reader = comm.ExecuteReader())
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? "19.01.01" : reader["NIlai"].ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// True whenever a row exists for the IDCloud key, even if its nilai is NULL.
        /// </summary>
        public static bool CekIDCloud
        {
            get
            {
                bool flag = false;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.IDCloud));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
        }
        /// <summary>
        /// Despite its Get prefix, this is a property like the others. It returns the IDCloud text,
        /// or an empty string for a missing row or NULL.
        /// </summary>
        public static string GetIDCloud
        {
            get
            {
                string result = string.Empty;
                var comm = new FbCommand
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                comm.Parameters.AddWithValue("@kode", GetKodeSetting(Enums.KodeSettings.IDCloud));
                var reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    result = reader["NIlai"] is DBNull ? string.Empty : reader["NIlai"].ToString();
                }
                return result;
            }
        }
        /// <summary>
        /// Presence test for the first header line: true only for an existing row whose nilai is
        /// not NULL.
        /// </summary>
        private static bool CekHeader1
        {
            get
            {
                var cek = false;
                var Comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header1));
                var Read = Comm.ExecuteReader();
                if (Read.Read())
                    cek = (Read["NIlai"] is DBNull ? false : true);

                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the first header line, or an empty string when the row is missing or NULL. The
        /// local named Header1 hides the property inside this getter, so the assignment below
        /// writes only the local and does not recurse into the property.
        /// </summary>
        public static string Header1
        {
            get
            {
                var Header1 = string.Empty;
                var Comm = new FbCommand()
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header1));
                using (Comm)
                using (var Read = Comm.ExecuteReader())
                if (Read.Read())
                    Header1 = (Read["NIlai"] is DBNull ? string.Empty : Read["NIlai"].ToString());
                return Header1;
            }
        }

        /// <summary>
        /// Presence test for the second header line, with the same non-NULL rule as CekHeader1.
        /// </summary>
        private static bool CekHeader2
        {
            get
            {
                var cek = false;
                var Comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header2));
                var Read = Comm.ExecuteReader();
                if (Read.Read())
                    cek = (Read["NIlai"] is DBNull ? false : true);

                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the second header line or an empty string. The local again shares the property's
        /// name and hides it within the getter.
        /// </summary>
        public static string Header2
        {
            get
            {
                var Header2 = string.Empty;
                var Comm = new FbCommand()
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header2));
                using (Comm)
                using (var Read = Comm.ExecuteReader())
                if (Read.Read())
                    Header2 = (Read["NIlai"] is DBNull ? string.Empty : Read["NIlai"].ToString());
                return Header2;
            }
        }

        /// <summary>
        /// Presence test for the third header line: true only for an existing row whose nilai is
        /// not NULL.
        /// </summary>
        private static bool CekHeader3
        {
            get
            {
                var cek = false;
                var Comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header3));
                var Read = Comm.ExecuteReader();
                if (Read.Read())
                    cek = Read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the third header line or an empty string. Only the first matching row is read,
        /// and the using statements dispose the reader and command before the return.
        /// </summary>
        public static string Header3
        {
            get
            {
                var Header3 = string.Empty;
                var Comm = new FbCommand()
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header3));
                using (Comm)
                using (var Read = Comm.ExecuteReader())
                if (Read.Read())
                    Header3 = (Read["NIlai"] is DBNull ? string.Empty : Read["NIlai"].ToString());
                return Header3;
            }
        }

        /// <summary>
        /// Presence test for the fourth header line, with the same non-NULL rule as the other
        /// header checks.
        /// </summary>
        private static bool CekHeader4
        {
            get
            {
                var cek = false;
                var Comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header4));
                var Read = Comm.ExecuteReader();
                if (Read.Read())
                    cek = Read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }

        /// <summary>
        /// Returns the fourth header line or an empty string for a missing row or NULL. An empty
        /// stored value looks the same as a missing one here, but CekHeader4 tells them apart.
        /// </summary>
        public static string Header4
        {
            get
            {
                var Header4 = string.Empty;
                var Comm = new FbCommand()
                {
                    CommandText = "select nilai from setting where kodesetting=@kode",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header4));
                using (Comm)
                using (var Read = Comm.ExecuteReader())
                if (Read.Read())
                    Header4 = (Read["NIlai"] is DBNull ? string.Empty : Read["NIlai"].ToString());
                return Header4;
            }
        }

        /// <summary>
        /// Only the presence check is shown for Header5. Its value getter stands in
        /// SettingAppHelper.Nota.cs.
        /// </summary>
        private static bool CekHeader5
        {
            // Same presence rule as the other header checks, applied to the Header5 key: a row
            // must exist and its nilai must not be NULL.
            get
            {
                var cek = false;
                var Comm = new FbCommand()
                {
                    CommandText = "select Nilai from setting where kodesetting=@kode ",
                    Connection = Conn
                };
                Comm.Parameters.AddWithValue("@kode", GetKodeSetting(global::CymeNo.Helper.Enums.KodeSettings.Header5));
                var Read = Comm.ExecuteReader();
                if (Read.Read())
                    cek = Read["NIlai"] is DBNull ? false : true;
                else
                    cek = false;
                return cek;
            }
        }
    }
}
