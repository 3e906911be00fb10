/*
 * Represents an external directory group as an exchange resource and turns it into a
 * primary-object mapping row. ConvertMapping finds the persisted external resource with the same
 * type and resource id for the driver. Only when the driver info is an ExchangeDriverInfoConvert
 * does it link the driver to that resource's OID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ImportActiveDirectoryGroup : ExchangeExternalResource
    {
        protected ImportActiveDirectoryGroup()
            : this(0, string.Empty, string.Empty)
        {}

        public ImportActiveDirectoryGroup(long oid, string resourceId, string name)
            : base(oid, DataExchangeExternalResourceType.ActiveDirectoryGroup, resourceId, name)
        {}


        public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            // A null result means no matching resource was persisted; the method then returns
            // false and leaves mapping untouched.
            dbDataExchangeExternalResource persistedResource = persistedResources.External.FirstOrDefault(info.Id, ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            var infoConvert = info as ExchangeDriverInfoConvert;
            if (infoConvert != null && persistedResource != null)
            {
                mapping.PrimaryResources.Add(new dbDataExchangePrimaryObject(info.Oid, infoConvert.SetupType, persistedResource.OID));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds no items and reports success.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            return true;
        }
    }
}
