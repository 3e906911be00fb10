namespace Syvoto.UniLock.AdgangsEditor
{

    /// <summary>
    /// Contract for basic usb card reader timer.
    /// </summary>
    public interface IUsbCardReaderTimimng
    {
        /// <summary>
        /// Sets/gets interval.
        /// </summary>
        int Interval { get; set; }

        /// <summary>
        /// TimerFired event.
        /// </summary>
        event System.Action TimerFired;

        /// <summary>
        /// Starts timer.
        /// </summary>
        void Start();

        /// <summary>
        /// Restarts timer.
        /// </summary>
        void Restart();

        /// <summary>
        /// Stops timer.
        /// </summary>
        void Stop();

        /// <summary>
        /// Disposes timer.
        /// </summary>
        void Dispose();
    }

    /// <summary>
    /// Flags to define what area to include.
    /// </summary>
    [System.Flags]
    public enum ServerListContains
    {
        /// <summary>Local computer.</summary>
        Local = 1,
        /// <summary>Local network.</summary>
        Network = 2
    }
}
