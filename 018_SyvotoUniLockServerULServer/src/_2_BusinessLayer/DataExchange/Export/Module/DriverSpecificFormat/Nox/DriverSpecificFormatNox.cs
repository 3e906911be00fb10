using System.Linq;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox
{
    /// <summary>
    /// Contains the Driver Specific Format for Nox XLS.
    /// </summary>
    public class DriverSpecificFormatNox : DriverSpecificFormatFolder
    {
        #region Constants

        private const string TRUE_VALUE       = "Wahr";
        private const string FALSE_VALUE      = "Falsch";
        private const string LANGUAGE_VALUE   = "7";
        private const string CODE_ONCE_VALUE  = "0";
        private const string START_DATE_VALUE = "0";
        private const string END_DATE_VALUE   = "0";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the person export using an export person oject.
        /// Initializes internal values.
        /// </summary>
        /// <param name="index">The index value for the Driver Specific Format Output Object.</param>
        /// <param name="task">The export person source data (basically a person object with all groups, pin code, etc. included).</param>
        /// <param name="filters">The driver specific export filters. If null, all data from the driver will be exported.</param>
        /// <param name="profileIdByPersonGroupOids">An object to lookup the priority of a person group oid.</param>
        /// <param name="invertKeyCode">Mifare tag data need to be inverted.</param>
        /// <param name="nullMostSignificantBit">Null bit 31 Mifare tag data.</param>
        public DriverSpecificFormatNox(int index, ExportTaskPerson task, ExportFilters filters, NoxProfileIdByPersonGroupOidList profileIdByPersonGroupOids, bool invertKeyCode, bool nullMostSignificantBit)
            : base("Person", DriverSpecificFormatType.Task)
        {
            var masterDataFilter  = GetMasterDataFilter(filters);
            var name              = task.Name;
            // The person's groups are reduced to the single profile id of the highest-priority
            // group; when no lookup is given or no group matches, UserProfile is empty.
            var userProfile       = GetUserProfileForHighestPriorityPersonGroupOid(profileIdByPersonGroupOids, task.PersonGroups);
            var plusAreas         = GetUserData(task, masterDataFilter, MasterDataNoxType.Info);
            var userCode          = task.PINCode;
            var cardCode          = GetKeyCode(task, invertKeyCode, nullMostSignificantBit);
            // Persons never get configuration rights; only operator profiles can set AllowConfig.
            var allowConfig       = FALSE_VALUE;

            ConvertTask(index, name, userProfile, plusAreas, userCode, cardCode, allowConfig);
        }

        /// <summary>
        /// Constructor for the person export using an operator profile.
        /// Initializes internal values.
        /// </summary>
        /// <param name="index">The index value for the Driver Specific Format Output Object.</param>
        /// <param name="operatorProfile">The Nox Operator Profile source data.</param>
        public DriverSpecificFormatNox(int index, IExportDriverSetupNoxOperatorProfile operatorProfile)
            : base("Person", DriverSpecificFormatType.Task)
        {
            var name        = GetNoxOperatorProfileName(operatorProfile);
            var userProfile = operatorProfile.ProfileId.ToString();
            var plusAreas   = string.Empty;
            // The operator user code is stored encrypted and is decrypted here, so the row holds
            // the plain code.
            var userCode    = ULEncryption.DecryptWithUniLockKey(operatorProfile.UserCode, true);
            var cardCode    = string.Empty;
            var allowConfig = operatorProfile.AllowConfig ? TRUE_VALUE : FALSE_VALUE;
            
            ConvertTask(index, name, userProfile, plusAreas, userCode, cardCode, allowConfig);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the incoming person into driver specific format data.
        /// </summary>
        /// <param name="index">The index value for the Driver Specific Format Output Object.</param>
        /// <param name="name">The name for the row.</param>
        /// <param name="userProfile">The user profile for the row.</param>
        /// <param name="plusAreas">The plus areas for the row.</param>
        /// <param name="userCode">The user code for the row.</param>
        /// <param name="cardCode">The card code for the row.</param>
        /// <param name="allowConfig">The allow config for the row.</param>
        protected void ConvertTask(int index, string name, string userProfile, string plusAreas, string userCode, string cardCode, string allowConfig)
        {
            Add(new DriverSpecificFormatData("Number",      GetNodeList(NODE_LIST_VALUE, index.ToString()),     DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Name",        GetNodeList(NODE_LIST_VALUE, name),                 DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("UserProfile", GetNodeList(NODE_LIST_VALUE, userProfile),          DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("PlusAreas",   GetNodeList(NODE_LIST_VALUE, plusAreas),            DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Language",    GetNodeList(NODE_LIST_VALUE, LANGUAGE_VALUE),       DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Usercode",    GetNodeList(NODE_LIST_VALUE, userCode),             DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Cardcode",    GetNodeList(NODE_LIST_VALUE, cardCode),             DriverSpecificFormatType.Property));
            // The user code is written to both Usercode and CardcodePIN.
            Add(new DriverSpecificFormatData("CardcodePIN", GetNodeList(NODE_LIST_VALUE, userCode),             DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("StartDate",   GetNodeList(NODE_LIST_VALUE, START_DATE_VALUE),     DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("EndDate",     GetNodeList(NODE_LIST_VALUE, END_DATE_VALUE),       DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("UseDuress",   GetNodeList(NODE_LIST_VALUE, FALSE_VALUE),          DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("AllowConfig", GetNodeList(NODE_LIST_VALUE, allowConfig),          DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("UseScrambledCode", GetNodeList(NODE_LIST_VALUE, FALSE_VALUE),     DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("MustEnterDay", GetNodeList(NODE_LIST_VALUE, FALSE_VALUE),         DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("CodeOnce",    GetNodeList(NODE_LIST_VALUE, CODE_ONCE_VALUE),      DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Info",        GetNodeList(NODE_LIST_VALUE, string.Empty),         DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("RawCode",     GetNodeList(NODE_LIST_VALUE, string.Empty),         DriverSpecificFormatType.Property));
        }

        #endregion

        #region Private Methods

        private static string GetNoxOperatorProfileName(IExportDriverSetupNoxOperatorProfile operatorProfile)
        {
            switch (operatorProfile.ProfileType)
            {
                case NoxOperatorProfileType.Administrator:
                {
                    return "Administrator";
                }

                case NoxOperatorProfileType.Service:
                {
                    return "Service";
                }
            }

            throw new System.ArgumentOutOfRangeException(string.Format("DriverSpecificFormatNox::GetNoxOperatorProfileName  Type = {0}", operatorProfile.ProfileType));
        }

        private static ExportFilter<IExportDriverSetupMasterData> GetMasterDataFilter(ExportFilters filters)
        {
            ExportFilter<IExportDriverSetupMasterData> filter = null;
            if (filters != null)
            {
                filter = filters.GetFilter<IExportDriverSetupMasterData>();
            }

            return filter;
        }

        private string GetUserData(ExportTaskPerson task, ExportFilter<IExportDriverSetupMasterData> filter, MasterDataNoxType fieldId)
        {
            var value = string.Empty;

            // The value is read only for SelectedData; a null filter or any other setting gives an
            // empty PlusAreas.
            if (filter != null && filter.FilterUse == ExportFilterSettings.SelectedData)
            {
                var masterData  = filter.Data as IExportDriverSetupMasterData;

                // The field id is used as an index into MasterDataFields; a list too short for it
                // leaves the value empty instead of throwing.
                if (masterData != null && masterData.MasterDataFields.Count > (int)fieldId)
                {
                    var driverField = masterData.MasterDataFields[(int)fieldId];
                    if (driverField.MasterDataFieldNo != MasterDataFieldNumber.NotSelected)
                    {
                        // A missing user data entry sets value to null, so PlusAreas can be null
                        // rather than empty.
                        task.UserData.TryGetValue(driverField.MasterDataFieldNo, out value);
                    }
                }
            }

            return value;
        }

        private string GetUserProfileForHighestPriorityPersonGroupOid(NoxProfileIdByPersonGroupOidList profileIdByPersonGroupOids, System.Collections.Generic.Dictionary<long, string> personGroups)
        {
            if (profileIdByPersonGroupOids == null || !profileIdByPersonGroupOids.GetProfileIdForHighestPriorityPersonGroupOid(out var profileId, personGroups.Keys.ToList()))
            {
                return string.Empty;
            }

            return profileId.ToString();
        }

        /// <summary>
        /// Inversion is done before bit 31 is cleared, so clearing always acts on the final code;
        /// swapping the two steps would change the result.
        /// </summary>
        private string GetKeyCode(ExportTaskPerson task, bool invertKeyCode, bool nullMostSignificantBit)
        {
            var key = task.NormalKeyCode;

            // Invert card data.
            if (invertKeyCode)
            {
                key = ULKeyCodeConversion.InvertMiFareKeyCode(key);
            }

            // Null bit 31.
            if (nullMostSignificantBit)
            {
                BitMask.ClearBit(ref key, 31);
            }

            return key.ToString();
        }

        #endregion
    }
}
