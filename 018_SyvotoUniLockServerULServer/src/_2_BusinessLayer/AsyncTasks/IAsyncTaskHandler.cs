/*
 * Tracks asynchronous tasks. The handler adds a task and returns a started notice, and it stops
 * one task by token or all tasks at once. A container holds one task with its token, start time,
 * timeout and progress, reports HasTimedOut, and raises progress and completion events.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks
{
    public delegate void ProgressChangedDelegate(IAsyncTaskProgress progress);
    public delegate void CompletedDelegate(IAsyncTaskCompleted completed);

    public interface IAsyncTaskContainer
    {
        event ProgressChangedDelegate ProgressChanged;

        event CompletedDelegate Completed;

        IAsyncTaskToken Token { get; }

        IAsyncTask Task { get; }

        DateTime StartTime { get; set; }

        TimeSpan Timeout { get; set; }

        Int32 Progress { get; }

        Boolean ReportToClients { get; }

        bool HasTimedOut();

        /// <summary>
        /// Only the status is required; the sub-task number defaults to zero, the message to empty,
        /// and the result and exception to null.
        /// </summary>
        void RaiseCompleted(AsyncTaskStatus status, Int32 subTankNo = 0, IAsyncTaskData result = null, String userMessage = "", Exception exception = null);
    }

    public interface IAsyncTaskHandler
    {
        int Count { get; }
    
        /// <summary>
        /// Reporting to clients is on by default, and both callbacks are optional.
        /// </summary>
        Common.Types.AsyncTasks.AsyncTaskStarted.IAsyncTaskStarted Add(IAsyncTask task, 
            Boolean reportToClients = true,
            ProgressChangedDelegate onProgressChanged = null,
            CompletedDelegate onCompleted = null);

        void Stop(IAsyncTaskToken token);

        void StopAll();

    }

}
