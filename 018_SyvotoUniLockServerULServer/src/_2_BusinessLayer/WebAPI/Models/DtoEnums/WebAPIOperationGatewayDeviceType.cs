/*
 * Enum of gateway device types for the Web API, serialized by member name in JSON and in data
 * contracts.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public enum WebAPIOperationGatewayDeviceType
    {
        /// <summary>
        /// Unknown is 0 and so the default; the rest count up implicitly from Modem at 1 to CV72V2
        /// at 7, and inserting a member shifts later values.
        /// </summary>
        [EnumMember] Unknown = 0,
        [EnumMember] Modem,
        [EnumMember] CV10,
        [EnumMember] CV12,
        [EnumMember] CV17,
        [EnumMember] CV61GSM,
        [EnumMember] CV72V1,
        [EnumMember] CV72V2
    }
}
