/*
 * Describes a control point's connection through a gateway: a reference to the gateway, whether
 * polling is active, when the status last changed and the current online status. The
 * LastStatusChange setter converts each assigned time to UTC.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "GatewayConnection")]
  [KnownType(typeof(GatewayConnectionDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("GatewayConnection")]
  [JsonObject(Id = "GatewayConnection")]
  public class GatewayConnectionDto : IGatewayConnectionDto
  {
    private DateTime m_LastStatusChange;

    /// <summary>
    /// Holds a reference, so the gateway appears by GUID, name and type instead of as a full
    /// gateway object.
    /// </summary>
    [DataMember(Order = 0)]
    public ObjectReferenceDto Gateway { get; set; }

    [DataMember(Order = 1)]
    public bool PollingActive { get; set; }

    [DataMember(Order = 2)]
    public DateTime LastStatusChange
    {
      get { return m_LastStatusChange; }
      // A local 09:00 at +03:00 is stored as 06:00Z.
      set { m_LastStatusChange = value.ToUniversalTime(); }
    }

    [DataMember(Order = 3)]
    public WebAPIObjectOnlineStatus Status { get; set; }
  }
}
