using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator
{
    /// <summary>
    /// Operator storage, with lookup by login name, oid or GUID.
    /// </summary>
    public interface IOperatorRepository : IObjectRepository
    {
        DomOperator LoadOperator(string userName);
        DomOperator LoadOperator(long id);
        DomOperator LoadOperator(Guid id);
        /// <summary>
        /// Gives back the oid of the saved operator through the out value.
        /// </summary>
        UniLockDBResult Save(out long operatorId, DomOperator domOperator);
        /// <summary>
        /// Filters by the program that created the operators and by the creating operator.
        /// </summary>
        UniLockDBResult LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator);
        /// <summary>
        /// Checks that the login name is free for any operator other than operatorId, so an
        /// operator may keep its own name.
        /// </summary>
        UniLockDBResult IsLoginNameValid(long operatorId, string loginName);
        /// <summary>
        /// Returns the GUID of the admin operator whose login was reset.
        /// </summary>
        UniLockDBResult ResetAdminLogin(out Guid resetOperatorGuid);
        UniLockDBResult IsGuidUnique(long operatorId, Guid id);
        /// <summary>
        /// A null membershipGuid stores the operator with no last used membership.
        /// </summary>
        void SetLastUsedMembership(Guid operatorGuid, Guid? membershipGuid);

        /// <summary>
        /// Performs a search using the supplied search parameters to find any operators that match 
        /// </summary>
        /// <param name="searchParam">The string to search with</param>
        /// <returns>Returns a Dictionary of OIDs and Names that match the search parameters</returns>
        Dictionary<long, string> PerformSearch(string searchParam);
    }
}
