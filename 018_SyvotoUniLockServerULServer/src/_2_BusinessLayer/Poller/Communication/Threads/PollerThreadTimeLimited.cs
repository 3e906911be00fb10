/*
 * Runs a poller thread that visits each locality of one connection when its planned time, a retry
 * time or an extra-check request falls due. NextTask loops while the thread runs, walking the
 * ComHandlers list by m_LocalityIndex and, for each due locality, opening the connection, sending
 * time, and polling and checking every control point through the shared m_TaskIndex cursor before
 * closing again. Scheduling state (NextPlannedPollingTime, NextCallTry, NextPollingTime,
 * ExtraCheckUnit) lives on the shared LDLocalityTimed objects and is changed under a lock on that
 * object. Progress and status are pushed to clients through ServerToClientMessageHandler at each
 * stage.
 */
#region

using System;
using System.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    /// <summary>
    /// Timed variant of the poller thread: a locality is called only when one of its schedule
    /// checks says it is due, and the connection is closed after each visit.
    /// </summary>
    public class PollerThreadTimeLimited : PollerThreadBase
    {
        public PollerThreadTimeLimited(long oid, IBusinessLayerFactory bizLayerFactory,
            IEffectiveAccessRightsRepository effectiveAccessRightsRepository, string connectionName = "",
            ITimeController timeController = null, ISleepTimes sleepTimes = null) :
            base(oid, bizLayerFactory, timeController, effectiveAccessRightsRepository, sleepTimes)
        {
            // The connection name only labels the thread; an empty name gives "TimeLimited: ".
            ThreadName = "TimeLimited: " + connectionName;
        }

        /// <summary>
        /// Read from the poller objects finder on every access rather than cached, so a change made
        /// elsewhere is seen within the same round.
        /// </summary>
        public bool PollingActive
        {
            get { return m_PollerFactory.GetPollerObjectsFinder().GetThreadPollingActive(OID); }
        }

        /// <summary>
        /// Main loop of the thread; one pass is one round over all localities, followed by a sleep.
        /// </summary>
        protected override void NextTask()
        {
            // Holds the handler returned by the last round so it can be released and reported as
            // not polled once the loop ends.
            ILocalityCommunicationHandler nextLocalityHandler = null;
            while (Running)
                try
                {
                    // When the engine is not running, no locality is touched and the thread only
                    // waits for the engine-not-started time.
                    if (Engine.State == PollingStateEnum.Running)
                    {
                        base.NextTask();

                        // HandlePollingNotActive can wait for polling to be switched on, so
                        // PollingActive is read again below and the round proceeds at once if it
                        // became active during that wait.
                        if (!PollingActive)
                            HandlePollingNotActive();
                        if (PollingActive)
                        {
                            nextLocalityHandler = HandlePollingActive();
                            // The extra-check flag is consumed here; when it was set, the
                            // connection is checked and clients get a fresh next-task message in
                            // addition to the round's own.
                            if (IsExtraCheckUnitSet())
                            {
                                CheckConnection();
                                SendNextTaskMessageToClients();
                            }
                        }
                        // Resetting the cursor makes the next round start again at the first
                        // locality.
                        m_LocalityIndex = 0;
                        // This sleep and the one below are only reached when no exception escapes
                        // the round.
                        SleepThread(m_SleepTimes.WaitForNextRoundTime());
                    }
                    else
                    {
                        SleepThread(m_SleepTimes.GetEngineNotStartedTime());
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends only the current round; the while loop keeps the thread
                    // alive and the next round starts on the following iteration.
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Exception=" + ex.Message + " Source=" + ex.Source +
                                                                Environment.NewLine + "StackTrace=" + ex.StackTrace);
                }

            // After Running turns false, the last handler seen is released and clients are told
            // that locality is no longer polled, before the thread-ended notification.
            if (nextLocalityHandler != null)
            {
                nextLocalityHandler.Factory.Release();
                ServerToClientMessageHandler.SendLocalityNotPolled(nextLocalityHandler);
            }
            OnThreadEnded();
        }

        /// <summary>
        /// Read-and-clear of the connection's ExtraCheckUnit flag: a true value is returned once
        /// and reset, so one request triggers one extra check. If the connection live data is not
        /// found, false is returned.
        /// </summary>
        private bool IsExtraCheckUnitSet()
        {
            var extraCheckUnit = false;
            ILocalityConnectionLiveData con;
            if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(OID, out con))
            {
                extraCheckUnit = con.ExtraCheckUnit;
                con.ExtraCheckUnit = false;
            }
            return extraCheckUnit;
        }

        /// <summary>
        /// Extra checks pass true so that the control point is polled even when its own
        /// PollingAktiv is off.
        /// </summary>
        protected override void CheckExtraControlPoint(ILocalityCommunicationHandler comHandler,
            LDControlPoint controlPoint)
        {
            CommunicateWithControlUnit(comHandler, controlPoint, true);
        }

        /// <summary>
        /// Polls one control point in up to 5 rounds. In each round, after the first poll, up to 75
        /// more polls are sent while the poll succeeds, the unit still reports pending logs and is
        /// online, so one round makes at most 76 poll calls. Another round follows only when the
        /// pending-message check also returns Ok; a failed poll or failed message check ends the
        /// loop with that status.
        /// </summary>
        protected override CommunicationStatus PollControlUnit(ILocalityCommunicationHandler comHandler,
            LDControlPoint kpunkt)
        {
            byte pollAttempt = 0;
            var retry = true;
            var communicationStatus = CommunicationStatus.Ok;
            while (retry && pollAttempt < 5)
            {
                // A start-poll event goes to clients at the beginning of every round, carrying the
                // control point's offline state, the locality and this thread.
                ServerToClientMessageHandler.SendPollingEvent(PollerEventNumber.ControlPointStartPoll, kpunkt.OID,
                    IsPollerObjectOffline(kpunkt.OID), comHandler.Locality.OID, OID);
                communicationStatus = SendControlUnitPoll(comHandler, kpunkt);
                byte counter = 0;
                while (communicationStatus == CommunicationStatus.Ok && kpunkt.LogsPending && kpunkt.IsOnline() &&
                       counter < 75)
                {
                    counter++;
                    communicationStatus = SendControlUnitPoll(comHandler, kpunkt);
                }
                retry = false;
                if (communicationStatus == CommunicationStatus.Ok)
                {
                    communicationStatus = CheckAndSendMessages(comHandler.OID, kpunkt);
                    retry = communicationStatus == CommunicationStatus.Ok;
                }
                pollAttempt++;
            }
            return communicationStatus;
        }

        /// <summary>
        /// Both timers come from StartPollAndCheckTimers; their elapsed milliseconds are stored
        /// under the locality lock so readers see both values from one update before clients are
        /// notified.
        /// </summary>
        private void SendPollAndCheckTimeToClients(ILocalityLiveData locality)
        {
            lock (locality)
            {
                locality.CheckTime = (uint) m_CheckTimeTimer.ElapsedMilliseconds;
                locality.PollingTime = (uint) PollingTimeTimer.ElapsedMilliseconds;
            }
            ServerToClientMessageHandler.SendPollAndCheckTime(locality);
        }

        private static bool IsTimeForExtraPolling(ILiveDataExtraUpdateUnit unit)
        {
            return unit.ExtraCheckUnit;
        }

        /// <summary>
        /// DateTime.MinValue in NextCallTry means no retry is scheduled, so it never counts as due
        /// even though any time is later than it.
        /// </summary>
        private static bool IsTimeForRetry(DateTime now, LDLocalityTimed globalLocality)
        {
            return now > globalLocality.NextCallTry && globalLocality.NextCallTry != DateTime.MinValue;
        }

        /// <summary>
        /// Strictly later: a locality becomes due only after its planned time has passed, not at
        /// the same instant.
        /// </summary>
        private static bool IsTimeForPlannedPolling(DateTime now, LDLocalityTimed globalLocality)
        {
            return now > globalLocality.NextPlannedPollingTime;
        }

        /// <summary>
        /// Full treatment of one control point. With invalid encryption it returns before any poll
        /// and before any status is sent. Otherwise it syncs dirty access rights, polls, updates
        /// offline state, optionally runs a check with a second offline update, and passes the last
        /// status to the invalid-status handler before sending the online status.
        /// </summary>
        private void PollAndCheckControlUnit(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt)
        {
            if (!IsEncryptionValid(comHandler))
            {
                return;
            }
            SyncEffectiveRightsIfDirty(kpunkt);
            var communicationStatus = PollControlUnit(comHandler, kpunkt);
            // Offline state is updated from the poll result before ShouldControlUnitBeChecked
            // reads it, so a failed poll can stop the check.
            CheckIfControlPointIsOffline(comHandler, kpunkt, communicationStatus);
            if (ShouldControlUnitBeChecked(comHandler, kpunkt))
            {
                communicationStatus = CheckControlUnit(comHandler, kpunkt);
                CheckIfControlPointIsOffline(comHandler, kpunkt, communicationStatus);
            }
            m_InvalidStatusHandler.Handle(comHandler.LiveData, communicationStatus);
            ServerToClientMessageHandler.SendControlUnitOnlineStatus(kpunkt);
        }

        /// <summary>
        /// A check is skipped when the locality or the control point is offline, or when poller
        /// messages are still pending for this thread, locality and control point.
        /// </summary>
        private bool ShouldControlUnitBeChecked(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt)
        {
            var returnValue = true;
            if (comHandler.LiveData.IsOffline() || kpunkt.IsOffline())
            {
                returnValue = false;
            }
            else if (PollerMessagesPending(OID, comHandler.OID, kpunkt.OID, true, true))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Marks the start of a call: LastCallTime is set to now and the duration zeroed, then
        /// HandleCloseConnectionAndSendClientInformation later fills in the duration through
        /// CalculateCallDuration.
        /// </summary>
        private void CalculateLocalityStat(LDLocalityTimed liveData, DateTime now)
        {
            lock (liveData)
            {
                liveData.LastCallTime = now;
                liveData.LastCallDurationMS = 0;
            }
            ServerToClientMessageHandler.SendCallStatus(liveData);
        }

        /// <summary>
        /// Finds the earliest upcoming task among localities with polling on, comparing both
        /// planned times and scheduled retries, and sends that locality's awaiting-next-task text.
        /// Example: locality A planned at 12:00 with no retry and locality B planned at 13:00 with
        /// a retry at 11:30 gives B at 11:30. Returns false and sends a fixed text for this thread
        /// when no locality qualifies.
        /// </summary>
        private bool SendNextTaskMessageToClients()
        {
            var returnValue = false;
            var awaitingTime = DateTime.MaxValue;
            LDLocalityTimed awaitingLocality = null;
            lock (ComHandlers)
            {
                foreach (var comHandler in ComHandlers)
                {
                    var liveData = comHandler.LiveData as LDLocalityTimed;
                    if (liveData != null && liveData.Locality.PollingAktiv)
                    {
                        if (liveData.NextPlannedPollingTime < awaitingTime)
                        {
                            awaitingTime = liveData.NextPlannedPollingTime;
                            awaitingLocality = liveData;
                        }
                        // A MinValue retry time is skipped here as well, since it would otherwise
                        // win every comparison.
                        if (liveData.NextCallTry < awaitingTime && liveData.NextCallTry != DateTime.MinValue)
                        {
                            awaitingTime = liveData.NextCallTry;
                            awaitingLocality = liveData;
                        }
                    }
                }
            }
            if (awaitingLocality != null)
            {
                ServerToClientMessageHandler.SendLogEventString(awaitingLocality.OID, awaitingLocality.GetAwaitingNextTask(), OID, 0);
                returnValue = true;
            }
            else
            {
                ServerToClientMessageHandler.SendLogEventString(OID, "Der er ingen pollede lokaliteter", 0, 0);
            }
            return returnValue;
        }

        /// <summary>
        /// Visits every locality once, from m_LocalityIndex up to a count taken under the lock.
        /// Returns the handler from the last GetNextLocality call, which is null when the count was
        /// zero or the list shrank under the index.
        /// </summary>
        private ILocalityCommunicationHandler HandlePollingActive()
        {
            int count;
            lock (ComHandlers)
            {
                count = ComHandlers.Count;
            }
            ILocalityCommunicationHandler comHandler = null;
            while (m_LocalityIndex < count)
            {
                LDLocalityTimed globalLocality;
                // The list can change after the count was taken, so GetNextLocality checks the
                // index again under the lock and yields nulls when it is out of range.
                GetNextLocality(out comHandler, out globalLocality);
                if (globalLocality != null)
                {
                    // Each locality has its own PollingAktiv flag, separate from the thread-wide
                    // PollingActive.
                    if (globalLocality.Locality.PollingAktiv)
                        HandleLocalityPollingActive(comHandler, globalLocality);
                    else
                        HandleLocalityPollingNotActive(comHandler);
                }
                m_LocalityIndex++;
            }
            SendNextTaskMessageToClients();
            return comHandler;
        }

        /// <summary>
        /// Calls one locality if it is due. The reader is started before the connection opens and
        /// always stopped in the finally block, which also clears the extra-check flag so an extra
        /// poll request is consumed even when the call fails. The awaiting-next-task text is sent
        /// whether or not a call was made.
        /// </summary>
        private void HandleLocalityPollingActive(ILocalityCommunicationHandler comHandler,
            LDLocalityTimed globalLocality)
        {
            // Only initialises schedule fields when no planned time has been computed yet.
            SetNextPollingTime(globalLocality);
            var now = m_TimeController.GetCurrentTime();
            var currentPollingTime = DateTime.MinValue;
            // Decides whether the locality is due by extra request, scheduled retry or planned
            // time.
            if (GetDoCallLocality(globalLocality, now, currentPollingTime))
            {
                try
                {
                    comHandler.Factory.GetLocalityConnectionCommunicationHandler().StartReader();
                    // Moves the schedule forward before the call, so the planned time already
                    // points at the next slot while this call runs.
                    SetNextPollingTime(globalLocality, now);
                    CalculateLocalityStat(globalLocality, now);
                    OpenConnectionToLocality(comHandler);

                    // The connection is tested again after sending the time because that step can
                    // leave it closed; polling only runs on a connection still open.
                    if (comHandler.IsConnectionOpen())
                    {
                        var commStatus = SendTimeToLocality(comHandler);
                        m_InvalidStatusHandler.Handle(globalLocality, commStatus);
                        if (comHandler.IsConnectionOpen())
                        {
                            StartPollAndCheckTimers();
                            SendTimeToControlUnits(comHandler);
                            PollAndCheckAllControlUnits(globalLocality, comHandler);
                            SendPollAndCheckTimeToClients(globalLocality);
                            // The pause before CheckLocality is taken from m_SleepTimes for the
                            // control units to recalculate their checksums.
                            SleepThread(m_SleepTimes.GetAwaitControlUnitsChecksumsRecalculatedTime());
                            CheckLocality(comHandler);
                            HandleCloseConnectionAndSendClientInformation(comHandler, globalLocality);
                        }
                    }
                    else
                    {
                        // Open failed: the locality and this connection are marked disconnected
                        // and a reconnect is attempted when both live-data entries are found.
                        ILocalityLiveData localityData;
                        if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData(globalLocality.OID,
                            out localityData))
                        {
                            localityData.ConnectStatus = ConnectionStatus.Disconnected;
                            ILocalityConnectionLiveData connectionData;
                            if (
                                m_PollerFactory.GetPollerObjectsFinder()
                                    .GetLocalityConnectionLiveData(OID, out connectionData))
                            {
                                connectionData.ConnectStatus = ConnectionStatus.Disconnected;
                                Reconnect(localityData, connectionData);
                            }
                        }
                        HandleCloseConnectionAndSendClientInformation(comHandler, globalLocality);
                        // Error is set after HandleCloseConnectionAndSendClientInformation, which
                        // sets Disconnected, so Error is the status that remains and is sent.
                        globalLocality.ConnectStatus = ConnectionStatus.Error;
                        ServerToClientMessageHandler.SendCallStatus(globalLocality);
                    }
                }
                finally
                {
                    comHandler.Factory.GetLocalityConnectionCommunicationHandler().StopReader();
                    globalLocality.ExtraCheckUnit = false;
                }
            }
            ServerToClientMessageHandler.SendLogEventString(globalLocality.OID, globalLocality.GetAwaitingNextTask(), OID, 0);
        }

        /// <summary>
        /// Combines the three checks with the non-short-circuit | so every check runs and each
        /// applies its own changes to NextPollingTime, even when an earlier one already returned
        /// true.
        /// </summary>
        private static bool GetDoCallLocality(LDLocalityTimed globalLocality, DateTime now, DateTime currentPollingTime)
        {
            return IsExtraPollingSheduledForLocality(globalLocality, now, ref currentPollingTime) |
                   IsRetryPollNeededForLocality(now, globalLocality, ref currentPollingTime) |
                   IsPollingSheduledForLocality(now, globalLocality, ref currentPollingTime);
        }

        /// <summary>
        /// Once the planned time has passed, the retry state is reset and the plan advanced.
        /// Example: planned 10:00, now 10:05 gives NextPollingTime 10:00, NumberOfRetryCalls 0,
        /// NextCallTry MinValue, and a new planned time from CalculateNextPlannedPollingTime.
        /// </summary>
        private static void SetNextPollingTime(LDLocalityTimed globalLocality, DateTime now)
        {
            lock (globalLocality)
            {
                if (now > globalLocality.NextPlannedPollingTime)
                {
                    globalLocality.NextPollingTime = globalLocality.NextPlannedPollingTime;
                    globalLocality.NumberOfRetryCalls = 0;
                    globalLocality.NextCallTry = DateTime.MinValue;
                    globalLocality.CalculateNextPlannedPollingTime();
                }
            }
        }

        /// <summary>
        /// Due when the planned time has passed; NextPollingTime is then set to that planned time
        /// under the locality lock.
        /// </summary>
        private static bool IsPollingSheduledForLocality(DateTime now, LDLocalityTimed globalLocality,
            ref DateTime currentPollingTime)
        {
            var returnValue = false;
            if (IsTimeForPlannedPolling(now, globalLocality))
            {
                returnValue = true;
                lock (globalLocality)
                {
                    globalLocality.NextPollingTime = globalLocality.NextPlannedPollingTime;
                    currentPollingTime = globalLocality.NextPlannedPollingTime;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Due when a retry time is set and has passed; the schedule fields are left unchanged.
        /// </summary>
        private static bool IsRetryPollNeededForLocality(DateTime now, LDLocalityTimed globalLocality,
            ref DateTime currentPollingTime)
        {
            var returnValue = false;
            if (IsTimeForRetry(now, globalLocality))
            {
                returnValue = true;
                lock (globalLocality)
                {
                    currentPollingTime = globalLocality.NextCallTry;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Due whenever the locality's ExtraCheckUnit flag is set, regardless of time; the flag is
        /// cleared later in the finally block of HandleLocalityPollingActive.
        /// </summary>
        private static bool IsExtraPollingSheduledForLocality(LDLocalityTimed globalLocality, DateTime now,
            ref DateTime currentPollingTime)
        {
            var returnValue = false;
            if (IsTimeForExtraPolling(globalLocality))
            {
                returnValue = true;
                currentPollingTime = now;
                globalLocality.NextPollingTime = globalLocality.NextPlannedPollingTime;
            }
            return returnValue;
        }

        /// <summary>
        /// First-use setup: a NextPlannedPollingTime of MinValue means no plan exists yet, so one
        /// is computed, copied to NextPollingTime and sent to clients; otherwise nothing happens.
        /// </summary>
        private void SetNextPollingTime(LDLocalityTimed globalLocality)
        {
            if (globalLocality.NextPlannedPollingTime == DateTime.MinValue)
            {
                globalLocality.CalculateNextPlannedPollingTime();
                lock (globalLocality)
                {
                    globalLocality.NextPollingTime = globalLocality.NextPlannedPollingTime;
                }
                ServerToClientMessageHandler.SendCallStatus(globalLocality);
            }
        }

        /// <summary>
        /// Reads the handler at m_LocalityIndex under the ComHandlers lock. globalLocality is null
        /// when the index is out of range or the handler's live data is not LDLocalityTimed, and
        /// the caller then skips it.
        /// </summary>
        private void GetNextLocality(out ILocalityCommunicationHandler comHandler, out LDLocalityTimed globalLocality)
        {
            lock (ComHandlers)
            {
                if (m_LocalityIndex < ComHandlers.Count)
                {
                    comHandler = ComHandlers[m_LocalityIndex];
                    globalLocality = comHandler.LiveData as LDLocalityTimed;
                    return;
                }
                comHandler = null;
                globalLocality = null;
            }
        }

        /// <summary>
        /// Ends a call: the duration is computed, the connection closed with log messages before
        /// and after, then the next plan computed and the retry time cleared so only the planned
        /// slot is pending, before the status and next-task text go to clients.
        /// </summary>
        private void HandleCloseConnectionAndSendClientInformation(ILocalityCommunicationHandler comHandler,
            LDLocalityTimed globalLocality)
        {
            globalLocality.CalculateCallDuration();
            ServerToClientMessageHandler.SendLogEventString(globalLocality.OID, "Lukker forbindelse", OID, 0);
            CloseConnection(comHandler);
            ServerToClientMessageHandler.SendLogEventString(globalLocality.OID, "Forbindelse lukket", OID, 0);
            globalLocality.CalculateNextPlannedPollingTime();
            lock (globalLocality)
            {
                globalLocality.NextCallTry = DateTime.MinValue;
                globalLocality.ConnectStatus = ConnectionStatus.Disconnected;
                globalLocality.NextPollingTime = globalLocality.NextPlannedPollingTime;
            }
            ServerToClientMessageHandler.SendCallStatus(globalLocality);
            ServerToClientMessageHandler.SendLogEventString(globalLocality.OID, globalLocality.GetAwaitingNextTask(), OID, 0);
        }

        /// <summary>
        /// New stopwatches per call, so the poll and check times sent to clients cover only the
        /// current call.
        /// </summary>
        private void StartPollAndCheckTimers()
        {
            m_CheckTimeTimer = Stopwatch.StartNew();
            PollingTimeTimer = Stopwatch.StartNew();
        }

        /// <summary>
        /// Marks the connection as not polled once, sending the related messages only when the
        /// status actually changes, so repeated rounds do not resend them. It then waits up to 50
        /// sleep steps, stopping early when polling becomes active or the thread is stopping.
        /// </summary>
        private void HandlePollingNotActive()
        {
            ILocalityConnectionLiveData conLiveData;
            if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(OID, out conLiveData))
            {
                if (conLiveData.OnlineStatus.OnlineStatus != ULNodeStatus.PollingNotActive)
                {
                    conLiveData.OnlineStatus.OnlineStatus = ULNodeStatus.PollingNotActive;
                    ServerToClientMessageHandler.SendLocalityConnectionNotPolled(conLiveData);
                    ServerToClientMessageHandler.SendLiveDataOnlineStatus(conLiveData);
                    // Each locality handler of this connection is told individually that its
                    // connection is not polled.
                    foreach (var comHandler in ComHandlers)
                    {
                        ServerToClientMessageHandler.SendLocalityConnectionNotPolledToLocality(conLiveData,
                            comHandler.OID);
                    }
                }
            }
            for (var i = 0; i < 50; i++)
            {
                SleepThread(m_SleepTimes.GetPollingNotActiveStep());
                if (PollingActive || !Running)
                    break;
            }
        }

        /// <summary>
        /// Walks the locality's control points with the shared m_TaskIndex. The finally block
        /// advances the index after every point, including after an exception or a break. The walk
        /// stops when a point is null or polling is switched off for the locality.
        /// </summary>
        private void PollAndCheckAllControlUnits(ILocalityLiveData liveData,
            ILocalityCommunicationHandler comHandler)
        {
            m_TaskIndex = 0;
            while (m_TaskIndex < liveData.Locality.ControlPoints.Count)
            {
                try
                {
                    var kpunkt = GetNextControlUnit(liveData);
                    if (kpunkt == null || !liveData.PollingAktiv)
                        break;
                    byte controlPointCommunicationCounter = 0;
                    // A control point gets up to 4 rounds; further rounds happen only while
                    // messages are still pending for it and it is online.
                    while (controlPointCommunicationCounter < 4)
                    {
                        HandleExtraListsAndControlUnit(liveData, comHandler, kpunkt);
                        controlPointCommunicationCounter++;
                        if (GoToNextControlUnit(liveData, kpunkt)) break;
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Failed communicating with controlunit, Exception:" +
                        ex.Message + Environment.NewLine + "StackTrace:" + ex.StackTrace);
                    continue;
                }
                finally
                {
                    m_TaskIndex++;
                }
            }
        }

        /// <summary>
        /// Queued extra messages and extra polls are handled before each control point round. Any
        /// exception is traced here so that later rounds and control points still run.
        /// </summary>
        private void HandleExtraListsAndControlUnit(ILocalityLiveData liveData,
            ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt)
        {
            try
            {
                CheckExtraMessageQueue(liveData);
                CheckExtraPollQueue(comHandler);
                CommunicateWithControlUnit(comHandler, kpunkt);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Failed communication with controlunit, Exception:" +
                    ex.Message);
            }
        }

        /// <summary>
        /// A drift-checksum recalculation request is acted on before the PollingAktiv test, so it
        /// happens even for inactive control points.
        /// </summary>
        private void CommunicateWithControlUnit(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt,
            bool handleInactiveControlUnit = false)
        {
            RecalculateDriftChecksumIfRequested(kpunkt);
            if (kpunkt.PollingAktiv | handleInactiveControlUnit)
                PollAndCheckControlUnit(comHandler, kpunkt);
        }

        /// <summary>
        /// True when no poller messages remain pending for this control point or it is not online,
        /// which ends its rounds.
        /// </summary>
        private bool GoToNextControlUnit(ILocalityLiveData liveData, LDControlPoint kpunkt)
        {
            return (!PollerMessagesPending(OID, liveData.OID, kpunkt.OID, true, false) || !kpunkt.IsOnline());
        }

        /// <summary>
        /// Reads the control point at m_TaskIndex under the locality lock; returns null when the
        /// index is past the end, and the caller then stops the walk.
        /// </summary>
        private LDControlPoint GetNextControlUnit(ILocalityLiveData liveData)
        {
            LDControlPoint kpunkt = null;
            lock (liveData)
            {
                if (m_TaskIndex < liveData.Locality.ControlPoints.Count)
                {
                    kpunkt = liveData.Locality.ControlPoints[m_TaskIndex];
                }
            }
            return kpunkt;
        }
    }
}
