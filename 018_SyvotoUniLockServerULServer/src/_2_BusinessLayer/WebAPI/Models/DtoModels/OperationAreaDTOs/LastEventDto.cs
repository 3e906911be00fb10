/*
 * Holds the last area event as the Web API sends it: when it happened, its category and type from
 * the area event mappers, references to the cause, person and area, an optional stay expiration
 * time and a passback flag.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs
{
    [DataContract(Name = "LastEvent", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(LastEventDto))]
    [XmlType(TypeName = "LastEvent")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "LastEvent")]
    public class LastEventDto
    {
        /// <summary>
        /// Unlike the timestamp setters on the gateway DTOs, this property stores the value as
        /// given, with no conversion to UTC, so its Kind is whatever the caller set.
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime Time { get; set; }

        [DataMember(Order = 1)]
        public WebAPIAreaEventCategory Category { get; set; }

        [DataMember(Order = 2)]
        public WebAPIAreaEventType Type { get; set; }

        [DataMember(Order = 3)]
        public ObjectReferenceDto Cause { get; set; }

        [DataMember(Order = 4)]
        public ObjectReferenceDto Person { get; set; }

        [DataMember(Order = 5)]
        public ObjectReferenceDto Area { get; set; }

        [DataMember(Order = 6)]
        public DateTime? StayExpirationTime { get; set; }

        [DataMember(Order = 7)]
        public bool Passback { get; set; }
    }
}
