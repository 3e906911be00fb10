/*
 * Connection device of a gateway: DeviceType gives its kind, and there is one setup section each
 * for IP, remote modem, COM and USB. The interface itself does not require that only the matching
 * section be filled.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayDeviceDto
    {
        WebAPIGatewayDeviceType? DeviceType { get; set; }
        GatewayIPSetupDto IPSetup { get; set; }
        GatewayRemoteModemDto RemoteModem { get; set; }
        GatewayCOMSetupDto COMSetup { get; set; }
        GatewayUSBSetupDto USBSetup { get; set; }
    }
}
