/*
 * Selects person export tasks for a NOX export, optionally narrowed by the NOX user-profile filter
 * held in the injected ExportFilters. Approve checks the task type first. When filters exist,
 * IsPersonApprovedByPersonGroupFilter fetches the user-profile filter and IsPersonInFilterGroups
 * compares the person's group ids with the profile OIDs. Each approved task raises TaskApproved,
 * and the method returns whether any task was approved.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover
{
    public class TaskApproverNox : TaskApprover
    {
        private readonly ExportFilters m_Filters;

        public TaskApproverNox(ExportFilters filters)
        {
            m_Filters = filters;
        }

        public override bool Approve(IEnumerable<IExportTask> tasks)
        {
            var approveTasks = false;

            foreach (var task in tasks)
            {
                var approved = task is ExportTaskPerson;

                // With null filters every person task passes, but a filter object that lacks a
                // user-profile entry rejects all persons.
                if (approved && m_Filters != null)
                {
                    approved = IsPersonApprovedByPersonGroupFilter(task);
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
            return "NOX";
        }

        private bool IsPersonApprovedByPersonGroupFilter(IExportTask task)
        {
            var person = task as ExportTaskPerson;
            var userProfilesFilter = m_Filters.GetFilter<IExportDriverSetupNoxUserProfiles>();
            if (person != null && userProfilesFilter != null && userProfilesFilter.Data is IExportDriverSetupNoxUserProfiles noxUserProfiles)
            {
                // Either the current or the original group set may match. For example, current
                // groups {3}, original groups {8} and a profile with OID 8 approve the person.
                return IsPersonInFilterGroups(person.PersonGroups, noxUserProfiles.UserProfiles) || IsPersonInFilterGroups(person.OrigPersonGroups, noxUserProfiles.UserProfiles);
            }

            return false;
        }

        private bool IsPersonInFilterGroups(Dictionary<long, string> personGroups, List<ExportDriverSetupNoxUserProfile> filteredPersonGroups)
        {
            // A null group map or a null profile list counts as no match.
            return personGroups != null && personGroups.Any(pg => { return filteredPersonGroups != null && filteredPersonGroups.Exists(fpg => { return fpg.OID == pg.Key; }); });
        }
    }
}
