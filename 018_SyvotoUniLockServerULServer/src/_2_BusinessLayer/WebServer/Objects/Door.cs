/*
 * Extends DoorInfo's per-door summary with the full diagnostics of one polled control point for
 * the web server. These cover timestamps, log and key counts with their maxima, door open time,
 * security-level settings, keypad presence, software version and DAS status, plus checksums and
 * eight input and eight output ports. Scalar values pass through WebUtils.SetValidString. Dates go
 * through GetDateTime, which turns DateTime.MinValue into an empty string and formats any other
 * value with FormatUtils.FormatTime_YMD_HMS. The parameterless constructor fills each member with
 * an empty string or a default object, so a placeholder door has the same shape as a real one.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System;
    using System.Runtime.Serialization;

    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.PollerClientCommunication;
    using Common.Types.Web;

    using SharedLibrary.Formatting;

    /// <summary>
    /// The data contract serializer writes the inherited DoorInfo members before these. The Order
    /// values here therefore only rank the Door members among themselves, even where their numbers
    /// overlap the base ones.
    /// </summary>
    [DataContract(Name = @"Door", Namespace = "")]
    public class Door : DoorInfo
    {
        /// <summary>
        /// Implicitly runs DoorInfo's parameterless constructor, so the inherited members also get
        /// placeholders. The port lists come out as eight numbered empty ports each.
        /// </summary>
        public Door()
        {
            this.GoneOnline = string.Empty;
            this.CheckTime = string.Empty;
            this.NumberOfLogs = string.Empty;
            this.MaxNumberOfLogs = string.Empty;
            this.NumberOfKeys = string.Empty;
            this.MaxNumberOfKeys = string.Empty;
            this.DoorOpenTime = string.Empty;
            this.SecurityLevelTimeTable = string.Empty;
            this.PinCodeKeyPadExists = string.Empty;
            this.Software = string.Empty;
            this.Time = string.Empty;
            this.DasStatus = new DASStatus();
            this.SecurityLevel = new SecurityLevel();
            this.CheckSums = new CheckSums();
            this.OutputPorts = new IOOutputPorts();
            this.InputPorts = new InputPorts();
            this.Updated = string.Empty;
        }

        public Door(PLControlPoint cp, PLLocality lc, bool pollingActiveOfAllTimePolledLocalitys)
            : base(cp, lc, pollingActiveOfAllTimePolledLocalitys)
        {
            // ToLocalTime is skipped for MinValue so the value stays exactly MinValue and
            // GetDateTime blanks it. Converting it in a zone east of UTC would shift it forward,
            // and a year-0001 timestamp would be printed instead of an empty string.
            this.GoneOnline = WebUtils.SetValidString(this.GetDateTime(cp.LastExplicitStatusChange == DateTime.MinValue ? DateTime.MinValue : cp.LastExplicitStatusChange.ToLocalTime()));
            // The remaining timestamps are formatted as stored, with no local-time conversion.
            this.CheckTime = WebUtils.SetValidString(this.GetDateTime(cp.LastUpdateControlPointCheck));
            this.NumberOfLogs =WebUtils.SetValidString(cp.LogCount);
            this.MaxNumberOfLogs = WebUtils.SetValidString(cp.LogCountMax);
            this.NumberOfKeys = WebUtils.SetValidString(cp.KeyCount);
            this.MaxNumberOfKeys = WebUtils.SetValidString(cp.KeyCountMax);
            this.DoorOpenTime = WebUtils.SetValidString(cp.DoorOpenTime);
            this.SecurityLevelTimeTable = WebUtils.SetValidString(cp.SecurityLevelTable);
            // Keypad presence is normalised by GetPinCodeKeyPadExists before the usual string
            // check.
            this.PinCodeKeyPadExists = WebUtils.SetValidString(this.GetPinCodeKeyPadExists(cp.PinCodeKeypadPresent));
            this.Software = WebUtils.SetValidString(cp.Software);
            this.Time = WebUtils.SetValidString(this.GetDateTime(cp.ControlPointLocalTime));
            // The nested objects are built from the same control point. The port lists read only
            // its first eight output and input ports.
            this.DasStatus = new DASStatus(cp.DASStatus);
            this.SecurityLevel = new SecurityLevel(cp.SecLevelDefault, cp.CurrentSecurityLevel);
            this.CheckSums = new CheckSums(cp);
            this.OutputPorts = new IOOutputPorts(cp.OutputPorts);
            this.InputPorts = new InputPorts(cp.InputPorts);
            this.Updated = WebUtils.SetValidString(this.GetDateTime(cp.LastUpdateIOPorts));
        }

        /// <summary>
        /// Maps ja to true and nej to false, ignoring case, and returns any other text unchanged.
        /// Null or empty input yields an empty string. For example, JA gives true, while yes stays
        /// yes.
        /// </summary>
        private string GetPinCodeKeyPadExists(string pincodeKeypadPresent)
        {
            if (string.IsNullOrEmpty(pincodeKeypadPresent))
            {
                return string.Empty;
            }

            string result = pincodeKeypadPresent;

            switch (pincodeKeypadPresent.ToLower())
            {
                case "ja":
                    result = "true";
                    break;
                case "nej":
                    result = "false";
                    break;
                default:
                    break;
            }

            return result;
        }

        [DataMember(Name = @"GoneOnline", Order = 4)]
        public string GoneOnline { get; set; }

        [DataMember(Name = @"CheckTime", Order = 5)]
        public string CheckTime { get; set; }

        [DataMember(Name = @"NumberOfLogs", Order = 6)]
        public string NumberOfLogs { get; set; }

        [DataMember(Name = @"MaxNumberOfLogs", Order = 7)]
        public string MaxNumberOfLogs { get; set; }

        [DataMember(Name = @"NumberOfKeys", Order = 8)]
        public string NumberOfKeys { get; set; }

        [DataMember(Name = @"MaxNumberOfKeys", Order = 9)]
        public string MaxNumberOfKeys { get; set; }

        [DataMember(Name = @"DoorOpenTime", Order = 10)]
        public string DoorOpenTime { get; set; }

        [DataMember(Name = @"SecurityLevelTimeTable", Order = 11)]
        public string SecurityLevelTimeTable { get; set; }

        [DataMember(Name = @"PinCodeKeyPadExists", Order = 12)]
        public string PinCodeKeyPadExists { get; set; }

        [DataMember(Name = @"Software", Order = 13)]
        public string Software { get; set; }

        [DataMember(Name = @"Time", Order = 14)]
        public string Time { get; set; }

        [DataMember(Name = @"DasStatus", Order = 16)]
        public DASStatus DasStatus { get; set; }

        [DataMember(Name = @"SecurityLevel", Order = 17)]
        public SecurityLevel SecurityLevel { get; set; }

        [DataMember(Name = @"CheckSums", Order = 18)]
        public CheckSums CheckSums { get; set; }

        [DataMember(Name = @"OutputPorts", Order = 19)]
        public IOOutputPorts OutputPorts { get; set; }

        [DataMember(Name = @"InputPorts", Order = 20)]
        public InputPorts InputPorts { get; set; }

        [DataMember(Name = @"Updated", Order = 21)]
        public string Updated { get; set; }

        /// <summary>
        /// Only the exact MinValue counts as no date. Any other value, however early, is formatted.
        /// </summary>
        private string GetDateTime(DateTime dateTime)
        {
            string result = string.Empty;

            if (dateTime != DateTime.MinValue)
            {
                result = FormatUtils.FormatTime_YMD_HMS(dateTime);
            }

            return result;
        }
    }
}
