/*
 * Builds names for database backups: the current local time, formatted by FormatTime_YMDHMS,
 * followed by a space and a parenthesized tag for the backup source. The string version simply
 * calls ToString on the builder version, which returns the StringBuilder so more text can still be
 * appended.
 */
using System;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Common.CommonClassLib.Db
{
    public class ULDbBackupNames
    {
        public const string SOURCENAME_MANUAL = "(Manual)";
        public const string SOURCENAME_SCHEDULED = "(Scheduled)";
        public const string SOURCENAME_SYSTEM = "(SystemChange)";
        public const string SOURCENAME_UNKNOWN = "(Unknown)";


        public static string GetBackupFilename(BackupSource Source)
        {
            return GetBackupFilenameBuilder(Source).ToString();
        }


        public static StringBuilder GetBackupFilenameBuilder(BackupSource Source)
        {
            StringBuilder sb = new StringBuilder();
            // DateTime.Now is local time read at each call, so two calls can produce different
            // names.
            sb.Append(FormatUtils.FormatTime_YMDHMS(DateTime.Now));
            sb.AppendFormat(" {0}", GetBackupSourceName(Source));
            return sb;
        }


        public static string GetBackupSourceName(BackupSource Source)
        {
            String sSource = String.Empty;
            switch (Source)
            {
                case BackupSource.Manual:       sSource = SOURCENAME_MANUAL;        break;
                case BackupSource.Scheduled:    sSource = SOURCENAME_SCHEDULED;     break;
                case BackupSource.System:       sSource = SOURCENAME_SYSTEM;        break;
                // Any BackupSource value other than the three listed maps to "(Unknown)".
                default:                        sSource = SOURCENAME_UNKNOWN;       break;
            }
            return sSource;
        }
    }
}
