/*
 * Key settings of a control point: switches for the expansion module and PIN codes, and a maximum
 * key count.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IKeyConfigurationDto
    {
        bool? ExpansionModuleEnabled { get; set; }
        int? MaxNumberOfKeys { get; set; }
        bool? PinCodeEnabled { get; set; }
    }
}
