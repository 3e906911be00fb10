using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is the software reported by a control point. Revision is a DateTime, not a version
  /// string.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "SoftwareInformation")]
  [KnownType(typeof(SoftwareInformationDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "SoftwareInformation")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "SoftwareInformation")]
  public class SoftwareInformationDto : ISoftwareInformationDto
  {
    /// <summary>
    ///Software
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.string
    /// </summary>
    [DataMember(Order = 0)]
    public string Software { get; set; }

    /// <summary>
    ///Version
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.string
    /// </summary>
    [DataMember(Order = 1)]
    public string Version { get; set; }

    /// <summary>
    ///Revision
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.datetime
    /// </summary>
    [DataMember(Order = 2)]
    public DateTime Revision { get; set; }

  }
}
