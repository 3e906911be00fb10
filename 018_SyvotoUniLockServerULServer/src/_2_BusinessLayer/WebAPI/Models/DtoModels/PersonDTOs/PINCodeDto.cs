/*
 * Carries a PIN code setting made of an optional enabled flag and a numeric Value declared within
 * 1 to 65535.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "PINCode")]
    [KnownType(typeof (PINCodeDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("PINCode")]
    [JsonObject(Id = "PINCode")]
    public class PINCodeDto : IPINCodeDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }
        
        /// <summary>
        /// Value has no RequiredWrap, so null passes. Because it is an int, leading zeros are not
        /// kept, and 0042 arrives as 42.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(1, 65535)]
        public int? Value { get; set; }
    }
}
