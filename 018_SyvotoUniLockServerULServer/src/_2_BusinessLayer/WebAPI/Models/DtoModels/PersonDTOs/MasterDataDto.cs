/*
 * Holds one numbered master-data entry: a required Number declared within 0 to 19, giving twenty
 * distinct numbers, and a required Value of at most 300 characters. Both members can be null, so
 * an omitted one arrives as null and is left for RequiredWrap to reject.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "MasterData")]
    [KnownType(typeof (MasterDataDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("MasterData")]
    [JsonObject(Id = "MasterData")]
    public class MasterDataDto : IMasterDataDto
    {
        [DataMember(Order = 0)]
        [RangeWrap(0, 19)]
        [RequiredWrap(true)]
        public int? Number { get; set; }

        [DataMember(Order = 1)]
        [StringLengthWrap(300)]
        [RequiredWrap(true)]
        public string Value { get; set; }
    }
}
