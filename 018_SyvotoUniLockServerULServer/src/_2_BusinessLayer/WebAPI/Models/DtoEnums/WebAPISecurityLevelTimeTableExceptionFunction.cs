/*
 * Lists the functions a security level timetable exception can carry: a security level, or a
 * weekday, special day or the timetable itself. Level values pack their two digits into the high
 * and low nibble, so Level_21 is 2*16+1 = 33 and Level_41 is 65. The level values 0 and 1 and the
 * day values 2 to 15 all fit below 16, so no two members share a number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPISecurityLevelTimeTableExceptionFunction
    {
        /// <summary>
        /// Unknown (-1) is the only member without EnumMember. It carries ignore attributes for
        /// data-contract, Json.NET and XML serialization instead.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        Unknown = -1,
        [EnumMember]
        Level_00 = 0,
        [EnumMember]
        Level_01 = 1,
        [EnumMember]
        Level_10 = 16,
        [EnumMember]
        Level_11 = 17,
        [EnumMember]
        Level_12 = 18,
        [EnumMember]
        Level_20 = 32,
        [EnumMember]
        Level_21 = 33,
        [EnumMember]
        Level_22 = 34,
        [EnumMember]
        Level_30 = 48,
        [EnumMember]
        Level_31 = 49,
        [EnumMember]
        Level_32 = 50,
        [EnumMember]
        Level_40 = 64,
        [EnumMember]
        Level_41 = 65,
        // Weekdays come here, duplicate to normal security level timetable
        [EnumMember]
        Monday = 2,
        /// <summary>
        /// Day numbers match WebAPITimeTableExceptionFunction, Monday 2 through SpecialDayF 14.
        /// SecurityLevelTimeTable takes 15, the slot that enum gives TimeTable.
        /// </summary>
        [EnumMember]
        Tuesday = 3,
        [EnumMember]
        Wednesday = 4,
        [EnumMember]
        Thursday = 5,
        [EnumMember]
        Friday = 6,
        [EnumMember]
        Saturday = 7,
        [EnumMember]
        Sunday = 8,
        [EnumMember]
        SpecialDayA = 9,
        [EnumMember]
        SpecialDayB = 10,
        [EnumMember]
        SpecialDayC = 11,
        [EnumMember]
        SpecialDayD = 12,
        [EnumMember]
        SpecialDayE = 13,
        [EnumMember]
        SpecialDayF = 14,
        [EnumMember]
        SecurityLevelTimeTable = 15
    }
}
