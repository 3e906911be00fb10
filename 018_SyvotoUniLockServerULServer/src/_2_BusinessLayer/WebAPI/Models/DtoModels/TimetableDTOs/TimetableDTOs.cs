/*
 * Defines the web API shapes for timetables, security-level timetables and gateway COM setup, each
 * marked for data-contract, XML and Json.NET serialization under shared contract names.
 * Time-of-day values travel as strings but are held as TimeSpan values: the string property parses
 * into a backing field on set and formats from it on get, while an ignored TimeSpan property gives
 * server code direct access to the same field. TimePeriodDto throws on text it cannot parse,
 * whereas SecurityLevelShiftDto keeps the bad text so validation can see it. ExceptionPeriodDto
 * converts its dates to UTC on assignment.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs
{
    #region ExceptionPeriodDto

    /// <inheritdoc cref="IExceptionPeriodDto"/>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.ExceptionPeriodDto_DataContractName)]
    [KnownType(typeof(ExceptionPeriodDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.ExceptionPeriodDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.ExceptionPeriodDto_DataContractName)]
    public class ExceptionPeriodDto : IExceptionPeriodDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        [RequiredWrap]
        public string Name { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        [RequiredWrap]
        public DateTime? Start
        {
            get => m_Start;
            // Null stays null; a Local or Unspecified value is shifted by ToUniversalTime and a
            // UTC value is kept. For example, 10:00 Unspecified on a machine at UTC+2 is stored as
            // 08:00 UTC, so the getter returns UTC, not the time that was set.
            set
            {
                m_Start = value?.ToUniversalTime(); // I want it in utc as they are used for a validation - trustetd that overflow isn't an issue :)
            }
        }
        /// <summary>
        /// Only the Start setter writes this field, so it holds null or a UTC time.
        /// </summary>
        DateTime? m_Start ;

        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RequiredWrap]
        public DateTime? End
        {
            get => m_End;
            // End goes through the same conversion as Start, so both bounds share one time base.
            set
            {
                m_End = value?.ToUniversalTime(); // I want it in utc as they are used for a validation - trustetd that overflow isn't an issue :)
            }
        }
        DateTime? m_End ;
    }
    #endregion ExceptionPeriodDto

    #region TimePeriodDto

    /// <summary>
    /// A period running from a start time on a start day to an end time on an end day.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.TimePeriodDto_DataContractName)]
    [KnownType(typeof(TimePeriodDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.TimePeriodDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.TimePeriodDto_DataContractName)]
    public class TimePeriodDto : ITimePeriodDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        [RequiredWrap]
        public string Start {
            // Formats from the same field that Startdata exposes, so assigning Startdata changes
            // what Start returns.
            get => WebAPIUtilities.FormatTimeSpan(Startdata);
            set
            {
                // Any text that TimeSpan.TryParse rejects throws here, during deserialization,
                // before the regular-expression attribute gets a chance to report it. The '-'
                // separator that the regex accepts is read as ':', so "08-30" parses as 08:30.
                if (!WebAPIUtilities.TryParseTimeSpan(value, out m_Startdata)) throw new ArgumentException("[Start] failed converting to a valid timespan, Recieved: " + value);
            }
        }
        
        /// <inheritdoc/>
        [DataMember(Order = 1)]
        [RequiredWrap]
        public WebAPISpecialDayType? StartDay {get; set;}

        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        [RequiredWrap]
        public string End {
            get => WebAPIUtilities.FormatTimeSpan(Enddata);
            set
            {
                // As with Start, a failed parse throws an ArgumentException that propagates out of
                // deserialization, leaving no object to validate.
                if (!WebAPIUtilities.TryParseTimeSpan(value, out m_Enddata)) throw new ArgumentException("[End] failed converting to a valid timespan, Recieved: " + value);
            } }

        /// <inheritdoc/>
        [DataMember(Order = 3)]
        [RequiredWrap]
        public WebAPISpecialDayType? EndDay {get; set;}

        /// <summary>
        /// Enddata and Startdata hold the parsed times for server code; IgnoreDataMember and
        /// XmlIgnore keep them off the wire, so only the string forms are exchanged.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan Enddata {
            get => m_Enddata;
            set => m_Enddata = value;
        }

        /// <summary>
        /// Zero is also the TimeSpan default, so a period whose Start or End was never set formats
        /// from a zero time.
        /// </summary>
        TimeSpan m_Enddata = TimeSpan.Zero ;
        TimeSpan m_Startdata = TimeSpan.Zero ;
        
        
        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan Startdata {
            get => m_Startdata;
            set => m_Startdata = value;
        }
 

    }

    #endregion TimePeriodDto

    #region TimeTableExceptionDto

    /// <summary>
    /// Priority is required and marked 0 to 7, and Periods is marked with a maximum length of four.
    /// Its ExceptionPeriodDto entries hold UTC dates once deserialized.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.TimeTableExceptionDto_DataContractName)]
    [KnownType(typeof(TimeTableExceptionDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.TimeTableExceptionDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.TimeTableExceptionDto_DataContractName)]
    public class TimeTableExceptionDto : ITimeTableExceptionDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        public string Name { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RangeWrap(0, 7)]
        [RequiredWrap]
        public int? Priority { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 3)]
        public bool? UseSharedException { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 4)]
        [RequiredWrap]
        public WebAPITimeTableExceptionFunction? Function { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 5)]
        public ObjectReferenceDto SharedException { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 6)]
        public ObjectReferenceDto TimeTable { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 7)]
        [MaxLengthWrap(4)]
        public ExceptionPeriodDto[] Periods { get; set; }
    }

    #endregion TimeTableExceptionDto

    #region TimeTableUseSpecialDayCalenderDto

    /// <summary>
    /// Enabled is required, while the calendar reference may stay null.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.TimeTableUseSpecialDayCalenderDto_DataContractName)]
    [KnownType(typeof(TimeTableUseSpecialDayCalenderDto))]
    [XmlType(WebAPIConstants.TimeTableUseSpecialDayCalenderDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.TimeTableUseSpecialDayCalenderDto_DataContractName)]
    public class TimeTableUseSpecialDayCalenderDto : ITimetableUseSpecialDayCalenderDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [RequiredWrap]
        public bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public ObjectReferenceDto SpecialDayCalender { get; set; }
    }

    #endregion TimeTableUseSpecialDayCalenderDto
}

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs
{
    #region SecurityLevelShiftDto

    /// <summary>
    /// Pairs a time of day and a day type with a security level.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.SecurityLevelShiftDto_DataContractName)]
    [KnownType(typeof(SecurityLevelShiftDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.SecurityLevelShiftDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.SecurityLevelShiftDto_DataContractName)]
    public class SecurityLevelShiftDto : ISecurityLevelShiftDto
    {
        /// <summary>
        /// Keeps zero if TimeOfDay is never set.
        /// </summary>
        TimeSpan m_TimeOfDaydata = TimeSpan.Zero;

        [DataMember(Order = 0)]
        [RequiredWrap]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        public string TimeOfDay
        {
            // While a failed parse is recorded, the getter returns the original text, so the
            // required and regular-expression checks see what the client sent, not a formatted
            // zero.
            get => m_ParseTimeOfDayFailed ? m_TimeOfDayString : WebAPIUtilities.FormatTimeSpan(TimeOfDaydata);
            set
            {
                // Because of &&, TryParseTimeSpan runs only on text the shared pattern accepts. On
                // success the parsed time is already in the backing field through out, and the
                // setter returns without touching the failure state.
                if (WebAPIUtilities.TimeSpanFormatPattern.IsMatch(value) && WebAPIUtilities.TryParseTimeSpan(value, out m_TimeOfDaydata)) return;

                // Rather than throwing as TimePeriodDto does, this records the failure, so
                // deserialization finishes and the raw text stays available to the getter.
                m_ParseTimeOfDayFailed = true;
                m_TimeOfDayString = value;
                return;
            }
        }
        string m_TimeOfDayString;
        /// <summary>
        /// False by default; only the failure branch of the TimeOfDay setter sets it.
        /// </summary>
        bool m_ParseTimeOfDayFailed;

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        [RequiredWrap]
        public WebAPISpecialDayType? Day { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RequiredWrap]
        public WebAPISecurityLevelType? SecurityLevel { get; set; }

        /// <summary>
        /// Kept out of both serialized forms. Writing it changes what TimeOfDay formats, except
        /// while a failed parse is recorded, when TimeOfDay keeps returning the stored text.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan TimeOfDaydata
        {
            get => m_TimeOfDaydata;
            set => m_TimeOfDaydata = value;
        }
    }

    #endregion SecurityLevelShiftDto

    #region SecurityLevelTimeTableExceptionDto

    /// <summary>
    /// The security-level form of TimeTableExceptionDto, with Function optional. Its Order values
    /// go from 4 to 7; the data-contract serializer only sorts by Order, so the gap does not show
    /// in the output.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.SecurityLevelTimeTableExceptionDto_DataContractName)]
    [KnownType(typeof(SecurityLevelTimeTableExceptionDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.SecurityLevelTimeTableExceptionDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.SecurityLevelTimeTableExceptionDto_DataContractName)]
    public class SecurityLevelTimeTableExceptionDto : ISecurityLevelTimeTableExceptionDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        public string Name { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 2)]
        [RangeWrap(0, 7)]
        [RequiredWrap]
        public int? Priority { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 3)]
        public bool? UseSharedException { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 4)]
        public WebAPISecurityLevelTimeTableExceptionFunction? Function { get; set; }
        
        /// <inheritdoc/>
        [DataMember(Order = 7)]
        public ObjectReferenceDto SharedException { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 8)]
        public ObjectReferenceDto SecurityLevelTimeTable { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 9)]
        [MaxLengthWrap(4)]
        public ExceptionPeriodDto[] Periods { get; set; }
    }

    #endregion SecurityLevelTimeTableExceptionDto

    #region SecurityLevelTimeTableUseSpecialDayCalenderDto

    /// <summary>
    /// Same shape as TimeTableUseSpecialDayCalenderDto, under its own contract name.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.SecurityLevelTimeTableUseSpecialDayCalenderDto_DataContractName)]
    [KnownType(typeof(SecurityLevelTimeTableUseSpecialDayCalenderDto))]
    [XmlType(WebAPIConstants.SecurityLevelTimeTableUseSpecialDayCalenderDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.SecurityLevelTimeTableUseSpecialDayCalenderDto_DataContractName)]
    public class SecurityLevelTimeTableUseSpecialDayCalenderDto : ISecurityLevelTimetableUseSpecialDayCalenderDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [RequiredWrap]
        public bool? Enabled { get; set; }

        /// <inheritdoc/>
        [DataMember(Order = 1)]
        public ObjectReferenceDto SpecialDayCalender { get; set; }
    }
    #endregion SecurityLevelTimeTableUseSpecialDayCalenderDto
}

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
    /// <summary>
    /// The gateway COM port number is required and marked with a range of 0 to 4.
    /// </summary>
    [DataContract(Namespace = Constants.SlinggNamespace, Name = WebAPIConstants.GatewayCOMSetupDto_DataContractName)]
    [KnownType(typeof(GatewayCOMSetupDto))]
    [XmlRoot(Namespace = Constants.SlinggNamespace)]
    [XmlType(WebAPIConstants.GatewayCOMSetupDto_DataContractName)]
    [JsonObject(Id = WebAPIConstants.GatewayCOMSetupDto_DataContractName)]
    public class GatewayCOMSetupDto : IGatewayCOMSetupDto
    {
        /// <inheritdoc/>
        [DataMember(Order = 0)]
        [RangeWrap(0,4)]
        [RequiredWrap]
        public int? PortNumber { get; set; }
    }
}
