/*
 * Contract for SpecialDayCalendar records. Callers can save and delete under a dbSessionInfo, load
 * one by a chosen unique field or load all, and count them. They can also read the period types of
 * one calendar, list what uses a calendar, and run a text search. It inherits
 * IManipulatorNotifications, and every call returns a UniLockDBResult with data coming back
 * through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ISpecialDayCalendarManipulator : IManipulatorNotifications
  {
    UniLockDBResult Save(SpecialDayCalendar specialDayCalendar, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult Delete(long specialDayCalendarId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult Load(out SpecialDayCalendar specialDayCalendar, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.SpecialDayCalendarOid);

    /// <summary>
    /// Hands back only a count through calendarCount, for callers that need no calendar objects.
    /// </summary>
    UniLockDBResult LoadNumberOfCalendars(out int calendarCount);
    UniLockDBResult LoadAll(out List<SpecialDayCalendar> specialDayCalendars);

    UniLockDBResult LoadPeriodTypes(long specialDayCalendarId, out List<SpecialDayCalendarPeriodType> periodTypes);
    UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.SpecialDayCalendarOid);

    UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult);
  }
}
