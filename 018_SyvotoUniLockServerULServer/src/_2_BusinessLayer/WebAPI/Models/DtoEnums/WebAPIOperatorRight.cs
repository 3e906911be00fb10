/*
 * Names the object kinds an operator right can apply to, written to JSON by name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIOperatorRight
    {
        /// <summary>
        /// Many names here match members of WebAPIUniLockObjectType, but the numbers differ.
        /// ControlPoint is 1 in both, yet Operator is 8 here and 15 there, so a cast between the
        /// two enums loses the meaning.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        ControlPoint,
        [EnumMember]
        TimeTable,
        [EnumMember]
        SharedException,
        [EnumMember]
        Person,
        [EnumMember]
        PersonGroup,
        [EnumMember]
        Gateway,
        [EnumMember]
        SecurityLevelTimeTable,
        [EnumMember]
        Operator,
        [EnumMember]
        DASGroup,
        [EnumMember]
        Area,
        [EnumMember]
        Log,
        [EnumMember]
        Alarm,
        [EnumMember]
        GatewayConnector,
        [EnumMember]
        OperatorGroup,
        [EnumMember]
        SpecialDayCalender
    }
}
