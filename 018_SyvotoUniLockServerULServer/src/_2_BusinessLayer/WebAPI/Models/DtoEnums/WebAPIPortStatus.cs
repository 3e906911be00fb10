/*
 * Reports a port as Unknown (0, the default), Low, High or Waiting. Numbers follow declaration
 * order, and JSON uses the names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIPortStatus
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Low,
        [EnumMember]
        High,
        [EnumMember]
        Waiting
    }
}
