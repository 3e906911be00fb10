namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// A buffer of logs that can be counted and emptied.
    /// </summary>
    public interface IBaseLogBuffer
    {
        int Count { get; }

        void Clear();
    }
}
