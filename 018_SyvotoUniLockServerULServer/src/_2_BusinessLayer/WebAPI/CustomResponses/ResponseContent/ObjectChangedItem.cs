/*
 * Reports a change to one object in an API reply: the kind of change, the object's id as a string,
 * and a message, serialized in that order. There is no parameterless constructor, so every
 * instance is built with all three values.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ObjectChangedItem : ResponseItem
    {
        /// <summary>
        /// Values are stored exactly as passed, with no checks for null or empty id or message.
        /// </summary>
        public ObjectChangedItem(WebAPIObjectChangedType changedType, string id, string message)
        {
            ChangedType = changedType;
            Id = id;
            Message = message;
        }

        [JsonProperty(Order = 0)]
        [DataMember(Order = 0)]
        public WebAPIObjectChangedType ChangedType { get; set; }

        [JsonProperty(Order = 1)]
        [DataMember(Order = 1)]
        public string Id { get; set; }

        [JsonProperty(Order = 2)]
        [DataMember(Order = 2)]
        public string Message { get; set; }
    }
}
