using System;
using System.Diagnostics;


namespace Syvoto.UniLock.Common.UsbDriver.UserDriver
{
    /// <summary>
    /// Tool answering events for add or remove of an u_usb device. You need to attach to
    /// this tool's <see cref="DeviceEvent">events</see>.
    /// </summary>
    /// <remarks>
    /// The class simply attaches to the notification subscriber that does the dirty work. It is the general notifier
    /// of a device whatever its application. There is another question to be asked. Whether or not your
    /// application is interested in that device. This class answers it by searching for the device in the filters.
    /// </remarks>

    
    internal class DeviceEventSubscriber : USBConsumerBase
    {
        #region Events
        /// <summary>
        /// A event that is triggered containing a <see cref="DeviceFilterProxyEventArgs">
        /// DeviceFilterProxyEventArgs
        /// </see> with the event state.
        /// </summary>
        public event Action<DeviceFilterProxyEventArgs> DeviceEvent;
        #endregion Events

        #region Members
        /// <summary>
        /// A safe copy of our device ID.
        /// </summary>
        private USBDeviceID m_ProxyID;

        /// <summary>
        /// The notification subscriber passed to the constructor. 
        /// See <see cref="NotificationFilter.CreateForWindow(Guid, IntPtr)">CreateForWindow</see> and 
        /// <see cref="NotificationFilter.CreateForServiceHandler(Guid)">CreateForServiceHandler</see>
        /// </summary>
        private readonly IDeviceNotificationSubscriber m_EventSubscriber;

        /// <summary>
        /// Simple flag a disabling for us to ensure that a or go events happen, they can oscilate so
        /// we use this to confirm a or go is only ever sent.
        /// </summary>
        private bool m_DevicePresent;
        #endregion Members

        #region Construction, destruction and resource management
        /// <summary>
        /// Creates the subscriber for the given device and attaches to the notification subscriber's events.
        /// </summary>

        internal DeviceEventSubscriber(USBDeviceID deviceID, IDeviceNotificationSubscriber eventSubscriber)
        {
            // Kept as a field because FindDevice takes it by ref.
            m_ProxyID = deviceID;

            m_EventSubscriber = eventSubscriber;

            // Starts as present, so the first arrival is ignored until a removal has been seen;
            // this keeps repeated arrival notifications from firing twice.
            m_DevicePresent = true;

            m_EventSubscriber.DeviceArrived += OnDeviceArrived;
            m_EventSubscriber.DeviceRemoved += OnDeviceRemoved;
        }

        #endregion Construction, destruction and resource management

        #region - Private Methods -

        /// <summary>
        /// Call back assigned to the <see cref="NotificationFilter.DeviceArrived">Device Arrived</see>.
        /// </summary>
        /// <remarks>
        /// This callback is the event trigger for the arrival of a device from the perspective of 
        /// windows device management. This however this is not the state we are interested in so we 
        /// must check for a device to be added using it's vendor ID and product ID. If found then we 
        /// will send a or go event messaging method.
        /// </remarks>
        private void OnDeviceArrived()
        {
            // Only fires when the device was marked absent and is found again among the filters,
            // giving one added event per removal.
            if ((m_DevicePresent == false) &&
                (DeviceSearcher.FindDevice(m_EventSubscriber.DeviceFilters, ref m_ProxyID)))
            {
                SignalDeviceChange(DeviceFilterProxyEventArgs.ProxyEvent.DeviceAdded);
                // Set after signalling, so a handler that triggers another arrival check still
                // sees the device as absent.
                m_DevicePresent = true;
            }
        }

        /// <summary>
        /// Call back assigned to the <see cref="NotificationFilter.DeviceRemoved">Device Removed</see>.
        /// </summary>
        /// <remarks>
        /// This callback is the event trigger for the removal of a device from the perspective of 
        /// windows device management. This however is not the state we are interested in so we 
        /// must check for the removal of the device using it's vendor ID and product ID. If we cannot
        /// find this device in the system we send a go event message method.
        /// </remarks>
        private void OnDeviceRemoved()
        {
            // Windows reports removal for any device of the class; only when our device can no
            // longer be found is it treated as gone. Unlike arrival, this is not gated on
            // m_DevicePresent, so repeated removals each signal.
            if (DeviceSearcher.FindDevice(m_EventSubscriber.DeviceFilters, ref m_ProxyID) == false)
            {
                Trace.TraceInformation("A Device was removed");
                Trace.TraceInformation("The device {0} is gone in PnPManager", m_ProxyID.DeviceID);
                Trace.TraceInformation("Notify subscribers");
                SignalDeviceChange(DeviceFilterProxyEventArgs.ProxyEvent.DeviceRemoved);
                m_DevicePresent = false;
            }
        }

        /// <summary>
        /// An overridable.
        /// </summary>
        /// <remarks>
        /// This implementation will allow sub classes to override the method or completely ignore it.
        /// used reflective of <see href="http://msdn.microsoft.com/en-us/library/aa645739(v=vs.71).aspx"/>
        /// Virtual Methods/Events
        /// </remarks>
        /// <param name="deviceState">A device arrived or removed from the Windows device tree</param>
        protected virtual void SignalDeviceChange(DeviceFilterProxyEventArgs.ProxyEvent deviceState)
        {
            // The invoke is null-conditional, so with no subscribers nothing happens.
            this.DeviceEvent?.Invoke(new DeviceFilterProxyEventArgs(deviceState));
        }
        #endregion - Private Methods -


        #region - Event Argument -
        /// <summary>
        /// A simple extension of Event Args that gives either a device added event or device removed event.
        /// </summary>
        internal class DeviceFilterProxyEventArgs : EventArgs
        {
            /// <summary>
            /// A public enum value so we can easily and intuitively determine the device change state.
            /// </summary>
            internal enum ProxyEvent
            {
                /// <summary>
                /// A <see cref="NotificationFilter">NotificationFilter's</see> device added event for that particular device.
                /// </summary>
                DeviceAdded = 0,

                /// <summary>
                /// A <see cref="NotificationFilter">NotificationFilter's</see> device removed event for that particular device.
                /// </summary>
                DeviceRemoved = 1
            };

            /// <summary>
            /// The DeviceAdded or DeviceRemoved <see cref="ProxyEvent">selector enumeration</see>.
            /// </summary>
            internal ProxyEvent Event { get; private set; }

            /// <summary>
            /// The parameter name hides the property, hence the explicit this.
            /// </summary>
            internal DeviceFilterProxyEventArgs(ProxyEvent Event)
            {
                this.Event = Event;
            }
        }
        #endregion - Event Argument -
    }
}
