/*
 * Stores, reads, looks up and deletes security timetables through Entity Framework, turning domain
 * objects into database entities and back with four mappers. Each public method opens its own data
 * context from the injected factory and disposes it before returning. A timetable is saved as one
 * parent row plus child rows for levels, exceptions and exception periods, all keyed by the
 * timetable OID. On update, the children are removed and rebuilt from the domain object. Bulk
 * deletes come from Z.EntityFramework.Plus, while the rest is ordinary Entity Framework queries.
 * Most methods report their outcome as a UniLockDBResult and pass data back through out
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SLDataContracts = Syvoto.UniLock.Common.Types.DataContracts;
using SLEnums = Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Repository for security timetables; all database access goes through contexts created per
    /// call, so no entity stays tracked between method calls.
    /// </summary>
    public class SecurityTimetableRepository : ISecurityTimetableRepository
    {
        #region Private Fields

        /// <summary>
        /// Only the factory is injected; it supplies a fresh data context on every call, and each
        /// method disposes that context before returning.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// The mappers are created here rather than injected and are shared by every call on this
        /// instance.
        /// </summary>
        private readonly ISecurityTimetableMapper m_SecurityTimetableMapper;
        private readonly ISecurityTimetableLevelMapper m_LevelMapper;
        private readonly ISecurityTimetableExceptionMapper m_ExceptionMapper;
        private readonly ISecurityTimetableExceptionPeriodMapper m_ExceptionPeriodMapper;

        #endregion Private Fields

        #region Public Constructors

        public SecurityTimetableRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A missing factory stops construction at once, so no method later has to check for
            // it.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentException("IDataLayerOperationFactory must be provided");
            m_SecurityTimetableMapper = new SecurityTimetableMapper();
            m_LevelMapper = new SecurityTimetableLevelMapper();
            m_ExceptionMapper = new SecurityTimetableExceptionMapper();
            m_ExceptionPeriodMapper = new SecurityTimetableExceptionPeriodMapper();
        }

        #endregion Public Constructors

        #region IObjectRepository Members

        public UniLockDBResult Save(SLDataContracts.DAO.SecurityTimetable securityTimetable)
        {
            efSecurityTimetables efSecurityTimetable = null;
            // Whether the object counts as new is decided before the context opens; a missing Guid
            // is filled in only for new objects, and the caller's object keeps the generated
            // value.
            bool isNew = securityTimetable.IsNewObject();

            if (isNew && securityTimetable.Guid == Guid.Empty)
            {
                securityTimetable.Guid = Guid.NewGuid();
            }

            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                //If this is not a new securityTimetable, try to retrieve the old one
                if (!isNew)
                {
                    // For an existing object the OID looks up the stored row; if no row has that
                    // OID, the code falls through to the new-object branch and allocates a fresh
                    // OID instead of reusing the given one.
                    efSecurityTimetable = ctx.SecurityTimetables.FirstOrDefault(t => t.OID == securityTimetable.OID);
                }

                long securityTimetableId;
                //If old securityTimetable was found
                if (efSecurityTimetable != null)
                {
                    // The children are bulk-deleted straight in the database, so the levels,
                    // exceptions and periods rebuilt below fully replace the old ones rather than
                    // merging with them.
                    securityTimetableId = efSecurityTimetable.OID;
                    //Delete all levels, exception periods and exceptions of the old securityTimetable
                    ctx.SecurityTimetableLevels.Where(p => p.SecurityTimetable_OID == efSecurityTimetable.OID).Delete();
                    ctx.SecurityTimetableExceptionPeriods.Where(p => p.SecurityTimetable_OID == efSecurityTimetable.OID).Delete();
                    ctx.SecurityTimetableExceptions.Where(p => p.SecurityTimetable_OID == efSecurityTimetable.OID).Delete();

                    // Commits the deletions before the rebuilt children are added in the same
                    // context.
                    ctx.SaveChanges();
                }
                else
                {
                    //Set new OID for new securityTimetable
                    securityTimetableId = 1 + (ctx.SecurityTimetables.Any() ? ctx.SecurityTimetables.Select(o => o.OID).Max() : UniLockOID.GetBaseOID(SLEnums.UniLockObjectType.TimeTable));
                    //Create a new entity securityTimetable
                    efSecurityTimetable = new efSecurityTimetables { OID = (int)securityTimetableId };
                    //Mark entity object for adding on save
                    ctx.SecurityTimetables.Add(efSecurityTimetable);
                }

                //Map the rest of entity timetable object
                m_SecurityTimetableMapper.MapToEntityObject(securityTimetable, efSecurityTimetable);

                //Add SecurityTimetable levels
                foreach (var securityLevel in securityTimetable.SecurityLevels)
                {
                    // Each level is stamped with the parent OID before mapping, so levels pointing
                    // at another timetable are rewritten to this one; a null mapping result is
                    // skipped.
                    securityLevel.SecurityTimetableOid = securityTimetableId;
                    efSecurityTimetableLevels result = m_LevelMapper.MapToEntityObject(securityLevel);
                    if (result != null)
                    {
                        ctx.SecurityTimetableLevels.Add(result);
                    }
                }

                //Add SecurityTimetable exceptions and their periods
                foreach (var periodException in securityTimetable.SecurityTimetableExceptions)
                {
                    // Only exceptions with priority 1 to 8 inclusive are stored; any outside that
                    // range are dropped without error.
                    if (0 < periodException.Priority && periodException.Priority <= 8)
                    {
                        periodException.TimeTableOid = securityTimetableId;

                        // A non-shared exception with no elements gets one blank element and is
                        // switched inactive, so the mapper always has at least one element to work
                        // with.
                        if (!periodException.IsShared && !periodException.ExceptionContainer.Elements.Any())
                        {
                            periodException.ExceptionContainer.Add(new SLDataContracts.DAO.dbException());
                            periodException.Active = false;
                        }

                        var timetableExceptionResult = m_ExceptionMapper.MapToEntityObject(periodException);
                        if (timetableExceptionResult != null)
                        {
                            ctx.SecurityTimetableExceptions.Add(timetableExceptionResult);

                            if (!periodException.IsShared)
                            {
                                // Period numbering restarts at 1 for every exception and counts
                                // only kept elements; with three elements where the second has
                                // begin equal to end, the other two get priorities 1 and 2.
                                uint periodSequence = 1;
                                //remove exceptions where periodBegin == periodEnd as these represent 24 hr access when no start-end dates are selected
                                foreach (SLDataContracts.DAO.dbException exceptionElement in periodException.ExceptionContainer.Elements.Where(x => x.PeriodBegin < x.PeriodEnd))
                                {
                                    // Each period is linked to the timetable and to its owning
                                    // exception's priority, which is how stored periods are tied
                                    // back to their exception.
                                    exceptionElement.OwnerOid = securityTimetableId;
                                    exceptionElement.OwnerPriority = periodException.Priority;
                                    exceptionElement.Priority = periodSequence++;

                                    var timetableExceptionPeriodResult = m_ExceptionPeriodMapper.MapToEntityObject(exceptionElement);
                                    if (timetableExceptionPeriodResult != null)
                                    {
                                        ctx.SecurityTimetableExceptionPeriods.Add(timetableExceptionPeriodResult);
                                    }
                                }
                            }
                        }
                    }
                }

                //Save changes to database
                ctx.SaveChanges();
                // OK is returned only after the final commit; a database failure surfaces as an
                // exception, not as a result code.
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(out SLDataContracts.DAO.SecurityTimetable securityTimetable, long securityTimetableId)
        {
            securityTimetable = null;
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Loads the timetable together with all three child collections in one query
                // without tracking, since the entities are only read and mapped.
                var efSecurityTimetable = ctx.SecurityTimetables
                    .Include(t => t.SecurityTimetableLevels)
                    .Include(t => t.SecurityTimetableExceptions)
                    .Include(t => t.SecurityTimetableExceptionPeriods)
                    .AsNoTracking()
                    .FirstOrDefault(s => s.OID == securityTimetableId);

                if (efSecurityTimetable != null)
                {
                    securityTimetable = m_SecurityTimetableMapper.MapToDomainObject(efSecurityTimetable);
                }
            }

            // When no row matches, the out value stays null and EmptyResultSet is returned.
            return (securityTimetable == null) ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
        }

        public UniLockDBResult GetObjectId(out long objectId, object identificationField, SLEnums.DaoUniqueField uniqueField = 0)
        {
            // For an OID lookup, a long whose encoded type is TimeTable is returned as is, without
            // checking that such a row exists.
            if (uniqueField == SLEnums.DaoUniqueField.Oid && identificationField is long)
            {
                var localOID = (long)identificationField;
                if (UniLockOID.GetTypeFromOID(localOID) == SLEnums.UniLockObjectType.TimeTable)
                {
                    objectId = localOID;
                    return UniLockDBResult.OK;
                }
            }

            // An OID of another type, or a Name or Guid lookup with a value of the wrong runtime
            // type, finds nothing here and ends as NotFound with objectId set to 0.
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (uniqueField == SLEnums.DaoUniqueField.Name)
                {
                    if (identificationField is string identificationName)
                    {
                        // Name lookup is an exact match and returns the first matching row.
                        var securityTimetableVar = ctx.SecurityTimetables.FirstOrDefault(t => t.Name == identificationName);
                        if (securityTimetableVar != null)
                        {
                            objectId = securityTimetableVar.OID;
                            return UniLockDBResult.OK;
                        }
                    }
                }
                else if (uniqueField == SLEnums.DaoUniqueField.Guid)
                {
                    if (identificationField is Guid)
                    {
                        var identificationGuid = (Guid)identificationField;
                        var securityTimetableVar = ctx.SecurityTimetables.FirstOrDefault(t => t.Guid == identificationGuid);
                        if (securityTimetableVar != null)
                        {
                            objectId = securityTimetableVar.OID;
                            return UniLockDBResult.OK;
                        }
                    }
                }
            }

            objectId = 0;
            return UniLockDBResult.NotFound;
        }

        public UniLockDBResult UsingOtherSecurityTimetable(out SLDataContracts.DAO.dbOIDDictionary usedByObjects,
                                                           long otherSecurityTimetableId)
        {
            usedByObjects = new SLDataContracts.DAO.dbOIDDictionary();
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Finds other timetables that have an exception of the other-timetable function
                // pointing at the given timetable; a timetable is never reported as using itself.
                foreach (var usedByObject in ctx.SecurityTimetables.Join(ctx.SecurityTimetableExceptions, s => s.OID, e => e.SecurityTimetable_OID,
                        (s, e) => new { s.OID, s.Name, e.FunctionType, e.OtherSecurityTimetable_OID })
                    .Where(o => o.OID != otherSecurityTimetableId &&
                                o.FunctionType == (byte)SLEnums.SecurityTimetableFunction.OtherTimetableValue &&
                                o.OtherSecurityTimetable_OID == otherSecurityTimetableId).Distinct())
                {
                    // The filter fixes the function type and target OID in the projection, so
                    // Distinct leaves one row per timetable even when several of its exceptions
                    // match.
                    usedByObjects.Elements.Add(usedByObject.OID, usedByObject.Name);
                }
            }

            return usedByObjects.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult UsingSharedException(out SLDataContracts.DAO.dbOIDDictionary usedByObjects,
            long sharedExceptionId)
        {
            usedByObjects = new SLDataContracts.DAO.dbOIDDictionary();
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Lists timetables having at least one exception that refers to the given shared
                // exception; every projected field except OID and name is fixed by the filter, so
                // Distinct gives one row per timetable.
                foreach (var usedByObject in ctx.SecurityTimetables.Join(ctx.SecurityTimetableExceptions, s => s.OID, e => e.SecurityTimetable_OID,
                        (s, e) => new { s.OID, s.Name, e.SharedException_OID })
                    .Where(o => o.SharedException_OID == sharedExceptionId).Distinct())
                {
                    usedByObjects.Elements.Add(usedByObject.OID, usedByObject.Name);
                }
            }

            return usedByObjects.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult UsingSpecialDayCalendar(out SLDataContracts.DAO.dbOIDDictionary usedByObjects, long specialDayCalendarId)
        {
            usedByObjects = new SLDataContracts.DAO.dbOIDDictionary();
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The calendar link is a column of the timetable row itself, so no join is needed
                // here.
                foreach (var securityTimetable in ctx.SecurityTimetables.Where(s => s.SpecialDayCalendar_OID == specialDayCalendarId).Distinct())
                {
                    usedByObjects.Elements.Add(securityTimetable.OID, securityTimetable.Name);
                }
            }

            return usedByObjects.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        /// <summary>
        /// Returns OID and name for timetables whose name or note contains the text; the match runs
        /// in the database, so its collation decides case handling.
        /// </summary>
        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                return ctx.SecurityTimetables.Where(x => x.Name.Contains(searchParam) || x.Note.Contains(searchParam)).ToDictionary(k => k.OID, v => v.Name);
            }
        }

        public UniLockDBResult Delete(long oid)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Child rows are bulk-deleted before the parent row, each as a separate statement.
                ctx.SecurityTimetableLevels.Where(loc => loc.SecurityTimetable_OID == oid).Delete();
                ctx.SecurityTimetableExceptions.Where(loc => loc.SecurityTimetable_OID == oid).Delete();
                ctx.SecurityTimetableExceptionPeriods.Where(loc => loc.SecurityTimetable_OID == oid).Delete();

                var rezult = ctx.SecurityTimetables.Where(loc => loc.OID == oid).Delete();
                // The result depends only on whether the parent row was removed; deleting children
                // of a missing OID still gives NotFound.
                return rezult > 0 ? UniLockDBResult.OK : UniLockDBResult.NotFound;
            }
        }

        public UniLockDBResult GetOidDictionary(out SLDataContracts.DAO.dbOIDDictionary oidDictionary)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Builds the OID-to-name map from every timetable row; an empty table gives
                // EmptyResultSet with an empty map rather than null.
                oidDictionary = new SLDataContracts.DAO.dbOIDDictionary(ctx.SecurityTimetables.ToDictionary(o => o.OID, o => o.Name));
                return oidDictionary.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The map is keyed by Guid, so every stored timetable needs a distinct Guid for
                // the call to succeed.
                guidDictionary = ctx.SecurityTimetables.ToDictionary(o => o.Guid, o => o.Name);
                return guidDictionary.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<SLDataContracts.Structs.ObjectIdentifiers> identifierList)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList runs the query while the context is still open, so the returned list
                // stays usable after disposal.
                identifierList = ctx.SecurityTimetables.Select(x => new SLDataContracts.Structs.ObjectIdentifiers
                {
                    Oid = x.OID,
                    Name = x.Name,
                    Guid = x.Guid
                }).ToList();

                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Gets name for timetable
        /// </summary>
        public UniLockDBResult GetName(out string name, long objectId)
        {
            name = string.Empty;
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                var securityTimetableVar = ctx.SecurityTimetables.FirstOrDefault(o => o.OID == objectId);
                if (securityTimetableVar != null)
                {
                    name = securityTimetableVar.Name;
                }
            }

            // A row whose name is empty is reported the same way as a missing row.
            return !string.IsNullOrEmpty(name) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult IsNameValid(long objectId, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return UniLockDBResult.NameEmpty;
            }

            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // An objectId of 0 stands for a not-yet-saved object, so any timetable with the
                // same name is a conflict; otherwise the object's own row is left out of the
                // check.
                if (objectId == 0)
                {
                    if (ctx.SecurityTimetables.Any(o => o.Name == name))
                    {
                        return UniLockDBResult.NotUnique;
                    }
                }

                if (ctx.SecurityTimetables.Any(o => o.OID != objectId && o.Name == name))
                {
                    return UniLockDBResult.NotUnique;
                }

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The count is returned with OK even when it is zero.
                objectCount = ctx.SecurityTimetables.Count();
                return UniLockDBResult.OK;
            }
        }
        #endregion IObjectRepository Members
    }
}
