/*
 * Implements ISpecialDayCalendarManipulator by delegating to an IDataService handed in at
 * construction. Two operations reach the service: saving a calendar and loading a calendar's
 * period types. Save copies the identifier reported by the service back onto the calendar object.
 * The load result and its list are passed back to the caller untouched. The notification events
 * and the other loads, searches and deletion throw NotSupportedException.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public class SpecialDayCalenderConverter : ISpecialDayCalendarManipulator
    {
        /// <summary>
        /// This is the single dependency, assigned once in the constructor and never null-checked.
        /// The two forwarding methods dereference it directly.
        /// </summary>
        private readonly IDataService m_DataService;

        public SpecialDayCalenderConverter(IDataService dataService)
        {
            this.m_DataService = dataService;
        }

        /// <summary>
        /// Because the interface is implemented explicitly, these events can only be reached
        /// through an interface-typed reference. Subscribing or unsubscribing throws
        /// NotSupportedException.
        /// </summary>
        event Action<long, Guid> IManipulatorNotifications.Created
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event Action<long, Guid> IManipulatorNotifications.Updated
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event Action<long, Guid> IManipulatorNotifications.Deleted
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        public UniLockDBResult Save(SpecialDayCalendar specialDayCalendar,
                                    dbSessionInfo sessionInfo,
                                    bool saveToLog = true,
                                    bool showLog = true)
        {
            // The service must assign the out value, so oid always holds something after the call,
            // even if the save did not succeed.
            long oid;
            var dresult = this.m_DataService.SaveResultFromEdit_Specialdagskalender(sessionInfo,
                                                                                    specialDayCalendar, 
                                                                                    out oid,
                                                                                    saveToLog,
                                                                                    showLog);
            // The calendar's OID is replaced whatever dresult says, so callers should inspect the
            // result first. A null specialDayCalendar fails here with a NullReferenceException,
            // but only after the service has run.
            specialDayCalendar.OID = oid;
            return dresult;
        }

        public UniLockDBResult Delete(long specialDayCalendarId, 
                                      dbSessionInfo sessionInfo,
                                      bool saveToLog = true, 
                                      bool showLog = true)
        {
            throw new NotSupportedException();
        }

        public UniLockDBResult Load(out SpecialDayCalendar specialDayCalendar, 
                                    object identificationField, 
                                    DaoUniqueField uniqueField = DaoUniqueField.Name)
        {
            throw new NotSupportedException();
        }

        public UniLockDBResult LoadNumberOfCalendars(out int calendarCount)
        {
            throw new NotSupportedException();
        }

        public UniLockDBResult LoadAll(out List<SpecialDayCalendar> specialDayCalendars)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// specialDayCalendarId goes to the service unvalidated, and the list comes back exactly as
        /// the service produced it, so an unknown id behaves however the service decides.
        /// </summary>
        public UniLockDBResult LoadPeriodTypes(long specialDayCalendarId, 
                                               out List<SpecialDayCalendarPeriodType> periodTypes)
        {
            return this.m_DataService.LoadForEdit_SpecialDayCalendarPeriodTypes(specialDayCalendarId, out periodTypes);
        }

        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Name)
        {
            throw new NotSupportedException();
        }

        public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
        {
            throw new NotSupportedException();
        }
    }
}
