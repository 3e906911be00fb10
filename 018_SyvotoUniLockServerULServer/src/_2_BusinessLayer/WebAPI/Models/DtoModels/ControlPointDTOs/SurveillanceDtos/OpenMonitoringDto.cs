using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SurveillanceDtos
{
    /// <summary>
    ///     Represents a Open Monitoring setting for a control point
    /// </summary>
    [DataContract(Name = "OpenMonitoring", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(OpenMonitoringDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OpenMonitoring")]
    [JsonObject(Id = "OpenMonitoring")]
    public class OpenMonitoringDto : IOpenMonitoringDto
    {
        /// <summary>
        ///     is open monitoring enabled
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     the timetable where open monitoring is to be used
        /// </summary>
        [DataMember(Name = "MoniteringTimeTable", Order = 1)]
        public ObjectReferenceDto MoniteringTimeTable { get; set; }

        /// <summary>
        ///     the delay in seconds , after this time has elapser Attention signal is generated
        /// </summary>
        [DataMember(Name = "AttentionSignalDelaySeconds", Order = 2)]
        [RangeWrap(0, 255)]
        public int? AttentionSignalDelaySeconds { get; set; }

        /// <summary>
        ///     the delay in seconds , after this time has elapser Alarm signal is generated
        /// </summary>
        [DataMember(Name = "AlarmSignalDelaySeconds", Order = 3)]
        [RangeWrap(0, 255)]
        public int? AlarmSignalDelaySeconds { get; set; }
    }
}
