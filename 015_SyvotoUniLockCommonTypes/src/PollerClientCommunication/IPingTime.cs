namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Callers must test for -1 before using Value as a time.
    /// </summary>
    public interface IPingTime
    {
        /// <summary>
        /// If data not available -1
        /// </summary>
        long Value { get; }
    }
}
