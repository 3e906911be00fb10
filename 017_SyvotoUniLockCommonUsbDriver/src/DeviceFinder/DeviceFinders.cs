namespace Syvoto.UniLock.Common.UsbDriver.DeviceFinder
{
    /// <summary>
    /// Finds the CV12 control unit's USB interface by vendor and product id. The ids of the
    /// product are not in the code base: none is set, so the finder matches no attached device
    /// and the connection behaves as when no unit is plugged in.
    /// </summary>
    public class DeviceFinderCV12 : IUsbDeviceFinder
    {
        public ushort VendorID { get; protected set; }

        public ushort ProductID { get; protected set; }

        public byte IDNumber { get; set; }
    }

    /// <summary>
    /// Finds the K17 card reader's USB interface, for its firmware update (ids as for CV12: not in
    /// the code base, so no device is found).
    /// </summary>
    public class DeviceFinderK17 : DeviceFinderCV12
    {
    }
}
