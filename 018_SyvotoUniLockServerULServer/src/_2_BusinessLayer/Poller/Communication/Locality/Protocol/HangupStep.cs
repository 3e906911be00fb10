/*
 * Step that sends the given packet with a NoCommand before and after it, so nothing runs around
 * transmission; ProtocolCV17 uses it for hanging up.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public class HangupStep : CommunicationStep, ICommunicationStep
    {
        public HangupStep(IDataPacketTransmit packet)
        {
            PreTransmitCommand = new NoCommand();
            Packet = packet;
            PostTransmitCommand = new NoCommand();
        }
    }
}
