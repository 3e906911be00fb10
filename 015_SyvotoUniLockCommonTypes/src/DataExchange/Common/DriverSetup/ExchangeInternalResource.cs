using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeInternalResource" />
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public abstract class ExchangeInternalResource : ExchangeInternalResourceId, IExchangeInternalResource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeInternalResource" /> class.
        /// </summary>
        /// <param name="guid">The guid<see cref="Guid" /></param>
        /// <param name="resourceType">The resourceType<see cref="DataExchangeResourceType" /></param>
        /// <param name="name">The name<see cref="string" /></param>
        protected ExchangeInternalResource(Guid guid, DataExchangeResourceType resourceType, string name)
                    : base(guid, name)
        {
            // The base constructor has already set Guid and Name by the time ResourceType is
            // assigned.
            Init_Exe(resourceType);
        }

        /// <summary>
        /// Gets the ResourceType
        /// </summary>
        [DataMember]
        public DataExchangeResourceType ResourceType { get; private set; }

        /// <summary>
        /// The ConvertSelection
        /// </summary>
        /// <param name="info">The info<see cref="ExchangeDriverInfo" /></param>
        /// <param name="resources">The resources<see cref="ExchangeResources" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public abstract bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources);

        /// <summary>
        /// The ConvertMapping
        /// </summary>
        /// <param name="persistedResources">The persistedResources<see cref="ExchangeResources" /></param>
        /// <param name="info">The info<see cref="ExchangeDriverInfo" /></param>
        /// <param name="mapping">The mapping<see cref="ExchangeResourceMapping" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public abstract bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping);

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            // Calls the base first so that Guid and Name are reset before ResourceType falls back
            // to Unknown.
            base.Init();
            Init_Exe(DataExchangeResourceType.Unknown);
        }

        /// <summary>
        /// The Init_Exe
        /// </summary>
        /// <param name="resourceType">The resourceType<see cref="DataExchangeResourceType"/></param>
        private void Init_Exe(DataExchangeResourceType resourceType)
        {
            ResourceType = resourceType;
        }
    }
}
