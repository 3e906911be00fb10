/*
 * Describes a Salto export channel that writes CSV, made of a file location, a person-group
 * selection, a user-id master data field and a fixed set of Salto field mappings. Each part lives
 * in its own helper object (m_FilePath, m_PersonGroups, m_UserId, m_DriverSetupFields), and the
 * public properties only forward to them. Create rebuilds an instance from stored exchange items.
 * ConvertItems goes the other way, letting each helper add its items to one list in a fixed order.
 * Construction and Init both go through Init_Exe, which replaces every helper.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
    using ExchangeInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using PropertySpecificInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;
    using PropertySpecificDatabaseItem = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExportDriverSetupSalto : ExportDriverSetup, ExchangeInt.IExchangeDriverSetupFilePath, ExchangeInt.IExchangeDriverHasPath, IExportDriverSetupPersonGroups, Filter.IFilterData, SaltoIntegration.IExportDriverSetupSaltoFields
    {
        /// <summary>
        /// Rebuilds a setup from stored items; a missing file location falls back to the default
        /// folder and the Salto default filename, and missing person-group flags fall back to the
        /// ExportDriverSetupPersonGroups defaults.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // The fields are rebuilt first; GetFields explains how old-style master data settings
            // take precedence over per-order selections.
            var fields = GetFields(setupInfo);
            var customFolder = setupInfo.GetCustomFolder();
            var filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.Salto));
            var useDefaultFolder = setupInfo.GetUseDefaultLocation(true);
            var personGroups = setupInfo.GetPersonGroups();
            var userIdActive = setupInfo.GetItemBool((uint)PropertySpecificInt.MasterDataUseOneField, false);
            // Item order 4 matches the order that ExportDriverSetupSaltoUserID.ConvertItems uses
            // when it writes MasterDataUseFieldNo, so the user id field round-trips; when nothing
            // is stored it is MasterDataFieldNumber.None.
            var userIdField = new MasterDataField(setupInfo.GetMasterDataFieldNumber(4, MasterDataFieldNumber.None, true), true);
            var driverSetup = new ExportDriverSetupSalto(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, useDefaultFolder, customFolder, filename,
                personGroups, userIdField, userIdActive, fields);
            // The constructor takes only the group ids, and Init_Exe creates m_PersonGroups with
            // its own defaults, so the two stored flags can only be applied after construction.
            driverSetup.ExportSelectedPersonGroups = setupInfo.GetItemBool((uint)PropertySpecificInt.SecurityGroupSelected, true);
            driverSetup.ExportAllPersonGroups = setupInfo.GetItemBool((uint)PropertySpecificInt.SecurityGroupAll, false);
            return driverSetup;
        }

        /// <summary>
        /// Slot 0 is always the user-expiration field, read from the Item value at order 0. It is
        /// followed by one field for each order from 1 to DataFieldCount - 1, so with
        /// DataFieldCount at 7 the result always has seven entries.
        /// </summary>
        private static List<ExportDriverSetupSaltoFieldBase> GetFields(ExchangeDriverSetupInfo setupInfo)
        {
            var res = new List<ExportDriverSetupSaltoFieldBase>
            {
                new ExportDriverSetupSaltoFieldUserExpiration(SaltoFunctionTypeUserExpiration.UserExpirationExpDate, (SaltoUserExpirationType)setupInfo.GetItemNumber((uint)PropertySpecificDatabaseItem.Item, 0, 0))
            };

            // Maps orders 1 to 4 to master data field numbers from the older storage layout; slots
            // missing from this map use their per-order Item values instead.
            var masterDataFields = GetOldStyleMasterDataFields(setupInfo);
            for (uint dataFieldNo = 1; dataFieldNo < DataFieldCount; dataFieldNo++)
            {
                res.Add(GetExportDriverSetupSaltoField(setupInfo, dataFieldNo, masterDataFields));
            }

            return res;
        }

        /// <summary>
        /// Reads the four master data items at orders 0 to 3 and keeps only those that parse to a
        /// field number other than None. Each is stored under a key one higher, so stored order 0
        /// becomes key 1 and order 3 becomes key 4. Entries that don't parse, or that are None, are
        /// left out so the caller falls back to the per-order values.
        /// </summary>
        private static Dictionary<uint, MasterDataFieldNumber> GetOldStyleMasterDataFields(ExchangeDriverSetupInfo setupInfo)
        {
            var res = new Dictionary<uint, MasterDataFieldNumber>();

            for (uint masterDataItemOrder = 0; masterDataItemOrder < 4; masterDataItemOrder++)
            {
                var di = setupInfo.GetMasterDataWithItemOrder((int)masterDataItemOrder);
                MasterDataFieldNumber mdf;
                if (MasterDataFieldNumberUtils.TryGet(out mdf, setupInfo.GetItemNumber(di)) && mdf != MasterDataFieldNumber.None)
                {
                    res.Add(masterDataItemOrder + 1, mdf);
                }
            }

            return res;
        }

        private static ExportDriverSetupSaltoFieldBase GetExportDriverSetupSaltoField(ExchangeDriverSetupInfo setupInfo, uint itemOrder, Dictionary<uint, MasterDataFieldNumber> oldStyleMasterDataFields)
        {
            // The Selection number gives both the category and the function. The Item number at
            // the same order is the value that goes with that category.
            var nr = setupInfo.GetItemNumber((uint)PropertySpecificDatabaseItem.Selection, 0, itemOrder);
            var type = SaltoUtils.GetCategory(nr);
            // An old-style entry wins only when the selection is itself a master data one, and
            // then the function comes from the slot position rather than from the selection.
            // Example: if stored order 1 parsed to Field03, key 2 exists, so slot 2 with a master
            // data selection becomes GeneralPurposeFieldA mapped to Field03.
            if (type == SaltoCategoryType.MasterData && oldStyleMasterDataFields.ContainsKey(itemOrder))
            {
                return new ExportDriverSetupSaltoFieldMasterData(GetFunctionFromItemOrder(itemOrder), oldStyleMasterDataFields[itemOrder]);
            }

            switch(type)
            {
                case SaltoCategoryType.MasterData:
                    // An Item value that doesn't match a field number becomes
                    // MasterDataFieldNumber.None.
                    return new ExportDriverSetupSaltoFieldMasterData(
                        (SaltoFunctionTypeMasterData)SaltoUtils.GetFunction(nr), 
                        MasterDataFieldNumberUtils.Get(setupInfo.GetItemNumber((uint)PropertySpecificDatabaseItem.Item, 0, itemOrder), MasterDataFieldNumber.None));
                case SaltoCategoryType.Enabling:
                    return new ExportDriverSetupSaltoFieldEnabling(
                        (SaltoFunctionTypeEnabling)SaltoUtils.GetFunction(nr), 
                        (SaltoEnablingType)setupInfo.GetItemNumber((uint)PropertySpecificDatabaseItem.Item, 0, itemOrder));
                case SaltoCategoryType.Numeric:
                    return new ExportDriverSetupSaltoFieldNumeric(
                        (SaltoFunctionTypeNumeric)SaltoUtils.GetFunction(nr),
                        setupInfo.GetItemNumber((uint)PropertySpecificDatabaseItem.Item, 0, itemOrder));
                // Any other category yields a plain ExportDriverSetupSaltoField, so the list still
                // has one entry per slot.
                default:
                    return new ExportDriverSetupSaltoField();
            }
        }

        /// <summary>
        /// Slots 2 to 4 map to general purpose fields A to C. Slot 1 and every other value reach
        /// FirstName through the default branch. The only caller passes keys 1 to 4 of the
        /// old-style map.
        /// </summary>
        private static SaltoFunctionTypeMasterData GetFunctionFromItemOrder(uint itemOrder)
        {
            switch (itemOrder)
            {
                default:
                    return SaltoFunctionTypeMasterData.FirstName;
                case 2:
                    return SaltoFunctionTypeMasterData.GeneralPurposeFieldA;
                case 3:
                    return SaltoFunctionTypeMasterData.GeneralPurposeFieldB;
                case 4:
                    return SaltoFunctionTypeMasterData.GeneralPurposeFieldC;
            }
        }

        /// <summary>
        /// Channel type is fixed to Salto and output format to CSV; when personGroups is null, no
        /// group ids are selected.
        /// </summary>
        public ExportDriverSetupSalto(DataExchangeChannelNumber channelNumber, bool active, bool useDefaultFolder, string customFolder, string filename, IEnumerable<long> personGroups, MasterDataField userId, bool userIdActive, IEnumerable<ExportDriverSetupSaltoFieldBase> fields)
            : base(ExportChannelType.Salto, channelNumber, active, ExportOutputFormats.CSV)
        {
            Init_Exe(useDefaultFolder, customFolder, filename, personGroups, userId, userIdActive, fields);
        }

        /// <summary>
        /// Total number of field slots, the expiration slot included; GetFields loops up to this
        /// value but not including it.
        /// </summary>
        public static int DataFieldCount { get { return 7; } }

        
        [DataMember()]
        public bool UseDefaultFolder
        {
            get { return m_FilePath.UseDefaultFolder; }
            set { m_FilePath.UseDefaultFolder = value; }
        }

        public string DefaultFolder
        {
            get { return m_FilePath.DefaultFolder; }
        }

        
        [DataMember()]
        public string CustomFolder
        {
            get { return m_FilePath.CustomFolder; }
            // The folder goes through EnsurePathEnding before it is stored, so CustomFolder
            // returns the normalized form rather than the raw input.
            set { m_FilePath.CustomFolder = value.EnsurePathEnding(); }
        }

        
        [DataMember()]
        public string Filename
        {
            get { return m_FilePath.Filename; }
            set { m_FilePath.Filename = value; }
        }

        public string Path
        {
            get { return m_FilePath.Path; }
        }


        
        [DataMember()]
        public List<long> SelectedPersonGroups
        {
            // Returns the helper's list itself, so adding to it changes the setup directly;
            // Init_Exe relies on this to add the constructor's ids.
            get { return m_PersonGroups.SelectedPersonGroups; }
            set { m_PersonGroups.SelectedPersonGroups = value; }
        }

        
        [DataMember()]
        public bool ExportSelectedPersonGroups
        {
            get { return m_PersonGroups.ExportSelectedPersonGroups; }
            set { m_PersonGroups.ExportSelectedPersonGroups = value; }
        }

        /// <summary>
        /// This property has no DataMember of its own; its value is kept in m_PersonGroups.
        /// </summary>
        public bool ExportAllPersonGroups
        {
            get { return m_PersonGroups.ExportAllPersonGroups; }
            set { m_PersonGroups.ExportAllPersonGroups = value; }
        }

        
        [DataMember()]
        private ExchangeDriverSetupFilePath m_FilePath;

        
        [DataMember()]
        private ExportDriverSetupPersonGroups m_PersonGroups;

        
        [DataMember()]
        private ExportDriverSetupSaltoUserID m_UserId;

        /// <summary>
        /// Exposed only through the active-flag interface; the concrete helper type stays private.
        /// </summary>
        public IExportDriverSetupMasterDataActive UserId
        {
            get
            {
                return m_UserId;
            }
        }

        
        [DataMember()]
        private ExportDriverSetupSaltoFields m_DriverSetupFields;
        public List<ExportDriverSetupSaltoFieldBase> Fields
        {
            get { return m_DriverSetupFields.Fields; }
            set { m_DriverSetupFields.Fields = value; }
        }

        public bool IsFieldsCompositionValid()
        {
            return m_DriverSetupFields.IsFieldsCompositionValid();
        }

        public bool IsFieldsValid()
        {
            return m_DriverSetupFields.IsFieldsValid();
        }

        /// <summary>
        /// The helpers add to one shared list in this order: file location, person groups, user id,
        /// then the Salto fields. If any step throws, the method returns false and items holds
        /// whatever was added before the failure.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = null;
            try
            {
                items = new List<dbDataExchangeItem>();
                m_FilePath.ConvertItems(persistedResources, Info, items);
                m_PersonGroups.ConvertItems(persistedResources, Info, items);
                m_UserId.ConvertItems(persistedResources, Info, items);

                m_DriverSetupFields.ConvertItems(persistedResources, Info, items);

                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        protected override void Init()
        {
            base.Init();

            // Defaults are the default folder on, an empty custom folder and filename, no person
            // groups, an inactive user id field set to None, and no Salto fields.
            Init_Exe(true, string.Empty, string.Empty, new List<long>(), new MasterDataField(MasterDataFieldNumber.None, false), false,
                new List<ExportDriverSetupSaltoFieldBase>());
        }

        private void Init_Exe(bool useDefaultFolder, string customFolder, string filename, IEnumerable<long> personGroups, MasterDataField userId, bool userIdActive, IEnumerable<ExportDriverSetupSaltoFieldBase> fields )
        {
            // The default folder is the application's AppDataExport folder with its path ending
            // normalized; it is worked out again each time Init_Exe runs.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
            m_PersonGroups = new ExportDriverSetupPersonGroups();
            // The newly created helper starts with an empty list, so the given ids are added to
            // it; when the argument is null, nothing is added.
            if (personGroups != null)
            {
                SelectedPersonGroups.AddRange(personGroups);
            }
            // The channel number is read from Info, so Info must already be set when Init_Exe
            // runs.
            m_UserId = new ExportDriverSetupSaltoUserID(Info.Id.ChannelNumber, userIdActive, userId);
            m_DriverSetupFields = new ExportDriverSetupSaltoFields(fields);
            
        }
    }
}
