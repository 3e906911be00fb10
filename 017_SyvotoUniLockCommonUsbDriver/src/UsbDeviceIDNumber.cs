namespace Syvoto.UniLock.Common.UsbDriver
{
    /// <summary>
    /// The ID switch of a USB control unit as the finder matches it: DEFAULT (0) is a switch left
    /// unset, which the USB driver reads as the first kiosk position.
    /// </summary>
    public enum UsbDeviceID : byte
    {
        DEFAULT = 0,
        KIOSK_1 = 1
    }
}
