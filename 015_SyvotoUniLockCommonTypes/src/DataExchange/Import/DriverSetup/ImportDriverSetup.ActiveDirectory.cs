/*
 * Holds the settings of an Active Directory import channel and moves them between a flat list of
 * numbered setup items and typed properties. Create reads the stored items, group selections and
 * sub-objects from an ExchangeDriverSetupInfo and passes them to the full constructor, while
 * ConvertItems, ConvertSelection and ConvertMapping go the other way, writing scalar settings as
 * dbDataExchangeItem rows and handing the three group collections to their resource wrappers. The
 * constructors and Init all end in Init_Exe, which sets every property and wraps the group
 * collections in the three resource fields that the group properties read and write through. The
 * source-field dictionary must hold all twenty source field keys, because ConvertItems reads each
 * one by indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using ExchangeDriverSetupFieldId = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    /// <summary>
    /// Only members marked DataMember take part in data contract serialization, so ExchangeInterval
    /// and the three wrapper fields are not serialized directly; the group collections travel
    /// through their properties instead.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ImportDriverSetupActiveDirectory : ImportDriverSetup, IImportDriverSetupActiveDirectory
    {
        /// <summary>
        /// Wraps the plain, unprioritized list of groups used for synchronization; Init_Exe
        /// replaces it each time it runs, tagged with the Synchronization setup type.
        /// </summary>
        private IExchangeExternalResources<ImportActiveDirectoryGroup> m_SynchronizationMemberOfAdGroups;
        /// <summary>
        /// Prioritized wrapper for the access-right groups, tagged with the Accessor setup type in
        /// Init_Exe; its selected resources are keyed by priority.
        /// </summary>
        private IExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupAccessRights> m_AccessRightsAdGroups;
        /// <summary>
        /// Prioritized wrapper for the operator groups, tagged with the OperatorGroup setup type in
        /// Init_Exe.
        /// </summary>
        private IExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupOperatorGroups> m_OperatorGroupsAdGroups;

        /// <summary>
        /// Builds a setup from stored items: each scalar is read by its numeric item id, and the
        /// three group collections are rebuilt from the primary, prioritized and sub-object rows
        /// that belong to this exchange's OID.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // Credentials and server are read as raw strings; a blank server value is later
            // replaced by the current user's domain in Init_Exe.
            string username = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Username);
            string password = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Password);
            string serverUri = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.ServerUri);

            // Stored values below 1, such as an absent item read as 0, are raised to 1 before the
            // cast; for example 0 gives mode 1 and 3 stays 3.
            var synchronizationMode = (ActiveDirectorySynchronizationMode)(Math.Max(1,
                setupInfo.GetItemNumber((int)ExchangeDriverSetupFieldId.SynchronizationMode)));
            var fromDomainRootSpecificPath = setupInfo.GetItemBool((int)ExchangeDriverSetupFieldId.FromDomainRootSpecificPath);
            var fromDomainRootSearchPath = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FromDomainRootSearchPath);
            // The stored number is converted by MasterDataFieldNumberUtils.Get, which is handed
            // the enum's default value as its second argument.
            var byDataFieldTarget = MasterDataFieldNumberUtils.Get(setupInfo.GetItemNumber((int)ExchangeDriverSetupFieldId.SynchronizationByDataFieldTarget), default(MasterDataFieldNumber));
            var byDataFieldSource = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.SynchronizationByDataFieldSource);

            List<ImportActiveDirectoryGroup> memberOfAdGroups = GetSynchronizationMemberOfAdGroups(setupInfo);
            // These two strings end up in SynchronizationManuelFilteringSearchPath and
            // SynchronizationManuelFilteringPersonFilter.
            var searchPath = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.SearchPath);
            var personFilter = setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.PersonFilter);

            var personDeletionModeNumber = setupInfo.GetItemNumber((int)ExchangeDriverSetupFieldId.PersonDeletionMode);
            // Values below 1 become 2 before the cast, so a stored 0 gives deletion mode 2 while a
            // stored 1 or 3 is kept as is.
            var personDeletionMode = (ActiveDirectoryPersonDeletionMode)(personDeletionModeNumber < 1 ? 2 : personDeletionModeNumber);

            // Fills all twenty source-field keys, the same set that CreateDefaultSourceFields
            // creates and ConvertItems reads, each from the item id of the same name; this keeps
            // ConvertItems from missing a key on a setup built here.
            var activeDirectorySourceFields = new Dictionary<ActiveDirectorySourceFieldId, string>
            {
                { ActiveDirectorySourceFieldId.Field1, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field1) },
                { ActiveDirectorySourceFieldId.Field2, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field2) },
                { ActiveDirectorySourceFieldId.Field3, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field3) },
                { ActiveDirectorySourceFieldId.Field4, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field4) },
                { ActiveDirectorySourceFieldId.Field5, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field5) },
                { ActiveDirectorySourceFieldId.Field6, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field6) },
                { ActiveDirectorySourceFieldId.Field7, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field7) },
                { ActiveDirectorySourceFieldId.Field8, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field8) },
                { ActiveDirectorySourceFieldId.Field9, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field9) },
                { ActiveDirectorySourceFieldId.Field10, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field10) },
                { ActiveDirectorySourceFieldId.Field11, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field11) },
                { ActiveDirectorySourceFieldId.Field12, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field12) },
                { ActiveDirectorySourceFieldId.Field13, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.Field13) },
                { ActiveDirectorySourceFieldId.FieldPicturePath, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldPicturePath) },
                { ActiveDirectorySourceFieldId.FieldNormalKeyData, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldNormalKeyData) },
                { ActiveDirectorySourceFieldId.FieldSecondKeyData, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldSecondKeyData) },
                { ActiveDirectorySourceFieldId.FieldThirdKeyData, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldThirdKeyData) },
                { ActiveDirectorySourceFieldId.FieldFourthKeyData, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldFourthKeyData) },
                { ActiveDirectorySourceFieldId.FieldPinCode, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldPinCode) },
                { ActiveDirectorySourceFieldId.FieldValidityExpires, setupInfo.GetItemString((int)ExchangeDriverSetupFieldId.FieldValidityExpires) }
            };

            // The import flag and its group collection are read separately, so groups can be
            // loaded even when the flag is false.
            var importGroupAccessRights = setupInfo.GetItemBool((int)ExchangeDriverSetupFieldId.ImportGroupAccessRights);
            var accessRightsAdGroups = GetAccessRightsAdGroups(setupInfo);

            var importOperatorGroups = setupInfo.GetItemBool((int)ExchangeDriverSetupFieldId.ImportOperatorGroups);
            var operatorGroupAdGroups = GetOperatorGroupsAdGroups(setupInfo);

            // Channel number and active state come from the DataExchange record, not from items.
            // Several neighbouring parameters share a type (strings, bools), so arguments in the
            // wrong order would still compile; keep this order matched to the constructor's
            // parameter list.
            return new ImportDriverSetupActiveDirectory(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive,
                serverUri, username, password, synchronizationMode, fromDomainRootSpecificPath, fromDomainRootSearchPath, byDataFieldTarget,
                byDataFieldSource, memberOfAdGroups, searchPath, personFilter, personDeletionMode, importGroupAccessRights,
                accessRightsAdGroups, importOperatorGroups, operatorGroupAdGroups, activeDirectorySourceFields);
        }

        // OperatorGroups
        private static SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> GetOperatorGroupsAdGroups(ExchangeDriverSetupInfo setupInfo)
        {
            // Keyed by priority, so the result enumerates in ascending priority; two rows with the
            // same priority leave only the later one, because the indexer overwrites.
            var operatorGroupsAdGroups = new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>();
            // Sub-objects are only attached inside this check, so with no prioritized primary rows
            // the result is empty even if SubObjects holds rows.
            if (setupInfo.PrimaryResourcesPrioritized != null)
            {
                if (setupInfo.ExternalResources != null)
                {
                    // Only rows for this exchange's OID and of the OperatorGroup setup type count.
                    foreach (dbDataExchangePrimaryObjectPrioritized primaryObjectPrioritized in
                        setupInfo.PrimaryResourcesPrioritized.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == DataExchangeSetupType.OperatorGroup))
                    {
                        // A row whose id matches no external resource of the ActiveDirectoryGroup
                        // type is skipped without error.
                        var er = setupInfo.ExternalResources.FirstOrDefault(r =>
                                r.ResourceType == DataExchangeExternalResourceType.ActiveDirectoryGroup && r.OID == primaryObjectPrioritized.PrimaryObjectId);
                        if (er != null)
                        {
                            operatorGroupsAdGroups[primaryObjectPrioritized.PrimaryObjectPriority] =
                                new ImportActiveDirectoryGroupOperatorGroups(er.OID, er.ResourceId, er.ObjectName);
                        }
                    }
                }

                // If ExternalResources was null the list is still empty here, so this loop
                // attaches nothing.
                if (setupInfo.SubObjects != null)
                {
                    // Sub-objects are selected by the object type encoded in their SubObjectId,
                    // not by a setup type.
                    foreach (dbDataExchangeSubObject subObject in setupInfo.SubObjects.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && UniLockOID.GetTypeFromOID(p.SubObjectId) == UniLockObjectType.OperatorGroup))
                    {
                        // When no group has a matching Oid, FirstOrDefault yields a default pair
                        // whose Value is null, and the null-conditional skips the Add. Each
                        // matching row appends, so duplicate rows give duplicate entries.
                        operatorGroupsAdGroups.FirstOrDefault(u => u.Value.Oid == subObject.PrimaryObjectId).Value?.OperatorGroups.Add(new ImportSubObject(subObject.SubObjectId));
                    }
                }
            }

            return operatorGroupsAdGroups;
        }

        // AccessRights
        private static SortedList<uint, ImportActiveDirectoryGroupAccessRights> GetAccessRightsAdGroups(ExchangeDriverSetupInfo setupInfo)
        {
            // Same priority-keyed layout as the operator groups: ascending by priority, last row
            // wins on a duplicate priority.
            var accessRightsAdGroups = new SortedList<uint, ImportActiveDirectoryGroupAccessRights>();
            if (setupInfo.PrimaryResourcesPrioritized != null)
            {
                if (setupInfo.ExternalResources != null)
                {
                    // Only rows for this exchange's OID with the Accessor setup type are read.
                    foreach (dbDataExchangePrimaryObjectPrioritized primaryObjectPrioritized in
                        setupInfo.PrimaryResourcesPrioritized.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == DataExchangeSetupType.Accessor))
                    {
                        // Lookup needs both the ActiveDirectoryGroup resource type and a matching
                        // OID; misses are skipped.
                        var er = setupInfo.ExternalResources.FirstOrDefault(r =>
                                r.ResourceType == DataExchangeExternalResourceType.ActiveDirectoryGroup && r.OID == primaryObjectPrioritized.PrimaryObjectId);
                        if (er != null)
                        {
                            accessRightsAdGroups[primaryObjectPrioritized.PrimaryObjectPriority] =
                                new ImportActiveDirectoryGroupAccessRights(er.OID, er.ResourceId, er.ObjectName);
                        }
                    }
                }

                // Unlike the operator groups, person groups come from SubObjectsPrioritized and
                // keep a priority of their own.
                if (setupInfo.SubObjectsPrioritized != null)
                {
                    foreach (var subObjectPrioritized in setupInfo.SubObjectsPrioritized.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && UniLockOID.GetTypeFromOID(p.SubObjectId) == UniLockObjectType.PersonGruppe))
                    {
                        // Value is null when no group has this Oid, because FirstOrDefault on the
                        // pairs returns a default pair.
                        var importActiveDirectoryGroupAccessRights = accessRightsAdGroups.FirstOrDefault(u => u.Value.Oid == subObjectPrioritized.PrimaryObjectId).Value;
                        if (importActiveDirectoryGroupAccessRights != null)
                        {
                            // Stored under the sub-object's own priority, so a second row with the
                            // same priority replaces the first instead of adding.
                            importActiveDirectoryGroupAccessRights.PersonGroups[subObjectPrioritized.SubObjectPriority] =
                                new ImportSubObjectPrioritized(subObjectPrioritized.SubObjectId);
                        }
                    }
                }
            }

            return accessRightsAdGroups;
        }

        // MemberOfAdGroups
        private static List<ImportActiveDirectoryGroup> GetSynchronizationMemberOfAdGroups(ExchangeDriverSetupInfo setupInfo)
        {
            // Returned empty, never null, when either source collection is missing.
            var memberOfAdGroups = new List<ImportActiveDirectoryGroup>();
            if (setupInfo.PrimaryResources != null && setupInfo.ExternalResources != null)
            {
                // List order follows the order of the PrimaryResources rows; there is no priority
                // here.
                foreach (dbDataExchangePrimaryObject primaryObject in
                    setupInfo.PrimaryResources.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == DataExchangeSetupType.Synchronization))
                {
                    // The match is by OID alone, with no resource-type check, unlike the two
                    // prioritized lookups.
                    var er = setupInfo.ExternalResources.FirstOrDefault(u => u.OID == primaryObject.PrimaryObjectId);
                    if (er != null)
                    {
                        memberOfAdGroups.Add(new ImportActiveDirectoryGroup(er.OID, er.ResourceId, er.ObjectName));
                    }
                }
            }

            return memberOfAdGroups;
        }

        // Default source fields: one empty entry for every field that ConvertItems writes
        private static Dictionary<ActiveDirectorySourceFieldId, string> CreateDefaultSourceFields()
        {
            // Every key is present with string.Empty, so ConvertItems can index each one on a
            // setup built from defaults.
            var fields = new Dictionary<ActiveDirectorySourceFieldId, string>();
            foreach (var id in new[]
            {
                ActiveDirectorySourceFieldId.Field1, ActiveDirectorySourceFieldId.Field2, ActiveDirectorySourceFieldId.Field3,
                ActiveDirectorySourceFieldId.Field4, ActiveDirectorySourceFieldId.Field5, ActiveDirectorySourceFieldId.Field6,
                ActiveDirectorySourceFieldId.Field7, ActiveDirectorySourceFieldId.Field8, ActiveDirectorySourceFieldId.Field9,
                ActiveDirectorySourceFieldId.Field10, ActiveDirectorySourceFieldId.Field11, ActiveDirectorySourceFieldId.Field12,
                ActiveDirectorySourceFieldId.Field13, ActiveDirectorySourceFieldId.FieldPicturePath,
                ActiveDirectorySourceFieldId.FieldNormalKeyData, ActiveDirectorySourceFieldId.FieldSecondKeyData,
                ActiveDirectorySourceFieldId.FieldThirdKeyData, ActiveDirectorySourceFieldId.FieldFourthKeyData,
                ActiveDirectorySourceFieldId.FieldPinCode, ActiveDirectorySourceFieldId.FieldValidityExpires
            })
            {
                fields[id] = string.Empty;
            }

            return fields;
        }

        /// <summary>
        /// Passes the channel type ActiveDirectory with the number and active flag to the base,
        /// then sets all remaining state through Init_Exe, the same path Init uses.
        /// </summary>
        public ImportDriverSetupActiveDirectory(DataExchangeChannelNumber channelNumber, bool active,
            string serverUri, string username, string password,
            ActiveDirectorySynchronizationMode synchronizationMode,
            bool fromDomainRootSpecificPath, string fromDomainRootSearchPath, MasterDataFieldNumber byDataFieldTarget,
            string byDataFieldSource, List<ImportActiveDirectoryGroup> memberOfAdGroups,
            string searchPath, string personFilter, ActiveDirectoryPersonDeletionMode personDeletionMode,
            bool importGroupAccessRights, SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups,
            bool importOperatorGroups, SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> operatorGroupAdGroups,
            Dictionary<ActiveDirectorySourceFieldId, string> activeDirectorySourceFields)
            : base(ImportChannelType.ActiveDirectory, channelNumber, active)
        {
            Init_Exe(serverUri, username, password,
                synchronizationMode, fromDomainRootSpecificPath, fromDomainRootSearchPath, byDataFieldTarget,
                byDataFieldSource, memberOfAdGroups, searchPath, personFilter, personDeletionMode,
                importGroupAccessRights, accessRightsAdGroups, importOperatorGroups,
                operatorGroupAdGroups, activeDirectorySourceFields);
        }

        /// <summary>
        /// Defaults: mode FromDomainRoot, deletion mode Delete, target field Field01, empty strings
        /// and empty collections, except that the source-field dictionary holds an empty string per field.
        /// </summary>
        public ImportDriverSetupActiveDirectory()
            : this(DataExchangeChannelNumber.Unknown, false,
                string.Empty, string.Empty, string.Empty,
                ActiveDirectorySynchronizationMode.FromDomainRoot,
                false, string.Empty, MasterDataFieldNumber.Field01,
                string.Empty, new List<ImportActiveDirectoryGroup>(), string.Empty, string.Empty,
                ActiveDirectoryPersonDeletionMode.Delete, false, new SortedList<uint, ImportActiveDirectoryGroupAccessRights>(), false,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), CreateDefaultSourceFields())
        {
        }

        /// <summary>
        /// Fixed at one hour (0 days, 1 hour, 0 minutes, 0 seconds); it is computed on each read
        /// and is not stored or serialized.
        /// </summary>
        public TimeSpan ExchangeInterval => new TimeSpan(0, 1, 0, 0);

        /// <summary>
        /// Rebuilt by Init_Exe from server, username and password; outside code cannot replace it,
        /// and GetConnectionInfo hands out a clone instead.
        /// </summary>
        [DataMember]
        public ExchangeLoginInfo Connection { get; private set; }

        /// <summary>
        /// Written as an int item by ConvertItems and read back with values below 1 raised to 1 by
        /// Create.
        /// </summary>
        [DataMember]
        public ActiveDirectorySynchronizationMode SynchronizationMode { get; set; }

        [DataMember]
        public bool SynchronizationFromDomainRootSpecificPath { get; set; }

        [DataMember]
        public string SynchronizationFromDomainRootSearchPath { get; set; }

        /// <summary>
        /// ConvertItems writes this as a byte, whereas the other enums are written as int.
        /// </summary>
        [DataMember]
        public MasterDataFieldNumber SynchronizationByDataFieldTarget { get; set; }

        [DataMember]
        public string SynchronizationByDataFieldSource { get; set; }

        /// <summary>
        /// Reads and writes go through the wrapper field, so Init_Exe must have run first; the
        /// setter replaces the wrapper's selection rather than the wrapper itself.
        /// </summary>
        [DataMember]
        public List<ImportActiveDirectoryGroup> SynchronizationMemberOfAdGroups
        {
            get => m_SynchronizationMemberOfAdGroups.SelectedResources;
            set => m_SynchronizationMemberOfAdGroups.SelectedResources = value;
        }

        [DataMember]
        public string SynchronizationManuelFilteringSearchPath { get; set; }

        [DataMember]
        public string SynchronizationManuelFilteringPersonFilter { get; set; }

        /// <summary>
        /// Round trip: ConvertItems writes the int value, and Create maps stored values below 1 to
        /// 2.
        /// </summary>
        [DataMember]
        public ActiveDirectoryPersonDeletionMode PersonDeletionMode { get; set; }

        /// <summary>
        /// The setter takes any dictionary, but ConvertItems indexes all twenty source field keys,
        /// so a dictionary missing one makes ConvertItems throw KeyNotFoundException.
        /// </summary>
        [DataMember]
        public Dictionary<ActiveDirectorySourceFieldId, string> ActiveDirectorySourceFields { get; set; }

        [DataMember]
        public bool ImportGroupAccessRights { get; set; }

        /// <summary>
        /// Keyed by priority; a setter value is stored into the prioritized wrapper's selection.
        /// </summary>
        [DataMember]
        public SortedList<uint, ImportActiveDirectoryGroupAccessRights> AccessRightsAdGroups
        {
            get => m_AccessRightsAdGroups.SelectedResources;
            set => m_AccessRightsAdGroups.SelectedResources = value;
        }

        [DataMember]
        public bool ImportOperatorGroups { get; set; }

        /// <summary>
        /// Same delegation as AccessRightsAdGroups, through the operator-group wrapper.
        /// </summary>
        [DataMember]
        public SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> OperatorGroupsAdGroups
        {
            get => m_OperatorGroupsAdGroups.SelectedResources;
            set => m_OperatorGroupsAdGroups.SelectedResources = value;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits: once a wrapper returns false, the later wrappers are not
        /// asked to convert, and the result is false.
        /// </summary>
        public bool ConvertSelection(ExchangeResources resources)
        {
            return m_SynchronizationMemberOfAdGroups.ConvertSelection(Info, resources)
                   && m_AccessRightsAdGroups.ConvertSelection(Info, resources)
                   && m_OperatorGroupsAdGroups.ConvertSelection(Info, resources);
        }

        /// <summary>
        /// Builds a new item list each call: the connection's items first, then the scalar
        /// settings, the twenty source fields and the two import flags, and finally the items from
        /// each group wrapper.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = new List<dbDataExchangeItem>();
            {
                // Connection adds its own items (server, user, password) to the shared list, using
                // Info for the owning setup.
                Connection.ConvertItems(persistedResources, Info, items);
                // Every item carries Info.Oid, the numeric item id that Create reads back, the
                // value, and a description looked up by a short key.
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.SynchronizationMode, (int)SynchronizationMode, Info.Name.GetItemDescription("SynchronizationMode")));

                // Bool and string settings are passed as they are; only the enums are cast to
                // numbers.
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FromDomainRootSpecificPath, SynchronizationFromDomainRootSpecificPath, Info.Name.GetItemDescription("SyncFrmDomRtSpecUnit")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FromDomainRootSearchPath, SynchronizationFromDomainRootSearchPath, Info.Name.GetItemDescription("SyncFrmDomRtOrgUnit")));

                // Cast to byte, matching how this item id is read back as a number in Create.
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.SynchronizationByDataFieldTarget, (byte)SynchronizationByDataFieldTarget, Info.Name.GetItemDescription("SyncByDataFieldTarget")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.SynchronizationByDataFieldSource, SynchronizationByDataFieldSource, Info.Name.GetItemDescription("SyncByDataFieldSource")));

                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.SearchPath, SynchronizationManuelFilteringSearchPath, Info.Name.GetItemDescription("SyncMnlFltrSearchPath")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.PersonFilter, SynchronizationManuelFilteringPersonFilter, Info.Name.GetItemDescription("SyncMnlFltrPersonFilter")));

                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.PersonDeletionMode, (int)PersonDeletionMode, Info.Name.GetItemDescription("PersonDeletionMode")));

                // Each indexer throws if the key is absent, so the dictionary must hold all twenty
                // keys; for Field1 to Field13 the description key is the field's digit string.
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field1, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field1], Info.Name.GetItemDescription("1")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field2, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field2], Info.Name.GetItemDescription("2")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field3, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field3], Info.Name.GetItemDescription("3")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field4, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field4], Info.Name.GetItemDescription("4")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field5, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field5], Info.Name.GetItemDescription("5")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field6, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field6], Info.Name.GetItemDescription("6")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field7, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field7], Info.Name.GetItemDescription("7")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field8, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field8], Info.Name.GetItemDescription("8")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field9, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field9], Info.Name.GetItemDescription("9")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field10, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field10], Info.Name.GetItemDescription("10")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field11, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field11], Info.Name.GetItemDescription("11")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field12, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field12], Info.Name.GetItemDescription("12")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.Field13, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.Field13], Info.Name.GetItemDescription("13")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldPicturePath, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldPicturePath], Info.Name.GetItemDescription("PicturePath")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldNormalKeyData, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldNormalKeyData], Info.Name.GetItemDescription("NormalKeyData")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldSecondKeyData, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldSecondKeyData], Info.Name.GetItemDescription("SecondKeyData")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldThirdKeyData, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldThirdKeyData], Info.Name.GetItemDescription("ThirdKeyData")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldFourthKeyData, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldFourthKeyData], Info.Name.GetItemDescription("FourthKeyData")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldPinCode, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldPinCode], Info.Name.GetItemDescription("PinCode")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.FieldValidityExpires, ActiveDirectorySourceFields[ActiveDirectorySourceFieldId.FieldValidityExpires], Info.Name.GetItemDescription("Expires")));

                // The import flags are written even when their group collections are empty.
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.ImportGroupAccessRights, ImportGroupAccessRights, Info.Name.GetItemDescription("ImpGrpAccRght")));
                items.Add(new dbDataExchangeItem(Info.Oid, (int)ExchangeDriverSetupFieldId.ImportOperatorGroups, ImportOperatorGroups, Info.Name.GetItemDescription("ImpOprGrp")));
            }

            // The && short-circuits, so on a false result the list may already hold the scalar
            // items and part of the group items; callers should not treat the list as complete
            // then.
            return m_SynchronizationMemberOfAdGroups.ConvertItems(persistedResources, Info, items)
                   && m_AccessRightsAdGroups.ConvertItems(persistedResources, Info, items)
                   && m_OperatorGroupsAdGroups.ConvertItems(persistedResources, Info, items);
        }

        public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
        {
            // A fresh mapping is filled by each wrapper in turn; a false from one stops the rest.
            mapping = new ExchangeResourceMapping();

            return m_SynchronizationMemberOfAdGroups.ConvertMapping(persistedResources, Info, mapping)
                   && m_AccessRightsAdGroups.ConvertMapping(persistedResources, Info, mapping)
                   && m_OperatorGroupsAdGroups.ConvertMapping(persistedResources, Info, mapping);
        }

        /// <summary>
        /// The channel number comes from Info.Id, not from a stored field. The group collections
        /// and the source-field dictionary are passed as shallow copies of those this instance holds.
        /// </summary>
        public override IExchangeDriverSetup Clone()
        {
            // Since the new instance runs Init_Exe, it gets new resource wrappers around the
            // copied collections; groups added to or removed from the clone's collections do not
            // change this instance's collections.
            return new ImportDriverSetupActiveDirectory(Info.Id.ChannelNumber, Active,
                // Connection
                Connection.ServerUri, Connection.Username, Connection.Password,
                // Synchronization
                SynchronizationMode, SynchronizationFromDomainRootSpecificPath, SynchronizationFromDomainRootSearchPath, SynchronizationByDataFieldTarget,
                SynchronizationByDataFieldSource, new List<ImportActiveDirectoryGroup>(SynchronizationMemberOfAdGroups), SynchronizationManuelFilteringSearchPath,
                SynchronizationManuelFilteringPersonFilter, PersonDeletionMode, ImportGroupAccessRights,
                new SortedList<uint, ImportActiveDirectoryGroupAccessRights>(AccessRightsAdGroups), ImportOperatorGroups,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(OperatorGroupsAdGroups),
                new Dictionary<ActiveDirectorySourceFieldId, string>(ActiveDirectorySourceFields));
        }

        public IExchangeLoginInfo GetConnectionInfo()
        {
            // Returns the result of Connection.Clone() rather than Connection itself; the cast
            // throws InvalidCastException if that result does not implement IExchangeLoginInfo.
            return (IExchangeLoginInfo)Connection.Clone();
        }

        public string GetDomainName(string domainName)
        {
            // Null, empty or whitespace-only input falls back to the domain of the user running
            // the process; for example "  " gives Environment.UserDomainName, while "dc01.local"
            // is returned unchanged.
            return string.IsNullOrWhiteSpace(domainName) ? Environment.UserDomainName : domainName;
        }

        protected override void Init()
        {
            // The base state is reset before this class's settings, which then get the same
            // defaults as the parameterless constructor.
            base.Init();

            Init_Exe(string.Empty, string.Empty, string.Empty,
                ActiveDirectorySynchronizationMode.FromDomainRoot, false, string.Empty, MasterDataFieldNumber.Field01,
                string.Empty, new List<ImportActiveDirectoryGroup>(), string.Empty, string.Empty,
                ActiveDirectoryPersonDeletionMode.Delete, false, new SortedList<uint, ImportActiveDirectoryGroupAccessRights>(), false,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), CreateDefaultSourceFields());
        }

        private void Init_Exe(string serverUri, string username, string password, ActiveDirectorySynchronizationMode synchronizationMode,
            bool fromDomainRootSpecificPath, string fromDomainRootSearchPath, MasterDataFieldNumber byDataFieldTarget,
            string byDataFieldSource, List<ImportActiveDirectoryGroup> memberOfAdGroups,
            string searchPath, string personFilter, ActiveDirectoryPersonDeletionMode personDeletionMode,
            bool importGroupAccessRights, SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, bool importOperatorGroups,
            SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> operatorGroupsAdGroups, Dictionary<ActiveDirectorySourceFieldId, string> activeDirectorySourceFields)
        {
            {
                // The server argument passes through GetDomainName, so a blank server is stored as
                // the current user's domain, and Clone later passes that resolved value back in.
                Connection = new ExchangeLoginInfo(GetDomainName(serverUri), username, password);

                SynchronizationMode = synchronizationMode;

                SynchronizationFromDomainRootSpecificPath = fromDomainRootSpecificPath;
                SynchronizationFromDomainRootSearchPath = fromDomainRootSearchPath;

                SynchronizationByDataFieldTarget = byDataFieldTarget;
                SynchronizationByDataFieldSource = byDataFieldSource;

                // The caller's list is handed to the wrapper as given; the property getter then
                // returns the wrapper's SelectedResources.
                m_SynchronizationMemberOfAdGroups =
                    new ExchangeExternalResources<ImportActiveDirectoryGroup>(DataExchangeSetupType.Synchronization, memberOfAdGroups);

                SynchronizationManuelFilteringSearchPath = searchPath;
                SynchronizationManuelFilteringPersonFilter = personFilter;

                PersonDeletionMode = personDeletionMode;

                ImportGroupAccessRights = importGroupAccessRights;
                // The sorted list, still keyed by priority, goes to a prioritized wrapper tagged
                // Accessor, the same setup type GetAccessRightsAdGroups filters on.
                m_AccessRightsAdGroups =
                    new ExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupAccessRights>(DataExchangeSetupType.Accessor,
                        accessRightsAdGroups);

                ImportOperatorGroups = importOperatorGroups;
                // Tagged OperatorGroup, matching the setup type that GetOperatorGroupsAdGroups
                // filters on.
                m_OperatorGroupsAdGroups =
                    new ExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupOperatorGroups>(DataExchangeSetupType.OperatorGroup,
                        operatorGroupsAdGroups);

                // The caller's dictionary is stored by reference, not copied, so later changes by
                // the caller show up here; Clone passes a new dictionary for that reason.
                ActiveDirectorySourceFields = activeDirectorySourceFields;
            }
        }
    }
}
