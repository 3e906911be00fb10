/*
 * Shared core for locality communication protocols. It holds the live data object and the
 * encryption factory, exposes the events through which decoded results, relayed bus data and error
 * conditions reach subscribers, and keeps a simple hunt/data receive state. Derived protocols
 * override HandleReceivedData and call the base first so that the elapsed time is stored. They
 * then decode their own framing and report through the protected Raise helpers. Relay payloads are
 * cut out by GetRelayData and forwarded together with that stored elapsed time. Construction
 * resets the receive sequence, so a new instance starts in hunt mode at the first header state.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public abstract class ProtocolBase : IInvalidResponseReceiveProtocol
    {
        #region Fields
        /// <summary>
        /// Packet currently being assembled from received bytes; derived receivers replace it with
        /// a fresh instance when a new packet starts.
        /// </summary>
        protected IDataPacketReceiver m_DataPacketReceive;
        protected IEncryptionFactory m_EncryptionFactory;

        /// <summary>
        /// Device live data this protocol serves. When it is null, GetName falls back to the type
        /// name and GetLocality returns null.
        /// </summary>
        protected readonly ILiveData m_LiveData;

        private ITimeController m_TimeController;
        /// <summary>
        /// Set to hunt mode by the constructor through ResetReceiveSequence and read by
        /// IsReceivingPackage and IsInHuntMode.
        /// </summary>
        private CommunicationMode m_CommunicationMode;
        #endregion // Fields

        #region Events
        public event GenericEventHandler<IDataPacketTransmit> StringReceivedEvent;
        public event Action<byte[], int, ushort, DateTime> RelayedDataReceived;
        public event Action PacketWithChecksumErrorReceived;
        public event Action<IPollerEventDataContainer> PollingResult;
        public event Action SecurityInfoReceived;
        public event Action<ILiveData> ConnectionInterrupted;
        public event Action<IDataPacketReceiver> WaitingForPacketHandling;
        public event Action<IDataPacketReceiver> PacketReceived;
        public event Action<string> ReceiveDataFinished;
        public event Action InvalidTimeframe;
        public event Action InvalidBCC;
        public event Action InvalidAccessKey;
        public event Action InvalidEncryptionKey;
        public event Action CV72Busy;
        public event Action ValidEncryption;
        public event Action UnknownCommand;
        public event Action<ModemResponse> ModemResponseReceived;
        #endregion Events

        #region Constructors
        protected ProtocolBase(IEncryptionFactory encryptionFactory, ILiveData liveData)
        {
            this.m_EncryptionFactory = encryptionFactory;
            this.m_LiveData = liveData;
            // Puts the header state machine at its first state and enters hunt mode before any
            // data arrives.
            ResetReceiveSequence();
        }
        #endregion Constructors

        #region Properties
        private string GetName()
        {
            if (this.m_LiveData != null)
            {
                return this.m_LiveData.Name;
            }
            return GetType().Name;
        }
        public ITimeController TimeController
        {
            get
            {
                // Created lazily on the first read, unless a controller was injected through the
                // setter, which replaces it.
                if (this.m_TimeController == null)
                {
                    this.m_TimeController = new TimeController();
                }
                return this.m_TimeController;
            }
            set { this.m_TimeController = value; }
        }
        public HeaderSequenceType HeaderSequence
        {
            get;
            set;
        }
        protected IDataPacketCrypto Crypto
        {
            // Fetched from the factory on every access instead of being cached, so the property
            // always reflects what the factory currently hands out.
            get { return this.m_EncryptionFactory.GetDataPacketCrypto(); }
        }
        /// <summary>
        /// Value passed to the latest HandleReceivedData call. HandleRelayData sends it along with
        /// relay payloads, so an override must call the base before it raises relay data.
        /// </summary>
        protected ushort ElapsedMilliseconds
        {
            get;
            private set;
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns null by default, whereas the request builders below throw
        /// InvalidOperationException unless a derived protocol overrides them.
        /// </summary>
        public virtual IDataPacketTransmit GetProductNameRequest()
        {
            return null;
        }
        public virtual IDataPacketTransmit GetSecurityInfoRequest()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo(string.Empty));
        }
        public virtual IDataPacketTransmit GetSetEncryptionKey()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo(string.Empty));
        }
        public virtual IDataPacketTransmit GetSetAccessKey()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo(string.Empty));
        }
        public virtual IDataPacketTransmit GetSetTimePacket(DateTime? now = null)
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo(string.Empty));
        }
        /// <summary>
        /// Detaches the subscribers of the events listed here; StringReceivedEvent,
        /// PacketWithChecksumErrorReceived, CV72Busy and ModemResponseReceived keep their handlers.
        /// </summary>
        public void Release()
        {
            RelayedDataReceived = null;
            PollingResult = null;
            SecurityInfoReceived = null;
            ConnectionInterrupted = null;
            PacketReceived = null;
            ReceiveDataFinished = null;
            InvalidTimeframe = null;
            InvalidBCC = null;
            InvalidAccessKey = null;
            InvalidEncryptionKey = null;
            ValidEncryption = null;
            UnknownCommand = null;
            WaitingForPacketHandling = null;
        }
        /// <summary>
        /// True only in data mode. RaisePacketReceived and HandleRelayPacket both switch back to
        /// hunt mode, so this reads false after either has run.
        /// </summary>
        public bool IsReceivingPackage()
        {
            return this.m_CommunicationMode == CommunicationMode.Datamode;
        }
        public override string ToString()
        {
            return String.Format("Type={0}, Name={1}", GetType(), GetName());
        }
        /// <summary>
        /// Copies the wrapped packet's retry count and retry delay onto the relay packet, so the
        /// relayed request is retried like the original, and returns the same relay instance.
        /// </summary>
        public IDataPacketTransmit SetRelayPacketProperties(IDataPacketTransmit relayPacket, IDataPacketTransmit dataPacket)
        {
            relayPacket.RetriesBeforeOffline = dataPacket.RetriesBeforeOffline;
            relayPacket.RetryDelay = dataPacket.RetryDelay;
            return relayPacket;
        }
        public virtual bool IsCommunicationFailed(IDataPacket packet)
        {
            return false;
        }
        /// <summary>
        /// By default this is just the derived protocol's NACK test.
        /// </summary>
        public virtual bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            return IsNack(packet);
        }
        public virtual bool IsLocalityCheckable()
        {
            return true;
        }
        protected void RaisePollingResult(IPollerEventDataContainer pollingResult)
        {
            if (PollingResult != null)
                PollingResult(pollingResult);
        }
        protected void RaiseSecurityInfoReceived()
        {
            if (SecurityInfoReceived != null)
                SecurityInfoReceived();
        }
        /// <summary>
        /// An omitted localityTime arrives as new DateTime(), which is DateTime.MinValue.
        /// </summary>
        protected void RaiseRelayedDataReceived(byte[] data, int length, ushort elapsedMilliSeconds, DateTime localityTime = new DateTime())
        {
            if (RelayedDataReceived != null)
                RelayedDataReceived(data, length, elapsedMilliSeconds, localityTime);
        }
        protected void RaiseConnectionInterrupted()
        {
            if (ConnectionInterrupted != null)
                ConnectionInterrupted(m_LiveData);
        }
        protected void RaiseWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            if (WaitingForPacketHandling != null)
                WaitingForPacketHandling(packet);
        }
        protected void RaisePacketReceived(IDataPacketReceiver packet)
        {
            // Hunt mode is restored before subscribers run, so a handler that checks
            // IsReceivingPackage already sees the idle state.
            GotoHuntMode();
            if (PacketReceived != null)
                PacketReceived(packet);
        }
        protected void RaiseModemResponseReceived(ModemResponse response)
        {
            if (ModemResponseReceived != null)
                ModemResponseReceived(response);
        }
        protected void SignalDataFinished(IDataPacketReceiver packet)
        {
            RaiseReceiveDataFinished(packet.ToString());
        }
        protected void RaiseReceiveDataFinished(string text)
        {
            // The trace is written before the null check, so it appears even when nobody is
            // subscribed.
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("ReceiveDataFinished?.Invoke - Text: {0}", text));

            if (ReceiveDataFinished != null)
                ReceiveDataFinished(text);
        }
        protected void RaiseInvalidTimeframe()
        {
            DebugInfo.AddMethodInfoWithCaller();
            if (InvalidTimeframe != null)
                InvalidTimeframe();
        }
        protected void RaiseCV72Busy()
        {
            DebugInfo.AddMethodInfoWithCaller();
            if (CV72Busy != null)
                CV72Busy();
        }
        protected void RaiseInvalidBCC()
        {
            DebugInfo.AddMethodInfoWithCaller();
            if (InvalidBCC != null)
                InvalidBCC();
        }
        protected void RaiseInvalidAccessKey()
        {
            if (InvalidAccessKey != null)
                InvalidAccessKey();
        }
        protected void RaiseInvalidEncryptionKey()
        {
            if (InvalidEncryptionKey != null)
                InvalidEncryptionKey();
        }
        protected void RaiseValidEncryption()
        {
            if (ValidEncryption != null)
                ValidEncryption();
        }
        protected void RaiseUnknownCommand()
        {
            if (UnknownCommand != null)
                UnknownCommand();
        }
        protected void FireEventStringReceived(IDataPacketTransmit receivedPacket)
        {
            // Any exception thrown while firing is swallowed, and the caller's receive processing
            // carries on.
            try
            {
                EventsHelper.Fire(StringReceivedEvent, receivedPacket);
            }
            catch
            {
            }
        }
        protected void RaisePacketWithChecksumErrorReceived()
        {
            if (PacketWithChecksumErrorReceived != null)
                PacketWithChecksumErrorReceived();
        }
        /// <summary>
        /// Adds the given seconds to midnight at the start of 1980 and returns the resulting ticks;
        /// for example, 86400 yields the ticks of the following midnight.
        /// </summary>
        protected long Seconds1980ToTicks(long dateAndTime)
        {
            DateTime dt = new DateTime(1980, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(dateAndTime);
            return dt.Ticks;
        }
        /// <summary>
        /// Only stores the elapsed time. Derived protocols override this to parse the bytes and
        /// must call the base so that relayed data carries the correct elapsed value.
        /// </summary>
        public virtual void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            ElapsedMilliseconds = elapsedMilliseconds;
        }
        /// <summary>
        /// Called from the constructor; returns the header parser to its first state and enters
        /// hunt mode.
        /// </summary>
        protected void ResetReceiveSequence()
        {
            HeaderSequence = HeaderSequenceType.SynCharHigh;
            GotoHuntMode();
        }
        /// <summary>
        /// Cuts the payload that starts at ls10Offset, drops checksumSize trailing bytes, returns
        /// to hunt mode and hands the payload to HandleRelayData, which derived classes may
        /// override.
        /// </summary>
        protected void HandleRelayPacket(IDataPacketReceiver packet, int ls10Offset, int checksumSize, DateTime localiyTime = new DateTime())
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("Packet:{0} ls10Offset:{1}", packet, ls10Offset));
            // Relay Data  
            byte[] relayData = GetRelayData(packet, ls10Offset, checksumSize);
            GotoHuntMode();
            HandleRelayData(localiyTime, relayData);
        }
        protected virtual void HandleRelayData(DateTime localiyTime, byte[] relayData)
        {
            RaiseRelayedDataReceived(relayData, relayData.Length, ElapsedMilliseconds, localiyTime);
        }
        protected byte[] GetRelayData(IDataPacketReceiver packet, int ls10Offset, int checksumSize)
        {
            byte[] data = new byte[GetArraySize(packet, ls10Offset, checksumSize)];
            // The copy length comes from StringLength, not from the number of items in Data.
            Array.Copy(packet.Data.ToArray(), ls10Offset, data, 0, data.Length);
            return data;
        }
        private int GetArraySize(IDataPacketReceiver packet, int ls10Offset, int checksumSize)
        {
            // The size is StringLength minus offset minus checksum, but never below 1. For
            // example, StringLength 10, offset 3 and checksum 2 give 5 bytes, copied from index 3.
            return Math.Max(1, packet.StringLength - ls10Offset - checksumSize);
        }
        protected void GotoHuntMode()
        {
            m_CommunicationMode = CommunicationMode.Huntmode;
        }
        protected void GotoDataMode()
        {
            m_CommunicationMode = CommunicationMode.Datamode;
        }
        protected bool IsInHuntMode()
        {
            return m_CommunicationMode == CommunicationMode.Huntmode;
        }
        protected ILocality GetLocality()
        {
            // Returns null when there is no live data or when the live data is not locality live
            // data.
            if (m_LiveData is ILocalityLiveData)
            {
                return ((ILocalityLiveData)m_LiveData).Locality;
            }
            return null;
        }
        // Abstract methods
        public abstract bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket);
        /// <summary>
        /// Used as the default answer of IsPacketNackAndHandleAsExpected.
        /// </summary>
        protected abstract bool IsNack(IDataPacket packet);
        protected abstract bool IsPacketValid(IDataPacketReceiver packet);
        #endregion // Methods
    }
}
