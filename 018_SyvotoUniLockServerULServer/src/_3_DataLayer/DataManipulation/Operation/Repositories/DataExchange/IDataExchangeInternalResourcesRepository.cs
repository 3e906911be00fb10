/*
 * Repository contract that saves and loads the internal data exchange resources as a whole list,
 * reporting each outcome as a UniLockDBResult.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange
{
    public interface IDataExchangeInternalResourcesRepository
    {
        UniLockDBResult Save(List<DomDataExchangeResource> resources);
        UniLockDBResult Load(out List<DomDataExchangeResource> resources);
    }
}
