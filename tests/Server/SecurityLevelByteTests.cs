using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Xunit;

namespace UniLock.Tests.Server
{
    public class SecurityLevelByteTests
    {
        [Fact]
        public void TheEditorsConstantSecurityLevelReachesTheUnitAsItsLevelByte()
        {
            // The engine's constructor needs the whole server; building a constant level's byte reads no field of it.
            var engine = (PollerEngine)FormatterServices.GetUninitializedObject(typeof(PollerEngine));
            // STnormal is the fourth level of the security timetable window's list (ObjectSecurityTimetables), level 11.
            var function = ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.STnormal);

            var levelByte = typeof(PollerEngine).GetMethod("GetExceptionFunctionSecurityTimetable", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(engine, new object[] { function, new Dictionary<long, byte>() });

            Assert.Equal((byte)0x11, levelByte);
        }
    }
}
