/*
 * Checks the day bounds in the hourly-load search filter that AccessStatisticsHelper builds for a
 * version 1 log database. The editor data fake answers the column-name and date-formatting calls
 * by delegating to the legacy Access data service, so the filter gets that service's column names
 * and date literals without an Access database running. The expected text uses the same formatting
 * call, so the test pins the column and operators, not the date format.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.Legacy;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Statistics
{
    public class AccessStatisticsFilterTests
    {
        /// <summary>
        /// The statistics' hourly-load filter over a version 1 (Access) log database bounds the days on the
        /// control point time column (the legacy service's column names; no Access database runs here).
        /// </summary>
        [Fact]
        public void TheVersionOneLoadFilterBoundsTheDaysOnTheControlPointTime()
        {
            IDataService legacy = new DataServiceMSAccessLegacy();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(); return UniLockDBResult.OK; },
                ["GetLogDatabaseColumnName"] = a => legacy.GetLogDatabaseColumnName((LogDBColumnType)a[0]),
                ["NormalizeDateTimeToSQLString"] = a => legacy.NormalizeDateTimeToSQLString((DateTime)a[0])
            }));
            // 5 to 9 January, with both ends inclusive through >= and <=.
            var search = new SearchParametersType { EffectiveFromTime = new DateTime(2026, 1, 5), EffectiveToTime = new DateTime(2026, 1, 9) };

            var filter = AccessStatisticsHelper.BuildAccessStatisticsSearchFilter(ULServiceClient.UniqueInstance, search);

            // The bounds join the filter with a leading AND and sit together in parentheses.
            Assert.Contains($" AND (KPunkt_Tid >= {legacy.NormalizeDateTimeToSQLString(search.EffectiveFromTime)} AND KPunkt_Tid <= {legacy.NormalizeDateTimeToSQLString(search.EffectiveToTime)})", filter);
        }
    }
}
