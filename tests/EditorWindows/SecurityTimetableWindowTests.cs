/*
 * Calls private members of the security timetable window by reflection, on an instance built
 * without running any constructor, so only the fields those members set themselves exist. One test
 * serves no security timetables, with an EmptyResultSet result, and expects the special day
 * calendar dictionary still to load and the whole load to report OK. The other serves no shared
 * exception period and expects the exception's period OID to stay as it was.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    /// <summary>
    /// The security level timetable window's loading, over a data service answered by the test.
    /// </summary>
    public class SecurityTimetableWindowTests
    {
        /// <summary>
        /// Non-public instance members, as every reflected lookup here needs.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void NoSecurityTimetablesYetStillLoadsTheSpecialDayCalendars()
        {
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a =>
                {
                    // A fresh installation: no security level timetables yet, one special day calendar.
                    if ((UniLockObjectType)a[1] == UniLockObjectType.SikkerhedsniveauTidstabel)
                    {
                        // The handler picks its answer by the object type in the second argument;
                        // only the security timetable type gets the empty result.
                        a[0] = new dbOIDDictionary();
                        return UniLockDBResult.EmptyResultSet;
                    }
                    a[0] = new dbOIDDictionary(new Dictionary<long, string> { [3L] = "Helligdage" });
                    return UniLockDBResult.OK;
                },
                ["LoadActiveAndFutureExceptions"] = a =>
                {
                    a[1] = new Dictionary<long, dbSharedExceptionPeriod>();
                    return UniLockDBResult.OK;
                }
            }));
            // GetUninitializedObject skips constructors and field initializers, so every field
            // starts null or zero.
            var window = (ObjectSecurityTimetables)FormatterServices.GetUninitializedObject(typeof(ObjectSecurityTimetables));

            var result = (UniLockDBResult)typeof(ObjectSecurityTimetables).GetMethod("LoadAdditionalOidDictionaries", Instance).Invoke(window, null);

            Assert.True(result.IsOk);
            // Filled as a side effect of the load; key 3 is the single calendar served above.
            var calendars = (dbOIDDictionary)typeof(ObjectSecurityTimetables).GetField("m_SpecialDayCalenderOIDDictionary", Instance).GetValue(window);
            Assert.Equal("Helligdage", calendars.Elements[3L]);
        }

        [Fact]
        public void ExceptionWhoseSharedPeriodCannotBeLoadedIsLeftAsItIs()
        {
            // The shared period was deleted meanwhile: the service finds nothing.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadDeltUndtagelsesPeriode"] = a =>
                {
                    // The service finds nothing and reports a null period with EmptyResultSet.
                    a[1] = null;
                    return UniLockDBResult.EmptyResultSet;
                }
            }));
            var window = (ObjectSecurityTimetables)FormatterServices.GetUninitializedObject(typeof(ObjectSecurityTimetables));
            var exception = new TimetableException { PeriodOid = 12L, Priority = 1 };

            // The method is taken from TimetableExceptions but invoked on the window, which
            // reflection allows only if the window is a TimetableExceptions.
            typeof(TimetableExceptions).GetMethod("CompactUndtagelsesList", Instance).Invoke(window, new object[] { new List<TimetableException> { exception } });

            // The period OID 12 is unchanged after the compaction.
            Assert.Equal(12L, exception.PeriodOid);
        }
    }
}
