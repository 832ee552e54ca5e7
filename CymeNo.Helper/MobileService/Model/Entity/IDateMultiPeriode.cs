/*
 * Declares a period enum and an interface that gives a count of periods and a nullable start and
 * end date for each numbered period. The multi-period reports in IAkuntansiRepository take this
 * interface as input.
 */
using System;
using Dapper;

namespace MobileService.Model.Entity
{
    /// <summary>
    /// No member is 0, so default(EPeriodeLaporan) matches no named value. Harian is 1, Bulanan 2
    /// and Tahunan 3.
    /// </summary>
    public enum EPeriodeLaporan
    {
        Harian = 1,
        Bulanan,
        Tahunan
    }

    public interface IDateMultiPeriode 
    {
        int GetCount { get; }
        DateTime? GetDateStart(int periode);
        DateTime? GetDateEnd(int periode);
    }
}
