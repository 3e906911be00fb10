/*
 * Accepts only access registration export tasks and applies no filters. It raises TaskApproved
 * once per matching task and reports whether any task matched.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    class TaskApproverAccessRegistration : TaskApprover
    {
        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;
            foreach (var task in tasks)
            {
                var approved = task is ExportTaskAccessRegistration;
                if (approved)
                {
                    NotifyTaskApproved(task);
                }
                // The OR keeps the loop running over every task, so each match is notified, while
                // an empty sequence or one with no matches returns false.
                approveTasks |= approved;

            }
            return approveTasks;
        }

        public override string ToString()
        {
            return "Access registration";
        }
    }
}
