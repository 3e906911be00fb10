/*
 * Declares the data access side of the log controller. It holds a log entry loader and a DTO
 * mapper. Its methods return LogDto results asynchronously: either a list driven by the query
 * pairs, or one entry chosen by its long id, with the same query pairs also passed in.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log
{
    public interface ILogDataAccessor : IDataAccessor
    {
        ILogEntryLoaderWebAPI LogEntryLoader { get; set; }
        ILogDtoMapper Mapper { get; set; }
        Task<List<LogDto>> LoadLogsPaged(IEnumerable<KeyValuePair<string, string>> query,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<LogDto> LoadSpecificLog(long logId, IEnumerable<KeyValuePair<string, string>> query,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
