/*
 * Stores gateway connector records through an injected repository and reports failures as
 * UniLockDBResult values. The public load, delete and modem-setup queries catch repository
 * exceptions and return an error result instead of throwing. SavePollingState runs the load, flag
 * change, save and activity-log entry inside one transaction scope. Only after that scope
 * completes does it update the in-memory poller objects and notify clients. SaveInternal and
 * LoadInternal do not turn exceptions into results, so errors reach the caller, which in the
 * polling flow is SavePollingState's catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Poller;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GatewayConnectors;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.SharedLibrary.Diagnostics;



namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class GatewayConnectorManipulator : DataManipulatorBase, IGatewayConnectorManipulatorInternal, IGatewayConnectorManipulator
    {

        /// <summary>
        /// Performs every database read and write in this class; it is assigned once, in the
        /// constructor.
        /// </summary>
        private readonly IGatewayConnectorRepository m_ConnectionRepository;


        public GatewayConnectorManipulator(IBusinessLayerFactory bizLayerFactory, IGatewayConnectorRepository connectionRepository)
            : base(bizLayerFactory)
        {
            m_ConnectionRepository = connectionRepository;
        }

        public UniLockDBResult Load(long oid, out GatewayConnector localityConnection)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Cleared first, so a caller that gets an error result can find null here.
            localityConnection = null;
            try
            {
                m_ConnectionRepository.Load(oid, out localityConnection);
            }
            catch (EntityException e)
            {
                // Maps the failure to an EntityFrameworkError load result that carries the
                // requested oid, then traces the exception.
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.EntityFrameworkError,
                    PersistenceAction.Load, PersistFactories.ObjectInfo.Get(oid),
                    FunctionFailSeverity.MajorFailure);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
            }

            return result;
        }

        public UniLockDBResult LoadAll(out List<GatewayConnector> allLocalityConnections)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Assigned before the repository call so the out parameter has a value on every path.
            allLocalityConnections = new List<GatewayConnector>();
            try
            {
                m_ConnectionRepository.LoadAll(out allLocalityConnections);
            }
            catch (EntityException e)
            {
                // The object info names the locality-connection type rather than one oid, because
                // no single record was asked for.
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.EntityFrameworkError,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.LocalityConnection,
                        GrammarNouns.None, GrammarArticle.FirstArticle),
                    FunctionFailSeverity.MajorFailure);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
            }

            return result;
        }

        public UniLockDBResult SavePollingState(bool pollingState, long localityConnectionOid,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // The connector save and the log entry commit together; if either throws, Complete
                // is skipped and disposing the scope rolls both back.
                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                    SavePollingState_exe(pollingState, localityConnectionOid);

                    // The log number follows the new state: true gives PollingStarted, false gives
                    // PollingStopped.
                    dbLogEntry log = new dbLogEntry(pollingState ? PollingLogNumber.PollingStarted : PollingLogNumber.PollingStopped, sessionInfo)
                    {
                        ObjectOID = localityConnectionOid,
                        ObjectName = GetConnectionName(localityConnectionOid),
                        OperatorLogObjectType = 22,
                        ControlPointOid = 0,
                        ControlPointLid = 0
                    };
                    ActivityLogHandler.AddLog(log);

                    scope.Complete();
                }

                // These steps run only after the commit, so poller memory and clients are not told
                // about a change that was rolled back.
                PollerObjectsUpdater.SetLocalityConnectionPollingState(localityConnectionOid, pollingState);
                ServerToClientMessageHandler.SendLocalityConnectionStatus(localityConnectionOid, pollingState);
            }
            catch (DataManipulationException e)
            {
                result = e.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}",
                    excludeParameterValues: false, frame: 2, args: new object[] { e }));
            }
            catch (Exception e)
            {
                // Any other failure becomes an EntityFrameworkError save result for this oid.
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.EntityFrameworkError,
                    PersistenceAction.Save, PersistFactories.ObjectInfo.Get(localityConnectionOid),
                    FunctionFailSeverity.MajorFailure);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}",
                    excludeParameterValues: false, frame: 2, args: new object[] { e }));
            }

            return result;
        }













        public UniLockDBResult LoadPollingState(out bool pollingState, long localityConnectionOid)
        {
            // Reads the flag from in-memory poller objects, not the database, so the result is OK
            // on every call.
            pollingState = PollerObjects.GetTimePolledLocalityConnectionPolling(localityConnectionOid);
            return UniLockDBResult.OK;
        }

        public UniLockDBResult DeleteUnusedConnections(HashSet<long> usedOids)
        {
            var result = UniLockDBResult.OK;
            try
            {
                // The repository selects and deletes the unused rows; an EntityException collapses
                // to a plain Error and is not traced.
                m_ConnectionRepository.DeleteUnusedConnections(usedOids);
            }
            catch (EntityException)
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        public UniLockDBResult LoadUsedModemSetupOids(out HashSet<long> usedModemSetupOids)
        {
            var result = UniLockDBResult.OK;
            // Stays null when the repository throws before it assigns the set.
            usedModemSetupOids = null;
            try
            {
                m_ConnectionRepository.LoadUsedModemSetupOidList(out usedModemSetupOids);
            }
            catch (EntityException)
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        public long SaveInternal(GatewayConnector connection)
        {
            long result = 0;

            try
            {
                // The returned value is whatever the repository's save gives back.
                result = m_ConnectionRepository.SaveGatewayConnector(connection);

            }
            catch (DataException)
            {
                // DataException is turned into a DataManipulationException with save context;
                // other exception types pass through as they are.
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.EntityFrameworkError, PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(connection),
                    PersistFactories.MessageInfo.Get($"SaveLocalityConnection  oid={connection.OID}")),
                    FunctionFailSeverity.MajorFailure);
            }

            // Refreshes the shared in-memory copy of the connector after the save has gone
            // through.
            ObjectUpdaterHandler.LocalityConnection.Update(connection);


            return result;

        }

        public void LoadInternal(long oid, out GatewayConnector localityConnection)
        {
            // No exception handling, so repository errors go straight to the caller.
            m_ConnectionRepository.Load(oid, out localityConnection);
        }

        private void SavePollingState_exe(bool pollingState, long localityConnectionOid)
        {
            GatewayConnector connection;
            // Loads the full record and changes only PollingActive before saving it. Any exception
            // raised here goes up into SavePollingState's transaction scope.
            this.LoadInternal(localityConnectionOid, out connection);
            connection.PollingActive = pollingState;

            this.SaveInternal(connection);
        }

        private string GetConnectionName(long localityConnectionOid)
        {
            var name = string.Empty;
            ILocalityConnectionLiveData connectionLiveData;
            // Looks up live data through the poller finder, and the name is taken only when the
            // lookup reports success.
            if (PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(localityConnectionOid, out connectionLiveData))
            {
                name = connectionLiveData.Name;
            }
            return name;
        }

    }
}
