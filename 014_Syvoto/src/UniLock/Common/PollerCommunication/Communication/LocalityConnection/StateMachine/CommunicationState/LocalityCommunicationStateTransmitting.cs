/*
 * Sends one packet as a state of the locality communication state machine, then decides which
 * state follows. Start does the sending: it waits up to about 500 ms for any incoming package to
 * end, sends, may pause, and then signals m_TransmitInProgress. Wait and PackageReceived can race
 * to choose the next state. Both take m_SyncSimultaneouslyEvents first, and m_PackageReceivedReady
 * lets a received package win over Wait. A received package waits for the send to finish before it
 * is handled, and StateIsChanged releases both events so no caller stays blocked after a
 * transition.
 */
using System;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    public class LocalityCommunicationStateTransmitting : LocalityCommunicationStateBase, ILocalityCommunicationState
    {
        #region Constant members

        /// <summary>
        /// Milliseconds Wait allows for taking m_SyncSimultaneouslyEvents before it returns without
        /// changing state.
        /// </summary>
        private const int SyncTimeout = 800;
        /// <summary>
        /// Together with LoopTime this caps the wait before sending at 100 × 5 = 500 ms.
        /// </summary>
        private const int MaxWaitLoops = 100;
        private const int LoopTime = 5;

        #endregion


        #region members

        /// <summary>
        /// Set once a received package is being handled, so SyncAndGotoNextState leaves the
        /// transition to the receive path.
        /// </summary>
        private bool m_PackageReceivedReady;

        /// <summary>
        /// Starts unsignalled and is set when SendWhenReady finishes or when locks are released, so
        /// a reply is never handled before the send and any pause are done.
        /// </summary>
        private readonly ManualResetEvent m_TransmitInProgress;

        /// <summary>
        /// Created signalled so the first WaitOne passes at once; as an auto-reset event it lets
        /// only one of Wait and PackageReceived hold it at a time, and each releases it in a
        /// finally block.
        /// </summary>
        private readonly AutoResetEvent m_SyncSimultaneouslyEvents;

        #endregion

        #region Constructors

        public LocalityCommunicationStateTransmitting(ICommunicationContext communicationContext,
            IDataPacketTransmit transmittedPacket) : base(communicationContext)
        {
            m_TransmitInProgress = new ManualResetEvent(false);
            m_PackageReceivedReady = false;

            m_CommunicationContext = communicationContext;
            if (transmittedPacket == null)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Transmitted package is null on transmit!");
            }
            // A null packet is only traced and is still stored; GetHasExpectedResponse and the
            // delay helpers then treat it as no response and no delay.
            m_CommunicationContext.TransmittedPacket = transmittedPacket;

            m_SyncSimultaneouslyEvents = new AutoResetEvent(true);
            m_CommunicationContext.CallStatus = CommunicationStatus.UnInitialized;
        }

        #endregion

        #region Properties

        public override LocalityCommunicationStateEnum State => LocalityCommunicationStateEnum.Transmitting;

        #endregion

        #region Methods

        public override void Start()
        {
            SendWhenReady();
        }

        public override void Wait()
        {
            // The expected-response flag is read from the stored packet before the sync event is
            // taken.
            SyncAndGotoNextState(GetHasExpectedResponse());
        }

        public override void PackageReceived(IDataPacketReceiver dataPacket)
        {
            try
            {
                // The packet's RetryDelay is the timeout for getting the lock; if the lock is not
                // obtained, the package is dropped unhandled.
                if (m_SyncSimultaneouslyEvents.WaitOne(m_CommunicationContext.TransmittedPacket.RetryDelay))
                {
                    // A package that arrives after another path already moved the state machine on
                    // is traced and ignored.
                    if (IsStateChanged(dataPacket))
                    {
                        return;
                    }

                    PackageReceived_exe(dataPacket);
                }
            }
            finally
            {
                m_SyncSimultaneouslyEvents.Set();
            }
        }

        public override void Transmit(IDataPacketTransmit dataPacket)
        {
            // Only one packet can be in flight in this state, so a new send is refused.
            throw new InvalidOperationException(
                "Transmit is not allowed, when transmit is in progress: " + ToString() + ", " +
                GetTransmitPacketInfo(dataPacket));
        }

        public override void StateIsChanged()
        {
            base.StateIsChanged();
            // Wakes any thread blocked on either event so it can see the changed state and return.
            ReleaseAllLocks();
        }

        #region Send actions

        private void SendWhenReady()
        {
            DebugInfo.AddMethodInfo();
            WaitIfReceivingData();
            SendPacket();
            // With no reply to wait for, the pause is the only spacing between this send and the
            // next.
            if (!GetHasExpectedResponse())
            {
                AddDelay();
            }

            // Signalled last, after the send and the pause, which releases a receive thread
            // blocked in WaitForTransmitToFinish.
            m_TransmitInProgress.Set();
        }

        private void WaitIfReceivingData()
        {
            var waitLoops = 0;
            // Polls every 5 ms while the handler reports an incoming package, for at most 100
            // rounds.
            while (m_CommunicationContext.Factory.GetLocalityCommunicationHandler().IsReceivingPackage() &&
                   (waitLoops < MaxWaitLoops))
            {
                waitLoops++;
                Thread.Sleep(LoopTime);
            }

            // waitLoops is 0 when nothing was being received, 1 to 99 when reception ended in
            // time, and 100 when the limit was hit.
            HandleIfWaitLoopsHasBeenUsed(waitLoops);
        }

        #region Wait Timeout Handling

        private void HandleIfWaitLoopsHasBeenUsed(int waitLoops)
        {
            // Only a full 100 loops counts as a timeout, even if reception ended during the last
            // sleep.
            if (IsReceivingDataTimedOut(waitLoops))
            {
                HandleReceivingDataTimedOut();
            }
            else
            {
                if (waitLoops > 0)
                {
                    SyvotoTrace.Tracer.TraceInformationWithMethodInfo(
                        $"Waited for {MaxWaitLoops * LoopTime} mSecs, while receiving data, before transmitting");
                }
            }
        }

        private void HandleReceivingDataTimedOut()
        {
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(
                $"Timed out after waiting for {MaxWaitLoops * LoopTime} mSecs. The locality or control point protocol is in receive state, so transmit is not allowed.");
            // On timeout, both the connection handler's inbuffer and the control unit protocol are
            // told the data string has ended, and the packet is sent anyway.
            m_CommunicationContext.Factory.GetLocalityConnectionCommunicationHandler()
                .HandleDataStringEndReachedFromInbuffer();
            m_CommunicationContext.Factory.GetControlUnitProtocol()
                .HandleDataStringEndReached();
        }

        private static bool IsReceivingDataTimedOut(int waitLoops)
        {
            return waitLoops >= MaxWaitLoops;
        }

        #endregion

        #endregion

        #region Next state wait/sync

        private void SyncAndGotoNextState(bool hasExpectedResponse)
        {
            try
            {
                // If the lock is not obtained within 800 ms, Wait returns with no transition.
                if (m_SyncSimultaneouslyEvents.WaitOne(SyncTimeout))
                {
                    if (IsStateChanged())
                    {
                        return;
                    }

                    // Once PackageReceived_exe has started, it decides the next state, so Wait
                    // must not transition as well.
                    if (m_PackageReceivedReady == false)
                    {
                        GotoNextState(hasExpectedResponse);
                    }
                }
            }
            finally
            {
                m_SyncSimultaneouslyEvents.Set();
            }
        }

        private void GotoNextState(bool hasExpectedResponse)
        {
            // A packet that expects a reply moves to waiting for data; otherwise the exchange ends
            // with status Ready.
            if (hasExpectedResponse)
            {
                DebugInfo.AddMethodInfo(nameof(GoToWaitForData));
                GoToWaitForData();
            }
            else
            {
                DebugInfo.AddMethodInfo(nameof(GoToEmptyInbufferOrIdle));
                GoToEmptyInbufferOrIdle(CommunicationStatus.Ready);
            }
        }

        #endregion

        #region Receive actions

        private void PackageReceived_exe(IDataPacketReceiver dataPacket)
        {
            DebugInfo.AddMethodInfo();
            // Set before blocking, so a later SyncAndGotoNextState does not transition a second
            // time.
            m_PackageReceivedReady = true;
            // Blocks until the send started by Start has fully finished.
            WaitForTransmitToFinish();
            // The state may have changed while blocked, for example when StateIsChanged released
            // m_TransmitInProgress.
            if (!IsStateChanged())
            {
                HandleReceivedPackage(dataPacket);
            }
        }

        private void HandleReceivedPackage(IDataPacketReceiver dataPacket)
        {
            DebugInfo.AddMethodInfo();
            var packetExpected = IsPacketExpected(dataPacket);
            if (packetExpected == false)
            {
                // A package that is not the expected reply still ends this state, by the same
                // choice Wait would make.
                HandleUnexpectedPackage(dataPacket);
            }
            else
            {
                HandleExpectedPackage();
            }
        }

        private void HandleUnexpectedPackage(IDataPacketReceiver dataPacket)
        {
            DebugInfo.GetMethodInfo($"{GetLocalityName()} : Unexpected packed: {dataPacket}");
            GotoNextState(GetHasExpectedResponse());
        }

        private void HandleExpectedPackage()
        {
            DebugInfo.GetMethodInfo(GetLocalityName());
            // Recorded in the shared context; WaitingForData reads it after the last retry to
            // report UnitIsCommunicating instead of offline.
            m_CommunicationContext.DataReceivedFromExpectedUnit = true;
            GoToReceiving();
        }

        #endregion

        #region Transmit Actions

        #region Do I have a response

        private bool GetHasExpectedResponse()
        {
            var result = false;
            if (m_CommunicationContext?.TransmittedPacket != null)
            {
                result = m_CommunicationContext.TransmittedPacket.HasExpectedResponse();
            }

            DebugInfo.AddMethodInfo($"result={result}");
            return result;
        }

        #endregion

        #region Transmit

        private void SendPacket()
        {
            // Counts every send, including resends from WaitingForData, which compares this count
            // with RetriesBeforeOffline.
            m_CommunicationContext.AttempNo++;
            DebugInfo.AddMethodInfo($"{GetLocalityName()}: {m_CommunicationContext.TransmittedPacket?.ToString()}");
            m_CommunicationContext.Factory.GetLocalityConnection().SendPacket(m_CommunicationContext.TransmittedPacket);
        }

        #endregion

        #region Delay

        private void AddDelay()
        {
            // With no stored packet this is true, but GetDelayTime returns 0, so the sleep takes
            // no time.
            if (GetRequiresDelayOnNoResponse())
            {
                var delayTime = GetDelayTime();
                DebugInfo.AddMethodInfo($"{GetLocalityName()}: Sleeping for {delayTime} mSec.");
                // Need to add a small delay between Transmits if we dont wait for expecting a response
                System.Threading.Thread.Sleep(delayTime);
            }
        }

        private int GetDelayTime()
        {
            var delayTime = 0;
            if (m_CommunicationContext?.TransmittedPacket != null)
            {
                // The pause grows with packet length: a packet of 10 elements gives 120 + 10 = 130
                // ms.
                delayTime = 120 + m_CommunicationContext.TransmittedPacket.ToEnumerable().ToArray().Length;
            }

            return delayTime;
        }

        private bool GetRequiresDelayOnNoResponse()
        {
            var requiresDelayOnNoResponse = true;
            if (m_CommunicationContext != null)
            {
                if (m_CommunicationContext.TransmittedPacket != null)
                {
                    requiresDelayOnNoResponse =
                        m_CommunicationContext.TransmittedPacket.RequiresDelayOnNoResponse;
                }
            }

            return requiresDelayOnNoResponse;
        }

        #endregion

        #endregion

        #region Handle simultaneously events Utilities

        private void WaitForTransmitToFinish()
        {
            // Waits up to 14.5 s; on timeout only a warning is traced and the caller carries on.
            if (m_TransmitInProgress.WaitOne(14500) == false)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo("Failed finalizing Transmit before timeout");
            }
        }

        private bool IsStateChanged(IDataPacketReceiver dataPacket)
        {
            if (IsStateChanged())
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(
                    $"Packet received skipped, due to state was already changed: '{dataPacket}'. Current state is: '{m_CommunicationContext.State}'");
                return true;
            }

            return false;
        }

        #endregion

        #region utilities

        private void ReleaseAllLocks()
        {
            // Setting both events lets every blocked WaitOne return; callers then check
            // IsStateChanged before acting.
            m_TransmitInProgress.Set();
            m_SyncSimultaneouslyEvents.Set();
        }

        #endregion

        #endregion
    }
}
