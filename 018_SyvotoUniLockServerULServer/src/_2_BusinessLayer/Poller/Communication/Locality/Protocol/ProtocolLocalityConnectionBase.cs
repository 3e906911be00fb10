/*
 * Gives locality connections public, overridable entry points that pass each received packet or
 * finished-receive text straight to the inherited protocol base's raise methods.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public abstract class ProtocolLocalityConnectionBase : Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol.ProtocolBase
    {
        protected ProtocolLocalityConnectionBase(IEncryptionFactory encryptionFactory, ILiveData liveData) : base(encryptionFactory, liveData)
        {
        }

        /// <summary>
        /// An override that does not call this base version keeps the packet-received event from
        /// being raised for that packet.
        /// </summary>
        public virtual void OnPacketReceivedLocality(IDataPacketReceiver packet)
        {
            RaisePacketReceived(packet);
        }

        /// <summary>
        /// The text goes to RaiseReceiveDataFinished unchanged.
        /// </summary>
        public virtual void OnReceiveDataFinishedLocality(string text)
        {
            this.RaiseReceiveDataFinished(text);
        }

    }
}
