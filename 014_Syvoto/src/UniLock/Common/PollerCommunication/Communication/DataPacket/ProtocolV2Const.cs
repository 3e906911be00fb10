/*
 * The two ProtocolV2 sync bytes, most significant first.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum ProtocolV2Const : byte
    {
        SyncCharMsb = 0xF3,
        SyncCharLsb = 0xF5
    }
}
