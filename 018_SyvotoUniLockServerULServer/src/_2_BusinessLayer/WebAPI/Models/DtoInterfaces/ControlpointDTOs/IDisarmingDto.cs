/*
 * Two nullable flags for what disarming requires: a key with a PIN, or a master key.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IDisarmingDto
    {
        bool? DisarmRequiresKeyAndPinEnabled { get; set; }
        bool? DisarmRequiresMasterKeyEnabled { get; set; }
    }
}
