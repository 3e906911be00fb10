using System;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.Win32.API
{
    /// <summary>
    /// The Windows version as the kernel reports it, whatever compatibility manifest the process
    /// carries (Environment.OSVersion may report an older one).
    /// </summary>
    public static class WinOsVersion
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public ushort wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [DllImport("ntdll.dll")]
        private static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

        /// <summary>
        /// False, with a null version, when the kernel call is not available or fails.
        /// </summary>
        public static bool Get(out Version version)
        {
            version = null;
            try
            {
                var info = new OSVERSIONINFOEX { dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX)) };
                if (RtlGetVersion(ref info) != 0)
                {
                    return false;
                }

                version = new Version(info.dwMajorVersion, info.dwMinorVersion, info.dwBuildNumber);
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
