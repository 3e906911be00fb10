namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// interface defines what a common base class of all external resources have to contain
    /// for further data exchange modes
    /// </summary>
    public interface IExchangeExternalResourceBase : IExchangeExternalResourceId, Common.DriverSetup.IExchangeExternalResourceConvert
    {
        /// <summary>
        /// gets the unique data base id of the ms exchange server resource
        /// </summary>
        long Oid { get; }

        /// <summary>
        /// gets the resource type of the external resource
        /// </summary>
        DataExchangeExternalResourceType ResourceType { get; }
    }
}
