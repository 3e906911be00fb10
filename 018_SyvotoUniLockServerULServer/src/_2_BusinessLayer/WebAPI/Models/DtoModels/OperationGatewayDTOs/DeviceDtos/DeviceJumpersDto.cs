/*
 * Reports the state of four device jumpers, W1 to W4. Each is nullable, so an unreported jumper is
 * sent as null rather than as a default state.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    [DataContract(Name = "DeviceJumpers", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceJumpersDto))]
    [XmlType(TypeName = "DeviceJumpers")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceJumpers")]
    public class DeviceJumpersDto
    {
        /// <summary>
        /// The jumpers carry Order values 0 to 3, so the serialized order follows the jumper
        /// numbers.
        /// </summary>
        [DataMember(Order = 0)]
        public WebAPIJumperState? W1 { get; set; }

        [DataMember(Order = 1)]
        public WebAPIJumperState? W2 { get; set; }

        [DataMember(Order = 2)]
        public WebAPIJumperState? W3 { get; set; }

        [DataMember(Order = 3)]
        public WebAPIJumperState? W4 { get; set; }
    }
}
