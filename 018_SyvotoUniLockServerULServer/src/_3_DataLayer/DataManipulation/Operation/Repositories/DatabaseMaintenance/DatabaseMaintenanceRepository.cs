/*
 * Records which database maintenance scripts have already run, kept separately in the main data
 * database and in the log database. Each database has a load method and a save method, and each
 * call opens the matching context from the factory. Load returns the stored records keyed by
 * script date, and save appends one record. A DatabaseMaintenanceMapper is created for each call.
 * No exceptions are caught, so database errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DatabaseMaintenance
{
    public class DatabaseMaintenanceRepository : IDatabaseMaintenanceRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        /// <summary>
        /// The factory is stored without a null check.
        /// </summary>
        public DatabaseMaintenanceRepository(IDataLayerOperationFactory dataLayerOperationFactory)
        {
            m_DatabaseProvider = dataLayerOperationFactory;
        }
        

        /// <summary>
        /// Rows are keyed by ScriptDate through the indexer. If two rows share a date, the one
        /// enumerated later replaces the earlier one without an error.
        /// </summary>
        public void LoadAllExecutedScriptsDataDatabase(out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> alreadyExecutedScripts)
        {
            alreadyExecutedScripts = new Dictionary<DateTime, DatabaseMaintenanceScriptInfo>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList reads all rows before mapping starts, and the context stays open until
                // mapping ends.
                var lst = context.DatabaseMaintenance.ToList();
                var mapper = new DatabaseMaintenanceMapper();

                foreach (var script in lst)
                {
                    var domObj = mapper.MapToDomainObject(script);
                    alreadyExecutedScripts[domObj.ScriptDate] = domObj;
                }

                return;

                
            }
        }

        /// <summary>
        /// Same as the data-database load, but reads the log database's maintenance table.
        /// </summary>
        public void LoadAllExecutedScriptsLogDatabase(out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> alreadyExecutedScripts)
        {
            alreadyExecutedScripts = new Dictionary<DateTime, DatabaseMaintenanceScriptInfo>();
            using (var logContext = m_DatabaseProvider.GetLogDbContext())
            {
                var lstLogDb = logContext.DatabaseMaintenance.ToList();
                var mapper = new DatabaseMaintenanceMapper();
                foreach (var script in lstLogDb)
                {
                    var domObj = mapper.MapToDomainObject(script);
                    alreadyExecutedScripts[domObj.ScriptDate] = domObj;
                }

            }
        }

        /// <summary>
        /// Adds the record without checking for an existing row with the same script date.
        /// Duplicates are possible, and load collapses them to one entry.
        /// </summary>
        public void SaveRunScriptDataDatabase(DatabaseMaintenanceScriptInfo executedScriptInfo)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var mapper = new DatabaseMaintenanceMapper();
                var efDbMaintenance = mapper.MapToEntityObject(executedScriptInfo);
                context.DatabaseMaintenance.Add(efDbMaintenance);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Same as the data-database save, but writes to the log database.
        /// </summary>
        public void SaveRunScriptLogDatabase(DatabaseMaintenanceScriptInfo executedScriptInfo)
        {
            using (var logContext = m_DatabaseProvider.GetLogDbContext())
            {
                var mapper = new DatabaseMaintenanceMapper();
                var efDbMaintenance = mapper.MapToEntityObject(executedScriptInfo);
                logContext.DatabaseMaintenance.Add(efDbMaintenance);
                logContext.SaveChanges();
            }
        }
    }
}
