/*
 * Carries the alarm part of a control point's configuration through the Web API as a nullable
 * feedback switch plus three nested DTOs: an input port, an output port and a delayed-unlock
 * block. DataMember Order fixes the element order as AlarmFeedbackEnabled, Input, Output,
 * DelayedUnlock.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    /// <summary>
    /// The one name AlarmConfiguration is given to the data contract, the XmlSerializer type and
    /// the Json.NET id, so renaming only one of them leaves the formats using different names.
    /// </summary>
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "AlarmConfiguration")]
    [KnownType(typeof(AlarmConfigurationDto))]
    [XmlType("AlarmConfiguration")]
    [JsonObject(Id = "AlarmConfiguration")]
    public class AlarmConfigurationDto : IAlarmConfigurationDto
    {
        [DataMember(Order = 0)]
        public bool? AlarmFeedbackEnabled { get; set; }

        [DataMember(Order = 1, Name = "Input")]
        public IOPortDto Input { get; set; }

        [DataMember(Order = 2, Name = "Output")]
        public IOPortDto Output { get; set; }

        [DataMember(Order = 3, Name = "DelayedUnlock")]
        public DelayedUnlockDto DelayedUnlock { get; set; }

    }
}
