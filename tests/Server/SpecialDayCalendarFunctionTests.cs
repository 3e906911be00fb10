/*
 * Checks that PollerEngine.GetExceptionFunction turns a special-day-calendar exception for
 * SpecialDayA into the engine's control-point value for that period, with the upper four bits set
 * by OR with 0xf0.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Xunit;

namespace UniLock.Tests.Server
{
    public class SpecialDayCalendarFunctionTests
    {
        [Fact]
        public void SpecialDayCalendarPeriodReachesTheControlUnitAsItsPeriodByte()
        {
            // The engine's constructor needs the whole server; this path reads no field of it.
            var engine = (PollerEngine)FormatterServices.GetUninitializedObject(typeof(PollerEngine));
            var function = ExceptionFunctionSpecialDayCalendar.Period(CalendarPeriodType.SpecialDayA);

            // The expected byte is built from SpecialDayToControlPointValue, not written as a
            // literal, so the test keeps up with that mapping.
            Assert.Equal((byte)(engine.SpecialDayToControlPointValue((byte)CalendarPeriodType.SpecialDayA) | 0xf0),
                engine.GetExceptionFunction(function, 0));
        }
    }
}
