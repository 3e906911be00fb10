/*
 * A log result holding a LogFileItemResult, a message and an error message, with both texts passed
 * through RemoveEscapeSequences.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldResult : ILogFileFieldBase
    {
        LogFileItemResult Value { get; }
    }

    [DataContract(Name = "LogResult", Namespace = "")]
    public class LogFileFieldResult : LogFileFieldBase, ILogFileFieldResult
    {
        public LogFileFieldResult(LogFileItemResult value, string message, string errorMessage)
            : base((int)value, value.ToString(), message)
        {
            ErrorMessage = errorMessage.RemoveEscapeSequences();
        }

        /// <summary>
        /// This private parameterless constructor sets ErrorMessage to empty, and the base
        /// constructor sets Message to empty.
        /// </summary>
        LogFileFieldResult()
        {
            ErrorMessage = String.Empty;
        }

        #region ILogFileFieldResult Members

        [DataMember(Name = "ErrorMessage", Order = 4)]
        public string ErrorMessage { get; private set; }

        new public LogFileItemResult Value
        {
            get
            {
                // A negative stored value reads back as Ok, not as an error; 0 or above is cast
                // straight to the enum.
                if (base.Value >= 0)    return (LogFileItemResult)base.Value;
                return LogFileItemResult.Ok;
            }
        }

        #endregion

    }
}
