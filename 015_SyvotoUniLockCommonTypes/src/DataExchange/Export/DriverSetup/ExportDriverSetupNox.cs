/*
 * Holds the setup of a CSV export channel that writes operator profiles and per-person lines, and
 * converts it to and from stored data exchange items. Create reads the stored items back, one
 * order index per profile, and ConvertItems writes them again with the same item ids and the same
 * running order, so the two must be changed together. Operator profiles are typed entries with an
 * id and a user code; user profiles pair a person group OID with a profile id, where 0 means none
 * is assigned. The Find methods report missing, duplicated or disallowed ids and duplicated user
 * codes, and Clone makes a copy whose lists and profiles are new objects.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

    /// <summary>
    /// Nox export channel: a CSV file with the operator profiles (administrator and service) and
    /// one line per person, whose user profile comes from the person group. The info column is
    /// taken from one master data field.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExportDriverSetupNox : ExportDriverSetup, IExchangeDriverSetupFilePath, IExchangeDriverHasPath, IExportDriverSetupMasterData,
                                        IExportDriverSetupNoxOperatorProfiles, IExportDriverSetupNoxUserProfiles, IExportInvertKeyCode, IFilterData
    {
        /// <summary>
        /// Rebuilds the setup from stored items. Without stored operator profiles the channel gets
        /// an administrator and a service profile with id 0 and no user code.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var customFolder = setupInfo.GetCustomFolder();
            var filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.Nox));
            var useDefaultFolder = setupInfo.GetUseDefaultLocation(true);
            var infoField = new MasterDataField(setupInfo.GetMasterDataFieldNumber(0, MasterDataFieldNumber.None, true), true);
            var operatorName = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.OperatorName, String.Empty);

            var operatorProfiles = new List<ExportDriverSetupNoxOperatorProfile>();
            // The number of stored profile-type items sets how many operator profiles are read.
            // The id and user code of each are read under the same order, with 0 and an empty
            // string passed as fallbacks. Two stored type items, at orders 0 and 1, give two
            // profiles.
            var profileCount = setupInfo.GetItemCount((uint)DataExchangeItemIdEnum.NoxOperatorProfileType);
            for (uint order = 0; order < profileCount; order++)
            {
                operatorProfiles.Add(new ExportDriverSetupNoxOperatorProfile(
                    (NoxOperatorProfileType)setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.NoxOperatorProfileType, 0, order),
                    (uint)setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.NoxOperatorProfileId, 0, order),
                    setupInfo.GetItemString((uint)DataExchangeItemIdEnum.NoxOperatorUserCode, String.Empty, order)));
            }
            // With no stored operator profiles, the two default profiles take the place of the
            // empty list, so a rebuilt setup is never left without an administrator and a service
            // profile.
            if (operatorProfiles.Count == 0)
            {
                operatorProfiles = GetDefaultOperatorProfiles();
            }

            // The person groups are stored in item order as for the other exports; the profile id
            // of a group is stored under the same order.
            var userProfiles = new List<ExportDriverSetupNoxUserProfile>();
            var personGroups = setupInfo.GetPersonGroups();
            for (int order = 0; order < personGroups.Count; order++)
            {
                // Example: with groups stored at orders 0 and 1, the group at order 1 is paired
                // with the user profile id stored at order 1. A group without one gets the
                // fallback 0, which FindMissingProfileIds treats as unassigned.
                userProfiles.Add(new ExportDriverSetupNoxUserProfile(personGroups[order],
                    (uint)setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.NoxUserProfileId, 0, (uint)order)));
            }

            var invertKeyCode = setupInfo.GetInvertKeyCode();
            var nullMostSignificantBit = setupInfo.GetItemBool((uint)DataExchangeItemIdEnum.NullMostSignificantBit, false);

            return new ExportDriverSetupNox(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, useDefaultFolder, customFolder, filename,
                                            infoField, operatorName, operatorProfiles, userProfiles, invertKeyCode, nullMostSignificantBit);
        }

        public ExportDriverSetupNox(DataExchangeChannelNumber channelNumber, bool active, bool useDefaultFolder, string customFolder, string filename,
                                    MasterDataField infoField, string operatorName, List<ExportDriverSetupNoxOperatorProfile> operatorProfiles,
                                    List<ExportDriverSetupNoxUserProfile> userProfiles, bool invertKeyCode, bool nullMostSignificantBit)
            : base(ExportChannelType.Nox, channelNumber, active, ExportOutputFormats.CSV)
        {
            // All fields are set through Init_Exe, the same path Init uses for a fresh setup, so
            // the two set the same members.
            Init_Exe(useDefaultFolder, customFolder, filename, infoField, operatorName, operatorProfiles, userProfiles, invertKeyCode, nullMostSignificantBit);
        }

        /// <summary>
        /// Returns new profile objects on each call, so setups that take these defaults never share
        /// them.
        /// </summary>
        private static List<ExportDriverSetupNoxOperatorProfile> GetDefaultOperatorProfiles()
        {
            return new List<ExportDriverSetupNoxOperatorProfile>
            {
                new ExportDriverSetupNoxOperatorProfile(NoxOperatorProfileType.Administrator, 0, String.Empty),
                new ExportDriverSetupNoxOperatorProfile(NoxOperatorProfileType.Service, 0, String.Empty),
            };
        }

        #region IExchangeDriverSetupFilePath

        /// <summary>
        /// Holds the folder and file settings. The path properties below only forward to it, so
        /// Init_Exe must have set it before any of them is used.
        /// </summary>
        [DataMember]
        private ExchangeDriverSetupFilePath m_FilePath;

        [DataMember]
        public bool UseDefaultFolder
        {
            get { return m_FilePath.UseDefaultFolder; }
            set { m_FilePath.UseDefaultFolder = value; }
        }

        public string DefaultFolder
        {
            get { return m_FilePath.DefaultFolder; }
        }

        [DataMember]
        public string CustomFolder
        {
            get { return m_FilePath.CustomFolder; }
            set { m_FilePath.CustomFolder = value.EnsurePathEnding(); }
        }

        [DataMember]
        public string Filename
        {
            get { return m_FilePath.Filename; }
            set { m_FilePath.Filename = value; }
        }

        public string Path
        {
            get { return m_FilePath.Path; }
        }

        #endregion

        #region IExportDriverSetupMasterData

        [DataMember]
        private MasterDataField m_InfoField;

        /// <summary>
        /// The one field Nox has: MasterDataNoxType.Field1, the info column.
        /// </summary>
        public List<MasterDataField> MasterDataFields
        {
            // Builds a new list on each read, so adding to or removing from the returned list does
            // not change the setup; only AddOrUpdateMasterDataField replaces the field.
            get { return new List<MasterDataField> { m_InfoField }; }
        }

        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            // Any field number other than the single info field is refused with
            // ArgumentOutOfRangeException.
            if (fieldNo != (int)MasterDataNoxType.Field1)
                throw new ArgumentOutOfRangeException("fieldNo");
            m_InfoField = field;
        }

        #endregion

        #region IExportDriverSetupNoxOperatorProfiles

        [DataMember]
        public string OperatorName { get; set; }

        [DataMember]
        public List<ExportDriverSetupNoxOperatorProfile> OperatorProfiles { get; set; }

        /// <summary>
        /// With no profile types given, the ids of all operator profiles.
        /// </summary>
        public IEnumerable<uint> GetOperatorProfileIds(params NoxOperatorProfileType[] profileTypes)
        {
            // The result is built at once, so later changes to OperatorProfiles do not alter it.
            // Example: with an administrator of id 5 and a service profile of id 6, passing
            // Service gives { 6 } and passing nothing gives { 5, 6 }.
            return OperatorProfiles.Where(p => profileTypes.Length == 0 || profileTypes.Contains(p.ProfileType))
                                   .Select(p => p.ProfileId)
                                   .ToList();
        }

        public List<DuplicatedValue<string>> FindDuplicatedUserCodes()
        {
            // Profiles with a null or empty user code are skipped, so blank codes are never
            // reported. Codes are compared as exact strings: two profiles that both have code
            // "1234" give one entry with that code and a count of 2.
            return OperatorProfiles.Where(p => p.IsUserCodePresent())
                                   .GroupBy(p => p.UserCode)
                                   .Where(g => g.Count() > 1)
                                   .Select(g => new DuplicatedValue<string>(g.Key, g.Count()))
                                   .ToList();
        }

        #endregion

        #region IExportDriverSetupNoxUserProfiles

        [DataMember]
        public List<ExportDriverSetupNoxUserProfile> UserProfiles { get; set; }

        public List<long> GetPersonGroupOids()
        {
            return UserProfiles.Select(p => p.OID).ToList();
        }

        public NoxProfileIdByPersonGroupOidList GetProfileIdByPersonGroupOids()
        {
            return new NoxProfileIdByPersonGroupOidList(this);
        }

        public List<long> FindMissingProfileIds()
        {
            // Person groups whose profile id is still 0, returned as group OIDs.
            return UserProfiles.Where(p => p.ProfileId == 0).Select(p => p.OID).ToList();
        }

        public List<DuplicatedValue<uint>> FindDuplicatedProfileIds()
        {
            // Id 0 is left out so that several unassigned groups are not reported as duplicates;
            // FindMissingProfileIds reports those instead. Ids 3, 3 and 0 give one entry for 3
            // with a count of 2.
            return UserProfiles.Where(p => p.ProfileId != 0)
                               .GroupBy(p => p.ProfileId)
                               .Where(g => g.Count() > 1)
                               .Select(g => new DuplicatedValue<uint>(g.Key, g.Count()))
                               .ToList();
        }

        public List<ExportDriverSetupNoxUserProfile> FindIllegalProfileIds(IEnumerable<uint> invalidProfileIds)
        {
            // A set makes each lookup constant time, and duplicates among the given ids do not
            // matter. The whole user profiles are returned, not just their OIDs.
            var invalid = new HashSet<uint>(invalidProfileIds);
            return UserProfiles.Where(p => invalid.Contains(p.ProfileId)).ToList();
        }

        #endregion

        #region IExportInvertKeyCode

        [DataMember]
        public bool InvertKeyCode { get; set; }

        [DataMember]
        public bool NullMostSignificantBit { get; set; }

        #endregion

        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // Set before the try so the out parameter has a value even if building the list fails.
            // On an exception the method returns false, and items may then hold the entries added
            // so far.
            items = null;

            try
            {
                items = new List<dbDataExchangeItem>();
                FormatSelector.ConvertItems(persistedResources, Info, items);
                m_FilePath.ConvertItems(persistedResources, Info, items);

                // The info field is written with order 0; the other scalar settings here are
                // written without an order.
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.MasterDataFieldWithItemOrder, (int)m_InfoField.MasterDataFieldNo, Info.Name.GetItemDescription("Info field"), 0));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.OperatorName, OperatorName ?? String.Empty, Info.Name.GetItemDescription("Operator name")));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.InvertKeyCode, InvertKeyCode, Info.Name.GetItemDescription("Invert Keycode")));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.NullMostSignificantBit, NullMostSignificantBit, Info.Name.GetItemDescription("Null MSB")));

                // Each operator profile writes its type, id and user code under the same order,
                // which Create uses to group them again. List order is kept, so the profile at
                // index 0 is read back as profile 0.
                uint order = 0;
                foreach (var profile in OperatorProfiles)
                {
                    items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.NoxOperatorProfileType, (int)profile.ProfileType, Info.Name.GetItemDescription("Operator profile"), order));
                    items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.NoxOperatorProfileId, (int)profile.ProfileId, Info.Name.GetItemDescription("Operator profile id"), order));
                    items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.NoxOperatorUserCode, profile.UserCode ?? String.Empty, Info.Name.GetItemDescription("Operator user code"), order));
                    order++;
                }

                // The order restarts at 0 for user profiles because their item ids differ from the
                // operator ones. Group OID and profile id share an order so that Create pairs them
                // again.
                order = 0;
                foreach (var profile in UserProfiles)
                {
                    items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.SelectedPersonGroups, (int)profile.OID, Info.Name.GetItemDescription("SelPersonGrps"), order));
                    items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.NoxUserProfileId, (int)profile.ProfileId, Info.Name.GetItemDescription("User profile id"), order));
                    order++;
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public override IExchangeDriverSetup Clone()
        {
            // Makes new info field and profile objects, so edits on the copy never reach the
            // original. The file path is rebuilt from the current folder and file values.
            return new ExportDriverSetupNox(Info.Id.ChannelNumber, Active, UseDefaultFolder, CustomFolder, Filename,
                                            new MasterDataField(m_InfoField.MasterDataFieldNo, m_InfoField.Enabled), OperatorName,
                                            OperatorProfiles.Select(p => new ExportDriverSetupNoxOperatorProfile(p.ProfileType, p.ProfileId, p.UserCode)).ToList(),
                                            UserProfiles.Select(p => new ExportDriverSetupNoxUserProfile(p.OID, p.ProfileId)).ToList(),
                                            InvertKeyCode, NullMostSignificantBit);
        }

        protected override void Init()
        {
            base.Init();
            // A fresh setup uses the default folder, no info field, the two default operator
            // profiles and no user profiles, with InvertKeyCode set and NullMostSignificantBit
            // cleared.
            Init_Exe(true, String.Empty, String.Empty, new MasterDataField(MasterDataFieldNumber.None, true), String.Empty,
                     GetDefaultOperatorProfiles(), new List<ExportDriverSetupNoxUserProfile>(), true, false);
        }

        private void Init_Exe(bool useDefaultFolder, string customFolder, string filename, MasterDataField infoField, string operatorName,
                              List<ExportDriverSetupNoxOperatorProfile> operatorProfiles, List<ExportDriverSetupNoxUserProfile> userProfiles,
                              bool invertKeyCode, bool nullMostSignificantBit)
        {
            // The default folder comes from the AppDataExport folder type at the time this runs.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
            m_InfoField = infoField;
            OperatorName = operatorName;
            OperatorProfiles = operatorProfiles;
            UserProfiles = userProfiles;
            InvertKeyCode = invertKeyCode;
            NullMostSignificantBit = nullMostSignificantBit;
        }
    }
}
