using System.Security.Policy;
using System.Xml.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeResources" />
    /// Container to hold selected resources for data mapping in DOM for export/import
    /// </summary>
    public class ExchangeResources
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeResources"/> class.
        /// </summary>
        public ExchangeResources()
        {
            // Both containers are created here and the setters are private, so External and
            // Internal are never null on a constructed instance and callers add to them rather
            // than replace them.
            External = new ExchangeResourceContainer<dbDataExchangeExternalResource>();
            Internal = new ExchangeResourceContainer<DomDataExchangeResource>();
        }

        /// <summary>
        /// Gets the External
        /// </summary>
        public ExchangeResourceContainer<dbDataExchangeExternalResource> External { get; private set; }

        /// <summary>
        /// Gets the Internal
        /// </summary>
        public ExchangeResourceContainer<DomDataExchangeResource> Internal { get; private set; }
    }
}
