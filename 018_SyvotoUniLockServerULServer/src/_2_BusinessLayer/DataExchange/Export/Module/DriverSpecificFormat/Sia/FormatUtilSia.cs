/*
 * Turns one polling log entry into the text pieces of an SIA-style alarm report and joins them.
 * FormatData is the only member here that calls the others. It concatenates the account number,
 * the literal "|N", a two-letter event code from GetDataCode, a hex address from GetAddressField
 * and a starred text block from GetAdditionalData. All three lookups switch on the same LogNumber,
 * so an event is fully reported only when it appears in all three switches. FormatTimestamp and
 * FormatTokenAndSequence build further message parts separately. The class keeps no state, so the
 * methods can be called in any order and from any thread.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{
    using global::System;
    using global::System.Globalization;
    using global::Syvoto.UniLock.Common.Types;
    using global::Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using global::Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using global::Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
    using global::Syvoto.SharedLibrary.Conversion;
    /// <summary>
    /// Static, stateless helper: every method works only from its arguments and the private
    /// constant code table below.
    /// </summary>
    public static class FormatUtilSia
    {
        #region constants
        
        /// <summary>
        /// Two-letter event codes, sorted alphabetically by name. GetDataCode returns them by name,
        /// so changing a value here changes the code sent for every log number mapped to that
        /// constant.
        /// </summary>
        private const string Abort = "AB";
        private const string AccessClosed = "DC";
        private const string AccessDenied = "DD";
        private const string AccessDeniedDoorSecured = "DZ";
        private const string AccessDeniedInterlock = "DW";
        private const string AccessDeniedPassback = "DI";
        private const string AccessDeniedUnauthorizedArmingState = "DQ";
        private const string AccessDeniedUnauthorizedEntryLevel = "DV";
        private const string AccessDeniedUnauthorizedTime = "DP";
        private const string AccessGranted = "DG";
        private const string AccessLockout = "DK";
        private const string AccessOpen = "DO";
        private const string AccessTrouble = "DT";
        private const string AcRestoral = "AR";
        private const string ActivityResumed = "NS";
        private const string AcTrouble = "AT";
        private const string AlarmPanelSubstitution = "AA";
        private const string AllPointsTested = "TC";
        private const string AnalogRestoral = "AN";
        private const string AnalogService = "AS";
        private const string AreaWatchEnd = "TZ";
        private const string AreaWatchStart = "TW";
        private const string AutomaticClosingArea = "CA";
        private const string AutomaticClosing = "CP";
        private const string AutomaticOpening = "OA";
        private const string AutomaticTest = "RP";
        private const string BellFault = "YA";
        private const string BellRestored = "YH";
        private const string BurglaryAlarm = "BA";
        private const string BurglaryAlarmCrossPoint = "BM";
        private const string BurglaryAlarmRestore = "BH";
        private const string BurglaryBypass = "BB";
        private const string BurglaryCancel = "BC";
        private const string BurglaryRestoral = "BR";
        private const string BurglarySupervisory = "BS";
        private const string BurglaryTest = "BX";
        private const string BurglaryTrouble = "BT";
        private const string BurglaryTroubleRestore = "BJ";
        private const string BurglaryUnbypass = "BU";
        private const string BurglaryVerified = "BV";
        private const string BusySeconds = "YB";

        private const string CancelReport = "OC";
        private const string CardAssigned = "DA";
        private const string CardDeleted = "DB";
        private const string ChangeOfState = "SC";
        private const string CloseArea = "CG";
        private const string ClosingDelinquent = "CD";
        private const string ClosingExtend = "CE";
        private const string ClosingKeySwitch = "CS";
        private const string ClosingReport = "CL";
        private const string CommandSent = "CO";
        private const string CommunicationsFail = "YC";
        private const string CommunicationsRestoral = "YK";
        private const string CommunicationsTrouble = "YS";
        private const string CustomFunctionExecuted = "CX";

        private const string DataLost = "RT";
        private const string DateChanged = "JD";
        private const string DealerID = "DU";
        private const string DiagnosticError = "YU";
        private const string DisarmFromAlarm = "OR";
        private const string DoorForced = "DF";
        private const string DoorForcedTrouble = "DJ";
        private const string DoorLeftOpen = "DN";
        private const string DoorLeftOpenAlarm = "DL";
        private const string DoorLeftOpenRestoral = "DH";
        private const string DoorLeftOpenTrouble = "DM";
        private const string DoorLocked = "DY";
        private const string DoorRestoral = "DR";
        private const string DoorStation = "DS";

        private const string EarlyClose = "CK";
        private const string EarlyOpen = "OK";
        private const string EarlyToOpenFromAlarm = "OH";
        private const string EmergencyAlarm = "QA";
        private const string EmergencyAlarmRestore = "QH";
        private const string EmergencyBypass = "QB";
        private const string EmergencyRestoral = "QR";
        private const string EmergencySupervisory = "QS";
        private const string EmergencyTrouble = "QT";
        private const string EmergencyTroubleRestore = "QJ";
        private const string EmergencyUnbypass = "QU";
        private const string EquipmentFailRestoral = "IR";
        private const string EquipmentFailureCondition = "IA";
        private const string ExitAlarm = "EA";
        private const string ExitError = "EE";
        private const string ExpansionDeviceMissing = "EM";
        private const string ExpansionDeviceTamper = "ES";
        private const string ExpansionMissingRestore = "EN";
        private const string ExpansionRestoral = "ER";
        private const string ExpansionTamperRestore = "EJ";
        private const string ExpansionTrouble = "ET";
        private const string ExternalDeviceCondition = "EX";
        private const string ExtraAccountReport = "XA";
        private const string ExtraPoint = "XE";
        private const string ExtraRfPoint = "XF";

        private const string FailToClose = "CI";
        private const string FailToOpen = "OI";
        private const string FailToTest = "XX";
        private const string FireAlarm = "FA";
        private const string FireAlarmCrossPoint = "FM";
        private const string FireAlarmRestore = "FH";
        private const string FireAlarmSilenced = "FL";
        private const string FireBypass = "FB";
        private const string FireCancel = "FC";
        private const string FireRestoral = "FR";
        private const string FireSupervisionRestore = "FV";
        private const string FireSupervisory = "FS";
        private const string FireSupervisoryTrouble = "FW";
        private const string FireSupervisoryTroubleRestore = "FQ";
        private const string FireTest = "FX";
        private const string FireTestBegin = "FI";
        private const string FireTestEnd = "FK";
        private const string FireTrouble = "FT";
        private const string FireTroubleRestore = "FJ";
        private const string FireUnbypass = "FU";
        private const string ForcedClosing = "CF";
        private const string ForcedPerimeterArm = "NF";
        private const string ForcedPoint = "XW";
        private const string FreezeAlarm = "ZA";
        private const string FreezeAlarmRestore = "ZH";
        private const string FreezeBypass = "ZB";
        private const string FreezeRestoral = "ZR";
        private const string FreezeSupervisory = "ZS";
        private const string FreezeTrouble = "ZT";
        private const string FreezeTroubleRestore = "ZJ";
        private const string FreezeUnbypass = "ZU";


        private const string GasAlarm = "GA";
        private const string GasAlarmRestore = "GH";
        private const string GasBypass = "GB";
        private const string GasRestoral = "GR";
        private const string GasSupervisory = "GS";
        private const string GasTest = "GX";
        private const string GasTrouble = "GT";
        private const string GasTroubleRestore = "GJ";
        private const string GasUnbypass = "GU";

        private const string HeatAlarm = "KA";
        private const string HeatAlarmRestore = "KH";
        private const string HeatBypass = "KB";
        private const string HeatRestoral = "KR";
        private const string HeatSupervisory = "KS";
        private const string HeatTrouble = "KT";
        private const string HeatTroubleRestore = "KJ";
        private const string HeatUnbypass = "KU";
        private const string HoldupAlarm = "HA";
        private const string HoldupAlarmRestore = "HH";
        private const string HoldupBypass = "HB";
        private const string HoldupRestoral = "HR";
        private const string HoldupSupervisory = "HS";
        private const string HoldupTrouble = "HT";
        private const string HoldupTroubleRestore = "HJ";
        private const string HoldupUnbypass = "HU";
        private const string HolidayChanged = "JH";

        private const string InvalidReport = "YN";

        private const string LatchkeyAlert = "JK";
        private const string LateClose = "CJ";
        private const string LateOpen = "OJ";
        private const string LateToClose = "OT";
        private const string LateToOpen = "CT";
        private const string LateToOpenFromAlarm = "OL";
        private const string ListenInBegin = "LF";
        private const string ListenInEnded = "LE";
        private const string LocalProgram = "LB";
        private const string LocalProgramDenied = "LD";
        private const string LocalProgramFail = "LU";
        private const string LocalProgrammingEnded = "LX";
        private const string LocalProgramSuccess = "LS";
        private const string LogOverflow = "JO";
        private const string LogThreshold = "JL";
        private const string LowReceivedSignalStrength = "XL";

        private const string ManualTest = "RX";
        private const string MedicalAlarm = "MA";
        private const string MedicalAlarmRestore = "MH";
        private const string MedicalBypass = "MB";
        private const string MedicalRestoral = "MR";
        private const string MedicalSupervisory = "MS";
        private const string MedicalTrouble = "MT";
        private const string MedicalTroubleRestore = "MJ";
        private const string MedicalUnbypass = "MU";
        private const string Message = "MI";
        private const string MissingAlarmCrossPoint = "XM";
        private const string MissingAlarmExitError = "EZ";
        private const string MissingAlarmRecentClosing = "CM";
        private const string MissingFireSupervision = "FZ";
        private const string MissingFireTrouble = "FY";
        private const string MissingSupervision = "BZ";

        private const string NetworkCondition = "NC";
        private const string NetworkFailure = "NT";
        private const string NetworkRestoral = "NR";
        private const string NoActivity = "NA";

        private const string OpenArea = "OG";
        private const string OpeningKeySwitch = "OS";
        private const string OpeningReport = "OP";
        private const string OutputStateRestore = "OV";
        private const string OutputStateTrouble = "OU";
        private const string OvercurrentRestore = "YJ";
        private const string OvercurrentTrouble = "YI";

        private const string PanicAlarm = "PA";
        private const string PanicAlarmRestore = "PH";
        private const string PanicBypass = "PB";
        private const string PanicRestoral = "PR";
        private const string PanicSupervisory = "PS";
        private const string PanicTrouble = "PT";
        private const string PanicTroubleRestore = "PJ";
        private const string PanicUnbypass = "PU";
        private const string ParameterChanged = "YG";
        private const string ParameterChecksumFail = "YF";
        private const string PerimeterArmed = "NL";
        private const string PerimeterArmedUserDefined = "NM";
        private const string PhoneLineRestoral = "LR";
        private const string PhoneLineTrouble = "LT";
        private const string PointClosing = "CZ";
        private const string PointOpening = "OZ";
        private const string PowerSupplyRestored = "YQ";
        private const string PowerSupplyTrouble = "YP";
        private const string PowerUp = "RR";
        private const string PrinterOffline = "VZ";
        private const string PrinterOnline = "VY";
        private const string PrinterPaperIn = "VI";
        private const string PrinterPaperOut = "VO";
        private const string PrinterRestore = "VR";
        private const string PrinterTest = "VX";
        private const string PrinterTrouble = "VT";

        private const string ReceiverLineCardRestored = "YE";
        private const string ReceiverLineCardTrouble = "YD";
        private const string RecentClosing = "CR";
        private const string RelayClose = "RC";
        private const string RelayOpen = "RO";
        private const string RemoteClosing = "CQ";
        private const string RemoteOpening = "OQ";
        private const string RemoteProgramBegin = "RB";
        private const string RemoteProgramDenied = "RD";
        private const string RemoteProgramFail = "RU";
        private const string RemoteProgrammerCallFailed = "RA";
        private const string RemoteProgramSuccess = "RS";
        private const string RemoteReset = "RN";
        private const string RequestToEnter = "DE";
        private const string RequestToExit = "DX";
        private const string RfInterference = "XQ";
        private const string RfInterferenceRestoral = "XH";
        private const string RfReceiverTamper = "XS";
        private const string RfReceiverTamperRestoral = "XJ";

        private const string ScheduleChanged = "JS";
        private const string ScheduleExecuted = "JR";
        private const string SensorReset = "XI";
        private const string ServiceCompleted = "YZ";
        private const string ServiceRequired = "YX";
        private const string SprinklerAlarm = "SA";
        private const string SprinklerAlarmRestore = "SH";
        private const string SprinklerBypass = "SB";
        private const string SprinklerRestoral = "SR";
        private const string SprinklerSupervisory = "SS";
        private const string SprinklerTrouble = "ST";
        private const string SprinklerTroubleRestore = "SJ";
        private const string SprinklerUnbypass = "SU";
        private const string StatusReport = "YY";
        private const string SwingerTrouble = "BD";
        private const string SwingerTroubleRestore = "BE";
        private const string SystemBatteryMissing = "YM";
        private const string SystemBatteryRestoral = "YR";
        private const string SystemBatteryTrouble = "YT";

        private const string TamperAlarm = "TA";
        private const string TamperAlarmRestore = "TH";
        private const string TamperBypass = "TB";
        private const string TamperRestoral = "TR";
        private const string TamperTrouble = "TT";
        private const string TamperTroubleRestore = "TJ";
        private const string TamperUnbypass = "TU";
        private const string TestEnd = "TE";
        private const string TestOffNormal = "RY";
        private const string TestReport = "TX";
        private const string TestStart = "TS";
        private const string TimeChanged = "JT";
        private const string TransmitterBatteryRestoral = "XR";
        private const string TransmitterBatteryTrouble = "XT";

        private const string Undefined = "UX";
        private const string UnknownMessage = "YO";
        private const string UntypedAlarmRestore = "UH";
        private const string UntypedMissingAlarm = "UZ";
        private const string UntypedMissingTrouble = "UY";
        private const string UntypedTroubleRestore = "UJ";
        private const string UntypedZoneAlarm = "UA";
        private const string UntypedZoneBypass = "UB";
        private const string UntypedZoneRestoral = "UR";
        private const string UntypedZoneSupervisory = "US";
        private const string UntypedZoneTrouble = "UT";
        private const string UntypedZoneUnbypass = "UU";
        private const string UnverifiedEventBurglary = "BG";
        private const string UnverifiedEventFire = "FG";
        private const string UnverifiedEventUntyped = "UG";
        private const string UserCodeAdded = "JY";
        private const string UserCodeChanged = "JV";
        private const string UserCodeDeleted = "JX";
        private const string UserCodeTamper = "JA";
        private const string UserLevelSet = "JZ";
        private const string UserOnPremises = "JP";

        private const string WalkTestPoint = "TP";
        private const string WasForceArmed = "CW";
        private const string WatchdogReset = "YW";
        private const string WaterAlarm = "WA";
        private const string WaterAlarmRestore = "WH";
        private const string WaterBypass = "WB";
        private const string WaterRestoral = "WR";
        private const string WaterSupervisory = "WS";
        private const string WaterTrouble = "WT";
        private const string WaterTroubleRestore = "WJ";
        private const string WaterUnbypass = "WU";
        
        #endregion

        /// <summary>
        /// Maps a log entry's LogNumber to one of the two-letter codes above. Several log numbers
        /// often share one code, and three door-lock events also look at the entry's security
        /// levels. A null entry, or a log number with no case, yields string.Empty. FormatData then
        /// writes nothing between "|N" and the address.
        /// </summary>
        public static string GetDataCode(dbLogEntry logEntry)
        {
            // A null entry skips the switch and falls through to the empty-string return at the
            // end, so callers never get an exception from this method for a null argument.
            if (logEntry != null)
            {
                // Each case returns at once, so there is no fall-through between groups. A log
                // number listed in two groups would be a compile error, which keeps the mapping
                // one-to-one from log number to code.
                switch (logEntry.LogNumber)
                {
                    case PollingLogNumber.AcRestored:
                        return AcRestoral;
                    case PollingLogNumber.AcFailure:
                        return AcTrouble;
                    // The auto-arm window start and end events all report the same code. The
                    // matching "Commenced" event is grouped further down with the opening code
                    // instead.
                    case PollingLogNumber.AutoArmWindowStarted:
                    case PollingLogNumber.AutoArmWindowEnded:
                    case PollingLogNumber.AutoArmWindowEndedPriorToTimeout:
                        return AutomaticClosingArea;
                    // Every arm-state request or change, including refused or failed ones, is
                    // reported with the same area code. The code alone therefore does not tell
                    // success from refusal; only the additional text does.
                    case PollingLogNumber.SetArmState:
                    case PollingLogNumber.SetArmStateAll:
                    case PollingLogNumber.ModifySpace:
                    case PollingLogNumber.SetArmStateFromExternalRelay:
                    case PollingLogNumber.SetArmStateRefusedSpaceObserverRuleEvaluation:
                    case PollingLogNumber.SetArmStateFailedOperatorAuthorized:
                    case PollingLogNumber.SetArmStateFromAnotherSpace:
                    case PollingLogNumber.SetArmStateTimedArmDelay:
                    case PollingLogNumber.RequestToSetArmState:
                        return CloseArea;
                    // Passback and interlock denials share the generic denied code here, even
                    // though dedicated passback and interlock constants exist in the table.
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_CardPin:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_Card:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_Pin:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_BA:
                    case PollingLogNumber.AccessDeniedDoorPassback:
                    case PollingLogNumber.AccessDeniedDoorInterlock:
                        return AccessDenied;
                    case PollingLogNumber.RequestToEnter:
                        return RequestToEnter;
                    // Biometric and card/PIN grants of both directions map to the granted code.
                    // AccessGranted_BA_Exit is handled separately below and AccessGranted_BA_Entry
                    // is here, so the two BA directions report different codes.
                    case PollingLogNumber.AccessGranted_Card_Entry:
                    case PollingLogNumber.AccessGranted_CardPin_Entry:
                    case PollingLogNumber.AccessGranted_Pin_Entry:
                    case PollingLogNumber.AccessGranted_Secured_Entry:
                    case PollingLogNumber.AccessGranted_BA_Entry:
                    case PollingLogNumber.AccessGranted_BioIdentification_Entry:
                    case PollingLogNumber.AccessGranted_Card_Exit:
                    case PollingLogNumber.AccessGranted_CardPin_Exit:
                    case PollingLogNumber.AccessGranted_Pin_Exit:
                    case PollingLogNumber.AccessGranted_Secured_Exit:
                    case PollingLogNumber.AccessGranted_BioIdentification_Exit:
                        return AccessGranted;
                    
                    case PollingLogNumber.DoorClosedFromOpen:
                        return DoorLeftOpenRestoral;
                    // All four forced-door variants (opening, opening ended, closing, sensor not
                    // verified) share one code. DoorForcedOpen is a separate log number mapped
                    // further down to its own code.
                    case PollingLogNumber.DoorForcedOpening:
                    case PollingLogNumber.DoorForcedOpeningEnded:
                    case PollingLogNumber.DoorForcedClosing:
                    case PollingLogNumber.DoorForcedSensorCouldNotBeVerified:
                        return AccessLockout;
                    case PollingLogNumber.DoorOpenedNormally:
                        return AccessOpen;
                    case PollingLogNumber.AccessDeniedDoorTimePeriod:
                        return AccessDeniedUnauthorizedTime;
                    case PollingLogNumber.AccessDeniedDoorEntryLevel:
                        return AccessDeniedUnauthorizedEntryLevel;
                    // Only the BA exit grant is reported as a request-to-exit; the BA entry grant
                    // above stays a plain access grant.
                    case PollingLogNumber.AccessGranted_BA_Exit:
                        return RequestToExit;
                    // Arming of a space, an expansion input entering arm state, the
                    // unavailable-enter-secure door state and operator locking all report the same
                    // locked code.
                    case PollingLogNumber.SpaceArmedImmediately:
                    case PollingLogNumber.SpaceArmedAfterExitDelay:
                    case PollingLogNumber.ExpansionDigitalInputEnterArmState:
                    case PollingLogNumber.DoorLUnavailableEnterSecure:
                    case PollingLogNumber.DoorLockedByOperator:
                        return DoorLocked;
                    case PollingLogNumber.FireRelayOutputOn:
                        return HoldupAlarm;
                    case PollingLogNumber.SpaceFaulted:
                    case PollingLogNumber.DoorFaulted:
                        return EquipmentFailureCondition;
                    case PollingLogNumber.PowerSuppliedOff:
                        return EquipmentFailRestoral;
                    case PollingLogNumber.UnauthorizedOperatorAccess_ByDevice:
                    case PollingLogNumber.UnauthorizedOperatorAccess_Bypass:
                        return UserCodeTamper;

                    // The three time-change sources are merged into one code, so the source is
                    // visible only in the additional text.
                    case PollingLogNumber.TimeChanged_ByHost:
                    case PollingLogNumber.TimeChanged_ByNetwork:
                    case PollingLogNumber.TimeChanged_ByBackOffice:
                        return TimeChanged;
                    
                    // Cancelled updates, download errors of every kind and verification failures
                    // all report one programming code. Only the two staging events below get the
                    // success code.
                    case PollingLogNumber.ProgramUpdateCancelled:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigImport:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfig:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorFirmware:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigExport:
                    case PollingLogNumber.ProgramUpdateVerificationFailure:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigDebug:
                        return LocalProgram;

                    case PollingLogNumber.ProgramUpdateStagedFirmware:
                    case PollingLogNumber.ProgramUpdateSuccessfullyStagedNewConfiguration:
                        return LocalProgramSuccess;

                    // Back-office mirror timeouts and the unacknowledged-alarm backlog action
                    // count as network conditions here, not as failures. Only connection and
                    // cluster communication losses map to the failure code below.
                    case PollingLogNumber.ConnectionAlarm:
                    case PollingLogNumber.UnacknowledgedAlarmCountReductionBacklogAction:
                    case PollingLogNumber.BackOfficeMirrorTimedOut:
                    case PollingLogNumber.BackOfficeMirrorQueueEvaluationTimeout:
                        return NetworkCondition;
                    // Restored back-office communication and the two "normal again" events share
                    // the restoral code with a normal connection.
                    case PollingLogNumber.ConnectionNormal:
                    case PollingLogNumber.BackOfficeMirrorCommunicationRestored:
                    case PollingLogNumber.SystemPerformanceNormalAgain:
                    case PollingLogNumber.MotionVideoSystemNormalAgain:
                        return NetworkRestoral;
                    case PollingLogNumber.ConnectionLost:
                    case PollingLogNumber.ClusterCommunicationTimeout:
                    case PollingLogNumber.ClusterCommunicationError:
                    case PollingLogNumber.ConnectionLost_Unknown:
                    case PollingLogNumber.ConnectionRejected:
                        return NetworkFailure;

                    // Every "Commenced" window event, for arming as well as disarming, reports the
                    // opening code. The ended-prior-to-timeout variants are split between the
                    // closing group above and the open-area group below.
                    case PollingLogNumber.AutoArmWindowCommenced:
                    case PollingLogNumber.AutoDisarmWindowCommenced:
                    case PollingLogNumber.EntryExitArmWindowCommenced:
                    case PollingLogNumber.EntryExitDisarmWindowCommenced:
                        return AutomaticOpening;
                    case PollingLogNumber.AutoDisarmWindowEnded:
                    case PollingLogNumber.AutoDisarmWindowEndedPriorToTimeout:
                    case PollingLogNumber.EntryExitArmWindowEnded:
                    case PollingLogNumber.EntryExitArmWindowEndedPriorToTimeout:
                    case PollingLogNumber.EntryExitDisarmWindowEnded:
                    case PollingLogNumber.EntryExitDisarmWindowEndedPriorToTimeout:
                    case PollingLogNumber.SpaceDisarmed:
                    case PollingLogNumber.ModifyControlPointsInSpace:
                        return OpenArea;
                    case PollingLogNumber.PowerOnInitialized:
                        return PowerUp;
                    case PollingLogNumber.DoorLeftOpenBeyondThreshold:
                        return DoorLeftOpenAlarm;
                    case PollingLogNumber.DoorForcedOpen:
                        return DoorForced;
                    // Example: SecurityLevel 40 with DoorCLockEngaged gives "DC"; any other level,
                    // 41 included, gives "DY".
                    case PollingLogNumber.DoorCLockEngaged:
                        return logEntry.SecurityLevel is 40
                                   ? AccessClosed
                                   : DoorLocked;
                    // Example: SecurityLevel 41 with DoorDLockEngaged gives "DC"; any other level,
                    // 40 included, gives "DY". It mirrors the C-lock case but with the other level
                    // value.
                    case PollingLogNumber.DoorDLockEngaged:
                        return logEntry.SecurityLevel is 41
                                   ? AccessClosed
                                   : DoorLocked;
                    // Unlike the two engaged cases, this checks the level before the change.
                    // Example: PreviousSecurityLevel 40 or 41 gives "DO"; any other previous level
                    // gives "DY" even though the lock was released.
                    case PollingLogNumber.DoorLockDisengaged:
                        return logEntry.PreviousSecurityLevel is 40u or 41u ? AccessOpen : DoorLocked;
                    // Every supplied-power-level event, including the alarm-restored variants,
                    // reports the same diagnostic code, so restoration is not told apart by code.
                    case PollingLogNumber.SuppliedPowerLevelNotNominal:
                    case PollingLogNumber.SuppliedPowerLevelNotNominal_AlmRestored:
                    case PollingLogNumber.DoorfeedbackWhilePowerLevelNotNominal:
                    case PollingLogNumber.DCLockedWhilePowerLevelNotNominal:
                    case PollingLogNumber.DCUnlockedWhilePowerLevelNotNominal:
                    case PollingLogNumber.DCShuntedWhilePowerLevelNotNominal:
                    case PollingLogNumber.DCShuntedWhilePowerLevelNotNominal_AlmRestored:
                        return DiagnosticError;
                }
            }
            // Reached for a null entry and for any LogNumber without a case. The empty string is
            // concatenated as is by FormatData.
            return string.Empty;
        }

        /// <summary>
        /// Returns the quoted identifier later passed to FormatTokenAndSequence. Only
        /// SiaMessageType.Dcs has its own token.
        /// </summary>
        public static string GetIdToken(SiaMessageType type)
        {
            switch (type)
            {
                // The default label is listed first, but C# picks cases by value, not position.
                // Every enum value other than Dcs, including undefined casts, returns the literal
                // text "NULL".
                default:
                    return "NULL";
                case SiaMessageType.Dcs:
                    return "SIA-DCS";
            }
        }

        /// <summary>
        /// Builds the address part of the report from the control point's LID for the listed door,
        /// space, access, arming, program and power events. It uses the fixed value 1 for two
        /// system events and 0 for everything else, including null entries. The number is then
        /// handed to ConvertUtil.ConvertToHexString.
        /// </summary>
        public static string GetAddressField(dbLogEntry logEntry)
        {
            // Starts at 0 so that unlisted events, null entries and entries without a
            // ControlPointLid all reach the conversion with a zero address rather than failing.
            var addressField = (uint)0;
            if (logEntry != null)
            {
                // These case lists must be kept in step with GetDataCode and GetAdditionalData by
                // hand. An event added only to GetDataCode gets a code but an address of 0 here.
                switch (logEntry.LogNumber)
                {
                    case PollingLogNumber.DoorOpenedNormally:
                    case PollingLogNumber.DoorCLockEngaged:
                    case PollingLogNumber.DoorDLockEngaged:
                    case PollingLogNumber.DoorLockDisengaged:
                    case PollingLogNumber.SpaceArmedImmediately:
                    case PollingLogNumber.SpaceArmedAfterExitDelay:
                    case PollingLogNumber.ExpansionDigitalInputEnterArmState:
                    case PollingLogNumber.DoorLUnavailableEnterSecure:
                    case PollingLogNumber.DoorLockedByOperator:
                    case PollingLogNumber.SpaceFaulted:
                    case PollingLogNumber.DoorFaulted:
                    case PollingLogNumber.PowerSuppliedOff:
                    case PollingLogNumber.AcRestored:
                    case PollingLogNumber.AcFailure:
                    case PollingLogNumber.PowerOnInitialized:
                    case PollingLogNumber.TimeChanged_ByHost:
                    case PollingLogNumber.TimeChanged_ByNetwork:
                    case PollingLogNumber.TimeChanged_ByBackOffice:
                    case PollingLogNumber.UnauthorizedOperatorAccess_ByDevice:
                    case PollingLogNumber.UnauthorizedOperatorAccess_Bypass:
                    case PollingLogNumber.AccessGranted_Card_Entry:
                    case PollingLogNumber.AccessGranted_Card_Exit:
                    case PollingLogNumber.AccessGranted_CardPin_Entry:
                    case PollingLogNumber.AccessGranted_CardPin_Exit:
                    case PollingLogNumber.AccessGranted_Pin_Entry:
                    case PollingLogNumber.AccessGranted_Pin_Exit:
                    case PollingLogNumber.AccessGranted_Secured_Entry:
                    case PollingLogNumber.AccessGranted_Secured_Exit:
                    case PollingLogNumber.AccessGranted_BA_Entry:
                    case PollingLogNumber.AccessGranted_BA_Exit:
                    case PollingLogNumber.AccessGranted_BioIdentification_Entry:
                    case PollingLogNumber.AccessGranted_BioIdentification_Exit:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_CardPin:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_Card:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_Pin:
                    case PollingLogNumber.AccessDeniedDoorUnauthorized_BA:
                    case PollingLogNumber.AccessDeniedDoorPassback:
                    case PollingLogNumber.AccessDeniedDoorInterlock:
                    case PollingLogNumber.RequestToEnter:
                    case PollingLogNumber.FireRelayOutputOn:
                    case PollingLogNumber.AccessDeniedDoorEntryLevel:
                    case PollingLogNumber.AccessDeniedDoorTimePeriod:
                    case PollingLogNumber.ProgramUpdateCancelled:
                    case PollingLogNumber.ProgramUpdateVerificationFailure:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigImport:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfig:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorFirmware:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigExport:
                    case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigDebug:
                    case PollingLogNumber.SetArmState:
                    case PollingLogNumber.SetArmStateAll:
                    case PollingLogNumber.ModifySpace:
                    case PollingLogNumber.SetArmStateFromExternalRelay:
                    case PollingLogNumber.SetArmStateRefusedSpaceObserverRuleEvaluation:
                    case PollingLogNumber.SetArmStateFailedOperatorAuthorized:
                    case PollingLogNumber.SetArmStateFromAnotherSpace:
                    case PollingLogNumber.SetArmStateTimedArmDelay:
                    case PollingLogNumber.AutoArmWindowStarted:
                    case PollingLogNumber.AutoArmWindowCommenced:
                    case PollingLogNumber.AutoArmWindowEnded:
                    case PollingLogNumber.AutoArmWindowEndedPriorToTimeout:
                    case PollingLogNumber.AutoDisarmWindowCommenced:
                    case PollingLogNumber.AutoDisarmWindowEnded:
                    case PollingLogNumber.AutoDisarmWindowEndedPriorToTimeout:
                    case PollingLogNumber.EntryExitArmWindowCommenced:
                    case PollingLogNumber.EntryExitArmWindowEnded:
                    case PollingLogNumber.EntryExitArmWindowEndedPriorToTimeout:
                    case PollingLogNumber.EntryExitDisarmWindowCommenced:
                    case PollingLogNumber.EntryExitDisarmWindowEnded:
                    case PollingLogNumber.EntryExitDisarmWindowEndedPriorToTimeout:
                    case PollingLogNumber.SpaceDisarmed:
                    case PollingLogNumber.RequestToSetArmState:
                    case PollingLogNumber.ModifyControlPointsInSpace:
                    case PollingLogNumber.DoorForcedOpening:
                    case PollingLogNumber.DoorForcedOpeningEnded:
                    case PollingLogNumber.DoorForcedClosing:
                    case PollingLogNumber.DoorForcedSensorCouldNotBeVerified:
                    case PollingLogNumber.DoorLeftOpenBeyondThreshold:
                    case PollingLogNumber.DoorClosedFromOpen:
                    case PollingLogNumber.DoorForcedOpen:
                    case PollingLogNumber.ProgramUpdateSuccessfullyStagedNewConfiguration:
                    case PollingLogNumber.ProgramUpdateStagedFirmware:
                    case PollingLogNumber.MotionVideoSystemNormalAgain:
                    // Connection events, BackOfficeMirrorCommunicationRestored,
                    // BackOfficeMirrorTimedOut and the power-level events are absent from this
                    // list, so they always get address 0. The queue-evaluation timeout and
                    // motion-video events listed here use the control point LID.
                    case PollingLogNumber.BackOfficeMirrorQueueEvaluationTimeout:
                    {
                        // A missing LID is not an error: the address silently stays 0 for that
                        // event. Example: LID 26 is converted from 26, a null LID from 0.
                        if (logEntry.ControlPointLid.HasValue)
                        {
                            addressField = logEntry.ControlPointLid.Value;
                        }

                        break;
                    }
                    // These two system-wide events carry no control point, so a fixed address of 1
                    // is used instead of 0 to set them apart from unaddressed events.
                    case PollingLogNumber.SystemPerformanceNormalAgain:
                    case PollingLogNumber.UnacknowledgedAlarmCountReductionBacklogAction:
                        addressField = 1u;
                        break;
                }
            }

            // The conversion is asked for an uppercase hex string with no spacing or separator and
            // a minimum length of 4. The code and address are joined in FormatData with nothing
            // between them, so the width of this field matters to anything that splits the two.
            return ConvertUtil.ConvertToHexString(addressField, spacing: 0, separator: string.Empty, upperCase: true, minLength: 4);
        }

        /// <summary>
        /// Builds the starred free-text part of the report. The log text and info from
        /// LogEntryFormatter are always included. The object name is chosen by event group: control
        /// point, locality, operator, or none. A second name is appended only for some groups.
        /// eventOriginator is consulted only in the first group; null entries and unlisted events
        /// give an empty string.
        /// </summary>
        public static string GetAdditionalData(SiaEventOriginator eventOriginator, dbLogEntry logEntry)
        {
            if (logEntry != null)
            {
                // The groups here do not match the groups in GetAddressField exactly. For example,
                // DoorDLockEngaged and AccessGranted_BA_Entry sit in the second group, while
                // DoorCLockEngaged and AccessGranted_BA_Exit sit in the first. Moving a log number
                // between groups changes which names appear in the text.
                switch (logEntry.LogNumber)
                {
                        case PollingLogNumber.DoorCLockEngaged:
                        case PollingLogNumber.DoorLockDisengaged:
                        case PollingLogNumber.SpaceArmedImmediately:
                        case PollingLogNumber.SpaceArmedAfterExitDelay:
                        case PollingLogNumber.ExpansionDigitalInputEnterArmState:
                        case PollingLogNumber.DoorLUnavailableEnterSecure:
                        case PollingLogNumber.UnauthorizedOperatorAccess_ByDevice:
                        case PollingLogNumber.UnauthorizedOperatorAccess_Bypass:
                        case PollingLogNumber.AccessGranted_Card_Entry:
                        case PollingLogNumber.AccessGranted_Card_Exit:
                        case PollingLogNumber.AccessGranted_CardPin_Entry:
                        case PollingLogNumber.AccessGranted_CardPin_Exit:
                        case PollingLogNumber.AccessGranted_Pin_Entry:
                        case PollingLogNumber.AccessGranted_Pin_Exit:
                        case PollingLogNumber.AccessGranted_Secured_Entry:
                        case PollingLogNumber.AccessGranted_Secured_Exit:
                        case PollingLogNumber.AccessGranted_BA_Exit:
                        case PollingLogNumber.AccessGranted_BioIdentification_Entry:
                        case PollingLogNumber.AccessGranted_BioIdentification_Exit:
                        case PollingLogNumber.AccessDeniedDoorUnauthorized_CardPin:
                        case PollingLogNumber.AccessDeniedDoorUnauthorized_Card:
                        case PollingLogNumber.AccessDeniedDoorUnauthorized_Pin:
                        case PollingLogNumber.AccessDeniedDoorUnauthorized_BA:
                        case PollingLogNumber.AccessDeniedDoorPassback:
                        case PollingLogNumber.AccessDeniedDoorInterlock:
                        case PollingLogNumber.FireRelayOutputOn:
                        case PollingLogNumber.AccessDeniedDoorEntryLevel:
                        case PollingLogNumber.AccessDeniedDoorTimePeriod:
                        case PollingLogNumber.SetArmState:
                        case PollingLogNumber.SetArmStateAll:
                        case PollingLogNumber.ModifySpace:
                        case PollingLogNumber.SetArmStateFromExternalRelay:
                        case PollingLogNumber.SetArmStateRefusedSpaceObserverRuleEvaluation:
                        case PollingLogNumber.SetArmStateFailedOperatorAuthorized:
                        case PollingLogNumber.SetArmStateFromAnotherSpace:
                        case PollingLogNumber.SetArmStateTimedArmDelay:
                        case PollingLogNumber.AutoArmWindowStarted:
                        case PollingLogNumber.AutoArmWindowCommenced:
                        case PollingLogNumber.AutoArmWindowEnded:
                        case PollingLogNumber.AutoArmWindowEndedPriorToTimeout:
                        case PollingLogNumber.AutoDisarmWindowCommenced:
                        case PollingLogNumber.AutoDisarmWindowEnded:
                        case PollingLogNumber.AutoDisarmWindowEndedPriorToTimeout:
                        case PollingLogNumber.EntryExitArmWindowCommenced:
                        case PollingLogNumber.EntryExitArmWindowEnded:
                        case PollingLogNumber.EntryExitArmWindowEndedPriorToTimeout:
                        case PollingLogNumber.EntryExitDisarmWindowCommenced:
                        case PollingLogNumber.EntryExitDisarmWindowEnded:
                        case PollingLogNumber.EntryExitDisarmWindowEndedPriorToTimeout:
                        case PollingLogNumber.SpaceDisarmed:
                        case PollingLogNumber.RequestToSetArmState:
                        case PollingLogNumber.ModifyControlPointsInSpace:
                        case PollingLogNumber.DoorForcedOpening:
                        case PollingLogNumber.DoorForcedOpeningEnded:
                        case PollingLogNumber.DoorForcedClosing:
                        case PollingLogNumber.DoorForcedSensorCouldNotBeVerified:
                        case PollingLogNumber.DoorLeftOpenBeyondThreshold:
                        case PollingLogNumber.DoorForcedOpen:
                        case PollingLogNumber.ProgramUpdateVerificationFailure:
                        case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigImport:
                        case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfig:
                        case PollingLogNumber.ProgramUpdateSeekDownloadErrorFirmware:
                        case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigExport:
                        case PollingLogNumber.ProgramUpdateSeekDownloadErrorConfigDebug:
                        case PollingLogNumber.ProgramUpdateCancelled:
                        case PollingLogNumber.ProgramUpdateSuccessfullyStagedNewConfiguration:
                        case PollingLogNumber.ProgramUpdateStagedFirmware:
                        {
                            // Only when the originator is Controlpoint is the entry's PersonName
                            // appended after the text. For every other originator the same call is
                            // made with an empty name, which GetAdditionalDataFormat drops.
                            // Example: with a Controlpoint originator the result ends in ": " plus
                            // the person name.
                            return eventOriginator is SiaEventOriginator.Controlpoint
                                       ? GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.ControlPointName), logEntry.PersonName)
                                       : GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.ControlPointName), "");
                        }

                        // This group uses the control point name but never appends a person or
                        // operator, whatever the originator is.
                        case PollingLogNumber.AccessGranted_BA_Entry:
                        case PollingLogNumber.DoorDLockEngaged:
                        case PollingLogNumber.DoorOpenedNormally:
                        case PollingLogNumber.DoorClosedFromOpen:
                        case PollingLogNumber.AcRestored:
                        case PollingLogNumber.AcFailure:
                        case PollingLogNumber.PowerSuppliedOff:
                        case PollingLogNumber.PowerOnInitialized:
                        case PollingLogNumber.SpaceFaulted:
                        case PollingLogNumber.DoorFaulted:
                        case PollingLogNumber.TimeChanged_ByHost:
                        case PollingLogNumber.TimeChanged_ByNetwork:
                        case PollingLogNumber.TimeChanged_ByBackOffice:
                        {
                            // GetObjectName turns a null or empty control point name into "?", so
                            // the result always starts with a name prefix, for example "*?: text -
                            // info*" when no name is stored.
                            return GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.ControlPointName), "");
                        }

                        // Connection events are labelled with the locality rather than a control
                        // point, matching their address of 0 in GetAddressField.
                        case PollingLogNumber.ConnectionLost:
                        case PollingLogNumber.ConnectionNormal:
                        case PollingLogNumber.ConnectionLost_Unknown:
                        case PollingLogNumber.ConnectionRejected:
                        case PollingLogNumber.ConnectionAlarm:
                        {
                            return GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.LocalityName), "");
                        }

                        // Back-office and system performance events are labelled with the operator
                        // name as the object; a missing operator name becomes "?".
                        case PollingLogNumber.BackOfficeMirrorCommunicationRestored:
                        case PollingLogNumber.BackOfficeMirrorTimedOut:
                        case PollingLogNumber.SystemPerformanceNormalAgain:
                        case PollingLogNumber.UnacknowledgedAlarmCountReductionBacklogAction:
                        case PollingLogNumber.MotionVideoSystemNormalAgain:
                        case PollingLogNumber.BackOfficeMirrorQueueEvaluationTimeout:
                        {
                            return GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.OperatorName), "");
                        }

                        // Request-to-enter and operator locking name the control point first and
                        // append the operator name. The operator name is passed raw, so an empty
                        // one adds nothing rather than "?".
                        case PollingLogNumber.RequestToEnter:
                        case PollingLogNumber.DoorLockedByOperator:
                        {
                            return GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), GetObjectName(logEntry.ControlPointName), logEntry.OperatorName);
                        }

                        // Power-level events pass empty names on purpose: GetAdditionalDataFormat
                        // then adds no prefix or suffix, giving just "*text - info*".
                        case PollingLogNumber.SuppliedPowerLevelNotNominal:
                        case PollingLogNumber.SuppliedPowerLevelNotNominal_AlmRestored:
                        case PollingLogNumber.DoorfeedbackWhilePowerLevelNotNominal:
                        case PollingLogNumber.DCLockedWhilePowerLevelNotNominal:
                        case PollingLogNumber.DCUnlockedWhilePowerLevelNotNominal:
                        case PollingLogNumber.DCShuntedWhilePowerLevelNotNominal:
                        case PollingLogNumber.DCShuntedWhilePowerLevelNotNominal_AlmRestored:
                        {
                            return GetAdditionalDataFormat(LogEntryFormatter.LogTextFromLog(logEntry, false), LogEntryFormatter.GetInfoFromLog(logEntry), "", "");
                        }
                }
            }

            // Reached for a null entry and for unlisted events, such as ClusterCommunicationError,
            // that GetDataCode does map. Those produce a report with no text block.
            return string.Empty;
        }

        /// <summary>
        /// Formats the account as "#" followed by uppercase hex, padded to at least three digits.
        /// Examples: 5 gives "#005", 6699 gives "#1A2B", and 0 gives "#0" rather than "#000". A
        /// negative long is written by X3 as its 16-digit two's-complement hex, for example -1
        /// gives "#FFFFFFFFFFFFFFFF".
        /// </summary>
        public static string FormatAccountNumber(long accountNumber = 0)
        {
            // Zero is special-cased, so the default argument and an unset account both produce the
            // short "#0" form.
            return accountNumber != 0
                ? string.Format("#{0:X3}", accountNumber)
                : "#0";
        }

        /// <summary>
        /// Writes the time in UTC as a leading underscore, then time, then comma, then
        /// month-day-year, for example "_14:05:09," followed by the date in MM-dd-yyyy form.
        /// </summary>
        public static string FormatTimestamp(DateTime timestamp)
        {
            // ToUniversalTime treats a DateTimeKind.Unspecified value as local time and leaves a
            // Utc value unchanged, so callers must pass a value whose Kind is correct. The
            // invariant culture keeps the ':' time separator and the digits fixed regardless of
            // server locale.
            return timestamp.ToUniversalTime()
                            .ToString("_HH:mm:ss,MM-dd-yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Produces the quoted identifier followed by the sequence number, with an asterisk inside
        /// the quotes when encryption is on.
        /// </summary>
        public static string FormatTokenAndSequence(bool useEncryption, string idToken, uint sequenceNumber)
        {
            // Example: (true, "SIA-DCS", 7) gives "\"*SIA-DCS\"0007", and (false, "NULL", 42)
            // gives "\"NULL\"0042". D4 is only a minimum width, so 12345 is written as five digits
            // and is not truncated.
            return string.Format("\"{0}{1}\"{2:D4}", useEncryption ? "*" : string.Empty, idToken, sequenceNumber); 
        }

        /// <summary>
        /// Joins the data part of one report in a fixed order. Because the code and address have no
        /// separator between them, an unmapped event (empty code) moves the address up directly
        /// after "|N".
        /// </summary>
        public static string FormatData(long accountNumber, SiaEventOriginator eventOriginator, dbLogEntry logEntry)
        {
            // Example: account 42 and an AcFailure entry with ControlPointLid 5 give "#02A|NAT",
            // then the converted address of 5, then "*name: text - info*". A null entry still
            // gives "#02A|N" plus the address for 0 and no text block.
            return FormatAccountNumber(accountNumber) + "|N" + GetDataCode(logEntry) + GetAddressField(logEntry) + GetAdditionalData(eventOriginator, logEntry);
        }

        /// <summary>
        /// Wraps the log text and info in asterisks, with optional names before and after. The
        /// optional defaults let callers omit either name; both are skipped when null or empty.
        /// </summary>
        private static string GetAdditionalDataFormat(string text, string info, string objectName = "", string additionalObjectName = "")
        {
            // String concatenation treats null as empty, so a null text or info still produces the
            // " - " separator, for example " - info".
            var additionalData = text + " - " + info;
            // Example: text "Door opened", info "Main", objectName "Door 1" gives "Door 1: Door
            // opened - Main" at this point.
            if (!string.IsNullOrEmpty(objectName))
            {
                additionalData = objectName + ": " + additionalData;
            }

            // Continuing the example with additionalObjectName "Operator1" gives "Door 1: Door
            // opened - Main: Operator1".
            if (!string.IsNullOrEmpty(additionalObjectName))
            {
                additionalData = additionalData + ": " + additionalObjectName;
            }

            // The surrounding asterisks mark the start and end of the free text. The final example
            // result is "*Door 1: Door opened - Main: Operator1*". Any asterisk already inside the
            // names or text is not escaped.
            return "*" + additionalData + "*";
        }

        /// <summary>
        /// Replaces a missing name with "?" so that the prefix added in GetAdditionalDataFormat is
        /// never silently dropped for groups that expect an object. Only the group that passes ""
        /// directly avoids the prefix.
        /// </summary>
        private static string GetObjectName(string objectName)
        {
            return !string.IsNullOrEmpty(objectName) ? objectName : "?";
        }
    }
}
