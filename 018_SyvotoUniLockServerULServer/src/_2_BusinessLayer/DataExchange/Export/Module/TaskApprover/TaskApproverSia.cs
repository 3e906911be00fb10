/*
 * Approves SIA export tasks. Control point, system and operator log tasks are each checked against
 * their own SIA filter type from ExportFilters, while link test tasks are matched to the oid given
 * at construction. Approve dispatches by task type to the generic IsApproved, notifies each
 * approved task through TaskApproved and returns whether any task was approved. Task types not
 * listed in the switch are never approved.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Filter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public class TaskApproverSia : TaskApprover
    {
        readonly ExportFilters m_Filters;
        /// <summary>
        /// Only a link test task whose Oid equals this value is approved.
        /// </summary>
        readonly long m_Oid;

        public TaskApproverSia(ExportFilters filters, long oid)
        {
            m_Filters = filters;
            m_Oid = oid;
        }

        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;

            foreach (var task in tasks)
            {
                var isApproved = false;

                switch (task)
                {
                    case ExportTaskControlpointLog controlpointLog:
                        isApproved = IsApproved<ExportTaskControlpointLog, IFilterControlPointLogSia>(controlpointLog);
                        break;
                    case ExportTaskSystemLog systemLog:
                        isApproved = IsApproved<ExportTaskSystemLog, IFilterSystemLogSia>(systemLog);
                        break;
                    case ExportTaskOperatorLog operatorLog:
                        isApproved = IsApproved<ExportTaskOperatorLog, IFilterOperatorLogSia>(operatorLog);
                        break;
                    case ExportTaskSiaLinkTest siaLinkTestTask:
                        isApproved = siaLinkTestTask.Oid == m_Oid;
                        break;
                }

                if (isApproved)
                { 
                    NotifyTaskApproved(task);
                }
                approveTasks |= isApproved;
            }

            return approveTasks;
        }

        public override string ToString()
        {
            return "SiaExport";
        }

        /// <summary>
        /// Checks run in this order: a null task is rejected; missing filters or a missing filter
        /// accept; NoFilterSelected accepts; NoFilter rejects; otherwise the filter's Data must
        /// approve the task itself.
        /// </summary>
        private bool IsApproved<TLog, TFilterDataApprover>(TLog task)
             where TFilterDataApprover : IFilterDataApprover<TLog>
        {
            if (task == null)
                return false;

            var filter = m_Filters?.GetFilter<TFilterDataApprover>();

            if (filter == null)
                return true;

            if (filter.FilterUse == ExportFilterSettings.NoFilterSelected)
                return true;

            if (filter.FilterUse == ExportFilterSettings.NoFilter)
                return false;

            // If Data does not implement the approver interface for this log type, the task is
            // rejected.
            return filter.Data is IFilterDataApprover<TLog> filterData && filterData.IsApproved(task);
        }
    }
}
