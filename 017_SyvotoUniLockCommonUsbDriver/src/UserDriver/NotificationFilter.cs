using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Win32.USB;


namespace Syvoto.UniLock.Common.UsbDriver.UserDriver
{
    /// <summary>
    /// Provides an event roll out service for add and remove events for devices and is filterable.
    /// </summary>
    /// <remarks>
    /// This class creates a filter that can be used to set up device events. The class can be 
    /// <see cref="CreateForWindow(Guid, IntPtr)">created</see> anytime any where and provides all events for your
    /// device whether you have a window waiting to receive the event or if you can create a
    /// <see href="http://msdn.microsoft.com/en-us/library/ms014077.aspx">service</see> to handle
    /// the messages.
    /// </remarks>
    public class NotificationFilter : USBConsumerBase, IDeviceNotificationSubscriber, IDisposable
    {
        #region Members
        /// <summary>
        /// Windows device change message; the next two are its wParam codes for arrival and
        /// completed removal.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DEVICE_ARRIVAL = 0x8000;
        public const int DEVICE_REMOVECOMPLETE = 0x8004;
        /// <summary>
        /// Guid application class identifier as defined by the developer of the hardware interface.
        /// This is defined as DeviceGuid in the drivers INI file.
        /// </summary>
        private Guid m_DeviceGuid;

        /// <summary>
        /// A handle to a window. If this class is set up on a window then messages
        /// are sent to the window the class is attached to. If it's not set up this window
        /// the message rollout is lost and not sent.
        /// </summary>
        private IntPtr m_hWnd;

        /// <summary>
        /// The handle returned by the device notification registration.
        /// </summary>
        private IntPtr m_hNotification;

        /// <summary>
        /// Flag to know if class has been disposed
        /// </summary>
        private bool m_bDisposed;
        #endregion Members

        #region Construction, Destruction and Resource Management

        /// <summary>
        /// Protected so instances come from the factory methods; the filter list starts empty,
        /// which IsDeviceWithIDPresent treats as matching anything.
        /// </summary>
        protected NotificationFilter(Guid Class)
        {
            m_DeviceGuid = Class;
            m_hWnd = IntPtr.Zero;
            DeviceFilters = new List<USBDeviceID>();
        }

        /// <summary>
        /// A factory method to create a <see cref="NotificationFilter">NotificationFilter</see> that can be attached 
        /// to a windows' handle (System.Windows.Forms.Handle). Message events are rolled out to this windows
        /// handle.
        /// </summary>
        /// <param name="deviceClassGuid">
        /// Reflects the <see href="http://msdn.microsoft.com/en-us/library/aa363431.aspx">device class guid</see>
        /// of the manufacturer's driver.
        /// </param>
        /// <param name="hWnd">The handle of the windows form.</param>
        /// <returns>
        /// An instantiated and registered <see cref="NotificationFilter">NotificationFilter</see> ready to use.
        /// </returns>
        public static IDeviceNotificationSubscriber CreateForWindow(Guid deviceClassGuid, IntPtr hWnd)
        {
            // Registers immediately, so the returned object already receives notifications for
            // this window.
            NotificationFilter mDeviceManager = new NotificationFilter(deviceClassGuid);
            mDeviceManager.RegisterForWindow(hWnd);
            return mDeviceManager;
        }

        /// <summary>
        /// Returns an unregistered filter; the caller must feed messages to ParseMessage itself.
        /// </summary>
        public static IDeviceNotificationSubscriber CreateForServiceHandler(Guid deviceClassGuid)
        {
            return new NotificationFilter(deviceClassGuid);
        }

        /// <summary>
        /// Used to setup the device filter manager created by the factory method <see cref="CreateForWindow(Guid, IntPtr)">CreateForWindow</see>
        /// on a windows handle.
        /// </summary>
        /// <param name="hwnd">The handle to a window on which to set up the filter.</param>
        public void RegisterForWindow(IntPtr hwnd)
        {
            // One window per instance; a second call throws instead of leaking the first
            // registration.
            if (m_hWnd != IntPtr.Zero)
            {
                throw new DeviceRegistrationException("NotificationFilter::Register. Registration is not possible because it is allready registered with a different handle! Please create a new instance and add another NotificationFilter");
            }
            m_hWnd = hwnd;

            Win32USB.DEV_BROADCAST_DEVICEINTERFACE deviceInterface = new Win32USB.DEV_BROADCAST_DEVICEINTERFACE();

            // dbcc_size must hold the marshalled size of the structure, which Windows checks on
            // registration.
            int size = Marshal.SizeOf(deviceInterface);
            deviceInterface.dbcc_size = size;
            deviceInterface.dbcc_devicetype = 5; // DBT_DEVTYP_DEVICEINTERFACE
            deviceInterface.dbcc_reserved = 0;
            deviceInterface.dbcc_classguid = m_DeviceGuid;
            // dbcc_name is not used for a class-based registration, so it is set to zero.
            deviceInterface.dbcc_name = 0;
            IntPtr interfaceBuffer = Marshal.AllocHGlobal(size);
            try
            {
                // The buffer is only needed for the duration of the call, so it is freed in
                // finally once registration returns.
                Marshal.StructureToPtr(deviceInterface, interfaceBuffer, true);

                try
                {
                    m_hNotification = Win32USB.RegisterDeviceNotification(m_hWnd, interfaceBuffer, 0);
                }
                catch (EntryPointNotFoundException)
                {
                    // No user32 device notifications (not Windows): as a failed registration.
                    m_hNotification = IntPtr.Zero;
                }
                catch (DllNotFoundException)
                {
                    m_hNotification = IntPtr.Zero;
                }

                if (m_hNotification == IntPtr.Zero)
                {
                    // A failed registration is only traced; the object stays usable but never sees
                    // device messages.
                    Trace.TraceError(new Win32Exception(Marshal.GetLastWin32Error()).Message);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(interfaceBuffer);
            }
        }

        /// <summary>
        /// Used to unregister the device filter manager (after explicitly calling
        /// <see cref="RegisterForWindow(IntPtr)">RegisterForWindow</see>)
        /// </summary>
        public void Unregister()
        {
            // Does nothing unless registered to a window, so it is safe to call on a
            // service-handler instance and to call twice.
            if (m_hWnd != IntPtr.Zero)
            {
                if (m_hNotification != IntPtr.Zero)
                {
                    Win32USB.UnregisterDeviceNotification(m_hNotification);
                    m_hNotification = IntPtr.Zero;
                }
                m_hWnd = IntPtr.Zero;
            }
        }

        /// <summary>
        /// A message parsing member that is setup over either windows or the service. This member
        /// will determine whether device removed or device added events are sent by the class NotificationFilter.
        /// </summary>
        /// <param name="msg">
        /// The window or service message information used to interpret what the event is.
        /// </param>
        public void ParseMessage(Message msg)
        {
            if (msg.Msg == WM_DEVICECHANGE)
            {
                // wParam carries the event type; other device change codes are ignored.
                switch (msg.WParam.ToInt32())
                {
                    case DEVICE_ARRIVAL:
                        // Arrival is only passed on when a filtered device is actually present;
                        // removal is passed on unfiltered and left to subscribers to check.
                        if (IsDeviceWithIDPresent)
                        {
                            SignalDeviceArrived();
                        }
                        break;

                    case DEVICE_REMOVECOMPLETE:
                        SignalDeviceRemoved();
                        break;


                }
            }
        }
        #endregion Construction, destruction and Resource management

        #region Public Properties
        /// <summary>
        /// True when any filter entry is present, or when there are no filters at all.
        /// </summary>
        public bool IsDeviceWithIDPresent
        {
            get
            {
                bool present = false;
                if (DeviceFilters.Count > 0)
                {
                    foreach (USBDeviceID DeviceID in DeviceFilters)
                    {
                        present = PnpManager.IsDeviceInList(DeviceID);
                        if (present)
                            break;
                    }
                }
                else present = true;
                return present;
            }
        }
        #endregion

        #region - Methods that set the proxy events that are available -

        /// <summary>
        /// Virtual method that sends the device arrived event and can be overridden by subclasses.
        /// </summary>
        /// <remarks>
        /// A null Event is not fired by the class.
        /// </remarks>
        protected virtual void SignalDeviceArrived()
        {
            // Copied to a local so that an unsubscribe on another thread cannot null the delegate
            // between the check and the call.
            var tmpDeviceFilteredManagerDeviceArrived = DeviceArrived;
            tmpDeviceFilteredManagerDeviceArrived?.Invoke();
        }

        /// <summary>
        /// Virtual method that sends the device removed event and can be overridden by subclasses.
        /// </summary>
        protected virtual void SignalDeviceRemoved()
        {
            var tmpDeviceFilteredManagerDeviceRemoved = DeviceRemoved;
            tmpDeviceFilteredManagerDeviceRemoved?.Invoke();
        }

        /// <summary>
        /// The name says all; the <see cref="NotificationFilter">NotificationFilter</see>'s 
        /// <see cref="DeviceArrived">Device Arrived Event</see> will be sent to all subscribers
        /// simply calling this event handler method anonymously.
        /// </summary>
        public event Action DeviceArrived;

        /// <summary>
        /// The name says it all; the <see cref="NotificationFilter">NotificationFilter</see>'s
        /// <see cref="DeviceRemoved">Device Removed Event</see> will be sent to all subscribers
        /// just by calling this event method anonymously.
        /// </summary>
        public event Action DeviceRemoved;

        #endregion

        /// <summary>
        /// Settable, so a caller may replace the list; an empty list makes every arrival pass the
        /// presence check.
        /// </summary>
        public List<USBDeviceID> DeviceFilters { get; set; }

        /// <summary>
        /// Unregisters the window notification and clears the class guid.
        /// </summary>
        public override void Dispose()
        {
            if (m_bDisposed)
            {
                return;
            }

            Unregister();
            m_DeviceGuid = Guid.Empty;
        }
    }
}
