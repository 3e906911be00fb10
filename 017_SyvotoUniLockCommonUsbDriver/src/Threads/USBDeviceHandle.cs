using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

using Syvoto.UniLock.Common.UsbDriver.KernelDriver;
using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

namespace Syvoto.UniLock.Common.UsbDriver.Threads
{
    /// <summary>
    /// A class providing some of the handle management for the Windows API's CreateFile function.
    /// </summary>

    public class USBDeviceHandle : USBBase, IDisposable, IDeviceHandle
    {
        /// <summary>
        /// Flags selecting the access required for using the device.
        /// </summary>
        #region Access Enumeration

        [Flags]
        public enum DeviceAccess
        {
            /// <summary>
            /// Flag values so Read and Write combine into a read-write request.
            /// </summary>
            Read = 1,
            Write = 2
        };
        #endregion Access Enumeration


        #region Members
        /// <summary>
        /// The handle to the device interface.
        /// </summary>
        private SafeFileHandle m_DeviceHandle;
        /// <summary>
        /// Created lazily by CreateSafeFileStream and shared with every caller.
        /// </summary>
        private FileStream m_FileStream;
        #endregion Members

        #region Public Element Access
        /// <summary>
        /// Kept so the handle can be opened from the path in CreateDeviceHandle.
        /// </summary>
        private readonly String m_StrDevicePath;
        #endregion Public Element Access

        #region Construction, Destruction and Resource Management
        /// <summary>
        /// A protected constructor that opens the handle to the device.
        /// </summary>
        /// <param name="devicePath">
        /// A string containing the device interface path to the device we're interested in.
        /// </param>
        /// <param name="accessRequirements">An access requirements <see cref="DeviceAccess">enumeration</see></param>
        protected USBDeviceHandle(String devicePath, DeviceAccess accessRequirements)
        {
            // Must be set before CreateDeviceHandle, which reads it.
            this.m_StrDevicePath = devicePath;

            if (CreateDeviceHandle(accessRequirements) == false)
            {
                // The last Win32 error is read straight after the failed CreateFile, before any
                // other call can overwrite it.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        #endregion Construction, Destruction and Resource Management

        #region Private methods for use in internal management of USBDeviceHandle

        /// <summary>
        /// Creates a fully valid file handle to the device interface. 
        /// </summary>
        /// <returns>
        /// true: the handle is good.
        /// false: the handle is not good.
        /// </returns>
        protected bool CreateDeviceHandle(DeviceAccess handleAccessType)
        {
            // Each requested DeviceAccess flag adds the matching generic access right.
            var access = 0u;

            if ((handleAccessType & DeviceAccess.Read) == (DeviceAccess.Read))
            {
                access |= 0x80000000u; // GENERIC_READ
            }
            if ((handleAccessType & DeviceAccess.Write) == (DeviceAccess.Write))
            {
                access |= 0x40000000u; // GENERIC_WRITE
            }

            // create the device handle with exclusive access, opening an existing device for overlapped IO
            m_DeviceHandle = KernelFile.CreateFile(m_StrDevicePath, access,
                0u, IntPtr.Zero,
                3u, 0x40000000u, IntPtr.Zero);

            // return success
            return (!m_DeviceHandle.IsInvalid);
        }

        /// <summary>
        /// Purges pending reads and writes and aborts outstanding transfers before the handle is
        /// closed.
        /// </summary>
        protected virtual void ClearDeviceBuffers()
        {
            if (!KernelFile.PurgeComm(m_DeviceHandle, 0x1|0x2|0x4|0x8))
            {
                TraceLastError();
            }
        }
        #endregion Private methods for use in internal management of USBDeviceHandle

        #region Resource Management
        /// <summary>
        /// Closes the file stream and, if the handle is valid and open, clears the device
        /// buffers and closes the handle.
        /// </summary>
        public void Dispose()
        {
            if (m_FileStream != null)
            {
                m_FileStream.Close();
            }

            // Purging is only attempted on a handle that is still open; a failure is traced and
            // close proceeds.
            if (!m_DeviceHandle.IsInvalid && !m_DeviceHandle.IsClosed)
            {
                ClearDeviceBuffers();
                m_DeviceHandle.Close();
            }
        }

        /// <summary>
        /// Opens for read and write; the constructor throws on failure, so this never returns null.
        /// </summary>
        internal static IDeviceHandle GetDeviceHandleSafe(string devicePath)
        {
            return new USBDeviceHandle(devicePath, DeviceAccess.Read | DeviceAccess.Write);
        }

        internal static IDeviceHandle GetDeviceHandleSafeRead(string devicePath)
        {
            return new USBDeviceHandle(devicePath, DeviceAccess.Read);
        }

        public SafeFileHandle GetHandle()
        {
            return m_DeviceHandle;
        }

        /// <summary>
        /// Returns null when the HID capabilities cannot be read; the buffer size equals the input
        /// report length, and the last argument asks for asynchronous IO to match the overlapped
        /// handle.
        /// </summary>
        public FileStream CreateSafeFileStream()
        {
            if (m_FileStream == null)
            {
                var hidCaps = USBDeviceManager.GetHidCapabilities(m_DeviceHandle);
                if (hidCaps != null)
                {
                    m_FileStream = new FileStream(m_DeviceHandle, FileAccess.ReadWrite, (int)hidCaps?.InputReportByteLength, true);
                }
            }
            return m_FileStream;
        }

        /// <summary>
        /// Same as Dispose, which may run more than once since it only acts on an open handle.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
        #endregion Resource Management
    }
}
