/*
 * Repository contract for resource bridges. Save takes a flat list, Load returns the bridges
 * grouped in a dictionary keyed by a long, and DeleteAll removes them together.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange
{
    public interface IDataExchangeResourceBridgeRepository
    {
        UniLockDBResult Save(List<DomDataExchangeResourceBridge> mappedResources);

        UniLockDBResult Load(out Dictionary<long, List<DomDataExchangeResourceBridge>> mappedResources);

        UniLockDBResult DeleteAll();
    }
}
