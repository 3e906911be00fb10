/*
 * Carries a control point's identity, name, creation and change times, device and note for data
 * contract, XML and JSON serialization. The Created and Changed setters convert each assigned
 * value to UTC, so readers always get UTC back whatever kind was assigned. Validate runs a new
 * ControlPointDtoValidator over the current property values and returns its result.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
  using DtoInterfaces.ControlpointDTOs;
  using DtoModels.ControlPointDTOs;
  using DtoValidators;
  using DtoValidators.ValidationUtils.ValidationAttributes;
  using FluentValidation.Results;
  using Newtonsoft.Json;
  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  using ValidationResult = FluentValidation.Results.ValidationResult;
  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "ControlPoint")]
  [KnownType(typeof(ControlPointDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("ControlPoint")]
  [JsonObject(Id = "ControlPoint")]
  public class ControlPointDto : IControlPointDto
  {
    [DataMember(Order = 0)]
    [RegularExpression("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
    public Guid Guid { get; set; }

    [DataMember(Order = 1)]
    [StringLengthWrap(1, 50)]
    public string Name { get; set; }

    private DateTime m_Created;

    [DataMember(Order = 2)]
    public DateTime Created
    {
      get { return m_Created; }
      // ToUniversalTime treats an Unspecified kind as local time, so on a +02:00 server an
      // assigned 12:00 with no offset is stored as 10:00Z; a Utc value is kept as is.
      set { m_Created = value.ToUniversalTime(); }
    }

    private DateTime m_Changed;

    [DataMember(Order = 3)]
    public DateTime Changed
    {
      get { return m_Changed; }
      set { m_Changed = value.ToUniversalTime(); }
    }

    [DataMember(Order = 4)]
    public DeviceDto Device { get; set; }

    [DataMember(Order = 100)]
    [StringLengthWrap(32767)]
    public string Note { get; set; }

    public ValidationResult Validate()
    {
      // A validator is built on every call, so no validator state is shared between calls or
      // instances.
      return new ControlPointDtoValidator().Validate(this);
    }
  }
}
