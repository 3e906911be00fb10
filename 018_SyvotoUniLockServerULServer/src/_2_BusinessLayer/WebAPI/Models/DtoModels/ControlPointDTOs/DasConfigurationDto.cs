using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a DAS configuration for a control point
    /// </summary>
    [DataContract(Name = "DASConfiguration", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DASConfigurationDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("DASConfiguration")]
    [JsonObject(Id = "DASConfiguration")]
    public class DASConfigurationDto : IDASConfigurationDto
    {
        /// <summary>
        ///     is the DAS enabled
        /// </summary>
        [DataMember(Name = "DASType", Order = 0)]
        public WebAPIDASType? DASType { get; set; }

        /// <summary>
        ///     The DAS group this control point is a part of
        /// </summary>
        [DataMember(Name = "DASGroup", Order = 1)]
        public ObjectReferenceDto DASGroup { get; set; }

        /// <summary>
        ///     the Time configuration for this control point
        /// </summary>
        [DataMember(Name = "TimeConfiguration", Order = 2)]
        public TimeConfigurationDto TimeConfiguration { get; set; }

        /// <summary>
        ///     the Alarm configuration for this control point
        /// </summary>
        [DataMember(Name = "AlarmConfiguration", Order = 3)]
        public AlarmConfigurationDto AlarmConfiguration { get; set; }

        /// <summary>
        ///     the arming duration information for this control point
        /// </summary>
        [DataMember(Name = "Arming", Order = 4)]
        public ArmingDto Arming { get; set; }

        /// <summary>
        ///     the Disarming duration information for this control point
        /// </summary>
        [DataMember(Name = "Disarming", Order = 5)]
        public DisarmingDto Disarming { get; set; }

        /// <summary>
        ///     the Prealarm configuration for this control point
        /// </summary>
        [DataMember(Name = "PreAlarm", Order = 6)]
        public PreAlarmDto PreAlarm { get; set; }

        /// <summary>
        ///     Specifies the behavior of the control point when its exit reader is activated
        /// </summary>
        [DataMember(Name = "ExitReaderFunction", Order = 7)]
        public WebAPIExitReaderFunction? ExitReaderFunction { get; set; }

        /// <summary>
        ///     it determines if the LED lights located on the control point should display the different states for the DAS unit
        /// </summary>
        [DataMember(Name = "ReaderDASIndicator", Order = 8)]
        public WebAPIYellowLEDFunction? ReaderDASIndicator { get; set; }

        /// <summary>
        ///     Could be a Warehouse or Area
        /// </summary>
        [DataMember(Name = "DASMappedToArea", Order = 9)]
        public ObjectReferenceDto DASMappedToArea { get; set; }
    }
}
