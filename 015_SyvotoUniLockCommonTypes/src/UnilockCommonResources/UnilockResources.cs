namespace Syvoto.UniLock.Common.UnilockCommonResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UnilockResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UnilockResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources", typeof(UnilockResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accesscode.
        /// </summary>
        public static string ACCESSCODE {
            get {
                return ResourceManager.GetString("ACCESSCODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accesseditor main title nolicense.
        /// </summary>
        public static string ACCESSEDITOR_MAIN_TITLE_NOLICENSE {
            get {
                return ResourceManager.GetString("ACCESSEDITOR_MAIN_TITLE_NOLICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access database.
        /// </summary>
        public static string ACCESS_DATABASE {
            get {
                return ResourceManager.GetString("ACCESS_DATABASE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory get auto complete failed.
        /// </summary>
        public static string ACTIVE_DIRECTORY_GET_AUTO_COMPLETE_FAILED {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_GET_AUTO_COMPLETE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory get groups failed.
        /// </summary>
        public static string ACTIVE_DIRECTORY_GET_GROUPS_FAILED {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_GET_GROUPS_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory get organizational units failed.
        /// </summary>
        public static string ACTIVE_DIRECTORY_GET_ORGANIZATIONAL_UNITS_FAILED {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_GET_ORGANIZATIONAL_UNITS_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory group.
        /// </summary>
        public static string ACTIVE_DIRECTORY_GROUP {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_GROUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory groups.
        /// </summary>
        public static string ACTIVE_DIRECTORY_GROUPS {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_GROUPS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active directory ldap.
        /// </summary>
        public static string ACTIVE_DIRECTORY_LDAP {
            get {
                return ResourceManager.GetString("ACTIVE_DIRECTORY_LDAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type alarm.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_ALARM {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_ALARM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type alarm cleared.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_ALARM_CLEARED {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_ALARM_CLEARED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type controlpoint.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_CONTROLPOINT {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_CONTROLPOINT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type info.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_INFO {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type operator.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_OPERATOR {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_OPERATOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity log type system.
        /// </summary>
        public static string ACTIVITY_LOG_TYPE_SYSTEM {
            get {
                return ResourceManager.GetString("ACTIVITY_LOG_TYPE_SYSTEM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Automatic events.
        /// </summary>
        public static string AUTOMATIC_EVENTS {
            get {
                return ResourceManager.GetString("AUTOMATIC_EVENTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Awaiting SQL server connection.
        /// </summary>
        public static string AWAITING_SQL_SERVER_CONNECTION {
            get {
                return ResourceManager.GetString("AWAITING_SQL_SERVER_CONNECTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Awaiting SQL server connection failed.
        /// </summary>
        public static string AWAITING_SQL_SERVER_CONNECTION_FAILED {
            get {
                return ResourceManager.GetString("AWAITING_SQL_SERVER_CONNECTION_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access to internet.
        /// </summary>
        public static string AccessToInternet {
            get {
                return ResourceManager.GetString("AccessToInternet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm DAS delayed arming.
        /// </summary>
        public static string AlarmDAS_DelayedArming {
            get {
                return ResourceManager.GetString("AlarmDAS_DelayedArming", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm DAS delayed arming not allowed.
        /// </summary>
        public static string AlarmDAS_DelayedArmingNotAllowed {
            get {
                return ResourceManager.GetString("AlarmDAS_DelayedArmingNotAllowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Begin time.
        /// </summary>
        public static string BEGIN_TIME {
            get {
                return ResourceManager.GetString("BEGIN_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup automatic folder empty.
        /// </summary>
        public static string Backup_AutomaticFolderEmpty {
            get {
                return ResourceManager.GetString("Backup_AutomaticFolderEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup manual folder empty.
        /// </summary>
        public static string Backup_ManualFolderEmpty {
            get {
                return ResourceManager.GetString("Backup_ManualFolderEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup must select one day.
        /// </summary>
        public static string Backup_MustSelectOneDay {
            get {
                return ResourceManager.GetString("Backup_MustSelectOneDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calender period type allday text.
        /// </summary>
        public static string CALENDER_PERIOD_TYPE_ALLDAY_TEXT {
            get {
                return ResourceManager.GetString("CALENDER_PERIOD_TYPE_ALLDAY_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calender period type everyday text.
        /// </summary>
        public static string CALENDER_PERIOD_TYPE_EVERYDAY_TEXT {
            get {
                return ResourceManager.GetString("CALENDER_PERIOD_TYPE_EVERYDAY_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calender period type weekday text.
        /// </summary>
        public static string CALENDER_PERIOD_TYPE_WEEKDAY_TEXT {
            get {
                return ResourceManager.GetString("CALENDER_PERIOD_TYPE_WEEKDAY_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksqlserver connectionfailed: {0}.
        /// </summary>
        public static string CHECKSQLSERVER_CONNECTIONFAILED {
            get {
                return ResourceManager.GetString("CHECKSQLSERVER_CONNECTIONFAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksqlserver nosqlserverinstalled: {0}.
        /// </summary>
        public static string CHECKSQLSERVER_NOSQLSERVERINSTALLED {
            get {
                return ResourceManager.GetString("CHECKSQLSERVER_NOSQLSERVERINSTALLED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksqlserver servicestopped: {0}.
        /// </summary>
        public static string CHECKSQLSERVER_SERVICESTOPPED {
            get {
                return ResourceManager.GetString("CHECKSQLSERVER_SERVICESTOPPED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksqlserver unknownerror: {0}.
        /// </summary>
        public static string CHECKSQLSERVER_UNKNOWNERROR {
            get {
                return ResourceManager.GetString("CHECKSQLSERVER_UNKNOWNERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure installation: {0}.
        /// </summary>
        public static string CONFIGURE_INSTALLATION {
            get {
                return ResourceManager.GetString("CONFIGURE_INSTALLATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus accessor description: {0}.
        /// </summary>
        public static string CONVENTUS_ACCESSOR_DESCRIPTION {
            get {
                return ResourceManager.GetString("CONVENTUS_ACCESSOR_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus booking description: {0}, {1}.
        /// </summary>
        public static string CONVENTUS_BOOKING_DESCRIPTION {
            get {
                return ResourceManager.GetString("CONVENTUS_BOOKING_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus get units failed.
        /// </summary>
        public static string CONVENTUS_GET_UNITS_FAILED {
            get {
                return ResourceManager.GetString("CONVENTUS_GET_UNITS_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus unit.
        /// </summary>
        public static string CONVENTUS_UNIT {
            get {
                return ResourceManager.GetString("CONVENTUS_UNIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus units.
        /// </summary>
        public static string CONVENTUS_UNITS {
            get {
                return ResourceManager.GetString("CONVENTUS_UNITS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventus webhook.
        /// </summary>
        public static string CONVENTUS_WEBHOOK {
            get {
                return ResourceManager.GetString("CONVENTUS_WEBHOOK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CSV file.
        /// </summary>
        public static string CSV_FILE {
            get {
                return ResourceManager.GetString("CSV_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can not delete administrator.
        /// </summary>
        public static string CanNotDeleteAdministrator {
            get {
                return ResourceManager.GetString("CanNotDeleteAdministrator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Capacity exceeded caption.
        /// </summary>
        public static string CapacityExceededCaption {
            get {
                return ResourceManager.GetString("CapacityExceededCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection wrong access code.
        /// </summary>
        public static string ConnectionWrongAccessCode {
            get {
                return ResourceManager.GetString("ConnectionWrongAccessCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection wrong encryption key.
        /// </summary>
        public static string ConnectionWrongEncryptionKey {
            get {
                return ResourceManager.GetString("ConnectionWrongEncryptionKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control point create CSV not possible.
        /// </summary>
        public static string ControlPoint_CreateCsv_NotPossible {
            get {
                return ResourceManager.GetString("ControlPoint_CreateCsv_NotPossible", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create CSV file.
        /// </summary>
        public static string CreateCsvFile {
            get {
                return ResourceManager.GetString("CreateCsvFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database maintenance failed.
        /// </summary>
        public static string DATABASE_MAINTENANCE_FAILED {
            get {
                return ResourceManager.GetString("DATABASE_MAINTENANCE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange accessor.
        /// </summary>
        public static string DATA_EXCHANGE_ACCESSOR {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_ACCESSOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange booking.
        /// </summary>
        public static string DATA_EXCHANGE_BOOKING {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_BOOKING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange error external resource name to long: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange error multiple identical external resources: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_EXCHANGE_ERROR_MULTIPLE_IDENTICAL_EXTERNAL_RESOURCES {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_ERROR_MULTIPLE_IDENTICAL_EXTERNAL_RESOURCES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange search server.
        /// </summary>
        public static string DATA_EXCHANGE_SEARCH_SERVER {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SEARCH_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange search server failed.
        /// </summary>
        public static string DATA_EXCHANGE_SEARCH_SERVER_FAILED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SEARCH_SERVER_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange search server success.
        /// </summary>
        public static string DATA_EXCHANGE_SEARCH_SERVER_SUCCESS {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SEARCH_SERVER_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronization.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZATION {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize completed.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_COMPLETED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_COMPLETED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize failed.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_FAILED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize headline.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_HEADLINE {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_HEADLINE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize instruction.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_INSTRUCTION {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize started.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_STARTED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_STARTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange synchronize timeout.
        /// </summary>
        public static string DATA_EXCHANGE_SYNCHRONIZE_TIMEOUT {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_SYNCHRONIZE_TIMEOUT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate access denied.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_ACCESS_DENIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate connection access denied.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate connection access denied SIA.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED_SIA {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED_SIA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate connection failed.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate connection success.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate filter failed: {0}.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_FILTER_FAILED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_FILTER_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate filter success: {0}.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_FILTER_SUCCESS {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_FILTER_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate filter uncompleted.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_FILTER_UNCOMPLETED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_FILTER_UNCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate sync ID failed.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_SYNC_ID_FAILED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_SYNC_ID_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validate sync ID succeeded.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATE_SYNC_ID_SUCCEEDED {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATE_SYNC_ID_SUCCEEDED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data exchange validating.
        /// </summary>
        public static string DATA_EXCHANGE_VALIDATING {
            get {
                return ResourceManager.GetString("DATA_EXCHANGE_VALIDATING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action deleting.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_DELETING {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_DELETING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action execute.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_EXECUTE {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_EXECUTE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action loading.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_LOADING {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_LOADING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action saving.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_SAVING {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_SAVING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action unspecified.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_UNSPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_UNSPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation action validation.
        /// </summary>
        public static string DATA_MANIPULATION_ACTION_VALIDATION {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ACTION_VALIDATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation error invalid operator action.
        /// </summary>
        public static string DATA_MANIPULATION_ERROR_INVALID_OPERATOR_ACTION {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_ERROR_INVALID_OPERATOR_ACTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info access code validation.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_ACCESS_CODE_VALIDATION {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_ACCESS_CODE_VALIDATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info controlpoint lid uniqness.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_CONTROLPOINT_LID_UNIQNESS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_CONTROLPOINT_LID_UNIQNESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info create existing object.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_CREATE_EXISTING_OBJECT {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_CREATE_EXISTING_OBJECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info deleting object in use.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_DELETING_OBJECT_IN_USE {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_DELETING_OBJECT_IN_USE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info empty result set.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_EMPTY_RESULT_SET {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_EMPTY_RESULT_SET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info from to.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_FROM_TO {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_FROM_TO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info greater than.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_GREATER_THAN {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_GREATER_THAN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info host address uniqness.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_HOST_ADDRESS_UNIQNESS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_HOST_ADDRESS_UNIQNESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info ID uniqness: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_ID_UNIQNESS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_ID_UNIQNESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info incorrect number: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_INCORRECT_NUMBER {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_INCORRECT_NUMBER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info invalid: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_INVALID {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info invalid chars: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_INVALID_CHARS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_INVALID_CHARS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info invalid list: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_INVALID_LIST {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_INVALID_LIST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info invalid list specified: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_INVALID_LIST_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_INVALID_LIST_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info key data validation.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_KEY_DATA_VALIDATION {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_KEY_DATA_VALIDATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info max number of sub objects: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info min max number of sub objects: {0}, {1}, {2}, {3}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_MIN_MAX_NUMBER_OF_SUB_OBJECTS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_MIN_MAX_NUMBER_OF_SUB_OBJECTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info missing list: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_MISSING_LIST {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_MISSING_LIST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info missing name: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_MISSING_NAME {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_MISSING_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info multiple active identical keys disallowed.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_MULTIPLE_ACTIVE_IDENTICAL_KEYS_DISALLOWED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_MULTIPLE_ACTIVE_IDENTICAL_KEYS_DISALLOWED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info not allowed.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_NOT_ALLOWED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info not allowed specified: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_NOT_ALLOWED_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_NOT_ALLOWED_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info object not found.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_OBJECT_NOT_FOUND {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_OBJECT_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info object null.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_OBJECT_NULL {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_OBJECT_NULL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info operator password required.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_OPERATOR_PASSWORD_REQUIRED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_OPERATOR_PASSWORD_REQUIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info period times invalid: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_PERIOD_TIMES_INVALID {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_PERIOD_TIMES_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info person keycode uniqness.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info person keycode uniqness specified: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info person PIN code invalid: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_PERSON_PIN_CODE_INVALID {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_PERSON_PIN_CODE_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info person PIN code uniqness.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_PERSON_PIN_CODE_UNIQNESS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_PERSON_PIN_CODE_UNIQNESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info specified host address uniqnes specified: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_SPECIFIED_HOST_ADDRESS_UNIQNES_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_SPECIFIED_HOST_ADDRESS_UNIQNES_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many continuous localities: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_CONTINUOUS_LOCALITIES {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_CONTINUOUS_LOCALITIES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many DAS groups: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_DAS_GROUPS {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_DAS_GROUPS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many group membership changes.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_GROUP_MEMBERSHIP_CHANGES {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_GROUP_MEMBERSHIP_CHANGES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many keys for controlpoint.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many keys for controlpoint specified: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many keys in use.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_KEYS_IN_USE {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_KEYS_IN_USE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many objects without license: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITHOUT_LICENSE {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITHOUT_LICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many objects with license: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITH_LICENSE {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITH_LICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many specified: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info too many web service import channels specified: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_INFO_TOO_MANY_WEB_SERVICE_IMPORT_CHANNELS_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_INFO_TOO_MANY_WEB_SERVICE_IMPORT_CHANNELS_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation message database not attached.
        /// </summary>
        public static string DATA_MANIPULATION_MESSAGE_DATABASE_NOT_ATTACHED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_MESSAGE_DATABASE_NOT_ATTACHED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation message processing object: {0}, {1}.
        /// </summary>
        public static string DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation message processing object with info.
        /// </summary>
        public static string DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT_WITH_INFO {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT_WITH_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation message table not found: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation object specified: {0}, {1}, {2}.
        /// </summary>
        public static string DATA_MANIPULATION_OBJECT_SPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_OBJECT_SPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation object typed: {0}.
        /// </summary>
        public static string DATA_MANIPULATION_OBJECT_TYPED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_OBJECT_TYPED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation object unspecified.
        /// </summary>
        public static string DATA_MANIPULATION_OBJECT_UNSPECIFIED {
            get {
                return ResourceManager.GetString("DATA_MANIPULATION_OBJECT_UNSPECIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default indefinite begin.
        /// </summary>
        public static string DEFAULT_INDEFINITE_BEGIN {
            get {
                return ResourceManager.GetString("DEFAULT_INDEFINITE_BEGIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default indefinite end.
        /// </summary>
        public static string DEFAULT_INDEFINITE_END {
            get {
                return ResourceManager.GetString("DEFAULT_INDEFINITE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string DEFAULT_TEXT_ALL {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_ALL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Always.
        /// </summary>
        public static string DEFAULT_TEXT_ALWAYS {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_ALWAYS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Never.
        /// </summary>
        public static string DEFAULT_TEXT_NEVER {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_NEVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string ACTIVE {
            get {
                return ResourceManager.GetString("ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not active.
        /// </summary>
        public static string NOT_ACTIVE {
            get {
                return ResourceManager.GetString("NOT_ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string DEFAULT_TEXT_NONE {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_NONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nothing.
        /// </summary>
        public static string DEFAULT_TEXT_NOTHING {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_NOTHING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not found.
        /// </summary>
        public static string DEFAULT_TEXT_NOT_FOUND {
            get {
                return ResourceManager.GetString("DEFAULT_TEXT_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted objects of total: {0}, {1}, {2}.
        /// </summary>
        public static string DELETED_OBJECTS_OF_TOTAL {
            get {
                return ResourceManager.GetString("DELETED_OBJECTS_OF_TOTAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete objects failed: {0}.
        /// </summary>
        public static string DELETE_OBJECTS_FAILED {
            get {
                return ResourceManager.GetString("DELETE_OBJECTS_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete objects none selected: {0}.
        /// </summary>
        public static string DELETE_OBJECTS_NONE_SELECTED {
            get {
                return ResourceManager.GetString("DELETE_OBJECTS_NONE_SELECTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete objects stopped: {0}.
        /// </summary>
        public static string DELETE_OBJECTS_STOPPED {
            get {
                return ResourceManager.GetString("DELETE_OBJECTS_STOPPED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Persons renaming.
        /// </summary>
        public static string PERSONS_RENAMING {
            get {
                return ResourceManager.GetString("PERSONS_RENAMING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete persons warning: {0}, {1}.
        /// </summary>
        public static string DELETE_PERSONS_WARNING {
            get {
                return ResourceManager.GetString("DELETE_PERSONS_WARNING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string DESCRIPTION {
            get {
                return ResourceManager.GetString("DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dns name not found.
        /// </summary>
        public static string DNS_NAME_NOT_FOUND {
            get {
                return ResourceManager.GetString("DNS_NAME_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading file: {0}, {1}, {2}, {3}.
        /// </summary>
        public static string DOWNLOADING_FILE {
            get {
                return ResourceManager.GetString("DOWNLOADING_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download update status.
        /// </summary>
        public static string DOWNLOAD_UPDATE_STATUS {
            get {
                return ResourceManager.GetString("DOWNLOAD_UPDATE_STATUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drive not found.
        /// </summary>
        public static string DRIVE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DRIVE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption creating.
        /// </summary>
        public static string DataManipulationDialogCaptionCreating {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionCreating", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption deleting.
        /// </summary>
        public static string DataManipulationDialogCaptionDeleting {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionDeleting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption executing.
        /// </summary>
        public static string DataManipulationDialogCaptionExecuting {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionExecuting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption loading.
        /// </summary>
        public static string DataManipulationDialogCaptionLoading {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionLoading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption saving.
        /// </summary>
        public static string DataManipulationDialogCaptionSaving {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionSaving", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption unspecified.
        /// </summary>
        public static string DataManipulationDialogCaptionUnspecified {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionUnspecified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog caption validation.
        /// </summary>
        public static string DataManipulationDialogCaptionValidation {
            get {
                return ResourceManager.GetString("DataManipulationDialogCaptionValidation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message creating.
        /// </summary>
        public static string DataManipulationDialogMessageCreating {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageCreating", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message deleting.
        /// </summary>
        public static string DataManipulationDialogMessageDeleting {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageDeleting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message executing.
        /// </summary>
        public static string DataManipulationDialogMessageExecuting {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageExecuting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message loading.
        /// </summary>
        public static string DataManipulationDialogMessageLoading {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageLoading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message saving.
        /// </summary>
        public static string DataManipulationDialogMessageSaving {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageSaving", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message unspecified.
        /// </summary>
        public static string DataManipulationDialogMessageUnspecified {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageUnspecified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation dialog message validation.
        /// </summary>
        public static string DataManipulationDialogMessageValidation {
            get {
                return ResourceManager.GetString("DataManipulationDialogMessageValidation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data manipulation info cannot delete group with keys.
        /// </summary>
        public static string DataManipulationInfoCannotDeleteGroupWithKeys {
            get {
                return ResourceManager.GetString("DataManipulationInfoCannotDeleteGroupWithKeys", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install attach database failed.
        /// </summary>
        public static string DbInstall_AttachDatabaseFailed {
            get {
                return ResourceManager.GetString("DbInstall_AttachDatabaseFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install attach database failed not found.
        /// </summary>
        public static string DbInstall_AttachDatabaseFailedNotFound {
            get {
                return ResourceManager.GetString("DbInstall_AttachDatabaseFailedNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install attach database failed read only.
        /// </summary>
        public static string DbInstall_AttachDatabaseFailedReadOnly {
            get {
                return ResourceManager.GetString("DbInstall_AttachDatabaseFailedReadOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install backup failed.
        /// </summary>
        public static string DbInstall_BackupFailed {
            get {
                return ResourceManager.GetString("DbInstall_BackupFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install copy and attach database failed: {0}, {1}.
        /// </summary>
        public static string DbInstall_CopyAndAttachDatabaseFailed {
            get {
                return ResourceManager.GetString("DbInstall_CopyAndAttachDatabaseFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install copy files failed.
        /// </summary>
        public static string DbInstall_CopyFilesFailed {
            get {
                return ResourceManager.GetString("DbInstall_CopyFilesFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install copy files failed source not found.
        /// </summary>
        public static string DbInstall_CopyFilesFailedSourceNotFound {
            get {
                return ResourceManager.GetString("DbInstall_CopyFilesFailedSourceNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install copy files failed soure and target identical.
        /// </summary>
        public static string DbInstall_CopyFilesFailedSoureAndTargetIdentical {
            get {
                return ResourceManager.GetString("DbInstall_CopyFilesFailedSoureAndTargetIdentical", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install copy files failed target read only.
        /// </summary>
        public static string DbInstall_CopyFilesFailedTargetReadOnly {
            get {
                return ResourceManager.GetString("DbInstall_CopyFilesFailedTargetReadOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install create server login failed: {0}, {1}, {2}.
        /// </summary>
        public static string DbInstall_CreateServerLoginFailed {
            get {
                return ResourceManager.GetString("DbInstall_CreateServerLoginFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install delete transaction log files failed.
        /// </summary>
        public static string DbInstall_DeleteTransactionLogFilesFailed {
            get {
                return ResourceManager.GetString("DbInstall_DeleteTransactionLogFilesFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install detach database failed.
        /// </summary>
        public static string DbInstall_DetachDatabaseFailed {
            get {
                return ResourceManager.GetString("DbInstall_DetachDatabaseFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install error.
        /// </summary>
        public static string DbInstall_Error {
            get {
                return ResourceManager.GetString("DbInstall_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install failed to create log.
        /// </summary>
        public static string DbInstall_FailedToCreateLog {
            get {
                return ResourceManager.GetString("DbInstall_FailedToCreateLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install function interrupted by user.
        /// </summary>
        public static string DbInstall_FunctionInterruptedByUser {
            get {
                return ResourceManager.GetString("DbInstall_FunctionInterruptedByUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install success.
        /// </summary>
        public static string DbInstall_Success {
            get {
                return ResourceManager.GetString("DbInstall_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DB install unauthorized folder access.
        /// </summary>
        public static string DbInstall_UnauthorizedFolderAccess {
            get {
                return ResourceManager.GetString("DbInstall_UnauthorizedFolderAccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download from microsoft.
        /// </summary>
        public static string DownloadFromMicrosoft {
            get {
                return ResourceManager.GetString("DownloadFromMicrosoft", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download size: {0}, {1}.
        /// </summary>
        public static string DownloadSize {
            get {
                return ResourceManager.GetString("DownloadSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Empty.
        /// </summary>
        public static string EMPTY {
            get {
                return ResourceManager.GetString("EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption key size: {0}.
        /// </summary>
        public static string ENCRYPTION_KEY_SIZE {
            get {
                return ResourceManager.GetString("ENCRYPTION_KEY_SIZE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to End time.
        /// </summary>
        public static string END_TIME {
            get {
                return ResourceManager.GetString("END_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error during operation.
        /// </summary>
        public static string ERROR_DURING_OPERATION {
            get {
                return ResourceManager.GetString("ERROR_DURING_OPERATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description access registration.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_ACCESS_REGISTRATION {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_ACCESS_REGISTRATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description default.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_DEFAULT {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_DEFAULT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description logs.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_LOGS {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_LOGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description nortec.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_NORTEC {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_NORTEC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description NOX.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_NOX {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_NOX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description NOX invalid profile ID.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_NOX_INVALID_PROFILE_ID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_NOX_INVALID_PROFILE_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description objects.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_OBJECTS {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_OBJECTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description salto.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_SALTO {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_SALTO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description SIA.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_SIA {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_SIA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel description transaction registration.
        /// </summary>
        public static string EXPORT_CHANNEL_DESCRIPTION_TRANSACTION_REGISTRATION {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_DESCRIPTION_TRANSACTION_REGISTRATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX duplicated profile ID: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_PROFILE_ID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_PROFILE_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX duplicated user code: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_USER_CODE {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_USER_CODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX invalid operator name: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_INVALID_OPERATOR_NAME {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_INVALID_OPERATOR_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX invalid profile ID: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_INVALID_PROFILE_ID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_INVALID_PROFILE_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX invalid user code: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_INVALID_USER_CODE {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_INVALID_USER_CODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX missing operator name.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_MISSING_OPERATOR_NAME {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_MISSING_OPERATOR_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX missing profile ID: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_MISSING_PROFILE_ID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_MISSING_PROFILE_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX operator profile: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error NOX person group: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_NOX_PERSON_GROUP {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_NOX_PERSON_GROUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error salto fields composition invalid.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_SALTO_FIELDS_COMPOSITION_INVALID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_SALTO_FIELDS_COMPOSITION_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error salto fields invalid.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_SALTO_FIELDS_INVALID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_SALTO_FIELDS_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error SIA account setup encryption key: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error SIA account setup encryption key length: {0}, {1}, {2}, {3}, {4}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY_LENGTH {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY_LENGTH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel error SIA account setup name required: {0}.
        /// </summary>
        public static string EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_NAME_REQUIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel instruction NOX operator profile: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_INSTRUCTION_NOX_OPERATOR_PROFILE {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_INSTRUCTION_NOX_OPERATOR_PROFILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel instruction NOX profile ID.
        /// </summary>
        public static string EXPORT_CHANNEL_INSTRUCTION_NOX_PROFILE_ID {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_INSTRUCTION_NOX_PROFILE_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel name format: {0}, {1}.
        /// </summary>
        public static string EXPORT_CHANNEL_NAME_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_NAME_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel access registration.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_ACCESS_REGISTRATION {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_ACCESS_REGISTRATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel logs.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_LOGS {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_LOGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel nortec.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_NORTEC {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_NORTEC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel NOX.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_NOX {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_NOX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel objects.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_OBJECTS {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_OBJECTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel salto.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_SALTO {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_SALTO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel SIA.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_SIA {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_SIA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export channel titel transaction registration.
        /// </summary>
        public static string EXPORT_CHANNEL_TITEL_TRANSACTION_REGISTRATION {
            get {
                return ResourceManager.GetString("EXPORT_CHANNEL_TITEL_TRANSACTION_REGISTRATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File name.
        /// </summary>
        public static string FILE_NAME {
            get {
                return ResourceManager.GetString("FILE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Folder browsing on install PC only.
        /// </summary>
        public static string FOLDER_BROWSING_ON_INSTALL_PC_ONLY {
            get {
                return ResourceManager.GetString("FOLDER_BROWSING_ON_INSTALL_PC_ONLY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string FROM {
            get {
                return ResourceManager.GetString("FROM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Functions.
        /// </summary>
        public static string FUNCTIONS {
            get {
                return ResourceManager.GetString("FUNCTIONS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Folder access denied.
        /// </summary>
        public static string FolderAccessDenied {
            get {
                return ResourceManager.GetString("FolderAccessDenied", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Folder access granted.
        /// </summary>
        public static string FolderAccessGranted {
            get {
                return ResourceManager.GetString("FolderAccessGranted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Folder access waiting.
        /// </summary>
        public static string FolderAccessWaiting {
            get {
                return ResourceManager.GetString("FolderAccessWaiting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forbidden missing rights.
        /// </summary>
        public static string Forbidden_MissingRights {
            get {
                return ResourceManager.GetString("Forbidden_MissingRights", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to General save changes first.
        /// </summary>
        public static string General_SaveChangesFirst {
            get {
                return ResourceManager.GetString("General_SaveChangesFirst", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock.NET.
        /// </summary>
        public static string Global_UniLockNetTitle {
            get {
                return ResourceManager.GetString("Global_UniLockNetTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import.
        /// </summary>
        public static string IMPORT {
            get {
                return ResourceManager.GetString("IMPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description active directory.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_ACTIVE_DIRECTORY {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_ACTIVE_DIRECTORY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description conventus.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_CONVENTUS {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_CONVENTUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description default.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_DEFAULT {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_DEFAULT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description file.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_FILE {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description ms exchange server.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_MS_EXCHANGE_SERVER {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_MS_EXCHANGE_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description pronestor.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_PRONESTOR {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_PRONESTOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description web service.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_WEB_SERVICE {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_WEB_SERVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel description winkas.
        /// </summary>
        public static string IMPORT_CHANNEL_DESCRIPTION_WINKAS {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_DESCRIPTION_WINKAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel error duplicated named person group: {0}, {1}.
        /// </summary>
        public static string IMPORT_CHANNEL_ERROR_DUPLICATED_NAMED_PERSON_GROUP {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_ERROR_DUPLICATED_NAMED_PERSON_GROUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel error duplicated person group: {0}.
        /// </summary>
        public static string IMPORT_CHANNEL_ERROR_DUPLICATED_PERSON_GROUP {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_ERROR_DUPLICATED_PERSON_GROUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel error pronestor location ids: {0}.
        /// </summary>
        public static string IMPORT_CHANNEL_ERROR_PRONESTOR_LOCATION_IDS {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_ERROR_PRONESTOR_LOCATION_IDS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel name format: {0}, {1}.
        /// </summary>
        public static string IMPORT_CHANNEL_NAME_FORMAT {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_NAME_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel active directory.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_ACTIVE_DIRECTORY {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_ACTIVE_DIRECTORY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel conventus.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_CONVENTUS {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_CONVENTUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel file.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_FILE {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel ms exchange server.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_MS_EXCHANGE_SERVER {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_MS_EXCHANGE_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel pronestor.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_PRONESTOR {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_PRONESTOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel web service.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_WEB_SERVICE {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_WEB_SERVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import channel titel winkas.
        /// </summary>
        public static string IMPORT_CHANNEL_TITEL_WINKAS {
            get {
                return ResourceManager.GetString("IMPORT_CHANNEL_TITEL_WINKAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import manual synchronization.
        /// </summary>
        public static string IMPORT_MANUAL_SYNCHRONIZATION {
            get {
                return ResourceManager.GetString("IMPORT_MANUAL_SYNCHRONIZATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import message conversion started.
        /// </summary>
        public static string IMPORT_MESSAGE_CONVERSION_STARTED {
            get {
                return ResourceManager.GetString("IMPORT_MESSAGE_CONVERSION_STARTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import message open log file.
        /// </summary>
        public static string IMPORT_MESSAGE_OPEN_LOG_FILE {
            get {
                return ResourceManager.GetString("IMPORT_MESSAGE_OPEN_LOG_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import message unchanged object.
        /// </summary>
        public static string IMPORT_MESSAGE_UNCHANGED_OBJECT {
            get {
                return ResourceManager.GetString("IMPORT_MESSAGE_UNCHANGED_OBJECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import of sysadmin operator not possible.
        /// </summary>
        public static string IMPORT_OF_SYSADMIN_OPERATOR_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IMPORT_OF_SYSADMIN_OPERATOR_NOT_POSSIBLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initializing: {0}.
        /// </summary>
        public static string INITIALIZING {
            get {
                return ResourceManager.GetString("INITIALIZING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installation PC time: {0}.
        /// </summary>
        public static string INSTALLATION_PC_TIME {
            get {
                return ResourceManager.GetString("INSTALLATION_PC_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installation PC time tooltip.
        /// </summary>
        public static string INSTALLATION_PC_TIME_TOOLTIP {
            get {
                return ResourceManager.GetString("INSTALLATION_PC_TIME_TOOLTIP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install aborted header.
        /// </summary>
        public static string INSTALL_ABORTED_HEADER {
            get {
                return ResourceManager.GetString("INSTALL_ABORTED_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install aborted win xp: {0}.
        /// </summary>
        public static string INSTALL_ABORTED_WIN_XP {
            get {
                return ResourceManager.GetString("INSTALL_ABORTED_WIN_XP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install error header.
        /// </summary>
        public static string INSTALL_ERROR_HEADER {
            get {
                return ResourceManager.GetString("INSTALL_ERROR_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install error message: {0}.
        /// </summary>
        public static string INSTALL_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("INSTALL_ERROR_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install ending.
        /// </summary>
        public static string InstallEnding {
            get {
                return ResourceManager.GetString("InstallEnding", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture denied lacks license: {0}.
        /// </summary>
        public static string LOAD_PICTURE_DENIED_LACKS_LICENSE {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_DENIED_LACKS_LICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture failed.
        /// </summary>
        public static string LOAD_PICTURE_FAILED {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture failed path access denied.
        /// </summary>
        public static string LOAD_PICTURE_FAILED_PATH_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_FAILED_PATH_ACCESS_DENIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture failed picture access denied.
        /// </summary>
        public static string LOAD_PICTURE_FAILED_PICTURE_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_FAILED_PICTURE_ACCESS_DENIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture failed picture not found.
        /// </summary>
        public static string LOAD_PICTURE_FAILED_PICTURE_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_FAILED_PICTURE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture library structure failed.
        /// </summary>
        public static string LOAD_PICTURE_LIBRARY_STRUCTURE_FAILED {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_LIBRARY_STRUCTURE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load picture names failed.
        /// </summary>
        public static string LOAD_PICTURE_NAMES_FAILED {
            get {
                return ResourceManager.GetString("LOAD_PICTURE_NAMES_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login name.
        /// </summary>
        public static string LOGIN_NAME {
            get {
                return ResourceManager.GetString("LOGIN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log DB info.
        /// </summary>
        public static string LOG_DB_INFO {
            get {
                return ResourceManager.GetString("LOG_DB_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log files: {0}.
        /// </summary>
        public static string LOG_FILES {
            get {
                return ResourceManager.GetString("LOG_FILES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file item view function.
        /// </summary>
        public static string LOG_FILE_ITEM_VIEW_FUNCTION {
            get {
                return ResourceManager.GetString("LOG_FILE_ITEM_VIEW_FUNCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file item view index.
        /// </summary>
        public static string LOG_FILE_ITEM_VIEW_INDEX {
            get {
                return ResourceManager.GetString("LOG_FILE_ITEM_VIEW_INDEX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file item view result.
        /// </summary>
        public static string LOG_FILE_ITEM_VIEW_RESULT {
            get {
                return ResourceManager.GetString("LOG_FILE_ITEM_VIEW_RESULT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file item view time.
        /// </summary>
        public static string LOG_FILE_ITEM_VIEW_TIME {
            get {
                return ResourceManager.GetString("LOG_FILE_ITEM_VIEW_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file item view type.
        /// </summary>
        public static string LOG_FILE_ITEM_VIEW_TYPE {
            get {
                return ResourceManager.GetString("LOG_FILE_ITEM_VIEW_TYPE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function backup end.
        /// </summary>
        public static string LOG_FUNCTION_BACKUP_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_BACKUP_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function backup start.
        /// </summary>
        public static string LOG_FUNCTION_BACKUP_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_BACKUP_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function caching.
        /// </summary>
        public static string LOG_FUNCTION_CACHING {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_CACHING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function caching end.
        /// </summary>
        public static string LOG_FUNCTION_CACHING_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_CACHING_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function caching start.
        /// </summary>
        public static string LOG_FUNCTION_CACHING_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_CACHING_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function copy.
        /// </summary>
        public static string LOG_FUNCTION_COPY {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_COPY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function create.
        /// </summary>
        public static string LOG_FUNCTION_CREATE {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_CREATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function delete.
        /// </summary>
        public static string LOG_FUNCTION_DELETE {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function deletion execute end.
        /// </summary>
        public static string LOG_FUNCTION_DELETION_EXECUTE_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_DELETION_EXECUTE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function deletion execute start.
        /// </summary>
        public static string LOG_FUNCTION_DELETION_EXECUTE_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_DELETION_EXECUTE_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function deletion prepare end.
        /// </summary>
        public static string LOG_FUNCTION_DELETION_PREPARE_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_DELETION_PREPARE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function deletion prepare start.
        /// </summary>
        public static string LOG_FUNCTION_DELETION_PREPARE_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_DELETION_PREPARE_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function import cancelled by operator.
        /// </summary>
        public static string LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function import end.
        /// </summary>
        public static string LOG_FUNCTION_IMPORT_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_IMPORT_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function import start.
        /// </summary>
        public static string LOG_FUNCTION_IMPORT_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_IMPORT_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function maintenance.
        /// </summary>
        public static string LOG_FUNCTION_MAINTENANCE {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_MAINTENANCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function maintenance end.
        /// </summary>
        public static string LOG_FUNCTION_MAINTENANCE_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_MAINTENANCE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function maintenance start.
        /// </summary>
        public static string LOG_FUNCTION_MAINTENANCE_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_MAINTENANCE_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function maintenance start manual.
        /// </summary>
        public static string LOG_FUNCTION_MAINTENANCE_START_MANUAL {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_MAINTENANCE_START_MANUAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function object name missing.
        /// </summary>
        public static string LOG_FUNCTION_OBJECT_NAME_MISSING {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_OBJECT_NAME_MISSING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function persistence.
        /// </summary>
        public static string LOG_FUNCTION_PERSISTENCE {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_PERSISTENCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function summary.
        /// </summary>
        public static string LOG_FUNCTION_SUMMARY {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_SUMMARY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function unknown.
        /// </summary>
        public static string LOG_FUNCTION_UNKNOWN {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_UNKNOWN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function update.
        /// </summary>
        public static string LOG_FUNCTION_UPDATE {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function validation.
        /// </summary>
        public static string LOG_FUNCTION_VALIDATION {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_VALIDATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function validation end.
        /// </summary>
        public static string LOG_FUNCTION_VALIDATION_END {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_VALIDATION_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log function validation start.
        /// </summary>
        public static string LOG_FUNCTION_VALIDATION_START {
            get {
                return ResourceManager.GetString("LOG_FUNCTION_VALIDATION_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log object deletion: {0}.
        /// </summary>
        public static string LOG_OBJECT_DELETION {
            get {
                return ResourceManager.GetString("LOG_OBJECT_DELETION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error.
        /// </summary>
        public static string LOG_RESULT_ERROR {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error database attachment.
        /// </summary>
        public static string LOG_RESULT_ERROR_DATABASE_ATTACHMENT {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_DATABASE_ATTACHMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error database backup.
        /// </summary>
        public static string LOG_RESULT_ERROR_DATABASE_BACKUP {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_DATABASE_BACKUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error database revision incorrect.
        /// </summary>
        public static string LOG_RESULT_ERROR_DATABASE_REVISION_INCORRECT {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_DATABASE_REVISION_INCORRECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error data validation.
        /// </summary>
        public static string LOG_RESULT_ERROR_DATA_VALIDATION {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_DATA_VALIDATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error data validation end.
        /// </summary>
        public static string LOG_RESULT_ERROR_DATA_VALIDATION_END {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_DATA_VALIDATION_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file access.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_ACCESS {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_ACCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file copy.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_COPY {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_COPY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file delete.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_DELETE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file import.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_IMPORT {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_IMPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file not found.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error file not stated.
        /// </summary>
        public static string LOG_RESULT_ERROR_FILE_NOT_STATED {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_FILE_NOT_STATED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error limited import.
        /// </summary>
        public static string LOG_RESULT_ERROR_LIMITED_IMPORT {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_LIMITED_IMPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error maintenance.
        /// </summary>
        public static string LOG_RESULT_ERROR_MAINTENANCE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_MAINTENANCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error maintenance update.
        /// </summary>
        public static string LOG_RESULT_ERROR_MAINTENANCE_UPDATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_MAINTENANCE_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error no license.
        /// </summary>
        public static string LOG_RESULT_ERROR_NO_LICENSE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_NO_LICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error object create.
        /// </summary>
        public static string LOG_RESULT_ERROR_OBJECT_CREATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_OBJECT_CREATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error object delete.
        /// </summary>
        public static string LOG_RESULT_ERROR_OBJECT_DELETE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_OBJECT_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error object doublet.
        /// </summary>
        public static string LOG_RESULT_ERROR_OBJECT_DOUBLET {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_OBJECT_DOUBLET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error object persistence.
        /// </summary>
        public static string LOG_RESULT_ERROR_OBJECT_PERSISTENCE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_OBJECT_PERSISTENCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error object update.
        /// </summary>
        public static string LOG_RESULT_ERROR_OBJECT_UPDATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_OBJECT_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error persistence mode.
        /// </summary>
        public static string LOG_RESULT_ERROR_PERSISTENCE_MODE {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_PERSISTENCE_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error settings not found.
        /// </summary>
        public static string LOG_RESULT_ERROR_SETTINGS_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_SETTINGS_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result error table not loaded.
        /// </summary>
        public static string LOG_RESULT_ERROR_TABLE_NOT_LOADED {
            get {
                return ResourceManager.GetString("LOG_RESULT_ERROR_TABLE_NOT_LOADED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK file copy.
        /// </summary>
        public static string LOG_RESULT_OK_FILE_COPY {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_FILE_COPY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK file delete.
        /// </summary>
        public static string LOG_RESULT_OK_FILE_DELETE {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_FILE_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK file import.
        /// </summary>
        public static string LOG_RESULT_OK_FILE_IMPORT {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_FILE_IMPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK maintenance begin.
        /// </summary>
        public static string LOG_RESULT_OK_MAINTENANCE_BEGIN {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_MAINTENANCE_BEGIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK maintenance end.
        /// </summary>
        public static string LOG_RESULT_OK_MAINTENANCE_END {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_MAINTENANCE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK maintenance update.
        /// </summary>
        public static string LOG_RESULT_OK_MAINTENANCE_UPDATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_MAINTENANCE_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK object create.
        /// </summary>
        public static string LOG_RESULT_OK_OBJECT_CREATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_OBJECT_CREATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK object delete.
        /// </summary>
        public static string LOG_RESULT_OK_OBJECT_DELETE {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_OBJECT_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK object deletion.
        /// </summary>
        public static string LOG_RESULT_OK_OBJECT_DELETION {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_OBJECT_DELETION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK object unchanged.
        /// </summary>
        public static string LOG_RESULT_OK_OBJECT_UNCHANGED {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_OBJECT_UNCHANGED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result OK object update.
        /// </summary>
        public static string LOG_RESULT_OK_OBJECT_UPDATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_OK_OBJECT_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result summary caching.
        /// </summary>
        public static string LOG_RESULT_SUMMARY_CACHING {
            get {
                return ResourceManager.GetString("LOG_RESULT_SUMMARY_CACHING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result summary object persist: {0}, {1}, {2}.
        /// </summary>
        public static string LOG_RESULT_SUMMARY_OBJECT_PERSIST {
            get {
                return ResourceManager.GetString("LOG_RESULT_SUMMARY_OBJECT_PERSIST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result warning database attachment.
        /// </summary>
        public static string LOG_RESULT_WARNING_DATABASE_ATTACHMENT {
            get {
                return ResourceManager.GetString("LOG_RESULT_WARNING_DATABASE_ATTACHMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result warning file validate unsupport encodinged.
        /// </summary>
        public static string LOG_RESULT_WARNING_FILE_VALIDATE_UNSUPPORT_ENCODINGED {
            get {
                return ResourceManager.GetString("LOG_RESULT_WARNING_FILE_VALIDATE_UNSUPPORT_ENCODINGED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result warning object create.
        /// </summary>
        public static string LOG_RESULT_WARNING_OBJECT_CREATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_WARNING_OBJECT_CREATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result warning object persist.
        /// </summary>
        public static string LOG_RESULT_WARNING_OBJECT_PERSIST {
            get {
                return ResourceManager.GetString("LOG_RESULT_WARNING_OBJECT_PERSIST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result warning object update.
        /// </summary>
        public static string LOG_RESULT_WARNING_OBJECT_UPDATE {
            get {
                return ResourceManager.GetString("LOG_RESULT_WARNING_OBJECT_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log sub result deactivated keys: {0}.
        /// </summary>
        public static string LOG_SUB_RESULT_DEACTIVATED_KEYS {
            get {
                return ResourceManager.GetString("LOG_SUB_RESULT_DEACTIVATED_KEYS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log sub result missing objects: {0}.
        /// </summary>
        public static string LOG_SUB_RESULT_MISSING_OBJECTS {
            get {
                return ResourceManager.GetString("LOG_SUB_RESULT_MISSING_OBJECTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column alarm count.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_ALARM_COUNT {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_ALARM_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column controlpoint datetime.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_CONTROLPOINT_DATETIME {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_CONTROLPOINT_DATETIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column info.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_INFO {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column log text.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_LOG_TEXT {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_LOG_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column PC datetime.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_PC_DATETIME {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_PC_DATETIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column reset.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_RESET {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_RESET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column source count.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_SOURCE_COUNT {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_SOURCE_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column where.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_WHERE {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_WHERE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log viewer column who.
        /// </summary>
        public static string LOG_VIEWER_COLUMN_WHO {
            get {
                return ResourceManager.GetString("LOG_VIEWER_COLUMN_WHO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LS10 software version for special functionality: {0}, {1}.
        /// </summary>
        public static string LS10_SOFTWARE_VERSION_FOR_SPECIAL_FUNCTIONALITY {
            get {
                return ResourceManager.GetString("LS10_SOFTWARE_VERSION_FOR_SPECIAL_FUNCTIONALITY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License message workstations part a.
        /// </summary>
        public static string LicenseMessageWorkstations_PartA {
            get {
                return ResourceManager.GetString("LicenseMessageWorkstations_PartA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License message workstations part b: {0}.
        /// </summary>
        public static string LicenseMessageWorkstations_PartB {
            get {
                return ResourceManager.GetString("LicenseMessageWorkstations_PartB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License message workstations part c.
        /// </summary>
        public static string LicenseMessageWorkstations_PartC {
            get {
                return ResourceManager.GetString("LicenseMessageWorkstations_PartC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locality type IP.
        /// </summary>
        public static string LocalityTypeIP {
            get {
                return ResourceManager.GetString("LocalityTypeIP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locality type local.
        /// </summary>
        public static string LocalityTypeLocal {
            get {
                return ResourceManager.GetString("LocalityTypeLocal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locality type local USB.
        /// </summary>
        public static string LocalityTypeLocalUSB {
            get {
                return ResourceManager.GetString("LocalityTypeLocalUSB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locality type modem.
        /// </summary>
        public static string LocalityTypeModem {
            get {
                return ResourceManager.GetString("LocalityTypeModem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locality type modem IP.
        /// </summary>
        public static string LocalityTypeModemIP {
            get {
                return ResourceManager.GetString("LocalityTypeModemIP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log result maintenance no changes required.
        /// </summary>
        public static string LogResultMaintenanceNoChangesRequired {
            get {
                return ResourceManager.GetString("LogResultMaintenanceNoChangesRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logged in operator has been deleted.
        /// </summary>
        public static string LoggedInOperatorHasBeenDeleted {
            get {
                return ResourceManager.GetString("LoggedInOperatorHasBeenDeleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login login authentication basic.
        /// </summary>
        public static string Login_LoginAuthentication_Basic {
            get {
                return ResourceManager.GetString("Login_LoginAuthentication_Basic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login login error.
        /// </summary>
        public static string Login_LoginError {
            get {
                return ResourceManager.GetString("Login_LoginError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login pw operator error.
        /// </summary>
        public static string Login_PWOperatorError {
            get {
                return ResourceManager.GetString("Login_PWOperatorError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manual backup destpath empty.
        /// </summary>
        public static string MANUAL_BACKUP_DESTPATH_EMPTY {
            get {
                return ResourceManager.GetString("MANUAL_BACKUP_DESTPATH_EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft exchange get resources failed.
        /// </summary>
        public static string MICROSOFT_EXCHANGE_GET_RESOURCES_FAILED {
            get {
                return ResourceManager.GetString("MICROSOFT_EXCHANGE_GET_RESOURCES_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft exchange resource.
        /// </summary>
        public static string MICROSOFT_EXCHANGE_RESOURCE {
            get {
                return ResourceManager.GetString("MICROSOFT_EXCHANGE_RESOURCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft exchange resources.
        /// </summary>
        public static string MICROSOFT_EXCHANGE_RESOURCES {
            get {
                return ResourceManager.GetString("MICROSOFT_EXCHANGE_RESOURCES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft exchange server.
        /// </summary>
        public static string MICROSOFT_EXCHANGE_SERVER {
            get {
                return ResourceManager.GetString("MICROSOFT_EXCHANGE_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modem type cv61 GSM v2.
        /// </summary>
        public static string MODEM_TYPE_CV61_GSM_V2 {
            get {
                return ResourceManager.GetString("MODEM_TYPE_CV61_GSM_V2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modem type standard hayes.
        /// </summary>
        public static string MODEM_TYPE_STANDARD_HAYES {
            get {
                return ResourceManager.GetString("MODEM_TYPE_STANDARD_HAYES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not supported architecture: {0}, {1}.
        /// </summary>
        public static string NOT_SUPPORTED_ARCHITECTURE {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_ARCHITECTURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not supported by unilock: {0}.
        /// </summary>
        public static string NOT_SUPPORTED_BY_UNILOCK {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_BY_UNILOCK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not supported header.
        /// </summary>
        public static string NOT_SUPPORTED_HEADER {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NOX operator profile admin.
        /// </summary>
        public static string NOX_OPERATOR_PROFILE_ADMIN {
            get {
                return ResourceManager.GetString("NOX_OPERATOR_PROFILE_ADMIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NOX operator profile service.
        /// </summary>
        public static string NOX_OPERATOR_PROFILE_SERVICE {
            get {
                return ResourceManager.GetString("NOX_OPERATOR_PROFILE_SERVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints alarm output.
        /// </summary>
        public static string ObjectControlpoints_AlarmOutput {
            get {
                return ResourceManager.GetString("ObjectControlpoints_AlarmOutput", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints alarm pass coupling.
        /// </summary>
        public static string ObjectControlpoints_AlarmPassCoupling {
            get {
                return ResourceManager.GetString("ObjectControlpoints_AlarmPassCoupling", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints door closed.
        /// </summary>
        public static string ObjectControlpoints_DoorClosed {
            get {
                return ResourceManager.GetString("ObjectControlpoints_DoorClosed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints door open.
        /// </summary>
        public static string ObjectControlpoints_DoorOpen {
            get {
                return ResourceManager.GetString("ObjectControlpoints_DoorOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints door unlocked.
        /// </summary>
        public static string ObjectControlpoints_DoorUnlocked {
            get {
                return ResourceManager.GetString("ObjectControlpoints_DoorUnlocked", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints geen led.
        /// </summary>
        public static string ObjectControlpoints_GeenLED {
            get {
                return ResourceManager.GetString("ObjectControlpoints_GeenLED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints input high: {0}.
        /// </summary>
        public static string ObjectControlpoints_InputHigh {
            get {
                return ResourceManager.GetString("ObjectControlpoints_InputHigh", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints input low: {0}.
        /// </summary>
        public static string ObjectControlpoints_InputLow {
            get {
                return ResourceManager.GetString("ObjectControlpoints_InputLow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints out pass disabled.
        /// </summary>
        public static string ObjectControlpoints_OutPassDisabled {
            get {
                return ResourceManager.GetString("ObjectControlpoints_OutPassDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints out pass enabled.
        /// </summary>
        public static string ObjectControlpoints_OutPassEnabled {
            get {
                return ResourceManager.GetString("ObjectControlpoints_OutPassEnabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints output: {0}.
        /// </summary>
        public static string ObjectControlpoints_Output {
            get {
                return ResourceManager.GetString("ObjectControlpoints_Output", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints red led.
        /// </summary>
        public static string ObjectControlpoints_RedLED {
            get {
                return ResourceManager.GetString("ObjectControlpoints_RedLED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints sound alarm.
        /// </summary>
        public static string ObjectControlpoints_SoundAlarm {
            get {
                return ResourceManager.GetString("ObjectControlpoints_SoundAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object controlpoints yellow led.
        /// </summary>
        public static string ObjectControlpoints_YellowLED {
            get {
                return ResourceManager.GetString("ObjectControlpoints_YellowLED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license days left: {0}.
        /// </summary>
        public static string ObjectLicense_DaysLeft {
            get {
                return ResourceManager.GetString("ObjectLicense_DaysLeft", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license error storing license number.
        /// </summary>
        public static string ObjectLicense_ErrorStoringLicenseNumber {
            get {
                return ResourceManager.GetString("ObjectLicense_ErrorStoringLicenseNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license file not found.
        /// </summary>
        public static string ObjectLicense_FileNotFound {
            get {
                return ResourceManager.GetString("ObjectLicense_FileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license invalid cfg file.
        /// </summary>
        public static string ObjectLicense_InvalidCfgFile {
            get {
                return ResourceManager.GetString("ObjectLicense_InvalidCfgFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license license changed store verify.
        /// </summary>
        public static string ObjectLicense_LicenseChangedStoreVerify {
            get {
                return ResourceManager.GetString("ObjectLicense_LicenseChangedStoreVerify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license license deactivate demo days left: {0}.
        /// </summary>
        public static string ObjectLicense_LicenseDeactivateDemoDaysLeft {
            get {
                return ResourceManager.GetString("ObjectLicense_LicenseDeactivateDemoDaysLeft", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license license deactivated.
        /// </summary>
        public static string ObjectLicense_LicenseDeactivated {
            get {
                return ResourceManager.GetString("ObjectLicense_LicenseDeactivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license license not valid for revision.
        /// </summary>
        public static string ObjectLicense_LicenseNotValidForRevision {
            get {
                return ResourceManager.GetString("ObjectLicense_LicenseNotValidForRevision", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license new license installed: {0}, {1}.
        /// </summary>
        public static string ObjectLicense_NewLicenseInstalled {
            get {
                return ResourceManager.GetString("ObjectLicense_NewLicenseInstalled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license new license replaced: {0}, {1}.
        /// </summary>
        public static string ObjectLicense_NewLicenseReplaced {
            get {
                return ResourceManager.GetString("ObjectLicense_NewLicenseReplaced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license new license replaced verify.
        /// </summary>
        public static string ObjectLicense_NewLicenseReplacedVerify {
            get {
                return ResourceManager.GetString("ObjectLicense_NewLicenseReplacedVerify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license too many workstations.
        /// </summary>
        public static string ObjectLicense_TooManyWorkstations {
            get {
                return ResourceManager.GetString("ObjectLicense_TooManyWorkstations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object license upgrade price: {0}, {1}.
        /// </summary>
        public static string ObjectLicense_UpgradePrice {
            get {
                return ResourceManager.GetString("ObjectLicense_UpgradePrice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object search UI base show nof m objects.
        /// </summary>
        public static string ObjectSearchUIBase_ShowNofMObjects {
            get {
                return ResourceManager.GetString("ObjectSearchUIBase_ShowNofMObjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object security timetables capacity exceeded warning: {0}.
        /// </summary>
        public static string ObjectSecurityTimetables_CapacityExceededWarning {
            get {
                return ResourceManager.GetString("ObjectSecurityTimetables_CapacityExceededWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object timetables capacity exceeded warning: {0}.
        /// </summary>
        public static string ObjectTimetables_CapacityExceededWarning {
            get {
                return ResourceManager.GetString("ObjectTimetables_CapacityExceededWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object type person group.
        /// </summary>
        public static string ObjectTypePersonGroup {
            get {
                return ResourceManager.GetString("ObjectTypePersonGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator page right changes not allowed.
        /// </summary>
        public static string OperatorPageRightChangesNotAllowed {
            get {
                return ResourceManager.GetString("OperatorPageRightChangesNotAllowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator page right install PC only.
        /// </summary>
        public static string OperatorPageRightInstallPcOnly {
            get {
                return ResourceManager.GetString("OperatorPageRightInstallPcOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator page right missing license.
        /// </summary>
        public static string OperatorPageRightMissingLicense {
            get {
                return ResourceManager.GetString("OperatorPageRightMissingLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator page right no view.
        /// </summary>
        public static string OperatorPageRightNoView {
            get {
                return ResourceManager.GetString("OperatorPageRightNoView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Period info: {0}, {1}, {2}.
        /// </summary>
        public static string PERIOD_INFO {
            get {
                return ResourceManager.GetString("PERIOD_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller logs filtered.
        /// </summary>
        public static string POLLER_LOGS_FILTERED {
            get {
                return ResourceManager.GetString("POLLER_LOGS_FILTERED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log antipassback violation.
        /// </summary>
        public static string POLLER_LOG_ANTIPASSBACK_VIOLATION {
            get {
                return ResourceManager.GetString("POLLER_LOG_ANTIPASSBACK_VIOLATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log checksum mismatch.
        /// </summary>
        public static string POLLER_LOG_CHECKSUM_MISMATCH {
            get {
                return ResourceManager.GetString("POLLER_LOG_CHECKSUM_MISMATCH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log clockset.
        /// </summary>
        public static string POLLER_LOG_CLOCKSET {
            get {
                return ResourceManager.GetString("POLLER_LOG_CLOCKSET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log DAS function.
        /// </summary>
        public static string POLLER_LOG_DAS_FUNCTION {
            get {
                return ResourceManager.GetString("POLLER_LOG_DAS_FUNCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log DB changed.
        /// </summary>
        public static string POLLER_LOG_DB_CHANGED {
            get {
                return ResourceManager.GetString("POLLER_LOG_DB_CHANGED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorlocked by DAS.
        /// </summary>
        public static string POLLER_LOG_DOORLOCKED_BY_DAS {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORLOCKED_BY_DAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorlocked by keyorpin.
        /// </summary>
        public static string POLLER_LOG_DOORLOCKED_BY_KEYORPIN {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORLOCKED_BY_KEYORPIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorlocked by securitylevel.
        /// </summary>
        public static string POLLER_LOG_DOORLOCKED_BY_SECURITYLEVEL {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORLOCKED_BY_SECURITYLEVEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorunlocked by DAS.
        /// </summary>
        public static string POLLER_LOG_DOORUNLOCKED_BY_DAS {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORUNLOCKED_BY_DAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorunlocked by keyorpin.
        /// </summary>
        public static string POLLER_LOG_DOORUNLOCKED_BY_KEYORPIN {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORUNLOCKED_BY_KEYORPIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorunlocked by passingout.
        /// </summary>
        public static string POLLER_LOG_DOORUNLOCKED_BY_PASSINGOUT {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORUNLOCKED_BY_PASSINGOUT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log doorunlocked by securitylevel.
        /// </summary>
        public static string POLLER_LOG_DOORUNLOCKED_BY_SECURITYLEVEL {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOORUNLOCKED_BY_SECURITYLEVEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log door forcedopen.
        /// </summary>
        public static string POLLER_LOG_DOOR_FORCEDOPEN {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOOR_FORCEDOPEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log door notclosed.
        /// </summary>
        public static string POLLER_LOG_DOOR_NOTCLOSED {
            get {
                return ResourceManager.GetString("POLLER_LOG_DOOR_NOTCLOSED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log input high.
        /// </summary>
        public static string POLLER_LOG_INPUT_HIGH {
            get {
                return ResourceManager.GetString("POLLER_LOG_INPUT_HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log input low.
        /// </summary>
        public static string POLLER_LOG_INPUT_LOW {
            get {
                return ResourceManager.GetString("POLLER_LOG_INPUT_LOW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log key blockedused.
        /// </summary>
        public static string POLLER_LOG_KEY_BLOCKEDUSED {
            get {
                return ResourceManager.GetString("POLLER_LOG_KEY_BLOCKEDUSED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log key invalid pincode.
        /// </summary>
        public static string POLLER_LOG_KEY_INVALID_PINCODE {
            get {
                return ResourceManager.GetString("POLLER_LOG_KEY_INVALID_PINCODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log key invalid pincode 5.
        /// </summary>
        public static string POLLER_LOG_KEY_INVALID_PINCODE_5 {
            get {
                return ResourceManager.GetString("POLLER_LOG_KEY_INVALID_PINCODE_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log key rejected.
        /// </summary>
        public static string POLLER_LOG_KEY_REJECTED {
            get {
                return ResourceManager.GetString("POLLER_LOG_KEY_REJECTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log license update.
        /// </summary>
        public static string POLLER_LOG_LICENSE_UPDATE {
            get {
                return ResourceManager.GetString("POLLER_LOG_LICENSE_UPDATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log location call.
        /// </summary>
        public static string POLLER_LOG_LOCATION_CALL {
            get {
                return ResourceManager.GetString("POLLER_LOG_LOCATION_CALL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log location callerror.
        /// </summary>
        public static string POLLER_LOG_LOCATION_CALLERROR {
            get {
                return ResourceManager.GetString("POLLER_LOG_LOCATION_CALLERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log lockcomputer off.
        /// </summary>
        public static string POLLER_LOG_LOCKCOMPUTER_OFF {
            get {
                return ResourceManager.GetString("POLLER_LOG_LOCKCOMPUTER_OFF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log logoverrun.
        /// </summary>
        public static string POLLER_LOG_LOGOVERRUN {
            get {
                return ResourceManager.GetString("POLLER_LOG_LOGOVERRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log log unkowndata.
        /// </summary>
        public static string POLLER_LOG_LOG_UNKOWNDATA {
            get {
                return ResourceManager.GetString("POLLER_LOG_LOG_UNKOWNDATA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log online offline.
        /// </summary>
        public static string POLLER_LOG_ONLINE_OFFLINE {
            get {
                return ResourceManager.GetString("POLLER_LOG_ONLINE_OFFLINE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log output used.
        /// </summary>
        public static string POLLER_LOG_OUTPUT_USED {
            get {
                return ResourceManager.GetString("POLLER_LOG_OUTPUT_USED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log PC error.
        /// </summary>
        public static string POLLER_LOG_PC_ERROR {
            get {
                return ResourceManager.GetString("POLLER_LOG_PC_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log program start or stop.
        /// </summary>
        public static string POLLER_LOG_PROGRAM_START_OR_STOP {
            get {
                return ResourceManager.GetString("POLLER_LOG_PROGRAM_START_OR_STOP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log securitylevel changed.
        /// </summary>
        public static string POLLER_LOG_SECURITYLEVEL_CHANGED {
            get {
                return ResourceManager.GetString("POLLER_LOG_SECURITYLEVEL_CHANGED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log select alarm to reset.
        /// </summary>
        public static string POLLER_LOG_SELECT_ALARM_TO_RESET {
            get {
                return ResourceManager.GetString("POLLER_LOG_SELECT_ALARM_TO_RESET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log vcc change netorbattery.
        /// </summary>
        public static string POLLER_LOG_VCC_CHANGE_NETORBATTERY {
            get {
                return ResourceManager.GetString("POLLER_LOG_VCC_CHANGE_NETORBATTERY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log xx function.
        /// </summary>
        public static string POLLER_LOG_XX_FUNCTION {
            get {
                return ResourceManager.GetString("POLLER_LOG_XX_FUNCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poller log x function.
        /// </summary>
        public static string POLLER_LOG_X_FUNCTION {
            get {
                return ResourceManager.GetString("POLLER_LOG_X_FUNCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string PRIORITY {
            get {
                return ResourceManager.GetString("PRIORITY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pronestoe webservice.
        /// </summary>
        public static string PRONESTOE_WEBSERVICE {
            get {
                return ResourceManager.GetString("PRONESTOE_WEBSERVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pronestor booking description: {0}.
        /// </summary>
        public static string PRONESTOR_BOOKING_DESCRIPTION {
            get {
                return ResourceManager.GetString("PRONESTOR_BOOKING_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pronestor get rooms failed.
        /// </summary>
        public static string PRONESTOR_GET_ROOMS_FAILED {
            get {
                return ResourceManager.GetString("PRONESTOR_GET_ROOMS_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pronestor room.
        /// </summary>
        public static string PRONESTOR_ROOM {
            get {
                return ResourceManager.GetString("PRONESTOR_ROOM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pronestor rooms.
        /// </summary>
        public static string PRONESTOR_ROOMS {
            get {
                return ResourceManager.GetString("PRONESTOR_ROOMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person group create CSV not possible1.
        /// </summary>
        public static string PersonGroup_CreateCsv_NotPossible1 {
            get {
                return ResourceManager.GetString("PersonGroup_CreateCsv_NotPossible1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person picture add.
        /// </summary>
        public static string PersonPicture_Add {
            get {
                return ResourceManager.GetString("PersonPicture_Add", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person picture change.
        /// </summary>
        public static string PersonPicture_Change {
            get {
                return ResourceManager.GetString("PersonPicture_Change", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person key type 1.
        /// </summary>
        public static string Person_Key_Type_1 {
            get {
                return ResourceManager.GetString("Person_Key_Type_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person key type 2.
        /// </summary>
        public static string Person_Key_Type_2 {
            get {
                return ResourceManager.GetString("Person_Key_Type_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person key type 3.
        /// </summary>
        public static string Person_Key_Type_3 {
            get {
                return ResourceManager.GetString("Person_Key_Type_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person key USB string received: {0}.
        /// </summary>
        public static string Person_Key_USBStringReceived {
            get {
                return ResourceManager.GetString("Person_Key_USBStringReceived", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person picture on installation PC.
        /// </summary>
        public static string Person_Picture_OnInstallationPc {
            get {
                return ResourceManager.GetString("Person_Picture_OnInstallationPc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Required authentication mode: {0}.
        /// </summary>
        public static string REQUIRED_AUTHENTICATION_MODE {
            get {
                return ResourceManager.GetString("REQUIRED_AUTHENTICATION_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resources.
        /// </summary>
        public static string RESOURCES {
            get {
                return ResourceManager.GetString("RESOURCES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resources available: {0}.
        /// </summary>
        public static string RESOURCES_AVAILABLE {
            get {
                return ResourceManager.GetString("RESOURCES_AVAILABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resources selected: {0}.
        /// </summary>
        public static string RESOURCES_SELECTED {
            get {
                return ResourceManager.GetString("RESOURCES_SELECTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security level master keys only long text.
        /// </summary>
        public static string SECURITY_LEVEL_MASTER_KEYS_ONLY_LONG_TEXT {
            get {
                return ResourceManager.GetString("SECURITY_LEVEL_MASTER_KEYS_ONLY_LONG_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sending to controlunit.
        /// </summary>
        public static string SENDING_TO_CONTROLUNIT {
            get {
                return ResourceManager.GetString("SENDING_TO_CONTROLUNIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string SIZE {
            get {
                return ResourceManager.GetString("SIZE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day a.
        /// </summary>
        public static string SPECIAL_DAY_A {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_A", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day b.
        /// </summary>
        public static string SPECIAL_DAY_B {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_B", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day c.
        /// </summary>
        public static string SPECIAL_DAY_C {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_C", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day d.
        /// </summary>
        public static string SPECIAL_DAY_D {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day e.
        /// </summary>
        public static string SPECIAL_DAY_E {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_E", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special day f.
        /// </summary>
        public static string SPECIAL_DAY_F {
            get {
                return ResourceManager.GetString("SPECIAL_DAY_F", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL database.
        /// </summary>
        public static string SQL_DATABASE {
            get {
                return ResourceManager.GetString("SQL_DATABASE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server.
        /// </summary>
        public static string SQL_SERVER {
            get {
                return ResourceManager.GetString("SQL_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server config.
        /// </summary>
        public static string SQL_SERVER_CONFIG {
            get {
                return ResourceManager.GetString("SQL_SERVER_CONFIG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server discovery.
        /// </summary>
        public static string SQL_SERVER_DISCOVERY {
            get {
                return ResourceManager.GetString("SQL_SERVER_DISCOVERY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server discovery error: {0}, {1}.
        /// </summary>
        public static string SQL_SERVER_DISCOVERY_ERROR {
            get {
                return ResourceManager.GetString("SQL_SERVER_DISCOVERY_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server discovery error COM exception.
        /// </summary>
        public static string SQL_SERVER_DISCOVERY_ERROR_COM_EXCEPTION {
            get {
                return ResourceManager.GetString("SQL_SERVER_DISCOVERY_ERROR_COM_EXCEPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server discovery error unauthorized user.
        /// </summary>
        public static string SQL_SERVER_DISCOVERY_ERROR_UNAUTHORIZED_USER {
            get {
                return ResourceManager.GetString("SQL_SERVER_DISCOVERY_ERROR_UNAUTHORIZED_USER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server express download name.
        /// </summary>
        public static string SQL_SERVER_EXPRESS_DOWNLOAD_NAME {
            get {
                return ResourceManager.GetString("SQL_SERVER_EXPRESS_DOWNLOAD_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server install header: {0}.
        /// </summary>
        public static string SQL_SERVER_INSTALL_HEADER {
            get {
                return ResourceManager.GetString("SQL_SERVER_INSTALL_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server install process: {0}, {1}.
        /// </summary>
        public static string SQL_SERVER_INSTALL_PROCESS {
            get {
                return ResourceManager.GetString("SQL_SERVER_INSTALL_PROCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server obsolete: {0}.
        /// </summary>
        public static string SQL_SERVER_OBSOLETE {
            get {
                return ResourceManager.GetString("SQL_SERVER_OBSOLETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start SQL server browser.
        /// </summary>
        public static string START_SQL_SERVER_BROWSER {
            get {
                return ResourceManager.GetString("START_SQL_SERVER_BROWSER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start SQL server browser error.
        /// </summary>
        public static string START_SQL_SERVER_BROWSER_ERROR {
            get {
                return ResourceManager.GetString("START_SQL_SERVER_BROWSER_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status import source end: {0}.
        /// </summary>
        public static string STATUS_IMPORT_SOURCE_END {
            get {
                return ResourceManager.GetString("STATUS_IMPORT_SOURCE_END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status import source start: {0}.
        /// </summary>
        public static string STATUS_IMPORT_SOURCE_START {
            get {
                return ResourceManager.GetString("STATUS_IMPORT_SOURCE_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stopped.
        /// </summary>
        public static string STOPPED {
            get {
                return ResourceManager.GetString("STOPPED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to System resources.
        /// </summary>
        public static string SYSTEM_RESOURCES {
            get {
                return ResourceManager.GetString("SYSTEM_RESOURCES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search name.
        /// </summary>
        public static string SearchName {
            get {
                return ResourceManager.GetString("SearchName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search fields door.
        /// </summary>
        public static string Search_FieldsDoor {
            get {
                return ResourceManager.GetString("Search_FieldsDoor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search no nobjects.
        /// </summary>
        public static string Search_NoNobjects {
            get {
                return ResourceManager.GetString("Search_NoNobjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search search in fields: {0}.
        /// </summary>
        public static string Search_SearchInFields {
            get {
                return ResourceManager.GetString("Search_SearchInFields", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search searh on: {0}.
        /// </summary>
        public static string Search_SearhOn {
            get {
                return ResourceManager.GetString("Search_SearhOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name access statistics.
        /// </summary>
        public static string SoftwareNameAccessStatistics {
            get {
                return ResourceManager.GetString("SoftwareNameAccessStatistics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name area view.
        /// </summary>
        public static string SoftwareNameAreaView {
            get {
                return ResourceManager.GetString("SoftwareNameAreaView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name cfg edit.
        /// </summary>
        public static string SoftwareNameCfgEdit {
            get {
                return ResourceManager.GetString("SoftwareNameCfgEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name editor.
        /// </summary>
        public static string SoftwareNameEditor {
            get {
                return ResourceManager.GetString("SoftwareNameEditor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name poller.
        /// </summary>
        public static string SoftwareNamePoller {
            get {
                return ResourceManager.GetString("SoftwareNamePoller", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software name ul import.
        /// </summary>
        public static string SoftwareNameULImport {
            get {
                return ResourceManager.GetString("SoftwareNameULImport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update caption.
        /// </summary>
        public static string SoftwareUpdateCaption {
            get {
                return ResourceManager.GetString("SoftwareUpdateCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update file info: {0}, {1}.
        /// </summary>
        public static string SoftwareUpdateFileInfo {
            get {
                return ResourceManager.GetString("SoftwareUpdateFileInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update is updated: {0}.
        /// </summary>
        public static string SoftwareUpdateIsUpdated {
            get {
                return ResourceManager.GetString("SoftwareUpdateIsUpdated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update no file.
        /// </summary>
        public static string SoftwareUpdateNoFile {
            get {
                return ResourceManager.GetString("SoftwareUpdateNoFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update older additional info.
        /// </summary>
        public static string SoftwareUpdateOlderAdditionalInfo {
            get {
                return ResourceManager.GetString("SoftwareUpdateOlderAdditionalInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update older warning.
        /// </summary>
        public static string SoftwareUpdateOlderWarning {
            get {
                return ResourceManager.GetString("SoftwareUpdateOlderWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software update prompt: {0}, {1}.
        /// </summary>
        public static string SoftwareUpdatePrompt {
            get {
                return ResourceManager.GetString("SoftwareUpdatePrompt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Static membership violation.
        /// </summary>
        public static string Static_Membership_Violation {
            get {
                return ResourceManager.GetString("Static_Membership_Violation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Title information.
        /// </summary>
        public static string TITLE_INFORMATION {
            get {
                return ResourceManager.GetString("TITLE_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string TO {
            get {
                return ResourceManager.GetString("TO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tooltip continous time period.
        /// </summary>
        public static string TOOLTIP_CONTINOUS_TIME_PERIOD {
            get {
                return ResourceManager.GetString("TOOLTIP_CONTINOUS_TIME_PERIOD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tooltip delete time period.
        /// </summary>
        public static string TOOLTIP_DELETE_TIME_PERIOD {
            get {
                return ResourceManager.GetString("TOOLTIP_DELETE_TIME_PERIOD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tooltip fine tune.
        /// </summary>
        public static string TOOLTIP_FINE_TUNE {
            get {
                return ResourceManager.GetString("TOOLTIP_FINE_TUNE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Too many objects with license: {0}, {1}.
        /// </summary>
        public static string TooManyObjectsWithLicense {
            get {
                return ResourceManager.GetString("TooManyObjectsWithLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Too many objects without license: {0}, {1}, {2}.
        /// </summary>
        public static string TooManyObjectsWithoutLicense {
            get {
                return ResourceManager.GetString("TooManyObjectsWithoutLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tool strip alarm label: {0}.
        /// </summary>
        public static string ToolStripAlarmLabel {
            get {
                return ResourceManager.GetString("ToolStripAlarmLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to add period existing: {0}.
        /// </summary>
        public static string UNABLE_TO_ADD_PERIOD_EXISTING {
            get {
                return ResourceManager.GetString("UNABLE_TO_ADD_PERIOD_EXISTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to add period full: {0}.
        /// </summary>
        public static string UNABLE_TO_ADD_PERIOD_FULL {
            get {
                return ResourceManager.GetString("UNABLE_TO_ADD_PERIOD_FULL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to add period null.
        /// </summary>
        public static string UNABLE_TO_ADD_PERIOD_NULL {
            get {
                return ResourceManager.GetString("UNABLE_TO_ADD_PERIOD_NULL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undescribed.
        /// </summary>
        public static string UNDESCRIBED {
            get {
                return ResourceManager.GetString("UNDESCRIBED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unencrypted.
        /// </summary>
        public static string UNENCRYPTED {
            get {
                return ResourceManager.GetString("UNENCRYPTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unilock poller stopped errorwritinglog.
        /// </summary>
        public static string UNILOCK_POLLER_STOPPED_ERRORWRITINGLOG {
            get {
                return ResourceManager.GetString("UNILOCK_POLLER_STOPPED_ERRORWRITINGLOG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unilock polling stopped byuser.
        /// </summary>
        public static string UNILOCK_POLLING_STOPPED_BYUSER {
            get {
                return ResourceManager.GetString("UNILOCK_POLLING_STOPPED_BYUSER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unilock polling stopped databasechanged.
        /// </summary>
        public static string UNILOCK_POLLING_STOPPED_DATABASECHANGED {
            get {
                return ResourceManager.GetString("UNILOCK_POLLING_STOPPED_DATABASECHANGED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unilock polling stopped licenseexpired.
        /// </summary>
        public static string UNILOCK_POLLING_STOPPED_LICENSEEXPIRED {
            get {
                return ResourceManager.GetString("UNILOCK_POLLING_STOPPED_LICENSEEXPIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string UNKNOWN {
            get {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unnamed.
        /// </summary>
        public static string UNNAMED {
            get {
                return ResourceManager.GetString("UNNAMED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        public static string USERNAME {
            get {
                return ResourceManager.GetString("USERNAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator group name admin.
        /// </summary>
        public static string UniLockOperatorGroupName_Admin {
            get {
                return ResourceManager.GetString("UniLockOperatorGroupName_Admin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name admin.
        /// </summary>
        public static string UniLockOperatorLogInName_Admin {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_Admin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name area monitoring.
        /// </summary>
        public static string UniLockOperatorLogInName_AreaMonitoring {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_AreaMonitoring", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name import.
        /// </summary>
        public static string UniLockOperatorLogInName_Import {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_Import", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name install.
        /// </summary>
        public static string UniLockOperatorLogInName_Install {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name system.
        /// </summary>
        public static string UniLockOperatorLogInName_System {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_System", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name web server.
        /// </summary>
        public static string UniLockOperatorLogInName_WebServer {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_WebServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator log in name web server request.
        /// </summary>
        public static string UniLockOperatorLogInName_WebServerRequest {
            get {
                return ResourceManager.GetString("UniLockOperatorLogInName_WebServerRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator login name web API.
        /// </summary>
        public static string UniLockOperatorLoginName_WebAPI {
            get {
                return ResourceManager.GetString("UniLockOperatorLoginName_WebAPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name admin.
        /// </summary>
        public static string UniLockOperatorName_Admin {
            get {
                return ResourceManager.GetString("UniLockOperatorName_Admin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name area monitoring.
        /// </summary>
        public static string UniLockOperatorName_AreaMonitoring {
            get {
                return ResourceManager.GetString("UniLockOperatorName_AreaMonitoring", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name import.
        /// </summary>
        public static string UniLockOperatorName_Import {
            get {
                return ResourceManager.GetString("UniLockOperatorName_Import", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name install.
        /// </summary>
        public static string UniLockOperatorName_Install {
            get {
                return ResourceManager.GetString("UniLockOperatorName_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name system.
        /// </summary>
        public static string UniLockOperatorName_System {
            get {
                return ResourceManager.GetString("UniLockOperatorName_System", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name web API.
        /// </summary>
        public static string UniLockOperatorName_WebAPI {
            get {
                return ResourceManager.GetString("UniLockOperatorName_WebAPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name web server.
        /// </summary>
        public static string UniLockOperatorName_WebServer {
            get {
                return ResourceManager.GetString("UniLockOperatorName_WebServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator name web server request.
        /// </summary>
        public static string UniLockOperatorName_WebServerRequest {
            get {
                return ResourceManager.GetString("UniLockOperatorName_WebServerRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UniLock operator logged out.
        /// </summary>
        public static string UniLockOperator_LoggedOut {
            get {
                return ResourceManager.GetString("UniLockOperator_LoggedOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video survillance description milestone.
        /// </summary>
        public static string VIDEO_SURVILLANCE_DESCRIPTION_MILESTONE {
            get {
                return ResourceManager.GetString("VIDEO_SURVILLANCE_DESCRIPTION_MILESTONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video survillance description onvif.
        /// </summary>
        public static string VIDEO_SURVILLANCE_DESCRIPTION_ONVIF {
            get {
                return ResourceManager.GetString("VIDEO_SURVILLANCE_DESCRIPTION_ONVIF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance awaiting video stream.
        /// </summary>
        public static string VideoSurveillanceAwaitingVideoStream {
            get {
                return ResourceManager.GetString("VideoSurveillanceAwaitingVideoStream", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance closing video stream client.
        /// </summary>
        public static string VideoSurveillanceClosingVideoStreamClient {
            get {
                return ResourceManager.GetString("VideoSurveillanceClosingVideoStreamClient", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance creating video stream client.
        /// </summary>
        public static string VideoSurveillanceCreatingVideoStreamClient {
            get {
                return ResourceManager.GetString("VideoSurveillanceCreatingVideoStreamClient", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance error unspecified.
        /// </summary>
        public static string VideoSurveillanceErrorUnspecified {
            get {
                return ResourceManager.GetString("VideoSurveillanceErrorUnspecified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance get video sequence uri.
        /// </summary>
        public static string VideoSurveillanceGetVideoSequenceUri {
            get {
                return ResourceManager.GetString("VideoSurveillanceGetVideoSequenceUri", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance get video sequence uri error.
        /// </summary>
        public static string VideoSurveillanceGetVideoSequenceUriError {
            get {
                return ResourceManager.GetString("VideoSurveillanceGetVideoSequenceUriError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance get video sequence uri timeout.
        /// </summary>
        public static string VideoSurveillanceGetVideoSequenceUriTimeout {
            get {
                return ResourceManager.GetString("VideoSurveillanceGetVideoSequenceUriTimeout", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance login.
        /// </summary>
        public static string VideoSurveillanceLogin {
            get {
                return ResourceManager.GetString("VideoSurveillanceLogin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance login error: {0}.
        /// </summary>
        public static string VideoSurveillanceLoginError {
            get {
                return ResourceManager.GetString("VideoSurveillanceLoginError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance missing components.
        /// </summary>
        public static string VideoSurveillanceMissingComponents {
            get {
                return ResourceManager.GetString("VideoSurveillanceMissingComponents", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance no license.
        /// </summary>
        public static string VideoSurveillanceNoLicense {
            get {
                return ResourceManager.GetString("VideoSurveillanceNoLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance no video sequence found.
        /// </summary>
        public static string VideoSurveillanceNoVideoSequenceFound {
            get {
                return ResourceManager.GetString("VideoSurveillanceNoVideoSequenceFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance no video stream.
        /// </summary>
        public static string VideoSurveillanceNoVideoStream {
            get {
                return ResourceManager.GetString("VideoSurveillanceNoVideoStream", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance no video stream error.
        /// </summary>
        public static string VideoSurveillanceNoVideoStreamError {
            get {
                return ResourceManager.GetString("VideoSurveillanceNoVideoStreamError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance reached video sequences end.
        /// </summary>
        public static string VideoSurveillanceReachedVideoSequencesEnd {
            get {
                return ResourceManager.GetString("VideoSurveillanceReachedVideoSequencesEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance reached video sequences start.
        /// </summary>
        public static string VideoSurveillanceReachedVideoSequencesStart {
            get {
                return ResourceManager.GetString("VideoSurveillanceReachedVideoSequencesStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video sequence search: {0}.
        /// </summary>
        public static string VideoSurveillanceVideoSequenceSearch {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoSequenceSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video sequence search error.
        /// </summary>
        public static string VideoSurveillanceVideoSequenceSearchError {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoSequenceSearchError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video sequence search timeout.
        /// </summary>
        public static string VideoSurveillanceVideoSequenceSearchTimeout {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoSequenceSearchTimeout", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video stream client closed.
        /// </summary>
        public static string VideoSurveillanceVideoStreamClientClosed {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoStreamClientClosed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video stream client created.
        /// </summary>
        public static string VideoSurveillanceVideoStreamClientCreated {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoStreamClientCreated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video stream live.
        /// </summary>
        public static string VideoSurveillanceVideoStreamLive {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoStreamLive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video surveillance video stream recording.
        /// </summary>
        public static string VideoSurveillanceVideoStreamRecording {
            get {
                return ResourceManager.GetString("VideoSurveillanceVideoStreamRecording", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Webapi.
        /// </summary>
        public static string WEBAPI {
            get {
                return ResourceManager.GetString("WEBAPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Webserver.
        /// </summary>
        public static string WEBSERVER {
            get {
                return ResourceManager.GetString("WEBSERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web access.
        /// </summary>
        public static string WEB_ACCESS {
            get {
                return ResourceManager.GetString("WEB_ACCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web connection missing header.
        /// </summary>
        public static string WEB_CONNECTION_MISSING_HEADER {
            get {
                return ResourceManager.GetString("WEB_CONNECTION_MISSING_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web connection missing message: {0}.
        /// </summary>
        public static string WEB_CONNECTION_MISSING_MESSAGE {
            get {
                return ResourceManager.GetString("WEB_CONNECTION_MISSING_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Winkas get resources failed.
        /// </summary>
        public static string WINKAS_GET_RESOURCES_FAILED {
            get {
                return ResourceManager.GetString("WINKAS_GET_RESOURCES_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Winkas resource.
        /// </summary>
        public static string WINKAS_RESOURCE {
            get {
                return ResourceManager.GetString("WINKAS_RESOURCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Winkas resources.
        /// </summary>
        public static string WINKAS_RESOURCES {
            get {
                return ResourceManager.GetString("WINKAS_RESOURCES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Winkas webservice.
        /// </summary>
        public static string WINKAS_WEBSERVICE {
            get {
                return ResourceManager.GetString("WINKAS_WEBSERVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status certificate expired: {0}, {1}.
        /// </summary>
        public static string WebAPI_Status_Certificate_Expired {
            get {
                return ResourceManager.GetString("WebAPI_Status_Certificate_Expired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status certificate expires soon: {0}, {1}.
        /// </summary>
        public static string WebAPI_Status_Certificate_ExpiresSoon {
            get {
                return ResourceManager.GetString("WebAPI_Status_Certificate_ExpiresSoon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status certificate not found: {0}.
        /// </summary>
        public static string WebAPI_Status_Certificate_Not_Found {
            get {
                return ResourceManager.GetString("WebAPI_Status_Certificate_Not_Found", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status details running demo: {0}, {1}.
        /// </summary>
        public static string WebAPI_Status_Details_Running_Demo {
            get {
                return ResourceManager.GetString("WebAPI_Status_Details_Running_Demo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status details stopped demo: {0}.
        /// </summary>
        public static string WebAPI_Status_Details_Stopped_Demo {
            get {
                return ResourceManager.GetString("WebAPI_Status_Details_Stopped_Demo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status details stopped license.
        /// </summary>
        public static string WebAPI_Status_Details_Stopped_License {
            get {
                return ResourceManager.GetString("WebAPI_Status_Details_Stopped_License", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status no certificate found.
        /// </summary>
        public static string WebAPI_Status_No_Certificate_Found {
            get {
                return ResourceManager.GetString("WebAPI_Status_No_Certificate_Found", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status port unavailable: {0}.
        /// </summary>
        public static string WebAPI_Status_Port_Unavailable {
            get {
                return ResourceManager.GetString("WebAPI_Status_Port_Unavailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status running.
        /// </summary>
        public static string WebAPI_Status_Running {
            get {
                return ResourceManager.GetString("WebAPI_Status_Running", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status stopped.
        /// </summary>
        public static string WebAPI_Status_Stopped {
            get {
                return ResourceManager.GetString("WebAPI_Status_Stopped", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status stopped error.
        /// </summary>
        public static string WebAPI_Status_Stopped_Error {
            get {
                return ResourceManager.GetString("WebAPI_Status_Stopped_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status stopped operator.
        /// </summary>
        public static string WebAPI_Status_Stopped_Operator {
            get {
                return ResourceManager.GetString("WebAPI_Status_Stopped_Operator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web API status warning.
        /// </summary>
        public static string WebAPI_Status_Warning {
            get {
                return ResourceManager.GetString("WebAPI_Status_Warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Xceedkey.
        /// </summary>
        public static string XCEEDKEY {
            get {
                return ResourceManager.GetString("XCEEDKEY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XML data stream.
        /// </summary>
        public static string XML_DATA_STREAM {
            get {
                return ResourceManager.GetString("XML_DATA_STREAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XML file.
        /// </summary>
        public static string XML_FILE {
            get {
                return ResourceManager.GetString("XML_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opholdstid udløbet.
        /// </summary>
        public static string LogUtils_EnsureLogNrDictionary_Opholdstid_udløbet {
            get {
                return ResourceManager.GetString("LogUtils_EnsureLogNrDictionary_Opholdstid_udløbet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Områdelogninger.
        /// </summary>
        public static string LogUtils_EnsureLogNrDictionary_Områdelogninger {
            get {
                return ResourceManager.GetString("LogUtils_EnsureLogNrDictionary_Områdelogninger", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL Server {0} Express {1}.
        /// </summary>
        public static string SQL_SERVER_EXPRESS_NAME_FORMAT {
            get {
                return ResourceManager.GetString("SQL_SERVER_EXPRESS_NAME_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQLEXPRESS{0}.
        /// </summary>
        public static string DEFAULT_SQL_SERVER_INSTANCE_NAME_FORMAT {
            get {
                return ResourceManager.GetString("DEFAULT_SQL_SERVER_INSTANCE_NAME_FORMAT", resourceCulture);
            }
        }
    }
}
