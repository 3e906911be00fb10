/*
 * Completes OperatorConverter's explicit IOperatorManipulator implementation, where the overload a
 * caller hits decides the outcome. Load by long id and SaveInternal do real work, through the
 * converter's own Load and through m_DataService. Each Guid-keyed, login, listing, delete, search
 * and password member throws the exception from ClientConverter.NotAvailable before touching any
 * data.
 */
using System.Collections.Generic;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class OperatorConverter
    {
        /// <summary>
        /// Delegates to this class's three-argument Load and drops its operator group output
        /// through the _ discard. Callers get only the operator and that call's result code.
        /// </summary>
        UniLockDBResult IOperatorManipulator.Load(out DomOperator domOperator, long operatorId) => Load(out domOperator, out DomOperatorGroup _, operatorId);
        /// <summary>
        /// Passing a Guid instead of a long selects this overload, which throws; only the long id
        /// form loads an operator.
        /// </summary>
        UniLockDBResult IOperatorManipulator.Load(out DomOperator domOperator, Guid operatorId) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, Guid id, long? operatorGroupId, bool allowValidationExceptionsThrough) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Passes sessionInfo ahead of domOperator to match SaveResultFromEdit_Operator. operatorId
        /// is filled from the data service's out value.
        /// </summary>
        UniLockDBResult IOperatorManipulator.SaveInternal(out long operatorId, DomOperator domOperator, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => m_DataService.SaveResultFromEdit_Operator(out operatorId, sessionInfo, domOperator, saveToLog, showLog);
        UniLockDBResult IOperatorManipulator.Delete(long operatorId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.LoadAll(out List<DomOperator> operators) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Login-based loading throws, so the loginName, password and operatorGroupId arguments are
        /// never read.
        /// </summary>
        UniLockDBResult IOperatorManipulator.LoadFromLogin(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName, string password, OperatorAuthenticationType authType, long? operatorGroupId) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.LoadFromUserName(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.GetName(dbSessionInfo sessionInfo, out string operatorName) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.ChangePassword(string oldLoginName, string oldPassword, string newLoginName, string newPassword) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.DeleteInternal(long operatorId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.ResetAdminPassword() => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorManipulator.PerformSearch(string searchParam, out dbOIDDictionary searchResult) => throw ClientConverter.NotAvailable();
    }
}
