/*
 * Stores timetables with their periods, exceptions and exception periods, and answers lookup,
 * usage, search and naming queries about them. Each method opens its own UniLockDataContext from
 * the injected factory and disposes it before returning, so only the four mappers outlive a call.
 * Save and Load convert between domain objects and entity rows through those mappers. Save does
 * not diff child rows: for an existing timetable it deletes them all and writes them again from
 * the domain object. Deletes use the Z.EntityFramework.Plus batch Delete, which runs its SQL at
 * once instead of waiting for SaveChanges.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    #region Using Namespaces...
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Data.Entity;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.Structs;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using ULServer._3_DataLayer.Factory;
    using Z.EntityFramework.Plus;
    using TimetableExceptionFunction = Syvoto.UniLock.Common.Types.DataContracts.Enums.TimetableFunction;
    #endregion Using Namespaces...

    public class TimetableRepository : ITimetableRepository
    {
        #region Instance Variables and Constructors...
        /// <summary>
        /// Supplies a new data context on every call; no context is kept between methods.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// The mappers are built once in the constructor and reused by every call. Save uses all
        /// four, while Load calls only the timetable mapper.
        /// </summary>
        private readonly ITimetableMapper m_TimetableMapper;
        private readonly ITimetablePeriodMapper m_PeriodMapper;
        private readonly ITimetableExceptionMapper m_ExceptionMapper;
        private readonly ITimetableExceptionPeriodMapper m_ExceptionPeriodMapper;

        public TimetableRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory is rejected here with ArgumentException, so later methods call it
            // without checking.
            if (databaseProvider == null) throw new ArgumentException("IDataLayerOperationFactory must be provided");
            this.m_DatabaseProvider = databaseProvider;
            this.m_TimetableMapper = new TimetableMapper();
            this.m_PeriodMapper = new TimetablePeriodMapper();
            this.m_ExceptionMapper = new TimetableExceptionMapper();
            this.m_ExceptionPeriodMapper = new TimetableExceptionPeriodMapper();
        }
        #endregion Instance Variables and Constructors...

        #region ITimetableRepository Members...

        /// <summary>
        /// Inserts or updates a timetable, then rebuilds its child rows. It returns OK whenever no
        /// exception is thrown, and it changes the passed object: it may set its Guid and the owner
        /// OIDs on its periods and exceptions.
        /// </summary>
        public UniLockDBResult Save(Timetable timetable)
        {
            efTimetables entityTimetable = null;
            // A new object with no Guid gets one here, before the database is touched, so the
            // caller's object holds the same Guid that is stored.
            bool isNewObject = timetable.IsNewObject();

            if (isNewObject && timetable.Guid == Guid.Empty)
            {
                timetable.Guid = Guid.NewGuid();
            }

            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                if (!isNewObject)
                {
                    // If the object is not new but no row has its OID, entityTimetable stays null
                    // and the insert branch below runs, so the timetable is stored under a freshly
                    // computed OID.
                    entityTimetable = ctx.Timetables.FirstOrDefault(t => t.OID == timetable.OID);
                }

                long nextOid;
                if (entityTimetable != null)
                {
                    // Update...
                    nextOid = entityTimetable.OID;
                    // Delete the old entities corresponding to the ones in the timetable object.

                    ctx.TimetablePeriods.Where(p => p.Timetable_OID == entityTimetable.OID).Delete();
                    // Exception periods are removed before exceptions. Like the period delete
                    // above, these batch deletes run at once, so the old children are gone before
                    // the new ones are added.
                    ctx.TimetableExceptionPeriods.Where(p => p.Timetable_OID == entityTimetable.OID).Delete();
                    ctx.TimetableExceptions.Where(p => p.Timetable_OID == entityTimetable.OID).Delete();   

                    ctx.SaveChanges();


                }
                else
                {
                    // Insert...
                    nextOid = 1 + (ctx.Timetables.Any() ? ctx.Timetables.Select(o => o.OID).Max() : UniLockOID.GetBaseOID(UniLockObjectType.TimeTable));

                    // nextOid comes from the unnumbered line above: one more than the largest OID
                    // in the table, or one more than the TimeTable base OID when the table is
                    // empty. For example, with a largest OID of 5000 the new row gets 5001. The
                    // entity stores it as int.
                    entityTimetable = new efTimetables { OID = (int)nextOid };
                    ctx.Timetables.Add(entityTimetable);
                }

                // The entity is tracked either as loaded or as added, so the values copied here
                // are written by the final SaveChanges in both cases.
                this.m_TimetableMapper.MapToEntityObject(timetable, entityTimetable);

                //Time Periods...


                foreach (TimetablePeriod period in timetable.TimePeriods)
                {
                    // Each period is stamped with the parent OID before mapping. A period for
                    // which the mapper returns null is not stored.
                    period.TimetableOid = nextOid;
                    var entityTimetablePeriod = this.m_PeriodMapper.MapToEntityObject(period);

                    if (entityTimetablePeriod != null)
                    {
                        ctx.TimetablePeriods.Add(entityTimetablePeriod);
                    }
                }

                //Exceptions...

                foreach (TimetableException exception in timetable.TimetableExceptions)
                {
                    // Only priorities 1 to 8 are stored. An exception with priority 0 or 9, for
                    // example, is dropped together with its periods, and no error is reported.
                    if (exception.Priority < 1 || exception.Priority > 8)
                    {
                        continue;
                    }

                    exception.TimeTableOid = nextOid;

                    // A non-shared exception with no periods gets one default dbException added
                    // and is marked inactive. This changes the caller's object, and the exception
                    // row is still written.
                    if (!exception.IsShared && !exception.ExceptionContainer.Elements.Any())                    
                    {
                        exception.ExceptionContainer.Add(new dbException());

                        exception.Active = false;
                    }

                    var entityException = this.m_ExceptionMapper.MapToEntityObject(exception);


                    if (entityException != null)
                    {
                        ctx.TimetableExceptions.Add(entityException);
                        // Shared exceptions store only the exception row. Period rows are written
                        // only for exceptions that own their periods.
                        if (!exception.IsShared)
                        {


                            // Periods are numbered from 1 in enumeration order, and only periods
                            // whose begin is before their end are counted. If the second of three
                            // periods has begin equal to end, the first and third get Priority 1
                            // and 2.
                            uint periodSequence = 1;
                            foreach (var period in exception.ExceptionContainer.Elements.Where(x => x.PeriodBegin < x.PeriodEnd))
                            {
                                period.OwnerOid = nextOid;
                                period.OwnerPriority = exception.Priority;
                                period.Priority = periodSequence++;

                                var entityExceptionPeriod = this.m_ExceptionPeriodMapper.MapToEntityObject(period);
                                if (entityExceptionPeriod != null)
                                {
                                    ctx.TimetableExceptionPeriods.Add(entityExceptionPeriod);
                                }
                            }
                        }
                    }
                }

              

                // A single SaveChanges writes the parent row and all new child rows. A failure
                // surfaces as an exception, not as a result code.
                ctx.SaveChanges();
                return UniLockDBResult.OK;
            }
        }
        /// <summary>
        /// Loads the timetable and its three child collections in one query without change
        /// tracking. It returns EmptyResultSet when no row matches or when the mapper yields null.
        /// </summary>
        public UniLockDBResult Load(out Timetable timetable, long timetableId)
        {
            timetable = null;
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var entityTimetable = ctx.Timetables
                                         .Include(t => t.TimetablePeriods)
                                         .Include(t => t.TimetableExceptions)
                                         .Include(t => t.TimetableExceptionPeriods)
                                         .AsNoTracking().FirstOrDefault(s => s.OID == timetableId);

                if (entityTimetable != null)
                {
                    timetable = this.m_TimetableMapper.MapToDomainObject(entityTimetable);
                }
            }

            if (timetable == null)
            {
                return UniLockDBResult.EmptyResultSet;
            }
            else
            {
                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Resolves an OID from an OID, a name or a Guid, depending on uniqueField. Any case that
        /// cannot be resolved returns NotFound with objectId set to 0.
        /// </summary>
        public UniLockDBResult GetObjectId(out long objectId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.NONE)
        {
            // Fast path: a long whose OID encodes the TimeTable type is returned as is, without
            // checking that such a row exists.
            if ((uniqueField == DaoUniqueField.NONE) && (identificationField is long))
            {
                long oid = (long)identificationField;
                if (UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.TimeTable)
                {
                    objectId = oid;
                    return UniLockDBResult.OK;
                }
            }

            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // A value of the wrong type for the chosen field, such as a Guid with UL_NAME,
                // skips the query and falls through to NotFound.
                if (uniqueField == DaoUniqueField.UL_NAME)
                {
                    if (identificationField is string)
                    {
                        var identificationName = identificationField as string;
                        var timetable = ctx.Timetables.FirstOrDefault(t => t.Name == identificationName);

                        if (timetable != null)
                        {
                            objectId = timetable.OID;
                            return UniLockDBResult.OK;
                        }
                    }
                }
                else if (uniqueField == DaoUniqueField.UL_GUID)
                {
                    if (identificationField is Guid)
                    {
                        var identificationGuid = (Guid)identificationField;
                        var timetable = ctx.Timetables.FirstOrDefault(t => t.Guid == identificationGuid);

                        if (timetable != null)
                        {
                            objectId = timetable.OID;
                            return UniLockDBResult.OK;
                        }
                    }
                }
            }

            objectId = 0;
            return UniLockDBResult.NotFound;
        }

        public UniLockDBResult UsingOtherTimetable(out dbOIDDictionary usedByObjects, long otherTimetableId) 
        {
            usedByObjects = new dbOIDDictionary();
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Lists timetables that have a SwitchToOtherTimetable exception pointing at
                // otherTimetableId, leaving that timetable out. Inactive exceptions count here,
                // unlike in the list overload. FunctionType and OtherTimetable_OID are fixed by
                // the filter, so Distinct leaves one row per timetable and the dictionary Add
                // meets no duplicate key.
                var results = (from t in ctx.Timetables
                              join e in ctx.TimetableExceptions
                              on t.OID equals e.Timetable_OID
                              where (t.OID != otherTimetableId && e.FunctionType == (Int32)TimetableExceptionFunction.SwitchToOtherTimetable && e.OtherTimetable_OID == otherTimetableId)
                              select new
                              {
                                  t.OID,
                                  t.Name,
                                  e.FunctionType,
                                  e.OtherTimetable_OID                                  
                              }).Distinct();
                foreach(var dictionaryItem in results)
                {
                    usedByObjects.Elements.Add(dictionaryItem.OID, dictionaryItem.Name);
                }
            }

            if (!usedByObjects.Elements.Any())
            {
                return UniLockDBResult.EmptyResultSet;
            }

            return UniLockDBResult.OK;
        }

        public UniLockDBResult UsingSharedException(out dbOIDDictionary usedByObjects, long sharedExceptionId)
        {
            usedByObjects = new dbOIDDictionary();
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Every projected row has the same SharedException_OID, so Distinct leaves one
                // entry per timetable even when it has several exceptions using the shared
                // exception.
                var results = (from t in ctx.Timetables
                               join e in ctx.TimetableExceptions
                               on t.OID equals e.Timetable_OID
                               where (e.SharedException_OID == sharedExceptionId)
                               select new
                               {
                                   t.OID,
                                   t.Name,
                                   e.SharedException_OID
                               }).Distinct();
                foreach (var dictionaryItem in results)
                {
                    usedByObjects.Elements.Add(dictionaryItem.OID, dictionaryItem.Name);
                }
            }

            if (!usedByObjects.Elements.Any())
            {
                return UniLockDBResult.EmptyResultSet;
            }

            return UniLockDBResult.OK;
        }

        public UniLockDBResult UsingSpecialDayCalendar(out dbOIDDictionary usedByObjects, long specialDayCalendarId)
        {
            usedByObjects = new dbOIDDictionary();
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Without a join each timetable appears at most once, so Distinct adds nothing to
                // the dictionary keys.
                var results = from t in ctx.Timetables
                               where t.SpecialDayCalendar_OID == specialDayCalendarId
                               select t;

                foreach (var dictionaryItem in results.Distinct())
                {
                    usedByObjects.Elements.Add(dictionaryItem.OID, dictionaryItem.Name);
                }
            }

            if (!usedByObjects.Elements.Any())
            {
                return UniLockDBResult.EmptyResultSet;
            }

            return UniLockDBResult.OK;
        }
        /// <summary>
        /// Like the dictionary overload, but it counts only active exceptions owned by timetables
        /// in availableTimetableIds, which is translated into an SQL IN list. An empty id list
        /// gives EmptyResultSet. Every projected column except OID and Name is fixed by the filter,
        /// so each timetable appears once.
        /// </summary>
        public UniLockDBResult UsingOtherTimetable(out List<dbTimetableRelatedObjects> relatedTimetables, IEnumerable<long> availableTimetableIds, long otherTimetableId)
        {
            relatedTimetables = new List<dbTimetableRelatedObjects>();
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var results = (from t in ctx.Timetables
                               join e in ctx.TimetableExceptions
                               on t.OID equals e.Timetable_OID
                               where (availableTimetableIds.Contains(e.Timetable_OID)
                                      && e.OtherTimetable_OID == otherTimetableId
                                      && e.Active
                                      && e.FunctionType == (Int32)TimetableExceptionFunction.SwitchToOtherTimetable)
                               select new
                               {
                                   t.OID,
                                   t.Name,
                                   e.Timetable_OID,
                                   e.Active,
                                   e.FunctionType,
                                   e.OtherTimetable_OID
                               }).Distinct();
                foreach (var dictionaryItem in results)
                {
                    dbTimetableRelatedObjects relatedTimetable = new dbTimetableRelatedObjects();
                    relatedTimetable.OID = dictionaryItem.OID;
                    relatedTimetable.Name = dictionaryItem.Name;
                    relatedTimetable.ObjectType = UniLockObjectType.TimeTable;
                    relatedTimetables.Add(relatedTimetable);
                }
            }

            if (!relatedTimetables.Any())
            {
                return UniLockDBResult.EmptyResultSet;
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// The reverse direction: it returns the timetables that timetableId switches to through
        /// active exceptions, by joining on OtherTimetable_OID instead of Timetable_OID.
        /// </summary>
        public UniLockDBResult UsedByOtherTimetable(out List<dbTimetableRelatedObjects> relatedTimetables, long timetableId)
        {
            relatedTimetables = new List<dbTimetableRelatedObjects>();
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var results = (from t in ctx.Timetables
                               join e in ctx.TimetableExceptions
                               on t.OID equals e.OtherTimetable_OID
                               where (e.Timetable_OID == timetableId
                                      && e.Active
                                      && e.FunctionType == (Int32)TimetableExceptionFunction.SwitchToOtherTimetable)
                               select new
                               {
                                   t.OID,
                                   t.Name,
                                   e.Timetable_OID,
                                   e.Active,
                                   e.FunctionType
                               }).Distinct();
                foreach (var dictionaryItem in results)
                {
                    dbTimetableRelatedObjects relatedTimetable = new dbTimetableRelatedObjects();
                    relatedTimetable.OID = dictionaryItem.OID;
                    relatedTimetable.Name = dictionaryItem.Name;
                    relatedTimetable.ObjectType = UniLockObjectType.TimeTable;
                    relatedTimetables.Add(relatedTimetable);
                }
            }

            if (!relatedTimetables.Any())
            {
                return UniLockDBResult.EmptyResultSet;
            }

            return UniLockDBResult.OK;
        }
        /// <summary>
        /// Matches searchParam as a substring of Name or Note in SQL, so case sensitivity follows
        /// the database collation. It returns an empty dictionary, not a result code, when nothing
        /// matches.
        /// </summary>
        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                return (from timetable in ctx.Timetables
                        where timetable.Name.Contains(searchParam) || timetable.Note.Contains(searchParam)
                        select timetable).
                        ToDictionary(k => k.OID, v => v.Name);
            }
        }

        public UniLockDBResult Delete(long oid)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Child rows are deleted first, each batch delete running as its own statement.
                // The result depends only on the timetable row count, so orphaned child rows are
                // removed even when the call returns NotFound.
                ctx.TimetablePeriods.Where(loc => loc.Timetable_OID == oid).Delete();
                ctx.TimetableExceptions.Where(loc => loc.Timetable_OID == oid).Delete();
                ctx.TimetableExceptionPeriods.Where(loc => loc.Timetable_OID == oid).Delete();
                int rowsAffected = ctx.Timetables.Where(loc => loc.OID == oid).Delete();
                return (rowsAffected > 0) ? UniLockDBResult.OK : UniLockDBResult.NotFound;
            }
        }

        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Reads every timetable. OIDs are unique keys, so ToDictionary receives no
                // duplicates.
                oidDictionary = new dbOIDDictionary(ctx.Timetables.ToDictionary(o => o.OID, o => o.Name));

                return (oidDictionary.Elements.Any()) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToDictionary throws ArgumentException if two rows share a Guid.
                guidDictionary = ctx.Timetables.ToDictionary(o => o.Guid, o => o.Name);

                return (guidDictionary.Any()) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList materialises the rows before the context is disposed, so the returned
                // sequence can be enumerated afterwards.
                identifierList =  (from x in ctx.Timetables select new ObjectIdentifiers{ Oid = x.OID, Name = x.Name, Guid = x.Guid }).ToList();

                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetName(out string name, long objectId)
        {
            name = string.Empty;

            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var entityTimetable = ctx.Timetables.FirstOrDefault(o => o.OID == objectId);

                if (entityTimetable != null)
                {
                    name = entityTimetable.Name;
                }
            }

            // An existing row with an empty name gives the same EmptyResultSet as a missing row.
            return !string.IsNullOrEmpty(name) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult IsNameValid(long objectId, string name)
        {
            // A null or empty name is rejected before any query.
            if (string.IsNullOrEmpty(name))
            {
                return UniLockDBResult.NameEmpty;
            }
            
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // An objectId of 0 marks an unsaved timetable, so any row with this name is a
                // conflict.
                if (objectId == 0 && ctx.Timetables.Any(o => o.Name == name))
                {
                    return UniLockDBResult.NotUnique;
                }

                // For a saved timetable only rows with other OIDs conflict. For example, if "Lab"
                // is held only by OID 42, then objectId 42 gets OK and objectId 17 gets NotUnique.
                // Names are compared in SQL, under the database collation.
                if (ctx.Timetables.Any(o => (o.OID != objectId) && (o.Name == name)))
                {
                    return UniLockDBResult.NotUnique;
                }
            }

            return UniLockDBResult.OK;
        }

        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (UniLockDataContext ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Returns OK even when the count is zero.
                objectCount = ctx.Timetables.Count();
                return UniLockDBResult.OK;
            }
        }

        #endregion
    }
}
