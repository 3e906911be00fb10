/*
 * Extends the Active Directory group import with person groups, which are held in a sorted list
 * with uint keys and wrapped in an ImportSubObjectsPrioritized that does their conversion. Convert
 * first finds the matching known resource, records a prioritized primary row for it, and then
 * passes that resource's OID to the wrapper, so the person-group rows it produces refer to the
 * same resource. The wrapper is the only store behind PersonGroups, so every constructor and Init
 * create it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportActiveDirectoryGroupAccessRights
        : ImportActiveDirectoryGroup, IExchangeExternalResourcePrioritized
    {
        #region Constructors

        protected ImportActiveDirectoryGroupAccessRights() : this(default, string.Empty, string.Empty)
        {
        }

        public ImportActiveDirectoryGroupAccessRights(long dataExchangeOid, string resourceId, string name)
            : this(dataExchangeOid, resourceId, name, new SortedList<uint, ImportSubObjectPrioritized>())
        {
        }

        public ImportActiveDirectoryGroupAccessRights(long dataExchangeOid, string resourceId, string name,
                                                      SortedList<uint, ImportSubObjectPrioritized> personGroups)
            : base(dataExchangeOid, resourceId, name)
        {
            Init_Exe(personGroups);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Both accessors go straight to m_PersonGroups, so the wrapper must exist before either
        /// one runs.
        /// </summary>
        [DataMember]
        public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
        {
            get => m_PersonGroups.SubObjects;
            set => m_PersonGroups.SubObjects = value;
        }
        #endregion

        #region Methods (IExchangeExternalResourceConvert)

        public bool Convert(long dataExchangeOid, DataExchangeSetupType setupType, uint resourcePriority,
                            List<dbDataExchangeExternalResource> availableResources,
                            List<dbDataExchangePrimaryObject> resources,
                            List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized,
                            List<dbDataExchangeSubObject> subObjects,
                            List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized,
                            List<dbDataExchangeItem> dataExchangeItems)
        {
            dbDataExchangeExternalResource availableResourceExternal =
                availableResources.FirstOrDefault(ar =>
                                                  ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            if (availableResourceExternal != null)
            {
                // The primary row carries the caller's resourcePriority, and the non-prioritized
                // resources list is not touched.
                resourcesPrioritized.Add(
                    new dbDataExchangePrimaryObjectPrioritized(dataExchangeOid, setupType,
                                                               availableResourceExternal.OID, resourcePriority));
                // Runs only on a match and only after the primary row is added, so no person-group
                // rows appear without their resource.
                m_PersonGroups.Convert(dataExchangeOid, setupType, availableResourceExternal.OID, subObjectsPrioritized);
                return true;
            }

            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base initialization runs first, and then the wrapper is rebuilt over an empty sorted
        /// list, which discards any earlier person groups.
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
        #endregion

        #region Members

        private ImportSubObjectsPrioritized m_PersonGroups;
        #endregion
    }
}
