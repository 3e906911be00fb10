/*
 * Polls the Windows last-input tick on a thread-pool timer and raises IdleTimeout at most once per
 * Start. The timer is stopped before the event is raised, so Start must be called again to watch
 * anew.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    /// <summary>
    /// Every checkIntervalSeconds, reads how long the user has given no keyboard or mouse input and
    /// raises IdleTimeout once that reaches idleTimeoutSeconds.
    /// </summary>
    public sealed class IdleTimer : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        private readonly int m_CheckIntervalMs;
        private readonly long m_IdleTimeoutMs;
        private Timer m_Timer;

        public IdleTimer(int checkIntervalSeconds, int idleTimeoutSeconds)
        {
            m_CheckIntervalMs = checkIntervalSeconds * 1000;
            m_IdleTimeoutMs = idleTimeoutSeconds * 1000L;
        }

        public event Action IdleTimeout;

        public void Start()
        {
            // The first check comes one interval after Start, not at once.
            m_Timer = new Timer(OnCheck, null, m_CheckIntervalMs, m_CheckIntervalMs);
        }

        public void Dispose()
        {
            m_Timer?.Dispose();
            m_Timer = null;
        }

        private void OnCheck(object state)
        {
            // GetLastInputInfo needs cbSize set to the struct size; if the call fails, this check
            // is skipped and the next tick tries again.
            var info = new LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO)) };
            if (!GetLastInputInfo(ref info))
            {
                return;
            }

            // Both ticks are unsigned milliseconds, so the difference stays right when the tick
            // count wraps past its maximum.
            var idleMs = (uint)Environment.TickCount - info.dwTime;
            if (idleMs >= m_IdleTimeoutMs)
            {
                Dispose();
                IdleTimeout?.Invoke();
            }
        }
    }
}
