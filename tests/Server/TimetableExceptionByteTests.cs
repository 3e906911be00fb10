using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Xunit;

namespace UniLock.Tests.Server
{
    public class TimetableExceptionByteTests
    {
        [Fact]
        public void AnOpeningTimetableExceptionReachesTheControlUnitAsOn()
        {
            // The engine's constructor needs the whole server; this path reads no field of it.
            var engine = (PollerEngine)FormatterServices.GetUninitializedObject(typeof(PollerEngine));

            // The editor's "constant on" exception function (ObjectTimetables, TimetableExceptionFunctionMapper).
            Assert.Equal((byte)1, engine.GetExceptionFunction(ExceptionFunctionTimetable.ConstantOn, 0));
        }
    }
}
