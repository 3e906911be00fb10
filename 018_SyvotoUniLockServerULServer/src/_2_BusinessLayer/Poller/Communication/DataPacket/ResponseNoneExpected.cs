/*
 * A V2 response type with no fields of its own, built with or without a CV72v2 command.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseNoneExpected : ResponsePacketV2
    {
        public ResponseNoneExpected()
        {
        }

        public ResponseNoneExpected(CV72v2Command command) : base(command)
        {
        }
    }
}
