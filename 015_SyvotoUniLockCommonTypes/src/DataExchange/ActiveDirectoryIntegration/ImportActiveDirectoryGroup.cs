/*
 * Describes an Active Directory group as an external resource of a data exchange and turns it into
 * a primary-object row when the group is among the known resources. The base constructor fixes the
 * resource type to ActiveDirectoryGroup, and Convert matches on that type plus the resource id.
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
    public class ImportActiveDirectoryGroup : ExchangeExternalResource
    {
        #region Constructors

        /// <summary>
        /// Chains to the public constructor with the default exchange OID and an empty id and name.
        /// </summary>
        protected ImportActiveDirectoryGroup() : this(default, string.Empty, string.Empty)
        {
        }

        public ImportActiveDirectoryGroup(long dataExchangeOid, string resourceId, string name)
            : base(dataExchangeOid, DataExchangeExternalResourceType.ActiveDirectoryGroup, resourceId, name)
        {
        }
        #endregion

        #region Methods (IExchangeExternalResourceConvert)

        public bool Convert(long dataExchangeOid, ExchangeDriverName driverName, DataExchangeSetupType setupType,
                            List<dbDataExchangeExternalResource> availableResources,
                            List<dbDataExchangePrimaryObject> resources,
                            List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized,
                            List<dbDataExchangeSubObject> subObjects,
                            List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized,
                            List<dbDataExchangeItem> dataExchangeItems)
        {
            // Takes the first known resource with the same type and id; if several match, the
            // later ones are ignored.
            dbDataExchangeExternalResource availableResourceExternal =
                availableResources.FirstOrDefault(ar =>
                                                  ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            if (availableResourceExternal != null)
            {
                // Only the primary-object list is appended to. When nothing matches, every list is
                // left untouched and false is returned.
                resources.Add(
                    new dbDataExchangePrimaryObject(dataExchangeOid, setupType, availableResourceExternal.OID));
                return true;
            }

            return false;
        }
        #endregion
    }
}
