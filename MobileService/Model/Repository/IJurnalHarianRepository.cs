/*
 * Declares JurnalHarian processing for one date: a plain call, a Try form that runs on the
 * caller's Firebird connection and transaction, and two void async forms, one of which reports its
 * Pesan through a callback.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using System;

namespace MobileService.Model.Repository
{
    public interface IJurnalHarianRepository
    {
        Pesan ProsesJurnalHarian(DateTime tanggal);
        Pesan TryProsesJurnalHarian(FbConnection connection, FbTransaction transaction, DateTime tanggal);

        void TryProsesJurnalHarianAsync(DateTime tanggal);
        void TryProsesJurnalHarianAsync(DateTime tanggal, Action<Pesan> onCompleted);
    }
}
