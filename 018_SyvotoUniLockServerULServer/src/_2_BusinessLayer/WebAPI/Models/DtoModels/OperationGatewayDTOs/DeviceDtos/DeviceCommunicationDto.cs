/*
 * Groups two DataCounterDto sets, one for traffic to the server and one for traffic to devices.
 * The device status models carry it as their DataCounters member.
 */
using System.Web;

using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCommunication")]
    [JsonObject("DeviceCommunication")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCommunication")]
    [KnownType(typeof(DeviceCommunicationDto))]
    public class DeviceCommunicationDto
    {
        /// <summary>
        /// A reference type, so an unset direction is null rather than a set of zeroed counters.
        /// </summary>
        [DataMember(Order = 0)]
        public DataCounterDto ToServer
        {
            get;
            set;
        } // End ToServer.



        [DataMember(Order = 1)]
        public DataCounterDto ToDevices
        {
            get;
            set;
        } // End ToDevices.
    }
} // End NameSpace
