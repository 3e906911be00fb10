/*
 * Drives one poll cycle of a poller thread: checking a locality and its connection unit, checking
 * and polling control units, and sending queued poller messages to them. CheckLocality checks the
 * connection handler first and the locality second. After each successful check, HandleCheckUnit
 * sends that unit's pending messages and then runs the firmware step. CheckAndSendMessages and
 * SendMessagesForUnit take messages one at a time from PollerMessageHandler and send them until
 * none are left or a send fails. Effective access rights are committed in a repeatable-read
 * transaction before they are applied to the engine. The task index, the control point index, the
 * retry count and both stopwatches are reset together by ResetTimersAndCounters.
 */
using TransactionScopeFactory = Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes.TransactionScopeFactory;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using System.Transactions;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Threading;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Tracing;
using Timer = System.Timers.Timer;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    #region Using Declarations

    #endregion

    // ReSharper disable AssignNullToNotNullAttribute

    /// <summary>
    /// Base class for polling
    /// </summary>
    public abstract partial class PollerThreadBase :
        IPollerThreadBase
    {
        #region Protected Methods

        /// <summary>
        /// Checks the locality.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <returns>The Status of the communication</returns>
        protected CommunicationStatus CheckLocality(ILocalityCommunicationHandler comHandler)
        {

            // Both flags are captured before any check runs, so a change caused by the checks can
            // be found at the end and reported to clients in a single message.
            var status = CommunicationStatus.Success;
            var wasOnline = comHandler.LiveData.IsOnline();
            var wasPolling = comHandler.LiveData.PollingAktiv;
            // When the locality can't be checked, only its local status is pushed to clients and
            // no unit is contacted, so the returned status stays Success.
            if (comHandler.IsLocalityCheckable())
            {
                // The offline flag sent with this event comes from the engine's poller object for
                // the locality. It is also true when that object no longer exists.
                ServerToClientMessageHandler.SendPollingEvent(PollerEventNumber.Offline, comHandler.OID, IsPollerObjectOffline(comHandler.OID), comHandler.Locality.ConnectionSetup.OID);

                // The connection unit is checked before the locality. If the connection answers
                // Offline, the locality check is skipped and Offline is returned. Any other status
                // lets the locality's own result replace it.
                status = HandleCheckUnit(comHandler.Factory.GetLocalityConnectionCommunicationHandler());
                if (status != CommunicationStatus.Offline)
                {
                    status = HandleCheckUnit(comHandler);
                }
            }
            else
            {
                ServerToClientMessageHandler.SendPollingLocalStatus(comHandler.LiveData);
            }

            // Clients get an online-status message only when a flag actually changed. For example,
            // wasOnline true with IsOnline() now false sends one message; no change sends none.
            if (wasOnline != comHandler.LiveData.IsOnline() || wasPolling != comHandler.LiveData.PollingAktiv)
            {
                ServerToClientMessageHandler.SendLiveDataOnlineStatus(comHandler.LiveData);
            }
            return status;
        }

        /// <summary>
        /// Serves both the connection handler and the locality handler through
        /// ICommunicationHandlerFirmware. On Success it sends all of the unit's pending messages
        /// and then runs the firmware upload. On Offline it reports the interruption to the
        /// failed-connection handler. Any other status is returned with no side effect.
        /// </summary>
        private CommunicationStatus HandleCheckUnit(ICommunicationHandlerFirmware comHandler)
        {
            var status = comHandler.SendCheckUnit();
            if (status == CommunicationStatus.Success)
                {
                    SendMessagesForUnit(comHandler.OID);
                    comHandler.UploadFirmware();
                }

                if (status == CommunicationStatus.Offline)
                {
                    m_FailedConnectionHandler.HandleConnectionInterupted(comHandler.LiveData);
                }
            return status;
        }

        /// <summary>
        /// Passes this thread's OID as the connection OID and the unit's oid as the locality OID,
        /// with no control point, so only messages for the unit itself are picked.
        /// </summary>
        private void SendMessagesForUnit(long oid)
        {
            var status = CommunicationStatus.Success;
            // Starting at Success makes the loop run at least once. The loop ends at the first
            // send that doesn't return Success, or when no message is left.
            while (status == CommunicationStatus.Success)
            {
                if (GetNextMessage(OID, oid, null, out var pollerMessage, out var kpunktOID))
                {
                    status = RemoveAndSendPollerMessage(oid, pollerMessage, kpunktOID);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Marks the locality as not polled and informs the clients
        /// </summary>
        /// <param name="comHandler"></param>
        protected void HandleLocalityPollingNotActive(ILocalityCommunicationHandler comHandler)
        {
            // The guard keeps repeat calls quiet: once the status is PollingDisabled, later calls
            // neither log nor notify clients again.
            if (comHandler.LiveData.OnlineStatus.OnlineStatus != ULNodeStatus.PollingDisabled)
            {
                LogPollingStoppedOfLocality(comHandler.Locality);
                comHandler.LiveData.OnlineStatus.OnlineStatus = ULNodeStatus.PollingDisabled;
                ServerToClientMessageHandler.SendLocalityNotPolled(comHandler);
                ServerToClientMessageHandler.SendConnectionAndOnlineStatus(comHandler.LiveData, comHandler.GetLocalityConnectionCommunicationHandler().LiveData);
            }
        }

        /// <summary>
        /// Sends log for stopped polling of locality
        /// </summary>
        /// <param name="locality"></param>
        protected void LogPollingStoppedOfLocality(ILocality locality)
        {
            // The entry is created unsaved, so the gateway can be attached and the entry hidden
            // before the single save-and-send below.
            var logEntry = CreatePollerLog(PollingLogNumber.PollingOfLocalityDiabled, saveLog: false);
            logEntry.AddGateway(locality);
            logEntry.ShowLog = false;
            LogCreator.SaveAndSendLog(logEntry);
        }


        /// <summary>
        /// Set that next action is to check locality for connections etc.
        /// </summary>
        protected void SetNextTaskToCheckLocality()
        {
            // -1 makes the locality check the next step, whatever task index the cycle had
            // reached. ResetTimersAndCounters relies on this.
            m_TaskIndex = -1;
        }

        /// <summary>
        /// Clients are told that a check of this unit has started before the check command goes
        /// out. The event carries the unit's engine offline flag, the locality OID and this
        /// thread's OID. The check status is returned unchanged.
        /// </summary>
        protected CommunicationStatus CheckControlUnit(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt)
        {
            ServerToClientMessageHandler.SendPollingEvent(PollerEventNumber.ControlUnitPolledStart, kpunkt.OID, IsPollerObjectOffline(kpunkt.OID), comHandler.Locality.OID, OID);
            return SendKPunktCheck(comHandler, kpunkt);
        }

        /// <summary>
        /// Recalculates drift checksum if neccesary
        /// </summary>
        /// <param name="controlPoint"></param>
        protected void RecalculateDriftChecksumIfRequested(LDControlPoint controlPoint)
        {
            // The checksum is calculated outside the lock. Only storing the result and clearing
            // the request flag happen under the control point's lock, so both change together.
            if (controlPoint.NeedChecksumDrift)
            {
                var newChecksum = CalculateChecksumDrift(controlPoint);
                lock (controlPoint)
                {
                    controlPoint.ChecksumDriftPoller = newChecksum;
                    controlPoint.NeedChecksumDrift = false;
                }
            }
        }

        /// <summary>
        /// Recalculates effective rights if neccesary
        /// </summary>
        /// <param name="controlPoint"></param>
        protected void SyncEffectiveRightsIfDirty(LDControlPoint controlPoint)
        {
            if (!controlPoint.AccessRightsDirty)
                 return;
            // If the queue handler does not start handling for this OID, nothing is done and
            // AccessRightsDirty stays set, so a later call tries again.
            if (!CalculateEffectiveRightsQueueHandler.StartNew(controlPoint.OID))
            {
                return;
            }
            try
            {
                List<dbEffektivAdgangsRettighed> effectiveAccessRightsListNewOrChanged;
                List<dbEffektivAdgangsRettighed> effectiveAccessRightsListAlreadyMarkedForDeletion;
                // The change calculation, the deletions and the saves share one repeatable-read
                // transaction. If the calculation doesn't return Fine, the return leaves the using
                // block without Complete, so nothing is committed and the dirty flag stays set.
                using (var scope = new TransactionScopeFactory().Get(IsolationLevel.RepeatableRead))
                {
                    if (m_EffectiveAccessRightsRepository.CalculateEffectiveAccessRightsChanges(controlPoint.OID,
                            out effectiveAccessRightsListNewOrChanged,
                            out effectiveAccessRightsListAlreadyMarkedForDeletion) != UniLockDBResultEnums.Fine)
                        return;
                    m_EffectiveAccessRightsRepository.BulkDeleteMarkEffectiveAccessRights(effectiveAccessRightsListAlreadyMarkedForDeletion);
                    m_EffectiveAccessRightsRepository.BulkSaveChangedEffectiveAccessRights(
                        effectiveAccessRightsListNewOrChanged);
                    scope.Complete();
                }
                // The engine is updated only after the commit. Removed rights are applied first,
                // then the control point's used time tables are recalculated, then new or changed
                // rights are added. After that, messages are completed and the dirty flag is
                // cleared last.
                EngineDeleteEffectiveAccessRights(effectiveAccessRightsListAlreadyMarkedForDeletion);
                Engine.CalculateUsedTimeTablesForControlPoint(controlPoint.OID);
                EngineAddedEffectiveAccessRights(effectiveAccessRightsListNewOrChanged);
                PollerMessageHandler.CompleteAllMessages();
                controlPoint.AccessRightsDirty = false;
            }
            catch (Exception ex)
            {
                // The exception is traced and not rethrown. Because the flag is cleared only on
                // full success, a failure leaves the control point dirty for a retry.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }
            finally
            {
                // Releases the OID in the queue handler on every path that got past StartNew,
                // including the early return inside the transaction.
                CalculateEffectiveRightsQueueHandler.HandlingDone(controlPoint.OID);
            }
        }

        /// <summary>
        /// Each right that was deleted in the database is withdrawn from the engine, which is
        /// ChangeAccessRight with false.
        /// </summary>
        private void EngineDeleteEffectiveAccessRights(
            List<dbEffektivAdgangsRettighed> deletedEffectiveAccessRights)
        {
            foreach (var effektivAdgangsRettighed in deletedEffectiveAccessRights)
            {
                Engine.ChangeAccessRight(effektivAdgangsRettighed, false);
            }
        }

        /// <summary>
        /// Each new or changed right is granted in the engine, which is ChangeAccessRight with
        /// true.
        /// </summary>
        private void EngineAddedEffectiveAccessRights(
            List<dbEffektivAdgangsRettighed> newEffectiveAccessRightsList)
        {
            foreach (var effektivAdgangsRettighed in newEffectiveAccessRightsList)
            {
                Engine.ChangeAccessRight(effektivAdgangsRettighed, true);
            }
        }

        /// <summary>
        /// Checks the control point online status.
        /// </summary>
        /// <param name="localityOID">The locality oid.</param>
        /// <param name="kpunkt">The kpunkt.</param>
        /// <param name="sendStatus">The send status.</param>
        /// <returns></returns>
        protected bool CheckIfControlPointIsOffline(long localityOID, LDControlPoint kpunkt, CommunicationStatus sendStatus)
        {
            // Resolves the locality's communication handler from its OID and uses the overload
            // below.
            var comHandler = GetLocalityCommunicationHandler(localityOID);

            return CheckIfControlPointIsOffline(comHandler, kpunkt, sendStatus);
        }

        /// <summary>
        /// Returns true only when this call marks the control point offline, so a point that is
        /// already offline returns false.
        /// </summary>
        protected bool CheckIfControlPointIsOffline(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt, CommunicationStatus lastControlUnitCommunication)
        {
            DebugInfo.AddMethodInfo(kpunkt.Name + ": " + lastControlUnitCommunication, true);
            var controlPointWentOffline = false;

            // The conditions short-circuit, so CheckLocality contacts units only after an offline
            // result for a unit that isn't offline yet. A unit is blamed only if its locality
            // answers. For example, Offline, first time, locality Success and online gives true; a
            // locality check returning Offline gives false.
            if (IsLastCommunicationToControlUnitOffline(lastControlUnitCommunication) &&
                IsFirstTimeControlUnitOffline(kpunkt) &&
                IsLocalityConnected(CheckLocality(comHandler)) &&
                comHandler.LiveData.IsOnline())
            {                
                SetAndLogControlUnitOffline(kpunkt);
                controlPointWentOffline = true;
            }

            return controlPointWentOffline;
        }

        protected bool IsEncryptionValid(ILocalityCommunicationHandler comHandler)
        {
            // Both the locality's and its connection unit's encryption must be valid. Only then
            // are clients informed through the invalid-status handler and true returned.
            if (comHandler.LiveData.IsEncryptionValid() && comHandler.GetLocalityConnectionCommunicationHandler().LiveData.IsEncryptionValid())
            {
                m_InvalidStatusHandler.SendInfoToClients(comHandler.LiveData);
                return true;
            }


            return false;
        }

        protected CommunicationStatus SendTimeToLocality(ILocalityCommunicationHandler comHandler)
        {
            return comHandler.SendTimeLocality();
        }

        /// <summary>
        /// Sends the control unit poll.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="kPunkt"></param>
        protected CommunicationStatus SendControlUnitPoll(ILocalityCommunicationHandler comHandler, LDControlPoint kPunkt)
        {
            DebugInfo.AddMethodInfo("Polling Controlunit " + kPunkt.Name, true);
            // Polls and checks are sent through the control-unit handler taken from the locality
            // handler. The resulting status is returned unchanged.
            return comHandler.GetControlUnitComHandler().SendPollControlUnit(kPunkt);
        }

        /// <summary>
        /// Sends the k punkt check.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="kPunkt">The k punkt.</param>
        protected CommunicationStatus SendKPunktCheck(ILocalityCommunicationHandler comHandler, LDControlPoint kPunkt)
        {
            DebugInfo.AddMethodInfo("Checking Controlunit " + kPunkt.Name, true);
            return comHandler.GetControlUnitComHandler().SendCheckControlUnit(kPunkt);
        }

        /// <summary>
        /// Sends the time to cu.
        /// </summary>
        /// <param name="comHandler"></param>
        protected CommunicationStatus SendTimeToControlUnits(ILocalityCommunicationHandler comHandler)
        {
            return comHandler.GetControlUnitComHandler().SendTimeControlUnit();
        }

        /// <summary>
        /// Resets the counters.
        /// </summary>
        protected void ResetTimersAndCounters(ILocalityLiveData liveData)
        {
            // Puts the thread back at the start of a cycle: no retries, both stopwatches at zero,
            // the locality check next, and control point checks from the first index.
            liveData.NumberOfRetryCalls = 0;
            StartTimers();
            SetNextTaskToCheckLocality();
            ControlPointCheckIndex = 0;
        }

        /// <summary>
        /// Starts the polling time timer and the check time timer
        /// </summary>
        protected void StartTimers()
        {
            // New Stopwatch instances replace the old ones, so both elapsed times restart from
            // zero at the same moment.
            PollingTimeTimer = Stopwatch.StartNew();
            m_CheckTimeTimer = Stopwatch.StartNew();
        }

        /// <summary>
        /// Sleeps the thread.
        /// </summary>
        /// <param name="timeMSec">The time m sec.</param>
        protected void SleepThread(int timeMSec)
        {
            // A negative duration, such as a remaining wait of -50 ms, is clamped to 0 before it
            // reaches the run handler.
            if (timeMSec < 0)
            {
                timeMSec = 0;
            }
            m_RunHandler.Sleep(timeMSec);
        }

        /// <summary>
        /// Removes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void RemoveMessage(dbPollerMessage message)
        {
            PollerMessageHandler.RemoveMessage(message);
        }

        /// <summary>
        /// Gets the next message.
        /// </summary>
        /// <param name="connectionOID">The connection OID.</param>
        /// <param name="localityOID">The locality OID.</param>
        /// <param name="kPunkt"></param>
        /// <param name="message">The message.</param>
        /// <param name="kpunktOID">The kpunkt OID.</param>
        /// <returns>True when pollerMessage pending</returns>
        protected bool GetNextMessage(long connectionOID, long localityOID, LDControlPoint kPunkt, out dbPollerMessage message, out long kpunktOID)
        {
            return PollerMessageHandler.GetNextMessage(connectionOID, localityOID, kPunkt, out message, out kpunktOID);
        }

        /// <summary>
        /// Pollers the messages pending.
        /// </summary>
        /// <param name="connectionOID">The connection OID.</param>
        /// <param name="localityOID"></param>
        /// <param name="kpunktOID">The kpunkt OID.</param>
        /// <param name="includeUncompleted"></param>
        /// <param name="includeBroadcast"></param>
        /// <returns></returns>
        protected bool PollerMessagesPending(long connectionOID, long localityOID, long kpunktOID, bool includeUncompleted, bool includeBroadcast = false)
        {
            return PollerMessageHandler.PollerMessagesPending(connectionOID, localityOID, kpunktOID, includeUncompleted, includeBroadcast);
        }

        /// <summary>
        /// Checks whether a poller object is offline or not deleted
        /// </summary>
        /// <param name="oid">The oid</param>
        /// <returns>True if poller object in engine is offline or if poller object does not exist anymore</returns>
        protected bool IsPollerObjectOffline(long oid)
        {
            // Short-circuit: the status is read only when the load succeeded, so a poller object
            // missing from the engine counts as offline.
            return
                !Engine.PollerObjects.LoadPollerObject(oid, out var plpObject) || plpObject.OnlineStatus == ULNodeStatus.Offline;
        }

        /// <summary>
        /// Create a log entry using the log creator
        /// </summary>
        protected dbLogEntry CreatePollerLog(PollingLogNumber logNumber,
            LDControlPoint controlPoint = null, LDPerson person = null, bool saveLog = true, bool sendLog = false, AlarmTypes alarmType = AlarmTypes.None, bool setAccessNumberToZero = false)
        {
            if (!setAccessNumberToZero)
            {
                // Without the zeroed key number, the save and send flags are passed straight to
                // the log creator.
                return LogCreator.CreatePollerLog(logNumber,
                    controlPoint, person, saveLog, sendLog, alarmType);
            }

            // A log for all of a unit's keys at once carries key (access) number 0; it is set
            // before the entry is saved and sent.
            var logEntry = LogCreator.CreatePollerLog(logNumber, controlPoint, person, false, false, alarmType);
            logEntry.KeyNumber = 0;
            // Either flag leads to a combined save-and-send. For example, saveLog true with
            // sendLog false still calls SaveAndSendLog.
            if (saveLog || sendLog)
            {
                LogCreator.SaveAndSendLog(logEntry);
            }
            return logEntry;
        }

        /// <summary>
        /// Saves and sends log entry for an online locality
        /// </summary>
        /// <param name="liveData"></param>
        protected void LogLocalityOnline(ILocalityLiveData liveData)
        {
            var logEntry = CreatePollerLog(PollingLogNumber.PolledOnlineLocality);
            logEntry.AddGateway(liveData.Locality);
            LogCreator.SaveAndSendLog(logEntry);
        }

        /// <summary>
        /// Do send a pollerMessage.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="message">The pollerMessage.</param>
        protected CommunicationStatus DoSendPollerMessage(ICommunicationHandler comHandler, dbPollerMessage message)
        {
            var status = CommunicationStatus.Success;

            // Ensure saving of the pollerMessage.
            // Store message in DB before sending
            // Otherwise we need to do this under a transaction .. and that is not feasible here.
            SaveMessageForOfflineKPunkt(message);

            // Most cases cast the handler to ILocalityCommunicationHandler with `as`, and the
            // firmware cases cast it to ICommunicationHandlerFirmware. Types not listed, and both
            // firmware cases, return the initial Success.
            switch (message.Type)
            {
                case PollerMessageType.RemovePerson:
                    status = SendRemovePerson(comHandler as ILocalityCommunicationHandler, message);
                    // After RemovePerson comes directly RecoverKeyFile, and if locality offline then ControlPoint offline too, and key that is just deleted it sent to the unit again.
                    Thread.Sleep(300);
                    break;

                case PollerMessageType.RemoveAllPersons:
                    status = SendRemoveAllPersons(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendDriftString:
                    status = SendDriftString(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendAllKeys:
                    status = SendAllKeys(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendSecurityLevelTimetable:
                    status = SendSecurityLevelTimeTable(comHandler as ILocalityCommunicationHandler, message.ControlPointOID, message.ObjectOID);
                    break;

                case PollerMessageType.SendSecurityLevelSpecialTimetable:
                    status = SendSingleSecurityLevelTimeTableException(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendPersonTimetable:
                    status = SendSingleTimetable(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendPersonSpecialTimetable:
                    status = SendSingleTimeTableException(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendUnkownPersonTimetable:
                    status = SendEmptyTimetable(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendOperatorTimetable:
                    status = SendSingleTimetable(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendAllTimetables:
                    status = SendAllTimetables(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.SendSpecialDayCalendar:
                    status = SendSpecialDayCalendar(comHandler as ILocalityCommunicationHandler, message);
                    break;

                case PollerMessageType.Reset:
                    status = SendResetCommand(comHandler as ILocalityCommunicationHandler, message);
                    break;

                // All four output-related types share one send path. Each carries a session
                // rebuilt from the message's operator.
                case PollerMessageType.ToggleControlpoint:
                case PollerMessageType.ToggleOutput:
                case PollerMessageType.ActivateOutput:
                case PollerMessageType.DeactivateOutput:
                    status = SendToggleOutputCommand(comHandler as ILocalityCommunicationHandler, message, GetSessionInfo(message));
                    break;

                case PollerMessageType.CloseDoor:
                    // The control unit is polled before and after the door command, and each later
                    // step is skipped once a step returns Offline. If no control unit is found,
                    // nothing is sent and Success is returned.
                    status = CommunicationStatus.Success;
                    PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out var winner);
                    if (winner != null)
                    {
                        status = PollControlUnit(comHandler as ILocalityCommunicationHandler, winner);
                        if (status != CommunicationStatus.Offline)
                        {
                            status = SendUnlockDoor(comHandler as ILocalityCommunicationHandler, message, GetSessionInfo(message));
                        }
                        if (status != CommunicationStatus.Offline)
                        {
                            status = PollControlUnit(comHandler as ILocalityCommunicationHandler, winner);
                        }
                    }
                    break;

                case PollerMessageType.ArmAlarm:
                case PollerMessageType.ArmAlarmTimed:
                    // Arm and timed arm share one send path. Only the log number differs: timed
                    // arm logs as an operator action.
                    status = SendArmAlarm(comHandler as ILocalityCommunicationHandler, message, GetSessionInfo(message),
                        message.Type == PollerMessageType.ArmAlarmTimed ? PollingLogNumber.OperatorActionArmAlarmTimed : PollingLogNumber.AlarmArmedEnable);
                    break;

                case PollerMessageType.ArmInputAlarm:
                    status = SendArmAlarm(comHandler as ILocalityCommunicationHandler, message, GetSessionInfo(message), PollingLogNumber.InputAlarmArmedEnable);
                    break;

                case PollerMessageType.UnarmAlarm:
                    status = SendUnarmAlarm(comHandler as ILocalityCommunicationHandler, message, GetSessionInfo(message));
                    break;

                case PollerMessageType.UploadFirmware:
                    InstallFirmware(comHandler as ICommunicationHandlerFirmware, message);
                    break;

                case PollerMessageType.QuickFirmwareUpload:
                    StartQuickFirmwareUpload(comHandler as ICommunicationHandlerFirmware, message);
                    break;
            }
            return status;
        }

        /// <summary>
        /// Loads the operator and operator group by the message's operator OID on every call. It
        /// builds the session from them, the message's computer name and this library's software
        /// number.
        /// </summary>
        private dbSessionInfo GetSessionInfo(dbPollerMessage message)
        {
            m_OperatorManipulator.Load(out var opertor, out var operatorGroup, message.OperatorOID);
            return new dbSessionInfo(opertor, operatorGroup, message.ComputerName, SoftwareNumber.CommonClassLib);
        }

        /// <summary>
        /// Checks and send pollerMessages.
        /// </summary>
        /// <param name="localityOID">The locality OID.</param>
        /// <param name="kpunkt">The kpunkt.</param>
        /// <param name="disregardPendingLogs"></param>
        protected CommunicationStatus CheckAndSendMessages(long localityOID, LDControlPoint kpunkt, bool disregardPendingLogs = false)
        {
            // None marks that no message was sent. The offline check at the end is then skipped.
            var status = CommunicationStatus.None;

            // Messages are held back while the control point has logs pending, unless the caller
            // disregards them. Person remove and add messages are handled before the general
            // queue.
            if (disregardPendingLogs || !kpunkt.LogsPending)
            {
                HandleRemoveAndAddPersonMessages(localityOID, kpunkt);

                // Sending goes on while the control point is online, or for messages not tied to
                // any control point (ControlPointOID 0). It stops at the first Offline send.
                while (GetNextMessage(OID, localityOID, kpunkt, out var message, out var kpunktOID) && (kpunkt.IsOnline() || message.ControlPointOID == 0L))
                {
                    status = RemoveAndSendPollerMessage(localityOID, message, kpunktOID);

                    if (status == CommunicationStatus.Offline)
                    {
                        break;
                    }
                }
            }

            // The status of the last send, for example Offline after the break, decides whether
            // the control point is marked offline.
            if(status!=CommunicationStatus.None)
                CheckIfControlPointIsOffline(localityOID, kpunkt, status);
            return status;
        }
        #endregion
    }

    // ReSharper restore AssignNullToNotNullAttribute
}
