/*
 * Accepts every task that is an ExportTaskLog and uses no filter settings. It notifies each match
 * through TaskApproved and returns true if any task qualified.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public class TaskApproverUniLockLogExport : TaskApprover
    {
        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;

            foreach (var task in tasks)
            {
                // The is test also accepts any type that derives from ExportTaskLog.
                var approved = task is ExportTaskLog;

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
            return "UniLockLogExport";
        }
    }
}
