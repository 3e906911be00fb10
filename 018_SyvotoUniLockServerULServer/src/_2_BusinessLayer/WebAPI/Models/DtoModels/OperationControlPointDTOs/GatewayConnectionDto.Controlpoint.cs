using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is the gateway side of a connection. Order puts LastStatusChange before Status on the
  /// wire.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "GatewayConnection")]
  [KnownType(typeof(GatewayConnectionDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "GatewayConnection")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "GatewayConnection")]
  public class GatewayConnectionDto : IGatewayConnectionDto
  {
    /// <summary>
    /// Guid
    /// Ref       = require
    /// TypeRef   = system.Guid
    /// </summary>
    [DataMember(Order = 0)]
    public Guid Guid { get; set; }

    /// <summary>
    /// PollingActive
    //Ref       = require
    /// </summary>
    [DataMember(Order = 1)]
    public bool PollingActive { get; set; }

    /// <summary>
    ///Status
    ///Ref       = require
    /// </summary>
    [DataMember(Order = 3)]
    public WebAPIObjectOnlineStatus Status { get; set; }

    /// <summary>
    /// LastStatusChange
    /// Ref       = require
    /// TypeRef   = system.DateTime
    /// </summary>
    [DataMember(Order = 2)]
    public DateTime LastStatusChange { get; set; }
  }
}
