/*
 * Selects how an output is driven: None (0, the default), forced off, forced on, or by timetable.
 * JSON carries the member name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIOutputControlType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        ForcedOFF,
        [EnumMember]
        ForcedON,
        [EnumMember]
        Timetable
    }
}
