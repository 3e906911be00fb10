/*
 * Drains the task queue lazily and wraps each transaction registration task in its Syvoto log
 * format. Tasks leave the queue only while the caller enumerates.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto

{
    public class ExportDataCreaterTransactionRegistration : ExportDataCreater
    {
        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            while (tasks.Count > 0)
            {
                // Any other task type is dequeued and skipped, so the queue ends up empty.
                if (tasks.Dequeue() is ExportTaskTransactionRegistration exportTask)
                {
                    yield return new DriverSpecificFormatTransactionLogSyvoto(exportTask);
                }
            }
        }
    }
}
