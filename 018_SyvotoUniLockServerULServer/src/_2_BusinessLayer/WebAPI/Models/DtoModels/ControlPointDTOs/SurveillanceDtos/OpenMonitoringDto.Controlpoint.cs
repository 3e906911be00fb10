/*
 * Configures open monitoring for a control point: an enabled flag, a monitoring time table, and
 * two delays in seconds, one for an attention signal and one for an alarm signal.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SurveillanceDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "OpenMonitoring")]
    [KnownType(typeof(OpenMonitoringDto))]
    [XmlType("OpenMonitoring")]
    [JsonObject(Id = "OpenMonitoring")]
    public class OpenMonitoringDto : IOpenMonitoringDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        [DataMember(Order = 1)]
        public ObjectReferenceDto MoniteringTimeTable { get; set; }

        /// <summary>
        /// Both delays are int? with declared bounds 0 through 255, the range of one byte;
        /// DelayedUnlockDto instead uses a byte? for its delay, so there the type itself already
        /// stops values above 255.
        /// </summary>
        [DataMember(Order = 2)]
        [RangeWrap(0, 255)]
        public int? AttentionSignalDelaySeconds { get; set; }

        [DataMember(Order = 3)]
        [RangeWrap(0, 255)]
        public int? AlarmSignalDelaySeconds { get; set; }
    }
}
