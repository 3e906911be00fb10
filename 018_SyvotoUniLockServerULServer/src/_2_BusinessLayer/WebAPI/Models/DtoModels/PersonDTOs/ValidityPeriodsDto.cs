/*
 * Groups a list of validity periods with an optional enabled flag.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "ValidityPeriods")]
    [KnownType(typeof (ValidityPeriodsDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("ValidityPeriods")]
    [JsonObject(Id = "ValidityPeriods")]
    public class ValidityPeriodsDto : IValidityPeriodsDto
    {

        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// MaxLengthWrap caps the array at eight ValidityPeriodDto entries. Periods has no
        /// RequiredWrap, so an omitted list arrives as null rather than as an empty array.
        /// </summary>
        [DataMember(Order = 1)]
        [MaxLengthWrap(8)]
        public ValidityPeriodDto[] Periods { get;  set; }
    }
}
