/*
 * Gathers program-wide limits, certificate names, culture tags and a default picture size in one
 * static class; all but the picture size are const, so their values are copied into calling
 * assemblies at compile time, and a change needs those assemblies rebuilt.
 */
using System.Drawing;

namespace Syvoto.UniLock.Common.Types
{
    public static class GlobalConsts
    {
        public const int MAX_ACTIVITY_LOG_COUNT = 1000;
        public const int MAX_ALARM_LOG_COUNT = 1000;
        /// <summary>
        /// Half of MAX_ALARM_LOG_COUNT: 500 against 1000.
        /// </summary>
        public const int MAX_ALARM_LOG_COUNT_POST_RESET = 500;

        /// <summary>
        /// These are the char and string forms of the same single character, so change both
        /// together.
        /// </summary>
        public const char UAC_EMPTY_CHR = '|';
        public const string UAC_EMPTY_STR = "|";

        public const int MAX_LIMIT_CONTINUOUS_LOCALITIES = 120;
        public const int MAX_LIMIT_DAS_GROUPS = 63;
        public const int MAX_LIMIT_SECURITY_LEVEL_TIME_TABLES = 99;
        public const int MAX_LIMIT_TIME_TABLES = 50;

        public const int MAX_NUMBER_FORCED_SECURITY_LEVEL_SETTINGS = 2;
        public const uint SECURITY_LEVEL_MASTER_KEYS_ONLY = 769;

        public const int MAX_NUMBER_LS10_INPUTS = 8;
        /// <summary>
        /// Indices start at 1, so eight inputs run from 1 to 8.
        /// </summary>
        public const int MIN_INDEX_LS10_INPUTS = 1;

        public const int MAX_NUMBER_LS10_OUTPUTS = 11;
        public const int MIN_INDEX_LS10_OUTPUTS = 1;

        public const int MAX_NUMBER_LS10_LOG_SETTINGS = 12;

        public const int MAX_SHARED_EXCEPTION_PERIOD_COUNT = 50;
        public const int MAX_VALIDITY_PERIOD_COUNT = 8;
        public const int MAX_GROUP_ACCESS_RIGHTS_VALIDITY_PERIOD_COUNT = 50;

        public const string ROOT_CERTIFICATE_NAME = "UniLock CA";
        public const string CHILD_CERTIFICATE_NAME = "UniLock-WebApi";

        public const string IETF_TAG_DANISH_DENMARK = "da-DK";
        public const string IETF_TAG_ENGLISH_USA = "en-US";
        public const string ISO_NAME_ENGLISH = "eng";

        public const int MAX_PERSONGROUP_MEMBERSHIP_CHANGES = 1000;

        public const int MAX_UNLICENSED_GATEWAY_COUNT = 1;
        public const int MAX_UNLICENSED_OPERATOR_COUNT = 2;
        public const int MAX_UNLICENSED_SPECIAL_DAY_CALENDAR_COUNT = 1;

        /// <summary>
        /// Size is a struct and cannot be const, so this is a static field that holds 175 wide by
        /// 234 high.
        /// </summary>
        public static Size DEFAULT_PERSON_PICTURE_SIZE = new Size(175, 234);
    }
}
