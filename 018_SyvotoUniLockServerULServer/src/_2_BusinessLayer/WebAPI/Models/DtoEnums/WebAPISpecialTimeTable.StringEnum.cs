/*
 * Marks a special timetable choice with explicit values 0, 1, 2 and 4. The values skip 3, so
 * casting the integer 3 gives an undefined member. JSON carries the names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPISpecialTimeTable
    {
        [EnumMember]
        NoSpecialTimetable = 0,
        [EnumMember]
        AlwaysTimetable = 1,
        [EnumMember]
        NeverTimetable = 2,
        [EnumMember]
        NoneTimetable = 4
    }
}
