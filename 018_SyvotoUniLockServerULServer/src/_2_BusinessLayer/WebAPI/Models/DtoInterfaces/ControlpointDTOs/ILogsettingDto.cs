/*
 * One log setting of a control point: the event it applies to, whether that event is logged or
 * logged as an alarm, and the time table referenced for logging.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface ILogsettingDto
    {
        WebAPILogSettingEvents? Event { get; set; }
        bool? LoggingEnabled { get; set; }
        ObjectReferenceDto LoggingTimeTable { get; set; }
        bool? LogAsAlarmEnabled { get; set; }
    }
}
