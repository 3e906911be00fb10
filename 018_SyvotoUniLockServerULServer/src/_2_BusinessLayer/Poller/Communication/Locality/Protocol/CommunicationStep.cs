/*
 * Base for one communication step: an optional command run before the packet is sent, the packet
 * itself, and a command run after it.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public abstract class CommunicationStep
    {
        public ICommunicationStepCommand PreTransmitCommand { get; protected set; }
        public IDataPacketTransmit Packet { get; protected set; }
        public ICommunicationStepCommand PostTransmitCommand { get; protected set; }
    }
}
