/*
 * Reports a device's GSM module status, uptime, startup and network outage counts, and current and
 * average signal levels. Several members omit default values, so absent readings are left out of
 * data contract output.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    [DataContract(Name = "DeviceGSMModule", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceGSMModuleDto))]
    [XmlType(TypeName = "DeviceGSMModule")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceGSMModule")]
    public class DeviceGSMModuleDto
    {
        /// <summary>
        /// Because EmitDefaultValue is false, the data contract serializer does not write a Status
        /// equal to the enum's zero value.
        /// </summary>
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public WebAPIGSMModuleStatus Status { get; set; }

        [DataMember(Order = 1)]
        public TimeSpan? Uptime { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public long? NumberOfGSMStartups { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false )]
        public long? NumberOfGSMNetOutages { get; set; }

        /// <summary>
        /// RangeWrap bounds the signal level to 0 through 31. Unlike AverageSignalLevel, a null
        /// current level is still emitted.
        /// </summary>
        [DataMember(Order = 4)]
        [RangeWrap(0, 31)]
        public long? CurrentSignalLevel { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false)]
        [RangeWrap(0, 31)]
        public long? AverageSignalLevel { get; set; }
    }
}
