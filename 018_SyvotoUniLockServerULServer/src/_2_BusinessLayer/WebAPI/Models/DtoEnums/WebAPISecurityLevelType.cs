/*
 * Names the security levels with plain sequential numbers, from Level_00 at 0 to Level_41 at 12.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPISecurityLevelType
    {
        /// <summary>
        /// Unkown (-1) has no EnumMember and is ignored for data-contract and XML serialization.
        /// Unlike the exception-function enums, it has no JsonIgnore.
        /// </summary>
        [IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        Unkown = -1,

        [EnumMember]
        Level_00 = 0,
        [EnumMember]
        Level_01 = 1,
        /// <summary>
        /// The same names in WebAPISecurityLevelTimeTableExceptionFunction carry nibble-packed
        /// numbers. Level_10 is 2 here but 16 there, so map between the two by name.
        /// </summary>
        [EnumMember]
        Level_10 = 2,
        [EnumMember]
        Level_11 = 3,
        [EnumMember]
        Level_12 = 4,
        [EnumMember]
        Level_20 = 5,
        [EnumMember]
        Level_21 = 6,
        [EnumMember]
        Level_22 = 7,
        [EnumMember]
        Level_30 = 8,
        [EnumMember]
        Level_31 = 9,
        [EnumMember]
        Level_32 = 10,
        [EnumMember]
        Level_40 = 11,
        [EnumMember]
        Level_41 = 12
    }
}
