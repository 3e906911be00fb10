/*
 * Holds the network settings for an IP gateway connection: host name, port, password and
 * encryption key, each marked required by RequiredWrap.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
        [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GatewayIPSetup")]
        [KnownType(typeof (GatewayIPSetupDto))]
        [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
        [XmlType("GatewayIPSetup")]
        [JsonObject(Id = "GatewayIPSetup")]
    public class GatewayIPSetupDto : IGatewayIPSetupDto
    {
        /// <summary>
        /// StringLengthWrap limits each text member of this type to 50 characters.
        /// </summary>
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string HostName { get; set; }

        /// <summary>
        /// The port range starts at 1024, so 80 or 443 fall outside it while 8080 falls inside. The
        /// upper bound is the largest TCP/UDP port number.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        [RangeWrap(1024, 65535)]
        public int? IPPort { get; set; }

        [DataMember(Order = 2)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string Password { get; set; }

        [DataMember(Order = 3)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string EncryptionKey { get; set; }
    }
}
