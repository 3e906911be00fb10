using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeExternalResource" />
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public abstract class ExchangeExternalResource : ExchangeExternalResourceId, IExchangeExternalResource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeExternalResource" /> class.
        /// </summary>
        /// <param name="oid">The oid<see cref="long" /></param>
        /// <param name="resourceType">The resourceType<see cref="DataExchangeExternalResourceType" /></param>
        /// <param name="resourceId">The resourceId<see cref="string" /></param>
        /// <param name="name">The name<see cref="string" /></param>
        protected ExchangeExternalResource(long oid, DataExchangeExternalResourceType resourceType, string resourceId, string name)
                    : base(resourceId, name)
        {
            // ResourceId and Name go to the base; only Oid and ResourceType are kept here.
            Init_Exe(oid, resourceType);
        }

        /// <summary>
        /// Gets the Oid
        /// </summary>
        [DataMember]
        public long Oid { get; private set; }

        /// <summary>
        /// Gets the ResourceType
        /// </summary>
        [DataMember]
        public DataExchangeExternalResourceType ResourceType { get; private set; }

        /// <summary>
        /// The ConvertMapping
        /// </summary>
        /// <param name="persistedResources">The persistedResources<see cref="ExchangeResources" /></param>
        /// <param name="info">The info<see cref="ExchangeDriverInfo" /></param>
        /// <param name="mapping">The mapping<see cref="ExchangeResourceMapping" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public abstract bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping);

        /// <summary>
        /// The ConvertItems
        /// </summary>
        /// <param name="persistedResources">The persistedResources<see cref="ExchangeResources" /></param>
        /// <param name="info">The info<see cref="ExchangeDriverInfo" /></param>
        /// <param name="items">The items<see cref="List{dbDataExchangeItem}" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public abstract bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items);

        /// <summary>
        /// The ConvertSelection
        /// </summary>
        /// <param name="info">The info<see cref="ExchangeDriverInfo" /></param>
        /// <param name="resources">The resources<see cref="ExchangeResources" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources)
        {
            // Adds a new selection record under info.Id with no duplicate check and always returns
            // true. The collections check for duplicates before calling this.
            resources.External.Add(info.Id, new dbDataExchangeExternalResource() { ResourceType = ResourceType, ResourceId = ResourceId, ObjectName = Name });
            return true;
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            // Base reset runs first, then Oid becomes 0 and ResourceType becomes Unknown.
            base.Init();
            Init_Exe(0, DataExchangeExternalResourceType.Unknown);
        }

        /// <summary>
        /// The Init_Exe
        /// </summary>
        /// <param name="oid">The oid<see cref="long" /></param>
        /// <param name="resourceType">The resourceType<see cref="DataExchangeExternalResourceType" /></param>
        private void Init_Exe(long oid, DataExchangeExternalResourceType resourceType)
        {
            Oid = oid;
            ResourceType = resourceType;
        }
    }
}
