/*
 * Feeds four window messages to a device notification filter and counts the arrival and removal
 * events it raises.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UsbDriver;
using Syvoto.UniLock.Common.UsbDriver.UserDriver;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class DeviceNotificationTests
    {
        [Fact]
        public void DeviceChangeMessagesBecomeArrivalAndRemovalEvents()
        {
            var subscriber = NotificationFilter.CreateForServiceHandler(USBDeviceID.HidClassGuid);
            int arrived = 0, removed = 0;
            subscriber.DeviceArrived += () => arrived++;
            subscriber.DeviceRemoved += () => removed++;

            subscriber.ParseMessage(Message.Create(IntPtr.Zero, NotificationFilter.WM_DEVICECHANGE, (IntPtr)NotificationFilter.DEVICE_ARRIVAL, IntPtr.Zero));
            // Another device-change code; the final counts allow it to raise neither event.
            subscriber.ParseMessage(Message.Create(IntPtr.Zero, NotificationFilter.WM_DEVICECHANGE, (IntPtr)0x8001, IntPtr.Zero));
            subscriber.ParseMessage(Message.Create(IntPtr.Zero, NotificationFilter.WM_DEVICECHANGE, (IntPtr)NotificationFilter.DEVICE_REMOVECOMPLETE, IntPtr.Zero));
            // The arrival code under a different message id; the counts require it to be ignored.
            subscriber.ParseMessage(Message.Create(IntPtr.Zero, 0x0010, (IntPtr)NotificationFilter.DEVICE_ARRIVAL, IntPtr.Zero));

            // One arrival and one removal, so only the first and third messages raised events.
            Assert.Equal(1, arrived);
            Assert.Equal(1, removed);
        }
    }
}
