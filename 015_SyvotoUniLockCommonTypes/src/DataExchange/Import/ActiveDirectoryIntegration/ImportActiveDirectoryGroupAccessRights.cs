/*
 * Extends the directory group with a prioritized set of person groups keyed by uint. The wrapper
 * field m_PersonGroups owns that list, and the PersonGroups property reads and replaces it through
 * the wrapper. On conversion the group becomes a prioritized primary object carrying the driver's
 * item order, and the person groups are mapped under the persisted resource's OID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ImportActiveDirectoryGroupAccessRights : ImportActiveDirectoryGroup
    {
        /// <summary>
        /// Must exist before PersonGroups is read or set, since both accessors dereference it; both
        /// constructors and Init create it through Init_Exe.
        /// </summary>
        private ImportSubObjectsPrioritized m_PersonGroups;

        protected ImportActiveDirectoryGroupAccessRights()
            : this(0, string.Empty, string.Empty)
        {}

        public ImportActiveDirectoryGroupAccessRights(long oid, string resourceId, string name)
            : this(oid, resourceId, name, new SortedList<uint, ImportSubObjectPrioritized>())
        {}

        public ImportActiveDirectoryGroupAccessRights(
            long oid, string resourceId, string name, SortedList<uint, ImportSubObjectPrioritized> personGroups)
            : base(oid, resourceId, name)
        {
            Init_Exe(personGroups);
        }


        [DataMember]
        public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
        {
            get { return m_PersonGroups.SubObjects; }
            set { m_PersonGroups.SubObjects = value; }
        }


        public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            dbDataExchangeExternalResource persistedResource = persistedResources.External.FirstOrDefault(info.Id, ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            var infoConvert = info as ExchangeDriverInfoConvert;
            if (infoConvert != null && persistedResource != null)
            {
                // Goes into PrimaryResourcesPrioritized rather than the PrimaryResources used by
                // the base class, and carries infoConvert.ItemOrder.
                mapping.PrimaryResourcesPrioritized.Add(
                    new dbDataExchangePrimaryObjectPrioritized(info.Oid, infoConvert.SetupType, persistedResource.OID, infoConvert.ItemOrder));

                // Sub-objects are linked to persistedResource.OID, so they are mapped only after
                // the primary resource was found.
                m_PersonGroups.ConvertMapping(info.Oid, infoConvert.SetupType, persistedResource.OID, mapping.SubObjectsPrioritized);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Resets the base state, then replaces the wrapper with one over a new empty list,
        /// dropping any earlier person groups.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new SortedList<uint, ImportSubObjectPrioritized>());
        }

        private void Init_Exe(SortedList<uint, ImportSubObjectPrioritized> personGroups)
        {
            m_PersonGroups = new ImportSubObjectsPrioritized(personGroups);
        }
    }
}
