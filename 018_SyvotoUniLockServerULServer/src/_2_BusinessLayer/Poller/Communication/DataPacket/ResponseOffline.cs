/*
 * A V2 response type with no data, built only through its default constructor.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseOffline : ResponsePacketV2
    {
        public ResponseOffline()
        {
        }
    }
}
