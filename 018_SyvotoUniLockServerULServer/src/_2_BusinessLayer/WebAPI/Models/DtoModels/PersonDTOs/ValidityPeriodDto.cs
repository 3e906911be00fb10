/*
 * Describes one named validity period with a required description, start and end.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "ValidityPeriod")]
    [KnownType(typeof (ValidityPeriodDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("ValidityPeriod")]
    [JsonObject(Id = "ValidityPeriod")]
    public class ValidityPeriodDto : IValidityPeriodDto
    {
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string Description { get; set; }

        /// <summary>
        /// The setter stores the value after ToUniversalTime. A Local time shifts by the machine's
        /// offset, an Unspecified time is treated as local and shifted too, and a Utc time is kept
        /// unchanged. Null stays null, and the getter returns the converted value.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public DateTime? Start
        {
            get { return m_Start; }
            set { m_Start = value.HasValue ? value.Value.ToUniversalTime() : null; }
        }

        [DataMember(Order = 2)]
        [RequiredWrap(true)]
        public DateTime? End
        {
            get { return m_End; }
            set { m_End = value.HasValue ? value.Value.ToUniversalTime() : null; }
        }

        /// <summary>
        /// Start and End are converted independently, and their order is not compared here.
        /// </summary>
        private DateTime? m_Start;

        private DateTime? m_End;
    }
}
