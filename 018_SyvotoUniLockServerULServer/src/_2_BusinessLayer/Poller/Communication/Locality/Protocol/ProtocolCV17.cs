/*
 * Extends the V2 protocol with CV17 packets and carries Hayes modem traffic through the CV17 unit
 * as relay data. DataPacketTransmitHayesModem builds the outgoing modem commands for dialling,
 * command mode and hangup, and GetRelayPacket wraps each one into a prepared and encrypted CV17
 * relay packet. Relay data received from the unit goes to an inner
 * ProtocolLocalityConnectionHayesModem. Init hooks that parser's packet, data-finished and
 * modem-response events, and this class raises them again. Hayes packets are checked with
 * ProtocolHayesModem rules and all other packets by the V2 base.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public class ProtocolCV17 : ProtocolV2, ILocalityConnectionProtocol, IDataReceiveProtocol, IInvalidResponseTransmitProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// Parser for relayed modem bytes. Init creates and hooks it in both constructors, and the
        /// finalizer unhooks it.
        /// </summary>
        private ProtocolLocalityConnectionHayesModem m_ProtocolHayesModem;

        /// <summary>
        /// Both constructors must end with Init, because every relay and event path here goes
        /// through m_ProtocolHayesModem.
        /// </summary>
        public ProtocolCV17(IEncryptionFactory encryptionFactory, ITimeController timeController, ILiveData liveData)
            :base(encryptionFactory, timeController, liveData)
        {
            Init();
        }

        public ProtocolCV17(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
            Init();
        }

        ~ProtocolCV17()
        {
            UnhookEvents();
        }

        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit localityPacket)
        {
            // The packet is stamped with the time controller's current time. Relay properties are
            // copied from the wrapped packet before PrepareAndEncrypt runs.
            var packet = new DataPacketTransmitCV17(localityPacket, m_EncryptionFactory, TimeController.GetCurrentTime());
            SetRelayPacketProperties(packet, localityPacket);
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// Connecting takes a single dial step. Because this is an iterator, the packet and its
        /// time stamp are built only when the sequence is enumerated. remoteUnit must be an
        /// ILocalityPhoneModem; otherwise the as-cast gives null and reading DialNumber throws.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IDataPacketTransmit> GetConnectRemoteUnitSteps(ILocality remoteUnit)
        {
            yield return GetDialCommand(remoteUnit as ILocalityPhoneModem);
        }

        /// <summary>
        /// Only a mobile call that was received or started is torn down: first the step that enters
        /// command mode, then the hangup step. Any other status yields no steps.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ICommunicationStep> GetDisconnectRemoteUnitSteps(ConnectStatus connectionStatus)
        {
            if (connectionStatus == ConnectStatus.MobileCallReceived || connectionStatus == ConnectStatus.MobileCallStarted)
            {
                yield return new GotoCommandModeStep(GetGotoCommandModeCommand());
            }
            if (connectionStatus == ConnectStatus.MobileCallReceived || connectionStatus == ConnectStatus.MobileCallStarted)
            {
                yield return new HangupStep(GetHangupCommand());
            }
        }

        public void OnWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            RaiseWaitingForPacketHandling(packet);
        }

        /// <summary>
        /// Puts the inner parser back to hunting for a CR LF sync before passing the packet on, so
        /// bytes that arrive afterwards start a fresh frame.
        /// </summary>
        public void OnPacketReceivedLocality(IDataPacketReceiver packet)
        {
            m_ProtocolHayesModem.StartSearchingForNewPacket();
            RaisePacketReceived(packet);
        }

        public void OnReceiveDataFinishedLocality(string text)
        {
            RaiseReceiveDataFinished(text);
        }

        public void DataReceived()
        {
        }

        /// <summary>
        /// Determines if the packet is relay command (V2).
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns><c>true</c> if packet is a relay command, <c>false</c> if not.</returns>
        public override bool IsRelayPacket(IDataPacket packet)
        {
            // A packet that is not a DataPacketCV17 never counts as a relay command.
            var packetCv17 = packet as DataPacketCV17;
            if (packetCv17 == null)
            {
                return false;
            }
            return packetCv17.IsRelayCommand();
        }

        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            // Relayed Hayes command packets are matched against replies by the Hayes modem rules;
            // all other packets are matched by the V2 base.
            if (transmittedPacket is DataPacketTransmitHayesModem)
            {
                return ProtocolHayesModem.IsExpected(transmittedPacket, receivedPacket);
            }
            return base.IsPacketExpected(transmittedPacket, receivedPacket);
        }

        public override bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            if ((packet is DataPacketTransmitHayesModem || packet is DataPacketReceiverHayesModem))
            {
                return ProtocolHayesModem.IsCurrentProtocol(packet);
            }
            return base.IsPacketUsingCurrentProtocol(packet);
        }

        /// <summary>
        /// A NACK whose CV17 error code is 0x40 returns false, so it is handled as though it were
        /// not a NACK. Every other NACK returns true, and a packet that is not a NACK returns
        /// false.
        /// </summary>
        public override bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            var isNack = IsNack(packet);
            if (isNack)
            {
                if (IsNackNoSimCard(packet))
                {
                    isNack = false;
                }
            }
            return isNack;
        }

        private void Init()
        {
            // The inner parser shares this instance's encryption factory and live data.
            m_ProtocolHayesModem = new ProtocolLocalityConnectionHayesModem(m_EncryptionFactory, m_LiveData);
            HookEvents();
        }

        private void HookEvents()
        {
            // Modem responses go straight to RaiseModemResponseReceived. Packets go through
            // OnPacketReceivedLocality, which resets the parser before raising them.
            m_ProtocolHayesModem.PacketReceived += OnPacketReceivedLocality;
            m_ProtocolHayesModem.ReceiveDataFinished += OnReceiveDataFinishedLocality;
            m_ProtocolHayesModem.ModemResponseReceived += RaiseModemResponseReceived;
        }
        private void UnhookEvents()
        {
            m_ProtocolHayesModem.PacketReceived -= OnPacketReceivedLocality;
            m_ProtocolHayesModem.ReceiveDataFinished -= OnReceiveDataFinishedLocality;
            m_ProtocolHayesModem.ModemResponseReceived -= RaiseModemResponseReceived;
        }

        private bool IsNackNoSimCard(IDataPacket packet)
        {
            var check = false;

            // The packet is deciphered through GetResponsePacket. Any response that is not a
            // ResponseNegativeAcknowledgeCV17 gives false.
            var nack = GetResponsePacket(packet as IDataPacketReceiverProtocolV2) as ResponseNegativeAcknowledgeCV17;
            if (nack != null)
            {
                if (nack.ErrorCode == 0x40)
                {
                    check = true;
                }
            }
            return check;
        }

        #region Protocol V2

        protected override IDataPacketReceiver GetDataPacketForReceive()
        {
            return new DataPacketReceiverCV17();
        }

        protected override ProtocolV2Command CreateCommand(int command)
        {
            return new CV17Command((CV17CommandEnum)command);
        }

        /// <summary>
        /// Supplies the modem result type that GetStatus below needs before it will add GSM fields.
        /// </summary>
        protected override ResultDataIPUnit GetStatusResultData()
        {
            return new ResultDataLocalityConnectionIPModem();
        }

        protected override ResultDataIPUnit GetStatus(ResponseStatus statusResponse)
        {
            // GSM module figures are copied only when the response is a ResponseStatusCV17 and the
            // base result is a ResultDataLocalityConnectionIPModem. Otherwise the base result is
            // returned unchanged, or null if it was some other type.
            var resultDataStatus = base.GetStatus(statusResponse) as ResultDataLocalityConnectionIPModem;
            var statusCV17 = statusResponse as ResponseStatusCV17;
            if (statusCV17 != null && resultDataStatus != null)
            {
                resultDataStatus.GSMModuleStatus = statusCV17.GsmStatus.ModulStatus;
                resultDataStatus.GSMModuleStartups = statusCV17.GsmStatus.GsmRestarts;
                resultDataStatus.GSMModuleUptime = statusCV17.GsmStatus.GsmOnTime;
                resultDataStatus.GSMModuleNetOutages = statusCV17.GsmStatus.GsmFallOut;
                resultDataStatus.GSMModuleCurrentSignalLevel = statusCV17.GsmSignalLevel.CurrentSignalLevel;
                resultDataStatus.GSMModuleMeanSignalLevel = statusCV17.GsmSignalLevel.AverageSignalLevel;
            }
            return resultDataStatus;
        }

        protected override void HandleRelayData(DateTime localiyTime, byte[] relayData)
        {
            // The bytes reach the Hayes parser with zero elapsed milliseconds, before the V2 base
            // handles the same data.
            m_ProtocolHayesModem.HandleReceivedData(relayData, relayData.Length, 0, localiyTime);
            base.HandleRelayData(localiyTime, relayData);
        }
        #endregion

        /// <summary>
        /// Each Hayes command is passed through GetRelayPacket, so it reaches the unit as a CV17
        /// relay packet rather than as raw modem text.
        /// </summary>
        private IDataPacketTransmit GetDialCommand(ILocalityPhoneModem remoteUnit)
        {
            DebugInfo.AddMethodInfoWithCaller("");
            return GetRelayPacket(DataPacketTransmitHayesModem.GetDialCommand(remoteUnit.DialNumber));
        }

        private IDataPacketTransmit GetGotoCommandModeCommand()
        {
            DebugInfo.AddMethodInfoWithCaller("");
            return GetRelayPacket(DataPacketTransmitHayesModem.GetGotoCommandModeCommand());
        }

        private IDataPacketTransmit GetHangupCommand()
        {
            DebugInfo.AddMethodInfoWithCaller("");
            return GetRelayPacket(DataPacketTransmitHayesModem.GetHangupCommand());
        }

        protected override IResponsePacket GetResponsePacket(IDataPacketReceiverProtocolV2 v2Packet)
        {
            // Replaces the V2 decoding with the CV17 decipherer; IsNackNoSimCard reads NACK error
            // codes through it.
            return new DeciferResponsePacketProtocolCV17().Decipher(v2Packet);
        }
    }
}
