/*
 * Abstract base for protocol V2 responses that records which command the response belongs to.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public abstract class ResponsePacketV2 : IResponsePacket
    {
        public ProtocolV2Command CommandNumber;

        protected ResponsePacketV2()
        {
            // Uses a fresh Unknown instance, so CommandNumber is never null after construction.
            CommandNumber = ProtocolV2Command.Unknown;
        }

        protected ResponsePacketV2( ProtocolV2Command command )
        {
            CommandNumber = command;
        }
    }
}
