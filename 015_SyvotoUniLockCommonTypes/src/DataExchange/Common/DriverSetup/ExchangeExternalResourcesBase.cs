/*
 * Abstract base for a driver's external resource settings. Subclasses record their SetupType and
 * convert themselves into resource selections, resource mappings and dbDataExchangeItem entries,
 * each conversion reporting success as a Boolean.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public abstract class ExchangeExternalResourcesBase : SerializableObject, IExchangeExternalResourcesBase, IExchangeConvertItems, IExchangeConvertResourceMapping, IExchangeConvertResourceSelection
    {
        [DataMember]
        public DataExchangeSetupType SetupType { get; protected set; }

        protected ExchangeExternalResourcesBase() 
        { }

        public abstract Boolean ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources);

        public abstract Boolean ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping);

        public abstract Boolean ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items);
    }
}
