/*
 * Checks that the access-statistics filter for a person group picked by name ends in a person-ID
 * clause covering just that group's members. A fake SQL provider feeds the real repository's
 * OID-list query. The editor harness routes the client's server calls to stubs: the OID-list call
 * goes through that repository, the membership call answers only for the group's OID, and the
 * column-name call returns the column's own name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.EditorWindows;
using UniLock.Tests.Server;
using Xunit;

namespace UniLock.Tests.Statistics
{
    public class AccessStatisticsGroupTests
    {
        /// <summary>
        /// Access statistics for a person group chosen by name (the statistics fill the group combo from PersonGroup):
        /// the filter counts only the group's members. The OID lists come from the server's OID list query
        /// (DataRepositoryMssql.GetOIDDictionary) over stored person and person-group rows.
        /// </summary>
        [Fact]
        public void APersonGroupChosenByNameLimitsTheCountToItsMembers()
        {
            // Both OIDs are offsets from their object type's base, and the two members sit next to
            // each other (first and first + 1).
            long group = UniLockOID.GetBaseOID(UniLockObjectType.PersonGruppe) + 4;
            long first = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 7;
            var rows = new Dictionary<string, Tuple<long, string>[]>
            {
                ["PersonGrupper"] = new[] { Tuple.Create(group, "Rengøring") },
                ["Personer"] = new[] { Tuple.Create(first, "Hansen"), Tuple.Create(first + 1, "Jensen") },
            };
            // Each query gets a fresh two-column table holding only the rows of the table named
            // after FROM. The trailing space in the match keeps a table name from matching a
            // longer one that starts with it.
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(new List<string>(), null, sql =>
            {
                var table = new DataTable();
                // The OID column is int, so the long OIDs are cast down when rows are added.
                table.Columns.Add("OID", typeof(int));
                table.Columns.Add("Navn", typeof(string));
                foreach (var row in rows)
                    if (sql.Contains($"FROM {row.Key} "))
                        foreach (var stored in row.Value)
                            table.Rows.Add((int)stored.Item1, stored.Item2);
                return table;
            }));
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { var result = repository.GetOIDDictionary(out var list, (UniLockObjectType)a[1]); a[0] = list; return result; },
                ["LoadPersonsInGroup"] = a => { a[1] = (long)a[0] == group ? new List<long> { first, first + 1 } : new List<long>(); return UniLockDBResult.OK; },
                ["GetLogDatabaseColumnName"] = a => a[0].ToString(),
            }));
            var search = new SearchParametersType { PersonType = SearchPersonEnum.Group, PersonGroup = "Rengøring", EffectiveFromTime = DateTime.Today, EffectiveToTime = DateTime.Today };

            var filter = AccessStatisticsHelper.BuildAccessStatisticsSearchFilter(ULServiceClient.UniqueInstance, search);

            // The two consecutive member IDs are expected as one range clause appended with AND.
            Assert.EndsWith($" AND (({LogDBColumnType.PersonId}>={first} AND {LogDBColumnType.PersonId}<={first + 1}))", filter);
        }
    }
}
