/*
 * Adds an error count to a result; the error message is always empty.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldResultReport : ILogFileFieldResult
    {
        int ErrorCount { get; }
    }

    [DataContract(Name = "LogResultDataValidation", Namespace = "")]
    public class LogFileFieldResultReport : LogFileFieldResult, ILogFileFieldResultReport
    {
        public LogFileFieldResultReport(LogFileItemResult value, string message, uint errorCount)
            : base(value, message, string.Empty)
        {
            // The uint is cast to int, so in an unchecked context counts above Int32.MaxValue
            // become negative; for example 2147483648 gives -2147483648.
            ErrorCount = (int)errorCount;
        }

        #region ILogFileFieldResultReport Members

        [DataMember(Name = "ErrorCount", Order = 5)]
        public int ErrorCount { get; private set; }

        #endregion

    }
}
