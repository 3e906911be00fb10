/*
 * Reports whether polling is active for a control point, when its status last changed and its
 * current online status. The LastStatusChange setter converts each assigned time to UTC, so
 * callers always read back UTC.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "ControlPointConnection")]
  [KnownType(typeof(ControlPointConnectionDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("ControlPointConnection")]
  [JsonObject(Id = "ControlPointConnection")]
  public class ControlPointConnectionDto : IControlpointConnectionDto
  {
    private DateTime m_LastStatusChange;

    [DataMember(Order = 0)]
    public bool PollingActive { get; set; }

    [DataMember(Order = 1)]
    public DateTime LastStatusChange
    {
      get { return m_LastStatusChange; }
      // A time with Unspecified kind is treated as local; at +02:00, an assigned 14:00 is stored
      // as 12:00Z.
      set { m_LastStatusChange = value.ToUniversalTime(); }
    }

    [DataMember(Order = 2)]
    public WebAPIObjectOnlineStatus Status { get; set; }
  }
}
