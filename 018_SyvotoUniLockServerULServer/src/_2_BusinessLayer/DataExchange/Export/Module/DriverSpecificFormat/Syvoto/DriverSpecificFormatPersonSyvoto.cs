/*
 * Turns one exported person task into a "Person" folder of properties and subfolders, with the
 * export filters deciding which parts appear. The constructor calls ConvertTask, which reads the
 * header filter first: AllData (or no header filter) runs the full path, OnlyFilteredData adds
 * only user data and group rights, and NoData adds nothing. Each Add... method checks its own
 * filter, asks the matching Get... method for a subfolder, and attaches the result to this folder.
 * The string arrays passed to GetNodeList alternate names and values, such as "Name" followed by
 * the group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto
{
    /// <summary>
    /// Folder of type Task named "Person"; it is filled only during construction, so everything in
    /// it comes from one task and one filter set.
    /// </summary>
    public class DriverSpecificFormatPersonSyvoto : DriverSpecificFormatFolder
    {    
        public DriverSpecificFormatPersonSyvoto(ExportTaskPerson task, ExportFilters filters)
            : base("Person", DriverSpecificFormatType.Task)
        {
            ConvertTask(task, filters);
        }

        /// <summary>
        /// A missing header filter counts as AllData; the person-groups and access-rights filters
        /// reach only the branches that take them, so OnlyFilteredData never consults the
        /// access-rights filter.
        /// </summary>
        protected void ConvertTask(ExportTaskPerson task, ExportFilters filters)
        {
            ExportFilter<IExportDriverSetupHeaderData> headerFilter = filters.GetFilter<IExportDriverSetupHeaderData>();
            ExportFilter<IExportDriverSetupMasterData> masterDataFilter = filters.GetFilter<IExportDriverSetupMasterData>();
            ExportFilter<IExportDriverSetupPersonGroups> personGroupsFilter = filters.GetFilter<IExportDriverSetupPersonGroups>();
            ExportFilter<IExportDriverSetupAccessRights> accessRightsFilter = filters.GetFilter<IExportDriverSetupAccessRights>();

            // The name is written unless a header filter exists and is set to NoData, and only
            // when the task has a non-empty name; with OnlyFilteredData the name is still written.
            if (!(headerFilter != null && headerFilter.FilterUse == ExportFilterSettings.NoData))
            {
                if (!string.IsNullOrEmpty(task.Name))
                {
                    this.Add(new DriverSpecificFormatData("Name", GetNodeList(new string[] { NODE_LIST_VALUE, task.Name }), DriverSpecificFormatType.Property));
                }
            }

            // NoData matches neither branch, so with that setting the folder stays empty.
            if (headerFilter == null || headerFilter.FilterUse == ExportFilterSettings.AllData)
            {
                AddAllData(task, masterDataFilter, personGroupsFilter, accessRightsFilter);
            } 
            else if (headerFilter.FilterUse == ExportFilterSettings.OnlyFilteredData)
            {
                AddOnlyFilteredData(task, masterDataFilter, personGroupsFilter);
            }
        }

        private void AddOnlyFilteredData(ExportTaskPerson task, ExportFilter<IExportDriverSetupMasterData> masterDataFilter, ExportFilter<IExportDriverSetupPersonGroups> personGroupsFilter)
        {
            AddUserData(task, masterDataFilter);
            AddGroupAccessRights(task, personGroupsFilter);
        }

        /// <summary>
        /// Mode and IdentificationField appear only on this path, and IdentificationField is always
        /// the literal "Name". The calls run in the order user data, keys, group rights, door
        /// rights, validity periods.
        /// </summary>
        private void AddAllData(ExportTaskPerson task, ExportFilter<IExportDriverSetupMasterData> masterDataFilter, ExportFilter<IExportDriverSetupPersonGroups> personGroupsFilter, ExportFilter<IExportDriverSetupAccessRights> accessRightsFilter)
        {
            Add(new DriverSpecificFormatData("Mode", GetNodeList(new string[] { NODE_LIST_VALUE, GetExportMode(task.Mode) }), DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("IdentificationField", GetNodeList(new string[] { NODE_LIST_VALUE, "Name" }), DriverSpecificFormatType.Property));
            
            AddUserData(task, masterDataFilter);
            AddKeysData(task);
            AddGroupAccessRights(task, personGroupsFilter);
            AddDirectAccessRights(task, accessRightsFilter);
            AddValidityPeriods(task, accessRightsFilter);
        }

        /// <summary>
        /// Update becomes "Update/Create"; any other mode is written as its enum name.
        /// </summary>
        private string GetExportMode(ExportTaskModeEnum mode)
        {
            if (mode == ExportTaskModeEnum.Update)
            {
                return "Update/Create";
            }

            return mode.ToString();
        }

        /// <summary>
        /// Yields null when the filter itself is null or carries no data, so callers treat "no
        /// setup" as "export everything".
        /// </summary>
        private T GetExportDriverSetup<T>(ExportFilter<T> filter) where T : IFilterData
        {
            return (T)filter?.Data;
        }

        private void AddKeysData(ExportTaskPerson task)
        {
            var keys = GetKeys(task);
            if (keys != null)
            {
                this.Add(keys);
            }
        }

        /// <summary>
        /// Each key item is added only when its source value is present; the folder itself is
        /// always created, even when it ends up empty.
        /// </summary>
        private DriverSpecificFormatFolder GetKeys(ExportTaskPerson task)
        {
            DriverSpecificFormatFolder keys = new DriverSpecificFormatFolder("Keys", DriverSpecificFormatType.PropertyFolder);
            if (!string.IsNullOrEmpty(task.ActiveKey))
            {
                keys.Add(new DriverSpecificFormatData("ActiveKey", GetNodeList(new string[] { NODE_LIST_VALUE, task.ActiveKey }), DriverSpecificFormatType.Property));
            }
            // The NormalKey entry is written if either the text or the key data is non-empty, and
            // it then also carries KeyCode and Type even when those are empty.
            if (!string.IsNullOrEmpty(task.NormalKeyText) || !string.IsNullOrEmpty(task.NormalKeyDataHex))
            {
                keys.Add(new DriverSpecificFormatData("NormalKey", GetNodeList(new string[] { "Text", task.NormalKeyText, "KeyData", task.NormalKeyDataHex, "KeyCode", task.NormalKeyCodeHex, "Type", task.NormalKeyType.ToString() }), DriverSpecificFormatType.Property));
            }
            if (!string.IsNullOrEmpty(task.PINCode))
            {
                keys.Add(new DriverSpecificFormatData("PINCode", GetNodeList(new string[] { NODE_LIST_VALUE, task.PINCode }), DriverSpecificFormatType.Property));
            }
            // KeySetups is added only for a non-null, non-empty key list, one KeySetup entry per
            // item in list order.
            if (task.KeyList != null && task.KeyList.Any())
            {
                DriverSpecificFormatFolder keySetups = new DriverSpecificFormatFolder("KeySetups", DriverSpecificFormatType.PropertyFolder);
                foreach (var item in task.KeyList)
                {
                    keySetups.Add(new DriverSpecificFormatData("KeySetup", GetNodeList(new string[] { "Number", item.NoegleNummer.ToString(), "Active", item.Aktiv.ToString(), "Text", item.NoegleTekst, "KeyData", item.NoegleData, "Type", item.NoegleType.ToString() }), DriverSpecificFormatType.Property));
                }
                keys.Add(keySetups);
            }
            return keys;
        }

        /// <summary>
        /// Skipped only when a master-data filter exists and is NoData.
        /// </summary>
        private void AddUserData(ExportTaskPerson task, ExportFilter<IExportDriverSetupMasterData> filter)
        {
            if (filter == null || filter.FilterUse != ExportFilterSettings.NoData)
            {
                var userData = GetUserData(task, filter);
                if (userData != null)
                {
                    this.Add(userData);
                }
            }
        }

        /// <summary>
        /// Returns null when the task has no user fields, which stops an empty UserData folder from
        /// being added. A NoData filter reaching here would give an empty folder, but AddUserData
        /// filters that case out first.
        /// </summary>
        private DriverSpecificFormatFolder GetUserData(ExportTaskPerson task, ExportFilter<IExportDriverSetupMasterData> filter)
        {
            if (task.UserData.Count == 0)
            {
                return null;
            }

            DriverSpecificFormatFolder userData = new DriverSpecificFormatFolder("UserData", DriverSpecificFormatType.PropertyFolder);
            if (filter == null || filter.FilterUse == ExportFilterSettings.AllData)
            {
                AddAllUserData(task, userData);
            }
            else if (filter.FilterUse == ExportFilterSettings.OnlyFilteredData)
            {
                AddFilteredUserData(task, userData, filter);
            }
            return userData;
        }

        /// <summary>
        /// A field is kept only when the filter data lists its number among MasterDataFields; if
        /// the filter has no data, no field is kept and the folder stays empty.
        /// </summary>
        private void AddFilteredUserData(ExportTaskPerson task, DriverSpecificFormatFolder userDataFolder, ExportFilter<IExportDriverSetupMasterData> filter)
        {
            foreach (var userField in task.UserData)
            {
                if (filter.Data != null && (filter.Data as IExportDriverSetupMasterData).MasterDataFields.Where(m => m.MasterDataFieldNo == userField.Key).Any())
                {
                    userDataFolder.Add(AddUserField(userField));
                }
            }
        }

        /// <summary>
        /// Numbers up to 20 are shifted down by one and higher numbers pass unchanged. For example,
        /// field 1 gives ID 0, field 20 gives 19, and field 21 gives 21.
        /// </summary>
        private DriverSpecificFormatData AddUserField(KeyValuePair<MasterDataFieldNumber, string> userField)
        {
            int fieldNumber = (int)userField.Key <= 20 ? (int)userField.Key - 1 : (int)userField.Key;
            return new DriverSpecificFormatData("UserField", GetNodeList(new string[] { "ID", fieldNumber.ToString(), NODE_LIST_VALUE, userField.Value }), DriverSpecificFormatType.Property);
        }

        private void AddAllUserData(ExportTaskPerson task, DriverSpecificFormatFolder userDataFolder)
        {
            foreach (var userField in task.UserData)
            {
                userDataFolder.Add(AddUserField(userField));
            }
        }
        
        /// <summary>
        /// Skipped only when a person-groups filter exists and is NoData.
        /// </summary>
        private void AddGroupAccessRights(ExportTaskPerson task, ExportFilter<IExportDriverSetupPersonGroups> filter)
        {
            if (filter == null || filter.FilterUse != ExportFilterSettings.NoData)
            {
                var personGroups = GetGroupAccessRights(task, filter);
                if (personGroups != null)
                {
                    this.Add(personGroups);
                }
            }
        }

        /// <summary>
        /// Always returns a folder; a filter value other than AllData or OnlyFilteredData leaves it
        /// empty.
        /// </summary>
        private DriverSpecificFormatFolder GetGroupAccessRights(ExportTaskPerson task, ExportFilter<IExportDriverSetupPersonGroups> filter)
        {
            DriverSpecificFormatFolder groupAccessRights = new DriverSpecificFormatFolder("GroupAccessRights", DriverSpecificFormatType.PropertyFolder);
            if (filter == null || filter.FilterUse == ExportFilterSettings.AllData)
            {
                AddAllGroupAccessRights(task, groupAccessRights);
            }
            else if (filter.FilterUse == ExportFilterSettings.OnlyFilteredData)
            {
                AddFilteredGroupAccessRights(task, groupAccessRights, filter);
            }
            return groupAccessRights;
        }

        private void AddAllGroupAccessRights(ExportTaskPerson task, DriverSpecificFormatFolder groupAccessRightsFolder)
        {
            foreach (var personGroup in task.PersonGroups)
            {
                groupAccessRightsFolder.Add(AddGroupAccessRight(personGroup));
            }
        }

        /// <summary>
        /// A group is dropped only when the setup exists, ExportAllPersonGroups is false,
        /// ExportSelectedPersonGroups is true, and its key is not selected. For example, with
        /// selection {5} groups 5 and 7 give only 5; with both flags false, both are kept.
        /// </summary>
        private void AddFilteredGroupAccessRights(ExportTaskPerson task, DriverSpecificFormatFolder groupAccessRightsFolder, ExportFilter<IExportDriverSetupPersonGroups> filter)
        {
            var personGroups = GetExportDriverSetup(filter);
            foreach (var personGroup in task.PersonGroups)
            {
                var include = true;
                if (personGroups != null)
                {
                    if (!personGroups.ExportAllPersonGroups)
                    {
                        if (personGroups.ExportSelectedPersonGroups)
                        {
                            include = personGroups.SelectedPersonGroups.Contains(personGroup.Key);
                        }
                    }
                }
                if (include)
                {
                    groupAccessRightsFolder.Add(AddGroupAccessRight(personGroup));
                }
            }
        }

        /// <summary>
        /// Only the group name goes out; the key is used just for filtering.
        /// </summary>
        private DriverSpecificFormatData AddGroupAccessRight(KeyValuePair<long, string> personGroup)
        {
            return new DriverSpecificFormatData("Group", GetNodeList(new string[] { "Name", personGroup.Value }), DriverSpecificFormatType.Property);
        }

        /// <summary>
        /// Validity periods are exported when there is no access-rights setup or when it asks for
        /// them.
        /// </summary>
        private void AddValidityPeriods(ExportTaskPerson task, ExportFilter<IExportDriverSetupAccessRights> accessRightsFilter)
        {
            var accessRights = GetExportDriverSetup(accessRightsFilter);
            if (accessRights == null || accessRights.ExportValidityPeriods)
            {
                var validityPeriods = GetValidityPeriods(task);
                if (validityPeriods != null)
                {
                    this.Add(validityPeriods);
                }
            }
        }

        private DriverSpecificFormatFolder GetValidityPeriods(ExportTaskPerson task)
        {
            // The folder carries an Enabled flag taken from the task, and it is added even when
            // the period list is empty.
            DriverSpecificFormatFolder validityPeriods = new DriverSpecificFormatFolder("PeriodsOfValidity", DriverSpecificFormatType.PropertyFolder, GetNodeList(new string[] { "Enabled", task.ValidityPeriodsEnabled.ToString() }));
            AddAllValidityPeriods(task, validityPeriods);
            return validityPeriods;
        }

        private void AddAllValidityPeriods(ExportTaskPerson task, DriverSpecificFormatFolder validityPeriodsFolder)
        {
            foreach (var validityPeriod in task.ValidityPeriods)
            {
                validityPeriodsFolder.Add(AddValidityPeriod(validityPeriod));
            }
        }

        private DriverSpecificFormatData AddValidityPeriod(Tuple<DateTime, DateTime> validityPeriod)
        {
            // Both ends of a period are written through FormatTime_XSD, From first and To second.
            return new DriverSpecificFormatData("PeriodOfValidity", GetNodeList(new string[] { "From", FormatUtils.FormatTime_XSD(validityPeriod.Item1), "To", FormatUtils.FormatTime_XSD(validityPeriod.Item2) }), DriverSpecificFormatType.Property);
        }
        
        /// <summary>
        /// Door rights follow the same rule as validity periods, but use the
        /// ExportDirectAccessRights flag instead.
        /// </summary>
        private void AddDirectAccessRights(ExportTaskPerson task, ExportFilter<IExportDriverSetupAccessRights> accessRightsFilter)
        {
            var accessRights = GetExportDriverSetup(accessRightsFilter);
            if (accessRights == null || accessRights.ExportDirectAccessRights)
            {
                var directAccessRights = GetDirectAccessRights(task);
                if (directAccessRights != null)
                {
                    this.Add(directAccessRights);
                }
            }
        }

        private DriverSpecificFormatFolder GetDirectAccessRights(ExportTaskPerson task)
        {
            DriverSpecificFormatFolder directAccessRights = new DriverSpecificFormatFolder("DoorAccessRights", DriverSpecificFormatType.PropertyFolder);
            AddAllDirectAccessRights(task, directAccessRights);
            return directAccessRights;
        }

        private void AddAllDirectAccessRights(ExportTaskPerson task, DriverSpecificFormatFolder directAccessRightsFolder)
        {
            foreach (var directAccessRight in task.DirectAccessRights)
            {
                directAccessRightsFolder.Add(AddDirectAccessRight(directAccessRight));
            }
        }

        private DriverSpecificFormatData AddDirectAccessRight(Tuple<string, string> directAccessRight)
        {
            // Item1 is written as the door name and Item2 as its timetable.
            return new DriverSpecificFormatData("Door", GetNodeList(new string[] { "Name", directAccessRight.Item1, "TimeTable", directAccessRight.Item2 }), DriverSpecificFormatType.Property);
        }
    }
}
