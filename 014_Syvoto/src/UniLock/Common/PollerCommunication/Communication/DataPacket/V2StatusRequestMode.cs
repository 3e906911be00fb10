/*
 * Byte selector for a V2 status request: status info or safety info.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum V2StatusRequestMode : byte
    {
        StatusInfo = 1,
        SafetyInfo = 2
    }
}
