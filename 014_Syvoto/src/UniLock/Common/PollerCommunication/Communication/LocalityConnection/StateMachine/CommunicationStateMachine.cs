/*
 * Coordinates one locality's transmit and receive calls, which can come from different threads,
 * with three manual-reset events. Whenever State is assigned, these events are set or reset to
 * match the new state. Transmit waits until sending is allowed, hands the packet to the current
 * state, and then blocks until the finished event is signalled by a return to Idle, an abort or a
 * Stop. It then returns CallStatus. Incoming packets, handling-done notices and end-of-string
 * signals are forwarded to the current state only when the flags and events permit. Any exception
 * or transmit timeout stops the current state and rebuilds the events in a fresh Idle state.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine
{
    using DataPacket;
    using CommonClassLib;
    using Factory;
    using SharedLibrary.Tracing;
    using System;
    using System.Threading;
    using LocalityConnection.StateMachine.CommunicationState;

    public class CommunicationStateMachine : ICommunicationContext, ICommunicationStateMachine
    {
        /// <summary>
        /// Milliseconds, as used by WaitOne; this is the floor of every transmit and receive wait.
        /// </summary>
        internal const Int32 TransmitTimeout = 15000;
        /// <summary>
        /// Only its Count is read, to answer the in-buffer queries.
        /// </summary>
        private readonly IInBufferCounter m_ReceivedDataItems;
        private ILocalityCommunicationState m_CurrentState;
        /// <summary>
        /// True from the start of Transmit until sending is allowed or Transmit ends. While it is
        /// true, new packets and handling-done notices are ignored.
        /// </summary>
        private bool m_TransmitIsWaiting;
        /// <summary>
        /// Transmit's completion signal, waited on without a timeout.
        /// </summary>
        private ManualResetEvent m_TransmitFinished;
        /// <summary>
        /// Signalled only in Idle; Transmit waits on it.
        /// </summary>
        private ManualResetEvent m_TransmitAllowed;
        /// <summary>
        /// Signalled in EmptyBuffer and WaitingForResponse, and by Transmit itself; PackageReceived
        /// waits on it.
        /// </summary>
        private ManualResetEvent m_ReceiveAllowed;

        public CommunicationStateMachine(IPollerDriverFactory pollerDriverFactory, String localityName, IInBufferCounter receivedDataItems)
        {
            Factory = pollerDriverFactory;
            LocalityName = localityName;
            m_ReceivedDataItems = receivedDataItems;
            // Builds the events and enters Idle, which leaves sending allowed and receiving
            // blocked.
            Init();
        }

        public IPollerDriverFactory Factory { get; private set; }

        public ILocalityCommunicationState State
        {
            get { return m_CurrentState; }
            // Every assignment, including one made by a state holding this machine as its context,
            // reapplies the event table for the new state.
            set { SetState(value); }
        }

        public IDataPacketTransmit TransmittedPacket { get; set; }

        public Int32 AttempNo { get; set; }

        public bool IsTransmitInProgress
        {
            // True while a packet is stored. ClearTransmittedPacket ends it, and the stored
            // packet's RetryDelay also stretches the wait timeouts.
            get { return TransmittedPacket != null; }
        }

        /// <summary>
        /// Transmit returns whatever value this holds when m_TransmitFinished is signalled. Abort
        /// and Stop force it to Error.
        /// </summary>
        public CommunicationStatus CallStatus { get; set; }
        public String LocalityName { get; private set; }
        
        /// <summary>
        /// Reset to false before each packet is handed to the state.
        /// </summary>
        public bool DataReceivedFromExpectedUnit { get; set; }

        public CommunicationStatus Transmit(IDataPacketTransmit dataPacket)
        {
            CommunicationStatus commStatus = CommunicationStatus.UnInitialized;
            try
            {
                m_TransmitIsWaiting = true;
                // Signalling receive first releases a PackageReceived already blocked on its wait.
                // A new PackageReceived is still ignored while the waiting flag is set.
                m_ReceiveAllowed.Set();

                var transmitTimeout = GetTransmitTimeout();
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("m_TransmitAllowed.WaitOne {0}", transmitTimeout));
                // On timeout the machine is reinitialised. HandleTimeout's result is not stored,
                // so the method returns UnInitialized.
                if (m_TransmitAllowed.WaitOne(transmitTimeout))
                {
                    CommunicationLogger.TraceString("m_TransmitAllowed.WaitOne() - Wait done");
                    m_TransmitIsWaiting = false;
                    DataReceivedFromExpectedUnit = false;
                    commStatus = Transmit_exe(dataPacket);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceInformationWithMethodInfo("HandleTimeout");
                    HandleTimeout();
                }
            }
            catch (Exception e)
            {
                commStatus = CommunicationStatus.Error;
                HandleException(e);
            }
            finally
            {
                // The flag is cleared on every path, including exceptions.
                m_TransmitIsWaiting = false;
            }

            return commStatus;
        }

        /// <summary>
        /// Uses the larger of the 15000 ms floor and the stored packet's RetryDelay. For example, a
        /// RetryDelay of 20000 gives 20000, and 5000 gives 15000.
        /// </summary>
        private int GetTransmitTimeout()
        {
            var transmitTimeout = TransmitTimeout;
            if (TransmittedPacket != null)
            {
                transmitTimeout = Math.Max(TransmitTimeout, (int)TransmittedPacket.RetryDelay);
            }

            return transmitTimeout;
        }

        public void WaitForPackageHandling(IDataPacketReceiver dataPacket)
        {
        }

        public void PackageReceived(IDataPacketReceiver dataPacket)
        {
            try
            {
                // Packets are dropped while a transmit waits for permission or while the machine
                // is idle.
                if (ShallPackageReceivedBeDisregarded())
                {
                    return;
                }

                var transmitTimeout = GetTransmitTimeout();
                // Bounded by the same timeout as Transmit; a packet still blocked when the wait
                // expires is dropped.
                var waitHandleSignaled = m_ReceiveAllowed.WaitOne(transmitTimeout);
                // The state is checked again after the wait, because it may have returned to Idle
                // meanwhile.
                if (waitHandleSignaled && IsStateReadyForReceive())
                {
                    m_CurrentState.PackageReceived(dataPacket);
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        public void PackageHandlingDone(string text)
        {
            try
            {
                // Same filter as for received packets: ignored while a transmit is waiting or
                // while idle.
                if (m_TransmitIsWaiting)
                {
                    return;
                }
                if (IsStateIdle())
                {
                    return;
                }

                m_CurrentState.PackageHandlingDone(text);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        public void OnConnectionAborted()
        {
            try
            {
                m_CurrentState.OnConnectionAborted();

                // Set before signalling, so a Transmit released by the Set reads Error.
                CallStatus = CommunicationStatus.Error;

                CommunicationLogger.TraceString("m_TransmitFinished.Set");
                m_TransmitFinished.Set();
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        public void Stop(string caller)
        {
            try
            {
                // An idle machine is not stopped again and keeps its CallStatus. The finished
                // event is signalled either way, so a blocked Transmit always returns.
                if (!IsStateIdle())
                {
                    CallStatus = CommunicationStatus.Error;
                    m_CurrentState.Stop();
                }

                CommunicationLogger.TraceString("m_TransmitFinished.Set");
                m_TransmitFinished.Set();
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        public void HandleDataStringEndReached()
        {
            try
            {
                m_CurrentState.HandleDataStringEndReached();
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        public void HandlePacketWithChecksumErrorReceived()
        {
            // No catch here, unlike its neighbours, so an exception from the state reaches the
            // caller and no reinitialisation happens.
            m_CurrentState.HandlePacketWithChecksumErrorReceived();
        }

        public bool HasInbufferData()
        {
            return m_ReceivedDataItems.Count > 0;
        }

        public void ClearTransmittedPacket()
        {
            TransmittedPacket = null;
        }

        public bool IsStateIdle()
        {
            return (State.State == LocalityCommunicationStateEnum.Idle);
        }

        public int GetInBufferCount()
        {
            return m_ReceivedDataItems.Count;
        }

        private void Init()
        {
            // Creates all three events unsignalled; entering Idle then signals the finished and
            // transmit events. Because ReInitalize calls this too, each reinitialisation replaces
            // the event objects.
            CommunicationLogger.TraceString("Init");
            m_TransmitAllowed = new ManualResetEvent(false);
            m_ReceiveAllowed = new ManualResetEvent(false);
            m_TransmitFinished = new ManualResetEvent(false);
            State = new LocalityCommunicationStateIdle(this);
        }

        private CommunicationStatus Transmit_exe(IDataPacketTransmit dataPacket)
        {
            // A stopped state is replaced by a fresh Idle machine before sending.
            if (m_CurrentState.IsStopped)
            {
                ReInitalize();
            }

            CommunicationLogger.TraceString("m_TransmitFinished.Reset()");
            // The reset must come before handing over the packet. Otherwise the signal left by the
            // earlier Idle entry would release the wait at once. Any return to Idle during
            // Transmit then signals the fresh reset.
            m_TransmitFinished.Reset();
            m_CurrentState.Transmit(dataPacket);

            return WaitForTransmitAndReceiveToFinish();
        }

        private CommunicationStatus WaitForTransmitAndReceiveToFinish()
        {
            CommunicationLogger.TraceString(("m_TransmitFinished.WaitOne()"));
            // No timeout; the wait ends only through Idle, OnConnectionAborted or Stop.
            m_TransmitFinished.WaitOne();
            CommunicationLogger.TraceString(("m_TransmitFinished.WaitOne() - Wait done"));
            return CallStatus;
        }

        private CommunicationStatus HandleTimeout()
        {
            ReInitalize();
            return CommunicationStatus.Error;
        }

        private void HandleException(Exception e)
        {
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0}: Exception: {1}", LocalityName, e));
            ReInitalize();
        }

        private void ReInitalize()
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo("ReInitialize");
            // The old state is stopped before Init replaces it with Idle.
            m_CurrentState.Stop();
            Init();
        }

        private void SetState(ILocalityCommunicationState value)
        {
            m_CurrentState = value;
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("m_CurrentState.State: {0}", m_CurrentState.State));
            SetAllowedResetEvents();
        }

        /// <summary>
        /// Table of permissions per state. Idle allows sending and marks the transmit finished.
        /// EmptyBuffer and WaitingForResponse allow receiving only. Transmitting and Receiving
        /// allow neither. A state value not listed leaves all three events as they were.
        /// </summary>
        private void SetAllowedResetEvents()
        {
            CommunicationLogger.TraceString(string.Format("Current state: {0}", m_CurrentState.State));
            switch (m_CurrentState.State)
            {
                case LocalityCommunicationStateEnum.EmptyBuffer:
                    m_ReceiveAllowed.Set();
                    m_TransmitAllowed.Reset();
                    break;
                case LocalityCommunicationStateEnum.Idle:
                    CommunicationLogger.TraceString("m_TransmitAllowed.Set()  m_TransmitFinished.Set()");
                    m_TransmitFinished.Set();
                    m_ReceiveAllowed.Reset();
                    m_TransmitAllowed.Set();
                    break;
                case LocalityCommunicationStateEnum.Transmitting:
                    m_ReceiveAllowed.Reset();
                    m_TransmitAllowed.Reset();
                    break;
                case LocalityCommunicationStateEnum.WaitingForResponse:
                    m_ReceiveAllowed.Set();
                    m_TransmitAllowed.Reset();
                    break;
                case LocalityCommunicationStateEnum.Receiving:
                    m_ReceiveAllowed.Reset();
                    m_TransmitAllowed.Reset();
                    break;
            }
        }

        private bool ShallPackageReceivedBeDisregarded()
        {
            if (m_TransmitIsWaiting)
            {
                return true;
            }

            if (IsStateIdle())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any state other than Idle accepts the packet.
        /// </summary>
        private bool IsStateReadyForReceive()
        {
            if (IsStateIdle())
            {
                return false;
            }

            return true;
        }
    }
}
