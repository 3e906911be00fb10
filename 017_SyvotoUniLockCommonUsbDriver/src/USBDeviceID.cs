using System;

namespace Syvoto.UniLock.Common.UsbDriver
{
    /// <summary>
    /// Vendor and product id of a USB device and, for an attached device, its device interface id.
    /// </summary>
    public class USBDeviceID
    {
        /// <summary>
        /// The device interface class of HID devices (GUID_DEVINTERFACE_HID).
        /// </summary>
        public static readonly Guid HidClassGuid = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        public USBDeviceID(ushort vendorID, ushort productID)
            : this(vendorID, productID, null)
        {
        }

        public USBDeviceID(ushort vendorID, ushort productID, string deviceID)
        {
            VendorID = vendorID;
            ProductID = productID;
            DeviceID = deviceID;
        }

        public ushort VendorID { get; private set; }

        public ushort ProductID { get; private set; }

        public string DeviceID { get; private set; }
    }
}
