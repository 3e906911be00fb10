/*
 * Adds public entry points through which a control-unit layer forwards waiting, received and
 * finished notifications; each one is re-raised as this protocol's own event. Forwarding a
 * received packet also returns the protocol to hunt mode.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public abstract class ProtocolLocalityBase : ProtocolBase
    {
        protected ProtocolLocalityBase(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
        }

        public virtual void OnWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            RaiseWaitingForPacketHandling(packet);
        }
        public virtual void OnPacketReceivedControlUnit(IDataPacketReceiver packet)
        {
            RaisePacketReceived(packet);
        }
        public virtual void OnReceiveDataFinishedControlUnit(string text)
        {
            RaiseReceiveDataFinished(text);
        }
        public override bool IsLocalityCheckable()
        {
            // Returns the same answer as the base, so locality checks stay enabled.
            return true;
        }
    }
}
