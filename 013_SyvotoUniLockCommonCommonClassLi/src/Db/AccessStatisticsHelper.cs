/*
 * Builds the text of a SQL-style WHERE filter for reading access entries from the log database. It
 * first loads the persisted OID-to-name dictionaries for control points, persons and control point
 * groups through the service client. It then writes the log-type and date-range condition and
 * narrows the result by control point (one name or a group's members) and by person (one name, a
 * group's members, or everyone with effective access to one control point). Person-group members
 * are turned into compact ID equality and range clauses by BuildWhereClauseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.Common.CommonClassLib.Db
{
    public class AccessStatisticsHelper
    {
        #region Statisticsfilter

        /// <summary>
        /// Each optional criterion is appended as " AND (...)" with its alternatives joined by OR.
        /// When a selection resolves to nothing, no clause is written, so the filter is not
        /// narrowed by that criterion at all.
        /// </summary>
        public static String BuildAccessStatisticsSearchFilter(ULServiceClient dataAccessor, SearchParametersType searchParameters)
        {
            //Load persisted data
            dbOIDDictionary persKpunkt;
            dataAccessor.Data.GetPersistedULOIDDictionary(out persKpunkt, UniLockObjectType.KPunkt);

            dbOIDDictionary persPerson;
            dataAccessor.Data.GetPersistedULOIDDictionary(out persPerson, UniLockObjectType.Person);

            dbOIDDictionary persKPunktGroups;
            dataAccessor.Data.GetPersistedULOIDDictionary(out persKPunktGroups, UniLockObjectType.KPunktGruppe);

            //Beginning WHERE statement
            StringBuilder sb = new StringBuilder("(Logtype=2 OR Logtype=5)");     //Only access type logs
            sb.AppendFormat(" AND ({0} >= {1}", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.Time), dataAccessor.Data.NormalizeDateTimeToSQLString(searchParameters.EffectiveFromTime.Date));
            sb.AppendFormat(" AND {0} <= {1})", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.Time), dataAccessor.Data.NormalizeDateTimeToSQLString(searchParameters.EffectiveToTime.Date));

            //Add KPunkter
            if (searchParameters.KPunktType == SearchKPunktEnum.Single)
                sb.AppendFormat(" AND ({0}='{1}')", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.ControlPoint), EscapeFilterValue(searchParameters.KPunktSingle));
            else if (searchParameters.KPunktType == SearchKPunktEnum.Group)
            {
                // The group name is resolved by searching the dictionary values. If no value
                // matches, FirstOrDefault returns a default KeyValuePair whose Key is 0, and the
                // check below then skips the control point clause entirely.
                long oidKpunktGroup = persKPunktGroups.Elements.FirstOrDefault(el => el.Value == searchParameters.KPunktGroup).Key;
                if (oidKpunktGroup > 0)
                {
                    List<dbGroupControlPointAccessRight> kpunkterWithAccess;
                    dataAccessor.Data.LoadAdgangsrettighederForPersistedULGroup(oidKpunktGroup, out kpunkterWithAccess);

                    // The first match opens " AND (" and each later match is prefixed with " OR ".
                    // The parenthesis is closed only if something was written, so an empty group
                    // leaves the string unchanged.
                    Boolean whereAdded = false;
                    foreach (var kpunkt in kpunkterWithAccess)
                    {
                        if (persKpunkt.Elements.ContainsKey(kpunkt.ControlPointOid))
                        {
                            if (!whereAdded)
                            {
                                whereAdded = true;
                                sb.Append(" AND (");
                            }
                            else
                                sb.Append(" OR ");

                            // The value compared here is the control point's name taken from the
                            // persisted dictionary, not its OID, written as a quoted and escaped
                            // literal. Control points missing from that dictionary are skipped.
                            sb.AppendFormat("{0}='{1}'", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.ControlPoint), EscapeFilterValue(persKpunkt.Elements[kpunkt.ControlPointOid]));
                        }
                    }

                    if (whereAdded)
                        sb.Append(")");
                }
            }

            //Add Persons
            if (searchParameters.PersonType == SearchPersonEnum.Single)
                sb.AppendFormat(" AND ({0}='{1}')", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.Person), EscapeFilterValue(searchParameters.PersonSingle));
            else if (searchParameters.PersonType == SearchPersonEnum.Group)
            {
                long oidPersonGroup = persKPunktGroups.Elements.FirstOrDefault(el => el.Value == searchParameters.PersonGroup).Key;
                if (oidPersonGroup > 0)
                {
                    List<Int64> personsInGroup;
                    dataAccessor.Data.LoadPersonsInGroup(oidPersonGroup, out personsInGroup);
                    // Group members are matched numerically against the PersonId column. This
                    // differs from the single-person case, which compares the quoted name against
                    // the Person column.
                    var whereKpunkter = BuildWhereClauseList(dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.PersonId), personsInGroup, persPerson.Elements);

                    Boolean whereAdded = false;
                    foreach (var where in whereKpunkter)
                    {
                        if (!whereAdded)
                        {
                            whereAdded = true;
                            sb.Append(" AND (");
                        }
                        else
                            sb.Append(" OR ");

                        sb.Append(where);
                    }
                    if (whereAdded)
                        sb.Append(")");
                }
            }
            else if (searchParameters.PersonType == SearchPersonEnum.KPunkt)
            {
                // As with the group lookup, an unknown control point name gives a Key of 0, and no
                // person clause is added.
                var oidKpunktInWhere = persKpunkt.Elements.FirstOrDefault(el => el.Value == searchParameters.PersonKPunkt).Key;
                if (oidKpunktInWhere > 0)
                {
                    //Load all bundles, with access rights to the keypoint - and only add bundles to query, if they are loaded :)
                    List<dbEffektivAdgangsRettighed> KPunktAccessRightBundles;
                    dataAccessor.Data.LoadAllEffektivAdgangsRettighederForPersistedULKPunkt(out KPunktAccessRightBundles, oidKpunktInWhere);

                    Boolean whereAdded = false;
                    foreach (var bundleWithAccessToKpunkt in KPunktAccessRightBundles)
                    {
                        if (persPerson.Elements.ContainsKey(bundleWithAccessToKpunkt.PersonOid))
                        {
                            if (!whereAdded)
                            {
                                whereAdded = true;
                                sb.Append(" AND (");
                            }
                            else
                                sb.Append(" OR ");

                            // Only persons present in the persisted person dictionary contribute,
                            // and each one is matched by quoted, escaped name.
                            sb.AppendFormat("{0}='{1}'", dataAccessor.Data.GetLogDatabaseColumnName(LogDBColumnType.Person), EscapeFilterValue(persPerson.Elements[bundleWithAccessToKpunkt.PersonOid]));
                        }
                    }
                    if (whereAdded)
                        sb.Append(")");
                }
            }

            String filter = sb.ToString();
            return filter;
        }


        /// <summary>
        /// Doubles single quotes, so the value can be placed inside a quoted filter literal
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // The value is placed between single quotes, so inner quotes are doubled; for example,
            // O'Brien becomes O''Brien. A null value stays null, and AppendFormat renders a null
            // argument as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Keeps only the OIDs found in allPersons, then merges consecutive IDs into clauses.
        /// Example with column c and IDs 3,4,5,7,8,10: the run 3–5 gives "(c&gt;=3 AND c&lt;=5)",
        /// the run 7–8 gives "c=7" and "c=8", and the final run is always written as a range,
        /// "(c&gt;=10 AND c&lt;=10)".
        /// </summary>
        private static List<string> BuildWhereClauseList(String columnName, List<Int64> personsWithAccess, Dictionary<long, string> allPersons)
        {
            List<string> ClauseList = new List<string>();

            List<long> personsOidsInNameDictionary = new List<long>();
            foreach (var personOid in personsWithAccess)
            {
                if (allPersons.ContainsKey(personOid))
                    personsOidsInNameDictionary.Add(personOid);
            }

            // Sorting places consecutive IDs next to each other. Without it, a run such as 3,4,5
            // would be split into separate clauses.
            personsOidsInNameDictionary.Sort();

            long rangeStart = 0;
            long rangeEnd = 0;
            foreach (var personId in personsOidsInNameDictionary)
            {
                // A rangeStart of 0 means no run is open yet. The first ID starts a run of length
                // one.
                if (rangeStart == 0)
                {
                    rangeStart = personId;
                    rangeEnd = personId;
                }
                else if (personId == rangeEnd + 1)
                    rangeEnd = personId;
                else
                {
                    // When a run ends, a single ID becomes one equality, two adjacent IDs become
                    // two equalities, and three or more become an inclusive range. The current ID
                    // then starts a new run.
                    if (rangeStart == rangeEnd)
                        ClauseList.Add($"{columnName}={rangeStart}");
                    else if (rangeStart + 1 == rangeEnd)
                    {
                        ClauseList.Add($"{columnName}={rangeStart}");
                        ClauseList.Add($"{columnName}={rangeEnd}");
                    }
                    else
                        ClauseList.Add($"({columnName}>={rangeStart} AND {columnName}<={rangeEnd})");
                    rangeStart = personId;
                    rangeEnd = rangeStart;
                }
            }

            //Persist last range!
            if (rangeStart != 0)
                ClauseList.Add($"({columnName}>={rangeStart} AND {columnName}<={rangeEnd})");

            // The list is empty when no group member is in allPersons, and the caller then writes
            // no person clause.
            return ClauseList;
        }

        #endregion
    }
}
