using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// Transport object representing a log-entry.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "Log")]
    [KnownType(typeof(LogDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Log")]
    [JsonObject(Id = "Log", ItemRequired = Required.Default)]
    public class LogDto : ILogDto
    {
        /// <summary>
        /// Sequential identifier.
        /// </summary>
        [RequiredWrap(true)]
        [DataMember(Order = 0)]
        public long? Id { get; set; }

        /// <summary>
        /// The timestamp associated with this log entry.
        /// </summary>
        DateTime m_TimeStamp;

        /// <summary>
        /// The setter stores the value with ToUniversalTime. A value of Kind Local is shifted by
        /// the machine's offset, and so is one of Kind Unspecified, because it is treated as local.
        /// For example, 12:00 Unspecified on a UTC+2 host is stored as 10:00 UTC. A value of Kind
        /// Utc is kept unchanged. As a non-nullable DateTime, it defaults to DateTime.MinValue when
        /// absent.
        /// </summary>
        [RequiredWrap(true)]
        [DataMember(Order = 1)]
        public DateTime TimeStamp { get => m_TimeStamp; set => m_TimeStamp = value.ToUniversalTime(); }

        /// <summary>
        /// The category of the event.
        /// </summary>
        [RequiredWrap(true)]
        [DataMember(Order = 2)]
        public WebAPILogCategory? Category { get; set; }

        /// <summary>
        /// The type of the event.
        /// </summary>
        [RequiredWrap(true)]
        [DataMember(Order = 3)]
        public WebAPILogType? Type { get; set; }

        /// <summary>
        /// Tags this log entry as an alarm.
        /// </summary>
        [RequiredWrap(true)]
        [DataMember(Order = 4)]
        public bool? IsAlarm { get; set; }

        /// <summary>
        /// DTO that describes this log entry. 
        /// </summary>
        [DataMember(Order = 5)]
        public LogDescriptionDto Description { get; set; }

        /// <summary>
        /// List of objects referenced by this log entry.
        /// </summary>
        [DataMember(Order = 6)]
        public List<LogObjectReferenceElementDto> ObjectReferences { get; set; }

        /// <summary>
        /// List of boolean data referenced by this log entry.
        /// </summary>
        [DataMember(Order = 7)]
        public List<LogBoolElementDto> Bools { get; set; }

        /// <summary>
        /// List of DateTime data associated with this log entry.
        /// </summary>
        [DataMember(Order = 8)]
        public List<LogDateTimeElementDto> DateTimes { get; set; }

        /// <summary>
        /// List of numeric data associated with this log entry.
        /// </summary>
        [DataMember(Order = 9)]
        public List<LogNumberElementDto> Numbers { get; set; }

        /// <summary>
        /// List of string data associated with this log entry.
        /// </summary>
        [DataMember(Order = 10)]
        public List<LogStringElementDto> Strings { get; set; }
    }
}
