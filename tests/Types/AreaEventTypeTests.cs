/*
 * Checks that a leave event from area monitoring maps to the Web API's exit event type.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.Types
{
    public class AreaEventTypeTests
    {
        [Fact]
        public void LeaveEventOfTheAreaMonitoringReachesTheWebApiAsExit()
        {
            Assert.Equal(WebAPIAreaEventType.Exit, WebAPIAreaEventTypeMapper.MapToDto(LDAreaRelationEventTypeEnum.Leave));
        }
    }
}
