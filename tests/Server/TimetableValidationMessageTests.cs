/*
 * Checks that TimetableValidator names the failed check in its save message, for three broken
 * timetables. Each theory row pairs a timetable with the resource text its message should contain.
 * Because those texts are format strings, only the part before the first brace is compared.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The message a timetable save that fails validation shows.</summary>
    public class TimetableValidationMessageTests
    {
        private static Timetable WithException(Action<TimetableException> period)
        {
            // The exception is active, has priority 1 and is constant on. The caller's action sets
            // its periods, so an action that does nothing leaves it with none.
            var exception = new TimetableException { Priority = 1, Active = true, Function = ExceptionFunctionTimetable.ConstantOn };
            period(exception);
            var timetable = new Timetable();
            timetable.TimetableExceptions.Add(exception);
            return timetable;
        }

        /// <summary>
        /// The property builds new TheoryData each time it is read, so each run gets fresh
        /// timetables.
        /// </summary>
        public static TheoryData<Timetable, string> Invalid => new TheoryData<Timetable, string>
        {
            // An exception period that ends before it starts.
            { WithException(e => e.SetFirstPeriod(new DateTime(2026, 5, 2), new DateTime(2026, 5, 1))), UnilockResources.DATA_MANIPULATION_INFO_INVALID_LIST_SPECIFIED },
            // An exception without periods.
            { WithException(e => { }), UnilockResources.DATA_MANIPULATION_INFO_INCORRECT_NUMBER },
            // More than the 16 periods a timetable holds.
            { new Timetable { TimePeriods = { new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(),
                new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(),
                new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod(), new TimetablePeriod() } }, UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY },
        };

        [Theory]
        [MemberData(nameof(Invalid))]
        public void TheFailedCheckIsNamedInTheMessage(Timetable timetable, string text)
        {
            var result = new TimetableValidator().Validate(timetable, PersistenceAction.Save, FunctionFailSeverity.Warning);

            Assert.False(result.IsOk);
            // Each expected resource text must contain a '{'. Without one, IndexOf returns -1 and
            // Substring throws.
            Assert.Contains(text.Substring(0, text.IndexOf('{')), result.PersistenceMessage);
        }
    }
}
