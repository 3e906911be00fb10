/*
 * Base for export task approvers: a subclass picks the tasks it accepts in Approve and calls
 * NotifyTaskApproved for each one, which raises TaskApproved if anyone subscribed.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public abstract class TaskApprover : ITaskApprover
    {
        public abstract bool Approve(IEnumerable<IExportTask> tasks);

        public event Action<IExportTask> TaskApproved;

        protected void NotifyTaskApproved(IExportTask task)
        {
            TaskApproved?.Invoke(task);
        }
    }
}
