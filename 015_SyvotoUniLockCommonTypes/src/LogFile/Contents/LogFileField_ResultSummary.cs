/*
 * Extends the result report with object and warning counts, serialized after ErrorCount at Orders
 * 6 and 7.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldResultSummary : ILogFileFieldResultReport
    {
        int ObjectCount { get; }
        int WarningCount { get; }
    }

    [DataContract(Name = "LogResultSummary", Namespace = "")]
    public class LogFileFieldResultSummary : LogFileFieldResultReport, ILogFileFieldResultSummary
    {
        /// <summary>
        /// This constructor leaves ObjectCount and WarningCount at 0, which serializes the same as
        /// a real zero.
        /// </summary>
        public LogFileFieldResultSummary(LogFileItemResult value, string message, uint errorCount)
            : base(value, message, errorCount)
        {
        }

        /// <summary>
        /// Note the argument order of object, error, then warning: errorCount goes to the base, and
        /// the other two are cast from uint to int like the error count.
        /// </summary>
        public LogFileFieldResultSummary(LogFileItemResult value, string message, uint objectCount, uint errorCount, uint warningCount)
            : base(value, message, errorCount)
        {
            ObjectCount = (int)objectCount;
            WarningCount = (int)warningCount;
        }

        #region ILogFileFieldResultSummary Members

        [DataMember(Name = "ObjectCount", Order = 6)]
        public int ObjectCount { get; private set; }

        [DataMember(Name = "WarningCount", Order = 7)]
        public int WarningCount { get; private set; }

        #endregion
    }
}
