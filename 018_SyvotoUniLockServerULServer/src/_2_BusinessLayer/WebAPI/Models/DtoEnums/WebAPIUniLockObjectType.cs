/*
 * Identifies the kind of object that IObjectReferenceDto and ISetupEvent point to. JSON carries
 * the names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIUniLockObjectType
    {
        [EnumMember]
        None = 0,
        /// <summary>
        /// ControlPoint is pinned to 1, and each later member counts up from it: TimeTable is 7,
        /// Operator 15 and OperatorGroup 24. Inserting a member renumbers all that follow.
        /// </summary>
        [EnumMember]
        ControlPoint = 1,
        [EnumMember]
        InputConfiguration,
        [EnumMember]
        OutputConfiguration,
        [EnumMember]
        LogConfiguration,
        [EnumMember]
        SpecialDayCalender,
        [EnumMember]
        SpecialDayPeriod,
        [EnumMember]
        TimeTable,
        [EnumMember]
        TimePeriod,
        [EnumMember]
        TimeTableException,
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
        Language,
        [EnumMember]
        License,
        [EnumMember]
        DatabaseConfiguration,
        [EnumMember]
        LogEntry,
        [EnumMember]
        MaintainDatabase,
        [EnumMember]
        GatewayConnector,
        [EnumMember]
        OperatorGroup
    }
}
