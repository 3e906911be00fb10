/*
 * Response packet with one extra 16-bit command value. Both constructors set it to zero, and the
 * constructor that takes a command also passes that command to the base packet.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseAcknowledge : ResponsePacketV2
    {
        public ushort ResponseCommand;

        public ResponseAcknowledge()
        {
            Init();
        }

        public ResponseAcknowledge(ProtocolV2Command command) : base(command)
        {
            Init();
        }

        private void Init()
        {
            ResponseCommand=0;
        }
    }
}
