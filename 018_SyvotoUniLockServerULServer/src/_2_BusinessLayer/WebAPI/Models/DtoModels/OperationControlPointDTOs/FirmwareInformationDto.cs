/*
 * Reports a firmware name, version and revision date. The revision is serialized as a yyyy-MM-dd
 * string, and its DateTime form is excluded from all three serializers. Setting RevisionData
 * stores the date in UTC and refreshes the cached string. Setting Revision replaces only the
 * string.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoInterfaces.OperationControlpointDTOs;
  using System;
  using System.Globalization;
  using Newtonsoft.Json;  
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "FirmwareInformation")]
  [KnownType(typeof(FirmwareInformationDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("FirmwareInformation")]
  [JsonObject(Id = "FirmwareInformation")]
  public class FirmwareInformationDto : IFirmwareInformationDto
  {
    [DataMember(Order = 0)]
    public string Name { get; set; }

    [DataMember(Order = 1)]
    public string Version { get; set; }

    private DateTime m_RevisionData;
    private string m_RevisionStr;

    [DataMember(Order = 2)]
    public string Revision
    {
      get
      {
        // The getter returns m_RevisionStr when it has been set, including during deserialization.
        // Otherwise the output is the local-time date of RevisionData; for example, 2020-03-01T23:30Z
        // at +02:00 gives "2020-03-02".
        return m_RevisionStr ?? RevisionData.ToLocalTime().ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
      }
      set
      {
        // Assigning null brings back the computed fallback in the getter; the string is never
        // parsed, so RevisionData keeps its previous value.
        m_RevisionStr = value;
      }
    }

    [IgnoreDataMember]
    [JsonIgnore]
    [XmlIgnore]
    public DateTime RevisionData
    {
      get
      {
        return m_RevisionData;
      }
      set
      {
        m_RevisionData = value.ToUniversalTime();
        // The order of assignments decides what Revision returns: a later Revision assignment
        // overrides this cached string until RevisionData is set again.
        m_RevisionStr = m_RevisionData.ToLocalTime().ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
      }
    }
  }
}
