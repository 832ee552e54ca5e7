/*
 * Loads stock-opname rows for a date range, optionally filtered by name, through Dapper on
 * _context.Conn, with the SQL built by QueryHelper. Both methods turn each underscore in the date
 * strings into a slash before passing them on. A null date string throws at Replace, before the
 * try block.
 */
using Dapper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobileService.Model.Repository
{
    public class StokOpnameRepository : IStokOpnameRepository
    {
        private IDbContextFbird _context;
        private MobileService.Helper.QueryHelper queryHelper = new MobileService.Helper.QueryHelper();

        public StokOpnameRepository(IDbContextFbird context)
        {
            _context = context;
        }

        public IList<StoKOpnameDT> GetAllStokOpname(String tglAwal, String tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<StoKOpnameDT> listStok = new List<StoKOpnameDT>();
            try
            {
                var sql = queryHelper.QueryStokOpname(tglAwal, tglAkhir);
                listStok = _context.Conn.Query<StoKOpnameDT>(sql).ToList();
            
            }
            catch (Exception ex)
            {

                // Throws a new Exception with only the message, which drops the original type and
                // stack trace.
                throw new Exception(ex.Message);
            }

            return listStok;
        }

        public IList<StoKOpnameDT> GetByNameStokOpname(String name, String tglAwal, String tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");
            List<StoKOpnameDT> listStok = new List<StoKOpnameDT>();
            try
            {
                // The name and both dates go straight to QueryHelper.QueryStokOpnameByName, which
                // alone decides how they appear in the SQL.
                var sql = queryHelper.QueryStokOpnameByName(name, tglAwal, tglAkhir);
                listStok = _context.Conn.Query<StoKOpnameDT>(sql).ToList();
           
            }
            catch (Exception)
            {
                // Unlike GetAllStokOpname, this rethrows the original exception with its stack
                // trace intact.
                throw;
            }

            return listStok;
        }
    }
}
