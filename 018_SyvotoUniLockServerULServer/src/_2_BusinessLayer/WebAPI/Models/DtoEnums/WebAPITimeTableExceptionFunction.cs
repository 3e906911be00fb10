using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Determines the functionality of an exception on a timetable. A pair of time stamp  and a certain exception function will mean the change to 
    /// a given state at a specific time.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPITimeTableExceptionFunction
    {
        /// <summary>
        /// Unknown is hidden from every serializer, so it can only exist inside the server.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        Unknown = -1,
        /// <summary>
        /// On and Off take 0 and 1. Weekday and special-day values from 2 to 15 must stay the same
        /// as in WebAPISecurityLevelTimeTableExceptionFunction.
        /// </summary>
        [EnumMember]
        On = 0,
        [EnumMember]
        Off = 1,
        // Weekdays come here, duplicate to normal timetable
        [EnumMember]
        Monday = 2,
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
        TimeTable = 15
    }
}
