using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is the server's connection to a control point. Order puts LastStatusChange before Status
  /// on the wire, regardless of the order in the source.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "ControlPointConnection")]
  [KnownType(typeof(ControlPointConnectionDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "ControlPointConnection")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "ControlPointConnection")]
  public class ControlPointConnectionDto : IControlpointConnectionDto
  {
    /// <summary>
    ///  Poller refers to the device, as being controlled by this instance of the server.
    /// </summary>
    [DataMember(Order = 0)]
    public bool PollingActive { get; set; }

    /// <summary>
    ///  UniLockServer OnlineStatus
    ///  Ref       = require
    /// </summary>
    [DataMember(Order = 2)]
    public WebAPIObjectOnlineStatus Status { get; set; }

    /// <summary>
    ///  LastStatusChange
    ///  Ref       = require
    ///  TypeRef   = system.DateTime
    /// </summary>
    [DataMember(Order = 1)]
   public DateTime LastStatusChange { get; set; }
  }
}
