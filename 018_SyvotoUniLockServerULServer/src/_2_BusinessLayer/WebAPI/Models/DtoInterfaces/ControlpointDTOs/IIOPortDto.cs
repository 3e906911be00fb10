/*
 * Base port contract: a nullable enable flag and port number, extended by IActiveInputDto.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IIOPortDto
    {
        bool? Enabled { get; set; }
        int? Number { get; set; }
    }
}
