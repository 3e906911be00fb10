/*
 * Adapts ISharedExceptionPeriodManipulator onto an IDataService given at construction. Each
 * supported save or load is forwarded to a single service call, and that call's UniLockDBResult is
 * returned unchanged. Saving writes the identifier the service produces back onto the entity
 * passed in, so the caller's object carries its OID afterwards. Loads pass the service's out
 * values straight through to the caller. LoadUsedBy, Delete and all four notification events throw
 * NotSupportedException.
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
    public class SharedExceptionPeriodConverter : ISharedExceptionPeriodManipulator
    {
        /// <summary>
        /// The forwarding methods use this service. It is set once in the constructor and nothing
        /// checks it for null, so a null service shows up as a NullReferenceException on the first
        /// forwarded call.
        /// </summary>
        private readonly IDataService m_DataService = null;

        public SharedExceptionPeriodConverter(IDataService dataService)
        {
            this.m_DataService = dataService;
        }

        /// <summary>
        /// The service reports the stored identifier through an out parameter. The two logging
        /// flags go through to it unchanged.
        /// </summary>
        public UniLockDBResult Save(dbSharedExceptionPeriod sharedException,
                                    dbSessionInfo sessionInfo,
                                    bool saveToLog = true, 
                                    bool showLog = true)
        {
            long oid;
            var dresult = this.m_DataService.SaveResultFromEdit_DeltUndtagelsesperiode(sessionInfo, 
                                                                                       sharedException, 
                                                                                       out oid,
                                                                                       saveToLog,
                                                                                       showLog);
            // The OID is overwritten whatever dresult reports, so callers should check the result
            // before trusting the new OID. A null sharedException throws here, after the service
            // call has returned.
            sharedException.OID = oid;
            return dresult;
        }

        /// <summary>
        /// The service takes the key first and the out parameter second, the reverse of this
        /// signature's order. uniqueField tells it which field identificationField is matched
        /// against.
        /// </summary>
        public UniLockDBResult Load(out dbSharedExceptionPeriod sharedException, 
                                    object identificationField, 
                                    DaoUniqueField uniqueField)
        {
            return this.m_DataService.LoadForEdit_DeltUndtagelsesperiode(identificationField, 
                                                                         out sharedException,
                                                                         uniqueField);        
        }

        /// <summary>
        /// Looks the period up by OID, such as the value an earlier Save wrote onto the entity.
        /// </summary>
        public UniLockDBResult Load(out dbSharedExceptionPeriod sharedException, long sharedExceptionOid)
        {
            return this.m_DataService.LoadDeltUndtagelsesPeriode(sharedExceptionOid, out sharedException);
        }

        public UniLockDBResult LoadAll(out Dictionary<long, dbSharedExceptionPeriod> allExceptionPeriods)
        {
           // The dictionary is handed over as the service builds it. Nothing here checks that its
           // long keys agree with each entry's OID.
           return this.m_DataService.LoadAllExceptionPeriods(out allExceptionPeriods);
        }

        public UniLockDBResult LoadActiveAndFutureExceptions(int maxNumberOfPeriods,
                                                             out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions)
        {
            // maxNumberOfPeriods is forwarded without any range check, so what zero or a negative
            // count does is up to the service.
            return this.m_DataService.LoadActiveAndFutureExceptions(maxNumberOfPeriods, out activeAndFutureExceptions);
        }

        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Name)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult Delete(long securityLevelTimetableOid, 
                                      dbSessionInfo sessionInfo,
                                      bool saveToLog = true,
                                      bool showLog = true)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// These events are implemented explicitly, so they are reachable only through an
        /// interface-typed reference. Any += or -= on them throws NotSupportedException.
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

        event Action<long> ISharedExceptionPeriodManipulator.SharedExceptionPeriodChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
