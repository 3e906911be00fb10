/*
 * Two byte values named as the high and low modem sync characters.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum HayesModemConst : byte
    {
        SyncCharHigh = 0x0D,
        SyncCharLow = 0x0A
    }
}
