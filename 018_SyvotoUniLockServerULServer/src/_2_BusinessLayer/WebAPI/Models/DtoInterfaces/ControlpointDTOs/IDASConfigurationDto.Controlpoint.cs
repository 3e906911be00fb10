using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
  /// <summary>
  /// This is the contract for DAS configuration. Nullable members allow a value to be left out of a
  /// request.
  /// </summary>
  public interface IDASConfigurationDto : IWebApiObject
  {
    /// <summary>
    /// DASType
    ///        ValueRequiredValidator -> With a type of DASType, there should be only one instance.
    ///        DASTypeUpdateValidator -> Checks DAS types, only relevant on PUT
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums.WebAPIDASType? DASType { get; set; }

    /// <summary>
    /// ObjRef TimeConfiguration
    ///ValueRequiredValidator -> Reference to active time configurations.
    ///TimeConfigValidator() -> Checks details on time configuration.
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos.TimeConfigurationDto TimeConfiguration { get; set; }

    /// <summary>
    /// ObjRef DASGroup. 
    /// if = devicetype.DAS
    ///ValueRequiredValidator -> If a DAS is created, the user can select to join a group
    /// </summary>
    ObjectReferenceDto DASGroup { get; set; }

    /// <summary>
    ///ObjRef Arming
    ///ValueRequiredValidator -> With a type of arming, there should be only one instance.
    /// (ArmingValidator -> done trough a fkregex mask)
    /// DASType selection controlled with, a lookup -> IsValidForDASTypeTypeValidator()
    ///PreandPostArmingTimeCantIntersectValidator -> Pre arming time, may not overlap with, post arming time.
    ///</summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos.ArmingDto Arming { get; set; }

    /// <summary>
    /// ObjRef Disarming
    ///ValueRequiredValidator -> With a type of disarm, there should be only one instance.
    /// (disarmValidator() -> done trough a fkregex mask)
    /// DASType selection controlled with, a lookup -> IsValidForDASTypeTypeValidator()
    ///DisArmingIntersectArmingValidator -> InTimeGroup, Open door time, may not conflict with arming times.
    ///</summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos.DisarmingDto Disarming { get; set; }

    /// <summary>
    /// ObjRef PreAlarm
    /// AlarmDependingOnPreAlarmvalidatior -> AlarmSingelKeyTimeout, Should be lower or equal to PreAlarms AlarmTimeout, otherwise overide it.
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos.PreAlarmDto PreAlarm { get; set; }

    /// <summary>
    /// ObjRef AlarmConfiguration
    /// disarmValidator() -> done trough a fkregex mask
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos.AlarmConfigurationDto AlarmConfiguration { get; set; }

    /// <summary>
    /// ObjRef ExitReaderFunction
    ///ValueRequiredValidator -> With a type of dasptoperties, there should be only one instance.
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums.WebAPIOutReaderFunctionality? ExitReaderFunction { get; set; }

    /// <summary>
    /// ReaderDASIndicator
    ///ValueRequiredValidator -> With a type of dasptoperties, there should be only one instance.
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums.WebAPIYellowLEDFunction? ReaderDASIndicator { get; set; }

    /// <summary>
    /// DASMappedToArea
    /// if = IAreaStatesHendler
    ///ValueRequiredValidator -> With a type of configuration, there should be only one instance.
    /// </summary>
    ObjectReferenceDto DASMappedToArea { get; set; }
  }
}
