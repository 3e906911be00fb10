/*
 * Pre-alarm timing: on and off durations in tenths of a second (5 means half a second), a total
 * duration in minutes, and a switch for pre-alarm at manual arming.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs
{
    public interface IPreAlarmBaseDto
    {
        int? DurationOffDeciSeconds { get; set; }
        int? DurationOnDeciSeconds { get; set; }
        int? DurationTotalMinutes { get; set; }
        bool? PreAlarmAtManualArmingEnabled { get; set; }
    }
}
