/*
 * Reads and updates rows of the setting table with Dapper over _context.Conn. Every method logs a
 * failure through _logger and then throws a new Exception that carries only the original message,
 * so callers lose the original exception type and stack trace. The logger is either injected or,
 * when null, the NLog logger for the current class.
 */
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using NLog;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Repository
{
    public class SettingRepository : ISettingRepository
    {
        private IDbContextFbird _context;
        private readonly ILogger _logger;
        /// <summary>
        /// Chains to the two-argument constructor with a null logger, which that constructor
        /// replaces with the NLog class logger.
        /// </summary>
        public SettingRepository(IDbContextFbird context) : this(context, null)
        {
        }
        
        private QueryHelper queryHelper = new QueryHelper();

        public SettingRepository(IDbContextFbird context, ILogger logger)
        {
            _context = context;
            _logger = logger ?? LogManager.GetCurrentClassLogger();
        }

        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

       /// <summary>
       /// The SQL text comes from QueryHelper.QuerySetting, and the rows are mapped onto
       /// SettingModels by column name.
       /// </summary>
       public IList<SettingModels> GetSettingIDCloud()
        {
            List<SettingModels> Setting = new List<SettingModels>();
            try
            {
                var sql = queryHelper.QuerySetting();
                Setting = _context.Conn.Query<SettingModels>(sql).ToList();
            }
            catch (System.Exception ex)
            {
                _logger?.Error(ex);
                throw new System.Exception(ex.Message);
            }

            return Setting;
        }

        /// <summary>
        /// Runs the UPDATE through Query and discards the result list. Returns 1 whenever no
        /// exception is thrown, even if no row has the given kodesetting, so 1 does not prove a row
        /// changed.
        /// </summary>
        public int UpdateIDCloud(SettingModels obj)
        {
            var Status = 0;
            try
            {
                var kodesetting = obj.Kodesetting;
                var nilai = obj.Nilai;

                var RSetting = @"update setting set 
							setting.nilai = @nilai
							WHERE setting.kodesetting = @kodesetting";
                _context.Conn.Query<SettingModels>(RSetting, new { nilai, kodesetting }).ToList();
                Status = 1;
            }
            catch (System.Exception ex)
            {
                _logger?.Error(ex);
                throw new System.Exception(ex.Message);
            }

            return Status;
        
        }

       public IList<SettingModels> GetSettingNamaToko()
       {
           List<SettingModels> Setting = new List<SettingModels>();
           try
           {
               // Only nilai is selected, so the other SettingModels properties keep their
               // defaults. Every row with this key is returned, sorted by value.
               var sql = @"
						select
                            nilai
                        from setting 
                        where kodesetting='P01'
                        order by
                            nilai asc";
               Setting = _context.Conn.Query<SettingModels>(sql).ToList();
           }
           catch (System.Exception ex)
           {
               _logger?.Error(ex);
               throw new System.Exception(ex.Message);
           }

           return Setting;
       }

       public IList<SettingModels> GetSettingAlamatToko()
       {
           List<SettingModels> Setting = new List<SettingModels>();
           try
           {
               var sql = @"
						select
                            nilai
                        from setting 
                        where kodesetting='P02'
                        order by
                            nilai asc";
               Setting = _context.Conn.Query<SettingModels>(sql).ToList();
           }
           catch (System.Exception ex)
           {
               _logger?.Error(ex);
               throw new System.Exception(ex.Message);
           }

           return Setting;
        }

    }
}
