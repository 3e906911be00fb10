/*
 * Reports a device's current, minimum and maximum ping times as whole milliseconds, serialized in
 * that order under the DevicePingTimes contract.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    [DataContract(Name = "DevicePingTimes", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DevicePingTimesDto))]
    [XmlType(TypeName = "DevicePingTimes")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DevicePingTimes")]
    public class DevicePingTimesDto
    {
        /// <summary>
        /// The values are plain longs with no validation attribute, so nothing in this type checks
        /// that the minimum is at most the current time, or that the current time is at most the
        /// maximum.
        /// </summary>
        [DataMember(Order = 0)]
        public long CurrentMilliseconds { get; set; }
        [DataMember(Order = 1)]
        public long MinMilliseconds { get; set; }
        [DataMember(Order = 2)]
        public long MaxMilliseconds { get; set;}
    }
}
