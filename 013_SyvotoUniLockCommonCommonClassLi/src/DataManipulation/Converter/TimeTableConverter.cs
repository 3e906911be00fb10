/*
 * Implements ITimetableManipulator on top of an IDataService given at construction. Saving is the
 * only supported path, offered in two forms: without and with a table number. Both copy the
 * service-assigned identifier back onto the timetable. Every other operation and all three
 * notification events throw NotSupportedException.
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
    public class TimeTableConverter : ITimetableManipulator
    {
        /// <summary>
        /// This field is set once by the constructor and not checked for null. Both Save overloads
        /// call through it.
        /// </summary>
        private readonly IDataService m_DataService;
        public TimeTableConverter(IDataService dataService)
        {
            this.m_DataService = dataService;
        }

        /// <summary>
        /// These are explicit interface implementations, so they are reachable only via an
        /// interface reference. Adding or removing a handler throws NotSupportedException.
        /// </summary>
        event Action<long, Guid> IManipulatorNotifications.Created
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        event Action<long, Guid> IManipulatorNotifications.Updated
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        event Action<long, Guid> IManipulatorNotifications.Deleted
        {
            add { throw new System.NotSupportedException(); }
            remove { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// Only the session, the timetable and the out identifier are handed to the service here.
        /// saveToLog and showLog are accepted but not passed on.
        /// </summary>
        public UniLockDBResult Save(Timetable timetable, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            long oid;
            var dresult = this.m_DataService.SaveResultFromEdit_TimeTable(sessionInfo, timetable, out oid);
            // OID is overwritten regardless of dresult. Check the result before relying on it. A
            // null timetable throws here after the service call has completed.
            timetable.OID = oid;
            return dresult;
        }

        /// <summary>
        /// timetableIndex is a byte, limiting it to 0–255. It goes to the service unchanged,
        /// together with both logging flags.
        /// </summary>
        public UniLockDBResult Save(Timetable timetable, byte timetableIndex, dbSessionInfo sessionInfo, bool saveToLog = true,
                                    bool showLog = true)
        {
            long oid;
            var dresult = this.m_DataService.SaveResultFromEdit_TimeTableWithTableNumber(sessionInfo, timetable, timetableIndex, out oid, saveToLog, showLog);
            // As in the other overload, the service's identifier replaces the timetable's OID even
            // when the result reports a problem.
            timetable.OID = oid;
            return dresult;
        }


        public UniLockDBResult Load(out Timetable timetable, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Name)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult Delete(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult LoadAll(out List<Timetable> timeTables)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
        {
            throw new NotSupportedException();
        }
    }
}
