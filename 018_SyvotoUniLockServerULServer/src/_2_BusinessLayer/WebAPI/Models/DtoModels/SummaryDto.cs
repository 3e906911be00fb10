namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
  using DtoInterfaces;
  using DtoValidators;
  using FluentValidation.Attributes;
  using FluentValidation.Results;
  using Newtonsoft.Json;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  /// <summary>
  /// Minimal Guid and Name pair returned in listings. Both properties have public setters so
  /// serializers can fill them after the parameterless constructor runs.
  /// </summary>
  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "Summary")]
  [Validator(typeof(SummaryDtoValidator))]
  [KnownType(typeof(SummaryDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("Summary")]
  [JsonObject(Id = "Summary")]
  public class SummaryDto : IRootDto
  {
    /// <summary>
    /// Default constructor is needed for deserialization process (In fact default constructor is not needed, since 
    /// http://stackoverflow.com/questions/786515/can-a-parameter-be-passed-to-the-constructor-of-a-c-sharp-class-during-desericti)
    /// </summary>
    public SummaryDto()
    {
    }

    /// <summary>
    /// Constructor assigning values to this. SHOULD NOT BE USED FOR DESERIALIZATION.
    /// </summary>
    /// <param name="guid">Attribute value</param>
    /// <param name="name">Attribute value</param>
    public SummaryDto(Guid guid, string name)
    {
      // No empty Guid or null name check is done here; Validate is the place where rules apply.
      Guid = guid;
      Name = name;
    }

    [DataMember(Order = 0)]
    public Guid Guid { get; set; }

    [DataMember(Order = 1)]
    public string Name { get; set; }

    public ValidationResult Validate()
    {
      return new SummaryDtoValidator().Validate(this);
    }
  }
}
