/*
 * Finds the photo files to remove. It reads the foto column of absensi through the shared
 * DBConnection and maps each value to a .jpg path under the Resources folder of the application
 * base directory. The cutoff date comes from CreateCriteria, which counts DeleteAfter days or
 * months back from today.
 */
using CymeNo.Helper.Koneksi;
using FirebirdSql.Data.FirebirdClient;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace CymeNo.SettingAbsensi.Helper
{
    public class PhotosAbsensiRepository
    {
        private readonly ILogger _logger;
        private readonly string PHOTOS_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        public PhotosAbsensiRepository()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();
        }

        public IList<string> GetPhotoPaths(DeletePhotosDto dto)
        {
            var result = new List<string>();

            // No query runs for SimpanSemuaFoto, and the caller gets an empty list.
            if (dto.DeleteInterval == DeleteInterval.SimpanSemuaFoto)
            {
                return result;
            }

            var sql = "select foto from absensi where foto is not null and cast(jammasuk as date) <= @criteria;";

            using (FbCommand cmd = new FbCommand())
            {
                // The shared connection is borrowed, not owned; only the command and reader are
                // disposed here.
                cmd.Connection = DBConnection.GetInstance().GetConnection();
                cmd.CommandText = sql;
                // Only the date part is sent, and the SQL compares dates, so Hari with DeleteAfter
                // 7 returns every row whose jammasuk falls on or before the day seven days ago.
                cmd.Parameters.Add(new FbParameter("@criteria", FbDbType.Date) { Value = CreateCriteria(dto).Date });

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            var fileName = reader.GetString(0);
                            // For example, "x1" becomes "x1.jpg", while "x1.JPG" is kept as it is.
                            if (!fileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
                            {
                                fileName += ".jpg";
                            }

                            // Path.Combine returns fileName alone when it is an absolute path.
                            var path = Path.Combine(PHOTOS_PATH, fileName);

                            result.Add(path);
                        }
                    }
                }
            }

            return result;
        }

        private DateTime CreateCriteria(DeletePhotosDto dto)
        {
            if (dto.DeleteInterval == DeleteInterval.Hari)
            {
                return DateTime.Now.Date.AddDays(-dto.DeleteAfter);
            }
            else if (dto.DeleteInterval == DeleteInterval.Bulan)
            {
                return DateTime.Now.Date.AddMonths(-dto.DeleteAfter);
            }
            else
            {
                return DateTime.MinValue.AddYears(5);
            }
        }
    }
}
