/*
 * Reads and writes person group memberships together with the exception list rows that belong to
 * each membership, using a fresh data context for each call. A membership's exceptions are linked
 * by person OID and membership priority. Writes map each domain membership into a container
 * holding the membership row and its exception rows, and reads go through one shared query that
 * joins them back. Bulk removals use the Z.EntityFramework.Plus batch Delete, which runs directly
 * in the database. Every public method returns OK or Error: a DataException becomes a traced
 * Error, argument checks throw, and other exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository
{
    public class PersonGroupMembershipRepository : IPersonGroupMembershipRepository
    {
        #region Private Fields

        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// Created once per repository and used by every method to convert between containers and
        /// domain memberships.
        /// </summary>
        private readonly PersonGroupMembershipMapper m_ObjectMapper;

        #endregion

        #region Public .ctor

        public PersonGroupMembershipRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null provider fails at construction instead of at the first database call.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
            m_ObjectMapper = new PersonGroupMembershipMapper();
        }

        #endregion

        #region Public Methods

        public UniLockDBResult SaveGroupMembershipsForPerson(List<PersonGroupMembership> personGroupMemberships, long personOid)
        {
            if (personGroupMemberships == null)
            {
                throw new ArgumentNullException(nameof(personGroupMemberships));
            }
            // Zero and negative person OIDs are rejected before any database work.
            if (personOid <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(personOid));
            }

            var returnValue = UniLockDBResult.OK;

            try
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Both deletes run at once as batch statements, separate from the SaveChanges
                    // below. Together with the adds, this replaces the person's full set of
                    // memberships and exceptions, so an empty list simply removes them all.
                    context.PersonGroupMembership.Where(pgm => pgm.Person_OID == personOid).Delete();
                    context.ExceptionList.Where(pgm => pgm.OwnerOid == personOid).Delete();

                    foreach (var membership in personGroupMemberships)
                    {
                        // The mapper yields the membership row and its exception rows as one
                        // container, so both are added together.
                        var efPersonGroupMembershipContainer = m_ObjectMapper.MapToEntityObject(membership);
                        context.PersonGroupMembership.Add(efPersonGroupMembershipContainer.PersonGroupMembership);
                        // Exception rows are added only when the mapper produced some.
                        if (efPersonGroupMembershipContainer.Exceptions.Any())
                        {
                            context.ExceptionList.AddRange(efPersonGroupMembershipContainer.Exceptions);
                        }
                    }

                    // One SaveChanges call persists all added memberships and exception rows.
                    context.SaveChanges();
                }
            }
            catch (DataException ex)
            {
                // The DataException is traced and turned into Error rather than rethrown.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                returnValue = UniLockDBResult.Error;
            }

            return returnValue;
        }

        /// <summary>
        /// Loads all person group memberships.
        /// </summary>
        public UniLockDBResult LoadAllGroupMemberships(out List<PersonGroupMembership> personGroupMemberships)
        {
            var returnValue = UniLockDBResult.OK;

            // The list is assigned before the try, so the out parameter holds an empty list when
            // the query fails.
            personGroupMemberships = new List<PersonGroupMembership>();

            try
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // The query is materialized inside the using block, because the context is
                    // disposed right after it.
                    var efPersonGroupMemberships = FullGroupMembershipQuery(context).ToList();

                    personGroupMemberships = efPersonGroupMemberships.Select(pgm => m_ObjectMapper.MapToDomainModel(pgm)).ToList();
                }
            }
            catch (DataException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                returnValue = UniLockDBResult.Error;
            }

            return returnValue;
        }

        public UniLockDBResult LoadGroupMembershipsByGroupId(out List<PersonGroupMembership> personGroupMemberships, long groupOid)
        {
            if (groupOid <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(groupOid));
            }

            var returnValue = UniLockDBResult.OK;

            personGroupMemberships = new List<PersonGroupMembership>();

            try
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // The filter is appended to the shared IQueryable, so it runs in the database
                    // rather than after loading every membership.
                    var efPersonGroupMemberships = FullGroupMembershipQuery(context)
                                                                  .Where(pgm => pgm.PersonGroupMembership.PersonGroup_OID == groupOid)
                                                                  .ToList();

                    personGroupMemberships = efPersonGroupMemberships.Select(pgm => m_ObjectMapper.MapToDomainModel(pgm)).ToList();
                }
            }
            catch (DataException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                returnValue = UniLockDBResult.Error;
            }

            return returnValue;
        }

        public UniLockDBResult LoadGroupMembershipsByPerson(out List<PersonGroupMembership> personGroupMemberships, long personOid)

        {
            if (personOid <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(personOid));
            }

            var returnValue = UniLockDBResult.OK;

            personGroupMemberships = new List<PersonGroupMembership>();

            try
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Same shared query as above, filtered on the person instead of the group.
                    // Results keep the ascending priority order.
                    var efPersonGroupMemberships = FullGroupMembershipQuery(context)
                                                                  .Where(pgm => pgm.PersonGroupMembership.Person_OID == personOid)
                                                                  .ToList();

                    personGroupMemberships = efPersonGroupMemberships.Select(pgm => m_ObjectMapper.MapToDomainModel(pgm)).ToList();
                }
            }
            catch (DataException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                returnValue = UniLockDBResult.Error;
            }

            return returnValue;
        }



        public UniLockDBResult DeletePersonGroupMemberships(List<PersonGroupMembership> personGroupMemberships)
        {
            if (personGroupMemberships == null)
            {
                throw new ArgumentNullException(nameof(personGroupMemberships));
            }

            var returnValue = UniLockDBResult.OK;

            try
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    foreach (var personGroupMembership in personGroupMemberships)
                    {
                        // Each entry removes its person/group membership row and the exception
                        // rows with the same person and priority. The entry's Priority must match
                        // the stored one for its exceptions to be found. Delete executes
                        // immediately, so no SaveChanges follows, and an empty list deletes
                        // nothing.
                        context.PersonGroupMembership.Where(pgm => personGroupMembership.PersonOid == pgm.Person_OID
                                                                   && personGroupMembership.GroupOid == pgm.PersonGroup_OID).Delete();
                        context.ExceptionList.Where(le => personGroupMembership.PersonOid == le.OwnerOid &&
                                                          personGroupMembership.Priority == le.OwnerPriority)
                                                          .Delete();
                    }
                }
            }
            catch (DataException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                returnValue = UniLockDBResult.Error;
            }

            return returnValue;
        }


        public UniLockDBResult AddNewPersonsToGroup(List<PersonGroupMembership> personGroupMemberships)
        {
            if (personGroupMemberships == null)
            {
                throw new ArgumentNullException(nameof(personGroupMemberships));
            }

            var returnValue = UniLockDBResult.OK;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The read of the current maxima and the inserts share one transaction, which is
                // committed only after SaveChanges succeeds.
                using (var transaction = context.Database.BeginTransaction())
                {
                    try
                    {
                        // This is a deferred query; it is translated into an IN list inside the
                        // dictionary query below.
                        var personIds = personGroupMemberships.Select(pgm => pgm.PersonOid);
                        // The maximum is read once before the loop and raised as entries are
                        // added, so two entries for the same person get distinct priorities.
                        var maxPriorityByPersonDictionary = context.PersonGroupMembership.Where(pgm => personIds.Contains(pgm.Person_OID))
                                                                                             .GroupBy(pgm => pgm.Person_OID)
                                                                                             .ToDictionary(g => g.Key, g => g.Max(pgm => pgm.Priority));

                        foreach (var personGroupMembership in personGroupMemberships)
                        {
                            int maxPriority;

                            // Example: a person whose highest stored priority is 2 gets 3 for the
                            // first new membership and 4 for a second one in the same call. A
                            // person without memberships starts at 0. Priority is written into the
                            // caller's object, so the caller sees the assigned value afterwards.
                            if (maxPriorityByPersonDictionary.TryGetValue((int)personGroupMembership.PersonOid, out maxPriority))
                            {
                                personGroupMembership.Priority = maxPriority + 1;
                            }
                            else
                            {
                                personGroupMembership.Priority = 0;
                            }
                            maxPriorityByPersonDictionary[(int)personGroupMembership.PersonOid] = personGroupMembership.Priority;

                            // Mapping happens only after Priority is set, so the container is
                            // built from the final priority.
                            var efPersonGroupMembershipContainer = m_ObjectMapper.MapToEntityObject(personGroupMembership);
                            context.PersonGroupMembership.Add(efPersonGroupMembershipContainer.PersonGroupMembership);
                            if (efPersonGroupMembershipContainer.Exceptions.Any())
                            {
                                context.ExceptionList.AddRange(efPersonGroupMembershipContainer.Exceptions);
                            }
                        }

                        context.SaveChanges();
                        transaction.Commit();
                    }
                    catch (DataException ex)
                    {
                        // On a DataException nothing from this call stays in the database, because
                        // the transaction is rolled back before Error is returned.
                        transaction.Rollback();
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
                        returnValue = UniLockDBResult.Error;
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Joins each membership with its exception rows on the pair (person OID, priority). The
        /// anonymous key types must have the same property names and types on both sides for the
        /// join to compile. Rows are read without tracking, the result stays an IQueryable so
        /// callers can add filters before it runs, and rows are ordered by ascending priority.
        /// </summary>
        private static IQueryable<efPersonGroupMembershipContainer> FullGroupMembershipQuery(UniLockDataContext context)
        {
            return context.PersonGroupMembership.AsNoTracking()
                                                .GroupJoin(context.ExceptionList, 
                                                    pgm => new { I = pgm.Person_OID, P = pgm.Priority }, 
                                                    ex => new { I = ex.OwnerOid, P = ex.OwnerPriority },
                                                    (pgm, ex) => new efPersonGroupMembershipContainer
                                                                                    {
                                                                                        PersonGroupMembership = pgm,
                                                                                        PersonGroupName = pgm.PersonGrupper.Navn,
                                                                                        PersonGroupGuid = pgm.PersonGrupper.Guid,
                                                                                        Exceptions = ex
                                                                                    })
                                                                     .OrderBy(pgm => pgm.PersonGroupMembership.Priority);
        }

        /// <summary>
        /// Carries one membership row, its group's name and Guid, and its exception rows between
        /// the queries and the mapper. The defaults keep every property non-null when an instance
        /// is built without setting them.
        /// </summary>
        public class efPersonGroupMembershipContainer
        {
            public string PersonGroupName { get; set; } = "";
            public Guid PersonGroupGuid { get; set; } = Guid.Empty;
            public efPersonGroupMembership PersonGroupMembership { get; set; } = new efPersonGroupMembership();
            public IEnumerable<efExceptionList> Exceptions { get; set; } = new List<efExceptionList>();
        }

        #endregion
    }
}
