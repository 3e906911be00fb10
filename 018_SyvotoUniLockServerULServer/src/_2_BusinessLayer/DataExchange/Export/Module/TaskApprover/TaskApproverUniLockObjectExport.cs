/*
 * Approves export tasks for the object export. Only person tasks qualify, and when a person group
 * filter is set to export selected groups, the person must also belong to one of those groups.
 * Approve checks each task, calls NotifyTaskApproved for each approved one, and reports whether
 * any was approved. The filter setup comes from the optional ExportFilters given to the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public class TaskApproverUniLockObjectExport : TaskApprover
    {
        private readonly ExportFilters m_Filters;
        private readonly IExportDriverSetupPersonGroups m_PersonGroupsFilter;

        public TaskApproverUniLockObjectExport(ExportFilters filters = null)
        {
            m_Filters = filters;

            // With no filters, or no person group filter among them, m_PersonGroupsFilter stays
            // null and the group check is skipped for every task.
            var personGroupsFilter = m_Filters?.GetFilter<IExportDriverSetupPersonGroups>();
            m_PersonGroupsFilter = personGroupsFilter?.Data as IExportDriverSetupPersonGroups;
        }

        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            bool exportApproved = false;

            foreach (var task in tasks)
            {
                // Tasks of any other type are never approved or notified.
                bool approved = task is ExportTaskPerson;

                if (approved && IsPersonGroupFilterInUse())
                {
                    approved = IsPersonApprovedByPersonGroupFilter(task);
                }

                if (approved)
                {
                    NotifyTaskApproved(task);
                }

                // Example: tasks [person in group 7, other task] with selected groups [7] notify
                // only the first task and return true. An empty list returns false.
                exportApproved |= approved;
            }

            return exportApproved;
        }

        public override string ToString()
        {
            return "UniLockObjectExport";
        }

        private bool IsPersonGroupFilterInUse()
        {
            return m_PersonGroupsFilter != null && m_PersonGroupsFilter.ExportSelectedPersonGroups;
        }

        /// <summary>
        /// A person passes if either the current or the original group set contains a selected
        /// group id. So a person moved out of a selected group can still be exported.
        /// </summary>
        private bool IsPersonApprovedByPersonGroupFilter(IExportTask task)
        {
            var personTask = task as ExportTaskPerson;
            var personGroupFilter = m_Filters.GetFilter<IExportDriverSetupPersonGroups>();

            if (personTask != null &&
                personGroupFilter != null &&
                personGroupFilter.Data is IExportDriverSetupPersonGroups groupsFilterSetup)
            {
                return IsPersonInFilterGroups(personTask.PersonGroups, groupsFilterSetup.SelectedPersonGroups) ||
                       IsPersonInFilterGroups(personTask.OrigPersonGroups, groupsFilterSetup.SelectedPersonGroups);
            }

            return false;
        }

        /// <summary>
        /// A null group set or a null selection yields false. For group ids {3, 7} and selection
        /// [7] the result is true.
        /// </summary>
        private bool IsPersonInFilterGroups(Dictionary<long, string> personGroups, List<long> filteredPersonGroups)
        {
            return personGroups != null && personGroups.Any(pg => filteredPersonGroups != null && filteredPersonGroups.Contains(pg.Key));
        }
    }
}
