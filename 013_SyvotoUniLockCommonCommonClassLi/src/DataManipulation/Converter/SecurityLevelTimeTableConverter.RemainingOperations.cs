/*
 * Completes SecurityLevelTimeTableConverter's explicit interface implementations. The
 * ISecurityLevelTimetableManipulator methods all throw the exception returned by
 * ClientConverter.NotAvailable. The three IManipulatorNotifications events, by contrast, accept
 * handlers and ignore them.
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
    public partial class SecurityLevelTimeTableConverter
    {
        /// <summary>
        /// Throws for every combination of identificationField and uniqueField.
        /// </summary>
        UniLockDBResult ISecurityLevelTimetableManipulator.Load(out SecurityTimetable securityTimetable, object identificationField, DaoUniqueField uniqueField) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.LoadAll(out List<SecurityTimetable> securityTimetables) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.Delete(long securityTimetableId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects) => throw ClientConverter.NotAvailable();
        UniLockDBResult ISecurityLevelTimetableManipulator.PerformSearch(string searchParam, out dbOIDDictionary searchResult) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// The add and remove accessors are empty, so subscribing neither fails nor stores the
        /// handler, and this type never raises Created.
        /// </summary>
        event Action<long, Guid> IManipulatorNotifications.Created { add { } remove { } }
        /// <summary>
        /// As with Created, a handler attached to Updated is dropped and never called.
        /// </summary>
        event Action<long, Guid> IManipulatorNotifications.Updated { add { } remove { } }
        /// <summary>
        /// Unsubscribing is also a no-op, so removing a handler that was never kept does not throw.
        /// </summary>
        event Action<long, Guid> IManipulatorNotifications.Deleted { add { } remove { } }
    }
}
