/*
 * Decrypts a received relay packet in place with the protocol V2 crypto, then returns the packet's
 * bytes as an enumerable. The crypto object is created once per instance from the given factory.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class DeciferRelayPacketCV72v2 : IDeciferRelayPacket
    {
        private readonly DataPacketCryptoProtocolV2 m_Crypto;

        public DeciferRelayPacketCV72v2(IEncryptionFactory encryptionFactory)
        {
            m_Crypto = new DataPacketCryptoProtocolV2(encryptionFactory);
        }

        public IEnumerable<byte> Decifer(IDataPacketReceiver packet, IEncryptionKeys encryptionKeys)
        {
            // The packet is enumerated after this call whatever Boolean it returns.
            m_Crypto.Decrypt(packet);
            var array = packet.ToEnumerable();
            return array;
        }
    }
}
