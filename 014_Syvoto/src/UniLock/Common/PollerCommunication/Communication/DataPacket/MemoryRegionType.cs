/*
 * Byte tags for the program, EE data and config memory regions, with 0xFF as RegionEnd.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum MemoryRegionType : byte
    {
        ProgramMemory = 0x01,
        EeData = 0x02,
        ConfigData = 0x03,
        RegionEnd = 0xFF
    }
}
