using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup
{
    /// <summary>
    /// Operator group storage, with lookup by oid or GUID.
    /// </summary>
    public interface IOperatorGroupRepository : IObjectRepository
    {
        UniLockDBResult Save(
            DomOperatorGroup operatorGroup,
            out long operatorGroupId);

        /// <summary>
        /// Finds operators through the group GUID, not through its oid.
        /// </summary>
        UniLockDBResult LoadOperatorsUsingOperatorGroup(
            out dbOIDDictionary usedByObjects,
            Guid operatorGroupId);

        DomOperatorGroup LoadOperatorGroupById(long operatorGroupId);

        DomOperatorGroup LoadOperatorGroupById(System.Guid id);
        
        /// <summary>
        /// Performs a search using the supplied search parameters to find any operator groups that match 
        /// </summary>
        /// <param name="searchParam">The string to search with</param>
        /// <returns>Returns a Dictionary of OIDs and Names that match the search parameters</returns>
        Dictionary<long, string> PerformSearch(string searchParam);
    }
}
