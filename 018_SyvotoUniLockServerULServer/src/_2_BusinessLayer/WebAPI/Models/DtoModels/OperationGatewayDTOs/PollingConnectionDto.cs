/*
 * Combines a PollingStatusDto, a ConnectionStateDto and a device status into one serialized
 * object, written in that order.
 */
using System.Web;

using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "PollingConnection")]
    [JsonObject("PollingConnection")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("PollingConnection")]
    [KnownType(typeof(PollingConnectionDto))]
    public class PollingConnectionDto
    {
        [DataMember(Order = 0)]
        public PollingStatusDto Polling
        {
            get;
            set;
        } // End Polling.



        [DataMember(Order = 1)]
        public ConnectionStateDto State
        {
            get;
            set;
        } // End State.



        /// <summary>
        /// Declared as the base DeviceStatusDto so that any device model, such as DeviceCV12Dto or
        /// DeviceCV72Dto, can be assigned. Which subclass is written out depends on the
        /// serializer's known-type and type-name settings.
        /// </summary>
        [DataMember(Order = 2)]
        public DeviceStatusDto Device
        {
            get;
            set;
        }
    }
} // End NameSpace
