/*
 * Reads and writes group access rights to control points, and looks up which persons, groups and
 * timetables are linked to a control point or timetable. Every method opens its own data context
 * from the injected factory inside a using block, runs its query, and disposes the context before
 * returning, so no entity or context outlives a call. Results go out through out parameters, and
 * the returned UniLockDBResult reports success or failure. Six methods catch DataException, trace
 * it and return Error. LoadPersonsWithDirectAccessToControlPoint rethrows instead, and
 * LoadAllPersonGroups catches DataManipulationException.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Group
{
    public class GroupRepository : IGroupRepository
    {
        /// <summary>
        /// The only state the repository keeps. Each method asks it for a fresh context, so calls
        /// share nothing else.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        /// <summary>
        /// The NotNull attribute is only an annotation; a null factory is stored as given and fails
        /// at the first method call.
        /// </summary>
        public GroupRepository(
            [NotNull] IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        /// <summary>
        /// On success the list holds one mapped entry per stored right of the group and may be
        /// empty. On DataException it is null.
        /// </summary>
        public UniLockDBResult LoadAccessRights(
            long groupOid,
            out List<dbGroupControlPointAccessRight> accessRights)
        {
            var retVal = UniLockDBResult.OK;

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Read without change tracking, since the entities are only mapped to domain
                    // objects and never saved back.
                    var entities = ctx.GroupDoorAccessRights
                        .AsNoTracking()
                        .Where(ar => ar.GroupOID == groupOid)
                        .ToList();

                    var dbMapper = new GroupControlPointAccessRightMapper();

                    accessRights = entities
                            .Select(right => dbMapper.MapToDomainModel(right))
                            .ToList();
                }
            }
            catch (DataException e)
            {
                // The out parameter must be set on every path; here null marks failure, while the
                // other loaders pre-create an empty list instead.
                accessRights = null;
                // Only the trace receives the exception text; the caller sees just the Error code.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        public UniLockDBResult DeleteAccessRights(long groupOid)
        {
            var retVal = UniLockDBResult.OK;

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Delete from Z.EntityFramework.Plus runs as a batch delete in the database,
                    // without loading entities or calling SaveChanges. Matching no rows still
                    // returns OK.
                    ctx.GroupDoorAccessRights
                        .Where(ar => ar.GroupOID == groupOid)
                        .Delete();
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        /// <summary>
        /// Makes the stored rights of the group match the given list: existing control points are
        /// updated, new ones added, and stored ones absent from the list removed. An empty list
        /// removes every stored right of the group.
        /// </summary>
        public UniLockDBResult SaveAccessRights(
            long groupOid,
            List<dbGroupControlPointAccessRight> controlPointAccessRights)
        {
            var retVal = UniLockDBResult.OK;

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var dbMapper = new GroupControlPointAccessRightMapper();

                    var entitiesToAdd = new List<efGroupDoorAccessRights>();
                    // This query is tracked, because the updates and removals below must be picked
                    // up by SaveChanges. ToDictionary throws ArgumentException on a repeated key,
                    // which the DataException handler does not catch.
                    var hashedEntities = ctx.GroupDoorAccessRights
                        .Where(ar => ar.GroupOID == groupOid)
                        .ToDictionary(ar => ar.ControlPointOID);

                    foreach (var dbaccessRight in controlPointAccessRights)
                    {
                        // Narrows the domain OID to int before looking it up among the stored
                        // entities.
                        var controlPointOid = (int)dbaccessRight.ControlPointOid;
                        // Example: stored control points {1, 2, 3} and input {2, 4}. Point 2 is
                        // found and updated, point 4 is not found and queued for adding, and 1 and
                        // 3 stay in the dictionary.
                        if (hashedEntities.TryGetValue(controlPointOid, out var entityObject))
                        {
                            dbMapper.UpdateEntityObject(entityObject, dbaccessRight);
                            // Removing the matched entry leaves the dictionary holding only stored
                            // rights that are missing from the input; these are deleted below.
                            hashedEntities.Remove(controlPointOid);
                        }
                        else
                        {
                            var newEntity = dbMapper.MapToEntityObject(dbaccessRight);
                            entitiesToAdd.Add(newEntity);
                        }
                    }

                    ctx.GroupDoorAccessRights.AddRange(entitiesToAdd);
                    // Whatever is left in the dictionary after the loop is what gets deleted, so
                    // this must run after the loop has finished.
                    ctx.GroupDoorAccessRights.RemoveRange(hashedEntities.Values);
                    // A single SaveChanges sends all updates, inserts and deletes from this call
                    // together.
                    ctx.SaveChanges();
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        public UniLockDBResult LoadGroupsUsedByControlPoint(
            long controlPointOid,
            out List<dbGroupControlPointAccessRight> groupsUsingControlPoint)
        {
            var retVal = UniLockDBResult.OK;
            // Created before the try, so the caller gets an empty list rather than null when Error
            // is returned.
            groupsUsingControlPoint = new List<dbGroupControlPointAccessRight>();

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var efGroupsUsingControlPoint = ctx.GroupDoorAccessRights
                        .AsNoTracking()
                        .Where(gar => gar.ControlPointOID == controlPointOid)
                        .ToList();

                    var dbMapper = new GroupControlPointAccessRightMapper();
                    groupsUsingControlPoint.AddRange(efGroupsUsingControlPoint
                                                        .Select(accessRight => dbMapper.MapToDomainModel(accessRight)));
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        public UniLockDBResult LoadPersonsWithDirectAccessToControlPoint(
            long controlPointOid,
            out List<dbPersonsAccessInfo> personsWithDirectAccess)
        {
            var retVal = UniLockDBResult.OK;
            // On the error path this method throws, so this pre-created list is only seen by the
            // caller on success.
            personsWithDirectAccess = new List<dbPersonsAccessInfo>();

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Inner join to persons. An access right whose PersonOID matches no person is
                    // dropped. The query runs later, when ToList is called.
                    var personsAccess = ctx.PersonDoorAccessRights
                        .Where(dar => dar.ControlPointOID == controlPointOid)
                        .Join(
                            ctx.Personer,
                            accessRight => accessRight.PersonOID,
                            person => person.OID,
                            (accessRight, person) => new
                            {
                                ControlPointOID = accessRight.ControlPointOID,
                                TimeTableOID = accessRight.TimeTableOID,
                                personName = person.Navn,
                                personOid = person.OID
                            });

                    // The timetables set is used only as the right side of the outer join below.
                    var personTimeTables = ctx.Timetables;

                    // GroupJoin followed by SelectMany with DefaultIfEmpty forms a left outer
                    // join. Each person row is kept even when its TimeTableOID matches no
                    // timetable; in that case tid is null. The rows are sorted by person name.
                    var all = personsAccess
                        .GroupJoin(
                            personTimeTables,
                            accessPerson => accessPerson.TimeTableOID,
                            timeTable => timeTable.OID,
                            (accessPerson, timeTable) => new
                            {
                                personOid = accessPerson.personOid,
                                personName = accessPerson.personName,
                                ControlPointOID = accessPerson.ControlPointOID,
                                TimeTableOID = accessPerson.TimeTableOID,
                                Timetables = timeTable
                            })
                        .SelectMany(
                            alt => alt.Timetables.DefaultIfEmpty(),
                            (alt, tidstabel) =>
                            new
                            {
                                allaccess = alt,
                                tid = tidstabel
                            })
                        .OrderBy(x => x.allaccess.personName)
                        .ToList();

                    foreach (var person in all)
                    {
                        var personInfo = new dbPersonsAccessInfo
                        {
                            Person_OID = person.allaccess.personOid,
                            Person_Name = person.allaccess.personName
                        };

                        // When a timetable matched, its OID and name are copied into the entry.
                        if (person.tid != null)
                        {
                            personInfo.Timetable_OID = person.tid.OID;
                            personInfo.Timetable_Name = person.tid.Name;
                        }
                        else
                        {
                            // When no timetable matched, a fixed OID and name are reported instead
                            // of leaving the fields empty.
                            personInfo.Timetable_OID = 1;
                            personInfo.Timetable_Name = "<Altid>";
                        }

                        personsWithDirectAccess.Add(personInfo);
                    }
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                // Unlike the sibling methods, the exception is rethrown, so whenever this method
                // returns normally retVal is OK.
                throw;
            }

            return retVal;
        }

        public UniLockDBResult LoadGroupsWithTimeTableRelatedToControlPoint(
            long controlPointOid,
            long timeTableOid,
            out List<dbTimetableRelatedObjects> relatedGroups)
        {
            var retVal = UniLockDBResult.OK;

            relatedGroups = new List<dbTimetableRelatedObjects>();

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Keeps rights that match both the control point and the timetable, then
                    // inner-joins them to groups. No Distinct is applied, so each matching right
                    // yields its own entry.
                    var groupTimeTables = ctx.GroupDoorAccessRights
                        .Where(x => x.ControlPointOID == controlPointOid && x.TimeTableOID == timeTableOid)
                        .Join(
                            ctx.PersonGroups,
                            ar => ar.GroupOID,
                            group => group.OID,
                            (ar, group) => new
                            {
                                groupOid = group.OID,
                                groupName = group.Navn
                            });

                    foreach (var group in groupTimeTables.ToList())
                    {
                        var relatedObject = new dbTimetableRelatedObjects();
                        // Each entry is tagged as a person group, so the caller can tell these
                        // objects from other kinds in a related-objects list.
                        relatedObject.ObjectType = UniLockObjectType.PERSONGROUPS;
                        relatedObject.OID = group.groupOid;
                        relatedObject.Name = group.groupName;
                        relatedGroups.Add(relatedObject);
                    }
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        public UniLockDBResult LoadGroupsUsingTimeTable(
            long timeTableOid,
            out dbOIDDictionary groups)
        {
            var retVal = UniLockDBResult.OK;
            groups = new dbOIDDictionary();

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Distinct on the (OID, Navn) pair collapses a group that uses the timetable
                    // at several control points into one row.
                    var groupsUsingTimeTable = ctx.GroupDoorAccessRights
                        .Where(x => x.TimeTableOID == timeTableOid)
                        .Join(
                            ctx.PersonGroups,
                            ar => ar.GroupOID,
                            group => group.OID,
                            (ar, group) => new
                            {
                                OID = group.OID,
                                Navn = group.Navn
                            })
                        .Distinct();

                    foreach (var group in groupsUsingTimeTable.ToList())
                    {
                        // Writing by key rather than adding means a repeated OID overwrites the
                        // earlier entry instead of failing.
                        groups.Elements[group.OID] = group.Navn;
                    }
                }
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }

        /// <summary>
        /// Returns every person group, mapped to domain objects. On error the list stays empty.
        /// </summary>
        public UniLockDBResult LoadAllPersonGroups(out List<dbPersonGruppe> list)
        {
            var retVal = UniLockDBResult.OK;
            list = new List<dbPersonGruppe>();

            try
            {
                using (var ctx = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Loads the whole table in one query; change tracking is left on even though
                    // nothing is saved.
                    var efPersonGroups = ctx.PersonGroups.ToList();
                    var dbMapper = new PersonGroupMapper();

                    list.AddRange(efPersonGroups.Select(efPersonGroup => dbMapper.MapToDomainModel(efPersonGroup)));
                }
            }
            catch (DataManipulationException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false, 2));
                retVal = UniLockDBResult.Error;
            }

            return retVal;
        }
    }
}
