/*
 * Chooses continuous polling (0, the default for an unset value) or timed polling. JSON carries
 * the member name, not the number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIPollingMethod
    {
        [EnumMember]
        Continuous = 0,
        [EnumMember]
        Timed
    }
}
