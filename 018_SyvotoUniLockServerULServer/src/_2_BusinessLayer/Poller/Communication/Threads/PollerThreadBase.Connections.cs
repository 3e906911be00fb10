/*
 * Turns queued poller messages into device transmissions and keeps clients informed about
 * connections, firmware installs and control-unit online state. Message handlers look up the
 * control unit through the poller objects finder, write a poller log and then call the locality
 * communication handler. The periodic checks compare freshly calculated checksums with the values
 * stored on each control unit, and they enqueue messages through AddSingleLocalityMessage only
 * when the values differ. Connection helpers report open, closing and closed states to clients
 * around each open or close. Event subscriptions on a handler's factory are removed before they
 * are added again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public abstract partial class PollerThreadBase : IPollerThreadBase, IEnumerable<ILocality>, IPollerThreadDataTransmitter, IComHandlerFinder, IThreadState
    {
        #region Pollerthread messages

        private CommunicationStatus SendSingleTimeTableException(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            // The log is written only when both the time table and the control unit are found, but
            // the transmission at the end of the method runs in either case.
            if (m_PollerFactory.GetPollerObjectsFinder().GetTimeTable(message.ObjectOID, out var timeTable) &&
                PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out var controlPoint))
            {
                var log = CreatePollerLog(PollingLogNumber.TimeTableOverFertileAccepted_15031, controlPoint);
                log.TimeTableName = timeTable.ObjectName;
                LogCreator.SaveAndSendLog(log);
            }
            // A SecondOID of 0 or above 50 is replaced with the number FindLS10ObjectNumber
            // returns for this time table on this control point. For example, 0 becomes 7 if the
            // lookup yields 7, and 12 is kept as it is. If the lookup fails, the old value stays,
            // and the change is made on the message object itself.
            if (message.SecondOID == 0 || message.SecondOID > 50)
            {
                if (FindLS10ObjectNumber(UniLockObjectType.TimeTable, message.ControlPointOID, message.ObjectOID, out byte number))
                {
                    message.SecondOID = number;
                }
            }

            return SendSingleTimeTableException(comHandler, message.ControlPointOID, message.ObjectOID);
        }

        private CommunicationStatus SendAllKeys(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            var communicationStatus = CommunicationStatus.Ok;
            // An unknown control unit leaves the status at Ok, so nothing is sent and no failure
            // is reported.
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out var controlUnit, out _))
            {
                CreatePollerLog(PollingLogNumber.TransmitAllKeys_15010, controlUnit, setAccessNumberToZero: true);
                communicationStatus = SendAllKeys(comHandler, controlUnit);
            }

            return communicationStatus;
        }

        private CommunicationStatus SendDriftString(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            // Unlike SendAllKeys, the drift string is sent even when the control unit lookup
            // fails; only the log depends on finding it.
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out var controlUnit, out _))
            {
                CreatePollerLog(PollingLogNumber.TransmitDriftString_15009, controlUnit, setAccessNumberToZero: true);
            }

            return SendDriftString(comHandler, message.ControlPointOID);
        }

        private CommunicationStatus SendRemoveAllPersons(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            var communicationStatus = CommunicationStatus.Ok;
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out var controlUnit, out _))
            {
                // The remove command goes out before the log is created, and the log is created
                // whatever status the send returns.
                communicationStatus = comHandler.GetControlUnitComHandler().SendRemoveAllPersons(controlUnit.LID);
                CreatePollerLog(PollingLogNumber.RemoveAllPersons_15003, controlUnit, setAccessNumberToZero: true);
            }

            return communicationStatus;
        }

        private CommunicationStatus SendRemovePerson(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            var communicationStatus = CommunicationStatus.Ok;
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out var controlUnit, out _))
            {
                // The client log line is sent before the removal, so clients see it even if the
                // send then fails.
                var logString = $"Sletter nøgle '{message.ObjectName}' i k-punkt '{controlUnit.Name}'";
                ServerToClientMessageHandler.SendLogEventString(controlUnit.OID, logString, comHandler.OID, OID);
                communicationStatus = comHandler.GetControlUnitComHandler().SendRemovePerson(controlUnit.LID, message.KeyCode);
            }
            else
            {
                // With no matching control unit the method returns Ok, and only this trace line
                // records the miss.
                Trace.WriteLine(DebugInfo.GetMethodInfo($"*** COULD NOT FIND CONTROL POINT WITH OID: {message.ObjectOID} and NAME:'{message.ObjectName}' ***", false));
            }

            return communicationStatus;
        }

        private void SendSpecialDayCalendar()
        {
            // The checksum is computed once and compared against every control unit in every
            // locality.
            var specialdayChecksum = Engine.CalculateChecksumSpecialDays();
            foreach (var locality in Localities)
            {
                foreach (var controlUnit in locality.ControlPoints)
                {
                    if (controlUnit.ChecksumSpecialdays != specialdayChecksum)
                    {
                        // The new checksum is stored before the message is queued, so the next
                        // pass will not queue it again even if the transmission later fails.
                        controlUnit.ChecksumSpecialdays = specialdayChecksum;
                        var msg = m_PollerMessageFactory.GetSpecialDayCalenderMessage(controlUnit.OID, locality.OID);
                        AddSingleLocalityMessage(msg);
                    }
                }
            }
        }

        private void SendTimetablesAndExceptions()
        {
            foreach (var locality in Localities)
            {
                foreach (var controlUnit in locality.ControlPoints)
                {
                    // Both time table checksums are recomputed, and a change in either one stores
                    // both values and queues the full time table message.
                    CalculateChecksumTimetables(controlUnit.OID, out var checksumTimetables, out var checksumTimetableExceptions);

                    // TimeTables
                    if (checksumTimetableExceptions != controlUnit.ChecksumTimetableExceptions || checksumTimetables != controlUnit.ChecksumTimetables)
                    {
                        controlUnit.ChecksumTimetableExceptions = checksumTimetableExceptions;
                        controlUnit.ChecksumTimetables = checksumTimetables;
                        var msg = m_PollerMessageFactory.GetAllTimeTablesMessage(controlUnit.OID, locality.OID);
                        AddSingleLocalityMessage(msg);
                    }

                    // Securitylevels
                    checksumTimetables = controlUnit.ChecksumSecuritylevel;
                    checksumTimetableExceptions = controlUnit.ChecksumSecurityLevelExceptions;
                    CalculateChecksumSecurityLevel(controlUnit);
                    if (checksumTimetables != controlUnit.ChecksumSecuritylevel || checksumTimetableExceptions != controlUnit.ChecksumSecurityLevelExceptions)
                    {
                        // Securitylevels
                        var msg = m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(controlUnit.SecurityLevelTimetableOID, controlUnit.OID, locality.OID);
                        AddSingleLocalityMessage(msg);

                        // Securitylevel exceptions
                        msg = m_PollerMessageFactory.GetSecurityLevelExceptionMessage(controlUnit.SecurityLevelTimetableOID, controlUnit.OID, locality.OID, 0);
                        AddSingleLocalityMessage(msg);
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private bool HasThreadAnyLocalities()
        {
            // Returns true while m_LocalityIndex is below the handler count, so an empty
            // ComHandlers list gives false for any non-negative index. The list is read without
            // taking its lock.
            return m_LocalityIndex < ComHandlers.Count;
        }

        private bool ThreadHasLocality(long localityOID)
        {
            // The lock keeps the scan consistent while other threads change ComHandlers.
            lock (ComHandlers)
            {
                if (ComHandlers.FirstOrDefault(loc => loc.OID == localityOID) != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ThreadHasKPunkt(long kPunktOID)
        {
            lock (ComHandlers)
            {
                foreach (var loc in ComHandlers)
                {
                    // SingleOrDefault throws if one locality holds two control units with the same
                    // OID.
                    if (loc.ControlUnits.SingleOrDefault(n => n.OID == kPunktOID) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void OpenConnectionToLocality_exe(ILocalityCommunicationHandler comHandler)
        {
            // With no localities nothing is opened. Otherwise clients are told first, and events
            // are rehooked before Open, so open and verification events reach fresh handlers.
            if (!HasThreadAnyLocalities())
            {
                return;
            }

            InformOpeningConnection(comHandler);
            UnhookAndHookEvents(comHandler);
            comHandler.Open();
        }

        protected void InformOpeningConnection(ICommunicationHandler comHandler)
        {
            SendConnectionInformation(comHandler, $"Åbner forbindelse til '{comHandler.Name}'", ConnectionStatus.Open);
        }

        protected void InformClosingConnection(ICommunicationHandler comHandler)
        {
            SendConnectionInformation(comHandler, $"Lukker forbindelse til '{comHandler.Name}'", ConnectionStatus.Close);
        }

        protected void InformClosedConnection(ICommunicationHandler comHandler)
        {
            SendConnectionInformation(comHandler, $"Forbindelse til '{comHandler.Name}' er lukket", ConnectionStatus.Closed);
        }

        private void SendConnectionInformation(ICommunicationHandler comHandler, string text, ConnectionStatus connectStatus)
        {
            // The log string is sent first, and the status is set on LiveData before
            // SendCallStatus so the call status clients receive already carries the new value.
            DebugInfo.AddMethodInfo("Open Connection");
            ServerToClientMessageHandler.SendLogEventString(comHandler.OID, text, OID, 0);
            comHandler.LiveData.ConnectStatus = connectStatus;
            ServerToClientMessageHandler.SendCallStatus(comHandler.LiveData);
        }

        private void CloseOldConnection(ILocalityLiveData liveData)
        {
            // Closing uses the handler looked up by the live data's OID, not the live data itself.
            var comHandler = GetLocalityCommunicationHandler(liveData.OID);
            CloseConnection(comHandler);
        }

        protected static bool IsLocalityConnected(CommunicationStatus connectStatus)
        {
            // Only ConnectLocality counts as connected; every other status gives false.
            return connectStatus == CommunicationStatus.ConnectLocality;
        }

        private bool LocalityHasKPunkt(ILocality locality, long controlUnitOid)
        {
            // OID 0 stands for no specific control unit and is treated as found without searching.
            if (controlUnitOid == 0) { return true; }
            var found = false;
            LDControlPoint controlUnit;
            lock (locality)
            {
                controlUnit = locality.ControlPoints.SingleOrDefault(kp => kp.OID == controlUnitOid);
            }
            if (controlUnit != null)
            {
                found = true;
            }
            return found;
        }

        private void StartQuickFirmwareUpload(ICommunicationHandlerFirmware comHandler, dbPollerMessage message)
        {
            // Nothing happens unless live data exists for the message's locality.
            if (m_PollerFactory.GetPollerObjectsFinder().GetLiveData(message.LocalityOID, out var liveData))
            {
                var fullSoftware = comHandler.GetFirmwareProtocol().GetUpdateFirmware();
                // The full software is kept on the message and passed on to the install message,
                // so installing is a separate queued step that runs only after a successful quick
                // upload.
                message.FullSoftware = fullSoftware;
                ServerToClientMessageHandler.SendLogEventString(liveData.OID,
                    $"Overførsel af revision {FormatUtils.FormatTime_YMD_Compact(fullSoftware.Revision.AsDatetime)} i gang.", OID, 0);
                if (comHandler.UploadFirmwareQuickly())
                {
                    AddSingleLocalityMessage(m_PollerMessageFactory.GetInstallFirmware(message.LocalityOID,
                                                                                       message.OperatorOID,
                                                                                       message.OperatorName,
                                                                                       message.ComputerName,
                                                                                       fullSoftware));
                }
            }
        }

        private void InstallFirmware(ICommunicationHandlerFirmware comHandler, dbPollerMessage message)
        {
            // Clients get the InstallationInitiated state before anything is sent to the device.
            var firmwareUpdateState = new FirmwareUpdateState();
            firmwareUpdateState.OID = message.LocalityOID;
            firmwareUpdateState.StatusNumber = SoftwareUpdateNumber.InstallationInitiated_FC30;
            firmwareUpdateState.FullSoftware = message.FullSoftware;
            ServerToClientMessageHandler.SendSoftwareUpdateState(firmwareUpdateState);

            // If no live data is found, the log falls back to OID 0 and an empty locality name.
            long localityOID = 0;
            string localityName = "";
            m_PollerFactory.GetPollerObjectsFinder().GetLiveData(message.LocalityOID, out var liveData);
            if (liveData != null)
            {
                localityOID = liveData.OID;
                localityName = liveData.Name;
            }
            var log = new dbLogEntry(0)
            {
                LocalityOid = localityOID,
                LocalityName = localityName,
                OperatorName = message.OperatorName,
                OperatorOid = message.OperatorOID,
            };

            // The revision text is added only when the revision date is not DateTime.MinValue.
            if (message.FullSoftware.Revision.AsDatetime != DateTime.MinValue)
            {
                log.ProgramRevision = string.Format("({0}{1} Rev.:{2})", message.FullSoftware.SoftwareType, message.FullSoftware.SoftwareNumber, FormatUtils.FormatTime_YMD(message.FullSoftware.Revision.AsDatetime));
            }

            // On success the device is logged, closed, given a pause by SleepThread(10000), then
            // reopened and checked. On failure only the error log is written.
            if (comHandler.InstallFirmware())
            {
                log.LogNumber = PollingLogNumber.SoftwareHasBeenInstalled_20012;
                LogCreator.SaveAndSendLog(log);
                ServerToClientMessageHandler.SendLogEventString(localityOID, "Installerer software.", OID, 0);
                // A CloseConnectionFailedException is caught so the pause and the reopen still run
                // after a failed close.
                try
                {
                    CloseConnection(comHandler);
                }
                catch (CloseConnectionFailedException)
                {
                }

                SleepThread(10000);

                OpenConnectionAndCheckUnit(comHandler);
            }
            else
            {
                log.LogNumber = PollingLogNumber.NewSoftwareError_20013;
                LogCreator.SaveAndSendLog(log);
            }
        }

        private void OpenConnectionAndCheckUnit(ICommunicationHandlerFirmware comHandler)
        {
            // Locality handlers are reopened and sent a check-unit request only if the open
            // succeeds. Locality-connection handlers go through CheckConnection, which opens,
            // checks and closes on its own. Any other handler type does nothing.
            if (comHandler is ILocalityCommunicationHandler locCom)
            {
                if (OpenConnectionToLocality(locCom))
                {
                    locCom.SendCheckUnit();
                }
            }
            else if (comHandler is ILocalityConnectionCommunicationHandler)
            {
                CheckConnection();
            }
        }

        protected void CheckConnection()
        {
            // Any exception is traced and not rethrown, so the caller's thread keeps running.
            try
            {
                CheckConnection_exe();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
        }

        protected void CheckConnection_exe()
        {
            ILocalityConnectionCommunicationHandler comHandler = null;
            try
            {
                // The handler and the locality handler whose events are rehooked both come from
                // this one call.
                comHandler = GetLocalityConnectionCommunicationHandler(out var locComHandler);

                InformOpeningConnection(comHandler);

                UnhookAndHookEvents(locComHandler);
                comHandler.Open(null);
                HandleCheckUnit(comHandler);
            }
            finally
            {
                // The finally block closes the connection and reports it to clients even when Open
                // or HandleCheckUnit throws, but only if the handler was obtained. The exception
                // still propagates to CheckConnection.
                if (comHandler != null)
                {
                    InformClosingConnection(comHandler);
                    CloseConnection(comHandler);
                    InformClosedConnection(comHandler);
                }
            }
        }

        protected CommunicationStatus RemoveAndSendPollerMessage(long localityOid, dbPollerMessage message, long messageKPunktOid)
        {
            // The message is removed before sending, so it leaves the queue whatever status the
            // send returns.
            RemoveMessage(message);
            return SendPollerMessage(localityOid, message);
        }

        private CommunicationStatus SendPollerMessage(long localityOid, dbPollerMessage message)
        {
            var comHandler = GetCommunicationHandler(localityOid);
            return DoSendPollerMessage(comHandler, message);
        }

        private ICommunicationHandler GetCommunicationHandler(long oid)
        {
            // The handler is chosen by the object type encoded in the OID. Any type other than
            // Locality or LocalityConnection gives null, which is passed to DoSendPollerMessage.
            switch (UniLockOID.GetTypeFromOID(oid))
            {
                case UniLockObjectType.Locality:
                    return GetLocalityCommunicationHandler(oid);

                case UniLockObjectType.LocalityConnection:
                    return GetLocalityConnectionCommunicationHandler(out _);
            }

            return null;
        }

        private void HandleControlUnitOnline(LDControlPoint kpunkt)
        {
            // The previous status is read first so the transitions below can be detected.
            var lastControlUnitStatus = kpunkt.OnlineStatus.OnlineStatus;
            kpunkt.OnlineStatus.OnlineStatus = ULNodeStatus.Online;

            // The online log is written only on a change from Offline. Any change to Online,
            // including one from Unknown, notifies clients, while a unit that was already Online
            // causes no traffic.
            if (lastControlUnitStatus == ULNodeStatus.Offline)
            {
                LogKPunktOnlineStatus(kpunkt, false);
            }

            if (lastControlUnitStatus != ULNodeStatus.Online)
            {
                ServerToClientMessageHandler.SendControlUnitOnlineStatus(kpunkt);
            }
        }

        private void SetAndLogControlUnitOffline(LDControlPoint controlUnit)
        {
            // The flag passed to the log is true only when the previous status was Unknown.
            // Clients are notified on every call, even if the unit was already offline.
            var statusChanged = controlUnit.OnlineStatus.OnlineStatus == ULNodeStatus.Unknown;
            controlUnit.OnlineStatus.OnlineStatus = ULNodeStatus.Offline;
            LogKPunktOnlineStatus(controlUnit, statusChanged);
            ServerToClientMessageHandler.SendControlUnitOnlineStatus(controlUnit);
        }

        private static bool IsLastCommunicationToControlUnitOffline(CommunicationStatus lastControlUnitCommunication)
        {
            // A response timeout or a ConnectControlUnit status means the last exchange with the
            // control unit failed.
            return lastControlUnitCommunication == CommunicationStatus.ResponseTimeOut ||
                   lastControlUnitCommunication == CommunicationStatus.ConnectControlUnit;
        }

        private static bool IsFirstTimeControlUnitOffline(LDControlPoint controlUnit)
        {
            // True while the unit has not yet been marked Offline, that is, while it is Online or
            // Unknown.
            return controlUnit.IsOnline() || controlUnit.IsStatusUnknown();
        }

        private void SaveMessageForOfflineKPunkt(dbPollerMessage message)
        {
            // Only broadcast messages with ControlPointOID 0 are copied; a message aimed at one
            // control point is ignored here.
            if (message.ControlPointOID == 0)
            {
                // Locks are taken in the order ComHandlers, then locality, then control unit. Any
                // other code taking these locks in a different order could deadlock with this
                // loop.
                lock (ComHandlers)
                {
                    foreach (var locality in Localities)
                    {
                        lock (locality)
                        {
                            foreach (var controlUnit in locality.ControlPoints)
                            {
                                lock (controlUnit)
                                {
                                    // Each unit whose status is neither Online nor Unknown gets
                                    // its own copy of the message, addressed to that unit's OID.
                                    if (controlUnit.OnlineStatus.OnlineStatus != ULNodeStatus.Online && controlUnit.OnlineStatus.OnlineStatus != ULNodeStatus.Unknown)
                                    {
                                        var newMessage = new dbPollerMessage(message)
                                        {
                                            ControlPointOID = controlUnit.OID
                                        };
                                        AddSingleLocalityMessage(newMessage);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool IsControlUnitAndLocalityOnline(LDControlPoint kpunkt, ILocalityLiveData locality)
        {
            return kpunkt.OnlineStatus.OnlineStatus == ULNodeStatus.Online && locality.OnlineStatus.OnlineStatus == ULNodeStatus.Online;
        }

        #endregion Private methods

        protected void UnhookAndHookEvents(ILocalityCommunicationHandler comHandler)
        {
            // Removing before adding means repeated opens never leave more than one subscription
            // of each handler on the factory.
            UnhookEvents(comHandler.Factory);
            HookEvents(comHandler.Factory);
        }

        private void HookEvents(IPollerDriverFactory factory, bool hookVerificationHandler = true)
        {
            HookLocalityComHandlerEvents(factory);
            HookLocalityConnectionComHandlerEvents(factory);
            HookLocalityConnectionProtocolEvents(factory);
            HookLocalityProtocolEvents(factory);
            HookControlunitEvents(factory);
            // The verification handlers are optional and are hooked only when the flag is true,
            // which is its default.
            if (hookVerificationHandler)
            {
                HookLocalityVerificationHandlerEvents(factory);
            }
        }

        private void UnhookEvents(IPollerDriverFactory factory, bool unhookVerificationHandler = true)
        {
            UnhookLocalityComHandlerEvents(factory);
            UnhookLocalityConnectionComHandlerEvents(factory);
            UnhookLocalityConnectionProtocolEvents(factory);
            UnhookLocalityProtocolEvents(factory);
            UnhookControlunitEvents(factory);
            if (unhookVerificationHandler)
            {
                UnhookLocalityVerificationHandlerEvents(factory);
            }
        }

        private void HookLocalityComHandlerEvents(IPollerDriverFactory factory)
        {
            // Each call adds another subscription, so this should run only after the matching
            // unhook, as UnhookAndHookEvents does.
            factory.GetLocalityCommunicationHandler().LocalityOpenAndVerified += HandleLocalityConnectedSuccessfully;

            // Failed open or verification events go to m_FailedConnectionHandler rather than to
            // this thread.
            factory.GetLocalityCommunicationHandler().FailedOpeningAndVerifyingLocality += m_FailedConnectionHandler.HandleConnectionFailedToOpen;
        }
    }
}
