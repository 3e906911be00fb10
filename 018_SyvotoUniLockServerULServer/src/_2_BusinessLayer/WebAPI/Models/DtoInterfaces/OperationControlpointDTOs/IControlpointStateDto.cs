/*
 * Runtime state reported for a control point: key count, firmware details, its own clock time,
 * current security level, expansion module presence, a flag for too many time tables, and the DAS
 * state. The value fields are not nullable, unlike those of the configuration DTOs.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IControlpointStateDto
    {
        int NumberOfKeys { get; set; }
        FirmwareInformationDto Firmware { get; set; }
        DateTime ControlPointTime { get; set; }
        WebAPISecurityLevelType CurrentSecurityLevel { get; set; }
        bool ExpansionModuleInstalled { get; set; }
        bool AlarmTooManyTimeTables { get; set; }
        DASStateDto DAS { get; set; }
    }
}
