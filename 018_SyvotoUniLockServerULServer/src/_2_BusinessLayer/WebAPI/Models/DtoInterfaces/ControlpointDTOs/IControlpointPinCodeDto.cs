/*
 * Holds a control point PIN code setting. Both fields are nullable, so either can be absent.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IControlpointPinCodeDto
    {
        bool? Enabled { get; set; }
        int? PinCode { get; set; }
    }
}
