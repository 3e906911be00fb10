/*
 * Pairs a LogFileItemFunction with a message, storing the enum as integer and text through
 * LogFileFieldBase.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldFunction : ILogFileFieldBase
    {
        LogFileItemFunction Value { get; }
    }

    [DataContract(Name = "LogFunction", Namespace = "")]
    public class LogFileFieldFunction : LogFileFieldBase, ILogFileFieldFunction
    {
        public LogFileFieldFunction(LogFileItemFunction value, string message)
            : base((int)value, value.ToString(), message)
        {
        }

        #region ILogFileFieldFunction Members

        public new LogFileItemFunction Value
        {
            get
            {
                // A negative stored value reads back as Unknown, for example -1 gives Unknown,
                // while 0 or above is cast straight to the enum.
                if (base.Value >= 0)    return (LogFileItemFunction)base.Value;
                return LogFileItemFunction.Unknown;
            }
        }

        #endregion
    }
}
