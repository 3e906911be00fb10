/*
 * Completes OperatorGroupConverter's explicit IOperatorGroupManipulator implementation, in which
 * exactly one member does work. LoadOperatorGroup with a long id forwards to
 * m_DataService.LoadForEdit_OperatorGroup. Every other member throws the exception from
 * ClientConverter.NotAvailable, including the Load overloads that take the same arguments.
 */
using System.Collections.Generic;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class OperatorGroupConverter
    {
        UniLockDBResult IOperatorGroupManipulator.DeleteInternal(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.Delete(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Takes the same long id as the working LoadOperatorGroup overload but throws. Callers
        /// have to use that method name to get a group.
        /// </summary>
        UniLockDBResult IOperatorGroupManipulator.Load(out DomOperatorGroup operatorGroup, long operatorGroupId) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.LoadUsedBy(out UsedByObjects usedByObjects, long operatorGroupId) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.LoadOperatorGroup(out DomOperatorGroup operatorGroup, Guid operatorGroupId) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// The id moves in front of the out group because LoadForEdit_OperatorGroup takes it first;
        /// its result code is returned unchanged.
        /// </summary>
        UniLockDBResult IOperatorGroupManipulator.LoadOperatorGroup(out DomOperatorGroup operatorGroup, long operatorGroupId) => m_DataService.LoadForEdit_OperatorGroup(operatorGroupId, out operatorGroup);
        /// <summary>
        /// A Guid id throws here, just as it does in LoadOperatorGroup.
        /// </summary>
        UniLockDBResult IOperatorGroupManipulator.Load(out DomOperatorGroup operatorGroup, Guid operatorGroupId) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.SaveInternal(DomOperatorGroup operatorGroup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.LoadAll(out List<DomOperatorGroup> operatorGroups) => throw ClientConverter.NotAvailable();
        UniLockDBResult IOperatorGroupManipulator.PerformSearch(string searchParam, out dbOIDDictionary searchResult) => throw ClientConverter.NotAvailable();
    }
}
