/*
 * Approves a batch of export tasks and returns a bool result; TaskApproved delivers a single task
 * each time it is raised.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public interface ITaskApprover
    {
        event Action<IExportTask> TaskApproved;

        bool Approve(IEnumerable<IExportTask> tasks);
    }
}
