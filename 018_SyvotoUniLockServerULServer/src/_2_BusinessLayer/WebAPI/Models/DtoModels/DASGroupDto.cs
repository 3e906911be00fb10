/*
 * Carries a DAS group through the Web API as a contract that DataContractSerializer, XmlSerializer
 * and Json.NET all read and write under one name and namespace. Only Created and Changed do work
 * on set, and each converts its value to UTC. Validate applies DASGroupDtoValidator, the same
 * validator the Validator attribute links to the type, so both routes check one rule set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FluentValidation.Attributes;
using FluentValidation.Results;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;
using Newtonsoft.Json;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "DASGroup")]
    [KnownType(typeof (DASGroupDto))]
    [Validator(typeof (DASGroupDtoValidator))]
    [JsonObject(Id = "DASGroup")]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("DASGroup")]
    public class DASGroupDto : IDASGroupDto, IRootDto, IFullRootDto
    {
        /// <summary>
        /// These fields hold only UTC values once assigned; if never set, they stay
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_Created;
        private DateTime m_Changed;

        public DASGroupDto()
        {
        }

        /// <summary>
        /// The pattern accepts 32 hex digits grouped 8-4-4-4-12, with every hyphen optional.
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
            // ToUniversalTime keeps a Utc value but treats Local and Unspecified values as server
            // time: at UTC+2, an unspecified 10:00 is stored as 08:00.
            set { m_Created = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)]
        public DateTime Changed
        {
            get { return m_Changed; }
            set { m_Changed = value.ToUniversalTime(); }
        }

        [DataMember(Order = 4)]
        public Boolean? AlarmFeedbackEnabled { get; set; }

        [DataMember(Order = 5)]
        public ObjectReferenceDto HierarchyParent { get; set; }

        [DataMember(Order = 6)]
        public ObjectReferenceDto MappedToArea { get; set; }

        [DataMember(Order = 7)]
        public TimeConfigurationDto TimeConfiguration { get; set; }

        [DataMember(Order = 8)]
        public ArmingBaseDto Arming { get; set; }

        [DataMember(Order = 9)]
        public DisarmingDto Disarming { get; set; }

        [DataMember(Order = 10)]
        public PreAlarmBaseDto PreAlarm { get; set; }

        /// <summary>
        /// Order 100 sorts Note after every other member in data-contract output, since their
        /// orders run from 0 to 10.
        /// </summary>
        [DataMember(Order = 100)]
        [StringLengthWrap(32767)]
        public string Note { get; set; }

        public ValidationResult Validate()
        {
            // A new validator is built on each call, and its result is returned rather than
            // stored.
            return (new DASGroupDtoValidator()).Validate(this);
        }
    }
}
