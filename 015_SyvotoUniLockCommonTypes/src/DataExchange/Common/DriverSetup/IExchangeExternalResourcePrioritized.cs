using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// interface defines what a common base class of all external resources have to contain
    /// for further data exchange modes
    /// </summary>
    public interface IExchangeExternalResourcePrioritized : Common.DriverSetup.IExchangeExternalResourceBase
    {
        /// <summary>
        /// conversion methode for a external resource with an user defined priority
        /// the highest priority is '1'; the datanbase priority is a composition of the
        /// external resource type and the user defined priority
        /// </summary>
        /// <param name="dataExchangeOid">the oid of the current data exchange setup scenario</param>
        /// <param name="resourcePriority">user defined priority value in the range of 1 to 100</param>
        /// <param name="availableResources">a list of all available resources (primary objects + sub object)</param>
        /// <param name="setupType">the setup type of the conversion methode</param>
        /// <param name="resources">a list of all primary external resource convert results</param>
        /// <param name="resourcesPrioritized">a list of all prioritized primary external resource convert results</param>
        /// <param name="subObjects">a list of all sub object external resource convert results</param>
        /// <param name="subObjectsPrioritized">a list of all prioritized sub object external resource convert results</param>
        /// <param name="dataExchangeItems">a list of all necessary data exchange item attaches</param>
        /// <returns>the definition if the conversion was successfull</returns>
        bool Convert(
            long dataExchangeOid,
            DataExchangeSetupType setupType,
            uint resourcePriority,
            List<dbDataExchangeExternalResource> availableResources,
            List<dbDataExchangePrimaryObject> resources,
            List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized, 
            List<dbDataExchangeSubObject> subObjects,
            List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized, 
            List<dbDataExchangeItem> dataExchangeItems);
    }
}
