using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.UsbDriver.UserDriver
{
    /// <summary>
    /// Extension methods that use reverse calling rather than the more simple reverse parameters and less syntactically 
    /// correct calling of a method of the extension. It seems more intuitive.
    /// </summary>
    public static class DeviceSearcher
    {
        /// <summary>
        /// Finds a device in the device list of the USBDeviceManager
        /// given a known deviceFilter and an identity of a device.
        /// </summary>
        /// <param name="DeviceFilter">
        /// The list of devices of interest of which you want to find the given device.
        /// </param>
        /// <param name="DeviceToFind">
        /// A given device that you want to check to see if is present in a list.
        /// </param>
        /// <returns>
        /// true: The given device exists in the list of devices of interest
        /// false: the given device is not present in a list of devices.
        /// </returns>
        public static bool FindDevice(this List<USBDeviceID> DeviceFilter, ref USBDeviceID DeviceToFind)
        {
            // A fresh manager is created per call, so every search queries the current device
            // list.
            USBDeviceManager pnpHelper = new USBDeviceManager();
            bool found = false;
            // Stops at the first filter entry that matches; entries without a DeviceID are
            // skipped.
            for (int i = 0; i < DeviceFilter.Count && found == false; i++)
            {
                if (!string.IsNullOrEmpty(DeviceFilter[i].DeviceID))
                {
                    string DeviceID = DeviceFilter[i].DeviceID.ToLower();
                    // The device list is fetched again for every filter entry, using the vendor
                    // and product of the device being searched, not of the entry.
                    foreach (var device in pnpHelper.GetDeviceList(DeviceToFind.VendorID, DeviceToFind.ProductID))
                    {
                        // Compared lower-cased, so device ids differing only in case count as the
                        // same device. A device to find without an id of its own matches any
                        // attached filter entry.
                        if (device.DeviceID.ToLower() == DeviceID && (DeviceToFind.DeviceID == null || DeviceID == DeviceToFind.DeviceID.ToLower()))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }
            return found;
        }


        /// <summary>
        /// Checks for the presence of a new device that wasnt there when a class of sharing devices was
        /// created so we remain independent of the number of devices present.
        /// </summary>
        /// <param name="DeviceFilter">The filter of our selected devices that had a count limit.</param>
        /// <returns>true if a device not in the filter was detected.</returns>
        public static bool IsNewDevice(this List<USBDeviceID> DeviceFilter)
        {
            // The out value is discarded; only the bool is wanted here.
            USBDeviceID NewDevice = null;
            return IsNewDevice(DeviceFilter, out NewDevice);
        }

        /// <summary>
        /// As above with an out parameter for the new device, which is always set to null.
        /// </summary>
        /// <param name="DeviceFilter">The filter of devices registered to the idea of limited to.</param>
        /// <param name="NewDevice">Always null.</param>
        /// <returns>true if a device not in the filter was detected.</returns>
        public static bool IsNewDevice(this List<USBDeviceID> DeviceFilter, out USBDeviceID NewDevice)
        {
            USBDeviceManager pnpHelper = new USBDeviceManager();
            bool IsNewDevice = false;
            NewDevice = null;

            for (int i = 0; i < DeviceFilter.Count && !IsNewDevice; i++)
            {
                // Each filter entry is checked against the devices with its own vendor and product
                // id.
                List<USBDeviceID> Devices = pnpHelper.GetDeviceList(DeviceFilter[i].VendorID, DeviceFilter[i].ProductID);
                for (int j = 0; j < Devices.Count && !IsNewDevice; j++)
                {
                    // True as soon as any device of that id has a DeviceID that no filter entry
                    // has, e.g. two attached devices with one filter entry gives true.
                    IsNewDevice = !DeviceFilter.Exists(f => f.DeviceID != null && f.DeviceID.ToLower() == Devices[j].DeviceID.ToLower());
                }
            }
            return IsNewDevice;
        }
    }
}
