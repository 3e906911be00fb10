/*
 * Extends the Active Directory group import with a plain list of operator groups wrapped in
 * ImportSubObjects. Convert matches the group against the known resources and adds a prioritized
 * primary row for it. It then converts the operator groups into non-prioritized sub-object rows
 * linked to that resource's OID. The wrapper is the only store behind OperatorGroups, and every
 * constructor and Init create it.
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
    public class ImportActiveDirectoryGroupOperatorGroups
        : ImportActiveDirectoryGroup, IExchangeExternalResourcePrioritized
    {
        #region Constructors

        /// <summary>
        /// Chains to the public constructor with the default OID, empty strings and an empty
        /// operator-group list.
        /// </summary>
        protected ImportActiveDirectoryGroupOperatorGroups() : this(default, string.Empty, string.Empty)
        {
        }

        public ImportActiveDirectoryGroupOperatorGroups(long dataExchangeOid, string resourceId, string name)
            : this(dataExchangeOid, resourceId, name, new List<ImportSubObject>())
        {
        }

        public ImportActiveDirectoryGroupOperatorGroups(long dataExchangeOid, string resourceId, string name,
                                                        List<ImportSubObject> operatorGroups)
            : base(dataExchangeOid, resourceId, name)
        {
            Init_Exe(operatorGroups);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The getter and setter use m_OperatorGroups directly, so the wrapper must exist before
        /// either one runs.
        /// </summary>
        [DataMember]
        public List<ImportSubObject> OperatorGroups
        {
            get => m_OperatorGroups.SubObjects;
            set => m_OperatorGroups.SubObjects = value;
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
                resourcesPrioritized.Add(
                    new dbDataExchangePrimaryObjectPrioritized(dataExchangeOid, setupType,
                                                               availableResourceExternal.OID, resourcePriority));
                // Entries whose OID still holds its default value are dropped before converting,
                // so for OIDs 0, 7 and 12 only 7 and 12 produce rows. The filter builds a new list
                // inside a new wrapper, so m_OperatorGroups itself is not changed.
                var importSubOjects = new ImportSubObjects(
                    m_OperatorGroups.SubObjects.Where(o => o.OID != default).ToList());
                // The primary row is prioritized, but the operator-group rows go to subObjects and
                // not to subObjectsPrioritized.
                importSubOjects.Convert(dataExchangeOid, setupType, availableResourceExternal.OID, subObjects);
                return true;
            }

            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base state is reset first, and then the wrapper is replaced by one over an empty list.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new List<ImportSubObject>());
        }

        private void Init_Exe(List<ImportSubObject> operatorGroups)
        {
            m_OperatorGroups = new ImportSubObjects(operatorGroups);
        }
        #endregion

        #region Members

        private ImportSubObjects m_OperatorGroups;
        #endregion
    }
}
