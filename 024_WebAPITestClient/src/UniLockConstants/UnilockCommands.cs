/*
 * Holds string constants for a Unilock client in three groups: lowercase command names, SignalR
 * hub method names, and relative REST endpoint paths. Each value is a compile-time constant, so a
 * change here changes every call or request that uses it. The SignalR names are grouped by comment
 * into area hub, operation, setup and log calls. The endpoint paths are grouped by their second
 * segment into operation, setup and logging routes.
 */
namespace WebAPITestClient.UniLockConstants
{
    /// <summary>
    /// Command names are all-lowercase tokens, unlike the PascalCase SignalR method names below.
    /// </summary>
    internal static class Commands
    {
        public const string DASArmingTimeOverride = "dasarmingtimeoverride";
        public const string DASArm = "dasarm";
        public const string DASDisarm = "dasdisarm";
        public const string UnlockThenLock = "unlockthenlock";
    }

    // Signal R Method Calls
    internal static class SignalRMethods
    {
        // AreaHub
        public const string AreaHubSubscribeAllAreas = "Subscribe" + "All" + "Areas";
        /// <summary>
        /// The constant just above joins three literals into the single name "SubscribeAllAreas" at
        /// compile time. Each area call comes as a singular and a plural name, for one area or
        /// several.
        /// </summary>
        public const string AreaHubSubscribeAreaMultiple = "SubscribeAreas";
        public const string AreaHubSubscribeArea = "SubscribeArea";
        public const string AreaHubUnsubscribeAreas = "UnsubscribeAreas";
        public const string AreaHubUnsubscribeArea = "UnsubscribeArea";

        // Operation
        public const string OperationSubscribeControlpoint = "SubscribeChangesControlPoint";
        /// <summary>
        /// Holds the same string as SetupSubscribeControlPoint; the two constants are separate, so
        /// editing one does not change the other.
        /// </summary>
        public const string OperationSubscribeControlpointMultiple = "SubscribeChangesControlPoints";
        public const string OperationSubscribeGateway = "SubscribeChangesGateway";
        /// <summary>
        /// Holds the same string as SetupSubscribeGateway, kept as a separate constant.
        /// </summary>
        public const string OperationSubscribeGatewayMultiple = "SubscribeChangesGateways";
        public const string OperationSubscribeGatewayConnector = "SubscribeChangesGatewayConnector";
        public const string OperationSubscribeGatewayConnectorMultiple = "SubscribeChangesGatewayConnectors";
        /// <summary>
        /// A single singular and plural unsubscribe pair serves every operation subscription above,
        /// whatever the resource kind.
        /// </summary>
        public const string OperationUnsubscribe = "UnsubscribeChange";
        public const string OperationUnsubscribeMultiple = "UnsubscribeChanges";

        // Setup
        public const string SetupSubscribeArea = "SubscribeChangesAreas";
        /// <summary>
        /// Setup subscribe names all follow "SubscribeChanges" plus a plural resource name.
        /// </summary>
        public const string SetupSubscribeControlPoint = "SubscribeChangesControlPoints";
        public const string SetupSubscribeDASGroup = "SubscribeChangesDASGroups";
        public const string SetupSubscribeGateway = "SubscribeChangesGateways";
        public const string SetupSubscribePerson = "SubscribeChangesPersons";
        public const string SetupSubscribePersonGroup = "SubscribeChangesPersonGroups";
        public const string SetupSubscribeSecurityLevelTimeTable = "SubscribeChangesSecurityLevelTimeTables";
        public const string SetupSubscribeSharedException = "SubscribeChangesSharedExceptionPeriods";
        public const string SetupSubscribeTimeTable = "SubscribeChangesTimeTables";
        public const string SetupSubscribeOperator = "SubscribeChangesOperators";

        /// <summary>
        /// Each setup unsubscribe name matches a subscribe name above with "Unsubscribe" in place
        /// of "Subscribe".
        /// </summary>
        public const string SetupUnsubscribeArea = "UnsubscribeChangesAreas";
        public const string SetupUnsubscribeControlPoint = "UnsubscribeChangesControlPoints";
        public const string SetupUnsubscribeDASGroup = "UnsubscribeChangesDASGroups";
        public const string SetupUnsubscribeGateway = "UnsubscribeChangesGateways";
        public const string SetupUnsubscribePerson = "UnsubscribeChangesPersons";
        public const string SetupUnsubscribePersonGroup = "UnsubscribeChangesPersonGroups";
        public const string SetupUnsubscribeSecurityLevelTimeTable = "UnsubscribeChangesSecurityLevelTimeTables";
        public const string SetupUnsubscribeSharedException = "UnsubscribeChangesSharedExceptionPeriods";
        public const string SetupUnsubscribeTimeTable = "UnsubscribeChangesTimeTables";
        public const string SetupUnsubscribeOperator = "UnsubscribeChangesOperators";

        /// <summary>
        /// Log method names come in subscribe and unsubscribe pairs, one pair per log or alarm
        /// stream.
        /// </summary>
        public const string LogUnsubscribeLogsAlarm = "UnsubscribeAlarms";
        public const string LogSubscribeLogsAlarm = "SubscribeAlarms";
        /// <summary>
        /// The "AlarmReset" constants map to hub names ending in "AlarmsCleared", not "Reset".
        /// </summary>
        public const string LogUnsubscribeLogsAlarmReset = "UnsubscribeAlarmsCleared";
        public const string LogSubscribeLogsAlarmReset = "SubscribeAlarmsCleared";
        public const string LogSubscribeLog = "SubscribeLog";
        public const string LogUnsubscribeLog = "UnsubscribeLog";
        public const string LogSubscribeLogs = "SubscribeLogs";
        public const string LogUnsubscribeLogs = "UnsubscribeLogs";
        public const string LogSubscribeInfoLogs = "SubscribeInfoLogs";
        public const string LogUnsubscribeInfoLogs = "UnsubscribeInfoLogs";
        public const string LogSubscribeControlPointLogs = "SubscribeControlPointLogs";
        public const string LogUnsubscribeControlPointLogs = "UnsubscribeControlPointLogs";
        public const string LogSubscribeSystemLogs = "SubscribeSystemLogs";
        public const string LogUnsubscribeSystemLogs = "UnsubscribeSystemLogs";
        public const string LogSubscribeOperatorLogs = "SubscribeOperatorLogs";
        public const string LogUnsubscribeOperatorLogs = "UnsubscribeOperatorLogs";

        /// <summary>
        /// The bare name "Unsubscribe" carries no resource or log kind.
        /// </summary>
        public const string UnsubscribeAll = "Unsubscribe";
    }

    // Unilock API Endpoints
    internal static class UnilockEndpoints
    {
        /// <summary>
        /// Paths are relative, with a version segment first and no leading or trailing slash; any
        /// id or query string is added elsewhere. Operation paths cover live state, while setup and
        /// logging paths cover configuration and history.
        /// </summary>
        public const string OperationArea = "v1/operation/area";
        public const string OperationControlPoint = "v1/operation/controlpoint";
        public const string OperationGateway = "v1/operation/gateway";
        public const string OperationGatewayConnector = "v1/operation/gatewayconnector";
        public const string ControlPoint = "v1/setup/controlpoint";
        public const string DASGroup = "v1/setup/dasgroup";
        public const string Gateway = "v1/setup/gateway";
        public const string Person = "v1/setup/person";
        public const string PersonGroup = "v1/setup/persongroup";
        public const string SecurityLevelTimeTable = "v1/setup/securityleveltimetable";
        public const string SharedException = "v1/setup/sharedexception";
        public const string TimeTable = "v1/setup/timetable";
        public const string Operator = "v1/setup/operator";
        public const string OperatorGroup = "v1/setup/operatorgroup";
        /// <summary>
        /// Extends the Operator path with a "current" segment.
        /// </summary>
        public const string CurrentOperator = "v1/setup/operator/current";
        /// <summary>
        /// The string goes into the request URL exactly as written, so renaming the constant is
        /// harmless but editing the string changes the route that is called.
        /// </summary>
        public const string SpecialDayCalender = "v1/setup/specialdaycalender";
        public const string Logs = "v1/logging/log";
        public const string Alarms = "v1/logging/alarm";
    }
}
