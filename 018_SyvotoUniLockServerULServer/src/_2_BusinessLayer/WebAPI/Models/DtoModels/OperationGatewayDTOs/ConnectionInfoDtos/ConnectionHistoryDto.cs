/*
 * Counts a gateway's succeeded, failed and disconnected connections for the Web API.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos
{
    [DataContract(Name = "ConnectionHistory", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ConnectionHistoryDto))]
    [XmlType(TypeName = "ConnectionHistory")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "ConnectionHistory")]
    public class ConnectionHistoryDto
    {
        /// <summary>
        /// Each counter is an int but carries RangeWrap bounds of 0 to ushort.MaxValue (65535),
        /// taken from the validation attributes namespace. Valid counts therefore fit an unsigned
        /// 16-bit value, even though the property type is wider.
        /// </summary>
        [DataMember(Order = 0)]
        [RangeWrap(0, ushort.MaxValue)]
        public int Succeeded { get; set; }

        [DataMember (Order = 1)]
        [RangeWrap(0, ushort.MaxValue)]
        public int Failed { get; set; }

        [DataMember (Order = 2)]
        [RangeWrap(0, ushort.MaxValue)]
        public int Disconnected { get; set; }
    }
}
