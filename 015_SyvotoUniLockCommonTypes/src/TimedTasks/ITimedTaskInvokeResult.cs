namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Contains a property that tells the result of a timedtask invokation
    /// </summary>
    public interface ITimedTaskInvokeResult
    {
        /// <summary>
        /// Get the result of operation 
        /// </summary>
        bool Result { get; }
    }
}
