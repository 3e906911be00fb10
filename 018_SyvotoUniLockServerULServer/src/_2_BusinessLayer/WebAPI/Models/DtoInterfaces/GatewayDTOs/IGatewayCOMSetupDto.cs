/*
 * COM port setup of a gateway, holding only a nullable port number.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayCOMSetupDto
    {
        int? PortNumber { get; set; }
    }
}
