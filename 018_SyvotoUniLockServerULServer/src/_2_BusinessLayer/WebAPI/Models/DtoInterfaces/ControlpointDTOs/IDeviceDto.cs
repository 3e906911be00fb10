/*
 * Describes a control point's device as a tree of sub-objects: identification, monitoring,
 * security level and DAS configuration, plus arrays of log settings, inputs and outputs.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IDeviceDto
    {
        WebAPIDeviceType? DeviceType { get; set; }
        IdentificationDto Identification { get; set; }
        MonitoringDto Monitoring { get; set; }
        SecurityLevelDto Securitylevel { get; set; }
        DASConfigurationDto DASConfiguration { get; set; }
        /// <summary>
        /// This contract fixes no length for any of the three arrays, and each may be null.
        /// </summary>
        LogsettingDto[] LogSettings { get; set; }
        InputDto[] Inputs { get; set; }
        OutputDto[] Outputs { get; set; }
    }
}
