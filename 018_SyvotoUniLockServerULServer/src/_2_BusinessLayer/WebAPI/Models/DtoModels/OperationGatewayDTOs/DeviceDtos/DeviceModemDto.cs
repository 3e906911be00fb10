/*
 * Adds no members to DeviceStatusDto and exists as a separate contract named DeviceModem, so a
 * modem's status serializes under its own type name while carrying only the base Type field.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    [DataContract(Name = "DeviceModem", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceModemDto))]
    [XmlType(TypeName = "DeviceModem")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceModem")]
    public class DeviceModemDto : DeviceStatusDto
    {

    }
}
