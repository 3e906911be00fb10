using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a Device type for a control point
    /// </summary>
    [DataContract(Name = "Device", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Device")]
    [JsonObject(Id = "Device")]
    public class DeviceDto : IDeviceDto
    {
        /// <summary>
        ///     the device type - CP612 , CP611 , 3KEX
        /// </summary>
        [DataMember(Name = "DeviceType", Order = 0)]
        public WebAPIDeviceType? DeviceType { get; set; }

        /// <summary>
        ///     identification info for the device e.g. polling information
        /// </summary>
        [DataMember(Name = "Identification", Order = 1)]
        public IdentificationDto Identification { get; set; }

        /// <summary>
        ///     monitoring info for the device, contains info about Open Monitoring and Duress code
        /// </summary>
        [DataMember(Name = "Monitoring", Order = 2)]
        public MonitoringDto Monitoring { get; set; }

        /// <summary>
        ///     securitylevel info for the device e.g. default securitylevel
        /// </summary>
        [DataMember(Name = "Securitylevel", Order = 3)]
        public SecurityLevelDto Securitylevel { get; set; }

        /// <summary>
        ///     DASconfiguration info e.g. Pre Alarm , alarm for module assigned to a device
        /// </summary>
        [DataMember(Name = "DASConfiguration", Order = 4)]
        public DASConfigurationDto DASConfiguration { get; set; }

        /// <summary>
        ///     LogSetting info e.g. Log High/Low for inputs
        /// </summary>
        [DataMember(Name = "LogSettings", Order = 5)]
        [MaxLengthWrap(12)]
        public LogsettingDto[] LogSettings { get; set; }

        /// <summary>
        ///     device inputs
        /// </summary>
        [DataMember(Name = "Inputs", Order = 6)]
        [MaxLengthWrap(8)]
        public InputDto[] Inputs { get; set; }

        /// <summary>
        ///     device outputs
        /// </summary>
        [DataMember(Name = "Outputs", Order = 7)]
        [MaxLengthWrap(11)]
        public OutputDto[] Outputs { get; set; }
    }
}
