namespace Syvoto.UniLock.Common.UsbDriver.DeviceFinder
{
    /// <summary>
    /// Tells which USB device to look for: its vendor and product id, and the ID number set on it.
    /// </summary>
    public interface IUsbDeviceFinder
    {
        ushort VendorID { get; }

        ushort ProductID { get; }

        byte IDNumber { get; set; }
    }
}
