/*
 * Accepts the three Nortec export task types (user, lock tag and tag) with no further filtering.
 * It raises TaskApproved once per match and returns true if at least one task matched.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    class TaskApproverNortec : TaskApprover
    {
        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;
            foreach (var task in tasks)
            {
                // A task of any other type is neither notified nor counted toward the result.
                var approved = task is ExportTaskNortecUser
                    || task is ExportTaskNortecLockTag
                    || task is ExportTaskNortecTag;
                if (approved)
                {
                    NotifyTaskApproved(task);
                }
                approveTasks |= approved;

            }
            return approveTasks;
        }

        public override string ToString()
        {
            return "Nortec";
        }
    }
}
