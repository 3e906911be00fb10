using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperatorDto implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "Operator")]
    [KnownType(typeof(OperatorDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Operator")]
    [JsonObject(Id = "Operator", ItemRequired = Required.Default)]
    public class OperatorDto : IOperatorDto
    {
        #region Members

        /// <summary>
        /// Unique identifier that points to this object
        /// </summary>
        [DataMember(Order = 0)]
        [RegularExpression(@"^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
        public Guid Guid { get; set; }

        /// <summary>
        /// Name of the operator.
        /// </summary>
        [DataMember(Order = 1)]
        [StringLengthWrap(minimum: 1, maximum: 50)]
        public string Name { get; set; }

        /// <summary>
        /// The time at which this entry was created in UTC format
        /// </summary>
        DateTime m_Created;

        /// <summary>
        /// Created is normalized to UTC on set, the same way as LogDto.TimeStamp. Unspecified
        /// values are treated as local time and shifted. Values that already have Kind Utc are kept
        /// unchanged.
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime Created { get => m_Created; set => m_Created = value.ToUniversalTime(); }

        /// <summary>
        /// The time at which this entry was changed in UTC format.
        /// </summary>
        DateTime m_Changed;

        /// <summary>
        /// Changed uses the same UTC conversion as Created. Both dates are normalized
        /// independently, and the setters do not enforce any order between them.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime Changed { get => m_Changed; set => m_Changed = value.ToUniversalTime(); }

        /// <summary>
        /// Sets the object type to either User or Group.
        /// If ObjectType is null, the type is not activated.
        /// </summary>
        [DataMember(Order = 4)]
        public WebAPIOperatorType? OperatorType { get; set; }

        /// <summary>
        /// Login name for this user. Must be unique in the system.
        /// Maximum length is 50 characters.
        /// </summary>
        [DataMember(Order = 5)]
        [StringLengthWrap(minimum: 1, maximum: 50)]
        public string Username { get; set; }

        /// <summary>
        /// Password for this instance.
        /// maximum length is set to 50 due to the encryption in the client beeing between 32 and 44 characters
        /// </summary>
        [DataMember(Order = 6)]
        [StringLengthWrap(maximum: 50)]
        public string Password { get; set; }

        /// <summary>
        /// A reference to a collection of operator groups which this instance is a member of.
        /// </summary>
        [DataMember(Order = 8)]
        public ObjectReferenceDto[] OperatorGroups { get; set; }

        /// <summary>
        /// Sets the language for this instance.
        /// If Language is null, the instance will inherit the system language.
        /// </summary>
        [DataMember(Order = 9)]
        public WebAPILanguage? Language { get; set; }

        /// <summary>
        /// If AutoLogoutTimeoutMinutes does not evaluate to zero, 
        /// then this instance is automatically logged out after the desired time has passed without any user interaction..
        /// If the property does not have a value, or the property is set to false, then automatic logout is disabled for this instance.
        /// </summary>
        [DataMember(Order = 10)]
        public bool? AutoLogoutEnabled { get; set; }

        /// <summary>
        /// Sets the desired auto-logout time in minutes. 
        /// </summary>
        [DataMember(Order = 11)]
        [RangeWrap(minimum: 1, maximum: 600)]// 10h max
        public int? AutoLogoutTimeoutMinutes { get; set; }

        /// <summary>
        /// Stores notes associated with this operator.
        /// </summary>
        [DataMember(Order = 100)]
        //We reduce from 1gb to 32k char and these could may be 2 char width depending on locale -> 64kb
        [StringLengthWrap(maximum: 32767)]
        public string Note { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Validate by FluentValidation
        /// </summary>
        /// <returns>IValidationResult</returns>
        public ValidationResult Validate() => new OperatorDtoValidator().Validate(this);
        #endregion
    }

    /// <summary>
    /// This contract is placed in the same namespace as Operator, under the name "OperatorGroup".
    /// Validate always returns an empty result, so the attributes on Guid and Name are the only
    /// constraints declared here. Whether they take effect depends on whatever reads them.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperatorGroup")]
    [KnownType(typeof(OperatorGroupDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperatorGroup")]
    [JsonObject(Id = "OperatorGroup", ItemRequired = Required.Default)]
    public class OperatorGroupDto : IRootDto
    {
        #region Members

        /// <summary>
        /// Unique identifier that points to this object
        /// </summary>
        [DataMember(Order = 0)]
        [RegularExpression(@"^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$")]
        public Guid Guid { get; set; }

        /// <summary>
        /// Name of the operator group.
        /// </summary>
        [DataMember(Order = 1)]
        [StringLengthWrap(minimum: 1, maximum: 50)]
        public string Name { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Validate by FluentValidation
        /// </summary>
        /// <returns>IValidationResult</returns>
        public ValidationResult Validate() => new ValidationResult();
        #endregion
    }
}
