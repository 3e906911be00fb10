/*
 * States what a poller is doing: Unknown (0, the default), polling, checking, two kinds of delay,
 * connecting or disconnecting. Values count up from 0 in the order listed and travel as names in
 * JSON.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIPollingAction
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Polling,
        [EnumMember]
        Checking,
        [EnumMember]
        ConnectionDelay,
        [EnumMember]
        CommunicationDelay,
        [EnumMember]
        Connecting,
        [EnumMember]
        Disconnecting
    }
}
