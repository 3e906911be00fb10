/*
 * Arming settings: a delay in seconds, a time override switch, and the asterisk number used for
 * manual arming.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs
{
    public interface IArmingBaseDto
    {
        int? ArmingDelaySeconds { get; set; }
        bool? ArmingTimeOverrideEnabled { get; set; }
        int? AsteriskNumberManualArming { get; set; }
    }
}
