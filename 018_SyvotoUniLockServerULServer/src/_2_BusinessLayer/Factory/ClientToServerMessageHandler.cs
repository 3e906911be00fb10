/*
 * Routes commands from clients and the web server to the poller. Each command type is classified
 * by its kind. Device-level commands go to the poller thread that owns the target control point,
 * locality or thread OID. Polling start/stop, export tests and software update checks are handled
 * directly. Start/stop requests change the stored polling flag by loading the record through data
 * manipulation, altering one field and saving it back under the caller's session. Web server
 * requests first turn the acting operator and computer name into a session, then follow the same
 * path as other clients.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    //Class for Client to Poller Message handling
    public class ClientToServerMessageHandler : IClientToServerMessageHandler
    {
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IIntegrationFactory m_IntegrationFactory;

        public ClientToServerMessageHandler(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IIntegrationFactory integrationFactory)
        {
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_IntegrationFactory = integrationFactory;
        }

        /// <summary>
        /// These properties fetch from the factories on every access instead of caching the
        /// objects.
        /// </summary>
        private IPollerObjectsFinder PollerObjectsFinder { get { return m_PollerFactory.GetPollerObjectsFinder(); } }
        private IDataManipulationHandler DataManipulation { get { return m_DatabaseFactory.GetDataManipulationFactory(); } }
        private IPollerObjects PollerObjects { get { return m_PollerFactory.GetPollerObjects(); } }

        /// <summary>
        /// Raised while handling ForceCheckForNewSoftwareUpdate; nothing happens if no one has
        /// subscribed.
        /// </summary>
        public event Action CheckNewSoftwareUpdate;

        public void OnMessageFromWebServer(uint objectOid, ClientToServerMessageType clientToServerMessage, int misc = 0, UserInfo activeUserInfo = null)
        {
            // The OID is cast to ushort, so only its low 16 bits are used for the lookup. If no
            // control unit matches, the message is dropped with no trace and no result.
            if (PollerObjectsFinder.GetControlUnitFromLID((ushort)objectOid, out LDControlPoint controlPoint))
            {
                DomOperator operatorInfo = WebServerOperator.Instance;
                string computerName = Environment.MachineName;
                // The defaults are the web server operator and this machine's name. A supplied
                // user always replaces the computer name, but replaces the operator only when it
                // has an active operator.
                if (activeUserInfo != null)
                {
                    if (activeUserInfo.ActiveOperator != null)
                    {
                        operatorInfo = activeUserInfo.ActiveOperator;
                    }
                    computerName = activeUserInfo.ComputerName;
                }

                // Reloads the operator from the database by OID, replacing operatorInfo with the
                // stored record and supplying its group for the session.
                m_DatabaseFactory.GetDataManipulationFactory().Operator.Load(out operatorInfo, out DomOperatorGroup operatorGroup, operatorInfo.OID);

                var sessionInfo = new dbSessionInfo(operatorInfo, operatorGroup, computerName, SoftwareNumber.Webserver);

                // Passes on the resolved control point's OID, not the web server's objectOid, and
                // discards the result.
                HandleMessage(sessionInfo, clientToServerMessage, controlPoint.OID, misc);
            }
        }

        /// <summary>
        /// Returns the poller thread's result for thread-bound messages, Error if no thread owns
        /// the object, and otherwise the engine's result.
        /// </summary>
        public UniLockDBResult HandleMessage(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo = 0)
        {
            UniLockDBResult ret = UniLockDBResult.OK;
            if (SendClientMessageToPollerThread(clientToServerMessage))
            {
                var objType = UniLockOID.GetTypeFromOID(objectOID);
                PollerThreadBase thread = null;
                // Control points are matched through each thread's own membership test. Any other
                // OID matches a thread by the thread's own OID or by one of its localities. The
                // first matching thread wins.
                if (objType == UniLockObjectType.ControlPoint)
                {
                    thread = PollerObjects.ThreadList.FirstOrDefault(x => x.ThreadHasKPunkt(objectOID));
                }
                else
                {
                    thread = PollerObjects.ThreadList.FirstOrDefault(x => x.OID == objectOID || x.Localities.FirstOrDefault(y => y.OID == objectOID) != null);
                }
                if (thread == null)
                {
                    // With a debugger attached, execution stops here so the missing owner can be
                    // inspected; without one, the caller just gets Error.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    ret = UniLockDBResult.Error;
                }
                else
                {
                    ret = thread?.HandleMessageFromClientToPollerThread(sessionInfo, clientToServerMessage, objectOID, miscInfo);
                }
            }
            else
            {
                ret = HandleMessageFromClientToPollerEngine(sessionInfo, clientToServerMessage, objectOID,miscInfo);
            }

            return ret;
        }

        /// <summary>
        /// Returns true for messages that must run inside a poller thread. Unknown types trace a
        /// warning and return false. HandleMessage then passes them to the engine, which traces a
        /// second warning and reports OK.
        /// </summary>
        private bool SendClientMessageToPollerThread(ClientToServerMessageType clientToServerMessage)
        {
            switch (clientToServerMessage)
            {
                case ClientToServerMessageType.NewOBMProfile_WCF:
                case ClientToServerMessageType.MarkOBMPicture_WCF:
                case ClientToServerMessageType.UpdateCU_WCF:
                case ClientToServerMessageType.UpdateAlarmWarningLevels_WCF:
                case ClientToServerMessageType.UpdateGlobalSetting_WCF:
                case ClientToServerMessageType.TagClosed_WCF:
                case ClientToServerMessageType.AddJobLogEntry_WCF:
                case ClientToServerMessageType.NewObmToFarPollingAtWebServer: //Manuel polling skal ske i "Far polling færd"
                case ClientToServerMessageType.AssignTeamLocksAndKeysToCp:
                case ClientToServerMessageType.UnlockDoor:
                case ClientToServerMessageType.ActivateOutput:
                case ClientToServerMessageType.DeactivateOutput:
                case ClientToServerMessageType.ArmAlarm:
                case ClientToServerMessageType.ArmAlarmTimed:
                case ClientToServerMessageType.UnarmAlarm:
                case ClientToServerMessageType.InstallFirmware:
                case ClientToServerMessageType.UploadFirmwareQuickly:
                case ClientToServerMessageType.UpdateUnit:
                    return true;
                case ClientToServerMessageType.StartStopPollingAtWebServer:
                case ClientToServerMessageType.ExportData_WCF_Flat:
                case ClientToServerMessageType.ExportData_WCF:
                case ClientToServerMessageType.ForceCheckForNewSoftwareUpdate:
                    return false;
                default:
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Ukendt Poller Message = {0}", false, 2, clientToServerMessage));
                    return false;
            }
        }

        /// <summary>
        /// ret is never changed, so this returns OK in every case; problems are only traced.
        /// </summary>
        private UniLockDBResult HandleMessageFromClientToPollerEngine(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
        {
            UniLockDBResult ret = UniLockDBResult.OK;
            var objType = UniLockOID.GetTypeFromOID(objectOID);

            switch (clientToServerMessage)
            {
                case ClientToServerMessageType.StartStopPollingAtWebServer: //Pålæg
                    HandleStartStopPolling(sessionInfo, objectOID, miscInfo, objType);
                    break;
                case ClientToServerMessageType.ExportData_WCF:
                    m_IntegrationFactory.GetExportModule().Test(objectOID);
                    break;
                case ClientToServerMessageType.ForceCheckForNewSoftwareUpdate:
                    // The event is raised before the unit flag is set. The flag is set only when
                    // live data exists for the OID and implements ILiveDataExtraUpdateUnit;
                    // otherwise only the event fires.
                    CheckNewSoftwareUpdate?.Invoke();
                    if (PollerObjectsFinder.GetLiveData(objectOID, out ILiveData liveData))
                    {
                        if (liveData is ILiveDataExtraUpdateUnit obmTagLivedata)
                        {
                            obmTagLivedata.ExtraCheckUnit = true;
                        }
                    }
                    break;
                default:
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerEngine::MessageToPoller Ukendt besked {0}", clientToServerMessage);
                    break;
            }

            return ret;
        }

        private void HandleStartStopPolling(dbSessionInfo sessionInfo, long objectOID, int miscInfo, UniLockObjectType objectType)
        {
            // The object type is taken from the OID, so the same message can target a control
            // point, a locality or a time-polled connection. Any other type is traced and ignored.
            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    HandleStartStopPollingOfControlPoint(sessionInfo, objectOID, miscInfo);
                    break;
                case UniLockObjectType.Locality:
                    HandleStartStopPollingOfLocality(sessionInfo, objectOID, miscInfo);
                    break;
                case UniLockObjectType.TimePolledLocalityConnection:
                    StartStopPollingOfTimePolledLocalityConnection(sessionInfo, objectOID, miscInfo);
                    break;
                default:
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerEngine::MessageToPoller Ukendt type {0}", objectType);
                    break;
            }
        }

        private void HandleStartStopPollingOfControlPoint(dbSessionInfo sessionInfo, long objectOID, int miscInfo)
        {
            // The live poller object must exist before the stored record is changed; if it does
            // not, only a warning is traced.
            if (PollerObjectsFinder.GetControlUnit(objectOID, out LDControlPoint controlPoint))
            {
                StartStopPollingOfControlPoint(sessionInfo, controlPoint, miscInfo);
            }
            else
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerEngine::MessageToPoller Kan ikke finde K-Punkt {0}", objectOID);
            }
        }

        private void StartStopPollingOfControlPoint(dbSessionInfo sessionInfo, LDControlPoint controlPoint, int miscInfo)
        {
            // Goes through the static server components rather than the injected database factory.
            // The whole record, with its mappings and setups, is loaded so that Save can write it
            // back with only PollingAktiv changed. If the load fails, nothing happens.
            if (_0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.Controlpoint.Load(out dbKPunkt kPunkt, out dbLogOpsaetning logOpsaetning, out Dictionary<ushort, long> mappingA, out Dictionary<ushort, long> mappingB, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevels, controlPoint.OID).IsOk)
            {
                // miscInfo carries a PollerStateChangeType. An unknown value traces an error, but
                // the record is still saved with its flag unchanged.
                switch ((PollerStateChangeType)miscInfo)
                {
                    case PollerStateChangeType.StartPolling:
                        kPunkt.PollingAktiv = true;
                        break;
                    case PollerStateChangeType.StopPolling:
                        kPunkt.PollingAktiv = false;
                        break;
                    default:
                        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerEngine::StartStopPollingOfControlPoint - Ukendt PollerStateChangeType = {0}", miscInfo);
                        break;
                }
                _0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.Controlpoint.Save(kPunkt, logOpsaetning, mappingA, mappingB, alarmSetup, forcedSecurityLevels, sessionInfo, false, false);
            }
        }

        private void HandleStartStopPollingOfLocality(dbSessionInfo sessionInfo, long objectOID, int miscInfo)
        {
            if (PollerObjectsFinder.GetLocalityLiveData(objectOID, out ILocalityLiveData localityLiveData))
            {
                // The stored polling flag is saved first, then the live retry counter is reset to
                // 0. The reset happens even if the gateway record fails to load inside
                // StartStopPollingOfLocality.
                StartStopPollingOfLocality(sessionInfo, objectOID, miscInfo);
                localityLiveData.NumberOfRetryCalls = 0;
            }
            else
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerEngine::MessageToPoller - Kan ikke finde lokalitet {0}", objectOID);
            }
        }

        private void StartStopPollingOfLocality(dbSessionInfo sessionInfo, long objectOID, int miscInfo)
        {
            // Loads the gateway with its connector, modem setup and access code so that Save can
            // write them back with only PollingActive altered. A failed load changes nothing, and
            // an unknown miscInfo traces an error and saves the record unchanged.
            if (DataManipulation.Gateway.Load(out Gateway locality, out GatewayConnector gatewayConnector, out ModemSetup modemSetup, out DomainEncryptionAccessCode accessCode, out _, objectOID).IsOk)
            {
                switch ((PollerStateChangeType)miscInfo)
                {
                    case PollerStateChangeType.StartPolling:
                        locality.PollingActive = true;
                        break;
                    case PollerStateChangeType.StopPolling:
                        locality.PollingActive = false;
                        break;
                    default:
                        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerEngine::StartStopPollingOfLokality - Ukendt PollerStateChangeType = {0}", miscInfo);
                        break;
                }

                DataManipulation.Gateway.Save(locality, gatewayConnector, modemSetup, accessCode, sessionInfo, false, false);
            }
        }
        
        private void StartStopPollingOfTimePolledLocalityConnection(dbSessionInfo sessionInfo, long localityConnectionOID, int miscInfo)
        {
            // Any exception from the save is traced with the OID in hex and swallowed, so the
            // caller never sees the failure.
            try
            {
                StartStopPollingOfTimePolledLocalityConnection_exe(sessionInfo, localityConnectionOID, miscInfo);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Failed changing polling active for locality connection ({0}): {1}", false, 2, localityConnectionOID.ToHex(), e.Message));
            }
        }

        private void StartStopPollingOfTimePolledLocalityConnection_exe(dbSessionInfo sessionInfo, long localityConnectionOID, int miscInfo)
        {
            // Unlike the control point and locality paths, only the polling state is saved. An
            // unknown miscInfo becomes false here, so it stops polling instead of leaving the
            // state as it was.
            var pollingState = GetPollingActive(miscInfo);
            DataManipulation.GatewayConnector.SavePollingState(pollingState, localityConnectionOID, sessionInfo, true, true);            
        }        

        /// <summary>
        /// Maps StartPolling to true and StopPolling to false. Any other value, such as a number
        /// outside the enum, traces a warning and yields false.
        /// </summary>
        private static bool GetPollingActive(int miscInfo)
        {
            bool pollingActive;
            switch ((PollerStateChangeType)miscInfo)
            {
                case PollerStateChangeType.StartPolling:
                    pollingActive = true;
                    break;
                case PollerStateChangeType.StopPolling:
                    pollingActive = false;
                    break;
                default:
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Illigal PollerStateChangeType = {0}", false, 2, miscInfo));
                    pollingActive = false;
                    break;
            }
            return pollingActive;
        }        
    }
}
