/*
 * Contract for Timetable records with the same calls as the security level timetable contract:
 * save, load by a chosen unique field or all, delete, list users, find users of a shared exception
 * or special day calendar, and search. It adds a Save overload that also takes a byte
 * timetableIndex. It inherits IManipulatorNotifications.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ITimetableManipulator  : IManipulatorNotifications
  {
    UniLockDBResult Save(Timetable timetable, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    UniLockDBResult Save(Timetable timetable, byte timetableIndex, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    /// <summary>
    /// When uniqueField is omitted, identificationField is matched as a TimetableOid.
    /// </summary>
    UniLockDBResult Load(out Timetable timetable, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.TimetableOid);
    UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.TimetableOid);
    UniLockDBResult Delete(long timetableId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult LoadAll(out List<Timetable> timeTables);

    UniLockDBResult UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects);
    UniLockDBResult UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects);

    UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult);
  }
}
