/*
 * Defines the serializable shapes of a control point's alarm, arming, disarming, pre-alarm and
 * time settings for the web API. Each class carries data-contract, XML and Json.NET attributes
 * with one shared namespace and contract name, so all three formats use the same names. The
 * classes nest: AlarmConfigurationDto holds two IOPortDto ports and a DelayedUnlockDto, ArmingDto
 * holds a TotalArmingDto, PreAlarmDto holds an IOPortDto, and TimeConfigurationDto refers to
 * timetables through ObjectReferenceDto. Nullable members let a request leave a setting out.
 */
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos
{
    #region IOPortDto

    /// <summary>
    /// One input or output port. Both members are nullable, so an omitted value stays null and can
    /// be told apart from false or 0.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.IOPortDto_DataContractName)]
    [KnownType(typeof(IOPortDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.IOPortDto_DataContractName)] // explicit type name, because else there will be conflict with xml type DASGroupDTos.IOPortDto
    [JsonObject(Id = WebAPIConstants.IOPortDto_DataContractName)]
    public class IOPortDto : IIOPortDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public virtual bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public virtual int? Number { get; set; }
    }

    #endregion IOPortDto

    #region AlarmConfigurationDto

    /// <summary>
    /// Groups the alarm settings. Input, Output and DelayedUnlock are references that stay null
    /// when a request omits them, so readers must check for null first. Their wire names come from
    /// shared constants, so renaming a property does not change the contract.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.AlarmConfigurationDto_DataContractName)]
    [KnownType(typeof(AlarmConfigurationDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.AlarmConfigurationDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.AlarmConfigurationDto_DataContractName)]
    public class AlarmConfigurationDto : IAlarmConfigurationDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public bool? AlarmFeedbackEnabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1, Name = WebAPIConstants.AlarmConfigurationDto_Input_DataMemberName)]
        public IOPortDto Input { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 2, Name = WebAPIConstants.AlarmConfigurationDto_Output_DataMemberName)]
        public IOPortDto Output { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 3, Name = WebAPIConstants.AlarmConfigurationDto_DelayedUnlock_DataMemberName)]
        public DelayedUnlockDto DelayedUnlock { get; set; }
    }

    #endregion AlarmConfigurationDto

    #region ArmingDto

    /// <summary>
    /// Adds TotalArming to the members inherited from ArmingBaseDto; the data-contract serializer
    /// writes base-class members first, so TotalArming follows them whatever their Order values.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.ArmingDto_DataContractName)]
    [KnownType(typeof(ArmingDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.ArmingDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.ArmingDto_DataContractName)]
    public class ArmingDto : ArmingBaseDto, IArmingDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 2)]
        public TotalArmingDto TotalArming { get; set; }
    }

    #endregion ArmingDto

    #region DelayedUnlockDto

    /// <summary>
    /// DelaySeconds is a byte marked with a 0 to 15 range, so a value such as 20 fits the type but
    /// falls outside the marked range.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.DelayedUnlockDto_DataContractName)]
    [KnownType(typeof(DelayedUnlockDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.DelayedUnlockDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.DelayedUnlockDto_DataContractName)]
    public class DelayedUnlockDto : IDelayedUnlockDto
    {


        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        [RangeWrap(0, 15)]
        public byte? DelaySeconds { get; set; }
    }

    #endregion DelayedUnlockDto

    #region DisarmingDto

    /// <summary>
    /// Two independent nullable switches; nothing here ties them together, so any mix of true,
    /// false and null is possible.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.DisarmingDto_DataContractName)]
    [KnownType(typeof(DisarmingDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.DisarmingDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.DisarmingDto_DataContractName)]
    public class DisarmingDto : IDisarmingDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public bool? DisarmRequiresKeyAndPinEnabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public bool? DisarmRequiresMasterKeyEnabled { get; set; }
    }

    #endregion DisarmingDto

    #region PreAlarmDto

    /// <summary>
    /// Adds the pre-alarm output port to PreAlarmBaseDto; as a derived-class member it is
    /// serialized after the base members.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.PreAlarmDto_DataContractName)]
    [KnownType(typeof(PreAlarmDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.PreAlarmDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.PreAlarmDto_DataContractName)]
    public class PreAlarmDto : PreAlarmBaseDto, IPreAlarmDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public IOPortDto Output { get; set; }
    }
    #endregion PreAlarmDto

    #region TimeConfigurationDto

    /// <summary>
    /// Refers to a working-hours timetable and a backstop timetable, and carries PostponeMinutes,
    /// marked with a 0 to 300 range. The property and getPostPoneMinutes read the same field.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.TimeConfigurationDto_DataContractName)]
    [KnownType(typeof(TimeConfigurationDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.TimeConfigurationDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.TimeConfigurationDto_DataContractName)]
    public class TimeConfigurationDto : ITimeConfigurationDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public ObjectReferenceDto WorkingHoursTimeTable { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public bool? DisarmAtWorkingHoursStartEnabled { get; set; }
        
        /// <summary>
        /// This backing field holds whatever value was passed to the PostponeMinutes setter.
        /// </summary>
        int? m_postponeMinutes ; 
        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RangeWrap(0, 300)]
        public int? PostponeMinutes {
            get
            {
                // The stored minutes are returned unchanged, so a value read from this getter and
                // written back to the setter is preserved.
                return m_postponeMinutes;
            }
            // Stores null or out-of-range numbers as given, because an attribute on the property
            // does not run inside its setter.
            set { m_postponeMinutes = value; }
        }

        /// <inheritdoc/>
        [DataMember(Order = 3)]
        public ObjectReferenceDto BackstopTimeTable { get; set; }

        /// <summary>
        /// Returns the stored value, the same as the PostponeMinutes getter.
        /// </summary>
        public int? getPostPoneMinutes()
        {
            // Being a method and not a data member, it is not part of the serialized contract.
            return m_postponeMinutes;
        }
    }

    #endregion TimeConfigurationDto

    #region TotalArmingDto

    /// <summary>
    /// Both members are non-nullable, so when a request omits them they keep false and 0, not null.
    /// Enabled has Order 0, so it is written before AsteriskNumber even though it is declared
    /// second. 0xFE is 254, one below the byte maximum.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.TotalArmingDto_DataContractName)]
    [KnownType(typeof(TotalArmingDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.TotalArmingDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.TotalArmingDto_DataContractName)]
    public class TotalArmingDto : ITotalArmingDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 1)]
        [RangeWrap(0, 0xFE)]
        public byte AsteriskNumber { get; set; }
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        public bool Enabled { get; set; }
    }

    #endregion TotalArmingDto
}
