/*
 * Holds the import setup for a channel whose admittance units are prioritized external resources,
 * each carrying person groups and shared exception periods. Create reads the synchronization id
 * and the phone-number-key flag from the stored items. It then rebuilds the units from the
 * persisted prioritized primary objects, prioritized sub-objects and plain sub-objects, each
 * filtered to this exchange's OID and the Accessor setup type. The units live in an
 * ExchangeExternalResourcesPrioritized wrapper that Init_Exe creates. AdmittanceUnits,
 * ConvertSelection, ConvertMapping and ConvertItems all delegate to that wrapper, so Init_Exe must
 * have run before any of them is used. ConvertItems writes the two scalar settings first and then
 * lets the wrapper append its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using ExchangeDsItemId = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportDriverSetupConventus : ImportDriverSetup, IImportDriverSetupConventus
    {
        /// <summary>
        /// Holds the selected units keyed by priority. Init_Exe replaces the whole wrapper each
        /// time it runs.
        /// </summary>
        private IExchangeExternalResourcesPrioritized<ImportConventusUnit> m_AdmittanceUnits;

        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // Falls back to an empty string when no such item is stored.
            string synchronizationId = setupInfo.GetItemString((uint)ExchangeDsItemId.AuthenticationSynchronizationId, string.Empty);
            bool usePhoneNumberAsKey = setupInfo.GetItemBool((uint)ExchangeDsItemId.UsePhoneNumberAsKey, false);

            // Only entries of the Accessor setup type become admittance units.
            SortedList<uint, ImportConventusUnit> admittanceUnits = GetConventusUnits(setupInfo, DataExchangeSetupType.Accessor);

            return new ImportDriverSetupConventus(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, synchronizationId, usePhoneNumberAsKey, admittanceUnits);
        }

        /// <summary>
        /// Builds units keyed by priority. For example, a prioritized primary object with priority
        /// 2 that points at a unit resource ends up as admittanceUnits[2], and later loops attach
        /// groups and periods to that unit by OID. The list comes back empty when there are no
        /// prioritized primary objects.
        /// </summary>
        private static SortedList<uint, ImportConventusUnit> GetConventusUnits(ExchangeDriverSetupInfo setupInfo, DataExchangeSetupType setupType)
        {
            SortedList<uint, ImportConventusUnit> admittanceUnits = new SortedList<uint, ImportConventusUnit>();

            if (setupInfo.PrimaryResourcesPrioritized == null)
                return admittanceUnits;

            // Without external resources no unit is built, so the sub-object loops below find
            // nothing to attach to.
            if (setupInfo.ExternalResources != null)
            {
                foreach (dbDataExchangePrimaryObjectPrioritized primaryObjectPrioritized in setupInfo.PrimaryResourcesPrioritized.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == setupType))
                {
                    // The resource must be of the unit type and its OID must equal the primary
                    // object id. Entries with no match are skipped.
                    dbDataExchangeExternalResource res = setupInfo.ExternalResources.FirstOrDefault(r => (r.ResourceType == DataExchangeExternalResourceType.ConventusUnit) && (r.OID == primaryObjectPrioritized.PrimaryObjectId));
                    if (res != null)
                    {
                        // The three shared-exception flags are read per unit, passing the unit's
                        // OID, and default to false.
                        ImportConventusUnit externalResource = new ImportConventusUnit(res.OID, res.ResourceId, res.ObjectName)
                        {
                            SharedExceptionPeriodOnBookingUnlocked = setupInfo.GetItemBool((uint)ExchangeDsItemId.SharedExceptionPeriodOnBookingUnlocked, false, 0, res.OID),
                            SharedExceptionPeriodOnBookingPin = setupInfo.GetItemBool((uint)ExchangeDsItemId.SharedExceptionPeriodOnBookingPin, false, 0, res.OID),
                            SharedExceptionPeriodOnBookingMember = setupInfo.GetItemBool((uint)ExchangeDsItemId.SharedExceptionPeriodOnBookingMember, false, 0, res.OID)
                        };
                        // Uses indexer assignment, so a second entry with the same priority
                        // overwrites the first.
                        admittanceUnits[primaryObjectPrioritized.PrimaryObjectPriority] = externalResource;
                    }
                }
            }

            if (setupInfo.SubObjectsPrioritized != null)
            {
                // Only sub-objects whose OID type is PersonGruppe count here.
                foreach (var subObjectPrioritized in setupInfo.SubObjectsPrioritized.Where(s => (s.DataExchangeOid == setupInfo.DataExchange.OID) && (s.SetupType == setupType) && (UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.PersonGruppe)))
                {
                    // Finds the parent unit by a linear search over the built units. Sub-objects
                    // whose unit was not built are dropped.
                    var admittanceUnit = admittanceUnits.Values.FirstOrDefault(u => u.Oid == subObjectPrioritized.PrimaryObjectId);
                    // The group is stored at its own sub-object priority, so a duplicate priority
                    // replaces the earlier group.
                    if (admittanceUnit != null)
                        admittanceUnit.PersonGroups[subObjectPrioritized.SubObjectPriority] = new ImportSubObjectPrioritized(subObjectPrioritized.SubObjectId);
                }
            }

            if (setupInfo.SubObjects != null)
            {
                // Takes the UndtagelsesPeriode sub-objects. These have no priority and are added
                // in the order they are read.
                foreach (var subObject in setupInfo.SubObjects.Where(s => (s.DataExchangeOid == setupInfo.DataExchange.OID) && (s.SetupType == setupType) && (UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.UndtagelsesPeriode)))
                {
                    var admittanceUnit = admittanceUnits.Values.FirstOrDefault(u => u.Oid == subObject.PrimaryObjectId);
                    if (admittanceUnit != null)
                        admittanceUnit.SharedExceptionPeriods.Add(new ImportSubObject(subObject.SubObjectId));
                }
            }

            return admittanceUnits;
        }

        public ImportDriverSetupConventus(DataExchangeChannelNumber channelNumber, bool active, string synchronizationId, bool usePhoneNumberAsKey, SortedList<uint, ImportConventusUnit> admittanceUnits)
            : base(ImportChannelType.Conventus, channelNumber, active)
        {
            Init_Exe(synchronizationId, usePhoneNumberAsKey, admittanceUnits);
        }

        /// <summary>
        /// Gives an inactive channel with Unknown number, an empty id, the flag off and no units.
        /// </summary>
        public ImportDriverSetupConventus()
            : this(DataExchangeChannelNumber.Unknown, false, string.Empty, false, new SortedList<uint, ImportConventusUnit>())
        {
        }



        /// <summary>
        /// These fixed values carry no DataMember, so they are not part of the serialized contract.
        /// Exchange runs every minute, cleanup every hour, and the cleanup cutoff is 28 days.
        /// </summary>
        public string ServerUri => "https://conventus.dk/";

        public TimeSpan ExchangeInterval => TimeSpan.FromMinutes(1d);

        public TimeSpan CleanupInterval => TimeSpan.FromHours(1d);

        public TimeSpan CleanupCutoff => TimeSpan.FromDays(28d);

        [DataMember]
        public bool UsePhoneNumberAsKey { get; set; }

        [DataMember]
        public string SynchronizationId { get; set; }

        /// <summary>
        /// The setter replaces the selection held inside the wrapper, not the wrapper itself.
        /// </summary>
        [DataMember]
        public SortedList<uint, ImportConventusUnit> AdmittanceUnits
        {
            get => m_AdmittanceUnits.SelectedResources;
            set => m_AdmittanceUnits.SelectedResources = value;
        }



        public bool ConvertSelection(ExchangeResources resources)
        {
            // The result depends on the wrapper and the base Info.
            return m_AdmittanceUnits.ConvertSelection(Info, resources);
        }

        public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
        {
            // A fresh mapping is created and filled by the wrapper. The caller receives it even
            // when false is returned.
            mapping = new ExchangeResourceMapping();
            return m_AdmittanceUnits.ConvertMapping(persistedResources, Info, mapping);
        }



        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // Each item's description is looked up by the property name through Info.Name.
            items = new List<dbDataExchangeItem>
            {
                new dbDataExchangeItem(Info.Oid, (uint)ExchangeDsItemId.AuthenticationSynchronizationId, SynchronizationId, Info.Name.GetItemDescription(nameof(SynchronizationId))),
                new dbDataExchangeItem(Info.Oid, (uint)ExchangeDsItemId.UsePhoneNumberAsKey, UsePhoneNumberAsKey, Info.Name.GetItemDescription(nameof(UsePhoneNumberAsKey)))
            };

            // The wrapper appends the unit items to the same list, and its result becomes the
            // return value.
            return m_AdmittanceUnits.ConvertItems(persistedResources, Info, items);
        }

        public override IExchangeDriverSetup Clone()
        {
            // The current AdmittanceUnits list is handed to the new instance's constructor.
            return new ImportDriverSetupConventus(Info.Id.ChannelNumber, Active, SynchronizationId, UsePhoneNumberAsKey, AdmittanceUnits);
        }

        /// <summary>
        /// Returns the computer id widened to long.
        /// </summary>
        public long GetOperatorCreator(int computerId)
        {
            return computerId;
        }


        protected override void Init()
        {
            base.Init();
            // Resets to an empty id, the flag off and an empty unit list.
            Init_Exe(string.Empty, false, new SortedList<uint, ImportConventusUnit>());
        }

        private void Init_Exe(string synchronizationId, bool usePhoneNumberAsKey, SortedList<uint, ImportConventusUnit> admittanceUnits)
        {
            SynchronizationId = synchronizationId;
            UsePhoneNumberAsKey = usePhoneNumberAsKey;
            // The wrapper is bound to the Accessor setup type, the same type Create filters on.
            m_AdmittanceUnits = new ExchangeExternalResourcesPrioritized<ImportConventusUnit>(DataExchangeSetupType.Accessor, admittanceUnits);
        }
    }
}
