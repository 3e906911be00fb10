/*
 * Reports the UAC elevation type of the running process. It opens the process token with query
 * access and asks Windows for the token's elevation class. If the token can't be opened, the query
 * fails or advapi32 can't be loaded, the method returns TokenElevationTypeDefault instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.UAC
{
    /// <summary>
    /// Reads the UAC elevation of the running process from its access token.
    /// </summary>
    public static class WindowsUAC
    {
        /// <summary>
        /// The only access right requested, because the token is only read and never changed.
        /// </summary>
        private const uint TOKEN_QUERY = 0x0008;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, TOKEN_INFORMATION_CLASS tokenInformationClass,
                                                       out TOKEN_ELEVATION_TYPE tokenInformation, int tokenInformationLength,
                                                       out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// The elevation type of the current process's token; TokenElevationTypeDefault when UAC is
        /// off or the token can't be read.
        /// </summary>
        public static TOKEN_ELEVATION_TYPE GetElevationType()
        {
            IntPtr token;
            try
            {
                // A false return means the token couldn't be opened. No handle needs closing then,
                // so the method returns before the try/finally below.
                if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_QUERY, out token))
                {
                    return TOKEN_ELEVATION_TYPE.TokenElevationTypeDefault;
                }
            }
            catch (DllNotFoundException)
            {
                // Not Windows: no UAC.
                return TOKEN_ELEVATION_TYPE.TokenElevationTypeDefault;
            }

            try
            {
                TOKEN_ELEVATION_TYPE elevationType;
                // sizeof(int) is passed as the size of the buffer that elevationType is written
                // into. The length Windows reports back is discarded.
                if (!GetTokenInformation(token, TOKEN_INFORMATION_CLASS.TokenElevationType, out elevationType,
                                         sizeof(int), out int _))
                {
                    // A failed query still falls back to the default type. The finally block
                    // closes the token on this path as well.
                    return TOKEN_ELEVATION_TYPE.TokenElevationTypeDefault;
                }

                return elevationType;
            }
            finally
            {
                // Runs on both return paths. The token is always valid here, because this block is
                // reached only after OpenProcessToken succeeded.
                CloseHandle(token);
            }
        }
    }
}
