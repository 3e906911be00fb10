/*
 * Exports person data for the live user profile channel, limited to persons in one of the person
 * groups chosen in the setup. The constructor wraps the setup in an ExportFilters collection and
 * keeps its data as the group filter. A full export runs on Sync for LiveMessageUserProfiles. It
 * also runs on an operator log about a person who was in a filtered group before or after the
 * change. Either way, an Update task is built for each currently included person in the poller's
 * person list, and all of them are sent as one batch.
 */
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{

    public class TaskGeneratorNox : TaskGeneratorPoller, ITaskGenerator
    {
        private readonly IExportDriverSetupNoxUserProfiles m_FilterData;

        public TaskGeneratorNox(IPollerFactory pollerFactory, IExportDriverSetupNoxUserProfiles setup)
            : base(pollerFactory)
        {
            // The setup goes through ExportFilters and is read back with GetFilter. If no filter
            // comes back, m_FilterData stays null and no person passes the filter.
            ExportFilters filters = new ExportFilters();
            filters.Add(new ExportFilter<IExportDriverSetupNoxUserProfiles>(Syvoto.UniLock.Common.Types.DataExchange.Export.Filter.ExportFilterSettings.NoxUserProfiles, setup));
            ExportFilter<IExportDriverSetupNoxUserProfiles> personFilter = filters.GetFilter<IExportDriverSetupNoxUserProfiles>();
            if (personFilter != null)
            {
                m_FilterData = personFilter.Data as IExportDriverSetupNoxUserProfiles;
            }
        }

        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            if (!ExportModulePurchaged && !DemoMode)
            {
                return; // We are not allowed to export data from Unilock export.
            }

            // Drops null entries, and hidden entries that are not operator logs; operator logs are
            // handled even when ShowLog is false.
            if (logEntry == null || (!logEntry.ShowLog && logEntry.Logtype != LogType.OperatorLog))
            {
                return; // The log is not supposed to be sent from the server.
            }

            HandleOperatorLogs(logEntry);
        }

        public void Sync(ExportChannelType channelType)
        {
            if (channelType == ExportChannelType.LiveMessageUserProfiles)
            {
                CreateAndSendTasks();
            }
        }

        private void HandleOperatorLogs(dbLogEntry logEntry)
        {
            if ((logEntry == null) || (!logEntry.OperatorLogObjectType.HasValue))
            {
                return;
            }

            if (!logEntry.ObjectOID.HasValue)
            {
                return;
            }

            if (logEntry.OperatorLogObjectType.Value == (long)UniLockObjectType.Person)
            {
                long personOid = logEntry.ObjectOID.Value;
                // The original object holds the person as they were before the change. The current
                // state comes from the poller's list, so a deleted person comes back null.
                LDPerson originalPerson = logEntry.OriginalObject as LDPerson;
                LDPerson updatedPerson = FindUpdatedPerson(personOid);

                // A match on either side is enough, so a person moving out of a filtered group
                // also triggers a resend of the full included list.
                if (HandelChange(originalPerson, updatedPerson))
                {
                    CreateAndSendTasks();
                }
            }
        }

        private LDPerson FindUpdatedPerson(long personOid)
        {
            // SingleOrDefault returns null when the OID is absent and throws if it appears more
            // than once.
            return PollerFactory.GetPollerObjects().PersonList.Where(kvp => kvp.Key == personOid).Select(kvp => kvp.Value).SingleOrDefault();
        }

        private bool HandelChange(LDPerson originalPerson, LDPerson updatedPerson)
        {
            return (originalPerson != null && IsPersonApprovedByPersonGroupFilter(originalPerson.GetPersonGroupMembershipNames())) ||
                   (updatedPerson != null && IsPersonApprovedByPersonGroupFilter(updatedPerson.GetPersonGroupMembershipNames()));
        }

        private bool IsPersonApprovedByPersonGroupFilter(System.Collections.Generic.IReadOnlyDictionary<long, string> personGroups)
        {
            return m_FilterData != null && IsPersonInFilterGroups(personGroups, m_FilterData.UserProfiles);
        }

        private bool IsPersonInFilterGroups(System.Collections.Generic.IReadOnlyDictionary<long, string> personGroups, System.Collections.Generic.List<ExportDriverSetupNoxUserProfile> filteredPersonGroups)
        {
            // True when any of the person's group keys equals the OID of any configured user
            // profile. Example: groups {5, 9} against profiles with OID 9 match; an empty side
            // gives false.
            return personGroups != null && filteredPersonGroups != null && personGroups.Any(p => filteredPersonGroups.Exists(f => f.OID == p.Key));
        }

        private void CreateAndSendTasks()
        {
            System.Collections.Generic.List<ExportTaskPerson> exportTasks = new System.Collections.Generic.List<ExportTaskPerson>();
            // The list is filled in place and then sent as one batch with SendNewTasks.
            GetExportTasksForIncludedPersons(ref exportTasks);
            SendNewTasks(exportTasks);
        }

        private void GetExportTasksForIncludedPersons(ref System.Collections.Generic.List<ExportTaskPerson> exportTasks)
        {
            System.Collections.Generic.List<LDPerson> workEmployments = GetIncludedPersons();
            foreach (LDPerson person in workEmployments)
            {
                if (person != null)
                {
                    // Every task uses Update mode. A person the filter no longer includes is
                    // simply not sent.
                    exportTasks.Add(this.ExportTaskFactory.GetTaskPerson(ExportTaskModeEnum.Update, person.OID, person, person.GetPersonGroupMembershipNames()));
                }
            }
        }

        private System.Collections.Generic.List<LDPerson> GetIncludedPersons()
        {
            // Rebuilt from the poller's current person list on every call.
            return PollerFactory.GetPollerObjects().PersonList.Where(person => IsPersonApprovedByPersonGroupFilter(person.Value.GetPersonGroupMembershipNames())).Select(person => person.Value).ToList();
        }
    }
}
