/*
 * Classifies a day: NormalDay is 0, Monday to Sunday are 1 to 7, and SpecialDayA to SpecialDayF
 * are 8 to 13. Each is one lower than the same name in the timetable exception function enums,
 * where Monday is 2, so a cast between them shifts the day.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPISpecialDayType
    {
        [EnumMember]
        NormalDay = 0,
        [EnumMember]
        Monday,
        [EnumMember]
        Tuesday,
        [EnumMember]
        Wednesday,
        [EnumMember]
        Thursday,
        [EnumMember]
        Friday,
        [EnumMember]
        Saturday,
        [EnumMember]
        Sunday,
        [EnumMember]
        SpecialDayA,
        [EnumMember]
        SpecialDayB,
        [EnumMember]
        SpecialDayC,
        [EnumMember]
        SpecialDayD,
        [EnumMember]
        SpecialDayE,
        [EnumMember]
        SpecialDayF
    }
}
