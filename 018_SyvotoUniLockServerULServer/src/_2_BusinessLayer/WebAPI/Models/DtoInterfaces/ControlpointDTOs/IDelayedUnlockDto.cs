/*
 * Delayed unlock setting: a byte delay, so at most 255 seconds, and an enable flag, both nullable.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IDelayedUnlockDto
    {
        byte? DelaySeconds { get; set; }
        bool? Enabled { get; set; }
    }
}
