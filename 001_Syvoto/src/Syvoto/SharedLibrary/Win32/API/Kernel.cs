using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Syvoto.SharedLibrary.Win32.API
{
    /// <summary>
    /// kernel32/advapi32 functions.
    /// </summary>
    public static class Kernel
    {
        /// <summary>
        /// OpenProcess requests this right so that the process handle can be passed to
        /// OpenProcessToken below.
        /// </summary>
        private const uint PROCESS_QUERY_INFORMATION = 0x0400;
        private const uint TOKEN_QUERY = 0x0008;

        [DllImport("kernel32.dll", EntryPoint = "Beep", SetLastError = true)]
        private static extern bool NativeBeep(uint dwFreq, uint dwDuration);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        public static void Beep(int frequency, int millisecondsDuration)
        {
            // Both arguments are cast to uint, so negative values wrap: -1 becomes 4294967295. The
            // success flag returned by Beep is ignored.
            NativeBeep((uint)frequency, (uint)millisecondsDuration);
        }

        /// <summary>
        /// 1 on a 64 bit operating system, else 0.
        /// </summary>
        public static byte GetOSBitness()
        {
            return (byte)(Environment.Is64BitOperatingSystem ? 1 : 0);
        }

        /// <summary>
        /// The account (DOMAIN\user) that runs the process owning the window, or an empty string.
        /// </summary>
        public static string WindowAccountFromWindowHandle(IntPtr windowHandle)
        {
            try
            {
                // The thread id this call returns is ignored; only processId is used. A zero id
                // means the handle gave no owning process, so no lookup is attempted.
                GetWindowThreadProcessId(windowHandle, out uint processId);
                return processId == 0 ? string.Empty : WindowAccountFromProcessId(processId);
            }
            catch (DllNotFoundException)
            {
                // Not Windows: no window owners to look up.
                return string.Empty;
            }
        }

        /// <summary>
        /// The account (DOMAIN\user) that runs the process, or an empty string.
        /// </summary>
        public static string WindowAccountFromProcessId(uint processId)
        {
            IntPtr process;
            try
            {
                process = OpenProcess(PROCESS_QUERY_INFORMATION, false, processId);
            }
            catch (DllNotFoundException)
            {
                // Not Windows: no process tokens to read.
                return string.Empty;
            }

            // OpenProcess gives IntPtr.Zero when the process can't be opened, for example when
            // access is denied or the process has exited.
            if (process == IntPtr.Zero)
            {
                return string.Empty;
            }

            try
            {
                // If the token can't be opened, the outer finally still closes the process handle.
                if (!OpenProcessToken(process, TOKEN_QUERY, out IntPtr token))
                {
                    return string.Empty;
                }

                try
                {
                    // The identity is disposed when the using block ends, before the inner finally
                    // closes the token handle.
                    using (var identity = new WindowsIdentity(token))
                    {
                        return identity.Name;
                    }
                }
                finally
                {
                    CloseHandle(token);
                }
            }
            finally
            {
                // The process handle is closed last, on every path after the zero check.
                CloseHandle(process);
            }
        }
    }
}
