/*
 * Stores and queries special day calendars together with their period types and periods, opening a
 * new data context from the injected factory for each call. Save rewrites a calendar as a whole:
 * for an existing calendar it bulk-deletes the child period and period type rows and then
 * re-inserts them from the domain object; for a new one it assigns the next OID after the highest
 * existing one. Load reads a calendar with both child collections in one query and maps it through
 * the calendar mapper. The other methods check names and resolve OIDs, Guids, names and search
 * results, and report missing or empty results through UniLockDBResult codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Security;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;
using Data = Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    public class SpecialDayCalendarRepository : ISpecialDayCalendarRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// The three mappers are created in the constructor rather than injected, so each
        /// repository instance has its own.
        /// </summary>
        private readonly ISpecialDayCalendarMapper m_CalendarMapper;
        private readonly ISpecialDayCalendarPeriodTypeMapper m_PeriodTypeMapper;
        private readonly ISpecialDayCalendarPeriodMapper m_PeriodMapper;

        public SpecialDayCalendarRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory fails construction with ArgumentException instead of failing later on
            // first use.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentException("IDataLayerOperationFactory must be provided");
            m_CalendarMapper = new SpecialDayCalendarMapper();
            m_PeriodTypeMapper = new SpecialDayCalendarPeriodTypeMapper();
            m_PeriodMapper = new SpecialDayCalendarPeriodMapper();
        }

        /// <summary>
        /// An id of 0 marks a new calendar, which must not reuse any existing name; an existing
        /// calendar may keep its own name. For example, renaming calendar 5 to a name held by
        /// calendar 7 gives NotUnique.
        /// </summary>
        public UniLockDBResult IsNameValid(long specialDayCalendarId, string specialDayCalendarName)
        {
            // Null or empty names are rejected before the database is opened; whitespace-only
            // names are not caught here.
            if (string.IsNullOrEmpty(specialDayCalendarName))
            {
                return UniLockDBResult.NameEmpty;
            }

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (specialDayCalendarId == 0 && dbContext.SpecialDayCalendars.Any(o => o.Name == specialDayCalendarName))
                {
                    return UniLockDBResult.NotUnique;
                }

                if (dbContext.SpecialDayCalendars.Any(o => o.OID != specialDayCalendarId && o.Name == specialDayCalendarName))
                {
                    return UniLockDBResult.NotUnique;
                }
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Counts every calendar in the table, with no filter.
                objectCount = dbContext.SpecialDayCalendars.Count();
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Save(SpecialDayCalendar specialDayCalendar)
        {
            Data.efSpecialDayCalendars efSpecialDayCalendar = null;
            // A new calendar with no Guid gets one here, written back to the caller's object,
            // before any database work.
            var isNewObject = specialDayCalendar.IsNewObject();
            if (isNewObject && specialDayCalendar.Guid == Guid.Empty)
            {
                specialDayCalendar.Guid = Guid.NewGuid();
            }

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (!isNewObject)
                {
                    // A tracked load; if no row matches a calendar that is not new, the code falls
                    // into the insert branch and assigns a fresh OID.
                    efSpecialDayCalendar = dbContext.SpecialDayCalendars.FirstOrDefault(t => t.OID == specialDayCalendar.OID);
                }

                long specialDayCalendarOid;

                // These batch deletes run in the database immediately, separately from the
                // SaveChanges below, so the old children are already gone if the later save fails.
                if (efSpecialDayCalendar != null)
                {
                    // update object
                    specialDayCalendarOid = efSpecialDayCalendar.OID;

                    // delete all periods and period types connected to the special day calendar
                    dbContext.SpecialDayCalendarPeriods
                        .Where(p => p.SpecialDayCalendar_OID == efSpecialDayCalendar.OID)
                        .Delete();

                    dbContext.SpecialDayCalendarPeriodTypes
                        .Where(t => t.SpecialDayCalendar_OID == efSpecialDayCalendar.OID)
                        .Delete();
                }
                else
                {
                    // save new object
                    specialDayCalendarOid = 1 + (dbContext.SpecialDayCalendars.Any() ? // ternary statement
                                                dbContext.SpecialDayCalendars.Select(o => o.OID).Max() :
                                            UniLockOID.GetBaseOID(UniLockObjectType.SpecialDayCalendar));

                    // The new OID above is the highest existing OID plus 1, or the type's base OID
                    // plus 1 when the table is empty; for example, with the highest OID at base+4
                    // the new calendar gets base+5.
                    efSpecialDayCalendar = new Data.efSpecialDayCalendars { OID = specialDayCalendarOid };
                    dbContext.SpecialDayCalendars.Add(efSpecialDayCalendar);
                }

                // Copies the calendar's own fields onto the tracked entity in place, for both new
                // and updated rows.
                m_CalendarMapper.MapToEntityObject(specialDayCalendar, efSpecialDayCalendar);

                foreach (SpecialDayCalendarPeriodType periodType in specialDayCalendar.PeriodTypes)
                {
                    // Sets the parent OID on the caller's domain object before mapping, so the
                    // child row links to the calendar, including one that was just given a new
                    // OID.
                    periodType.SpecialDayCalendarOid = specialDayCalendarOid;
                    Data.efSpecialDayCalendarPeriodTypes efPeriodType = m_PeriodTypeMapper.MapToEntityObject(periodType);
                    // A null mapping result is skipped without any error.
                    if (efPeriodType != null)
                    {
                        dbContext.SpecialDayCalendarPeriodTypes.Add(efPeriodType);
                    }
                }

                foreach (SpecialDayCalendarPeriod period in specialDayCalendar.Periods)
                {
                    period.SpecialDayCalendarOid = specialDayCalendarOid;
                    Data.efSpecialDayCalendarPeriods efPeriod = m_PeriodMapper.MapToEntityObject(period);
                    if (efPeriod != null)
                    {
                        dbContext.SpecialDayCalendarPeriods.Add(efPeriod);
                    }
                }

                // One save inserts or updates the calendar and adds all of its children.
                dbContext.SaveChanges();

                // Always returns OK; failures surface only as exceptions.
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Delete(long oid)
        {
            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {

                // delete period and period types
                dbContext.SpecialDayCalendarPeriods.Where(loc => loc.SpecialDayCalendar_OID == oid)
                                                           .Delete();
                // Child rows are removed before the calendar itself, each as an immediate batch
                // delete; they are cleared even when no calendar with this OID exists.
                dbContext.SpecialDayCalendarPeriodTypes.Where(loc => loc.SpecialDayCalendar_OID == oid)
                                                           .Delete();

                // delete actual special day calendar
                int count = dbContext.SpecialDayCalendars.Where(loc => loc.OID == oid).Delete();
                // Only the count of deleted calendar rows decides between OK and NotFound.
                return (count > 0 ? UniLockDBResult.OK : UniLockDBResult.NotFound);
            }
        }

        public UniLockDBResult Load(out SpecialDayCalendar specialDayCalendar, long specialDayCalendarId)
        {
            specialDayCalendar = null;

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Both child collections are loaded in the same query, and the result is
                // untracked, so the mapper can read them after the context is disposed.
                Data.efSpecialDayCalendars efSpecialDayCalendar = dbContext.SpecialDayCalendars
                    .Include(c => c.SpecialDayCalendarPeriodTypes)
                    .Include(c => c.SpecialDayCalendarPeriods)
                    .AsNoTracking()
                    .FirstOrDefault(s => s.OID == specialDayCalendarId);

                if (efSpecialDayCalendar != null)
                {
                    specialDayCalendar = m_CalendarMapper.MapToDomainObject(efSpecialDayCalendar);
                }
            }

            // A missing calendar gives EmptyResultSet here, whereas Delete and GetObjectId report
            // NotFound.
            return specialDayCalendar != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult GetObjectId(out long objectId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.None)
        {
            // A long whose OID encodes the SpecialDayCalendar type is returned as is, without
            // checking that the row exists; other longs fall through and, with no unique field
            // set, end as NotFound.
            if (uniqueField == DaoUniqueField.None && identificationField is long)
            {
                var oidCheck = (long)identificationField;
                if (UniLockOID.GetTypeFromOID(oidCheck) == UniLockObjectType.SpecialDayCalendar)
                {
                    objectId = oidCheck;
                    return UniLockDBResult.OK;
                }
            }

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Only Name with a string value and Guid with a Guid value are looked up; any
                // other combination falls through to NotFound.
                if (uniqueField == DaoUniqueField.Name && identificationField is string identificationName)
                {
                    var specialDayCalendar = dbContext.SpecialDayCalendars.FirstOrDefault(t => t.Name == identificationName);
                    if (specialDayCalendar != null)
                    {
                        objectId = specialDayCalendar.OID;
                        return UniLockDBResult.OK;
                    }
                }
                else if (uniqueField == DaoUniqueField.Guid && identificationField is Guid identificationGuid)
                {
                    var specialDayCalendar = dbContext.SpecialDayCalendars.FirstOrDefault(t => t.Guid == identificationGuid);
                    if (specialDayCalendar != null)
                    {
                        objectId = specialDayCalendar.OID;
                        return UniLockDBResult.OK;
                    }
                }
            }

            // Reached when no row matches or the field and value types are not supported.
            objectId = 0;
            return UniLockDBResult.NotFound;
        }

        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Matches the search text anywhere in the name or the note and maps each matching
                // OID to its name.
                return dbContext.SpecialDayCalendars
                    .Where(x => x.Name.Contains(searchParam) || x.Note.Contains(searchParam))
                    .ToDictionary(k => k.OID, v => v.Name);
            }
        }

        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // An empty table gives an empty dictionary along with EmptyResultSet.
                oidDictionary = new dbOIDDictionary(dataContext.SpecialDayCalendars.ToDictionary(o => o.OID, o => o.Name));
                return oidDictionary.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Keys are Guids, so two calendars with the same Guid would make ToDictionary
                // throw.
                guidDictionary = dataContext.SpecialDayCalendars.ToDictionary(o => o.Guid, o => o.Name);
                return guidDictionary.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Projects only the three identifier columns and materializes them before the
                // context is disposed.
                identifierList = dataContext.SpecialDayCalendars
                .Select(x => new ObjectIdentifiers { Oid = x.OID, Name = x.Name, Guid = x.Guid }).ToList();
                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetName(out string name, long objectId)
        {
            name = string.Empty;
            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                var specialDayCalendar = dbContext.SpecialDayCalendars.FirstOrDefault(o => o.OID == objectId);
                if (specialDayCalendar != null)
                {
                    name = specialDayCalendar.Name;
                }
            }
            // Both a missing calendar and one with an empty name return EmptyResultSet.
            return string.IsNullOrEmpty(name) ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
        }
    }
}
