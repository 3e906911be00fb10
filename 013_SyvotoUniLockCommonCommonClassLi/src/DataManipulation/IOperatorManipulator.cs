using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Operator persistence, lookup and login. Operators are identified by long id, Guid, or login
    /// name.
    /// </summary>
    public interface IOperatorManipulator
    {
        #region Public Methods

        /// <summary>
        /// The saved operator's id comes back through operatorId.
        /// </summary>
        UniLockDBResult Save(out long operatorId, DomOperator Operator,
            dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Delete(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult LoadAll(out List<DomOperator> operators);

        UniLockDBResult LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator);

        /// <summary>
        /// Also returns the operator's group. operatorGroupId and allowValidationExceptionsThrough
        /// are optional, defaulting to null and false.
        /// </summary>
        UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup,
            long operatorId, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false);

        /// <summary>
        /// authType defaults to OperatorAuthenticationType.Password, and operatorGroupId is
        /// optional as in Load.
        /// </summary>
        UniLockDBResult LoadFromLogin(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup,
            string loginName, string password = "", OperatorAuthenticationType authType = OperatorAuthenticationType.Password, long? operatorGroupId = null);

        /// <summary>
        /// Looks the operator up by login name only; no password or authentication type is passed.
        /// </summary>
        UniLockDBResult LoadFromUserName(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName);

        UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, Guid id,
            long? operatorGroupId = null, bool allowValidationExceptionsThrough = false);

        /// <summary>
        /// The name is resolved from sessionInfo alone, with no operator id.
        /// </summary>
        UniLockDBResult GetName(dbSessionInfo sessionInfo, out string operatorName);

        /// <summary>
        /// Takes both old and new login names, so the login name can change together with the
        /// password.
        /// </summary>
        UniLockDBResult ChangePassword(string oldLoginName, string oldPassword, string newLoginName, string newPassword);

        /// <summary>
        /// Unlike the overloads above, these two Load calls return only the operator, without its
        /// group.
        /// </summary>
        UniLockDBResult Load(out DomOperator domOperator, long operatorId);

        UniLockDBResult Load(out DomOperator domOperator, Guid operatorId);

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Internal method, with added bool to a call to Validator since we then need to validate with empty context.
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="domOperator"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="saveToLog"></param>
        /// <param name="showLog"></param>
        /// <returns></returns>
        UniLockDBResult SaveInternal(out long operatorId, DomOperator domOperator,
            dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Same parameters and defaults as the public Delete.
        /// </summary>
        UniLockDBResult DeleteInternal(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult ResetAdminPassword();

        /// <summary>
        /// Search for operator by search parameter
        /// Search will look at: FullName, LoginName, Administrator and EmployeeNumber.
        /// </summary>
        /// <param name="searchResult">Search result</param>
        /// <param name="searchParam">parameter used for searching</param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult);

        #endregion Internal Methods
    }
}
