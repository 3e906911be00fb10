/*
 * A driver engine is a task subscriber that writes export tasks to a destination. It counts
 * written tasks and failed writes, has a retry interval, and reports actions and write failures
 * through events. Its status moves through the states of DriverEngineStatusEnum, and callers can
 * ask whether it is starting, running, stopped or terminating.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine
{
    /// <summary>
    /// The numbered engine states, from Starting at zero to Terminating at six.
    /// </summary>
    public enum DriverEngineStatusEnum
    {
        Starting = 0,
        Started = 1,
        Sleeping = 2,
        Finalizing = 3,
        Stopping = 4,
        Stopped = 5,
        Terminating = 6

    }

    public interface IDriverEngine : ITaskSubscriber
    {
        event Action<string, int> WriteFailed;

        event ActionPerformedDelegate ActionPerformed;

        DriverEngineStatusEnum Status { get; }

        int TaskCount { get; }

        int RetryInterval { get; set; }

        int WrittenTasks { get; }

        int FailedWrites { get; }

        string Destination { get; }

        ExportChannelType ChannelType { get; }

        /// <summary>
        /// Stop waits up to the given number of milliseconds and returns a bool, whereas Terminate
        /// returns nothing.
        /// </summary>
        bool Stop(int millisecondsTimeout);

        void Terminate();

        void Test();

        void OnActionPerformed(string actionDescription, WriteReturnCodesEnum returnCode, long oid);

        bool IsStarting();

        bool IsRunning();

        bool IsStopped();

        bool IsTerminating();
    }
}
