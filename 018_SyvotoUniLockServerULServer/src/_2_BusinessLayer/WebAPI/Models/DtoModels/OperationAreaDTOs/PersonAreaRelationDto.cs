/*
 * Gathers one person's area presence: a reference to the person, that person's overall last event,
 * and an array of per-area states, each pairing an area with its own last event.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs
{
    [DataContract(Name = "PersonAreaRelation", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(PersonAreaRelationDto))]
    [XmlType(TypeName = "PersonAreaRelation")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "PersonAreaRelation")]
    public class PersonAreaRelationDto
    {
        [DataMember(Order = 0)]
        public ObjectReferenceDto Person { get; set; }

        [DataMember(Order = 1)]
        public LastEventDto LastEvent { get; set; }

        /// <summary>
        /// The property has no initializer, so it is null until it is assigned.
        /// </summary>
        [DataMember(Order = 2)]
        public AreaPersonStateDto[] AreaStates { get; set; }
    }
}
