using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Syvoto.UniLock.Common.UsbDriver.KernelDriver
{
    /// <summary>
    /// The kernel32 file functions used on a device interface.
    /// </summary>
    internal static class KernelFile
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool PurgeComm(SafeFileHandle hFile, uint dwFlags);
    }
}
