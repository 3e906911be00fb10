/*
 * Contract for dbSharedExceptionPeriod records. Callers can save and delete under a dbSessionInfo
 * and load one by a chosen unique field. They can also load all periods, or only active and future
 * ones, as dictionaries keyed by a long, and list the objects that use a period. It inherits
 * IManipulatorNotifications and adds its own SharedExceptionPeriodChanged event, which carries
 * only the OID.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ISharedExceptionPeriodManipulator : IManipulatorNotifications
  {
    /// <summary>
    /// A shared exception period was saved or deleted. Arg: its OID.
    /// </summary>
    event Action<long> SharedExceptionPeriodChanged;

    UniLockDBResult Save(dbSharedExceptionPeriod sharedException, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    
    /// <summary>
    /// When uniqueField is omitted, identificationField is matched as a
    /// SecurityLevelSharedExceptionSetOid.
    /// </summary>
    UniLockDBResult Load(out dbSharedExceptionPeriod sharedException, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.SecurityLevelSharedExceptionSetOid);
    UniLockDBResult LoadAll(out Dictionary<long, dbSharedExceptionPeriod> allExceptionPeriods);
    /// <summary>
    /// Takes the maxNumberOfPeriods limit as a plain int and fills a dictionary of the same shape
    /// that LoadAll returns.
    /// </summary>
    UniLockDBResult LoadActiveAndFutureExceptions(int maxNumberOfPeriods, out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions);

    UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField,  DaoUniqueField uniqueField = DaoUniqueField.SecurityLevelSharedExceptionSetOid);
    UniLockDBResult Delete(long securityLevelTimetableOid, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
  }
}
