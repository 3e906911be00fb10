/*
 * Moves a person record between the Web API and its callers as a DataContract, XML and JSON type.
 * The record covers photo, master data, PIN code, keys, validity periods, and group and
 * control-point access rights. Created and Changed convert to UTC on set, and the other members
 * are stored as given. Validate runs PersonDtoValidator, which the Validator attribute also binds
 * to the type.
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
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "Person")]
    [KnownType(typeof (PersonDto))]
    [Validator(typeof (PersonDtoValidator))]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("Person")]
    [JsonObject(Id = "Person")]
    public class PersonDto : IPersonDto, IRootDto, IFullRootDto
    {
        /// <summary>
        /// These fields hold UTC after a set; until then they keep DateTime.MinValue.
        /// </summary>
        private DateTime m_Created;
        private DateTime m_Changed;

        /// <summary>
        /// Accepts 32 hex digits in 8-4-4-4-12 groups, with each hyphen optional.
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
            // A Utc input passes through unchanged, but Local or Unspecified input is treated as
            // server time, so an unspecified 10:00 on a UTC+1 server is stored as 09:00.
            set { m_Created = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)]
        public DateTime Changed
        {
            get { return m_Changed; }
            set { m_Changed = value.ToUniversalTime(); }
        }

        [DataMember(Order = 4)]
        public PhotoDto Photo { get; set; }

        [DataMember(Order = 5)]
        public MasterDataDto[] MasterData { get; set; }

        [DataMember(Order = 6)]
        public PINCodeDto PINCode { get; set; }

        /// <summary>
        /// MaxLengthWrap carries a bound of 4 for the Keys array.
        /// </summary>
        [DataMember(Order = 7)]
        [MaxLengthWrap(4)]
        public KeyDto[] Keys { get; set; }

        [DataMember(Order = 8)]
        public ValidityPeriodsDto ValidityPeriods { get; set; }

        [DataMember(Order = 9)]
        public GroupAccessRightDto[] GroupAccessRights { get; set; }

        [DataMember(Order = 10)]
        public ControlPointAccessRightDto[] ControlPointAccessRights { get; set; }

        /// <summary>
        /// Order 100 sorts Note after all members ordered 0 to 10.
        /// </summary>
        [DataMember(Order = 100)]
        [StringLengthWrap(32767)]
        public string Note { get; set; }

        public ValidationResult Validate()
        {
            // Each call creates a new PersonDtoValidator and returns its result.
            return (new PersonDtoValidator()).Validate(this);
        }
    }
}
