/*
 * Builds one person record per export task as a flat list of named property entries. The
 * constructor stores the optional user-id field and then runs ConvertTask. ConvertTask adds
 * Action, ExtUserID and AutoKeyEdit.ROMCode, then the access-level list, then whatever user-data
 * fields the fields filter configures. With null filters a record gets every person group and no
 * configured user-data fields. The GetTargetName helpers map configured field functions to
 * property names, and an unmapped function makes its field drop out silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Salto
{
    /// <summary>
    /// Contains the Driver Specific Format for Salto DCS XML.
    /// </summary>
    public class DriverSpecificFormatSalto : DriverSpecificFormatFolder
    {
        #region enum

        /// <summary>
        /// Numeric codes written as text into the Action property. Update, UpdateCreate and Delete
        /// take 2, 3 and 4 by implicit numbering, and CancelKey is pinned to 8. GetAction only ever
        /// emits UpdateCreate or Delete.
        /// </summary>
        private enum SaltoActions
        {
            Create = 1,
            Update,
            UpdateCreate,
            Delete,
            CancelKey = 8,
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Optional master data field that, when present, enabled and filled for the person,
        /// replaces the OID as ExtUserID.
        /// </summary>
        private readonly MasterDataField m_UserId;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// Initializes internal values.
        /// </summary>
        /// <param name="task">The export person source data (basically a person object with all groups, pin code, etc. included).</param>
        /// <param name="filters">The driver specific export filters. If null, all data from the driver will be exported.</param>
        /// <param name="userId">The User Id, as MasterDataField object.</param>
        public DriverSpecificFormatSalto(ExportTaskPerson task, ExportFilters filters, MasterDataField userId = null)
            : base("Person", DriverSpecificFormatType.Task)
        {
            // Must be assigned before ConvertTask, because GetExtUserId reads it while the record
            // is being built.
            m_UserId = userId;
            ConvertTask(task, filters);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the incoming person into driver specific format data.
        /// </summary>
        /// <param name="task">The export person source data (basically a person object with all groups, pin code, etc. included).</param>
        /// <param name="filters">The driver specific export filters. If null, all data from the driver will be exported.</param>
        protected void ConvertTask(ExportTaskPerson task, ExportFilters filters)
        {
            // Both lookups return null when filters is null, which the later steps read as "no
            // field config" and "all groups".
            var fieldsFilter = GetFieldsFilter(filters);
            var groupFilter  = GetPersonGroupsFilter(filters);

            // Properties are added in a fixed sequence: Action, ExtUserID and ROM code first, then
            // the group list, then the configured fields.
            Add(new DriverSpecificFormatData("Action", GetNodeList(NODE_LIST_VALUE, GetAction(task.Mode)),         DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("ExtUserID", GetNodeList(NODE_LIST_VALUE, GetExtUserId(task)),        DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("AutoKeyEdit.ROMCode", GetNodeList(NODE_LIST_VALUE, GetOrigKeyData(task.NormalKeyData)), DriverSpecificFormatType.Property));
            
            // Always adds exactly one ExtAccessLevelIDList entry, or throws on an unknown filter
            // setting.
            AddGroupInfo(task, groupFilter);
            // Adds nothing unless a fields filter with field data exists.
            AddUserData(task, fieldsFilter);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns an empty string for unmapped functions, and AddFieldMasterData treats that as a
        /// signal to skip the field.
        /// </summary>
        private static string GetTargetNameMasterData(IExportDriverSetupSaltoFieldMasterData driverSetupFieldMasterData)
        {
            switch (driverSetupFieldMasterData.Function)
            {
                case SaltoFunctionTypeMasterData.FirstName:
                    return "FirstName";

                case SaltoFunctionTypeMasterData.LastName:
                    return "LastName";

                case SaltoFunctionTypeMasterData.Title:
                    return "Title";

                case SaltoFunctionTypeMasterData.GenericProperty1:
                    return "GPF1";

                case SaltoFunctionTypeMasterData.GenericProperty2:
                    return "GPF2";

                case SaltoFunctionTypeMasterData.GenericProperty3:
                    return "GPF3";
            }

            return string.Empty;
        }

        /// <summary>
        /// Same contract as the master data mapping: an empty result means the enabling field is
        /// not written.
        /// </summary>
        private static string GetTargetNameEnabling(IExportDriverSetupSaltoFieldEnabling driverSetupFieldEnabling)
        {
            switch (driverSetupFieldEnabling.Function)
            {
                case SaltoFunctionTypeEnabling.AuditOpenings:
                    return "AuditOpenings";

                case SaltoFunctionTypeEnabling.Office:
                    return "Office";

                case SaltoFunctionTypeEnabling.Privacy:
                    return "Privacy";
            }

            return string.Empty;
        }

        /// <summary>
        /// Both numeric functions map to sub-properties of ShortTermKeyExpiration. Any other
        /// function returns empty and is skipped.
        /// </summary>
        private static string GetTargetNameNumeric(IExportDriverSetupSaltoFieldNumeric driverSetupFieldNumeric)
        {
            switch (driverSetupFieldNumeric.Function)
            {
                case SaltoFunctionTypeNumeric.Period:
                    return "ShortTermKeyExpiration.Period";

                case SaltoFunctionTypeNumeric.UnitOfPeriod:
                    return "ShortTermKeyExpiration.UnitOfPeriod";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null when no filters were given at all.
        /// </summary>
        private static ExportFilter<IExportDriverSetupSaltoFields> GetFieldsFilter(ExportFilters filters)
        {
            ExportFilter<IExportDriverSetupSaltoFields> filter = null;
            if (filters != null)
            {
                filter = filters.GetFilter<IExportDriverSetupSaltoFields>();
            }

            return filter;
        }

        private static ExportFilter<IExportDriverSetupPersonGroups> GetPersonGroupsFilter(ExportFilters filters)
        {
            ExportFilter<IExportDriverSetupPersonGroups> filter = null;
            if (filters != null)
            {
                filter = filters.GetFilter<IExportDriverSetupPersonGroups>();
            }

            return filter;
        }

        /// <summary>
        /// Wraps the value in double quotes without escaping embedded quotes. A null value becomes
        /// "" because string concatenation treats null as empty.
        /// </summary>
        private static string AddQuotes(string value)
        {
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Null or empty key data yields an empty ROM code. Input recognised as K17 is converted to
        /// its original data and rendered in hex; anything else passes through unchanged. An
        /// 8-character result is padded with six zeros, so "A1B2C3D4" becomes "A1B2C3D4000000".
        /// </summary>
        private static string GetOrigKeyData(string keyData)
        {
            if (string.IsNullOrEmpty(keyData))
            {
                return string.Empty;
            }

            string origKeyData;

            if (ULKeyCodeConversion.IsInputTypeK17(keyData))
            {
                origKeyData = ULKeyCodeConversion.DecToHex(ULKeyCodeConversion.K17KeyDataToOrigData(keyData, GetMiFareOrigDataLength(keyData)));
            }
            else
            {
                origKeyData = keyData;
            }

            if (origKeyData.Length == 8)
            {
                origKeyData += "000000";
            }

            return origKeyData;
        }

        /// <summary>
        /// Derives the original data length from the input length. A 32-character input gives 7,
        /// and other lengths give a quarter, e.g. 16 characters give 4.
        /// </summary>
        private static int GetMiFareOrigDataLength(string keyData)
        {
            if (keyData == null)
            {
                return 0;
            }

            if (keyData.Length == 32)
            {
                return 7;
            }

            return keyData.Length / 4;
        }

        /// <summary>
        /// Produces a brace-wrapped, comma-separated list of quoted group names, e.g. groups
        /// 1:"Staff" and 2:"Lab" give {"Staff","Lab"}, and no groups give {}. When personGroups is
        /// given, only keys in its selection are kept.
        /// </summary>
        private static string GetAccessLevelIdList(ExportTaskPerson task, IExportDriverSetupPersonGroups personGroups = null)
        {
            var ids = new List<string>();

            foreach (KeyValuePair<long, string> group in task.PersonGroups)
            {
                if (personGroups != null && !personGroups.SelectedPersonGroups.Contains(group.Key))
                {
                    continue;
                }

                // A missing group name is only traced. The group is still added, as "".
                if (string.IsNullOrEmpty(group.Value))
                {
                    SyvotoTrace.Tracer.TraceError("DriverSpecificFormatSalto::GetAccessLevelIdList  person group missing name  {0}  {1}", group.Key, group.Value);
                }

                ids.Add(AddQuotes(group.Value));
            }

            return "{" + string.Join(",", ids) + "}";
        }

        /// <summary>
        /// Add and Modify both become "3" (UpdateCreate), so the receiver creates or updates.
        /// Delete becomes "4", and any other mode throws.
        /// </summary>
        private static string GetAction(ExportTaskModeEnum mode)
        {
            switch (mode)
            {
                case ExportTaskModeEnum.Add:
                case ExportTaskModeEnum.Modify:
                    {
                        return ((int)SaltoActions.UpdateCreate).ToString();
                    }

                case ExportTaskModeEnum.Delete:
                    {
                        return ((int)SaltoActions.Delete).ToString();
                    }
            }

            throw new ArgumentOutOfRangeException(string.Format("DriverSpecificFormatSalto::GetAction  Mode = {0}", mode));
        }

        /// <summary>
        /// Returns without adding anything when the filter is null or its data is not a fields
        /// setup.
        /// </summary>
        private void AddUserData(ExportTaskPerson task, IExportFilter filter)
        {
            if (!(filter?.Data is IExportDriverSetupSaltoFields driverSetupFields))
            {
                return;
            }

            // Generate a DriverSpecificFormatData object for each field in fields.
            foreach (IExportDriverSetupSaltoFieldBase driverSetupField in driverSetupFields.Fields)
            {
                // Each field is dispatched by Category and downcast with as. A field whose object
                // does not match its category arrives as null, and the helper returns without
                // output. Categories not listed are ignored.
                switch (driverSetupField.Category)
                {
                    case SaltoCategoryType.UserExpiration:
                        {
                            AddFieldUserExpiration(driverSetupField as IExportDriverSetupSaltoFieldUserExpiration);
                            break;
                        }

                    case SaltoCategoryType.MasterData:
                        {
                            AddFieldMasterData(task, driverSetupField as IExportDriverSetupSaltoFieldMasterData);
                            break;
                        }

                    case SaltoCategoryType.Enabling:
                        {
                            AddFieldEnabling(driverSetupField as IExportDriverSetupSaltoFieldEnabling);
                            break;
                        }

                    case SaltoCategoryType.Numeric:
                        {
                            AddFieldNumeric(driverSetupField as IExportDriverSetupSaltoFieldNumeric);
                            break;
                        }
                    // Writes a placeholder property named Empty with an empty value.
                    case SaltoCategoryType.Empty:
                        {
                            AddFieldEmpty();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Defaults to the person's OID as text. It is overridden only when the user-id field is
        /// set, enabled and present in the person's user data.
        /// </summary>
        private string GetExtUserId(ExportTaskPerson task)
        {
            var value = task.OID.ToString();

            if (m_UserId != null && m_UserId.Enabled && task.UserData.TryGetValue(m_UserId.MasterDataFieldNo, out string isValue))
            {
                value = isValue;
            }

            return value;
        }

        private void AddFieldUserExpiration(IExportDriverSetupSaltoFieldUserExpiration driverSetupFieldUserExpiration)
        {
            if (driverSetupFieldUserExpiration == null)
            {
                return;
            }

            // The KeyEditor setting is written as a single space, and every other setting as an
            // empty string.
            var value = driverSetupFieldUserExpiration.UserExpiration == SaltoUserExpirationType.KeyEditor
                ? " "
                : string.Empty;

            Add(new DriverSpecificFormatData("UserExpiration.ExpDate", GetNodeList(NODE_LIST_VALUE, value), DriverSpecificFormatType.Property));
        }

        private void AddFieldMasterData(ExportTaskPerson task, IExportDriverSetupSaltoFieldMasterData driverSetupFieldMasterData)
        {
            if (driverSetupFieldMasterData == null)
            {
                return;
            }

            // A field configured as NotSelected produces no property.
            if (driverSetupFieldMasterData.MasterDataField == MasterDataFieldNumber.NotSelected)
            {
                return;
            }

            var targetName = GetTargetNameMasterData(driverSetupFieldMasterData);
            if (string.IsNullOrEmpty(targetName))
            {
                return;
            }

            task.UserData.TryGetValue(driverSetupFieldMasterData.MasterDataField, out var value);

            // Master data values are quoted via AddQuotes, unlike enabling and numeric values,
            // which are written bare.
            Add(new DriverSpecificFormatData(targetName, GetNodeList(NODE_LIST_VALUE, AddQuotes(value)), DriverSpecificFormatType.Property));
        }

        private void AddFieldEnabling(IExportDriverSetupSaltoFieldEnabling driverSetupFieldEnabling)
        {
            if (driverSetupFieldEnabling == null)
            {
                return;
            }

            var targetName = GetTargetNameEnabling(driverSetupFieldEnabling);
            if (string.IsNullOrEmpty(targetName))
            {
                return;
            }

            // The enabling value is written as integer text via Convert.ToInt32.
            var value = Convert.ToInt32(driverSetupFieldEnabling.Enabling).ToString();

            Add(new DriverSpecificFormatData(targetName, GetNodeList(NODE_LIST_VALUE, value), DriverSpecificFormatType.Property));
        }

        private void AddFieldNumeric(IExportDriverSetupSaltoFieldNumeric driverSetupFieldNumeric)
        {
            if (driverSetupFieldNumeric == null)
            {
                return;
            }

            var targetName = GetTargetNameNumeric(driverSetupFieldNumeric);
            if (string.IsNullOrEmpty(targetName))
            {
                return;
            }

            // A negative number means "no value" and is written as an empty string, e.g. -1 gives
            // "" and 30 gives "30".
            var value = (driverSetupFieldNumeric.Number < 0) ? string.Empty : driverSetupFieldNumeric.Number.ToString();

            Add(new DriverSpecificFormatData(targetName, GetNodeList(NODE_LIST_VALUE, value), DriverSpecificFormatType.Property));
        }

        private void AddFieldEmpty()
        {
            Add(new DriverSpecificFormatData("Empty", GetNodeList(NODE_LIST_VALUE, string.Empty), DriverSpecificFormatType.Property));
        }

        /// <summary>
        /// A null filter is handled like AllData, so every person group is listed.
        /// </summary>
        private void AddGroupInfo(ExportTaskPerson task, ExportFilter<IExportDriverSetupPersonGroups> filter)
        {
            if (filter == null)
            {
                Add(new DriverSpecificFormatData("ExtAccessLevelIDList", GetNodeList(NODE_LIST_VALUE, GetAccessLevelIdList(task)), DriverSpecificFormatType.Property));
                return;
            }

            switch (filter.FilterUse)
            {
                case ExportFilterSettings.AllData:
                    {
                        Add(new DriverSpecificFormatData("ExtAccessLevelIDList", GetNodeList(NODE_LIST_VALUE, GetAccessLevelIdList(task)), DriverSpecificFormatType.Property));
                        break;
                    }

                case ExportFilterSettings.SelectedData:
                    {
                        // Only selected groups are listed here. If the filter data is not a
                        // person-groups setup, the as-cast yields null and every group is
                        // included.
                        Add(new DriverSpecificFormatData("ExtAccessLevelIDList", GetNodeList(NODE_LIST_VALUE, GetAccessLevelIdList(task, filter.Data as IExportDriverSetupPersonGroups)), DriverSpecificFormatType.Property));
                        break;
                    }

                default:
                    {
                        // Any other filter setting aborts the whole record with an exception.
                        throw new ArgumentOutOfRangeException(string.Format("DriverSpecificFormatSalto::AddGroupInfo  Filter = {0}", filter.FilterUse));
                    }
            }
        }

        #endregion
    }
}
