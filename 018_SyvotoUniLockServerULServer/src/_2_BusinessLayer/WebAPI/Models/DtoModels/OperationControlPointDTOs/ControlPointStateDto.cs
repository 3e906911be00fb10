/*
 * Reports a control point's live state: alarm and expansion-module flags, key count, clock time,
 * current security level, and nested access state and firmware details. The ControlPointTime
 * setter stores each assigned value in UTC. The nested objects are plain references, and nothing
 * here fills them.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "ControlPointState")]
  [KnownType(typeof(ControlPointStateDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("ControlPointState")]
  [JsonObject(Id = "ControlPointState")]
  public class ControlPointStateDto : IControlpointStateDto
  {
    [DataMember(Order = 0)]
    public bool AlarmTooManyTimeTables { get; set; }

    [DataMember(Order = 1)]
    public bool ExpansionModuleInstalled { get; set; }

    /// <summary>
    /// A plain int with no range check in this class.
    /// </summary>
    [DataMember(Order = 2)]
    public int NumberOfKeys { get; set; }

    private DateTime m_ControlPointTime;

    [DataMember(Order = 3)]
    public DateTime ControlPointTime
    {
      get { return m_ControlPointTime; }
      // The control point's clock reading is converted to UTC here, so a local or Unspecified
      // value shifts by the server's offset.
      set { m_ControlPointTime = value.ToUniversalTime(); }
    }

    [DataMember(Order = 4)]
    public WebAPISecurityLevelType CurrentSecurityLevel { get; set; }

    [DataMember(Order = 5)]
    public DASStateDto DAS { get; set; }

    [DataMember(Order = 6)]
    public FirmwareInformationDto Firmware { get; set; }
  }
}
