/*
 * Remote modem setup of a gateway: a phone number and a password, both strings.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayRemoteModemDto
    {
        string PhoneNumber { get; set; }
        string Password { get; set; }
    }
}
