/*
 * IP setup of a gateway: host name, port number, encryption key and password.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayIPSetupDto
    {
        string HostName { get; set; }
        int? IPPort { get; set; }
        string EncryptionKey { get; set; }
        string Password { get; set; }
    }
}
