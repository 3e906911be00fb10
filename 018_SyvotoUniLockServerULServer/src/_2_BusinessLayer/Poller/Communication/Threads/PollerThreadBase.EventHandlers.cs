/*
 * Wires this poller thread's handlers to the communication objects a driver factory hands out, and
 * handles what control units report back through them. Each Hook method has a matching Unhook
 * method that removes the same handlers. OnLocalityChanging and OnLocalityChanghed call
 * UnhookEvents and HookEvents around a locality change, so the subscriptions follow the factory's
 * current objects. A control-unit check reply first updates version info and checks the RAM
 * module, then compares checksums and queues resend messages, then fills in the PC-side checksums
 * and goes to clients. Checksum work on a control point is bracketed by
 * CalculateEffectiveRightsQueueHandler.StartNew and HandlingDone for its OID. Received log entries
 * are merged, given a person and port names, and passed to the activity log as one batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public abstract partial class PollerThreadBase : IPollerThreadBase, IEnumerable<ILocality>,
        IPollerThreadDataTransmitter, IComHandlerFinder, IThreadState
    {
        /// <summary>
        /// Removes the success and failure handlers from the locality communication handler the
        /// factory returns. A removal only takes effect for the same delegate targets that were
        /// added, so m_FailedConnectionHandler must still be the instance used when hooking.
        /// </summary>
        private void UnhookLocalityComHandlerEvents(IPollerDriverFactory factory)
        {
            var handler = factory.GetLocalityCommunicationHandler();
            handler.LocalityOpenAndVerified -= HandleLocalityConnectedSuccessfully;
            handler.FailedOpeningAndVerifyingLocality -= m_FailedConnectionHandler.HandleConnectionFailedToOpen;
        }

        /// <summary>
        /// Dial-up unit outcomes from the locality connection handler: success goes to
        /// HandleConnectionConnectedSuccessfully and failure to the shared
        /// m_FailedConnectionHandler. Each extra call without an unhook adds the handlers again, so
        /// each event would then run them once per call.
        /// </summary>
        private void HookLocalityConnectionComHandlerEvents(IPollerDriverFactory factory)
        {
            var handler = factory.GetLocalityConnectionCommunicationHandler();
            handler.DialupUnitOpenAndVerified += HandleConnectionConnectedSuccessfully;
            handler.FailedOpeningAndVerifyingDialupUnit += m_FailedConnectionHandler.HandleConnectionFailedToOpen;
        }

        /// <summary>
        /// Removes exactly the two handlers added by HookLocalityConnectionComHandlerEvents.
        /// </summary>
        private void UnhookLocalityConnectionComHandlerEvents(IPollerDriverFactory factory)
        {
            var handler = factory.GetLocalityConnectionCommunicationHandler();
            handler.DialupUnitOpenAndVerified -= HandleConnectionConnectedSuccessfully;
            handler.FailedOpeningAndVerifyingDialupUnit -= m_FailedConnectionHandler.HandleConnectionFailedToOpen;
        }

        /// <summary>
        /// Does nothing for a null factory. Otherwise the verification handler's LocalityChanging
        /// and LocalityChanged events get this thread's handlers, which tear down the subscriptions
        /// before a change and rebuild them after it.
        /// </summary>
        private void HookLocalityVerificationHandlerEvents(IPollerDriverFactory factory)
        {
            if (factory == null) return;
            var locality = factory.GetLocalityVerificationHandler();
            locality.LocalityChanging += OnLocalityChanging;
            locality.LocalityChanged += OnLocalityChanghed;
        }

        private void UnhookLocalityVerificationHandlerEvents(IPollerDriverFactory factory)
        {
            if (factory == null) return;
            var locality = factory.GetLocalityVerificationHandler();
            locality.LocalityChanging -= OnLocalityChanging;
            locality.LocalityChanged -= OnLocalityChanghed;
        }

        /// <summary>
        /// Raised before the locality changes. It passes the factory to UnhookEvents with false,
        /// and OnLocalityChanghed restores the subscriptions with the same argument once the change
        /// is done.
        /// </summary>
        private void OnLocalityChanging(IPollerDriverFactory factory)
        {
            UnhookEvents(factory, false);
        }

        private void OnLocalityChanghed(IPollerDriverFactory factory)
        {
            HookEvents(factory, false);
        }

        /// <summary>
        /// Only a protocol implementing IControlUnitProtocolWithEvents gets the four handlers for
        /// online, IO status, log entries and check replies. A null factory or any other protocol
        /// type returns without hooking anything.
        /// </summary>
        private void HookControlunitEvents(IPollerDriverFactory factory)
        {
            if (factory == null) return;
            if (!(factory.GetControlUnitProtocol() is IControlUnitProtocolWithEvents protocol)) return;
            protocol.Online += OnControlUnitOnline;
            protocol.IOStatusReceived += OnIOStatusReceived;
            protocol.LogEntriesReceived += OnLogEntriesReceived;
            protocol.ControlUnitCheck += OnControlUnitCheckReply;
        }

        private void UnhookControlunitEvents(IPollerDriverFactory factory)
        {
            // The null-conditional call and the as cast send a null factory and a protocol without
            // events to the same early return, matching the conditions in HookControlunitEvents.
            var protocol = factory?.GetControlUnitProtocol() as IControlUnitProtocolWithEvents;
            if (protocol == null) return;
            protocol.Online -= OnControlUnitOnline;
            protocol.IOStatusReceived -= OnIOStatusReceived;
            protocol.LogEntriesReceived -= OnLogEntriesReceived;
            protocol.ControlUnitCheck -= OnControlUnitCheckReply;
        }

        private void HookLocalityConnectionProtocolEvents(IPollerDriverFactory factory)
        {
            if (factory == null) return;
            // The connection protocol is cast directly, so one that does not implement
            // IDataReceiveProtocol throws InvalidCastException here instead of being skipped like
            // the locality protocol below.
            var dataReceiveProtocol = (IDataReceiveProtocol) factory.GetLocalityConnectionProtocol();
            var localityConnectionProtocol = factory.GetLocalityProtocol();

            dataReceiveProtocol.PollingResult += ServerToClientMessageHandler.SendPollingResult;
            dataReceiveProtocol.ConnectionInterrupted += m_FailedConnectionHandler.HandleConnectionInterupted;

            // Data relayed over the connection is forwarded into the locality protocol's
            // HandleReceivedData, so the locality protocol parses traffic that arrives through the
            // connection protocol.
            dataReceiveProtocol.RelayedDataReceived +=
                localityConnectionProtocol.HandleReceivedData;
        }

        /// <summary>
        /// Removes the three subscriptions made by HookLocalityConnectionProtocolEvents. The
        /// removals only match if the factory returns the same protocol objects it returned at hook
        /// time.
        /// </summary>
        private void UnhookLocalityConnectionProtocolEvents(IPollerDriverFactory factory)
        {
            if (factory == null) return;
            var dataReceiveProtocol = (IDataReceiveProtocol) factory.GetLocalityConnectionProtocol();
            var localityConnectionProtocol = factory.GetLocalityProtocol();

            dataReceiveProtocol.PollingResult -= ServerToClientMessageHandler.SendPollingResult;
            dataReceiveProtocol.ConnectionInterrupted -= m_FailedConnectionHandler.HandleConnectionInterupted;

            dataReceiveProtocol.RelayedDataReceived -=
                localityConnectionProtocol.HandleReceivedData;
        }

        /// <summary>
        /// The locality protocol reports polling results and broken connections itself where the
        /// connection protocol only passes the data through.
        /// </summary>
        private void HookLocalityProtocolEvents(IPollerDriverFactory factory)
        {
            // The pattern match skips a null factory, a null protocol and a protocol without
            // IDataReceiveProtocol alike, so nothing is cast or hooked in those cases.
            if (!(factory?.GetLocalityProtocol() is IDataReceiveProtocol localityProtocol)) return;
            localityProtocol.PollingResult += ServerToClientMessageHandler.SendPollingResult;
            localityProtocol.ConnectionInterrupted += m_FailedConnectionHandler.HandleConnectionInterupted;
        }

        private void UnhookLocalityProtocolEvents(IPollerDriverFactory factory)
        {
            // Uses the same conditions as the hook, so it removes the handlers in exactly the
            // cases where they were added.
            if (!(factory?.GetLocalityProtocol() is IDataReceiveProtocol localityProtocol)) return;
            localityProtocol.PollingResult -= ServerToClientMessageHandler.SendPollingResult;
            localityProtocol.ConnectionInterrupted -= m_FailedConnectionHandler.HandleConnectionInterupted;
        }

        private void OnControlUnitOnline(ushort lid)
        {
            // HandleControlUnitOnline runs only when three things hold: the LID resolves to a
            // control unit and its locality, polling is active at every level, and the unit is not
            // already marked Online. Repeated online events for a unit that is already online
            // therefore do nothing.
            if (PollerObjectsFinder
                .GetControlUnitAndLiveDataFromLID(lid, out var controlUnit, out var locality) &&
                GetPollingActive(locality, controlUnit) && controlUnit.OnlineStatus.OnlineStatus != ULNodeStatus.Online)
                HandleControlUnitOnline(controlUnit);
        }

        /// <summary>
        /// All three switches must be on. For example, a locality with PollingAktiv true and a
        /// control point with PollingAktiv true still count as inactive if the connection setup has
        /// PollingActive false. The connection setup is looked up by the OID of the locality's
        /// configured setup on every call.
        /// </summary>
        private bool GetPollingActive(ILocalityLiveData localityLiveData, LDControlPoint kpunkt)
        {
            var pollingActive = localityLiveData.PollingAktiv && kpunkt.PollingAktiv;
            var connectionSetup = m_PollerFactory.GetPollerObjectsFinder()
                .GetLocalityConnectionSetup(localityLiveData.Locality.ConnectionSetup.OID);
            var connectionPollingActive = connectionSetup.PollingActive;
            return pollingActive && connectionPollingActive;
        }

        private void OnIOStatusReceived(LDControlPoint controlUnit, byte statusInput, byte statusOutput,
            DateTime localityTime)
        {
            // Builds the event from the control unit's OID and the two raw status bytes exactly as
            // received.
            var ioEvent = new ResultDataIOEvent(controlUnit.OID, statusInput, statusOutput);

            // push nach unten durchleiten, von dort an client
            ServerToClientMessageHandler.SendIOEvent(ioEvent);

            // Local subscribers are notified after the clients. With no subscriber the
            // null-conditional skips the call.
            IOResultUpdated?.Invoke(ioEvent);
        }

        private void OnControlUnitCheckReply(ResultDataControlpoint resultData, DateTime localityTime)
        {
            // A reply for an OID the finder doesn't know is dropped here and never reaches the
            // clients.
            if (!PollerObjectsFinder.GetControlUnit(resultData.OID, out var oldControlUnitValues)) return;

            // Runs first because it may save new version data and recalculate the poller-side
            // drift checksum, which CheckChecksums then compares against.
            CheckVersionInfo(oldControlUnitValues, resultData);

            // RAM module was not found anymore (compared to the past)
            var validData = CheckRamNotInstalled(oldControlUnitValues, resultData);

            // validData from the RAM check only controls whether the key table checksum is
            // compared. The other checksums are handled either way.
            CheckChecksums(oldControlUnitValues, resultData, validData);

            // Runs after the comparison, so clients receive the PC-side values as they stand after
            // any recalculation, next to the unit's own values.
            FillPCChecksums(ref resultData);

            // push nach unten durchleiten, von dort an client
            ServerToClientMessageHandler.SendResultDataToClients(resultData);
        }

        /// <summary>
        /// A save happens on either of two triggers: the RAM-module case below, or any difference
        /// in software number, version, revision or PAL version. A save persists the data, updates
        /// the in-memory control point, notifies clients, recalculates drift and queues a Drift
        /// message.
        /// </summary>
        private void CheckVersionInfo(LDControlPoint oldControlUnitValues, ResultDataControlpoint resultData)
        {
            var doSave = false;
            // RAM module is found and reserved for use, but was never saved as installed in local configuration file
            if (!oldControlUnitValues.SetupValues.IsRamModuleInstalled && (resultData.PALVersion & 0x80) != 0x00 &&
                resultData.PALVersion != 0xFC)
            {
                // The condition needs three things: the unit is not yet flagged as having a RAM
                // module, bit 0x80 is set in PALVersion, and PALVersion is not exactly 0xFC. For
                // example, 0x81 qualifies, while 0xFC and 0x01 do not.
                oldControlUnitValues.SetupValues.IsRamModuleInstalled = true;

                // The reserved key count is set to the fixed value 0xFDE8 together with the flag.
                // doSave forces the save below even when no version field differs.
                oldControlUnitValues.SetupValues.NumberOfKeysReserved = 0xFDE8;

                doSave = true;
            }

            // SoftwareRevision goes to the DateTime tick constructor, so it is stored and compared
            // as a DateTime value.
            var revisionDateTime = new DateTime(resultData.SoftwareRevision);

            if (oldControlUnitValues.SoftwareNumber != resultData.SoftwareNumber ||
                oldControlUnitValues.Version != resultData.SoftwareVersion ||
                oldControlUnitValues.Revision != revisionDateTime ||
                oldControlUnitValues.PALVersion != resultData.PALVersion ||
                doSave)
            {
                // The database save comes before the in-memory update. If it throws, the stored
                // values stay old and the next reply detects the same difference again.
                ServerController.ServerComponents.DataRepository.SaveControlPointVersionInfo(resultData.OID,
                    resultData.SoftwareNumber, resultData.SoftwareVersion, revisionDateTime, resultData.PALVersion);

                oldControlUnitValues.SoftwareNumber = resultData.SoftwareNumber;
                oldControlUnitValues.Version = resultData.SoftwareVersion;
                oldControlUnitValues.Revision = revisionDateTime;
                oldControlUnitValues.PALVersion = resultData.PALVersion;

                ServerToClientMessageHandler.SendObjectChangedMessage(
                    oldControlUnitValues.OID, ObjectChangedEvent.Updated);
                // The drift checksum is recalculated from the control point after its version
                // fields were updated and becomes the poller-side value. The Drift message built
                // next, with 0 as its last argument, goes to this control point's locality queue.
                var pc = Engine.CalculateChecksumDrift(oldControlUnitValues);
                oldControlUnitValues.ChecksumDriftPoller = pc;
                var newMessage = new dbPollerMessage(PollerMessageType.Drift, oldControlUnitValues.LocalityOID,
                    oldControlUnitValues.OID, 0);

                AddSingleLocalityMessage(newMessage);
            }
        }

        private void FillPCChecksums(ref ResultDataControlpoint resultData)
        {
            // The control point is looked up again by OID. If it isn't found, resultData keeps
            // whatever PC-side values it already had.
            if (!PollerObjectsFinder.GetControlUnit(resultData.OID, out var door)) return;

            resultData.ChecksumOperationPC = door.ChecksumDriftPoller;
            // Several getters take the LS10 value as input, so the PC-side value sent to clients
            // can depend on what the unit reported.
            resultData.ChecksumSecLevelTablePC = door.GetChecksumSecurityLevelTimeTables(resultData.ChecksumSecLevelTableLS10);
            resultData.SecuritylevelTimetableExceptionsSupportIssue = door.GetSecurityLevelExceptionsSupportIssue(resultData.ChecksumSecLevelTableLS10);
            resultData.ChecksumKeyTablePC = door.ChecksumKeys;
            resultData.ChecksumTimeTableAndSpecDayCalendarPC = door.GetChecksumTimetable(resultData.ChecksumTimeTableAndSpecDayCalendarLS10);
            resultData.TimetableExceptionsSupportIssue = door.GetTimetableExceptionsSupportIssue(resultData.ChecksumTimeTableAndSpecDayCalendarLS10);
        }

        private void CheckChecksums(LDControlPoint oldControlUnitValues, ResultDataControlpoint resultData,
            bool validData)
        {
            // The four LS10 values are read up front. They are used only if the dirty checksums
            // can be refreshed and the unit is not busy.
            var ls10Checksums = GetLS10Checksums(resultData);

            // Returns without any comparison when the PC checksums are dirty and a new
            // effective-rights calculation could not be started for this OID.
            if (!UpdateDirtyChecksums(oldControlUnitValues)) return;

            // Both flags are computed before the pending check but only acted on inside it, so
            // while logs or messages are pending nothing is resent.
            var checksumTimetableIsWrong = IsChecksumTimetableWrong(oldControlUnitValues, ls10Checksums.Timetables);
            var checksumSecuritylevelTimetableIsWrong =
                IsChecksumSecuritylevelTimetableWrong(oldControlUnitValues, ls10Checksums.SecurityLevel);

            // Skipped while the control point has pending logs or messages, or while the unit
            // reports 0xFFFF as its drift checksum.
            if (!HasLogsOrMessagesPending(oldControlUnitValues) &&
                !IsLS10UpdatingChecksums(ls10Checksums.Drift))
            {
                // The LS10 drift is stored only inside this branch, so a reported 0xFFFF never
                // overwrites the last real value.
                oldControlUnitValues.ChecksumDriftLS10 = ls10Checksums.Drift;

                if (oldControlUnitValues.ChecksumDriftLS10 != oldControlUnitValues.ChecksumDriftPoller)
                {
                    OnChecksumDriftIsWrong(oldControlUnitValues);
                    // A security level table is sent only after a drift mismatch, and only when
                    // the unit reports a timetable number above 1.
                    SendSecurityLevelIfSwitchToTablesPerDoor(oldControlUnitValues, resultData);
                }

                if (checksumSecuritylevelTimetableIsWrong)
                    OnChecksumSecurityLevelTimetableIsWrong(oldControlUnitValues, ls10Checksums.SecurityLevel);

                // Both operands are bools, so & gives the same result as &&. The key table is
                // compared only when validData is true, that is, when the RAM module was not
                // reported lost.
                if ((ls10Checksums.Keys != oldControlUnitValues.ChecksumKeys) & validData)
                    OnChecksumKeysIsWrong(oldControlUnitValues, ls10Checksums.Keys);

                if (checksumTimetableIsWrong) OnChecksumTimeTableIsWrong(oldControlUnitValues, ls10Checksums.Timetables);
            }
        }

        /// <summary>
        /// Returns false only when the checksums are dirty and StartNew refuses this OID. A clean
        /// control point returns true without recalculating anything.
        /// </summary>
        private bool UpdateDirtyChecksums(LDControlPoint controlPoint)
        {
            if (controlPoint.ChecksumsAreDirty)
            {
                var newEffectiveRightsProcessStarted = CalculateEffectiveRightsQueueHandler.StartNew(controlPoint.OID);
                // this should probably just return without updating checksums because effective rights were still in calculation previously
                if (!newEffectiveRightsProcessStarted)
                    return false;

                // The finally block calls HandlingDone even if a calculation throws, so the OID is
                // not left blocked for later StartNew calls.
                try
                {
                    controlPoint.ChecksumDriftPoller = CalculateChecksumDrift(controlPoint);
                    controlPoint.ChecksumKeys = CalculateChecksumKeys(controlPoint);
                    CalculateChecksumSecurityLevel(controlPoint);
                    CalculateChecksumTimetables(controlPoint.OID,
                        out var checksumTimetables, out var checksumTimetableExceptions);

                    controlPoint.ChecksumTimetables = checksumTimetables;
                    controlPoint.ChecksumTimetableExceptions = checksumTimetableExceptions;

                    controlPoint.ChecksumSpecialdays = Engine.CalculateChecksumSpecialDays();

                    // The flag is cleared only after every calculation succeeded. An exception
                    // leaves it set, so the next reply tries again.
                    controlPoint.ChecksumsAreDirty = false;
                }
                finally
                {
                    CalculateEffectiveRightsQueueHandler.HandlingDone(controlPoint.OID);
                }
            }

            return true;
        }

        private void SendSecurityLevelIfSwitchToTablesPerDoor(LDControlPoint oldControlUnitValues,
            ResultDataControlpoint resultData)
        {
            // For example, timetable number 2 sends the security level table, while 0 or 1 sends
            // nothing.
            if (resultData.SecurityLevelTimetableNumber > 1)
                GenerateAndSendSecurityLevelString(oldControlUnitValues);
        }

        private void GenerateAndSendSecurityLevelString(LDControlPoint oldControlUnitValues)
        {
            // The message is built from the control point's security level timetable OID, its own
            // OID and its locality OID, and is queued like the other per-locality messages.
            var newMessage =
                m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(oldControlUnitValues.SecurityLevelTimetableOID,
                    oldControlUnitValues.OID, oldControlUnitValues.LocalityOID);
            AddSingleLocalityMessage(newMessage);
        }

        private LS10Checksums GetLS10Checksums(ResultDataControlpoint resultData)
        {
            // Collects the unit's four reported checksums under short names for the comparison
            // code.
            return new LS10Checksums
            {
                Keys = resultData.ChecksumKeyTableLS10,
                Timetables = resultData.ChecksumTimeTableAndSpecDayCalendarLS10,
                SecurityLevel = resultData.ChecksumSecLevelTableLS10,
                Drift = resultData.ChecksumOperationLS10
            };
        }

        private bool HasLogsOrMessagesPending(LDControlPoint oldControlUnitValues)
        {
            // Pending means either the control point's LogsPending flag is set or
            // PollerMessagesPending finds messages for this thread's OID, the locality and the
            // control point. Both flags are passed as true.
            return oldControlUnitValues.LogsPending || PollerMessagesPending(OID, oldControlUnitValues.LocalityOID,
                oldControlUnitValues.OID, true, true);
        }

        private static bool IsLS10UpdatingChecksums(ushort checksumDriftLS10)
        {
            // A drift value of 0xFFFF makes CheckChecksums skip every comparison. Any other value,
            // including 0, is compared normally.
            const ushort updatingChecksum = 0xFFFF;
            return checksumDriftLS10 == updatingChecksum;
        }

        private bool IsChecksumSecuritylevelTimetableWrong(LDControlPoint kpunkt, ushort checksumSecurityLevelLS10)
        {
            var error = false;
            // The PC-side value is derived with the unit's value as input, and any difference from
            // that value counts as wrong.
            if (kpunkt.GetChecksumSecurityLevelTimeTables(checksumSecurityLevelLS10) != checksumSecurityLevelLS10)
                error = true;
            return error;
        }

        private bool IsChecksumTimetableWrong(LDControlPoint kpunkt, ushort checksumTimetablesLS10)
        {
            var error = false;
            // Same rule as the security level check, applied to the timetable and special-day
            // calendar checksum.
            if (kpunkt.GetChecksumTimetable(checksumTimetablesLS10) != checksumTimetablesLS10)
                error = true;
            return error;
        }

        private bool CheckRamNotInstalled(LDControlPoint oldControlUnitValues, ResultDataControlpoint resultData)
        {
            var validData = true;

            // Only the combination of no RAM module in this reply's PALVersion and a setup flag
            // saying one is installed produces the log. The flag is left as it is, so each later
            // reply like this one logs again.
            if (!LDControlPoint.IsRamModuleFound(resultData.PALVersion) && oldControlUnitValues.SetupValues.IsRamModuleInstalled)
            {
                var log = CreatePollerLog(PollingLogNumber.RamModuleNotFound, oldControlUnitValues);

                log.AlarmType = AlarmTypes.Wait;

                LogCreator.SaveAndSendLog(log);

                // important to set this flag to prevent key table checksum calculation.
                // In practice the RAM module of a control unit has lost all its key table.
                validData = false;
            }

            return validData;
        }

        private void OnLogEntriesReceived(LDControlPoint kpunkt, List<dbLogEntry> logEntries)
        {
            // Entries are collected and handed to the activity log as one batch after the loop, in
            // the order they were accepted.
            var sendToActivityLogView = new List<dbLogEntry>();

            for (var i = 0; i < logEntries.Count; i++)
            {
                var logEntry = logEntries[i];

                // Each entry is tied to the control point before any merging, so merged entries
                // carry it as well.
                logEntry.AddControlPoint(kpunkt);

                // A first expanded entry starts a new buffer on the control point and is held back
                // rather than logged. Because the buffer lives on the control point, an expanded
                // log can span several received batches.
                if (logEntry.IsFirstExpandedLog)
                {
                    kpunkt.ExpandedLogEntries.Clear();
                    kpunkt.ExpandedLogEntries.Add(logEntry);
                }
                else
                {
                    var addToLog = true;
                    var logAddition = string.Empty;
                    if (logEntry.IsExpandedlogSuccessor)
                    {
                        // A successor that arrives with no buffered first entry is dropped.
                        if (kpunkt.ExpandedLogEntries.Count > 0)
                        {
                            kpunkt.ExpandedLogEntries.Add(logEntry);
                            dbLogEntry mergedLogEntry;
                            // When CheckExpandedLogs returns false, the successor stays buffered
                            // to wait for more entries. When it returns true, the merged entry
                            // replaces the current one and the buffer is cleared.
                            addToLog = kpunkt.CheckExpandedLogs(out mergedLogEntry, out logAddition);

                            if (addToLog)
                            {
                                logEntry = mergedLogEntry;
                                kpunkt.ExpandedLogEntries.Clear();
                            }
                        }
                        else
                        {
                            addToLog = false;
                        }

                    }
                    else
                        kpunkt.ExpandedLogEntries.Clear();

                    if (addToLog)
                    {
                        // A missing key code is looked up as 0. The person's name gets a suffix
                        // only when the merge produced an addition, so name A with addition 2
                        // becomes "A #2".
                        var person = GetPersonFromKeycode(logEntry.KeyCode ?? 0);
                        if (person != null)
                        {
                            logEntry.PersonOid = person.OID;
                            logEntry.UpdatedObject = person;
                            if (logAddition.Length > 0)
                                logEntry.PersonName = person.Name + " #" + logAddition;
                        }


                        // Only cabinet open and closed events get extra handling here. Every other
                        // log number passes through unchanged.
                        switch (logEntry.LogNumber)
                        {
                            case PollingLogNumber.ET_CabinetOpen:
                            case PollingLogNumber.ET_CabinetClosed:
                                PLPollerObject pollerObject = null;
                                if (logEntry.ControlPointOid.HasValue)
                                    Engine.PollerObjects.LoadPollerObject((uint)logEntry.ControlPointOid, out pollerObject);
                                // A null poller object stays null and skips the port naming. A
                                // loaded object of another type makes this direct cast throw.
                                var plcontrolPoint = (PLControlPoint)pollerObject;
                                if (plcontrolPoint != null)
                                {
                                    var inputport = logEntry.GetNumberValue(ElementNumberValues.InputPort);
                                    // The input port number is 1-based. Port 3 on a control point
                                    // with four ports reads InputPorts[2]. Port 0, a missing port
                                    // or a port above the count leaves the string unset. Open
                                    // renders the port as Activated and closed as Deactivated.
                                    if (inputport.HasValue && inputport.Value > 0 && inputport.Value <= plcontrolPoint.InputPorts.Count)
                                        logEntry.SetStringValue(ElementStringValues.InputPort, plcontrolPoint.InputPorts[(int)(inputport.Value - 1)].ToString(logEntry.LogNumber == PollingLogNumber.ET_CabinetOpen ? IOPortStatus.Activated : IOPortStatus.Deactivated));
                                }
                                break;
                        }
                        sendToActivityLogView.Add(logEntry);
                    }
                }
            }
            // Called even when nothing was accepted, with an empty list.
            m_ActivityLogFactory.GetActivityLogHandler().AddLogs(sendToActivityLogView);
        }

        private void OnChecksumDriftIsWrong(LDControlPoint kpunkt)
        {
            DebugInfo.AddMethodInfo();

            // For example, with LS10 at 0x1234, a stored PC value of 0x1234 and a new PC value of
            // 0x1250, this method writes the change log, queues a drift message and writes the
            // update log.
            var pc = CalculateChecksumDrift(kpunkt); //Berechnung der Pruefsumme PC Operation
            // A stored PC value of ushort.MaxValue, or one equal to the new value, produces no
            // change log.
            if (kpunkt.ChecksumDriftPoller != ushort.MaxValue && kpunkt.ChecksumDriftPoller != pc)
            {
                var newLog = CreatePollerLog(PollingLogNumber.NewOperationChecksumPC, kpunkt);
                newLog.ChecksumValueBefore = kpunkt.ChecksumDriftPoller;
                newLog.ChecksumValueAfter = pc;
                newLog.AddControlPoint(kpunkt);
                LogCreator.SaveAndSendLog(newLog);
            }
            // The write locks the control point object, the same object OnChecksumKeysIsWrong
            // locks for its key checksum.
            lock (kpunkt)
            {
                kpunkt.ChecksumDriftPoller = pc;
            }

            // The comparison uses the freshly stored PC value. A unit that already matches gets no
            // message.
            if (kpunkt.ChecksumDriftLS10 != kpunkt.ChecksumDriftPoller)
            {
                var newMessage = m_PollerMessageFactory.GetDriftMessage(kpunkt.OID, kpunkt.LocalityOID);
                AddSingleLocalityMessage(newMessage);

                var newLog = CreatePollerLog(PollingLogNumber.NewOperationChecksumPCSentMessageUpdate, kpunkt);
                newLog.ChecksumControlPoint = kpunkt.ChecksumDriftLS10;
                newLog.ChecksumPc = kpunkt.ChecksumDriftPoller;
                LogCreator.SaveAndSendLog(newLog);

                // In some cases the control point has reset itself due to checksum drift causing the drift to be calculated to 0
                // This situation causes a loop that keeps the control point stuck in the "offline" state and it cannot recover by itself.
                // To resolve this situation a control point validity calculation is made, for the poller and the ULClient.
                Engine.PopulateValiditySurveillance();
            }
        }

        /// <summary>
        /// This method runs inside the same StartNew and HandlingDone bracket as
        /// UpdateDirtyChecksums, and returns at once when StartNew refuses the OID. It recalculates
        /// the PC key checksum, logs a change, and on a mismatch with the unit rewrites the stored
        /// rights and queues a full key table.
        /// </summary>
        private void OnChecksumKeysIsWrong(LDControlPoint door, ushort checksumKeysLS10)
        {
            var newEffectiveRightsProcessStarted = CalculateEffectiveRightsQueueHandler.StartNew(door.OID);
            // this should probably just return without updating checksums because effective rights were still in calculation previously
            if (!newEffectiveRightsProcessStarted)
                return;

            try
            {
                var previousPcChecksumKeys = door.ChecksumKeys;
                lock (door)
                {
                    door.ChecksumKeys = CalculateChecksumKeys(door);
                }
                // ushort.MaxValue as the previous PC value suppresses the change log, as it does
                // for the drift checksum.
                if (previousPcChecksumKeys != ushort.MaxValue && previousPcChecksumKeys != door.ChecksumKeys)
                {
                    var newLog = CreatePollerLog(PollingLogNumber.NewKeyTableChecksumPC, door);
                    newLog.ChecksumValueBefore = previousPcChecksumKeys;
                    newLog.ChecksumValueAfter = door.ChecksumKeys;
                    newLog.AddControlPoint(door);
                    LogCreator.SaveAndSendLog(newLog);
                }

                if (checksumKeysLS10 != door.ChecksumKeys)
                {
                    // Loading and saving share one RepeatableRead transaction. Complete is reached
                    // only if both succeed, so an exception rolls back the save and skips the
                    // message and log below.
                    using (var scope = new TransactionScopeFactory().Get(IsolationLevel.RepeatableRead))
                    {
                        m_EffectiveAccessRightsRepository.LoadCalculatedEffectiveAccessRightsForControlPoint(door.OID,
                            out var rightHolders);
                        m_EffectiveAccessRightsRepository.SaveAllAccessRightsForControlPoint(rightHolders);

                        scope.Complete();
                    }

                    // The full key table message is queued only after the transaction has been
                    // disposed.
                    var newMessage = m_PollerMessageFactory.GetAllKeysMessage(door.OID, door.LocalityOID);
                    AddSingleLocalityMessage(newMessage);

                    var newLog = CreatePollerLog(PollingLogNumber.NewKeyTableChecksumPCSentMessageUpdate, door);
                    newLog.ChecksumControlPoint = checksumKeysLS10;
                    newLog.ChecksumPc = door.ChecksumKeys;
                    LogCreator.SaveAndSendLog(newLog);
                }
            }
            finally
            {
                // Runs even when the transaction, the message or the logging throws, so the OID is
                // released for the next StartNew.
                CalculateEffectiveRightsQueueHandler.HandlingDone(door.OID);
            }
        }
    }
}
