using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Repository Interface for Security Timetables, used to manage DAO converted
    /// to Entity Security Timetables
    /// </summary>
    public interface ISecurityTimetableRepository : IObjectRepository
    {
        /// <summary>
        /// Saves the Domain Security Timetable Object to the database
        /// </summary>
        UniLockDBResult Save(SecurityTimetable securityTimetable);

        /// <summary>
        /// Loads a Security Timetable from the database based on the security timetable id.
        /// </summary>
        UniLockDBResult Load(out SecurityTimetable securityTimetable, long securityTimetableId);

        /// <summary>
        /// Finds the object id based on the identification field.
        /// <para>Can find the object id as an unique number id (OID) or as an Guid</para>
        /// </summary>
        /// <param name="identificationField">Either an Guid or an Oid (unique number id (long))</param>
        /// <param name="uniqueField">If the identificationField is an unique, then set this field, else use default.</param>
        UniLockDBResult GetObjectId(out long objectId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Oid);

        /// <summary>
        /// Check whether any other Security Timetables are using this Security Timetable.
        /// </summary>
        UniLockDBResult UsingOtherSecurityTimetable(out dbOIDDictionary usedByObjects, long otherSecurityTimetableId);

        /// <summary>
        /// Check whether any shared exceptions are using this Security Timetable.
        /// </summary>
        UniLockDBResult UsingSharedException(out dbOIDDictionary usedByObjects, long sharedExceptionId);

        /// <summary>
        /// Check whether any special day calendars are using this Security Timetable.
        /// </summary>
        UniLockDBResult UsingSpecialDayCalendar(out dbOIDDictionary usedByObjects, long specialDayCalendarId);


        /// <summary>
        /// Performs a search using the supplied search parameters to find any security timetables that match 
        /// </summary>
        /// <param name="searchParam">The string to search with</param>
        /// <returns>Returns a Dictionary of OIDs and Names that match the search parameters</returns>
        Dictionary<long, string> PerformSearch(string searchParam);
    }
}
