/*
 * Adapts the generic ProtocolV2 to the CV72 unit. The base class does the framing and parsing,
 * while the overrides supply CV72 receive packets, map raw command numbers to CV72v2Command and
 * decode responses through DeciferResponsePacketProtocolV2. It also builds relay packets that wrap
 * a control-unit packet. Its public On… methods re-raise packet events on this protocol's own
 * events.
 */
using System;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    /// <summary>
    /// ProtocolV2 for Control Unit - CV72
    /// </summary> 
    public class ProtocolCV72v2 : ProtocolV2,
        ILocalityProtocolV2
    {
        public ProtocolCV72v2(IEncryptionFactory encryptionFactory, ITimeController timeController, ILiveData liveData)
            : base(encryptionFactory, timeController, liveData)
        {
        }

        public ProtocolCV72v2(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
        }

        #region Properties
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket)
        {
            // The outer packet is built from the encryption factory, the inner packet and the
            // TimeController's current time. It then receives the relay properties of the inner
            // packet and is encrypted last.
            IDataPacketTransmit packet = DataPacketTransmitCV72v2.CreateRelayPacket(m_EncryptionFactory, controlUnitPacket, TimeController.GetCurrentTime());
            SetRelayPacketProperties(packet, controlUnitPacket);
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// Only CV72 v2 packets whose command is RelayString count as relay packets; any other
        /// packet type gives false.
        /// </summary>
        public override bool IsRelayPacket(IDataPacket packet)
        {
            var dataPcktCV72v2 = packet as DataPacketCV72v2;
            if (dataPcktCV72v2 == null)
                return false;

            return dataPcktCV72v2.Command == CV72v2Command.RelayString;
        }

        public void OnWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            RaiseWaitingForPacketHandling(packet);
        }

        public void OnPacketReceivedControlUnit(IDataPacketReceiver packet)
        {
            RaisePacketReceived(packet);
        }

        public void OnReceiveDataFinishedControlUnit(String text)
        {
            RaiseReceiveDataFinished(text);
        }

        #endregion

        protected override IDataPacketReceiver GetDataPacketForReceive()
        {
            return new DataPacketReceiverCV72v2();
        }

        /// <summary>
        /// The raw number is cast straight to the enum without a range check, so an unlisted value
        /// produces a command with no named member.
        /// </summary>
        protected override ProtocolV2Command CreateCommand(int command)
        {
            return new CV72v2Command((CV72v2CommandEnum)command);
        }

        /// <summary>
        /// A new decipherer is created for each call, so no decoding state is shared between
        /// packets.
        /// </summary>
        protected override IResponsePacket GetResponsePacket(IDataPacketReceiverProtocolV2 v2Packet)
        {
            IDeciferResponsePacket decifer = new DeciferResponsePacketProtocolV2();
            return decifer.Decipher(v2Packet);
        }
    }
}
