/*
 * Describes a gateway for data contract, XML and JSON serialization: name, creation and change
 * times, gateway type, polling settings, device settings and note. The class is bound to
 * GatewayDtoValidator through FluentValidation's Validator attribute, and Validate also builds
 * that validator directly and returns its result. The Created and Changed setters store every
 * assigned value in UTC.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
  using DtoEnums;
  using DtoInterfaces.GatewayDTOs;
  using DtoModels.GatewayDTOs;
  using DtoValidators;
  using DtoValidators.ValidationUtils.ValidationAttributes;
  using FluentValidation;
  using FluentValidation.Attributes;
  using FluentValidation.Results;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "Gateway")]
  [Validator(typeof(GatewayDtoValidator))]
  [KnownType(typeof(GatewayDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("Gateway")]
  [JsonObject(Id = "Gateway")]
  public class GatewayDto : IGatewayDto
  {
    [DataMember(Order = 0)]
    [RegularExpressionWrap("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
    public Guid Guid { get; set; }

    [DataMember(Order = 1)]
    [StringLengthWrap(1, 50)]
    [RequiredWrap(true)]
    public string Name { get; set; }

    private DateTime m_Created;

    [DataMember(Order = 2)]
    public DateTime Created
    {
      get { return m_Created; }
      // An Unspecified or Local value is shifted by the server's offset; for example, 08:00 local
      // at +01:00 becomes 07:00Z.
      set { m_Created = value.ToUniversalTime(); }
    }

    private DateTime m_Changed;

    [DataMember(Order = 3)]
    public DateTime Changed
    {
      get { return m_Changed; }
      set { m_Changed = value.ToUniversalTime(); }
    }

    /// <summary>
    /// Because the type is nullable, an omitted value deserializes as null instead of the enum's
    /// zero member.
    /// </summary>
    [DataMember(Order = 4)]
    [RequiredWrap(true)]
    public WebAPIGatewayType? GatewayType { get; set; }

    [DataMember(Order = 5)]
    [RequiredWrap(true)]
    public GatewayPollingDto Polling { get; set; }

    [DataMember(Order = 6)]
    [RequiredWrap(true)]
    public GatewayDeviceDto Device { get; set; }

    [DataMember(Order = 100)]
    [StringLengthWrap(32767)]
    [RequiredWrap(true)]
    public string Note { get; set; }

    public ValidationResult Validate()
    {
      // Each call creates its own validator instance, so repeated calls do not share state.
      return new GatewayDtoValidator().Validate(this);
    }
  }
}
