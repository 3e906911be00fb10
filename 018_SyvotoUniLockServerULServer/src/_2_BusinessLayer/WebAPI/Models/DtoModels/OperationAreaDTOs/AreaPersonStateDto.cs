/*
 * Pairs an area reference with the last event recorded for it, serialized under the contract name
 * AreaPersonState for data contract, XML and JSON output. PersonAreaRelationDto carries an array
 * of these.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs
{
    [DataContract(Name = "AreaPersonState", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(AreaPersonStateDto))]
    [XmlType(TypeName = "AreaPersonState")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "AreaPersonState")]
    public class AreaPersonStateDto
    {
        [DataMember(Order = 0)]
        public ObjectReferenceDto Area { get; set; }

        [DataMember(Order = 1)]
        public LastEventDto State { get; set; }
    }
}
