/*
 * Describes a change to one setup object as a web API event. Each constructor passes an id to
 * WebAPIEventBase; the OID constructors also keep the OID and derive ObjectType from its type,
 * while the ObjectChanged constructor copies the type and state from the change record.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEvents
{
  public class SetupEvent : WebAPIEventBase, ISetupEvent
  {
    /// <summary>
    /// Only Id is set; Oid stays 0 and EventType and ObjectType keep their defaults.
    /// </summary>
    public SetupEvent(Guid id) : base(id) { }

    public SetupEvent(long oid) : base(oid)
    {
      Oid = oid;
      ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(UniLockOID.GetTypeFromOID(oid));
    }

    public SetupEvent(long oid, ObjectChangedEvent eventType) : base(oid)
    {
      Oid = oid;
      ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(UniLockOID.GetTypeFromOID(oid));
      EventType = eventType;
    }

    public SetupEvent(Guid id, long oid, ObjectChangedEvent eventType) : base(id)
    {
      Oid = oid;
      EventType = eventType;
      ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(UniLockOID.GetTypeFromOID(oid));
    }

    public SetupEvent(ObjectChanged t) : base(t.OID)
    {
      ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(t.ObjectType);
      EventType = t.ObjectState;
      Oid = t.OID;
    }

    /// <summary>
    /// Oid is left out of JSON output, while EventType is written as its enum name.
    /// </summary>
    [JsonIgnore]
    public long Oid { get; set; }

    [JsonConverter(typeof(StringEnumConverter))]
    public ObjectChangedEvent EventType { get; set; }

    public WebAPIUniLockObjectType ObjectType { get; set; }
  }
}
