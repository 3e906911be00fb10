/*
 * Lists the disk connections of the current user through the mpr.dll enumeration calls and copies
 * each entry into a managed NETRESOURCE. The Resources getter opens an enumeration handle and
 * reads batches of entries into one unmanaged buffer until the enumeration call returns anything
 * but success. It frees the buffer and closes the handle in every case once the handle is open.
 * Each read of the property runs a new enumeration and returns a new list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.Win32.Networking
{
    /// <summary>
    /// The network drives this user has connected (mpr.dll WNetOpenEnum/WNetEnumResource).
    /// </summary>
    public static class NetworkDrive
    {
        private const int RESOURCE_CONNECTED = 0x00000001;
        private const int RESOURCETYPE_DISK = 0x00000001;
        private const int NO_ERROR = 0;

        /// <summary>
        /// This is a class rather than a struct, so PtrToStructure can fill an existing instance;
        /// its field order follows the native layout in the buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetOpenEnum(int dwScope, int dwType, int dwUsage, IntPtr lpNetResource, out IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetEnumResource(IntPtr hEnum, ref int lpcCount, IntPtr lpBuffer, ref int lpBufferSize);

        [DllImport("mpr.dll")]
        private static extern int WNetCloseEnum(IntPtr hEnum);

        /// <summary>
        /// The connected drives (local name such as "Z:", remote name such as "\\server\share");
        /// empty when they cannot be listed.
        /// </summary>
        public static List<NETRESOURCE> Resources
        {
            get
            {
                var result = new List<NETRESOURCE>();
                try
                {
                    // When opening fails, the empty list is returned and there is no handle to
                    // close.
                    if (WNetOpenEnum(RESOURCE_CONNECTED, RESOURCETYPE_DISK, 0, IntPtr.Zero, out IntPtr handle) != NO_ERROR)
                    {
                        return result;
                    }

                    int bufferSize = 16384;
                    IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
                    try
                    {
                        while (true)
                        {
                            // A count of -1 asks for as many entries as fit; count and size are
                            // both reset on each pass because the call overwrites them.
                            int count = -1;
                            int size = bufferSize;
                            int status = WNetEnumResource(handle, ref count, buffer, ref size);
                            // Any status other than success ends the loop, including the status
                            // that marks the end of the list.
                            if (status != NO_ERROR)
                            {
                                break;
                            }

                            IntPtr item = buffer;
                            for (int i = 0; i < count; i++)
                            {
                                var resource = new NETRESOURCE();
                                // The string fields point into the buffer and are copied into
                                // managed strings here, so the entries stay usable after the
                                // buffer is freed.
                                Marshal.PtrToStructure(item, resource);
                                result.Add(resource);
                                // Entries lie back to back at the start of the buffer, one
                                // structure size apart.
                                item = IntPtr.Add(item, Marshal.SizeOf(typeof(NETRESOURCE)));
                            }
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                        WNetCloseEnum(handle);
                    }
                }
                catch (DllNotFoundException)
                {
                    // No mpr.dll (not Windows): no network drives to list.
                }
                catch (EntryPointNotFoundException)
                {
                }

                return result;
            }
        }
    }
}
