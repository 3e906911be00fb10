/*
 * Waits for the reply to the packet sent in the transmitting state and decides what follows. Wait
 * blocks for up to the packet's RetryDelay on m_WaitForExpectedPackage. PackageReceived signals
 * that event when a package is the expected reply or reports a failure, and moves to Receiving or
 * to EmptyInbufferOrIdle with Offline. On timeout, the handling runs under the same lock
 * PackageReceived takes, and leads to a resend through the transmitting state, to idle, or to an
 * offline report once the attempt count passes RetriesBeforeOffline.
 */
using System;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    public class LocalityCommunicationStateWaitingForData : LocalityCommunicationStateBase,
        ILocalityCommunicationState
    {
        #region member

        /// <summary>
        /// Milliseconds a received package waits for the lock before it is dropped.
        /// </summary>
        private const int SyncTimeout = 2400;

        /// <summary>
        /// Set when a package settles the wait or when locks are released; either way Wait's
        /// WaitOne returns early and no timeout is handled.
        /// </summary>
        private readonly ManualResetEvent m_WaitForExpectedPackage;

        /// <summary>
        /// Created signalled; as an auto-reset event it lets only one of PackageReceived and the
        /// timeout handling run at a time, and both release it in finally.
        /// </summary>
        private readonly AutoResetEvent m_SyncSimultaneouslyEvents;

        private bool m_ExpectedPackageFound;

        private bool m_CommunicationFailed;

        private int m_RetryDelay;

        private IDataPacketTransmit m_TransmittedPackage;

        #endregion

        #region constructor

        public LocalityCommunicationStateWaitingForData(ICommunicationContext communicationContext) : base(
            communicationContext)
        {
            m_CommunicationContext = communicationContext;
            m_WaitForExpectedPackage = new ManualResetEvent(false);
            m_SyncSimultaneouslyEvents = new AutoResetEvent(true);
            // Packet and retry delay are read once here, so reassigning the context's packet later
            // does not affect this state.
            SetTransmittedPackage();
            SetRetryDelay();
        }

        #endregion

        #region properties

        public override LocalityCommunicationStateEnum State => LocalityCommunicationStateEnum.WaitingForResponse;

        #endregion

        #region public methods

        public override void Transmit(IDataPacketTransmit dataPacket)
        {
            base.Transmit(dataPacket);
            // base.Transmit runs first, and the exception is then thrown on every call.
            throw new InvalidOperationException(
                "Transmit is not allowed, when Waiting for data: " + ToString() + ", " +
                GetTransmitPacketInfo(dataPacket));
        }

        public override void PackageReceived(IDataPacketReceiver dataPacket)
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(dataPacket.ToString());
            try
            {
                if (m_SyncSimultaneouslyEvents.WaitOne(SyncTimeout) == false)
                {
                    // When the lock is not obtained within 2400 ms, the package is dropped.
                    return;
                }

                if (IsStateChanged())
                {
                    return;
                }

                PackageReceived_exe(dataPacket);
            }
            finally
            {
                m_SyncSimultaneouslyEvents.Set();
            }
        }

        public override void Wait()
        {
            base.Wait();
            if (HasNoTransmittedPackage())
            {
                HandleNoTransmittedPackage();
            }
            else if (!m_WaitForExpectedPackage.WaitOne(m_RetryDelay))
            {
                // Timeout handling is skipped if another path changed the state while Wait was
                // blocked.
                if (IsStateChanged() == false)
                {
                    SyncAndHandleTimeout(m_RetryDelay);
                }
            }
        }

        public override void OnConnectionAborted()
        {
            base.OnConnectionAborted();
            // Locks are released before going idle so blocked threads wake up.
            ReleaseAllLocksAndGotoIdle(CommunicationStatus.Error);
        }

        public override void StateIsChanged()
        {
            base.StateIsChanged();
            ReleaseAllLocks();
        }

        #endregion

        #region private or internal methods

        private void PackageReceived_exe(IDataPacketReceiver dataPacket)
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(dataPacket.ToString());
            EvaluatePackage(dataPacket);
            // A package that is neither expected nor a failure leaves the event unset, so Wait
            // keeps waiting until its timeout.
            if (m_ExpectedPackageFound)
            {
                m_WaitForExpectedPackage.Set();
                GoToReceiving();
            }
            else if (m_CommunicationFailed)
            {
                m_WaitForExpectedPackage.Set();
                GoToEmptyInbufferOrIdle(CommunicationStatus.Offline);
            }
        }

        private void SyncAndHandleTimeout(int retryDelay)
        {
            DebugInfo.AddMethodInfo();
            try
            {
                // The lock timeout is three times the retry delay, for example 2400 ms for the
                // default 800 ms.
                if (m_SyncSimultaneouslyEvents.WaitOne(retryDelay * 3))
                {
                    if (IsStateChanged())
                    {
                        return;
                    }

                    // Checked again under the lock, because a package may have been accepted
                    // between Wait's timeout and taking the lock.
                    if (m_ExpectedPackageFound == false)
                    {
                        HandleTimeOut();
                    }
                }
            }
            finally
            {
                m_SyncSimultaneouslyEvents.Set();
            }
        }

        private void HandleNoTransmittedPackage()
        {
            GoToEmptyInbufferOrIdle(CommunicationStatus.Error);
        }

        private bool HasNoTransmittedPackage()
        {
            return m_TransmittedPackage == null;
        }

        private void EvaluatePackage(IDataPacketReceiver dataPacket)
        {
            m_ExpectedPackageFound = IsPacketExpected(dataPacket);
            m_CommunicationFailed = IsCommunicationFailed(dataPacket);
            // Any package from the expected unit counts, even if it is not the awaited reply.
            if (IsPacketFromExpectedUnit(dataPacket))
            {
                HandlePackageFromExpectedUnit(dataPacket);
            }
        }

        private void HandleTimeOut()
        {
            // When IsStopped is set, the exchange ends in Idle with Error and no resend.
            if (IsStopped == false)
            {
                if (IsMaxRetriesReached())
                {
                    HandleTimeoutAfterMaxRetriesReached();
                }
                else
                {
                    HandleTimeoutResend();
                }
            }
            else
            {
                GoToIdle(CommunicationStatus.Error);
            }
        }

        private void HandleTimeoutResend()
        {
            // Returns to Transmitting with the same packet; its SendPacket increments AttempNo
            // again.
            GoToTransmitting(m_TransmittedPackage);
        }

        private void HandleTimeoutAfterMaxRetriesReached()
        {
            // Earlier traffic from the unit turns the final timeout into UnitIsCommunicating
            // instead of an offline report.
            if (m_CommunicationContext.DataReceivedFromExpectedUnit)
            {
                GoToEmptyInbufferOrIdle(CommunicationStatus.UnitIsCommunicating);
            }
            else
            {
                ReportOffline();
            }
        }

        private bool IsMaxRetriesReached()
        {
            // For example, with RetriesBeforeOffline = 3, a timeout while AttempNo is 3 resends,
            // and one while it is 4 ends the retries.
            return m_CommunicationContext.AttempNo > m_TransmittedPackage.RetriesBeforeOffline;
        }

        private void HandlePackageFromExpectedUnit(IDataPacketReceiver dataPacket)
        {
            m_CommunicationContext.DataReceivedFromExpectedUnit = true;
        }

        private void ReleaseAllLocksAndGotoIdle(CommunicationStatus newStatus)
        {
            ReleaseAllLocks();
            GoToIdle(newStatus);
        }

        #region InstanceMemberHelpers

        private void SetTransmittedPackage()
        {
            if (m_CommunicationContext?.TransmittedPacket != null)
            {
                m_TransmittedPackage = m_CommunicationContext.TransmittedPacket;
            }
        }

        private void SetRetryDelay()
        {
            // Defaults to 800 ms when no packet was stored, though Wait then goes to
            // EmptyInbufferOrIdle with Error without using it.
            m_RetryDelay = 800;
            if (m_TransmittedPackage != null)
            {
                m_RetryDelay = m_TransmittedPackage.RetryDelay;
            }
        }

        private void ReleaseAllLocks()
        {
            m_WaitForExpectedPackage.Set();
            m_SyncSimultaneouslyEvents.Set();
        }

        #endregion

        #endregion
    }
}
