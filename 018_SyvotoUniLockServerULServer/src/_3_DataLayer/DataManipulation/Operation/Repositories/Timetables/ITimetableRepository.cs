/*
 * Declares timetable persistence, lookup by a unique field, and search, plus dependency queries.
 * These find which objects refer to another timetable, a shared exception or a special day
 * calendar, and which timetables relate to a given one.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
  public interface ITimetableRepository : IObjectRepository
  {
    UniLockDBResult Save(Timetable timetable);
    UniLockDBResult Load(out Timetable timetable, long timetableId);
    UniLockDBResult GetObjectId(out long objectId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Name);
    /// <summary>
    /// The three queries here take the id of the referenced item and return the referencing objects
    /// in a dbOIDDictionary.
    /// </summary>
    UniLockDBResult UsingOtherTimetable(out dbOIDDictionary usedByObjects, long otherTimetableId);
    UniLockDBResult UsingSharedException(out dbOIDDictionary usedByObjects, long sharedExceptionId);
    UniLockDBResult UsingSpecialDayCalendar(out dbOIDDictionary usedByObjects, long specialDayCalendarId);
    /// <summary>
    /// This overload also takes a set of timetable ids and returns related-timetable records in a
    /// list instead of a dictionary.
    /// </summary>
    UniLockDBResult UsingOtherTimetable(out List<dbTimetableRelatedObjects> relatedTimetables, IEnumerable<long> availableTimetableIds, long otherTimetableId);
    /// <summary>
    /// This is the opposite direction: it lists timetables related to the given timetableId rather
    /// than those using another timetable.
    /// </summary>
    UniLockDBResult UsedByOtherTimetable(out List<dbTimetableRelatedObjects> relatedTimetables, long timetableId);
    Dictionary<long, string> PerformSearch(string searchParam);
  }
}
