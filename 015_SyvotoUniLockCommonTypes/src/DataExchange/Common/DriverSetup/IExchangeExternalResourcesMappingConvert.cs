using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// interface defines a common convert method to get the database object and attach it
    /// to the available resources for further data exchange modes
    /// </summary>
    public interface IExchangeExternalResourcesMappingConvert : Common.DriverSetup.IExchangeExternalResourceConvert
    {
        /// <summary>
        /// convert an external resource to the equal database object
        /// and do error checking for correct external source data
        /// </summary>
        /// <param name="availableResources">a list of all available resources (primary objects + sub object)</param>
        /// <param name="resources">a list of all primary external resource convert results</param>
        /// <param name="resourcesPrioritized">a list of all prioritized primary external resource convert results</param>
        /// <param name="subObjects">a list of all sub object external resource convert results</param>
        /// <param name="subObjectsPrioritized">a list of all prioritized sub object external resource convert results</param>
        /// <param name="dataExchangeItems">a list of all necessary data exchange item attaches</param>
        /// <returns>true if the conversion has finished successfully</returns>
        bool Convert(
            List<dbDataExchangeExternalResource> availableResources, 
            out List<dbDataExchangePrimaryObject> resources, 
            out List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized,
            out List<dbDataExchangeSubObject> subObjects,
            out List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized,
            out List<dbDataExchangeItem> dataExchangeItems);
    }
}
