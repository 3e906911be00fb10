/*
 * Converts a queue of export tasks into driver-specific output and writes it. It exposes counts of
 * written tasks and failed writes, the destination, and the minimum and maximum delay after a
 * write.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    public interface ITaskConverter
    {
        event Action<int> WriteFailed;

        event Action<string, WriteReturnCodesEnum, long> ActionPerformed;

        int WrittenTasks { get; }

        int FailedWrites { get; }

        string Destination { get; }

        int DelayAfterWriteMax { get; }

        int DelayAfterWriteMin { get; }

        /// <summary>
        /// tasks is passed by ref, so Write may replace the caller's queue reference; removedCount
        /// reports how many tasks were removed.
        /// </summary>
        bool Write(ref ITaskQueue tasks, out int removedCount);

        IDriverSpecificFormat GenerateOutput(ITaskQueue tasks);

        void Test();
    }
}
