/*
 * Describes one key: an optional enabled flag, a required number, a name, a key type, and the
 * key's data and code.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "Key")]
    [KnownType(typeof (KeyDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("Key")]
    [JsonObject(Id = "Key")]
    public class KeyDto : IKeyDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Number is required and declared within 0 to 3, which gives four possible values.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(0, 3)]
        [RequiredWrap(true)]
        public int? Number { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public WebAPIKeyType? KeyType { get; set; }

        /// <summary>
        /// StringLengthWrap caps Data at 37 characters. Code is a nullable long with no declared
        /// range, and nothing here keeps Data and Code consistent with each other.
        /// </summary>
        [DataMember(Order = 4)]
        [StringLengthWrap(37)]
        public string Data { get; set; }

        [DataMember(Order = 5)]
        public long? Code { get; set; }

    }
}
