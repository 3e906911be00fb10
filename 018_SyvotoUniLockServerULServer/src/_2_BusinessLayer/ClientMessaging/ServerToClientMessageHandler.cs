/*
 * Turns server-side events into client notifications: object and online status changes, polling
 * results, call statistics, logs, task progress, server start and stop, database maintenance and
 * log files. Each public Send method builds a payload and passes it with a ULNotificationType to
 * SendPollerClientMessage. That method raises SendingMessage and then fires the wrapped payload
 * through the client service events taken from the service-layer factory. Methods that read live
 * data lock it while copying fields into the payload and send only after the lock is released.
 * Composite methods such as SendConnectionAndOnlineStatus only chain the simpler ones.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.Enums.ExportDriverTestResult;
using ExportDriverTestResultMessage = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging
{
    public class ServerToClientMessageHandler : IServerToClientMessageHandler
    {
        #region Private Members

        /// <summary>
        /// The client service events are fetched from this factory on every send rather than once
        /// at construction.
        /// </summary>
        private readonly IServiceLayerFactory m_ServiceLayer;

        #endregion Private Members

        #region C'tor

        /// <summary>
        /// Creates an instance of <see cref="ServerToClientMessageHandler"/>.
        /// </summary>
        public ServerToClientMessageHandler(IServiceLayerFactory serviceLayer)
        {
            m_ServiceLayer = serviceLayer;
        }

        #endregion C'tor

        #region IServerToClientMessageHandler Members

        /// <summary>
        /// Is raised before actual sending of a server-to-client message takes place.
        /// </summary>
        public event Action<IPollerEventDataContainer> SendingMessage;

        #region Sendvin'

        public void SendLocalityConnectionStatus(long oid, Boolean pollingActive)
        {
            // The object type is derived from the OID itself, and the event is always reported as
            // PollingStateChanged.
            var objectChanged =
                ULPollerServerEventArgs.CreateForUpdatedObject(oid,
                                                               UniLockOID.GetTypeFromOID(oid),
                                                               ObjectChangedEvent.PollingStateChanged);
            SendPollerClientMessage(objectChanged.PollerData, ULNotificationType.ObjectChanged);
        }

        /// <summary>
        ///     Notifies clients about online status
        /// </summary>
        /// <param name="oid">OID of object (UniLockObject)</param>
        /// <param name="newOnlineStatus">Onlin status of locality.</param>
        /// <param name="isPolled">Notify if object is polled at this time</param>
        public void SendPollingOnlineStatus(long oid, IObjectOnlineStatus newOnlineStatus, Boolean isPolled)
        {
            // The incoming status is copied into a fresh object and stamped with the current local
            // time in ticks, so clients can order updates.
            var point = new ObjectOnlineStatus
                {
                    OnlineStatus = newOnlineStatus.OnlineStatus,
                    LastOnlineStatusExplicit = newOnlineStatus.LastOnlineStatusExplicit,
                    LastExplicitStatusChange = newOnlineStatus.LastExplicitStatusChange,
                    IsPolled = isPolled,
                    Ticks = DateTime.Now.Ticks,
                    ObjectOID = oid
                };
            SendPollerClientMessage(point, ULNotificationType.OnlineStatus);
        }

        public void SendPollingLocalStatus(ILocalityLiveData liveData)
        {
            // Starts from the type's default value; any field not set below keeps its default.
            ResultDataComportLocality resultDataArgs = default(ResultDataComportLocality);
            // Locking the live data keeps the locality OID and its connection-setup OID from one
            // consistent moment; the send itself happens outside the lock.
            lock (liveData)
            {
                resultDataArgs.OID = liveData.Locality.OID;
                resultDataArgs.ParentOID = liveData.Locality.ConnectionSetup.OID;
            }
            SendPollerClientMessage(resultDataArgs, ULNotificationType.ResultData);
        }

        public void SendPollingState(PollingStateEnum state)
        {
            var args = new PollingState
                {
                    CurrentState = state
                };
            SendPollerClientMessage(args, ULNotificationType.PollingState);
        }

        public void SendObjectChangedMessage(long oid, ObjectChangedEvent eventType)
        {
            // Unlike SendLocalityConnectionStatus, no object type is passed here, only the OID and
            // the event.
            var objectChanged = ULPollerServerEventArgs.CreateForUpdatedObject(oid, eventType);
            SendPollerClientMessage(objectChanged.PollerData, ULNotificationType.ObjectChanged);
        }

        public void SendAllObjectsChangedMessage(UniLockObjectType objectType, ObjectChangedEvent eventType)
        {
            // OID 0 combined with an object type is sent as AllObjectsChanged rather than as a
            // change to one object.
            var objectChanged = ULPollerServerEventArgs.CreateForUpdatedObject(0, objectType, eventType);
            SendPollerClientMessage(objectChanged.PollerData, ULNotificationType.AllObjectsChanged);
        }

        public void SendAreaViewChangedMessage(LDAreaSummary areaOverview, ObjectChangedEvent changeType)
        {
            var areaChanged = new AreaViewChanged
                {
                    OID = areaOverview.OID,
                    AreaSummary = areaOverview,
                    ObjectState = changeType
                };
            SendPollerClientMessage(areaChanged, ULNotificationType.AreaViewChanged);
        }

        public void SendPersonInAreaChangedMessage(LDAreaMonitoringPerson person, ObjectChangedEvent changeType)
        {
            var personChanged = new AreaMonitoringPersonChanged
                {
                    AreaMonitoringPerson = person,
                    ObjectState = changeType
                };
            SendPollerClientMessage(personChanged, ULNotificationType.AreaMonitoringPersonInAreaChanged);
        }

        public void SendExportDriverTestResult(ExportDriverTestResult testResult, String destination)
        {
            var args = new ExportDriverTestResultMessage
            {
                Result = testResult,
                Path = destination
            };
            SendPollerClientMessage(args, ULNotificationType.ExportDriverTestResult);
        }

        public void SendTaskProgressChanged(IAsyncTaskProgress progress)
        {
            // Task progress, completion, activity and alarm logs are forwarded as they are; only
            // the notification type differs.
            SendPollerClientMessage(progress, ULNotificationType.TaskProgressChanged);
        }

        public void SendTaskCompleted(IAsyncTaskCompleted completed)
        {
            SendPollerClientMessage(completed, ULNotificationType.TaskCompleted);
        }

        public void SendActivityLog(LogEventActivity activityActivityLogEvent)
        {
            SendPollerClientMessage(activityActivityLogEvent, ULNotificationType.ActivityLog);
        }

        public void SendAlarmLog(LogEventAlarm logEventAlarm)
        {
            SendPollerClientMessage(logEventAlarm, ULNotificationType.AlarmLog);
        }

        public void SendResetAlarmLog(LogEventAlarmReset logEventAlarmReset)
        {
            SendPollerClientMessage(logEventAlarmReset, ULNotificationType.AlarmLogReset);
        }

        public void SendPollAndCheckTime(ILocalityLiveData liveData)
        {
            PollingTimeStatus pollingStatus = default(PollingTimeStatus);

            // Poll time and check time are read under one lock so clients never get a pair from
            // two different updates.
            lock (liveData)
            {
                pollingStatus.OID = liveData.OID;
                pollingStatus.ParentOID = liveData.Locality.ConnectionSetup.OID;
                pollingStatus.PollTimeMS = liveData.PollingTime;
                pollingStatus.ChecktimeMS = liveData.CheckTime;
            }

            SendPollerClientMessage(pollingStatus, ULNotificationType.PollAndCheckTime);
        }

        public void SendPollingResult(IPollerEventDataContainer result)
        {
            SendPollerClientMessage(result, ULNotificationType.ResultData);
        }

        public void SendIOEvent(ResultDataIOEvent ioEvent)
        {
            SendPollerClientMessage(ioEvent, ULNotificationType.ResultData);
        }

        public void SendResultDataToClients(ResultDataControlpoint resultData)
        {
            SendPollerClientMessage(resultData, ULNotificationType.ResultData);
        }

        public void SendSoftwareUpdateState(FirmwareUpdateState firmwareUpdate)
        {
            SendPollerClientMessage(firmwareUpdate, ULNotificationType.SoftwareUpdate);
        }

        public void SendServerStarted()
        {
            // A ULPollerServerEventArgs argument selects the private overload that fires directly,
            // so SendingMessage is not raised for this message; the trace entry is written after
            // clients were notified.
            SendPollerClientMessage(new ULPollerServerEventArgs(), ULNotificationType.ServerStarted);
            SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Clients Notified", false, 2));
        }

        public void SendServerStopped(ClientNotification clientNotification)
        {
            // The client notification is wrapped in the event args and fired directly, which again
            // bypasses SendingMessage.
            SendPollerClientMessage(new ULPollerServerEventArgs(clientNotification), ULNotificationType.ServerStopped);
            SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Clients Notified", false, 2));
        }

        public void SendSystemInfoUpdated(SystemStatusInfo systemStatus)
        {
            // The result is already a ULPollerServerEventArgs, so this message also skips
            // SendingMessage.
            var systemInfo = ULPollerServerEventArgs.CreateForSystemStatus(systemStatus);
            SendPollerClientMessage(systemInfo, ULNotificationType.SystemInfoUpdated);
        }

        public void SendCallStatus(ILiveData liveData)
        {
            // A null live data sends nothing; SendLocalityCallAndOnlineStatus relies on this when
            // called with null.
            if (liveData == null)
            {
                return;
            }

            LocalityCallStatus locCallStatus = default(LocalityCallStatus);
            lock (liveData)
            {

                // Timed localities supply last-call duration and time; continuous ones only set
                // the polling type. Any other live data leaves the polling type at its default.
                if (liveData is LDLocalityTimed)
                {
                    var data = (LDLocalityTimed)liveData;

                    locCallStatus.LastCallDuration = data.LastCallDurationMS;
                    locCallStatus.LastCallTime = data.LastCallTime;
                    locCallStatus.LocalityPollingType = PollingMethod.Timed;
                }
                else if (liveData is LDLocalityContinuous)
                {
                    locCallStatus.LocalityPollingType = PollingMethod.Continuous;
                }

                // Retry timing and call counters exist only on locality live data. For connection
                // live data, only connect status, modem response and OID are filled.
                var loc = liveData as ILocalityLiveData;
                if (loc != null)
                {

                    locCallStatus.NextTry = loc.NextCallTry;
                    locCallStatus.NextCall = loc.NextPollingTime;
                    locCallStatus.NumberOfSuccessfulCalls = loc.NumberOfSuccessfulCalls;
                    locCallStatus.NumberOfFailedCalls = loc.NumberOfFailedCalls;
                    locCallStatus.NumberOfDisconnections = loc.NumberOfDisconnections;
                    locCallStatus.MaxNumbersOfRetryCalls = loc.MaxNumbersOfRetryCalls;
                    locCallStatus.NumberOfRetryCalls = loc.NumberOfRetryCalls;
                }
                locCallStatus.LastCallStatus = liveData.ConnectStatus;
                locCallStatus.LastModemResponse = liveData.LastModemResponse;
                locCallStatus.OID = liveData.OID;
            }
            SendPollerClientMessage(locCallStatus, ULNotificationType.ResultData);
        }

        public void SendPollingEvent(PollerEventNumber pollerEventNumber, long objectOID, bool isOffline, long parentOID, long grandParentOID)
        {
            PollingEvent pollEvent = default(PollingEvent);

            pollEvent.ObjectOID = objectOID;
            pollEvent.ParentOID = parentOID;
            pollEvent.GrandParentOID = grandParentOID;
            // The event number enum is sent as its unsigned integer value.
            pollEvent.EventID = (uint)pollerEventNumber;
            pollEvent.IsOffline = isOffline;

            SendPollerClientMessage(pollEvent, ULNotificationType.PollingEvent);
        }

        public void SendLocalityIPInfo(ILocalityLiveData liveData)
        {
            // The null-conditional chain yields null when the live data is null, its locality is
            // not LDLocalityIP, or the setup is missing; null differs from EthernetIP, so all of
            // those cases return without sending.
            if ((liveData?.Locality as LDLocalityIP)?.ConnectionSetup?.ConnectionMethod !=
                 LocalityConnectionMethod.EthernetIP)
            {
                return;
            }

            var ipLiveData = new ResultDataIPUnitSetup();
            // This cast cannot fail, because the check above only lets LDLocalityIP localities
            // through.
            var locality = (LDLocalityIP)liveData.Locality;

            // The lock is taken on the locality object, although the key and access-code statuses
            // are read from the live data in the same block.
            lock (locality)
            {
                ipLiveData.OID = locality.OID;
                ipLiveData.ParentOID = locality.ConnectionSetup.OID;

                ipLiveData.IPHostname = locality.Hostname;
                ipLiveData.IPAddress = locality.IPAddress;
                // The port is sent as text; for example, port 4001 becomes "4001".
                ipLiveData.IPPort = locality.IPPort.ToString();

                ipLiveData.EncryptionKeyStatus = liveData.EncryptionKeyStatus;
                ipLiveData.AccessCodeStatus = liveData.AccessCodeStatus;
            }

            SendPollerClientMessage(ipLiveData, ULNotificationType.ResultData);
        }

        public void SendLocalityConnectionIPInfo(ILocalityConnectionLiveData liveData)
        {
            // Returns when the live data is null or its connection setup is not an Ethernet setup,
            // so only IP connections are reported.
            if (liveData?.ConnectionSetup as ILocalityConnectionSetupEthernet == null)
            {
                return;
            }

            var ipLocalityConnection = (ILocalityConnectionSetupEthernet)liveData.ConnectionSetup;

            var ipLiveData = new ResultDataIPUnitSetup();
            lock (liveData)
            {
                ipLiveData.OID = liveData.OID;
                // Connections are reported with parent OID 0, unlike localities, which carry their
                // connection-setup OID.
                ipLiveData.ParentOID = 0;

                ipLiveData.IPHostname = ipLocalityConnection.Hostname;
                ipLiveData.IPAddress = ipLocalityConnection.IPAddress;
                ipLiveData.IPPort = ipLocalityConnection.IPPort.ToString();

                // Encryption key and access-code statuses are filled only for encrypted connection
                // live data; otherwise they keep the payload's defaults.
                var encryptionLocality = liveData as ILocalityConnectionLiveDataEncrypted;
                if (encryptionLocality != null)
                {
                    ipLiveData.EncryptionKeyStatus = encryptionLocality.EncryptionKeyStatus;
                    ipLiveData.AccessCodeStatus = encryptionLocality.AccessCodeStatus;
                }
            }

            SendPollerClientMessage(ipLiveData, ULNotificationType.ResultData);
        }

        public void SendConnectionAndOnlineStatus(ILocalityLiveData locality, ILocalityConnectionLiveData connection)
        {
            // The locality's call and online status are sent first, followed by the connection's
            // online status; a null argument only skips its own part.
            SendLocalityCallAndOnlineStatus(locality);
            SendLiveDataOnlineStatus(connection);
        }

        public void SendLocalityCallAndOnlineStatus(ILocalityLiveData locality)
        {
            // Call status goes out before online status; both calls return silently when the
            // locality is null.
            SendCallStatus(locality);
            SendLiveDataOnlineStatus(locality);
        }

        public void SendLiveDataOnlineStatus(ILiveData liveData)
        {
            if (liveData == null)
            {
                return;
            }
            // The live data's PollingAktiv flag becomes the IsPolled value of the online status
            // message.
            SendPollingOnlineStatus(liveData.OID, liveData.OnlineStatus, liveData.PollingAktiv);
        }

        public void SendControlUnitOnlineStatus(LDControlPoint kPunkt)
        {
            // For example, an Offline control point is reported as not polled, while any other
            // status counts as polled.
            SendPollingOnlineStatus(kPunkt.OID, kPunkt.OnlineStatus,
                                          // til enhed skal pollen være aktiv for at blive vist så også til grupper (dog skal poll uanset online/offline status vises)
                                          kPunkt.OnlineStatus.OnlineStatus != ULNodeStatus.Offline);
        }

        public void SendLogEventString(long objectOID, string eventString, long parentOID, long grandParentOID)
        {
            // Log event strings carry the current local time in ticks as their PC timestamp.
            var args = new LogEventString
                {
                    ObjectOID = objectOID,
                    ParentOID = parentOID,
                    GrandParentOID = grandParentOID,
                    EventString = eventString,
                    PC_TimeTick = DateTime.Now.Ticks
                };
            SendPollerClientMessage(args, ULNotificationType.LogEvent);
        }

        public void SendLocalityNotPolled(ILocalityCommunicationHandler comHandler)
        {
            // The handler name is wrapped in single quotes before the fixed text, and the parent
            // and grandparent OIDs are passed as 0.
            var text = "'" + comHandler.Name + "' polles ikke";
            SendLogEventString(comHandler.OID, text, 0, 0);
        }

        public void SendLocalityConnectionNotPolled(ILocalityConnectionLiveData connectionLiveData)
        {
            SendLogEventString(connectionLiveData.OID, GetLocalityConnectionNotPolledText(connectionLiveData), 0, 0);
        }

        public void SendLocalityConnectionNotPolledToLocality(ILocalityConnectionLiveData connectionLiveData, long localityOID)
        {
            // The same text is logged against the locality, with the connection's OID given as its
            // parent.
            SendLogEventString(localityOID, GetLocalityConnectionNotPolledText(connectionLiveData), connectionLiveData.OID, 0);
        }
        public void SendSqlServerObsolete(string versionName)
        {
            // Obsolete is always true here; this method only reports outdated SQL Server versions.
            var args = new SqlServerInfoMessage
                {
                    Obsolete = true,
                    VersionName = versionName,
                };
            SendPollerClientMessage(args, ULNotificationType.SqlServerInfoMessage);
        }

        /// <summary>
        /// Sends progress of database maintainance
        /// </summary>
        /// <param name="maintenanceProgress"></param>
        public void SendDatabaseMiaintenanceProgress(DatabaseMaintenanceProgress maintenanceProgress)
        {
            SendPollerClientMessage(maintenanceProgress, ULNotificationType.DatabaseMaintenanceProgress);
        }

        public void SendDatabaseMaintenanceFailed()
        {
            // An empty ULPollerServerEventArgs goes straight to the firing overload, so
            // SendingMessage is not raised.
            SendPollerClientMessage(new ULPollerServerEventArgs(), ULNotificationType.DatabaseMaintenanceFailed);
        }

        /// <summary>
        /// Send a notification to all clients about new/deleted log files
        /// </summary>
        /// <param name="setup"></param>
        public void SendAvailableLogFilesMessage(LogFileSetupBase setup)
        {
            var args = new AvailableLogFilesMessage
            {
                LogFileSetup = setup,
            };
            SendPollerClientMessage(args, ULNotificationType.AvailableLogfilesMessage);
        }

        /// <summary>
        /// Sends new log entry to all clients
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="token"></param>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void SendLogFileWriteMessage(LogFileSetupBase setup, LogFileToken token, long index, LogFileItem item)
        {
            var args = new LogFileWriteMessage
            {
                LogFileSetup = setup,
                LogFileToken = token,
                Index = index,
                LogFileItem = item,
            };
            SendPollerClientMessage(args, ULNotificationType.LogFileWriteMessage);
        }

        #endregion Sendvin'

        #endregion IServerToClientMessageHandler Members

        #region Private Methods

        /// <summary>
        /// Sends poller event to client
        /// </summary>
        /// <param name="clientMessage"></param>
        /// <param name="notificationType"></param>
        private void SendPollerClientMessage(IPollerEventDataContainer clientMessage, ULNotificationType notificationType)
        {
            // SendingMessage is raised synchronously before firing. If a handler throws, the
            // exception propagates and the message is never fired to clients.
            if (SendingMessage != null)
            {
                SendingMessage(clientMessage);
            }
            // Every container payload is wrapped in ULPollerServerEventArgs before being fired,
            // which is the only form the service events accept here.
            var args = new ULPollerServerEventArgs(clientMessage);
            SendPollerClientMessage(args, notificationType);
        }

        private void SendPollerClientMessage(ULPollerServerEventArgs message, ULNotificationType notificationType)
        {
            // Each send fires through the client service events returned by the factory at that
            // moment, tagged with the notification type.
            m_ServiceLayer.GetClientServiceEvents().Fire(notificationType, message);
        }

        /// <summary>
        /// Builds the same quoted-name text as SendLocalityNotPolled, but from the connection's
        /// name.
        /// </summary>
        private string GetLocalityConnectionNotPolledText(ILocalityConnectionLiveData connectionLiveData)
        {
            return "'" + connectionLiveData.Name + "' polles ikke";
        }

        #endregion Private Methods
    }
}
