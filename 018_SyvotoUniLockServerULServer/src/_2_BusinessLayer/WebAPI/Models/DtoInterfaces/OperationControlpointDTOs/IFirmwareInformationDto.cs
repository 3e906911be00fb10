/*
 * Firmware name and version; Revision is get-only, so the interface gives it no setter.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IFirmwareInformationDto
    {
        string Name { get; set; }
        string Version { get; set; }
        string Revision { get; }
    }
}
