/*
 * Contract for storing SecurityTimetable records and answering questions about them. Callers can
 * save, load one or all, and delete by id. They can also list what uses a timetable, find
 * timetables that use a given shared exception or special day calendar, and run a text search. It
 * inherits IManipulatorNotifications. Every call returns a UniLockDBResult and passes data back
 * through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ISecurityLevelTimetableManipulator : IManipulatorNotifications
  {
    UniLockDBResult Save(SecurityTimetable securityTimetable, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    /// <summary>
    /// identificationField is typed object because it holds the value of whichever key uniqueField
    /// names; when uniqueField is omitted, the value is matched as a SecurityLevelTimetableOid.
    /// </summary>
    UniLockDBResult Load(out SecurityTimetable securityTimetable, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.SecurityLevelTimetableOid);
    UniLockDBResult LoadAll(out List<SecurityTimetable> securityTimetables);
    UniLockDBResult Delete(long securityTimetableId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.SecurityLevelTimetableOid);

    UniLockDBResult UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects);
    UniLockDBResult UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects);

    UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult);
  }
}
