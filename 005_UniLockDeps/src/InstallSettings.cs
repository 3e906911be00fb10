using System;
using System.IO;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace UniLock.Deps
{
    /// <summary>
    /// Targets the dependency installers are picked for, and where downloaded packages go.
    /// </summary>
    public static class InstallSettings
    {
        static InstallSettings()
        {
            PlatformTarget = Environment.Is64BitOperatingSystem ? OSBit._x64 : OSBit._32;
            ClrTarget = PlatformTarget;
        }

        /// <summary>
        /// Bitness of the native dependencies: that of the operating system.
        /// </summary>
        public static OSBit PlatformTarget { get; private set; }

        /// <summary>
        /// Bitness of the managed dependencies: that of the processes that load them.
        /// </summary>
        public static OSBit ClrTarget { get; set; }

        /// <summary>
        /// A new file name in the temp folder for a downloaded MSI package.
        /// </summary>
        public static String CreateFileTempTargetForMsiPackage()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".msi");
        }
    }
}
