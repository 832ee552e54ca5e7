/*
 * Checks helpers of the shared libraries with xUnit facts: an encrypt and decrypt round trip,
 * report period arithmetic on fixed dates, Indonesian weekday names, and sales settings saved
 * under one key and read back through another property.
 */
using System;
using CymeNo.Helper;
using CymeNo.Helper.Dto;
using CymeNo.Settings;
using MobileService.Model.Entity;
using Xunit;

namespace Libraries.Tests
{
    public class LibrariesTests
    {
        [Fact]
        public void Encryptor_DecryptsWhatItEncrypted()
        {
            var cipher = EncryptorHelper.Encrypt("PT Contoh Jaya", true);
            Assert.NotEqual("PT Contoh Jaya", cipher);
            Assert.Equal("PT Contoh Jaya", EncryptorHelper.Decrypt(cipher, true));
        }

        [Fact]
        public void PreviousInterval_Harian_IsSameLengthJustBefore()
        {
            // The interval 10 to 16 January covers seven days, so the previous interval is the
            // seven days ending the day before it starts: 3 to 9 January.
            var prev = DateTimeHelper.GetPreviousIntervalDate(new IntervalDate(new DateTime(2024, 1, 10), new DateTime(2024, 1, 16)), EPeriodeLaporan.Harian);
            Assert.Equal(new DateTime(2024, 1, 3), prev.Start);
            Assert.Equal(new DateTime(2024, 1, 9), prev.End);
        }

        [Fact]
        public void EvaluatePeriode_Bulanan_CoversWholeMonth()
        {
            // 2024 is a leap year, so the whole month taken from any February date ends on the
            // 29th.
            var r = DateTimeHelper.EvaluateDateByPeriode(new IntervalDate(new DateTime(2024, 2, 10), new DateTime(2024, 2, 20)), "Bulanan");
            Assert.Equal(new DateTime(2024, 2, 1), r.Start);
            Assert.Equal(new DateTime(2024, 2, 29), r.End);
        }

        [Fact]
        public void DayInIndonesia_NamesTheWeekday()
        {
            // 15 January 2024 is a Monday.
            Assert.Equal("Senin", DateTimeHelper.GetDayInIndonesia(new DateTime(2024, 1, 15)));
        }

        [Fact]
        public void Penjualan_SavedUnderPrintName_ReadsBackUnderSettingName()
        {
            // Passes only if the print keys and the TipeNota and JmlKarakter properties share
            // stored values, so a later save under either name is seen through both.
            Penjualan.Save(EnumSave.PRINT_TIPE_NOTA_PENJUALAN, "Nota 9cm");
            Penjualan.Save(EnumSave.PRINT_JML_KARAKTER_PENJUALAN, 64m);
            Assert.Equal("Nota 9cm", Penjualan.TipeNota);
            Assert.Equal(64m, Penjualan.JmlKarakter);
        }
    }
}
