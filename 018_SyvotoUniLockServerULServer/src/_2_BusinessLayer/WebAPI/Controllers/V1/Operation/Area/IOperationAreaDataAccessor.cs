/*
 * Declares read-only access to areas: one by Guid, or all matching the query pairs. The latter
 * also reports the total record count and whether full objects were returned, and it has no
 * create, update or delete.
 */
using System.Collections.Generic;
using System.Threading;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Area
{
    public interface IOperationAreaDataAccessor
    {
        IDataAccessorResult GetById(System.Guid id);
        IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query,
            out int totalRecordCount, out bool fullObjects,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
