using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is the read-only state reported by a control point. The Order values fix the element
  /// order, and changing them alters the serialized contract.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "ControlPointState")]
  [KnownType(typeof(ControlPointStateDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "ControlPointState")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "ControlPointState")]
  public class ControlPointStateDto : IControlpointStateDto
  {
    /// <summary>
    ///Ref       = require
    ///ReadOnly  = true
    /// To many timetables. 
    ///default = false
    /// </summary>
    [DataMember(Order = 0)]
    public bool AlarmTooManyTimeTables { get; set; }
    
    /// <summary>
    ///ExpansionModuleInstalled
    ///Ref       = require
    ///ReadOnly  = true
    /// Expansion installed 
    /// default = false
    /// </summary>
    [DataMember(Order = 1)]
    public bool ExpansionModuleInstalled { get; set; }

    /// <summary>
    ///NumberOfKeys
    ///Ref       = require
    ///ReadOnly  = true
    /// NumberOfKeys 
    /// </summary>
    [DataMember(Order = 2)]
    public int NumberOfKeys { get; set; }

    /// <summary>
    ///ControlPointTime
    ///Ref       = require
    ///ReadOnly  = true
    /// Time 
    /// default = DateTime.Now
    /// </summary>
    [DataMember(Order = 3)]
    public DateTime ControlPointTime { get; set; }

    /// <summary>
    /// CurrentSecurityLevel
    ///Ref       = require
    ///ReadOnly  = true
    /// Current security level.
    /// </summary>
    [DataMember(Order = 4)]
    public WebAPISecurityLevelType CurrentSecurityLevel { get; set; }

    /// <summary>
    /// Current special day.
    ///Ref       = require
    ///ReadOnly  = true
    /// </summary>
    [DataMember(Order = 5)]
    public WebAPISpecialDayType CurrentSpecialDay { get; set; }

    /// <summary>
    /// DAS
    ///</summary>
    [DataMember(Order = 6)]
    public DASStateDto DAS { get; set; }

    /// <summary>
    /// Software information
    ///Ref       = require
    ///ReadOnly  = true
    /// </summary>
    [DataMember(Order = 7)]
    public SoftwareInformationDto SoftwareInformation { get; set; }
  }
}
