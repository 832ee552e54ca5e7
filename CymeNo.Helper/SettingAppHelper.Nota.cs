/*
 * Reads print options for sales notes and delivery documents from the setting table. Each property
 * runs its own parameterized query, keyed by the value GetKodeSetting returns for a KodeSettings
 * member. Every getter builds a new FbCommand on the shared Conn connection, so Conn must be open
 * before any property is read, and every read queries the database again because nothing is
 * cached. The string properties return the raw Nilai text, or an empty string when there is none.
 * The bool Cek properties only report whether a value or row is present, so the two kinds answer
 * different questions about the same key.
 */
using FirebirdSql.Data.FirebirdClient;
using CymeNo.Helper.Enums;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// Returns the stored text for the Header5 key. It returns an empty string when no row
        /// matches or when Nilai is NULL, so callers can use the result without a null check.
        /// </summary>
        public static string Header5 {
            get
            {
                // Starts empty so that the no-row path returns "" rather than null.
                string hasil = string.Empty;
                var cmd = new FbCommand();
                // The key is bound as a parameter rather than joined into the SQL text, so
                // whatever GetKodeSetting returns is sent as data.
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Header5));
                // The shared connection is used as it is. It is neither opened nor closed here, so
                // its state stays with whatever code set up Conn.
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                // Read moves to the first row only. If no row matches, it returns false and hasil
                // stays empty.
                if (dr.Read())
                {
                    // A NULL column comes back as DBNull.Value rather than null, so it is tested
                    // with is before ToString. For example, NULL gives "" and "ABC" gives "ABC".
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                // Disposes the reader and then the command, after the value has been copied into
                // hasil.
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }
        /// <summary>
        /// True only when a Footer1 row exists and its Nilai is not NULL. The content is not
        /// inspected, so a stored "0" or an empty string still gives true. A NULL value or a
        /// missing row gives false.
        /// </summary>
        static bool CekFooter1
        {
            get
            {
                // Defaults to false so that a missing setting reads as not set.
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer1));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The ternary maps DBNull to 0 and anything else to 1, and the comparison with
                    // 1 turns that back into a bool. For example, Nilai "0" gives 1 and so true,
                    // while NULL gives 0 and so false.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    // A missing row for the key counts as not set, the same result as a NULL
                    // value.
                    hasil = false;
                }

                // Releases the reader and the command once the flag has been worked out.
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }
        /// <summary>
        /// Returns the Footer1 text as stored, or "" when the row is missing or Nilai is NULL. It
        /// uses the same key as CekFooter1, so the two agree on presence: CekFooter1 is true
        /// exactly when the row exists with a non-NULL value.
        /// </summary>
        public static string Footer1
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer1));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // DBNull is checked before ToString, so a NULL footer becomes an empty string
                    // instead of throwing.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }
        /// <summary>
        /// Presence test for the Footer2 key. It is true for any non-NULL value, including "0" or
        /// "", and false for NULL or no row.
        /// </summary>
        static bool CekFooter2
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer2));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Nilai "0" still yields true here, because only DBNull maps to 0.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the Footer2 text, or "" when the key has no row or a NULL value.
        /// </summary>
        public static string Footer2
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer2));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Only the first matching row is read. Any later rows with the same key are
                    // ignored, and without an ORDER BY which row comes first is not fixed.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }
        /// <summary>
        /// Same presence test as the other footer checks, against the Footer3 key.
        /// </summary>
        static bool CekFooter3
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer3));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // True only when Nilai is present and not NULL.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the Footer3 text, or "" when it is absent or NULL.
        /// </summary>
        public static string Footer3
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer3));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // For example, a stored "Thank you" is returned unchanged, and NULL becomes
                    // "".
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }
        /// <summary>
        /// Presence test for the Footer4 key, based on NULL versus non-NULL rather than on the
        /// text.
        /// </summary>
        static bool CekFooter4
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer4));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // An empty string stored in Nilai is not DBNull, so it gives true.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the Footer4 text, or "" when it is absent or NULL.
        /// </summary>
        public static string Footer4
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer4));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }
        /// <summary>
        /// Presence test for the Footer5 key.
        /// </summary>
        static bool CekFooter5
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer5));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Non-NULL gives true and NULL gives false, whatever the text says.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the Footer5 text, or "" when it is absent or NULL.
        /// </summary>
        public static string Footer5
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.Footer5));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Reports whether the TampilkanLogo key holds any non-NULL value. A stored "0" still gives
        /// true, so this does not tell whether the option is switched on; the text from
        /// TampilkanLogo does.
        /// </summary>
        static bool CekTampilkanLogo
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanLogo));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Nilai "1" gives true, and so does "0"; only NULL or a missing row gives
                    // false.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanLogo value as raw text rather than a bool, leaving it to the caller
        /// to interpret values such as "1" or "0". Missing or NULL gives "".
        /// </summary>
        public static string TampilkanLogo
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanLogo));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // NULL is mapped to "", so a caller comparing with "1" sees false for both
                    // NULL and a missing row.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanUserPadaNota key, true for any non-NULL Nilai.
        /// </summary>
        static bool CekTampilkanUserPadaNota
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanUserPadaNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Only DBNull yields false inside this branch.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }

        /// <summary>
        /// Returns the TampilkanUserPadaNota value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanUserPadaNota
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanUserPadaNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Each access runs this query again, so a change to the setting row shows up
                    // on the next read.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanTanggalCetak key.
        /// </summary>
        static bool CekTampilkanTanggalCetak
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanTanggalCetak));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // True for any non-NULL value, whether it is "0" or "1".
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanTanggalCetak value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanTanggalCetak
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanTanggalCetak));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }


        /// <summary>
        /// Presence test for the TampilkanSales key, independent of the stored text.
        /// </summary>
        static bool CekTampilkanSales
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanSales));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Non-NULL Nilai gives true.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanSales value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanSales
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanSales));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanSopir key.
        /// </summary>
        static bool CekTampilkanSopir
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanSopir));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Non-NULL Nilai gives true and NULL gives false.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanSopir value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanSopir
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanSopir));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Reads the key KodeSettings.TampilkanBeratDiSuratJalanA4, so the property name and the
        /// key name differ. Renaming one does not affect the other. It returns the text, or "" when
        /// it is missing or NULL.
        /// </summary>
        public static string TampilkanBeratDiSuratJalan
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanBeratDiSuratJalanA4));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                // Disposes the reader and the command after the value has been copied out.
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }

        /// <summary>
        /// Presence test on the same TampilkanBeratDiSuratJalanA4 key as the string property above.
        /// It is true for any non-NULL value.
        /// </summary>
        static bool CekTampilkanBeratDiSuratJalan
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanBeratDiSuratJalanA4));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // For example, Nilai "0" gives true and NULL gives false.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }

        /// <summary>
        /// Looser than the private Cek properties. It returns true whenever a row with the
        /// BarangSatuanBeratBarang key exists, even if Nilai is NULL, and false only when no row
        /// matches.
        /// </summary>
        public static bool CekBarangSatuanBeratBarang
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.BarangSatuanBeratBarang));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The column is never read here, so NULL, "0" and "1" all give true once a row
                    // exists.
                    hasil = true;
                }
                else
                {
                    hasil = false;
                }
                // Releases the reader and the command before returning the flag.
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }

        /// <summary>
        /// Returns the BarangSatuanBeratBarang value as text, or "" when it is missing or NULL.
        /// Unlike CekBarangSatuanBeratBarang, a row whose Nilai is NULL gives "" here.
        /// </summary>
        public static string BarangSatuanBeratBarang
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.BarangSatuanBeratBarang));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // A NULL value becomes "", although the Cek property reports true for that
                    // same row.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Row-existence test for the GantiPenerimaDgCheckerNotaPenjualan21 key. It is true
        /// whenever the row exists, whatever its Nilai holds, including NULL.
        /// </summary>
        public static bool CekGantiPenerimaCheckerNotaPenjualan21
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.GantiPenerimaDgCheckerNotaPenjualan21));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The value is not examined, so the row's presence alone decides the result.
                    hasil = true;
                }
                else
                {
                    hasil = false;
                }
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }

        /// <summary>
        /// Returns the GantiPenerimaDgCheckerNotaPenjualan21 value as text, or "" when it is
        /// missing or NULL.
        /// </summary>
        public static string GantiPenerimaCheckerNotaPenjualan21
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.GantiPenerimaDgCheckerNotaPenjualan21));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Row-existence test for the TampilkanCheckerPadaSuratJalan key. It differs from
        /// TampilCheckerDiSuratJalan below, which checks the content: a row holding "0" makes this
        /// true and that one false.
        /// </summary>
        public static bool CekTampilCheckerDiSuratJalan
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanCheckerPadaSuratJalan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Any row counts, including one whose Nilai is NULL.
                    hasil = true;
                }
                else
                {
                    hasil = false;
                }
                return hasil;
            }
        }

        /// <summary>
        /// Reads the same key as CekTampilCheckerDiSuratJalan but returns a bool based on the
        /// content. It is true only when Nilai is exactly the string "1".
        /// </summary>
        public static bool TampilCheckerDiSuratJalan
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanCheckerPadaSuratJalan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // NULL is first turned into "", so it ends up as false in the comparison
                    // below.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                dr.Dispose();
                cmd.Dispose();
                // Ordinal string equality: "1" gives true, while "0", "true", " 1" or a NULL value
                // (now "") give false. A missing row leaves hasil as "" and so also gives false.
                return hasil == "1";
            }
        }


       

        /// <summary>
        /// Presence test for the TampilkanPelanggan key. It is true for any non-NULL Nilai and
        /// false for NULL or no row.
        /// </summary>
        static bool CekTampilkanPelanggan
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Nilai "0" still counts as present and gives true.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanPelanggan value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanPelanggan
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                // Disposes the reader and then the command, once hasil holds the value.
                dr.Dispose();
                cmd.Dispose();
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanAlamatPelanggan key.
        /// </summary>
        static bool CekTampilkanAlamatPelanggan
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanAlamatPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Non-NULL gives true regardless of the text.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanAlamatPelanggan value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanAlamatPelanggan
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanAlamatPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanTeleponPelanggan key.
        /// </summary>
        static bool CekTampilkanTeleponPelanggan
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanTeleponPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Only a NULL Nilai makes this false once a row is found.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanTeleponPelanggan value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanTeleponPelanggan
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanTeleponPelanggan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanJenisBayar key.
        /// </summary>
        static bool CekTampilkanJenisBayar
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanJenisBayar));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // For example, Nilai "1" gives true, "0" gives true, and NULL gives false.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanJenisBayar value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanJenisBayar
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanJenisBayar));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanKeteranganNota key.
        /// </summary>
        static bool CekTampilkanKeteranganNota
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanKeteranganNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Non-NULL Nilai gives true.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    hasil = false;
                }

                return hasil;
            }
        }
        /// <summary>
        /// Returns the TampilkanKeteranganNota value as text, or "" when it is missing or NULL.
        /// </summary>
        public static string TampilkanKeteranganNota
        {
            get
            {
                string hasil = string.Empty;
                var cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kode";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanKeteranganNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The first matching row decides the result; any further rows with this key
                    // are not read.
                    hasil = dr["NIlai"] is System.DBNull ? string.Empty : dr["NIlai"].ToString();
                }
                return hasil;
            }
        }

        /// <summary>
        /// Presence test for the TampilkanKeteranganHemat key. It follows the same rule as the
        /// other private checks: true for any non-NULL Nilai, and false for NULL or when the key
        /// has no row.
        /// </summary>
        static bool CekTampilkanKeteranganHemat
        {
            get
            {
                bool hasil = false;
                var cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kode ";
                cmd.Parameters.AddWithValue("@kode", GetKodeSetting(KodeSettings.TampilkanKeteranganHemat));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // DBNull maps to 0 and so to false; any other value, including "0", maps to
                    // true.
                    hasil = (dr["NIlai"] is System.DBNull ? 0 : 1) == 1;
                }
                else
                {
                    // With no matching row the flag stays false, as it does for a NULL value.
                    hasil = false;
                }

                return hasil;
            }
        }
    }
}
