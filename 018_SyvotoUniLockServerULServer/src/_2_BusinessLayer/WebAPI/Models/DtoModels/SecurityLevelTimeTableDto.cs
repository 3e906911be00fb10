/*
 * Describes a security level timetable: identity, name, creation and change times, special-day
 * calendar use, shifts, exceptions and a note. MaxLengthWrap attributes cap the shifts at 32 and
 * the exceptions at 8. FluentValidation binds SecurityLevelTimetableDtoValidator through the
 * Validator attribute, and Validate runs a new instance of it. The Created and Changed setters
 * store every value in UTC.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
  using DtoInterfaces.SecurityLevelTimetableDTOs;
  using DtoModels.SecurityLevelTimeTableDTOs;
  using DtoValidators;
  using DtoValidators.ValidationUtils.ValidationAttributes;
  using FluentValidation;
  using FluentValidation.Attributes;
  using FluentValidation.Results;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "SecurityLevelTimeTable")]
  [Validator(typeof(SecurityLevelTimetableDtoValidator))]
  [KnownType(typeof(SecurityLevelTimeTableDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("SecurityLevelTimeTable")]
  [JsonObject(Id = "SecurityLevelTimeTable")]
  public class SecurityLevelTimeTableDto : ISecurityLevelTimeTableDto
  {
    [DataMember(Order = 0)]
    [RegularExpressionWrap("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
    public Guid Guid { get; set; }

    [DataMember(Order = 1)]
    [StringLengthWrap(1, 50)]
    public string Name { get; set; }

    private DateTime m_Created;

    [DataMember(Order = 2)]
    public DateTime Created
    {
      get { return m_Created; }
      // ToUniversalTime shifts Local and Unspecified values by the server's offset; for example,
      // 10:00 at +02:00 becomes 08:00Z.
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
    public SecurityLevelTimeTableUseSpecialDayCalenderDto UseSpecialDayCalender { get; set; }

    /// <summary>
    /// If the member is absent from the input, the array stays null; this class never substitutes
    /// an empty array.
    /// </summary>
    [DataMember(Order = 5)]
    [MaxLengthWrap(32)]
    public SecurityLevelShiftDto[] SecurityLevelShifts { get; set; }

    /// <summary>
    /// Up to 8 exception entries; like the shifts, the array can be null.
    /// </summary>
    [DataMember(Order = 6)]
    [MaxLengthWrap(8)]
    public SecurityLevelTimeTableExceptionDto[] Exceptions { get; set; }

    [DataMember(Order = 100)]
    [StringLengthWrap(32767)]
    public string Note { get; set; }

    public ValidationResult Validate()
    {
      // Every call builds its own validator and returns the result to the caller without storing
      // it.
      return new SecurityLevelTimetableDtoValidator().Validate(this);
    }
  }
}
