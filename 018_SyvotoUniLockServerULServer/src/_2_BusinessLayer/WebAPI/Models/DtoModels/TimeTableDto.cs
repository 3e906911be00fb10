/*
 * Carries a time table through the Web API as a DataContract, XML and JSON contract. It holds a
 * special-day calendar setting, a list of time periods and a list of exceptions, plus the common
 * Guid, Name, timestamps and Note. Created and Changed are converted to UTC on set. Validate runs
 * TimeTableDtoValidator, the validator also named by the Validator attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FluentValidation.Attributes;
using FluentValidation.Results;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "TimeTable")]
    [KnownType(typeof(TimeTableDto))]
    [Validator(typeof(TimeTableDtoValidator))]
    [JsonObject(Id = "TimeTable")]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("TimeTable")]
    public class TimeTableDto : ITimeTableDto, IFullRootDto, IRootDto
    {
        /// <summary>
        /// These fields are set only through ToUniversalTime; an unset field reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_Created;
        private DateTime m_Changed;

        [DataMember(Order = 0)]
        [RegularExpressionWrap("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$", null)]
        public Guid Guid { get; set; }

        [DataMember(Order = 1)]
        [StringLengthWrap(1, 50)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public DateTime Created
        {
            get { return m_Created; }
            // ToUniversalTime keeps Utc input and shifts Local or Unspecified input by the server
            // offset, so an unspecified 18:00 at UTC+1 is stored as 17:00.
            set { m_Created = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)]
        public DateTime Changed
        {
            get { return m_Changed; }
            set { m_Changed = value.ToUniversalTime(); }
        }

        [DataMember(Order = 4)]
        public TimeTableUseSpecialDayCalenderDto UseSpecialDayCalender { get; set; }
        /// <summary>
        /// The MaxLengthWrap bounds are 16 for TimePeriods and, below, 8 for Exceptions.
        /// </summary>
        [DataMember(Order = 5)]
        [MaxLengthWrap(16)]
        public TimePeriodDto[] TimePeriods { get; set; }

        [DataMember(Order = 6)]
        [MaxLengthWrap(8)]
        public TimeTableExceptionDto[] Exceptions { get; set; }

        /// <summary>
        /// Order 100 puts Note after members 0 to 6 in data-contract output.
        /// </summary>
        [DataMember(Order = 100)]
        [StringLengthWrap(32767)]
        public string Note { get; set; }

        public ValidationResult Validate()
        {
            // Creates a validator on each call and returns its result.
            return (new TimeTableDtoValidator()).Validate(this);
        }
    }
}
