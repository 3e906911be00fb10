/*
 * Numbers the IP device types, with Unknown at zero, so an unset value of this enum reads as
 * Unknown.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    public enum IPDeviceType
    {
        Unknown = 0,
        CV72 = 1,
        CV17 = 2
    }
}
