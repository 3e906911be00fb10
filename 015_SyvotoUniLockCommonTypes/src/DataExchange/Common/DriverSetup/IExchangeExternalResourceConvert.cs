using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// interface defines a common convert method to get the database objects
    /// for further data exchange modes
    /// </summary>
    public interface IExchangeExternalResourceConvert
    {
        /// <summary>
        /// convert an external resource to the equal database object
        /// and do error checking for correct external source data
        /// </summary>
        /// <param name="selectedResources">a list of all selected resources (primary objects + sub object)</param>
        /// <returns>true if the conversion has finished successfully</returns>
        bool Convert(System.Collections.Generic.List<dbDataExchangeExternalResource> selectedResources);
    }
}
