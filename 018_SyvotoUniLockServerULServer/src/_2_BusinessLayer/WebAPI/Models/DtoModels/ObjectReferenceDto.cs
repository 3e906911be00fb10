/*
 * Points at another object through an optional GUID, an optional name and an object type, and JSON
 * writes ObjectType as the enum name instead of a number. The GUID and identifier constructors
 * turn an empty GUID into null. The numeric constructor maps the sentinel value to null and
 * otherwise packs the number into a GUID. Only the identifier constructor sets Name.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
  using DtoEnums;
  using DtoInterfaces;
  using DtoValidators;
  using DtoValidators.ValidationUtils.ValidationAttributes;
  using FluentValidation.Attributes;
  using FluentValidation.Results;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Converters;
  using System;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;
  using Syvoto.UniLock.Common.Types.DataContracts.Enums;
  using Syvoto.UniLock.Common.Types.DataContracts.Structs;

  /// <summary>
  /// DTO for object reference
  /// </summary>
  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "ObjectReference")]
  [Validator(typeof(ObjectReferenceDtoValidator))]
  [KnownType(typeof(ObjectReferenceDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("ObjectReference")]
  [JsonObject(Id = "ObjectReference")]
  public class ObjectReferenceDto : IObjectReferenceDto
  {
    /// <summary>
    /// Leaves Guid, Name and ObjectType all null.
    /// </summary>
    public ObjectReferenceDto()
    {
    }

    /// <summary>
    /// OID constructor. SHOULD NOT BE USED IN WEBAPI
    /// </summary>
    public ObjectReferenceDto(long oid, WebAPIUniLockObjectType objectType, SpecialTimetables defaultvalue = SpecialTimetables.Invalid)
    {
      // Require that saved OID's NEVER are ZERO !!!
      if (oid == (int)defaultvalue)
      {
        // The sentinel enum is cast to int and widened to long, so only an oid equal to that
        // integer produces a reference with no GUID.
        Guid = null;
      }
      else
      {
        // The long's 8 bytes go into the first half of a 16-byte buffer in BitConverter's byte
        // order, and the rest stays zero; on a little-endian machine oid 1 gives
        // 00000001-0000-0000-0000-000000000000.
        byte[] buffer = new byte[16];
        System.BitConverter.GetBytes(oid).CopyTo(buffer, 0);
        Guid = new Guid(buffer);
      }

      ObjectType = objectType;
      Name = null;
    }

    public ObjectReferenceDto(Guid? guid, WebAPIUniLockObjectType objectType)
    {
      // Enforce a null guid, if an empty guid is assigned
      Guid = guid != System.Guid.Empty ? guid : null;
      ObjectType = objectType;
      Name = null;
    }

    /// <summary>
    /// C'tor, which allows for constructing an object reference from an identifier
    /// </summary>
    public ObjectReferenceDto(ObjectIdentifiers identifier, WebAPIUniLockObjectType objectType)
    {
      // A null identifier still yields a reference that carries the object type, with GUID and
      // name both null.
      if (identifier != null)
      {
        // The identifier's name is copied even when its GUID is empty and therefore stored as
        // null.
        Guid = identifier.Guid != System.Guid.Empty ? identifier.Guid : null;
        ObjectType = objectType;
        Name = identifier.Name;
      }
      else
      {
        Guid = null;
        ObjectType = objectType;
        Name = null;
      }
    }

    /// <summary>
    /// Nullable, so a reference can carry a type and name without any GUID.
    /// </summary>
    [DataMember(Order = 0)]
    [RegularExpressionWrap("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
    public Guid? Guid { get; set; }

    [DataMember(Order = 1)]
    [StringLengthWrap(50)]
    public string Name { get; set; }

    [DataMember(Order = 2)]
    [JsonConverter(typeof(StringEnumConverter))]
    public WebAPIUniLockObjectType? ObjectType { get; set; }
  }
}
