/*
 * USB setup of a gateway, holding only a nullable id.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayUSBSetupDto
    {
        int? Id { get; set; }
    }
}
