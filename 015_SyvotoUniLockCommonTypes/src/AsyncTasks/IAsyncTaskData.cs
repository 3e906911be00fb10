namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
    /// <summary>
    /// Marks the data an async task reports with its progress or its result; receivers test it
    /// for the concrete type.
    /// </summary>
    public interface IAsyncTaskData
    {
    }
}
