/*
 * Drains the task queue lazily and wraps each access registration task in its export format.
 * Because it is an iterator, tasks are dequeued only as the caller enumerates.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto

{
    public class ExportDataCreaterAccessRegistration : ExportDataCreater
    {
        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            while (tasks.Count > 0)
            {
                // Tasks of any other type are still dequeued and dropped, so they are lost to
                // later consumers.
                if (tasks.Dequeue() is ExportTaskAccessRegistration exportTask)
                {
                    yield return new DriverSpecificFormatAccessRegistration(exportTask);
                }
            }
        }
    }
}
