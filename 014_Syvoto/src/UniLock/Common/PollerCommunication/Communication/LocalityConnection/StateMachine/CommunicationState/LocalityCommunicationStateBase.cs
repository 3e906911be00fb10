/*
 * Provides the shared behaviour of every communication state. Each state object keeps its own
 * ComTimeLogger for event timestamps, and holds the shared context plus a PacketChecker built on
 * that context. A transition replaces the context's State with a newly built state object. Every
 * GoTo method routes through HandleAllowedStateChange, which locks the context and checks
 * IsStateChangeAllowed before running the matching _exe method. Entering Transmitting also calls
 * Start and then Wait on the new state object. Entering WaitingForResponse calls Wait on it.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    public abstract class LocalityCommunicationStateBase
    {
        /// <summary>
        /// Shared with every state object of the same context, and also used as the lock object, so
        /// transitions from different state objects run one at a time.
        /// </summary>
        protected ICommunicationContext m_CommunicationContext;
        /// <summary>
        /// Assigned only in Init, which every constructor runs, so each state object has a logger
        /// of its own.
        /// </summary>
        private ComTimeLogger m_TimeLogger;

        /// <summary>
        /// Set by the first allowed transition. Once it is true, further transition requests from
        /// this same object are dropped, so a non-stopped state hands over to at most one
        /// successor.
        /// </summary>
        protected bool m_StateIsChanged;
        private readonly PacketChecker m_PacketChecker;

        /// <summary>
        /// Set by Stop and never cleared. A stopped state can only move to Idle or EmptyBuffer.
        /// Transitions that carry a status are forced to Idle with Error instead.
        /// </summary>
        public bool IsStopped { get; private set; }

        /// <summary>
        /// Private, so it is reached only through this(). It runs Init before the protected
        /// constructor assigns the context and the checker.
        /// </summary>
        private LocalityCommunicationStateBase()
        {
            Init();
        }

        protected LocalityCommunicationStateBase(ICommunicationContext communicationContext) : this()
        {
            m_CommunicationContext = communicationContext;
            // The checker reads the context's transmitted packet on each call, so its answers
            // follow whatever packet is current when asked.
            m_PacketChecker = new PacketChecker(m_CommunicationContext);
        }

        private void Init()
        {
            m_StateIsChanged = false;
            IsStopped = false;
            m_TimeLogger = new ComTimeLogger();
        }

        public abstract LocalityCommunicationStateEnum State { get; }

        /// <summary>
        /// Each event hook below only stamps its own time on the logger. Derived states call the
        /// base first and then add their own behaviour.
        /// </summary>
        public virtual void Transmit(IDataPacketTransmit dataPacket)
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.TransmitTime = DateTime.Now;
            }
        }

        public virtual void PackageReceived(IDataPacketReceiver dataPacket)
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.ReceivedTime = DateTime.Now;
            }
        }

        public virtual void Start()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.StartTime = DateTime.Now;
            }
        }

        public virtual void Wait()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.WaitTime = DateTime.Now;
            }
        }

        public virtual void PackageHandlingDone(string text = "")
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.HandlingDoneTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Stamps the abort time and then stops, which limits any later transition from this object
        /// to Idle or EmptyBuffer.
        /// </summary>
        public virtual void OnConnectionAborted()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.AbortedTime = DateTime.Now;
            }
            Stop();
        }

        public virtual void HandleDataStringEndReached()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.DataStringEndReached = DateTime.Now;
            }
        }

        public virtual void HandlePacketWithChecksumErrorReceived()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.PacketWithChecksumErrorReceived = DateTime.Now;
            }
        }

        /// <summary>
        /// Not virtual, so a derived state cannot skip setting IsStopped.
        /// </summary>
        public void Stop()
        {
            if (m_TimeLogger != null)
            {
                m_TimeLogger.StopTime = DateTime.Now;
            }

            IsStopped = true;
        }

        public virtual void StateIsChanged()
        {
            m_StateIsChanged = true;
        }

        /// <summary>
        /// Gives the state name, a colon, and the logger's text.
        /// </summary>
        public override string ToString()
        {
            var text = string.Empty;

            if (m_TimeLogger != null)
            {
                text = m_TimeLogger.ToString();
            }

            return string.Format("{0}: {1}",
                           State,
                           text);
        }

        /// <summary>
        /// With unread input the context goes to EmptyBuffer, otherwise to Idle. Both paths store
        /// newStatus and clear the transmitted packet.
        /// </summary>
        protected void GoToEmptyInbufferOrIdle(CommunicationStatus newStatus)
        {
            if (m_CommunicationContext.HasInbufferData())
            {
                GoToEmptyInbuffer(newStatus);
            }
            else
            {
                GoToIdle(newStatus);
            }
        }

        /// <summary>
        /// With pending input this takes the status-less EmptyBuffer path, which leaves CallStatus
        /// and the transmitted packet untouched, and the given packet is not transmitted.
        /// </summary>
        protected void GoToEmptyInbufferOrTransmitting(IDataPacketTransmit dataPacket)
        {
            if (m_CommunicationContext.HasInbufferData())
            {
                GoToEmptyInbuffer();
            }
            else
            {
                GoToTransmitting(dataPacket);
            }
        }

        protected void GoToEmptyInbuffer(CommunicationStatus newStatus)
        {
            HandleAllowedStateChange(GoToEmptyInbuffer_exe, LocalityCommunicationStateEnum.EmptyBuffer, newStatus);
        }

        private void GoToEmptyInbuffer()
        {
            HandleAllowedStateChange(GoToEmptyInbuffer_exe, LocalityCommunicationStateEnum.EmptyBuffer);
        }

        protected void GoToIdle(CommunicationStatus newStatus)
        {
            HandleAllowedStateChange(GoToIdle_exe, LocalityCommunicationStateEnum.Idle, newStatus);
        }

        /// <summary>
        /// AfterTransmitting runs after the lock is released and calls Wait on the new state only
        /// while the context is still Transmitting.
        /// </summary>
        protected void GoToTransmitting(IDataPacketTransmit dataPacket)
        {
            HandleAllowedStateChange(GoToTransmitting_exe, LocalityCommunicationStateEnum.Transmitting, dataPacket);

            AfterTransmitting();
        }

        protected void GoToWaitForData()
        {
            HandleAllowedStateChange(GoToWaitForData_exe, LocalityCommunicationStateEnum.WaitingForResponse);
            // Runs after the lock is released. It acts only if the context's state is
            // WaitingForResponse.
            WaitForData();
        }

        protected void GoToReceiving()
        {
            HandleAllowedStateChange(GoToReceiving_exe, LocalityCommunicationStateEnum.Receiving);
        }

        /// <summary>
        /// Clears the transmitted packet before switching, so the next state has no packet left to
        /// match replies against.
        /// </summary>
        private void GoToEmptyInbuffer_exe(CommunicationStatus newStatus)
        {
            m_CommunicationContext.ClearTransmittedPacket();
            m_CommunicationContext.CallStatus = newStatus;
            m_CommunicationContext.State = new LocalityCommunicationStateEmptyInbuffer(m_CommunicationContext);
        }

        private void GoToEmptyInbuffer_exe()
        {
            m_CommunicationContext.State = new LocalityCommunicationStateEmptyInbuffer(m_CommunicationContext);
        }

        private void GoToIdle_exe(CommunicationStatus newStatus)
        {
            m_CommunicationContext.ClearTransmittedPacket();
            m_CommunicationContext.CallStatus = newStatus;
            m_CommunicationContext.State = new LocalityCommunicationStateIdle(m_CommunicationContext);
        }

        private void GoToTransmitting_exe(IDataPacketTransmit dataPacket)
        {
            // A null packet ends the call in Idle with Error instead of Transmitting. By then this
            // object's single transition has already been used.
            if (dataPacket == null)
            {
                GoToIdle_exe(CommunicationStatus.Error);
                return;
            }

            m_CommunicationContext.State = new LocalityCommunicationStateTransmitting(m_CommunicationContext, dataPacket);

            // Runs inside the caller's lock, right after the new state object is assigned.
            StartTransmitting();
        }

        private void GoToWaitForData_exe()
        {
            m_CommunicationContext.State = new LocalityCommunicationStateWaitingForData(m_CommunicationContext);
        }

        /// <summary>
        /// Any exception thrown by Wait is caught here and goes no further than this method.
        /// </summary>
        private void WaitForData()
        {
            try
            {
                if (m_CommunicationContext?.State?.State == LocalityCommunicationStateEnum.WaitingForResponse)
                {
                    m_CommunicationContext.State.Wait();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Start is called on the new state object held by the context, not on this one, so the
        /// StartTime stamp lands on the new state's logger.
        /// </summary>
        private void StartTransmitting()
        {
            try
            {
                if (m_CommunicationContext.State.State == LocalityCommunicationStateEnum.Transmitting)
                {
                    m_CommunicationContext.State.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wait here also goes to the new state object, and any exception from it is caught and
        /// discarded.
        /// </summary>
        private void AfterTransmitting()
        {
            try
            {
                if (m_CommunicationContext.State.State == LocalityCommunicationStateEnum.Transmitting)
                {
                    m_CommunicationContext.State.Wait();
                }
            }
            catch
            {
            }
        }

        private void GoToReceiving_exe()
        {
            m_CommunicationContext.State = new LocalityCommunicationStateReceiving(m_CommunicationContext);
        }

        /// <summary>
        /// Only this overload checks IsStopped first. A stopped state ignores the requested state
        /// and status and forces Idle with Error.
        /// </summary>
        private void HandleAllowedStateChange(Action<CommunicationStatus> doStateChange, LocalityCommunicationStateEnum newState,
            CommunicationStatus newStatus)
        {
            lock (m_CommunicationContext)
            {
                if (IsStopped)
                {
                    GoToIdle_exe(CommunicationStatus.Error);
                    return;
                }

                if (!IsStateChangeAllowed(newState))
                    return;

                doStateChange(newStatus);
            }
        }


        /// <summary>
        /// No stop check here. A stopped state fails IsStateChangeAllowed for Transmitting, and the
        /// request is dropped without notice.
        /// </summary>
        private void HandleAllowedStateChange(Action<IDataPacketTransmit> doStateChange, LocalityCommunicationStateEnum newState,
             IDataPacketTransmit dataPacket)
        {
            lock (m_CommunicationContext)
            {
                if (!IsStateChangeAllowed(newState))
                    return;

                doStateChange(dataPacket);
            }
        }
        private void HandleAllowedStateChange(Action doStateChange, LocalityCommunicationStateEnum newState)
        {
            lock (m_CommunicationContext)
            {
                if (!IsStateChangeAllowed(newState))
                    return;

                doStateChange();
            }
        }

        /// <summary>
        /// Example: for a non-stopped object, the first request returns true and sets the flag, and
        /// a second request returns false. A stopped object never reads or sets the flag, so
        /// repeated moves to Idle or EmptyBuffer stay allowed.
        /// </summary>
        private bool IsStateChangeAllowed(LocalityCommunicationStateEnum desiredState)
        {
            if (IsStopped)
            {
                // Only allow a change to Idle or EmptyBuffer
                return ((desiredState == LocalityCommunicationStateEnum.Idle) || (desiredState == LocalityCommunicationStateEnum.EmptyBuffer));
            }

            if (m_StateIsChanged)
                return false;

            StateIsChanged();

            return true;
        }

        /// <summary>
        /// The packet checks below all delegate to the PacketChecker bound to this context.
        /// </summary>
        protected bool IsPacketExpected(IDataPacketReceiver receivedPacket)
        {
            return m_PacketChecker.IsPacketExpected(receivedPacket);
        }

        protected bool IsCommunicationFailed(IDataPacketReceiver receivedPacket)
        {
            return m_PacketChecker.IsCommunicationFailed(receivedPacket);
        }

        protected bool IsStateChanged()
        {
            return m_StateIsChanged;
        }

        protected bool IsPacketFromExpectedUnit(IDataPacketReceiver receivedPacket)
        {
            return m_PacketChecker.IsPacketFromExpectedUnit(receivedPacket);
        }

        protected string GetTransmitPacketInfo(IDataPacketTransmit dataPacket)
        {
            var text = string.Format("Transmitted: {0}, ", m_PacketChecker.GetTransmitPacketAsString());
            if (dataPacket != null)
            {
                text += string.Format("Current {0}", dataPacket);
            }
            return text;
        }

        /// <summary>
        /// Does nothing when the context is already idle. Otherwise it sets the Offline status and
        /// goes to EmptyBuffer or Idle, depending on pending input.
        /// </summary>
        protected void ReportOffline()
        {
            if (m_CommunicationContext == null || (m_CommunicationContext != null && !m_CommunicationContext.IsStateIdle()))
            {
                GoToEmptyInbufferOrIdle(CommunicationStatus.Offline);
            }
        }

        protected string GetLocalityName()
        {
            var name = string.Empty;

            if (m_CommunicationContext != null)
            {
                name = m_CommunicationContext.LocalityName;
            }

            return name;
        }

        /// <summary>
        /// D3 pads the milliseconds to three digits. Example: 7 ms gives the default DateTime text
        /// followed by ".007".
        /// </summary>
        protected string GetLogTime()
        {
            var now = DateTime.Now;
            return string.Format("{0}.{1:D3}", now, now.Millisecond);
        }

        protected void AddTextToTimeLogger(string text)
        {
            m_TimeLogger?.AddText(DateTime.Now, text);
        }
    }
}
