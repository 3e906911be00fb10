using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    /// <summary>
    /// Base contract for device status; the modem and CV device DTOs derive from it, so changing
    /// Type's order or name changes their contracts too.
    /// </summary>
    [DataContract(Name = "DeviceStatus", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceModemDto))]
    [KnownType(typeof(DeviceCV10Dto))]
    [KnownType(typeof(DeviceCV12Dto))]
    [KnownType(typeof(DeviceCV17Dto))]
    [KnownType(typeof(DeviceCV61Dto))]
    [KnownType(typeof(DeviceCV72Dto))]
    [XmlType(TypeName = "DeviceStatus")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceStatus")]
    public class DeviceStatusDto
    {
        [DataMember(Order = 0)]
        public WebAPIOperationGatewayDeviceType Type { get; set; }
    }
}
