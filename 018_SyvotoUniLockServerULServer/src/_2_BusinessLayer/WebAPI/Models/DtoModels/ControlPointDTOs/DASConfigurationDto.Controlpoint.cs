using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
  /// <summary>
  /// This is the DAS part of a device configuration. The nullable enums let a request omit a value,
  /// as distinct from sending the default value. The Order values differ from the order in the
  /// source.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "DASConfiguration")]
  [KnownType(typeof(DASConfigurationDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "DASConfiguration")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "DASConfiguration")]
  public class DASConfigurationDto : IDASConfigurationDto
  {
    /// <summary>
    /// DASType
    ///        ValueRequiredValidator -> With a type of DASType, there should be only one instance.
    ///        DASTypeUpdateValidator -> Checks DAS types, only relevant on PUT
    /// </summary>

    [DataMember(Order = 0)]
    public WebAPIDASType? DASType { get; set; }

    /// <summary>
    /// ObjRef TimeConfiguration
    ///ValueRequiredValidator -> Reference to active time configurations.
    ///TimeConfigValidator() -> Checks details on time configuration.
    /// </summary>
    [DataMember(Order = 2)]
    public TimeConfigurationDto TimeConfiguration { get; set; }

    /// <summary>
    /// ObjRef DASGroup. 
    /// if = devicetype.DAS
    ///ValueRequiredValidator -> If a DAS is created, the user can select to join a group
    /// </summary>
    [DataMember(Order = 1)]
    public ObjectReferenceDto DASGroup { get; set; }

    /// <summary>
    ///ObjRef Arming
    ///ValueRequiredValidator -> With a type of arming, there should be only one instance.
    /// (ArmingValidator -> done trough a fkregex mask)
    /// DASType selection controlled with, a lookup -> IsValidForDASTypeTypeValidator()
    ///PreandPostArmingTimeCantIntersectValidator -> Pre arming time, may not overlap with, post arming time.
    ///</summary>
    [DataMember(Order = 4)]
    public ArmingDto Arming { get; set; }

    /// <summary>
    /// ObjRef Disarming
    ///ValueRequiredValidator -> With a type of disarm, there should be only one instance.
    /// (disarmValidator() -> done trough a fkregex mask)
    /// DASType selection controlled with, a lookup -> IsValidForDASTypeTypeValidator()
    ///DisArmingIntersectArmingValidator -> InTimeGroup, Open door time, may not conflict with arming times.
    ///</summary>
    [DataMember(Order = 5)]
    public DisarmingDto Disarming { get; set; }

    /// <summary>
    /// ObjRef PreAlarm
    /// AlarmDependingOnPreAlarmvalidatior -> AlarmSingelKeyTimeout, Should be lower or equal to PreAlarms AlarmTimeout, otherwise overide it.
    /// </summary>
    [DataMember(Order = 6)]
    public PreAlarmDto PreAlarm { get; set; }

    /// <summary>
    /// ObjRef AlarmConfiguration
    /// disarmValidator() -> done trough a fkregex mask
    /// </summary>
    [DataMember(Order = 3)]
    public AlarmConfigurationDto AlarmConfiguration { get; set; }

    /// <summary>
    /// ObjRef ExitReaderFunction
    ///ValueRequiredValidator -> With a type of dasptoperties, there should be only one instance.
    /// </summary>
    [DataMember(Order = 7)]
    public WebAPIOutReaderFunctionality? ExitReaderFunction { get; set; }

    /// <summary>
    /// ReaderDASIndicator
    ///ValueRequiredValidator -> With a type of dasptoperties, there should be only one instance.
    /// </summary>
    [DataMember(Order = 8)]
    public WebAPIYellowLEDFunction? ReaderDASIndicator { get; set; }

    /// <summary>
    /// DASMappedToArea
    /// if = IAreaStatesHendler
    ///ValueRequiredValidator -> With a type of configuration, there should be only one instance.
    /// </summary>
    [DataMember(Order = 9)]
    public ObjectReferenceDto DASMappedToArea { get; set; }

  }
}
