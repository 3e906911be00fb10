/*
 * Serves as an empty common base for reply items. Its KnownType attributes let the DataContract
 * serializer accept ErrorItem and ObjectChangedItem wherever a ResponseItem is declared.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    [KnownType(typeof(ResponseItem))]
    [KnownType(typeof(ObjectChangedItem))]
    [KnownType(typeof(ErrorItem))]
    [XmlType("ResponseItem")]
    [JsonObject(Id = "ResponseItem")]
    public class ResponseItem
    { }
}
