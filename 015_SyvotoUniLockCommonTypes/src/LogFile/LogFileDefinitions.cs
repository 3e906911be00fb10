/*
 * Collects the string names for the log data contracts and their members, a build number tied to
 * the old log file format, and a source file tag. All are const, so their values are compiled into
 * each assembly that uses them, and a changed value reaches that assembly only after it is
 * rebuilt.
 */
namespace Syvoto.UniLock.Common.Types.LogFile
{
    public static class LogFileDefinitions
    {
        public const int UNILOCK_BUILD_NUMBER_OLD_LOG_FILE_FORMAT = 146;

        /// <summary>
        /// LogKind and UniLockInfo each appear with the same string in both the DATA_CONTRACT_ and
        /// DATA_MEMBER_ groups, so changing one constant of such a pair leaves the other as it was.
        /// </summary>
        public const string DATA_CONTRACT_LOG_FILE_ROOT = "UniLockData";
        public const string DATA_CONTRACT_UNILOCK_INFO = "UniLockInfo";
        public const string DATA_CONTRACT_LOG_KIND = "LogKind";
        public const string DATA_CONTRACT_ITEM = "LogItem";
        public const string DATA_CONTRACT_BASE_VALUE = "LogBaseValue";
        public const string DATA_CONTRACT_OBJECT_TYPE_BASE = "LogObjectTypeBase";
        public const string DATA_CONTRACT_OBJECT_TYPE = "LogObjectType";
        public const string DATA_CONTRACT_OBJECT_TYPE_EXTENDED = "LogObjectTypeExtended";
        public const string DATA_CONTRACT_FUNCTION = "LogFunction";
        public const string DATA_CONTRACT_RESULT = "LogResult";
        public const string DATA_CONTRACT_RESULT_DATA_VALIDATION = "LogResultDataValidation";
        public const string DATA_CONTRACT_RESULT_SUMMARY = "LogResultSummary";

        public const string DATA_MEMBER_LOG_KIND = "LogKind";
        public const string DATA_MEMBER_UNILOCK_INFO = "UniLockInfo";
        public const string DATA_MEMBER_VERSION = "Version";
        public const string DATA_MEMBER_BUILD = "Build";
        public const string DATA_MEMBER_REVISION = "Revision";
        public const string DATA_MEMBER_ITEMS = "LogItems";
        public const string DATA_MEMBER_VALUE = "Value";
        public const string DATA_MEMBER_TEXT = "Text";
        public const string DATA_MEMBER_INDEX = "Index";
        public const string DATA_MEMBER_TIME = "Time";
        public const string DATA_MEMBER_OBJECT_TYPE = "ObjectType";
        public const string DATA_MEMBER_NAME = "Name";
        public const string DATA_MEMBER_FUNCTION = "Function";
        public const string DATA_MEMBER_RESULT = "Result";
        public const string DATA_MEMBER_OBJECT_COUNT = "ObjectCount";
        public const string DATA_MEMBER_ERROR_COUNT = "ErrorCount";
        public const string DATA_MEMBER_WARNING_COUNT = "WarningCount";
        public const string DATA_MEMBER_MESSAGE = "Message";
        public const string DATA_MEMBER_ERROR_MESSAGE = "ErrorMessage";
        public const string DATA_MEMBER_OBJECT_CATAGORY = "ObjectCatagory";
        public const string DATA_MEMBER_OBJECT_KIND = "ObjectKind";

        /// <summary>
        /// The tag includes its trailing underscore, so text joined directly after it stays
        /// separated from the tag.
        /// </summary>
        public const string SOURCE_FILE_TAG = "Source_";
    }
}
