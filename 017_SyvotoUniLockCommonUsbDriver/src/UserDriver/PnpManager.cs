using System;
using System.Linq;
using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;
using Syvoto.UniLock.Common.UsbDriver.KernelDriver;
using Syvoto.UniLock.Common.UsbDriver.ProductDescriptors;

namespace Syvoto.UniLock.Common.UsbDriver.UserDriver
{
    /// <summary>
    /// Finds attached devices in the Windows device tree.
    /// </summary>
    public static class PnpManager
    {
        /// <summary>
        /// Describes the first attached device the finder names: its interface path and report
        /// sizes. The path is empty when no such device is attached or it cannot be opened.
        /// </summary>
        public static void GetDevicePath(IUsbDeviceFinder deviceFinder, out IProductDescriptor productDescriptor)
        {
            productDescriptor = new ProductDescriptor(string.Empty, 0, 0);
            foreach (var device in new USBDeviceManager().GetDeviceList(deviceFinder.VendorID, deviceFinder.ProductID))
            {
                // Opened without access rights, which only reads the capabilities and leaves the
                // device free for the read/write handle.
                using (var handle = KernelFile.CreateFile(device.DeviceID, 0u, 0x1u | 0x2u, IntPtr.Zero, 3u, 0u, IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                        continue;

                    var caps = USBDeviceManager.GetHidCapabilities(handle);
                    if (caps.HasValue)
                    {
                        productDescriptor = new ProductDescriptor(device.DeviceID, caps.Value.InputReportByteLength, caps.Value.OutputReportByteLength);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Whether a device with this vendor and product id is attached; when the id names a
        /// device interface, that very device.
        /// </summary>
        public static bool IsDeviceInList(USBDeviceID deviceID)
        {
            return new USBDeviceManager().GetDeviceList(deviceID.VendorID, deviceID.ProductID)
                .Any(n => string.IsNullOrEmpty(deviceID.DeviceID) || string.Equals(n.DeviceID, deviceID.DeviceID, StringComparison.OrdinalIgnoreCase));
        }
    }
}
