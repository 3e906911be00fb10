/*
 * Configures logging for one control-point event: the event kind is required, while the logging
 * switch, its time table and whether the entry is logged as an alarm are optional.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "LogSetting")]
    [KnownType(typeof(LogsettingDto))]
    [XmlType("LogSetting")]
    [JsonObject(Id = "LogSetting")]
    public class LogsettingDto : ILogsettingDto
    {
        /// <summary>
        /// Nullable enum, so a missing event deserializes to null and RequiredWrap can reject it; a
        /// plain enum would default to its first value and look supplied.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public DtoEnums.WebAPILogSettingEvents? Event { get; set; }

        [DataMember(Order = 1)]
        public bool? LoggingEnabled { get; set; }

        [DataMember(Order = 2)]
        public ObjectReferenceDto LoggingTimeTable { get; set; }

        [DataMember(Order = 3)]
        public bool? LogAsAlarmEnabled { get; set; }
    }
}
