/*
 * Reads and writes a person's access rights per control point, and lists persons by time table or
 * by creation time. Each call opens its own data context from the injected factory and disposes it
 * before returning. The out list or dictionary is created before any query runs, so a caller gets
 * an empty, non-null result when a method fails. Only DataManipulationException is caught; it is
 * traced and turned into UniLockDBResult.Error, and any other exception reaches the caller.
 * SaveDirectAccessRights compares one person's stored rows with the given list, then inserts,
 * updates and deletes in a single SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person
{
    public class PersonRepository : IPersonRepository
    {
        /// <summary>
        /// Factory for data contexts; every method asks it for a fresh context inside a using
        /// block, so no context is shared between calls.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public PersonRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        /// <summary>
        /// Load the following info for the person
        ///     Person rights registered directly on his/her profile
        /// </summary>
        public UniLockDBResult LoadDirectAccessRights(long personOid,
            out List<dbPersonDirectAccessRight> directAccessRights)
        {
            var dbResult = UniLockDBResult.OK;
            // Created before the query so the caller receives an empty list rather than null when
            // Error is returned.
            directAccessRights = new List<dbPersonDirectAccessRight>();
            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // AsNoTracking because these rows are only mapped to domain objects and never
                    // saved back through this context.
                    var efDbPersonDirectAccessRights =
                        database.PersonDoorAccessRights.AsNoTracking()
                            .Where(ar => ar.PersonOID == personOid)
                            .ToList();

                    var mapper = new PersonDirectAccessRightsMapper();

                    // One domain object per stored row, in the order the query returns them; a
                    // person with no rights yields an empty list and OK.
                    directAccessRights.AddRange(efDbPersonDirectAccessRights.Select(accessRight =>
                        mapper.MapToDomainModel(accessRight)));
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        public UniLockDBResult LoadAllDirectAccessRights(out List<dbPersonDirectAccessRight> directAccessRights)
        {
            var dbResult = UniLockDBResult.OK;
            directAccessRights = new List<dbPersonDirectAccessRight>();
            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Same mapping as LoadDirectAccessRights but with no person filter, so every
                    // row of the table is loaded into memory at once.
                    var efDbPersonDirectAccessRights =
                        database.PersonDoorAccessRights.AsNoTracking()
                            .ToList();

                    var mapper = new PersonDirectAccessRightsMapper();

                    directAccessRights.AddRange(efDbPersonDirectAccessRights.Select(accessRight =>
                        mapper.MapToDomainModel(accessRight)));
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        public UniLockDBResult SaveDirectAccessRights(long personOid,
            List<dbPersonDirectAccessRight> directAccessRights)
        {
            var dbResult = UniLockDBResult.OK;

            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var mapper = new PersonDirectAccessRightsMapper();
                    var efAccessRights = new List<efPersonDoorAccessRights>();

                    // Easier updating direct access rights- instead of deleting all and then setting all again
                    var efCurrentAccessRightsDictionary = database.PersonDoorAccessRights
                        .Where(ar => ar.PersonOID == personOid)
                        .ToDictionary(ar => ar.ControlPointOID);

                    // go threw the given check points and time schedules
                    foreach (var directAccessRight in directAccessRights)
                    {
                        var controlPointOid = (int) directAccessRight.ControlPointOid;

                        // Update 
                        if (efCurrentAccessRightsDictionary.TryGetValue(controlPointOid,
                            out var currentEfAccessRight))
                        {
                            mapper.UpdateEntityObject(currentEfAccessRight, directAccessRight);
                            // Removing the matched entry keeps it from being deleted by
                            // RemoveRange below.
                            efCurrentAccessRightsDictionary.Remove(controlPointOid);
                        }
                        else
                        {
                            var efPersonAccessRight = mapper.MapToEntityObject(directAccessRight);
                            efAccessRights.Add(efPersonAccessRight);
                        }
                    }

                    // Add new and remove the one that is not needed
                    database.PersonDoorAccessRights.AddRange(efAccessRights);
                    // Rows still in the dictionary had no counterpart in the input, so an empty
                    // input list deletes all of the person's direct rights.
                    database.PersonDoorAccessRights.RemoveRange(efCurrentAccessRightsDictionary.Values);

                    // Inserts, updates and deletes are committed together in this one call.
                    database.SaveChanges();
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        public UniLockDBResult LoadPersonsWithTimeTableRelatedToControlPoint(long controlPointOid, long timeTableOid,
            out List<dbTimetableRelatedObjects> relatedPersons)
        {
            var dbResult = UniLockDBResult.OK;
            relatedPersons = new List<dbTimetableRelatedObjects>();

            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Not executed yet; it is combined with the join below and runs once at
                    // ToList.
                    var accessRights = database.PersonDoorAccessRights.Where(x =>
                            x.ControlPointOID == controlPointOid && x.TimeTableOID == timeTableOid);

                    // No Distinct here, so a person appears once per matching access-right row.
                    var query = from ar in accessRights
                                join person in database.Personer on ar.PersonOID equals person.OID
                                select new {personOid = person.OID, Navn = person.Navn};

                    foreach (var person in query.ToList())
                    {
                        var relatedPerson = new dbTimetableRelatedObjects()
                        {
                            ObjectType = UniLockObjectType.Person,
                            OID = person.personOid,
                            Name = person.Navn
                        };
                        relatedPersons.Add(relatedPerson);
                    }
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        public UniLockDBResult LoadPersonsUsingTimeTable(long timeTableOid, out dbOIDDictionary persons)
        {
            var dbResult = UniLockDBResult.OK;
            persons = new dbOIDDictionary();
            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var accessRights = database.PersonDoorAccessRights.Where(x => x.TimeTableOID == timeTableOid);

                    // Distinct collapses a person who uses the time table on several control
                    // points into one row; the indexer assignment below would also overwrite a
                    // repeated OID rather than throw.
                    var query = (from ar in accessRights
                                join person in database.Personer on ar.PersonOID equals person.OID
                                select new {personOid = person.OID, Navn = person.Navn}).Distinct();


                    foreach (var person in query.ToList())
                    {
                        persons.Elements[person.personOid] = person.Navn;
                    }
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        public UniLockDBResult LoadPersonsByCreatedTime(DateTime? maxCreatedTime,
            out dbOIDDictionary persons)
        {
            var dbResult = UniLockDBResult.OK;
            persons = new dbOIDDictionary();
            try
            {
                using (var database = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // A null maxCreatedTime means no filter, so every person is returned.
                    IQueryable<efPersoner> personQuery = database.Personer;
                    if (maxCreatedTime != null)
                    {
                        // Keeps only persons created strictly before maxCreatedTime; a person
                        // created exactly at that time is excluded.
                        personQuery =
                            database.Personer.Where(p => p.Oprettet < maxCreatedTime);
                    }

                    // Only OID and Navn are selected, so just these two columns are read; OID is
                    // converted to long for the dictionary key.
                    var efDbPersons = personQuery.Select(p => new
                        {
                            p.OID,
                            p.Navn
                        })
                        .ToDictionary(p => (long) p.OID, p => p.Navn);

                    // Replaces the empty dictionary created above, and only after the query has
                    // succeeded.
                    persons = new dbOIDDictionary(efDbPersons);
                }
            }
            catch (DataManipulationException exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {exc}"));
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }
    }
}
