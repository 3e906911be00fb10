/*
 * Saves and loads a log search setup with its parameter list, tying each setup to the operator
 * session configuration found for the caller's session. Both operations first load that
 * configuration through the session-configurations manipulator, copy its OID onto the setup and
 * then call the log search setups repository, which is keyed by that OID and the setup type.
 * Errors are not thrown to callers: exceptions are traced and turned into a UniLockDBResult by the
 * persistence factories, so callers must check the returned result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{

    public class LogSearchManipulator : ILogSearchManipulator
    {
        #region private fields
        private readonly IOperatorSessionConfigurationsManipulator m_SessionConfigurationsManipulator;
        private readonly ILogSearchSetupsRepository m_LogSearchSetupsRepository;
        /// <summary>
        /// Supplies the transaction scope for Save; Load reads without one.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        /// <summary>
        /// Builds the UniLockDBResult and object-info values that caught exceptions are turned
        /// into.
        /// </summary>
        private readonly PersistenceFactories m_PersistFactories;
        #endregion
        public LogSearchManipulator(IOperatorSessionConfigurationsManipulator sessionConfigurationsManipulator, ILogSearchSetupsRepository logSearchSetupsRepository)
        {
            m_SessionConfigurationsManipulator = sessionConfigurationsManipulator;
            m_LogSearchSetupsRepository = logSearchSetupsRepository;
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
        }
        /// <summary>
        /// Saves the setup and its parameters in one transaction. The session configuration is
        /// loaded inside the same scope, so a failed lookup leaves the scope uncompleted and
        /// nothing is committed.
        /// </summary>
        public UniLockDBResult Save(dbSessionInfo sessionInfo, LogSearchSetup logSearch, List<LogSearchSetupParameter> logSearchParameters)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;

            try
            {
                using (TransactionScope ts = m_TransactionScopeFactory.Get())
                {

                    // If the session configuration cannot be loaded, nothing is saved and the
                    // failing load result is returned.
                    UniLockDBResult sessionResult = m_SessionConfigurationsManipulator.Load(sessionInfo, out OperatorSessionConfiguration sessionConfig);
                    if (sessionResult.IsOk)
                    {
                        // Any OID the caller set is overwritten: the setup is always stored
                        // against the session configuration, which is the key Load uses to find it
                        // again.
                        logSearch.OperatorSessionConfigurationOID = sessionConfig.OID;
                        m_LogSearchSetupsRepository.Save(logSearch, logSearchParameters);
                        // Without Complete, disposing the scope rolls back the repository save.
                        ts.Complete();
                    }
                    else
                    {
                        dbResult = sessionResult;
                    }
                }
            }
            catch(DataException dataException)
            {
                // A DataException becomes an ExecuteNonQueryFailed result and is traced; the next
                // catch handles every other exception the same way.
                dbResult = m_PersistFactories.UniLockDbResult.Get(dataException, Common.Types.DataContracts.Enums.UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.LogSearchSetup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(dataException.ToString());
            }
            catch (Exception exception)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(exception, Common.Types.DataContracts.Enums.UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.LogSearchSetup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(exception.ToString());
            }

            return dbResult;
        }
        /// <summary>
        /// Only the incoming setup's Type takes part in the lookup, because the OID key comes from
        /// the session configuration. logSearchParameters starts as an empty list, so callers get a
        /// non-null list when the session lookup fails or an exception is caught before the
        /// repository returns.
        /// </summary>
        public UniLockDBResult Load(ref LogSearchSetup logSearch, out List<LogSearchSetupParameter> logSearchParameters, dbSessionInfo sessionInfo)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            logSearchParameters = new List<LogSearchSetupParameter>();
            try
            {
                if (m_SessionConfigurationsManipulator.Load(sessionInfo, out OperatorSessionConfiguration sessionConfig).IsOk)
                {
                    logSearch.OperatorSessionConfigurationOID = sessionConfig.OID;
                    (logSearch, logSearchParameters) = m_LogSearchSetupsRepository.Load(logSearch.OperatorSessionConfigurationOID, logSearch.Type);
                    // No parameters means EmptyResultSet, even though logSearch has already been
                    // replaced by the repository result.
                    if (!logSearchParameters.Any())
                    {
                        dbResult = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (DataException dataException)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(dataException, Common.Types.DataContracts.Enums.UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.LogSearchSetup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(dataException.ToString());
            }
            catch (Exception exception)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(exception, Common.Types.DataContracts.Enums.UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.LogSearchSetup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(exception.ToString());
            }

            return dbResult;
        }
    }
}
