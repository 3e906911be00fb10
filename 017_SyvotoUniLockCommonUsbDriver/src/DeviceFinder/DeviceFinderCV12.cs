// Stand-in for the USB identity of the CV12 control unit: the unit's USB vendor and product id are not
// in the code, so this finder reports 0 for both. No USB device has vendor id 0, so the device search
// finds no unit and the callers take their "device not found" path.
namespace Syvoto.UniLock.Common.UsbDriver.DeviceFinder
{
    /// <summary>
    /// Names the CV12 control unit to the USB device search; IDNumber is the unit's ID switch.
    /// </summary>
    public class DeviceFinderCV12 : IUsbDeviceFinder
    {
        public ushort VendorID
        {
            get { return 0; }
        }

        public ushort ProductID
        {
            get { return 0; }
        }

        public byte IDNumber { get; set; }
    }
}
