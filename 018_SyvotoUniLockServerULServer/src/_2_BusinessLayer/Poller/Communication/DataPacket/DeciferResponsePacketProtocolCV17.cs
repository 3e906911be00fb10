/*
 * Reuses the V2 response decoding, but NACK packets become CV17 objects with their CV17 error
 * texts.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class DeciferResponsePacketProtocolCV17 : DeciferResponsePacketProtocolV2
    {
        protected override IResponseNegativeAcknowledge GetResponseNegativeAcknowledge()
        {
            return new ResponseNegativeAcknowledgeCV17(m_Packet.Command);
        }
    }
}
