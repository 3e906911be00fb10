namespace Syvoto.UniLock.Common.UsbDriver.DeviceFinder
{
    /// <summary>
    /// The ID number set on a USB unit's ID switch. DEFAULT means none was set; the USB driver
    /// then looks for KIOSK_1.
    /// </summary>
    public enum UsbDeviceID
    {
        DEFAULT = 0,
        KIOSK_1 = 1
    }
}
