/*
 * Carries a shared exception, a named set of exception periods, through the Web API as a
 * DataContract, XML and JSON contract. Created and Changed store UTC on set. Validate runs
 * SharedExceptionDtoValidator, which the Validator attribute also attaches to the type.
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
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "SharedException")]
    [KnownType(typeof (SharedExceptionDto))]
    [Validator(typeof (SharedExceptionDtoValidator))]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("SharedException")]
    [JsonObject(Id = "SharedException")]
    public class SharedExceptionDto : ISharedExceptionDto, IRootDto, IFullRootDto
    {
        /// <summary>
        /// These fields hold UTC values after any set, and DateTime.MinValue before one.
        /// </summary>
        private DateTime m_Created;
        private DateTime m_Changed;

        /// <summary>
        /// Matches 32 hex digits in 8-4-4-4-12 groups, with optional hyphens.
        /// </summary>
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
            // A Utc value is kept as is, while a Local or Unspecified value is shifted by the
            // server offset; for example, an unspecified 14:00 at UTC+3 becomes 11:00.
            set { m_Created = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)]
        public DateTime Changed
        {
            get { return m_Changed; }
            set { m_Changed = value.ToUniversalTime(); }
        }

        /// <summary>
        /// MaxLengthWrap records 100 as the bound for Periods.
        /// </summary>
        [DataMember(Order = 4)]
        [MaxLengthWrap(100)]
        public ExceptionPeriodDto[] Periods { get; set; }

        [DataMember(Order = 100)]
        [StringLengthWrap(32767)]
        public string Note { get; set; }

        public ValidationResult Validate()
        {
            // Builds a new validator on each call and returns its result without storing it.
            return (new SharedExceptionDtoValidator()).Validate(this);
        }
    }
}
