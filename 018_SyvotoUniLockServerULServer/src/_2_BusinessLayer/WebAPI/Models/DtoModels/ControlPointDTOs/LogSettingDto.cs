using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a LogSetting for a control point
    /// </summary>
    [DataContract(Name = "LogSetting", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(LogsettingDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("LogSetting")]
    [JsonObject(Id = "LogSetting")]
    public class LogsettingDto : ILogsettingDto
    {
        /// <summary>
        ///     which event is being configured
        /// </summary>
        [DataMember(Name = "Event", Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogSettingEvents? Event { get; set; }

        /// <summary>
        ///     should the control point log when this event occurs
        /// </summary>
        [DataMember(Name = "LoggingEnabled", Order = 1)]
        public bool? LoggingEnabled { get; set; }

        /// <summary>
        ///     if events are to be logged, which timetable should be used
        /// </summary>
        [DataMember(Name = "LoggingTimeTable", Order = 2)]
        public ObjectReferenceDto LoggingTimeTable { get; set; }

        /// <summary>
        ///     should the control point log Alarm events where this input is high
        /// </summary>
        [DataMember(Name = "LogAsAlarmEnabled", Order = 3)]
        public bool? LogAsAlarmEnabled { get; set; }
    }
}
