/*
 * Defines the traffic counters a gateway device reports: bytes and packets in each direction plus
 * an error count. Also defines the DeviceCV10Dto device model, which adds no members to
 * DeviceStatusDto and only gives that status a contract name of its own.
 */
using System.Web;

using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DataCounter")]
    [JsonObject("DataCounter")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DataCounter")]
    [KnownType(typeof(DataCounterDto))]
    public class DataCounterDto
    {
        /// <summary>
        /// Each counter is a non-nullable ulong, so a missing member deserializes as 0. Values can
        /// range from 0 up to 2^64-1, and none can be negative.
        /// </summary>
        [DataMember(Order = 0)]
        public ulong SentBytes
        {
            get;
            set;
        } // End SentBytes.



        [DataMember(Order = 1)]
        public ulong SentPackets
        {
            get;
            set;
        } // End SentPackets.



        [DataMember(Order = 2)]
        public ulong RecievedBytes
        {
            get;
            set;
        } // End RecievedBytes.



        [DataMember(Order = 3)]
        public ulong RecievedPackets
        {
            get;
            set;
        } // End RecievedPackets.



        [DataMember(Order = 4)]
        public ulong Errors
        {
            get;
            set;
        } // End Errors.
    }

    /// <summary>
    /// Every member comes from DeviceStatusDto; only the serialized contract name DeviceCV10 sets
    /// it apart.
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCV10")]
    [JsonObject("DeviceCV10")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCV10")]
    [KnownType(typeof(DeviceCV10Dto))]
    public class DeviceCV10Dto : DeviceStatusDto
    { }
} // End NameSpace
