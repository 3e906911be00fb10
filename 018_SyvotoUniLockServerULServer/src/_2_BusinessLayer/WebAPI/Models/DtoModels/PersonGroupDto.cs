/*
 * Represents a person group, its member references and its control-point access rights as a Web
 * API contract for DataContract, XML and JSON serialization. Created and Changed are the only
 * members that transform their input, converting it to UTC. Validate checks the instance with
 * PersonGroupDtoValidator, the same validator named by the Validator attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FluentValidation.Attributes;
using FluentValidation.Results;
using Newtonsoft.Json;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "PersonGroup")]
    [KnownType(typeof (PersonGroupDto))]
    [Validator(typeof (PersonGroupDtoValidator))]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("PersonGroup")]
    [JsonObject(Id = "PersonGroup")]
    public class PersonGroupDto : IPersonGroupDto, IRootDto, IFullRootDto
    {
        /// <summary>
        /// These fields receive values only through ToUniversalTime; fields that are never set stay
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_Created;
        private DateTime m_Changed;

        /// <summary>
        /// The pattern matches 32 hex digits grouped 8-4-4-4-12, with hyphens optional.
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
            // Unspecified input is read as server-local time, so on a UTC-5 server 07:00 becomes
            // 12:00 UTC.
            set { m_Created = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)]
        public DateTime Changed
        {
            get { return m_Changed; }
            set { m_Changed = value.ToUniversalTime(); }
        }

        [DataMember(Order = 4)]
        public ObjectReferenceDto[] Members { get; set; }

        [DataMember(Order = 5)]
        public ControlPointAccessRightDto[] ControlPointAccessRights { get; set; }

        /// <summary>
        /// Order 100 keeps Note last in data-contract output, after Members and
        /// ControlPointAccessRights at orders 4 and 5.
        /// </summary>
        [DataMember(Order = 100)]
        [StringLengthWrap(32767)]
        public string Note { get; set; }

        public ValidationResult Validate()
        {
            // A fresh validator is created on each call, and the result is not cached.
            return (new PersonGroupDtoValidator()).Validate(this);
        }
    }
}
