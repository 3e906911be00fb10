/*
 * Names three kinds of last area event. StringEnumConverter makes JSON carry them as their names
 * rather than as numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WebAPIAreaEventCategory
    {
        [EnumMember] PersonLastEventForArea,
        [EnumMember] PersonLastEvent,
        [EnumMember] AreaLastEvent,
    }
}
