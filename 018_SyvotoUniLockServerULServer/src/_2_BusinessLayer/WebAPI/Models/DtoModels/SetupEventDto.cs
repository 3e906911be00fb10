/*
 * Describes one object-change event. The constructor takes an object's Guid, numeric OID and
 * change type, and derives ObjectType from the OID. Only Id, ObjectType and EventType are
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "SetupEvent")]
    [KnownType(typeof (SetupEventDto))]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("SetupEvent")]
    [JsonObject(Id = "SetupEvent")]
    public class SetupEventDto : ISetupEvent
    {
        /// <summary>
        /// XmlSerializer and Json.NET need this public parameterless constructor; an instance made
        /// here keeps a default ObjectType until it is set or deserialized.
        /// </summary>
        public SetupEventDto()
        {
        }

        public SetupEventDto(Guid id, long oid, WebAPIObjectChangedType eventType)
        {
            Id = id;
            Oid = oid;
            EventType = eventType;
            // ObjectType is computed once, here, so setting Oid later does not recompute it.
            ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(UniLockOID.GetTypeFromOID(oid));
        }

        /// <summary>
        /// Oid is excluded from all three serializers, so a deserialized event has Oid 0.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public long Oid { get; set; }

        [DataMember(Order = 0)]
        public Guid Id { get; set; }

        [DataMember(Order = 1)]
        public WebAPIUniLockObjectType ObjectType { get; set; }

        [DataMember(Order = 2)]
        public WebAPIObjectChangedType EventType { get; set; }
    }
}
