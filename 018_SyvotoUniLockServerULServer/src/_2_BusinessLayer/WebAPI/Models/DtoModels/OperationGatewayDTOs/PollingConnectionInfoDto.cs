/*
 * Describes a polling connection by its method, gateway connection state, timing details and
 * connection history counters, serialized in that order.
 */
using System.Web;

using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "PollingConnectionInfo")]
    [JsonObject("PollingConnectionInfo")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("PollingConnectionInfo")]
    [KnownType(typeof(PollingConnectionInfoDto))]
    public class PollingConnectionInfoDto
    {
        /// <summary>
        /// Nullable, so an unset polling method is written as null. Status below is a plain enum
        /// that always has a value, defaulting to its zero member.
        /// </summary>
        [DataMember(Order = 0)]
        public WebAPIPollingMethod? Method
        {
            get;
            set;
        } // End Method.



        [DataMember(Order = 1)]
        public WebAPIGatewayConnectionState Status
        {
            get;
            set;
        } // End Status.



        [DataMember(Order = 2)]
        public ConnectionTimingDto Timing
        {
            get;
            set;
        } // End Timing.



        /// <summary>
        /// Order 100 places the counters last, matching the Order 100 DataCounters of the device
        /// models.
        /// </summary>
        [DataMember(Order = 100)]
        public ConnectionHistoryDto ConnectionCounters
        {
            get;
            set;
        } // End ConnectionCounters.


    }
} // End NameSpace
