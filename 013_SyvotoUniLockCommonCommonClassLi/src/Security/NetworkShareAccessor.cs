using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Syvoto.UniLock.Common.CommonClassLib.Security
{
    /// <summary>
    /// Gives the calling thread network access under another Windows account: the account is
    /// logged on for network use only and impersonated until the accessor is disposed.
    /// </summary>
    public sealed class NetworkShareAccessor : IDisposable
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
                                             int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private IntPtr m_Token;
        private WindowsImpersonationContext m_ImpersonationContext;

        private NetworkShareAccessor(IntPtr token)
        {
            m_Token = token;
            m_ImpersonationContext = WindowsIdentity.Impersonate(token);
        }

        /// <summary>
        /// Logs the account on and starts impersonating it. Throws Win32Exception when the logon
        /// is refused.
        /// </summary>
        public static NetworkShareAccessor Access(string domain, string username, string password)
        {
            if (!LogonUser(username, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out IntPtr token))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                return new NetworkShareAccessor(token);
            }
            catch
            {
                CloseHandle(token);
                throw;
            }
        }

        public void Dispose()
        {
            if (m_ImpersonationContext != null)
            {
                m_ImpersonationContext.Undo();
                m_ImpersonationContext.Dispose();
                m_ImpersonationContext = null;
            }

            if (m_Token != IntPtr.Zero)
            {
                CloseHandle(m_Token);
                m_Token = IntPtr.Zero;
            }
        }
    }
}
