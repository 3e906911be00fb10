/*
 * Byte codes for three PIC microcontroller families, numbered from 1.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum DeviceFamily : byte
    {
        Pic18Family = 1,
        Pic24Family = 2,
        Pic32Family = 3
    }
}
