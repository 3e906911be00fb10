/*
 * Records which LogFileKind a log holds, as integer and text, stamped with the local time at which
 * the field is built.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldKind
    {
        LogFileKind Value { get; }
        DateTime Time { get; }
    }

    [DataContract(Name = "LogKind", Namespace = "")]
    public class LogFileFieldKind : ValueTextPair, ILogFileFieldKind
    {
        public LogFileFieldKind(LogFileKind value) : base((int)value, value.ToString())
        {
            Time = DateTime.Now;
        }


        #region ILogFileFieldKind Members

        public new LogFileKind Value
        {
            // Casts the stored integer back without the negative check that the function and
            // result fields apply.
            get { return (LogFileKind)base.Value; }
        }

        [DataMember(Name = "Time", Order = 3)]
        public DateTime Time { get; private set; }

        #endregion
    }
}
