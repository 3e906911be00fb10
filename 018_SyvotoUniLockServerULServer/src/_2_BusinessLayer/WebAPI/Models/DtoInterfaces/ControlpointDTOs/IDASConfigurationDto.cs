/*
 * Collects the DAS settings for a device: type, group and area references, and objects for timing,
 * alarm, arming, disarming and pre-alarm, plus exit reader and reader indicator modes. Enum fields
 * are nullable and the rest are reference types, so any member can be left unset.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IDASConfigurationDto
    {
        WebAPIDASType? DASType { get; set; }
        /// <summary>
        /// DASGroup and DASMappedToArea refer to other objects through ObjectReferenceDto rather
        /// than embedding them.
        /// </summary>
        ObjectReferenceDto DASGroup { get; set; }
        TimeConfigurationDto TimeConfiguration { get; set; }
        AlarmConfigurationDto AlarmConfiguration { get; set; }
        ArmingDto Arming { get; set; }
        DisarmingDto Disarming { get; set; }
        PreAlarmDto PreAlarm { get; set; }
        WebAPIExitReaderFunction? ExitReaderFunction { get; set; }
        WebAPIYellowLEDFunction? ReaderDASIndicator { get; set; }
        ObjectReferenceDto DASMappedToArea { get; set; }
    }
}
