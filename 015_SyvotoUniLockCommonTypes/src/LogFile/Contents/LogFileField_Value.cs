/*
 * Base for log fields made of a value and text pair plus a message, with the text and the message
 * passed through RemoveEscapeSequences before storage.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldBase
    {
        string Message { get; }
    }

    [DataContract(Name = "LogBaseValue", Namespace = "")]
    public abstract class LogFileFieldBase : ValueTextPair, ILogFileFieldBase
    {
        protected LogFileFieldBase(int value, string text, string message) : base(value, text.RemoveEscapeSequences())
        {
            Message = message.RemoveEscapeSequences();
        }

        /// <summary>
        /// Used by the private LogFileFieldResult constructor; leaves Message empty.
        /// </summary>
        protected LogFileFieldBase()
        {
            Message = String.Empty;
        }

        [DataMember(Name = "Message", Order = 3)]
        public string Message { get; private set; }

    }
}
