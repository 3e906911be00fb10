/*
 * Stores and reads one log search setup, with its parameter rows, for each operator session
 * configuration and LogSearchKind. Save first deletes any stored setup with the same session
 * configuration and kind, or with the same OID. It then inserts the new setup with its parameters
 * attached, and assigns an OID above the type's base OID when none is given. Load finds the setup
 * by the same two keys, loads its parameters in the same query and returns both as a tuple.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics.Contracts;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;
using DAO = Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup
{
    
    public class LogSearchSetupsRepository : ILogSearchSetupsRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        /// <summary>
        /// Both mappers are built once in the constructor and shared by Save and Load.
        /// </summary>
        private readonly LogSearchSetupMapper m_LogSearchSetupMapper;

        private readonly LogSearchParametersMapper m_LogSearchParameterMapper;
        
        public LogSearchSetupsRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;

            m_LogSearchSetupMapper = new LogSearchSetupMapper();
            
            m_LogSearchParameterMapper = new LogSearchParametersMapper();
        }
        
        

        public void Save(DAO.LogSearchSetup logSearch, List<DAO.LogSearchSetupParameter> logSearchParameters)
        {          
            if (logSearch == null) throw new ArgumentNullException("logSearch");
            if (logSearchParameters == null) throw new ArgumentNullException("logSearchParameters");

            // The Delete below is a Z.EntityFramework.Plus batch delete that runs at once in the
            // database, before SaveChanges, so the removal and the insert are separate statements.
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Tear down the old logSearch setup settings
                ctx.LogSearchSetups.Where(x => (x.OperatorSessionConfiguration_OID == logSearch.OperatorSessionConfigurationOID
                                               && x.Type == (int)logSearch.Type)
                                                || x.OID == logSearch.OID).Delete();

                // Set the OID if none was specified
                if (logSearch.OID == 0)
                {
                    // The maximum is taken after the delete, over the remaining rows, and never
                    // falls below the base OID. For example, an empty table gives base + 1, and a
                    // highest OID of base + 7 gives base + 8.
                    var maxOID = ctx.LogSearchSetups.Any() ? ctx.LogSearchSetups.Select(o => o.OID).Max() : UniLockOID.GetBaseOID(UniLockObjectType.LogSearch);
                    logSearch.OID = (int)Math.Max(maxOID, UniLockOID.GetBaseOID(UniLockObjectType.LogSearch)) + 1;
                }

                // Save the new log filter settings
                var efLogSearchSetup = m_LogSearchSetupMapper.MapToEntityObject(logSearch);

                // Save logSearch setup parameters
                efLogSearchSetup.LogSearchParameters = logSearchParameters.Select(m_LogSearchParameterMapper.MapToEntityObject).ToList();

                // Save logSearch setup settings
                ctx.LogSearchSetups.Add(efLogSearchSetup);

                // Parameters placed on the navigation collection are inserted along with the setup
                // by this single SaveChanges.
                ctx.SaveChanges();
            }
        }
        
        public (DAO.LogSearchSetup LogSearchSetup, List<LogSearchSetupParameter> LogSearchSetupParameters) Load(long operatorSessionConfigurationOid, LogSearchKind kind)
        {
            List<DAO.LogSearchSetupParameter> parameters = new List<LogSearchSetupParameter>();            

            DAO.LogSearchSetup result;
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Include loads the parameters in the same query, so they can still be read after
                // the context is disposed.
                var efLogSearch = ctx.LogSearchSetups
                    .Include(x => x.LogSearchParameters)
                    .FirstOrDefault(x => x.OperatorSessionConfiguration_OID == operatorSessionConfigurationOid
                                    && x.Type == (int)kind);
                // When no setup matches, efLogSearch is null and the mapper receives null. The
                // parameter list then stays empty rather than null.
                result = m_LogSearchSetupMapper.MapToDomainObject(efLogSearch);
                if (efLogSearch?.LogSearchParameters != null)
                {
                    parameters.AddRange(efLogSearch.LogSearchParameters.Select(m_LogSearchParameterMapper.MapToDomainObject));
                }
            }

            return (result, parameters);
        }
    }
}
