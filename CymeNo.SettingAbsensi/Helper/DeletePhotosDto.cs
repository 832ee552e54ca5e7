/*
 * Holds the auto-delete settings and stores them as JSON in AutoDeletePhotosSettings.json in the
 * application base directory. The extension methods load values into an existing instance and
 * return that instance, which is why callers write dto = dto.GetFromSetting(). A missing file or
 * empty text leaves the instance unchanged.
 */
using NLog;
using System;
using System.IO;

namespace CymeNo.SettingAbsensi.Helper
{
    public class DeletePhotosDto
    {
        public bool AutoDeleteActivated { get; set; } = false;
        public int DeleteAfter { get; set; } = 1;
        public DeleteInterval DeleteInterval { get; set; } = DeleteInterval.SimpanSemuaFoto;
        public TimeSpan DeleteTime { get; set; } = new TimeSpan(8, 0, 0);
    }

    public static class DeletePhotosDtoExtensions
    {
        public static string DeletePhotosSettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoDeletePhotosSettings.json");

        public static string Serialize(this DeletePhotosDto dto)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(dto);
        }

        public static DeletePhotosDto GetFromString(this DeletePhotosDto dto, string str)
        {
            if (string.IsNullOrEmpty(str))
                return dto;

            // These three fields are reset before parsing, so the text "null", which deserializes
            // to null, leaves them at these defaults while DeleteTime keeps its current value.
            dto.DeleteInterval = DeleteInterval.SimpanSemuaFoto;
            dto.AutoDeleteActivated = false;
            dto.DeleteAfter = 1;


            // Malformed JSON throws here and is not caught; any property missing from the JSON
            // keeps its class default on result.
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<DeletePhotosDto>(str);
            if (result == null)
                return dto;

            dto.DeleteInterval = result.DeleteInterval;
            dto.AutoDeleteActivated = result.AutoDeleteActivated;
            dto.DeleteAfter = result.DeleteAfter;
            dto.DeleteTime = result.DeleteTime;

            return dto;
        }

        public static DeletePhotosDto GetFromSetting(this DeletePhotosDto dto)
        {
            if (File.Exists(DeletePhotosSettingsPath))
            {
                var str = File.ReadAllText(DeletePhotosSettingsPath);
                dto = dto.GetFromString(str);
            }

            return dto;
        }

        public static void SaveSettings(this DeletePhotosDto dto)
        {
            var str = dto.Serialize();

            // Overwrites the whole file; Newtonsoft writes enums as their numbers by default, for
            // example Bulan as 10.
            File.WriteAllText(DeletePhotosSettingsPath, str);
        }
    }
}
