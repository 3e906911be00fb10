using System;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// Remembers when a key was last pressed in a grid, so that a row search starts over when the
    /// user pauses longer than the interval (1 second, as in ULDataGridView).
    /// </summary>
    public class KeyPressTimeLogger : IKeyPressTimeLogger
    {
        private readonly TimeSpan m_Interval;
        private DateTime m_LastKeyPress = DateTime.MinValue;

        public KeyPressTimeLogger()
            : this(TimeSpan.FromMilliseconds(1000))
        {
        }

        public KeyPressTimeLogger(TimeSpan interval)
        {
            m_Interval = interval;
        }

        public bool IsRowSearchIntervalPast()
        {
            return DateTime.Now - m_LastKeyPress > m_Interval;
        }

        public void KeyIsPressed()
        {
            m_LastKeyPress = DateTime.Now;
        }
    }
}
