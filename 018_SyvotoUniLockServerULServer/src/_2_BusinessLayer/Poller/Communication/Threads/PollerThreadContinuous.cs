/*
 * Runs a continuous polling loop on a worker thread: while the engine is started, it takes the
 * locality handler at the current index, keeps its connection open and advances one control point
 * per pass through a polling round. A round starts with a locality check and drains its queued
 * poller messages. It then polls each control point whose polling is active, and ends by recording
 * polling and check times, moving the check index on and restarting the DAS pause stopwatch.
 * m_TaskIndex and ControlPointCheckIndex carry the round's position across passes, and a negative
 * task index means the locality check comes next. Between passes the thread sleeps for the DAS
 * break, the wrong-encryption break or the next-round wait.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public class PollerThreadContinuous : PollerThreadBase
    {
        /// <summary>
        /// A locality with more than 15 polled control points skips the DAS break entirely. With 16
        /// it polls back to back; with 15 it still waits between rounds.
        /// </summary>
        private const int MaxKpunkterWithDASBreak = 15;

        /// <summary>
        /// Measures the pause since the last round ended. It is restarted only when m_TaskIndex
        /// runs past the last control point, so it keeps growing through a round.
        /// </summary>
        private Stopwatch m_DASPauseTime = Stopwatch.StartNew();

        protected object ThreadNoLock = new object();

        public PollerThreadContinuous(long oid, IBusinessLayerFactory bizLayerFactory,
            IEffectiveAccessRightsRepository effectiveAccessRightsRepository, ITimeController timeController = null)
            : base(oid, bizLayerFactory, timeController, effectiveAccessRightsRepository)
        {
        }

        protected override void NextTask()
        {
            // Declared outside the loop so the last handled handler survives each pass. The
            // exception handler, the post-pass delay and EndThread all use it.
            ILocalityCommunicationHandler currentComHandler = null;
            while (Running)
            {
                try
                {
                    if (Engine.State == PollingStateEnum.Started)
                    {
                        base.NextTask();

                        int numberOfLocalityComHandlers;
                        // Only the count is read under the lock; when the index is out of range,
                        // it wraps to 0 and the next pass starts over.
                        lock (ComHandlers)
                        {
                            numberOfLocalityComHandlers = ComHandlers.Count;
                        }
                        if (m_LocalityIndex < numberOfLocalityComHandlers)
                        {
                            currentComHandler = ComHandlers[m_LocalityIndex];
                            HandleLocality(currentComHandler);
                        }
                        else
                        {
                            m_LocalityIndex = 0;
                        }

                        // Runs on every pass, including the wrap pass; while no locality has been
                        // handled yet, the wait for the next round is used instead.
                        if (currentComHandler != null)
                        {
                            DelayAfterPollingRound(currentComHandler);
                        }
                        else
                        {
                            SleepThread(m_SleepTimes.WaitForNextRoundTime());
                        }
                    }
                    else
                    {
                        DelayWhenEngineNotStarted();
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged rather than rethrown, so the loop keeps running
                    // while Running is true. The current connection is closed so the next pass
                    // reopens it from a clean state.
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(
                        "Exception fanget i continuous poller NextTask(). Thread name:" + ThreadName + " \r\nException=" + exception.Message + " Source=" +
                        exception.Source +  "\r\n" + exception.StackTrace);
                    if (currentComHandler != null)
                    {
                        CloseConnection(currentComHandler);
                    }
                }
            }

            // Reached only after Running turns false, so the last handler is released and clients
            // are told its locality is no longer polled.
            EndThread(currentComHandler);
        }

        private void EndThread(ILocalityCommunicationHandler currentComHandler)
        {
            if (currentComHandler != null)
            {
                currentComHandler.Factory.Release();
                ServerToClientMessageHandler.SendLocalityNotPolled(currentComHandler);
            }

            OnThreadEnded();
        }

        /// <summary>
        /// Extra checks always pass true, so the control unit is polled even if its own polling is
        /// off. The check step is also forced, subject to the vetoes in ShouldControlUnitBeChecked.
        /// </summary>
        protected override void CheckExtraControlPoint(ILocalityCommunicationHandler comHandler,
            LDControlPoint controlPoint)
        {
            CommunicateWithControlUnit(comHandler, controlPoint, true);
        }

        private void CheckConnectionOpen(ILocalityCommunicationHandler comHandler)
        {
            if (!comHandler.IsConnectionOpen())
            {
                OpenConnectionToLocality(comHandler);
            }
        }

        /// <summary>
        /// For an inactive locality the connection is closed if open, and StartTimers runs on every
        /// such pass.
        /// </summary>
        private void HandleLocality(ILocalityCommunicationHandler comHandler)
        {
            if (comHandler.Locality.PollingAktiv)
            {
                HandleLocalityPollingActive(comHandler);
            }
            else
            {
                HandleLocalityPollingNotActive(comHandler);
                if (comHandler.IsConnectionOpen())
                {
                    CloseConnection(comHandler);
                }

                StartTimers();
            }
        }

        private void HandleLocalityPollingActive(ILocalityCommunicationHandler comHandler)
        {
            // A closed connection at the start of the pass means a fresh start. The round is reset
            // to the locality check, the check cycle restarts at index 0 and its timer restarts
            // before reconnecting.
            if (!comHandler.IsConnectionOpen())
            {
                SetNextTaskToCheckLocality();
                ControlPointCheckIndex = 0;
                m_CheckTimeTimer = Stopwatch.StartNew();
                ServerToClientMessageHandler.SendCallStatus(comHandler.LiveData);
            }

            // The time is captured before the reconnect attempt, so its second belongs to the
            // start of this pass.
            DateTime now = m_TimeController.GetCurrentTime();
            CheckConnectionOpen(comHandler);
            if (comHandler.IsConnectionOpen())
            {
                byte second = (byte) now.Second;
                SetAndSendConnectionOpen(comHandler);
                // Sends the time once each minute rollover. For example, LastSecond 58 and now
                // second 3 gives 3 < 58, so the time is sent.
                CheckAndSendTime(comHandler, second);
                // The connection is checked again because CheckAndSendTime may have communicated
                // and lost it.
                if (comHandler.IsConnectionOpen() && !comHandler.LiveData.IsOffline())
                {
                    if (comHandler.LiveData.IsEncryptionValid())
                    {
                        if (IsReadyForNextPollingRound(comHandler))
                        {
                            DoNextPollingRound(comHandler);
                        }
                    }
                    else
                    {
                        // While encryption is invalid, no polling round runs; each pass only
                        // retries the locality check until encryption becomes valid.
                        CheckForValidEncryption(comHandler);
                    }
                }

                // Stored only while connected, so the next minute rollover is measured against the
                // last connected pass.
                LastSecond = second;
            }
            else
            {
                ServerToClientMessageHandler.SendLogEventString(comHandler.Locality.OID,
                    comHandler.LiveData.GetAwaitingNextTask(),
                    comHandler.GetLocalityConnectionCommunicationHandler().OID, 0);
                ServerToClientMessageHandler.SendConnectionAndOnlineStatus(comHandler.LiveData,
                    comHandler.GetLocalityConnectionCommunicationHandler().LiveData);
            }
        }

        /// <summary>
        /// Once the locality reports valid encryption again, time is pushed immediately instead of
        /// waiting for the next minute rollover.
        /// </summary>
        private void CheckForValidEncryption(ILocalityCommunicationHandler comHandler)
        {
            SetNextTaskToCheckLocality();
            CommunicationStatus result = CheckLocality(comHandler);
            m_InvalidStatusHandler.Handle(comHandler.LiveData, result);
            if (comHandler.LiveData.IsEncryptionValid())
            {
                SendTime(comHandler);
            }
        }

        /// <summary>
        /// From a negative index, DoLocality already advances m_TaskIndex to the first active
        /// control point. That point is then polled in the same pass, and the index is advanced
        /// once more.
        /// </summary>
        private void DoNextPollingRound(ILocalityCommunicationHandler comHandler)
        {
            if (IsNextTaskCheckLocality())
            {
                DoLocality(comHandler);
            }

            if (IsAnyControlUnitsAvaileable(comHandler) && !comHandler.LiveData.IsOffline())
            {
                HandleExtraListsAndControlUnit(comHandler);
            }

            ComputeNextPollAndCheckIndex(comHandler.LiveData);
        }

        private void HandleExtraListsAndControlUnit(ILocalityCommunicationHandler comHandler)
        {
            // Failures are logged and swallowed here, so DoNextPollingRound still advances
            // m_TaskIndex and a failing control unit cannot stall the round.
            try
            {
                CheckExtraMessageQueue(comHandler.LiveData);
                CheckExtraPollQueue(comHandler); //har logging
                CommunicateWithControlUnit(comHandler, comHandler.Locality.ControlPoints[m_TaskIndex]); 
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Failed communication with controlunit, Exception:"+exception.Message);
                return;
            }
        }

        private void DoLocality(ILocalityCommunicationHandler comHandler)
        {
            CheckLocality(comHandler);
            dbPollerMessage message;
            long controlPointOID;
            // Repeats until GetNextMessage reports no more messages for this locality, passing
            // null for the control point filter. Each message is removed and sent before the next
            // is fetched.
            while (GetNextMessage(OID, comHandler.Locality.OID, null, out message, out controlPointOID))
            {
                RemoveAndSendPollerMessage(comHandler.Locality.OID, message, controlPointOID);
            }

            ComputeNextPollAndCheckIndex(comHandler.LiveData);
        }

        private bool IsNextTaskCheckLocality()
        {
            return m_TaskIndex < 0;
        }

        private bool IsAnyControlUnitsAvaileable(ILocalityCommunicationHandler comHandler)
        {
            return m_TaskIndex >= 0 && m_TaskIndex < comHandler.Locality.ControlPoints.Count;
        }

        /// <summary>
        /// The round may start when the DAS pause has passed, when the locality polls more than 15
        /// control points, or when it has none. Mid-round the stopwatch has already passed the
        /// break, so polling continues.
        /// </summary>
        private bool IsReadyForNextPollingRound(ILocalityCommunicationHandler comHandler)
        {
            return (int) m_DASPauseTime.ElapsedMilliseconds >
                   m_SleepTimes.GetDasBreakTime() ||
                   HasEnoughControlUnitsToSkipDasBreak(comHandler) || HasNoControlUnits(comHandler);
        }

        private bool HasNoControlUnits(ILocalityCommunicationHandler comHandler)
        {
            return comHandler.Locality.ControlPoints.Count == 0;
        }

        private bool HasEnoughControlUnitsToSkipDasBreak(ILocalityCommunicationHandler comHandler)
        {
            return comHandler.Locality.NumberOfPolledKPunkts > MaxKpunkterWithDASBreak;
        }

        private void SetAndSendConnectionOpen(ILocalityCommunicationHandler comHandler)
        {
            if (comHandler.LiveData.ConnectStatus != ConnectionStatus.Open)
            {
                comHandler.LiveData.ConnectStatus = ConnectionStatus.Open;
                ServerToClientMessageHandler.SendCallStatus(comHandler.LiveData);
            }
        }

        private bool IsTaskCheckLocality()
        {
            return m_TaskIndex < 0;
        }

        private void CheckAndSendTime(ILocalityCommunicationHandler comHandler, byte second)
        {
            if (second < LastSecond)
            {
                SendTime(comHandler);
            }
        }

        private void SendTime(ILocalityCommunicationHandler comHandler)
        {
            ServerToClientMessageHandler.SendPollingEvent(
                PollerEventNumber.SetTime, comHandler.OID, IsPollerObjectOffline(comHandler.OID),
                comHandler.Locality.ConnectionSetup.OID, 0);
            CommunicationStatus result = SendTimeToLocality(comHandler);
            m_InvalidStatusHandler.Handle(comHandler.LiveData, result);
            if (comHandler.LiveData.IsEncryptionValid())
            {
                SendTimeToControlUnits(comHandler);
            }
        }

        /// <summary>
        /// The drift checksum is recalculated even when the control unit is not polled. The
        /// non-short-circuit | gives the same result here since both operands are plain booleans.
        /// </summary>
        private void CommunicateWithControlUnit(ILocalityCommunicationHandler comHandler,
            LDControlPoint kpunkt, bool extraCheckControlUnit = false)
        {
            RecalculateDriftChecksumIfRequested(kpunkt);
            if (kpunkt.PollingAktiv | extraCheckControlUnit)
            {
                PollOrCheckControlUnit(comHandler, kpunkt, extraCheckControlUnit);
            }
        }

        private void PollOrCheckControlUnit(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt,
            bool extraCheckKPunkt = false)
        {
            // Polling is skipped while the locality's encryption is invalid, since the exchange
            // cannot succeed.
            if (!IsEncryptionValid(comHandler))
            {
                return;
            }

            SyncEffectiveRightsIfDirty(kpunkt);
            ServerToClientMessageHandler.SendLogEventString(kpunkt.OID, "Poller k-punkt '" + kpunkt.Name + "'",
                kpunkt.LocalityOID, 0);

            //Poll control unit:
            CommunicationStatus pollStatus = PollControlUnit(comHandler, kpunkt);
            CheckIfControlPointIsOffline(comHandler, kpunkt, pollStatus);
            ServerToClientMessageHandler.SendPollingEvent(
                PollerEventNumber.TaskSample, kpunkt.OID, IsPollerObjectOffline(kpunkt.OID),
                comHandler.Locality.OID, comHandler.Locality.ConnectionSetup.OID);

            //Check Control Unit:
            if (ShouldControlUnitBeChecked(comHandler, kpunkt, extraCheckKPunkt))
            {
                // When a check runs, its status replaces the poll status, so only the later result
                // reaches m_InvalidStatusHandler.
                pollStatus = CheckControlUnit(comHandler, kpunkt);
                CheckIfControlPointIsOffline(comHandler, kpunkt, pollStatus);
            }

            m_InvalidStatusHandler.Handle(comHandler.LiveData, pollStatus);
        }

        private bool ShouldControlUnitBeChecked(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt,
            bool forceCheckControlUnit)
        {
            // The scheduled check happens when the polled index matches ControlPointCheckIndex,
            // spreading checks one per round. Offline state, pending calculation tasks or pending
            // poller messages each veto it, even when forced.
            bool shouldCheck = forceCheckControlUnit || m_TaskIndex == ControlPointCheckIndex;

            if (comHandler.LiveData.IsOffline() || kpunkt.IsOffline())
            {
                shouldCheck = false;
            }
            else if (Engine.CalculationTasksPending(kpunkt.OID))
            {
                shouldCheck = false;
            }
            else if (
                PollerMessagesPending(OID, comHandler.OID, kpunkt.OID, true, true))
            {
                shouldCheck = false;
            }

            return shouldCheck;
        }

        protected override CommunicationStatus PollControlUnit(ILocalityCommunicationHandler comHandler,
            LDControlPoint kpunkt)
        {
            DebugInfo.AddMethodInfo("", true, 0);

            CommunicationStatus status = SendControlUnitPoll(comHandler, kpunkt);

            // Queued messages are sent only after a successful poll. Their result then becomes the
            // returned status.
            if (status == CommunicationStatus.Ok)
            {
                status = CheckAndSendMessages(comHandler.OID, kpunkt, false);
            }

            return status;
        }

        private void ComputeNextPollAndCheckIndex(ILocalityLiveData liveData)
        {
            // Skips control points whose polling is off. For example, with points [A on, B off, C
            // on] and index 0, it moves to 1, skips B and stops at 2. From 2 it reaches 3, which
            // equals Count and ends the round.
            m_TaskIndex++;
            while (m_TaskIndex < liveData.Locality.ControlPoints.Count)
            {
                if (liveData.Locality.ControlPoints[m_TaskIndex].PollingAktiv)
                {
                    break;
                }

                m_TaskIndex++;
            }

            if (m_TaskIndex >= liveData.Locality.ControlPoints.Count)
            {
                CalculatePolTime(liveData);
                ComputeNextCheckIndex(liveData);
                SetNextTaskToCheckLocality();
                ServerToClientMessageHandler.SendPollAndCheckTime(liveData);
                if (liveData.IsEncryptionValid())
                {
                    ServerToClientMessageHandler.SendLogEventString(liveData.OID, liveData.GetAwaitingNextTask(), OID);
                }

                // Restarting here makes GetDASBreakTime and IsReadyForNextPollingRound measure the
                // pause from the end of this round.
                m_DASPauseTime = Stopwatch.StartNew();
            }
        }

        private void ComputeNextCheckIndex(ILocalityLiveData liveData)
        {
            ControlPointCheckIndex++;
            SetCheckIndexToNextOnlineControlUnit(liveData.Locality);
            // For example, with 3 control points and check index 2, it becomes 3. The check time
            // is then recorded, and the search restarts from 0. If none are online, the index
            // stays at Count and no scheduled check matches.
            if (ControlPointCheckIndex >= liveData.Locality.ControlPoints.Count)
            {
                CalculateCheckTime(liveData);
                ControlPointCheckIndex = 0;
                SetCheckIndexToNextOnlineControlUnit(liveData.Locality);
            }
        }

        private void SetCheckIndexToNextOnlineControlUnit(ILocality locality)
        {
            while (ControlPointCheckIndex < locality.ControlPoints.Count)
            {
                if (locality.ControlPoints[ControlPointCheckIndex].OnlineStatus.OnlineStatus ==
                    ULNodeStatus.Online)
                {
                    break;
                }

                ControlPointCheckIndex++;
            }
        }

        private void DelayAfterPollingRound(ILocalityCommunicationHandler comHandler)
        {
            // Mid-round on an active locality there is no sleep, so the next control point is
            // polled on the very next pass.
            if (comHandler.Locality.PollingAktiv && !IsTaskCheckLocality())
            {
                return;
            }

            if (comHandler.IsConnectionOpen())
            {
                if (!comHandler.LiveData.IsEncryptionValid())
                {
                    SleepThread(GetWrongEncryptionBreakTime());
                }
                else if (!HasEnoughControlUnitsToSkipDasBreak(comHandler))
                {
                    // Sleeps only for what remains of the break. For example, with a 500 ms break
                    // and 120 ms already elapsed, it sleeps 380 ms.
                    SleepThread(GetDASBreakTime());
                }
            }
            else
            {
                SleepThread(m_SleepTimes.WaitForNextRoundTime());
            }
        }

        private void DelayWhenEngineNotStarted()
        {
            SleepThread(m_SleepTimes.GetEngineNotStartedTime());
        }

        private int GetDASBreakTime()
        {
            // The difference can drop below zero if the pause has already passed the break time.
            return (int) (m_SleepTimes.GetDasBreakTime() - m_DASPauseTime.ElapsedMilliseconds);
        }

        private int GetWrongEncryptionBreakTime()
        {
            return m_SleepTimes.GetWrongEncryptionBreakTime();
        }

        /// <summary>
        /// Measures from one round end to the next, so the stored PollingTime covers a full round
        /// including any DAS break.
        /// </summary>
        private void CalculatePolTime(ILocalityLiveData liveData)
        {
            if (PollingTimeTimer.IsRunning)
            {
                // The value is stored only if the stopwatch is running, and the cast to uint keeps
                // whole milliseconds.
                liveData.PollingTime = (uint) PollingTimeTimer.ElapsedMilliseconds;
            }

            PollingTimeTimer = Stopwatch.StartNew();
        }

        /// <summary>
        /// Measures one full cycle of check indexes. This timer is also restarted whenever a closed
        /// connection is reopened.
        /// </summary>
        private void CalculateCheckTime(ILocalityLiveData liveData)
        {
            if (m_CheckTimeTimer.IsRunning)
            {
                liveData.CheckTime = (uint) m_CheckTimeTimer.ElapsedMilliseconds;
            }

            m_CheckTimeTimer = Stopwatch.StartNew();
        }
    }
}
