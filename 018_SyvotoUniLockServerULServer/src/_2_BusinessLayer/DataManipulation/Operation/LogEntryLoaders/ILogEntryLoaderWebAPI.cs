using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
    /// <summary>
    /// Interface for the WebAPI type log entry loader manipulator.
    /// </summary>
    public interface ILogEntryLoaderWebAPI
    {
        /// <summary>
        /// Loads a specific log without loading its relations.
        /// </summary>
        /// <param name="logId">The log identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<dbLogEntry> LoadSpecificLog(long logId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Loads log entries that match filterParams. maxFullObject limits how many entries are
        /// loaded as full objects, and the cancellation token can stop the query.
        /// </summary>
        Task<List<dbLogEntry>> LoadFilteredLogEntries(
            WebAPILogFilterParams filterParams, int maxFullObject, CancellationToken cancellationToken = default);
    }
}
