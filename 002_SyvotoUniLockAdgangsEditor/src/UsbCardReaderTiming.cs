using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Times the characters of a USB card reader frame: TimerFired is raised (on the UI thread)
    /// when no Restart comes within the interval after Start, so a '#' typed by a person can be
    /// told from a reader's frame.
    /// </summary>
    public class UsbCardReaderTiming : IDisposable
    {
        private readonly Timer m_Timer;

        public UsbCardReaderTiming(int intervalMilliseconds)
        {
            m_Timer = new Timer { Interval = intervalMilliseconds };
            m_Timer.Tick += (sender, e) => TimerFired?.Invoke();
        }

        public event Action TimerFired;

        public void Start()
        {
            m_Timer.Start();
        }

        public void Stop()
        {
            m_Timer.Stop();
        }

        /// <summary>
        /// Starts the interval over.
        /// </summary>
        public void Restart()
        {
            m_Timer.Stop();
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }
    }
}
