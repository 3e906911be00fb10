/*
 * Declares Win32 constants, structure layouts, a callback delegate and P/Invoke entry points for
 * device-change notifications, delivered either to a window as WM_DEVICECHANGE or to a service as
 * SERVICE_CONTROL_DEVICEEVENT. The service route works in this order: RegisterServiceCtrlHandlerEx
 * installs a ServiceControlHandlerEx, a DEV_BROADCAST_DEVICEINTERFACE filter placed in unmanaged
 * memory is passed to RegisterDeviceNotification, and the handle it returns is later released with
 * UnregisterDeviceNotification.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Management;

namespace Syvoto.SharedLibrary.Win32.USB
{
    public static class Win32USB
    {
        // constants for flags, messages, and device types

        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int DEVICE_NOTIFY_SERVICE_HANDLE = 0x00000001;
        public const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 0x00000004;
        public const int SERVICE_CONTROL_STOP = 0x00000001;
        public const int SERVICE_CONTROL_DEVICEEVENT = 0x0000000B;
        public const int SERVICE_CONTROL_SHUTDOWN = 5;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const int DBT_DEVTYP_HANDLE = 6;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEQUERYREMOVE = 0x8001;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Built from -1 as a pointer-sized value, so it compares correctly in both 32-bit and
        /// 64-bit processes.
        /// </summary>
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        // structures and delegates
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Holds only the first UTF-16 character of the device name; the rest of the name runs
            /// past the end of the struct in the buffer Windows sends, so it must be read from the
            /// raw pointer at this field's offset.
            /// </summary>
            public short dbcc_name;
        }

        /// <summary>
        /// This is the common header at the start of every device broadcast; dbcc_devicetype (a
        /// DBT_DEVTYP_ value) tells which full structure the pointer really holds.
        /// </summary>
        public struct DEV_BROADCAST_HDR
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
        }

        /// <summary>
        /// For SERVICE_CONTROL_DEVICEEVENT, eventType carries a DBT_ code and eventData points to a
        /// DEV_BROADCAST_HDR. The delegate instance must stay referenced while it is registered, or
        /// the garbage collector can free it while native code still calls it.
        /// </summary>
        public delegate int ServiceControlHandlerEx(int control, int eventType, IntPtr eventData, IntPtr context);


        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr RegisterServiceCtrlHandlerEx(string lpServiceName,
            ServiceControlHandlerEx cbex, IntPtr context);

        /// <summary>
        /// Flags says whether the first argument is a window handle or a service status handle.
        /// NotificationFilter must point to an unmanaged filter whose dbcc_size is set. A zero
        /// result means failure, with the cause available from Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr IntPtr, IntPtr
                                                               NotificationFilter, int Flags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint UnregisterDeviceNotification(IntPtr hHandle);
    }
}
