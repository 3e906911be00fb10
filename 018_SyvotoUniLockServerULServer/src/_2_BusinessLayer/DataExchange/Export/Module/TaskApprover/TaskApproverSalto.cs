/*
 * Selects person export tasks for a Salto export. Person delete tasks always pass. When filters
 * are present, other person tasks must belong to at least one group selected in the person-groups
 * filter, checked against both the current and the original groups. Approved tasks raise
 * TaskApproved one by one, and Approve returns true if any was approved.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public class TaskApproverSalto : TaskApprover
    {
        private readonly ExportFilters m_Filters;

        public TaskApproverSalto(ExportFilters filters)
        {
            m_Filters = filters;
        }

        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;

            foreach (var task in tasks)
            {
                var approved = task is ExportTaskPerson;
                if (approved)
                {
                    // Delete tasks bypass the group filter, so a person is exported for deletion
                    // whatever groups they are in.
                    if (task.Mode == ExportTaskModeEnum.Delete)
                    {
                        approved = true;
                    }
                    else if (m_Filters != null)
                    {
                        approved = IsPersonApprovedByPersonGroupFilter(task); 
                    }
                }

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
            return "Salto";
        }

        private bool IsPersonApprovedByPersonGroupFilter(IExportTask task)
        {
            var person = task as ExportTaskPerson;
            // If the filters hold no person-groups entry, or its Data is of another type, every
            // non-delete person task is rejected.
            var personGroupsFilter = m_Filters.GetFilter<IExportDriverSetupPersonGroups>();
            if (person != null && personGroupsFilter != null && personGroupsFilter.Data is IExportDriverSetupPersonGroups setupPersonGroups)
            {
                // Example: with current groups {10}, original groups {4} and selected groups [4,
                // 6], the current set fails but the original set matches, so the person is
                // approved.
                return IsPersonInFilterGroups(person.PersonGroups, setupPersonGroups.SelectedPersonGroups) || IsPersonInFilterGroups(person.OrigPersonGroups, setupPersonGroups.SelectedPersonGroups);
            }
            return false;
        }

        private bool IsPersonInFilterGroups(Dictionary<long, string> personGroups, List<long> filteredPersonGroups)
        {
            // A null group map or a null selection list counts as no match.
            return personGroups != null && personGroups.Any(pg => { return filteredPersonGroups != null && filteredPersonGroups.Contains(pg.Key); });
        }
    }
}
