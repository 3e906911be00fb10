using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    /// <summary>
    /// Base contract for device status; DeviceModemDto derives from it, so changing Type's order or
    /// name changes both contracts.
    /// </summary>
    [DataContract(Name = "DeviceStatus", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceModemDto))]
    [XmlType(TypeName = "DeviceStatus")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceStatus")]
    public class DeviceStatusDto
    {
        [DataMember(Order = 0)]
        public WebAPIOperationGatewayDeviceType Type { get; set; }
    }
}
