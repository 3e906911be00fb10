/*
 * Builds access statistics from stored door log entries: an hour-by-hour count of entries and a
 * count of entries per person name. Both public methods go through LoadLogEntries, which ANDs four
 * expression predicates (log number, date range, control point filter, person filter) into one
 * Entity Framework query. That query loads the entries with their element collections.
 * GetHourlyLoad resets the instance fields, feeds each entry or each distinct person-hour group
 * into AddLogToList, then calls FillEmptyHours so every hour of the range has a key. The fields
 * therefore carry the state of one GetHourlyLoad call, and the private helpers read them in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
    internal class LogEntryLoaderAccessStatistics : LogEntryLoader
    {
        /// <summary>
        /// Item type codes compared with each element's ItemType to pick out, from an entry's
        /// element collections, the control point and person oid elements, the control point
        /// datetime element and the control point and person text values.
        /// </summary>
        private const int ItemTypeControlPointOid = 1;
        private const int ItemTypePersonOid = 2;
        private const int ItemTypeControlPointDateTime = 10001;
        private const int ItemTypeControlPointCsValue = 20002;
        private const int ItemTypePersonCsValue = 20003;

        // Preload used data
        private DateTime m_FromTime;
        /// <summary>
        /// m_FromTime and m_ToTime bound the hours that FillEmptyHours pads with zero; m_FromTime
        /// is rewritten there when the caller passed DateTime.MinValue.
        /// </summary>
        private DateTime m_ToTime;
        /// <summary>
        /// Maps an hour key to its entry count; AddLogToList builds it and FillEmptyHours pads it.
        /// </summary>
        private DateTimeDictionary m_HourlyLoad;
        private SortedStringDictionary m_PersonLoad;
        /// <summary>
        /// Earliest entry time seen so far, used as the fill start when no from time is given.
        /// </summary>
        private DateTime m_FirstDateTime;

        public LogEntryLoaderAccessStatistics(IDatabaseFactory databaseProvider) : base(databaseProvider)
        {
        }

        /// <summary>
        /// Returns a new dictionary on each call because the field is replaced first. Counts come
        /// from the query built from searchParameters, while fromTime and toTime only decide which
        /// hours without entries get a zero.
        /// </summary>
        public DateTimeDictionary GetHourlyLoad(DateTime fromTime, DateTime toTime, SearchParametersType searchParameters)
        {
            m_HourlyLoad = new DateTimeDictionary();
            // Starting at the current time means any entry older than now lowers it; with no
            // entries loaded and fromTime equal to DateTime.MinValue, the fill starts at the
            // current hour.
            m_FirstDateTime = DateTime.Now;

            // Initialize data
            m_FromTime = fromTime;
            m_ToTime = toTime;

            var logEntries = LoadLogEntries(searchParameters);

            // With UniquePersonPerHour a person counts at most once per hour. Entries by one
            // person at 14:05, 14:20 and 14:50 form one group and add one to the 14:00 key, while
            // two different persons in that hour add two.
            if (searchParameters.UniquePersonPerHour)
            {
                // Filter distinct
                var cleanList = logEntries.GroupBy(group => new { year = (group.LogEntryDatetimeElements.FirstOrDefault(de => de.ItemType == ItemTypeControlPointDateTime)?.Value ?? group.PCDateTime).Year,
                                                                  month = (group.LogEntryDatetimeElements.FirstOrDefault(de => de.ItemType == ItemTypeControlPointDateTime)?.Value ?? group.PCDateTime).Month,
                                                                  day = (group.LogEntryDatetimeElements.FirstOrDefault(de => de.ItemType == ItemTypeControlPointDateTime)?.Value ?? group.PCDateTime).Day,
                                                                  hour = (group.LogEntryDatetimeElements.FirstOrDefault(de => de.ItemType == ItemTypeControlPointDateTime)?.Value ?? group.PCDateTime).Hour,
                                                                  person = group.UniqueLogTextElements.FirstOrDefault(te => te.ItemType == ItemTypePersonCsValue)?.CSValue,
                                                                  personoid = group.LogEntryOidElements.FirstOrDefault(oe => oe.ItemType == ItemTypePersonOid)?.Value
                });
                // An entry without a control point datetime is grouped by its PC time; a missing
                // person text or person oid element yields a null key part.
                foreach (var list in cleanList.ToList())
                {
                    // The key parts come from the group key, so this hour is the control point
                    // datetime when the entry has one and otherwise its PC time.
                    var year = list.Key.year;
                    var month = list.Key.month;
                    var day = list.Key.day;
                    var hour = list.Key.hour;
                    
                    // Just use controljpoint datetime with new minutes
                    var log = new dbLogEntry
                    {
                        ControlPointDateTime = new DateTime(year, month, day, hour, 0, 0)
                    };
                    // The built entry has only a control point time on the full hour, so
                    // AddLogToList counts it in that hour and may set m_FirstDateTime to the hour
                    // start rather than to the exact entry time.
                    AddLogToList(log);
                }
            }
            else
            {
                // Without the unique option every loaded entry counts once in its hour.
                foreach (var item in logEntries)
                {
                    // Convert entity framework -> log
                    var log = EfLogToDbLog.ConvertLog(item);
                    AddLogToList(log);
                }
            }

            // Runs after all counts are added, so ContainsKey skips exactly the hours that already
            // have entries.
            FillEmptyHours();


            return m_HourlyLoad;
        }

        /// <summary>
        /// Counts loaded entries per person name, taking the date range from the search parameters'
        /// effective times.
        /// </summary>
        public SortedStringDictionary GetPersonLoad(DateTime fromTime, DateTime toTime, SearchParametersType searchParameters)
        {
            m_PersonLoad = new SortedStringDictionary();

            var logEntries = LoadLogEntries(searchParameters);
            
            foreach (var item in logEntries)
            {
                // Convert entity framework -> log
                var log = EfLogToDbLog.ConvertLog(item);
                
                var name = log.PersonName;

                // Entries whose converted log has no person name are not counted under any key.
                if (name == null) continue;

                // Example: three entries for one name store 1, then 2, then 3; a name seen for the
                // first time starts from 0 and is stored as 1.
                long count;
                if (!m_PersonLoad.Elements.TryGetValue(name, out count))
                {
                    count = 0;
                }

                count++;

                m_PersonLoad.Elements[name] = count;
            }

            return m_PersonLoad;
        }

        /// <summary>
        /// Loads every matching entry into memory as a list. The predicates are joined with And
        /// starting from PredicateBuilder.True, so a filter method that returns True leaves the
        /// query unchanged.
        /// </summary>
        private List<LogEntries> LoadLogEntries(SearchParametersType searchParameters)
        {
            List<LogEntries> logEntries = new List<LogEntries>();

            // Reads under ReadUncommitted isolation inside the transaction scope, so rows written
            // by transactions that have not yet committed can be counted.
            using (var scope = new TransactionScopeFactory().Get(System.Transactions.IsolationLevel.ReadUncommitted))
            {
                using (var logDbContext = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
                {
                    // Command timeout in seconds for the single query below.
                    logDbContext.Database.CommandTimeout = 300;

                    var query = PredicateBuilder.True<LogEntries>();
                    query = query.And(GetLogNumbersPredicate());
                    query = query.And(GetDatetimePredicate(searchParameters));
                    query = query.And(FilterOnControlPoints(searchParameters));
                    query = query.And(FilterOnPerson(searchParameters));
                    
                    // The Include calls fetch all four element collections in the same query. This
                    // matters because the context is disposed at the end of this block, and the
                    // grouping in GetHourlyLoad and EfLogToDbLog.ConvertLog read these collections
                    // afterwards.
                    logEntries = logDbContext.LogEntries.Where(query).Include(l => l.LogEntryOidElements).Include(l => l.LogEntryNumberElements).Include(l => l.LogEntryDatetimeElements)
                        .Include(l => l.UniqueLogTextElements).ToList();
                 }
                scope.Complete();
            }

            return logEntries;
        }

        /// <summary>
        /// Keeps only entries whose LogNumber is one of the door unlocked values or one of the key
        /// rejected values whose names say the door was unlocked. Contains on the local list
        /// becomes a membership test inside the query.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<LogEntries, bool>> GetLogNumbersPredicate()
        {
            var searchLogNumbers = new List<int>();
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedKey);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedCommonPIN);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedKeyAndPIN);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedKeyOrPIN);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedTimeKey);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedTimeKeyAndPIN);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedTimeKeyOrPIN);
            searchLogNumbers.Add((int)PollingLogNumber.DoorUnlockedTimeKeyOrPINOutreader);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedNoAccessDoorWasUnlocked);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedDoorWasUnlockedOutreader);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedNotMasterKeyDoorWasUnlocked);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedPINNotEnteredDoorWasUnlocked);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedTimetableDoorWasUnlocked);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedNoAccessDoorWasUnlockedOutreader);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedNoPINDoorWasUnlocked);
            searchLogNumbers.Add((int)PollingLogNumber.KeyRejectedSecuritylevelDoorWasUnlocked);

            return PredicateBuilder.Create<LogEntries>(p => searchLogNumbers.Contains(p.LogNumber));
        }

        /// <summary>
        /// Both bounds compare against the date part of the effective times, so the time of day is
        /// dropped from each bound before comparison. An entry is tested on its control point
        /// datetime element if it has one, and on PCDateTime only when it has none.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<LogEntries, bool>> GetDatetimePredicate(SearchParametersType searchParameters)
        {
            var query = PredicateBuilder.True<LogEntries>();

            // All entries from CP, where cp datetime year/month/day match specified
            query = query.And(p => p.LogEntryDatetimeElements.Any(de => de.ItemType == ItemTypeControlPointDateTime &&
                                                                        de.Value >= searchParameters.EffectiveFromTime.Date) ||
                                                                        // Or no cp datetime, but pc datetime
                                  (p.LogEntryDatetimeElements.All(de => de.ItemType != ItemTypeControlPointDateTime) && p.PCDateTime >= searchParameters.EffectiveFromTime.Date));

            query = query.And(p => p.LogEntryDatetimeElements.Any(de => de.ItemType == ItemTypeControlPointDateTime &&
                                                                        de.Value <= searchParameters.EffectiveToTime.Date) ||
                                                                        // Or no cp datetime, but pc datetime
                                  (p.LogEntryDatetimeElements.All(de => de.ItemType != ItemTypeControlPointDateTime) &&
                                                                        p.PCDateTime <= searchParameters.EffectiveToTime.Date));

            return query;
        }

        /// <summary>
        /// Single matches the control point text value, or also the control point oid when the
        /// object loads. Group ORs one clause per control point oid from the group's access rights.
        /// Any other KPunktType, or a failed lookup in the group path, keeps True so no entry is
        /// dropped.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<LogEntries, bool>> FilterOnControlPoints(SearchParametersType searchParameters)
        {
            var query = PredicateBuilder.True<LogEntries>();
            // Filter by kpunkt types - either single, group or all
            if (searchParameters.KPunktType == SearchKPunktEnum.Single)
            {
                // Load oid for selected door
                dbBaseTypeDOM dom;
                // LoadDomObject resolves the selected text value to an object, and its OID is
                // compared with the entry's control point oid elements.
                if (DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadDomObject(out dom, searchParameters.KPunktSingle,
                    UniLockObjectType.controlpoint).IsOk)
                {
                    query = query.And(p => p.UniqueLogTextElements.Any(te => te.ItemType == ItemTypeControlPointCsValue &&
                                                                             te.CSValue == searchParameters.KPunktSingle) ||
                                           p.LogEntryOidElements.Any(oe => oe.ItemType == ItemTypeControlPointOid &&
                                                                           oe.Value == dom.OID));
                }
                else
                {
                    // Fallback to process door logs which only have cs values
                    query = query.And(p => p.UniqueLogTextElements.Any(te => te.ItemType == ItemTypeControlPointCsValue &&
                                                                             te.CSValue == searchParameters.KPunktSingle));
                }
            }
            else if (searchParameters.KPunktType == SearchKPunktEnum.Group)
            {
                dbOIDDictionary oidDictionary;
                if (DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().GetOIDDictionary(out oidDictionary, UniLockObjectType.persongroup).IsOkOrEmptyResult)
                {
                    // Find id for selected group
                    var selectedGroupId = oidDictionary.Elements.FirstOrDefault(el => el.Value == searchParameters.KPunktGroup).Key;

                    // Load all locations
                    List<dbGroupControlPointAccessRight> accessRights;
                    if (selectedGroupId > 0 && DatabaseProvider.GetDataManipulationFactory().PersonGroup.LoadAccessRights(selectedGroupId, out accessRights).IsOkOrEmptyResult)
                    {
                        // Starting from False and ORing one clause per access right means an empty
                        // access right list matches no entries, whereas a failed lookup above
                        // keeps True.
                        query = PredicateBuilder.False<LogEntries>();
                        foreach (var doorAccessInGroup in accessRights)
                        {
                            // Each foreach iteration captures its own doorAccessInGroup, so every
                            // clause keeps its own ControlPointOid.
                            query = query.Or(p => p.LogEntryOidElements.Any(oe => oe.ItemType == ItemTypeControlPointOid && oe.Value == doorAccessInGroup.ControlPointOid));
                        }
                    }
                }
            }
            return query;
        }

        /// <summary>
        /// Follows the same pattern for persons, with a third mode: KPunkt keeps entries of every
        /// person with an effective access right to the chosen control point.
        /// </summary>
        private Expression<Func<LogEntries, bool>> FilterOnPerson(SearchParametersType searchParameters)
        {
            var query = PredicateBuilder.True<LogEntries>();
            // Filter by person types - either single, group or all
            if (searchParameters.PersonType == SearchPersonEnum.Single)
            {
                // Load oid for selected person
                dbBaseTypeDOM dom;
                if (DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadDomObject(out dom, searchParameters.PersonSingle, UniLockObjectType.person).IsOk)
                {
                    query = query.And(f => f.UniqueLogTextElements.Any(te => te.ItemType == ItemTypePersonCsValue &&
                                                                             te.CSValue == searchParameters.PersonSingle) ||
                                           f.LogEntryOidElements.Any(oe => oe.ItemType == ItemTypePersonOid &&
                                                                           oe.Value == dom.OID));
                }
                else
                {
                    // Fallback to process door logs which only have cs values
                    query = query.And(f => f.UniqueLogTextElements.Any(te => te.ItemType == ItemTypePersonCsValue &&
                                                                             te.CSValue == searchParameters.PersonSingle));
                }
            }
            else if (searchParameters.PersonType == SearchPersonEnum.Group)
            {
                dbOIDDictionary oidDictionary;
                if (DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().GetOIDDictionary(out oidDictionary, UniLockObjectType.persongroup).IsOkOrEmptyResult)
                {
                    // Find id for selected group
                    var selectedGroupId = oidDictionary.Elements.FirstOrDefault(el => el.Value == searchParameters.PersonGroup).Key;

                    // Load all persons in group
                    List<long> personIds;
                    if (selectedGroupId > 0 && DatabaseProvider.GetDataManipulationFactory().PersonGroup.LoadPersonsInGroup(selectedGroupId, out personIds).IsOk)
                    {
                        // An empty person list leaves False, and the result then holds no entries.
                        query = PredicateBuilder.False<LogEntries>();
                        foreach (var person in personIds)
                        {
                            query = query.Or(f => f.LogEntryOidElements.Any(oe => oe.ItemType == ItemTypePersonOid && oe.Value == person));
                        }
                    }
                }
            }
            else if (searchParameters.PersonType == SearchPersonEnum.KPunkt)
            {
                dbOIDDictionary oidDictionary;
                if (DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().GetOIDDictionary(out oidDictionary, UniLockObjectType.controlpoint).IsOkOrEmptyResult)
                {
                    // Find id for selected kpunkt
                    var selectedKpunktid = oidDictionary.Elements.FirstOrDefault(el => el.Value == searchParameters.PersonKPunkt).Key;

                    // Find all persons with access to controlpoint
                    List<dbEffektivAdgangsRettighed> effektivAdgangsRt;
                    // The effective access rights supply the PersonOid values. In the group and
                    // KPunkt modes entries match only by person oid element, so entries that carry
                    // only a person text value never match.
                    if (selectedKpunktid > 0 && DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadCalculatedEffectiveAccessRightsForControlPoint(selectedKpunktid,
                        out effektivAdgangsRt).IsOk)
                    {
                        query = PredicateBuilder.False<LogEntries>();

                        foreach (var rettighed in effektivAdgangsRt)
                        {
                            query = query.Or(f => f.LogEntryOidElements.Any(oe => oe.ItemType == ItemTypePersonOid && oe.Value == rettighed.PersonOid));
                        }
                    }
                }
            }
            return query;
        }

        /// <summary>
        /// Adds one to the hour key of the entry, using its control point time when set and
        /// otherwise its PC time, and keeps m_FirstDateTime at the oldest time seen.
        /// </summary>
        private void AddLogToList(dbLogEntry log)
        {
            // Add one for this hour
            DateTime logDate;
            // Example: ControlPointDateTime 14:37 with PC time 14:39 is counted under the 14:00
            // key from ResetMinutesAndSeconds; PC time is used only when ControlPointDateTime is
            // null.
            if (log.ControlPointDateTime.HasValue)
            {
                // Use controlpoint date
                logDate = log.ControlPointDateTime.Value.ResetMinutesAndSeconds();

                // Update first log entry
                if (log.ControlPointDateTime < m_FirstDateTime)
                {
                    // Update first time if log is older
                    m_FirstDateTime = log.ControlPointDateTime.Value;
                }
            }
            else
            {
                // Fallback to pc date
                logDate = log.PcDateTime.ResetMinutesAndSeconds();

                // Update first log entry
                if (log.PcDateTime < m_FirstDateTime)
                {
                    // Update first time if log is older
                    m_FirstDateTime = log.PcDateTime;
                }
            }

            uint count;
            // The first entry for an hour is stored as 1, and each later entry for that hour
            // raises the stored count by one.
            if (!m_HourlyLoad.Elements.TryGetValue(logDate, out count))
            {
                count = 0;
            }

            count++;

            m_HourlyLoad.Elements[logDate] = count;
        }

        /// <summary>
        /// Adds a zero count for each hour without entries, from the start hour up to but not
        /// including m_ToTime, so callers get a continuous hourly series.
        /// </summary>
        private void FillEmptyHours()
        {
            // start from
            DateTime nextHourTime;
            // DateTime.MinValue means no from time was given. The start is then the hour of the
            // oldest counted entry, or the current hour if nothing was counted, and m_FromTime is
            // overwritten.
            if (m_FromTime == DateTime.MinValue)
            {
                // Use the earliest one if none is given
                nextHourTime = m_FirstDateTime.ResetMinutesAndSeconds();
                // Update searchtime to earliest if none was given
                m_FromTime = m_FirstDateTime;
            }
            else
            {
                nextHourTime = m_FromTime.ResetMinutesAndSeconds();
            }

            // Example: start 08:30 and m_ToTime 11:00 give keys 08:00, 09:00 and 10:00, and hours
            // that already have counts keep them. If m_ToTime is not after the start hour, nothing
            // is added.
            while (nextHourTime < m_ToTime)
            {
                if (!m_HourlyLoad.Elements.ContainsKey(nextHourTime))
                {
                    m_HourlyLoad.Elements.Add(nextHourTime, 0);
                }

                nextHourTime = nextHourTime.AddHours(1);
            }
        }
    }
}
