/*
 * Central limits, patterns and names for the Web API layer: numeric bounds for inputs, outputs,
 * keys, periods and strings; regular expressions for time, GUID and control point id formats;
 * culture tags; date bounds; and the data contract names the DTOs are serialized under. All values
 * are consts except the two DateTime bounds, which are static readonly because C# cannot declare a
 * DateTime const.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models
{
    static class WebAPIConstants
    {
        public const int MaxOutputNumber = 8;
        public const int MinOutputNumber = 2;
        public const int MaxInputNumber = 8;
        public const int MinInputNumber = 2;

        public const int MinValue = 0;

        public const int MIN_INDEX_LS10_INPUTS = 1;
        public const int MIN_INDEX_LS10_OUTPUTS = 1;

        public const int MAX_NUMBER_LS10_INPUTS = 8;
        public const int MAX_NUMBER_LS10_OUTPUTS = 11;

        public const int MIN_PORTVALUE = 1024;
        /// <summary>
        /// 65535 is the largest unsigned 16-bit value, 2^16 - 1.
        /// </summary>
        public const int MAX_16BITVALUE = 65535;

        public const int MAX_NOTE_LENGHT = 32767;

        public const int MAX_STRING_LENGHT = 50;
        /// <summary>
        /// A GUID has 32 hex digits without separators and 38 characters in its braced, hyphenated
        /// form.
        /// </summary>
        public const int MAX_GUID_LENGHT = 38;
        public const int MIN_GUID_LENGHT = 32;

        public const int MAX_TIMETABLE_PERIODS = 16;

        public const int MAX_PERSON_KEYS = 4;

        public const int MAX_PERSON_VALIDITYPERIODS = 8;

        public const int MAX_GROUP_ACCESS_VALIDITYPERIODS = 50;

        public const int MAX_SHAREDEXCEPTION_PERIODS = 100;

        public const int MAX_TIMETABLE_EXCEPTIONPERIODS = 8;

        public const int MAX_SECURITYLEVELTIMETABLE_EXCEPTIONPERIODS = 8;

        public const int MAX_TIMETABLE_EXCEPTIONPERIODS_PERIODS = 4;

        public const int MAX_SECURITYLEVELTIMETABLE_EXCEPTIONPERIODS_PERIODS = 4;

        public const int MAX_CONTROLPOINT_FORCEDSERCURITYLEVELS = 2;

        public const int MAX_SECURITYLEVELTIMETABLE_SECURITYSHIFTS = 32;

        public const int MAX_PIN_VALUE = 65535;

        /// <summary>
        /// Derived from the GUID maximum: 38 - 1 = 37.
        /// </summary>
        public const int MAX_KEY_LENGHT = MAX_GUID_LENGHT - 1;

        public const string IETF_TAG_DANISH_DENMARK = "da-DK";
        public const string IETF_TAG_ENGLISH_USA = "en-US";

        /// <summary>
        /// The hour is one or two digits, with an optional leading 0-2, then ':' or '-', then
        /// two-digit minutes 00-59. "7-30" and "23:45" match; "7:3" does not.
        /// </summary>
        public const string TIMESPAN_VALIDATION = @"^[0-2]?[0-9](?:[:-])[0-5][0-9]$";
        /// <summary>
        /// Eight hex digits, three groups of four, then twelve, with an optional hyphen after each
        /// of the first four parts. Braces are not accepted, so it matches the 32- and 36-character
        /// forms.
        /// </summary>
        public const string GUID_VALIDATION = "^[0-9A-Fa-f]{8}[-]?(?:[0-9A-Fa-f]{4}[-]?){3}[0-9A-Fa-f]{12}$";
        /// <summary>
        /// Exactly four hex digits in either case, for example "0A1f".
        /// </summary>
        public const string CONTROLPOINT_IDNUMBER_VALIDATION = "^[0-9A-Fa-f]{4}$";


        public const int MAX_PERSON_MASTERDATA_NUMBER = 19;
        public const int MAX_PERSON_MASTERDATA_VALUE_LENGHT = 300;

        public static readonly DateTime MAX_DATETIME = new DateTime(9998, 12, 31, 0, 0, 0);
        public static readonly DateTime MIN_DATETIME = new DateTime(1800, 1, 1, 0, 0, 0);

        
        /// <summary>
        /// Two zero-padded numeric fields. FormatTimeSpan passes hours and minutes, so 9 h 5 min
        /// becomes "09:05".
        /// </summary>
        public const string TIMESPAN_FORMAT = "{0:00}:{1:00}";

        public const int MaxNumberOfKeysWithRamModule = 65000;

        //Modules without ram modul dont handle PIN codes
        public const int MaxNumberOfKeysWithoutPINEnabled = 3500;

        //Modules with ram modul does handle PIN codes
        public const int MaxNumberOfKeysWithPINEnabled = 2500;

        /// <summary>
        /// XML namespace of the REST data contracts; the same as the other data contracts'.
        /// </summary>
        public const string RESTXMLNAMESPACE = Syvoto.UniLock.Common.Types.Globals.XmlNamespace;

        // Data contract names the DTOs are serialized under; a control point's arming and pre-alarm
        // differ from the DAS group's ones of the same type name.
        public const string IOPortDto_DataContractName = "IOPort";
        public const string AlarmConfigurationDto_DataContractName = "AlarmConfiguration";
        /// <summary>
        /// Member names used inside the AlarmConfiguration contract; DelayedUnlock has the same
        /// text as DelayedUnlockDto's contract name.
        /// </summary>
        public const string AlarmConfigurationDto_Input_DataMemberName = "Input";
        public const string AlarmConfigurationDto_Output_DataMemberName = "Output";
        public const string AlarmConfigurationDto_DelayedUnlock_DataMemberName = "DelayedUnlock";
        public const string ArmingDto_DataContractName = "ArmingControlPoint";
        public const string DelayedUnlockDto_DataContractName = "DelayedUnlock";
        public const string DisarmingDto_DataContractName = "Disarming";
        public const string PreAlarmDto_DataContractName = "PreAlarmControlPoint";
        public const string TimeConfigurationDto_DataContractName = "TimeConfiguration";
        public const string TotalArmingDto_DataContractName = "TotalArming";
        public const string ExceptionPeriodDto_DataContractName = "ExceptionPeriod";
        public const string TimePeriodDto_DataContractName = "TimePeriod";
        public const string TimeTableExceptionDto_DataContractName = "TimeTableException";
        public const string TimeTableUseSpecialDayCalenderDto_DataContractName = "TimeTableUseSpecialDayCalender";
        public const string SecurityLevelShiftDto_DataContractName = "SecurityLevelShift";
        public const string SecurityLevelTimeTableExceptionDto_DataContractName = "SecurityLevelTimeTableException";
        public const string SecurityLevelTimeTableUseSpecialDayCalenderDto_DataContractName = "SecurityLevelTimeTableUseSpecialDayCalender";
        public const string GatewayCOMSetupDto_DataContractName = "GatewayCOMSetup";
    }
}
