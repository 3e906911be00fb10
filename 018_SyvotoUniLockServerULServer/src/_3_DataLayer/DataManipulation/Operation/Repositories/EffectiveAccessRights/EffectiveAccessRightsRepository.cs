/*
 * Computes, diffs and stores which persons may pass which control points, with which timetable,
 * using Entity Framework queries over group memberships and direct door rights.
 * GetCalculatedRightsQuery does the core work. It takes raw group rights and direct rights and,
 * when the license check returns true, drops rights that fall in inactive exception or validity
 * periods. It then picks one timetable per person and control point and lets direct rights replace
 * group rights. The loaders build those raw queries per control point or per person and feed them
 * in. The diff, delete-mark and bulk save methods compare the result with stored
 * EffektiveAdgangsRettigheder rows and write the changes. Each public method opens and disposes
 * its own data context, so calls share no state beyond the factory.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

using EntityFramework.Utilities;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights
{
    public class EffectiveAccessRightsRepository : IEffectiveAccessRightsRepository
    {
        /// <summary>
        /// Source of a fresh data context for each call; every method wraps it in a using block, so
        /// no context outlives a method.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public EffectiveAccessRightsRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory is rejected here, so later methods never need to check it.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
        }

        #region Klient Access

        /// <summary>
        /// Load all persons and keys that have access to a specific ControlPoint
        /// </summary>
        /// <param name="controlPointOid"></param>
        /// <param name="personAccess"></param>
        /// <param name="keyAccess"></param>
        /// <returns></returns>
        public UniLockDBResult LoadPersonAndKeyAccessForControlPoint(long controlPointOid, out List<PersonAccess> personAccess, out List<KeyAccess> keyAccess)
        {
            // This method never returns anything but OK; failures surface as exceptions from the
            // queries.
            UniLockDBResult result = UniLockDBResult.OK;
            keyAccess = new List<KeyAccess>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // True whenever HasPermissionTo returns true; in that case persons whose rights
                // are removed by the period filters are reported with Valid false rather than left
                // out.
                bool licenseInvalid = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.EnableEffectiveAccessRightsCalculation, false);

                //add all to list of valid people access
                var persons = new Dictionary<long, PersonAccess>();
                // Passing true skips the period filters, so every calculated right for the control
                // point is listed first; the filtered run below only downgrades entries to
                // invalid.
                foreach (var x in GetCalculatedRightsForControlPointQuery(controlPointOid, context, true).ToList())
                {
                    var personAcc = new PersonAccess()
                    {
                        PersonOid = x.PersonOid,
                        TimeTabelOid = x.TidstabelOid ?? 1L,
                        Valid = true
                    };
                    // The indexer overwrites instead of throwing, so if a person appears twice the
                    // last row wins.
                    persons[personAcc.PersonOid] = personAcc;
                }

                if (licenseInvalid)
                {
                    //If license invalid, the inactive Persons and Groups must not be returned and hence must not be permitted.
                    var inactiveRights = GetCalculatedRightsForControlPointQuery(controlPointOid, context, false)
                        .ToDictionary(x => x.PersonOid);
                    foreach (var person in persons.Values)
                    {
                        if (!inactiveRights.ContainsKey(person.PersonOid))
                        {
                            person.Valid = false;
                        }
                    }
                }


                // All persons, active keys and timetables are loaded once into memory, so the loop
                // below does lookups instead of one query per person.
                var allPersons = context.Personer.AsNoTracking().ToDictionary(x => x.OID);
                // A key counts as active only when Aktiv is explicitly true; null and false are
                // both excluded. Keys are grouped by owner, so one person can have several.
                var allKeys = context.AccessKey.AsNoTracking().Where(x => x.Aktiv != null && (bool)x.Aktiv)
                    .ToLookup(x => x.NoegleEjer_OID);
                var alltimetables = context.Timetables.AsNoTracking().ToDictionary(x => x.OID);

                foreach (PersonAccess access in persons.Values)
                {
                    // A right whose person row is missing keeps a null name and the default PIN
                    // code, but is still returned.
                    if (allPersons.TryGetValue((int)access.PersonOid, out var person))
                    {
                        access.PersonName = person.Navn;
                        // The PIN stays 0 unless PINKodeAktiv is true and PINKode has a value, so
                        // a disabled or empty PIN is sent as 0.
                        access.PinCode = 0;

                        if (person.PINKodeAktiv != null)
                        {
                            if (person.PINKodeAktiv.Value)
                            {
                                if (person.PINKode != null)
                                {
                                    access.PinCode = (ushort)person.PINKode.Value;
                                }
                            }
                        }
                    }

                    //Add 'always' or unknown to timetable. This can be confusing. The result is to send '<Unknown timetable>' to the controlpoint which
                    //of course does no good and only confuses.
                    if (access.TimeTabelOid == 1L)
                    {
                        // Timetable OID 1 is also what a null TidstabelOid was mapped to above, so
                        // a right without a timetable gets this name.
                        access.TimeTableName = "<Altid>";
                    }
                    else
                    {
                        // Any other OID not found in the Timetables table gets the placeholder
                        // name in the else branch.
                        if (alltimetables.TryGetValue((int)access.TimeTabelOid, out efTimetables tt))
                        {
                            access.TimeTableName = tt.Name;
                        }
                        else
                        {
                            access.TimeTableName = "<Ukendt tidstabel>";
                        }
                    }

                    // Example: person 12 with no active key keeps their name and timetable but is
                    // sent with Valid false.
                    if (!allKeys.Contains((int)access.PersonOid))
                    {
                        //Persons without an active key are not valid.
                        access.Valid = false;
                    }
                }

                //Add keys to persons
                foreach (IGrouping<int?, efNoegler> grp in allKeys)
                {
                    // Groups whose owner is null are skipped, and keys of persons without a
                    // calculated right are dropped, so only keys of listed persons are returned.
                    List<efNoegler> elements = grp.ToList();

                    if (grp.Key != null)
                    {
                        if (persons.TryGetValue(grp.Key.Value, out PersonAccess personAccess2))
                        {
                            // Each key inherits its owner's final validity. Example: a person
                            // marked invalid by the license filter gets all their keys marked
                            // invalid too.
                            bool isValid = personAccess2.Valid;
                            foreach (efNoegler key in elements)
                            {
                                KeyAccess keyAccess1 = new KeyAccess
                                {
                                    PersonOid = personAccess2.PersonOid,
                                    KeyCode = key.NoegleKode,
                                    Valid = isValid
                                };
                                keyAccess.Add(keyAccess1);
                            }
                        }
                    }
                }


                // Output order follows dictionary enumeration, not any database order.
                personAccess = persons.Values.ToList();
            }

            return result;
        }

        #endregion

        #region Get Current EAR

        /// <summary>
        /// Same calculation as for a control point, but anchored on one person: memberships of that
        /// person are joined to group door rights, and direct rights are filtered by person.
        /// forceLoadInactiveRights skips the license-based period filters.
        /// </summary>
        public UniLockDBResult LoadCalculatedAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights, bool forceLoadInactiveRights = false)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var relevantPersonGroupsQuery = context.PersonGroupMembership.Where(x => x.Person_OID == personOid);
                // Priority comes from the membership row, so the same group can rank differently
                // for different persons.
                var groupRightsQuery = relevantPersonGroupsQuery.Join(context.GroupDoorAccessRights, a => a.PersonGroup_OID, p => p.GroupOID, (a, p) => new GroupAccessDescriptor()
                {
                    PersonOid = a.Person_OID,
                    GroupOid = a.PersonGroup_OID,
                    ControlPointOID = p.ControlPointOID,
                    TimeTableOID = p.TimeTableOID,
                    Priority = a.Priority
                });

                // Members are set in the same order as in every other AccessDescriptor
                // initializer, which Entity Framework needs for the Union inside
                // GetCalculatedRightsQuery.
                var personRightsQuery = context.PersonDoorAccessRights.Where(da => da.PersonOID == personOid).Select(da =>
                    new AccessDescriptor
                    {
                        ControlPointOID = da.ControlPointOID,
                        PersonOid = da.PersonOID,
                        TimeTableOID = da.TimeTableOID
                    });

                var resultQuery = GetCalculatedRightsQuery(context, groupRightsQuery, personRightsQuery, forceLoadInactiveRights);

                // The whole query runs in the database when ToList is called, inside the using
                // block, before the context is disposed.
                effectiveAccessRights = resultQuery.Select(ar => new dbEffektivAdgangsRettighed()
                {
                    ControlPointOid = ar.ControlPointOID,
                    PersonOid = ar.PersonOid,
                    TidstabelOid = ar.TimeTableOID
                }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Lists the persons with a calculated right at one control point, together with their name
        /// and validity setting, using the license-filtered calculation.
        /// </summary>
        public UniLockDBResult LoadCalculatedPersonAccessForControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> effectiveAccessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            effectiveAccessRights = new List<dbPersonsAccessInfo>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var calculatedRights = GetCalculatedRightsForControlPointQuery(controlPointOid, context);
                var personInformation = context.Personer;

                // Inner join: a calculated right whose person row no longer exists is dropped from
                // the result.
                var r = calculatedRights
                    .Join(personInformation, vc => vc.PersonOid, p => p.OID, (vc, p) => new { p.OID, p.GyldighedsStyring, p.Navn, vc.TidstabelOid })
                    .ToList();

                foreach (var entry in r)
                {
                    // A null GyldighedsStyring becomes 0 before the enum cast, and a null
                    // timetable becomes 1, matching the mapping used elsewhere in this class.
                    var accessInfo = new dbPersonsAccessInfo()
                    {
                        ValidityControl = (ValidityValues)entry.GyldighedsStyring.GetValueOrDefault(),
                        Person_Name = entry.Navn,
                        Person_OID = entry.OID,
                        Timetable_OID = entry.TidstabelOid ?? 1L
                    };

                    effectiveAccessRights.Add(accessInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the EAR from the EffektiveAdgangsrettigheder table.
        /// </summary>
        /// <param name="controlPointOid">The control point.</param>
        /// <param name="updatedOrAddedAccessRights">New or updated access rights.</param>
        /// <param name="deletedAccessRights">Rights to be removed from the control point.</param>
        /// <returns>Result of operation.</returns>
        public UniLockDBResult CalculateEffectiveAccessRightsChanges(long controlPointOid, out List<dbEffektivAdgangsRettighed> updatedOrAddedAccessRights, out List<dbEffektivAdgangsRettighed> deletedAccessRights)
        {
            // Compares stored rights with freshly calculated ones for one control point and
            // returns two lists: rows to remove and rows to add or rewrite.
            UniLockDBResult result = UniLockDBResult.OK;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Rows already marked IsDeleted are ignored, so a delete-marked person counts as
                // absent and shows up as an addition when a right is calculated again.
                var rightsCurrentlyInControlPoint = context
                    .EffektiveAdgangsRettigheder
                    .Where(cr => cr.KPunkt_OID == controlPointOid && !cr.IsDeleted)
                    .AsNoTracking() // no modifications, therefore no need to tax EF with change tracking
                    .Select(er => new dbEffektivAdgangsRettighed() { ControlPointOid = er.KPunkt_OID, PersonOid = er.Person_OID, TidstabelOid = er.Tidstabel_OID })
                    .ToDictionary(r => r.PersonOid);

                // Keyed by person, so ToDictionary throws if the calculation yields two rows for
                // one person.
                var targetEffectiveRights = GetCalculatedRightsForControlPointQuery(controlPointOid, context).ToDictionary(r => r.PersonOid);

                // A timetable change lands in both lists. Example: stored person 5 with timetable
                // 3, calculated with timetable 4. The stored row with timetable 3 is in
                // deletedAccessRights and the new one with timetable 4 is in
                // updatedOrAddedAccessRights.
                deletedAccessRights = rightsCurrentlyInControlPoint.Where(cr => !targetEffectiveRights.ContainsKey(cr.Key) || targetEffectiveRights[cr.Key].TidstabelOid != cr.Value.TidstabelOid).Select(cr => cr.Value).ToList();
                updatedOrAddedAccessRights = targetEffectiveRights.Where(tr => !rightsCurrentlyInControlPoint.ContainsKey(tr.Key) ||
                    rightsCurrentlyInControlPoint[tr.Key].TidstabelOid != tr.Value.TidstabelOid).Select(cr => cr.Value).ToList();
            }

            return result;
        }

        /// <summary>
        /// Marks the given effective access rights as deleted.
        /// </summary>
        /// <param name="accessRights">The access rights.</param>
        /// <returns></returns>
        public UniLockDBResult BulkDeleteMarkEffectiveAccessRights(List<dbEffektivAdgangsRettighed> accessRights)
        {
            // Null or empty input does no database work and returns OK.
            UniLockDBResult result = UniLockDBResult.OK;

            if (accessRights != null && accessRights.Count > 0)
            {
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Only the key fields and IsDeleted are set; the rows are marked, not removed,
                    // so they stay in the table with IsDeleted true.
                    var entities = accessRights.Select(ar => new efEffektiveAdgangsRettigheder() { KPunkt_OID = (int)ar.ControlPointOid, Person_OID = (int)ar.PersonOid, IsDeleted = true });

                    EFBatchOperation.For(context, context.EffektiveAdgangsRettigheder)
                        .UpdateAll(entities, specification =>
                        {
                            // Restricting the update to IsDeleted leaves each row's stored
                            // timetable untouched.
                            specification.ColumnsToUpdate(c => c.IsDeleted);
                        });


                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the stored rights of exactly one control point with the given list: persons not
        /// in the list are delete-marked, then all given rights are written.
        /// </summary>
        public UniLockDBResult SaveAllAccessRightsForControlPoint(List<dbEffektivAdgangsRettighed> accessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            if (accessRights != null && accessRights.Count > 0)
            {
                List<long> controlPointOids = accessRights.Select(r => r.ControlPointOid).Distinct().ToList();
                // Mixed control points throw here before any database access; null or empty input
                // returns OK without doing anything.
                if (controlPointOids.Count != 1)
                {
                    throw new ArgumentException("Multiple control points in accessRights list", nameof(accessRights));
                }

                int controlPointId = (int)controlPointOids.First();

                var targetPersonIds = accessRights.Select(r=>(int)r.PersonOid).ToList();
                List<int> currentPersonIds;
                IEnumerable<int> personIdsToDelete;
                using (var context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    // This context is disposed before the writes below, each of which opens its
                    // own, so reading and writing run in separate contexts.
                    currentPersonIds = context.EffektiveAdgangsRettigheder.Where(r => r.KPunkt_OID == controlPointId && !r.IsDeleted).Select(o=>o.Person_OID).ToList();
                }
                // Example: stored non-deleted persons {1, 2, 3}, target {2, 4}; persons 1 and 3
                // are delete-marked, and 2 and 4 are passed to the save.
                personIdsToDelete = currentPersonIds.Except(targetPersonIds);

                BulkDeleteMarkEffectiveAccessRights(personIdsToDelete.Select(id => new dbEffektivAdgangsRettighed()
                    { ControlPointOid = controlPointId, PersonOid = id }).ToList());
                BulkSaveChangedEffectiveAccessRights(accessRights);

            }

            return result;
        }

        /// <summary>
        /// Bulks the update effective access rights.
        /// </summary>
        /// <param name="accessRights">The new / updated access rights.</param>
        /// <returns>Result of operation.</returns>
        public UniLockDBResult BulkSaveChangedEffectiveAccessRights(List<dbEffektivAdgangsRettighed> accessRights)
        {
            // The connection is opened explicitly so that ServerVersion can be read before the
            // strategy is chosen.
            UniLockDBResult result;
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {

                context.Database.Connection.Open();
                // ServerVersion is parsed as a System.Version. Example: a string starting "10.50"
                // gives Major 10 and the merge path; "9.00" gives Major 9 and the insert/update
                // path.
                if ((context.Database.Connection.ServerVersion != null) &&
                    (new Version(context.Database.Connection.ServerVersion).Major >= 10))
                {
                    //Sql Server 2008+
                    result = BulkSaveChangedEffectiveAccessRightsSql(context, accessRights);
                }
                else
                {
                    //for Sql Server 2005.
                    result = BulkSaveChangedEffectiveAccessRightsSql2005(context, accessRights);
                }
            }

            return result;
        }

        /// <summary>
        /// One MergeAll call writes the whole list; an empty list skips the batch.
        /// </summary>
        private UniLockDBResult BulkSaveChangedEffectiveAccessRightsSql(UniLockDataContext context, List<dbEffektivAdgangsRettighed> accessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            if (accessRights.Count > 0)
            {
                //Map the dbEffektivAdgangsRettighed into efEffektivAdgangsRettighed
                var entities = accessRights.Select(ar => new efEffektiveAdgangsRettigheder()
                {
                    KPunkt_OID = (int)ar.ControlPointOid,
                    Person_OID = (int)ar.PersonOid,
                    Tidstabel_OID = (int?)ar.TidstabelOid
                });

                // Only the two key fields and the timetable are set, so IsDeleted is sent with its
                // default value.
                EFBatchOperation.For(context, context.EffektiveAdgangsRettigheder)
                    .MergeAll(entities);
            }

            return result;
        }

        /// <summary>
        /// Without a merge, each right is split by hand into insert or update. Whether a row exists
        /// is decided by the predicate below, which depends on the list sharing one control point
        /// or one person.
        /// </summary>
        private UniLockDBResult BulkSaveChangedEffectiveAccessRightsSql2005(UniLockDataContext context, List<dbEffektivAdgangsRettighed> accessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            if (accessRights != null && accessRights.Count > 0)
            {
                //Predicate is used to detect whether resulting rights after comparing to contents of database belong to same person or same controlpoint.
                //If they are within the same controlpoint, we decide whether to insert or update by seeing if the person id is already in the same control point.
                //thereby preventing a database throw which otherwise could happen because records would exist with the same PK.
                //If neither the controlpoint nor the person is unique then the final predicate will be null and an error is traced instead.
                Predicate<efEffektiveAdgangsRettigheder> predicate = null;

                var controlPointOids = accessRights.Select(r => r.ControlPointOid).Distinct().ToList();
                if (controlPointOids.Count == 1)
                {
                    long controlPointOid = controlPointOids.First();

                    // This set includes delete-marked rows as well, so a person marked deleted
                    // earlier is updated, not inserted again.
                    var existingRightsForControlPoint = new HashSet<int>(context.EffektiveAdgangsRettigheder.Where(r => r.KPunkt_OID == controlPointOid).Select(o => o.Person_OID));
                    predicate = r => existingRightsForControlPoint.Contains(r.Person_OID);
                }
                else
                {
                    //ControlPointOid is not unique, now see if personOid is unique to comply with behaviour from sql 2008.
                    var personOids = accessRights.Select(r => r.PersonOid).Distinct().ToList();
                    if (personOids.Count == 1)
                    {
                        long personOid = personOids.First();

                        //PersonOid is unique, then alter predicate to reuse the records with sam personOid
                        var existingRightsForPerson = new HashSet<int>(context.EffektiveAdgangsRettigheder.Where(r => r.Person_OID == personOid).Select(o => o.KPunkt_OID));
                        // Example: person 7 saved for control points {2, 5} while rows exist for 5
                        // and 9. The row for 5 is updated and the row for 2 is inserted.
                        predicate = r => existingRightsForPerson.Contains(r.KPunkt_OID);
                    }
                }

                if (predicate != null)
                {
                    List<efEffektiveAdgangsRettigheder> listToInsert = new List<efEffektiveAdgangsRettigheder>(accessRights.Count);
                    List<efEffektiveAdgangsRettigheder> listToUpdate = new List<efEffektiveAdgangsRettigheder>(accessRights.Count);
                    foreach (var k in accessRights)
                    {
                        //Map the dbEffektivAdgangsRettighed into efEffektivAdgangsRettighed
                        var efEar = new efEffektiveAdgangsRettigheder()
                        {
                            KPunkt_OID = (int)k.ControlPointOid,
                            Person_OID = (int)k.PersonOid,
                            Tidstabel_OID = (int?)k.TidstabelOid
                        };

                        // Rows already known for the control point or person go to the update
                        // list; the rest go to the insert list.
                        if (predicate(efEar))
                        {
                            listToUpdate.Add(efEar);
                        }
                        else
                        {
                            listToInsert.Add(efEar);
                        }
                    }

                    //insert new stuff
                    if (listToInsert.Count > 0)
                    {
                        EFBatchOperation.For(context, context.EffektiveAdgangsRettigheder)
                            .InsertAll(listToInsert);
                    }

                    //update existing stuff
                    if (listToUpdate.Count > 0)
                    {
                        EFBatchOperation.For(context, context.EffektiveAdgangsRettigheder)
                            .UpdateAll(listToUpdate, specification =>
                            {
                                // IsDeleted is among the updated columns and the new entity
                                // carries its default value, so an update also overwrites the
                                // stored delete mark.
                                specification.ColumnsToUpdate(o => o.KPunkt_OID, o => o.IsDeleted, o => o.Person_OID, o => o.Tidstabel_OID);
                            });
                    }

                }
                else
                {
                    // In this case nothing is written and the method still returns OK; only a
                    // trace error records it.
                    string message = DebugInfo.GetMethodInfo("Can only save for one control point or one person", false, 2);
                    SyvotoTrace.Tracer.TraceError(message);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Executes the control-point calculation and materialises it while the context is still
        /// open.
        /// </summary>
        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(long controlPointOid, out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var calculatedEffectiveRightsQuery = GetCalculatedRightsForControlPointQuery(controlPointOid, context);
                calculatedEffectiveRights = calculatedEffectiveRightsQuery.ToList();
            }

            return result;
        }

        /// <summary>
        /// Builds the unexecuted query for one control point. Group door rights for the point are
        /// joined to all memberships of those groups, and direct rights for the point are added.
        /// forceLicenseInvalid is passed on as forceLoadInactiveRights, so true skips the period
        /// filters.
        /// </summary>
        private static IQueryable<dbEffektivAdgangsRettighed> GetCalculatedRightsForControlPointQuery(long controlPointOid, UniLockDataContext context, bool forceLicenseInvalid = false)
        {
            var relevantGroupsQuery = context.GroupDoorAccessRights.Where(x => x.ControlPointOID == controlPointOid);

            // Priority and GroupOid come from the membership row; the period filters match on them
            // and the priority pick uses them later.
            var groupRightsQuery = relevantGroupsQuery.Join(context.PersonGroupMembership, a => a.GroupOID, p => p.PersonGroup_OID, (a, p) => new GroupAccessDescriptor()
            {
                PersonOid = p.Person_OID,
                ControlPointOID = a.ControlPointOID,
                TimeTableOID = a.TimeTableOID,
                GroupOid = p.PersonGroup_OID,
                Priority = p.Priority
            });

            var personRightsQuery = context.PersonDoorAccessRights.Where(da => da.ControlPointOID == controlPointOid).Select(da =>
                new AccessDescriptor
                {
                    ControlPointOID = da.ControlPointOID,
                    PersonOid = da.PersonOID,
                    TimeTableOID = da.TimeTableOID
                });


            var resultQuery = GetCalculatedRightsQuery(context, groupRightsQuery, personRightsQuery, forceLicenseInvalid);

            // The result is still a query; callers must run it before disposing the context they
            // passed in.
            var result = resultQuery.Select(ar => new dbEffektivAdgangsRettighed()
            {
                ControlPointOid = ar.ControlPointOID,
                PersonOid = ar.PersonOid,
                TidstabelOid = ar.TimeTableOID
            });
            return result;
        }

        #region Sharedexceptions
        /// <summary>
        /// Loads the future validity periods with control points.
        /// </summary>
        /// <param name="validityPeriods">The validity periods.</param>
        /// <returns></returns>
        public UniLockDBResult LoadFutureValidityPeriodsWithControlPoints(out List<ValidityPeriodsChangeForControlPoint> validityPeriods)
        {
            // Collects future start or end moments of exception periods, per control point reached
            // through a group membership with an exception period.
            validityPeriods = new List<ValidityPeriodsChangeForControlPoint>();

            DateTime currentTime = DateTime.Now;
            // Periods ending at or after this date do not qualify through their end date; they
            // qualify only if they start in the future.
            DateTime maxDate = new DateTime(9990, 12, 31);   // Some big date far away in the future

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Type 2 memberships are matched to exception lists by SharedExceptionPeriod_OID,
                // and type 1 memberships (below) by Person_OID; the two sets are built the same
                // way otherwise.
                var gvpWithValidityPeriod = dbContext.PersonGroupMembership.Where(pgm => pgm.ValidityPeriodType == 2);
                var personGroupsHavingActiveExceptionPeriods = gvpWithValidityPeriod
                    .Join(dbContext.ExceptionList, gvp => gvp.SharedExceptionPeriod_OID, el => el.OwnerOid,
                        (gvp, el) => new
                        {
                            gvp.PersonGroup_OID,
                            el.PeriodBegin,
                            el.PeriodEnd
                        })
                    .Where(g => g.PeriodBegin > currentTime || (g.PeriodEnd > currentTime && g.PeriodEnd < maxDate));

                var resulting = personGroupsHavingActiveExceptionPeriods.Join(dbContext.GroupDoorAccessRights, x => x.PersonGroup_OID, ar => ar.GroupOID,
                    (x, ar) => new { ControlPointOID = ar.ControlPointOID, PeriodBegin = x.PeriodBegin, PeriodEnd = x.PeriodEnd });


                var personGroupsHavingActiveExceptionPeriods2 = dbContext.PersonGroupMembership.Where(pgm => pgm.ValidityPeriodType == 1)
                    .Join(dbContext.ExceptionList, gvp => gvp.Person_OID, el => el.OwnerOid,
                    (gvp, el) => new
                    {
                        gvp.PersonGroup_OID,
                        el.PeriodBegin,
                        el.PeriodEnd
                    })
                    .Where(g => g.PeriodBegin > currentTime || (g.PeriodEnd > currentTime && g.PeriodEnd < maxDate));

                var resulting2 = personGroupsHavingActiveExceptionPeriods2.Join(dbContext.GroupDoorAccessRights, x => x.PersonGroup_OID, ar => ar.GroupOID,
                    (x, ar) => new { ControlPointOID = ar.ControlPointOID, PeriodBegin = x.PeriodBegin, PeriodEnd = x.PeriodEnd });


                // Union runs as a set union in the database, so identical control point/period
                // triples from both sources appear once.
                var result = resulting.Union(resulting2);

                var list = result.ToList();
                foreach (var x in list)
                {
                    ValidityPeriodsChangeForControlPoint validityPeriod = new ValidityPeriodsChangeForControlPoint();
                    // Rows with a missing begin or end are skipped, so every returned entry has
                    // both bounds.
                    if (x.PeriodBegin.HasValue)
                    {
                        if (x.PeriodEnd.HasValue)
                        {
                            validityPeriod.FromDateTime = x.PeriodBegin.Value;
                            validityPeriod.ToDateTime = x.PeriodEnd.Value;
                            validityPeriod.ControlPointOid = x.ControlPointOID;
                            validityPeriods.Add(validityPeriod);
                        }
                    }
                }
            }

            // Always OK; an empty list means no upcoming period changes were found.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Calculates controlpoints that may have 'Shared'-related changes based on the groups attached to the given SE
        /// </summary>
        /// <param name="sharedExceptionOidList"></param>
        /// <param name="possiblyChangedControlPoints"></param>
        /// <returns></returns>
        public UniLockDBResult LoadAllPossibleControlPointsForSharedExceptions(List<long> sharedExceptionOidList, out HashSet<long> possiblyChangedControlPoints)
        {
            // Control points reached from memberships tied to any of the given shared exception
            // OIDs; the HashSet keeps each control point once even when several groups or
            // memberships lead to it.
            UniLockDBResult result = UniLockDBResult.OK;
            possiblyChangedControlPoints = new HashSet<long>();

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // sharedExceptionOidList is turned into an IN list in SQL; an empty list matches
                // no memberships and yields an empty set.
                var personGroupMembershipsWithSE = dbContext.PersonGroupMembership.AsNoTracking().Where(gvp => sharedExceptionOidList.Contains((long)gvp.SharedExceptionPeriod_OID));


                var GroupDoorAccessRights = dbContext.GroupDoorAccessRights;

                var groupRightsQuery = personGroupMembershipsWithSE.Join(GroupDoorAccessRights, gvp => gvp.PersonGroup_OID, ar => ar.GroupOID, (gvp, ar) => new
                {
                    ControlPointOID = ar.ControlPointOID
                });

                // The join is executed here, during enumeration, while the context is open.
                foreach (var x in groupRightsQuery)
                {
                    possiblyChangedControlPoints.Add(x.ControlPointOID);
                }
            }

            return result;
        }

        #endregion

        #region Private Helpers

        private static IQueryable<AccessDescriptor> GetCalculatedRightsQuery(UniLockDataContext context, IQueryable<GroupAccessDescriptor> rawGroupAccessRights, IQueryable<AccessDescriptor> rawDirectAccessRights, bool forceLoadInactiveRights = false)
        {
            // One timestamp is taken, so every period filter in this query judges activity at the
            // same moment.
            var checkTime = DateTime.Now;

            // Filtering applies only when the license check returns true and the caller did not
            // force loading of inactive rights.
            bool licenseInvalid = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.EnableEffectiveAccessRightsCalculation, false) && !forceLoadInactiveRights;

            //Filters for the case where there is no license to load all group access, only group access within a non-exception period used.
            //Will always be overridden by higher priority group rights or non-group rights.
            if (licenseInvalid)
            {
                // Both filters remove individual person/group memberships, not whole groups; other
                // groups of the same person still count.
                rawGroupAccessRights = FilterByDirectExceptionPeriod(rawGroupAccessRights, context, checkTime);
                rawGroupAccessRights = FilterBySharedExceptionPeriod(rawGroupAccessRights, context, checkTime);
            }

            // Example: person 4 at control point 2 through group A (priority 1, timetable 5) and
            // group B (priority 3, timetable 7) gets timetable 7. Only one row per person and
            // control point remains.
            var pickedGroupRights = rawGroupAccessRights
                .GroupBy(ga => new { ga.ControlPointOID, ga.PersonOid })
                .Select(group => new AccessDescriptor()
                {
                    ControlPointOID = group.Key.ControlPointOID,
                    PersonOid = group.Key.PersonOid,
                    //Pick the relevant timetable once per control point/person combination.
                    TimeTableOID = group.OrderByDescending((elements) => elements.Priority).Select(element => element.TimeTableOID).FirstOrDefault()
                });

            //unirights join groups
            var notOverriden = pickedGroupRights
                .Where(ga => !rawDirectAccessRights.Any(da => da.PersonOid == ga.PersonOid && da.ControlPointOID == ga.ControlPointOID));

            // Re-projecting keeps the members in the same order as rawDirectAccessRights, which
            // Entity Framework requires for the Union. The Union also removes exact duplicate
            // rows.
            var allAllowed = notOverriden
                .Select(ar => new AccessDescriptor()
                {
                    ControlPointOID = ar.ControlPointOID,
                    PersonOid = ar.PersonOid,
                    TimeTableOID = ar.TimeTableOID
                })
                .Union(rawDirectAccessRights);

            if (licenseInvalid)
            {
                //Person validity is combined and used whenever the license is invalid. Independent of whether it is a group right or not.
                allAllowed = FilterByPersonValidity(allAllowed, context, checkTime);
            }
            return allAllowed;
        }

        private static IQueryable<GroupAccessDescriptor> FilterBySharedExceptionPeriod(IQueryable<GroupAccessDescriptor> groupAccessRights, UniLockDataContext context, DateTime dateTime)
        {
            //Any person groups having a validity preriod type 2 and being only in an inactive exception period? remove them
            var personsUnion = context.PersonGroupMembership.Where(ga => ga.ValidityPeriodType == 2)
                .GroupJoin(context.ExceptionList, ga => ga.SharedExceptionPeriod_OID, ex => ex.OwnerOid,
                    (ga, ex) => new { Person_OID = ga.Person_OID, PersonGroup_OID = ga.PersonGroup_OID, Periods = ex })
                .Where(grouping => grouping.Periods.All(p => p.PeriodBegin > dateTime || p.PeriodEnd < dateTime));

            var inactivePersonsFromSharedException = personsUnion.Select(grouping => new
            {
                PersonOid = grouping.Person_OID,
                GroupOid = grouping.PersonGroup_OID
            });

            var groupQuery = groupAccessRights
                .Where(pv => !inactivePersonsFromSharedException.Any(se => se.PersonOid == pv.PersonOid && se.GroupOid == (int?)pv.GroupOid));
            return groupQuery;
        }

        private static IQueryable<AccessDescriptor> FilterByPersonValidity(IQueryable<AccessDescriptor> allAccessRights, UniLockDataContext context, DateTime checkTime)
        {
            //Any person having a validity preriod type 2 and being only in an inactive validity period? remove the access right.
            var allValidPersonsQuery = context.Personer
                .Where(p => (p.GyldighedsStyring != 2) || p.GyldighedsPerioder.Any(vp => vp.FraDatoTid <= checkTime && checkTime <= vp.TilDatoTid))
                .Select(p => p.OID);

            return allAccessRights.Where(ar => allValidPersonsQuery.Contains(ar.PersonOid));
        }

        private static IQueryable<GroupAccessDescriptor> FilterByDirectExceptionPeriod(IQueryable<GroupAccessDescriptor> groupAccessRights, UniLockDataContext context,
            DateTime dateTime)
        {
            //Any groups having a validity preriod type 1 and being only in an inactive exception period? remove them
            var groupUnion = context.PersonGroupMembership.Where(ga => ga.ValidityPeriodType == 1)
                .GroupJoin(context.ExceptionList, ga => new { Person_OID = ga.Person_OID, Priority = ga.Priority }, ex => new { Person_OID = ex.OwnerOid, Priority = ex.OwnerPriority },
                    (ga, ex) => new { Person_OID = ga.Person_OID, PersonGroup_OID = ga.PersonGroup_OID, Periods = ex })
                .Where(grouping => grouping.Periods.All(p => p.PeriodBegin > dateTime || p.PeriodEnd < dateTime));

            var inactiveGroupByDirectExceptionPeriods = groupUnion.Select(grouping => new
            {
                PersonOid = grouping.Person_OID,
                GroupOid = grouping.PersonGroup_OID
            });

            var groupQuery = groupAccessRights
                .Where(x => !inactiveGroupByDirectExceptionPeriods.Any(dv => dv.PersonOid == x.PersonOid && dv.GroupOid == x.GroupOid));
            return groupQuery;
        }


        /// <summary>
        /// Intermediate shape of a group-derived right, before one row per person and control point
        /// is picked; GroupOid and Priority serve only the period filters and the priority pick.
        /// </summary>
        private class GroupAccessDescriptor
        {
            public int PersonOid { get; set; }
            public int ControlPointOID { get; set; }
            public long? TimeTableOID { get; set; }
            public int? GroupOid { get; set; }
            public int? Priority { get; set; }
        }

        /// <summary>
        /// Final shape of a calculated right. Entity Framework requires every initializer of this
        /// type within one query to set the same members in the same order.
        /// </summary>
        private class AccessDescriptor
        {
            public int PersonOid { get; set; }
            public int ControlPointOID { get; set; }
            public long? TimeTableOID { get; set; }
        }
        #endregion
    }
}
