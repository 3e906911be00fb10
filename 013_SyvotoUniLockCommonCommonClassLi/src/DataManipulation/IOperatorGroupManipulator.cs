using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Operator groups are addressed by a long id or a Guid. The public methods take long ids,
    /// while the internal lookups accept either.
    /// </summary>
    public interface IOperatorGroupManipulator
    {
        #region Public Methods

        /// <summary>
        /// The saved group's id comes back through operatorGroupId. SaveInternal has no out id and
        /// no defaults for saveToLog and showLog, so its callers must pass both.
        /// </summary>
        UniLockDBResult Save(out long operatorGroupId, DomOperatorGroup operatorGroup,
            dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Delete(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out DomOperatorGroup operatorGroup, long operatorGroupId);

        /// <summary>
        /// Reports the objects that refer to the group, as UsedByObjects.
        /// </summary>
        UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, long operatorGroupId);

        #endregion Public Methods

        #region Internal Manipulator Interface Methodes

        UniLockDBResult LoadOperatorGroup(out DomOperatorGroup operatorGroup, long operatorGroupId);

        /// <summary>
        /// Guid counterpart of the long-id LoadOperatorGroup above. Load on the next member mirrors
        /// it the same way.
        /// </summary>
        UniLockDBResult LoadOperatorGroup(out DomOperatorGroup operatorGroup, Guid operatorGroupId);

        UniLockDBResult Load(out DomOperatorGroup operatorGroup, Guid operatorGroupId);

        #endregion Internal Manipulator Interface Methodes

        #region Internal Methods

        UniLockDBResult DeleteInternal(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog,
            bool showLog);

        UniLockDBResult SaveInternal(DomOperatorGroup operatorGroup, dbSessionInfo sessionInfo,
            bool saveToLog, bool showLog);
        
        /// <summary>
        /// Load all avaliable operator groups.
        /// </summary>
        /// <param name="operatorGroups">The result set of operator groups</param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult LoadAll(out List<DomOperatorGroup> operatorGroups);

        /// <summary>
        /// Search for operator by search parameter
        /// Search will look at: FullName, LoginName, Administrator and EmployeeNumber.
        /// </summary>
        /// <param name="searchResult">Search result</param>
        /// <param name="searchParam">parameter used for searching</param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult);

        #endregion Internal Methodes
    }
}
