using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UsbDriver.UserDriver
{
    /// <summary>
    /// Passes on the arrival and removal of the devices in DeviceFilters, from the device change
    /// messages given to ParseMessage.
    /// </summary>
    public interface IDeviceNotificationSubscriber : IDisposable
    {
        event Action DeviceArrived;

        event Action DeviceRemoved;

        List<USBDeviceID> DeviceFilters { get; set; }

        void ParseMessage(Message msg);
    }

    /// <summary>
    /// Registering for device notifications is not possible.
    /// </summary>
    public class DeviceRegistrationException : Exception
    {
        public DeviceRegistrationException(string message)
            : base(message)
        {
        }
    }
}
