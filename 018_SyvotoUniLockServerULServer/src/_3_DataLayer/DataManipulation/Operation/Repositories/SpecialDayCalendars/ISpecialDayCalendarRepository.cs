/*
 * Declares how special day calendars are saved, loaded by id, searched, and resolved to an id from
 * an identifying value. Results come back as a UniLockDBResult status, and the data comes back
 * through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
  public interface ISpecialDayCalendarRepository : IObjectRepository
  {
    UniLockDBResult Save(SpecialDayCalendar specialDayCalendar);
    UniLockDBResult Load(out SpecialDayCalendar specialDayCalendar, long specialDayCalendarId);
    /// <summary>
    /// uniqueField picks which unique field identificationField is read as, and Name is used when
    /// the caller leaves it out.
    /// </summary>
    UniLockDBResult GetObjectId(out long objectId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Name);
    Dictionary<long, string> PerformSearch(string searchParam);
  }
}
