/*
 * Exposes a special-day calendar by Guid and Name only, for DataContract, JSON and XmlSerializer
 * output under the type name. It has no XmlRoot namespace and no Validator attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FluentValidation.Results;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "SpecialDayCalender")]
    [KnownType(typeof (SpecialDayCalenderDto))]
    [XmlType("SpecialDayCalender")]
    [JsonObject(Id = "SpecialDayCalender")]
    public class SpecialDayCalenderDto : IRootDto
    {
        /// <summary>
        /// Uses the standard DataAnnotations RegularExpression attribute rather than the Wrap
        /// variant used on Guid in the other DTOs, with the same 8-4-4-4-12 hex pattern.
        /// </summary>
        [DataMember(Order = 0)]
        [RegularExpression("^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
        public Guid Guid { get; set; }

        [DataMember(Order = 1)]
        [StringLengthWrap(1, 50)]
        public string Name { get; set; }

        public ValidationResult Validate()
        {
            // Returns a result with no errors, so IsValid is true whatever Name holds.
            return new ValidationResult();
        }
    }
}
