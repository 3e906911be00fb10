/*
 * Fixed LS10 frame bytes: the sync character and the DC20 ID.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum LS10Const : byte
    {
        SyncChar = 0xF2,
        Dc20Id = 0x02
    }
}
