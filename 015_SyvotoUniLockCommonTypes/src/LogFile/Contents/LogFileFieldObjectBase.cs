/*
 * The root of the log object-field types. It carries one Message, passed through
 * RemoveEscapeSequences before storage and serialized at Order 1, ahead of the fields that derived
 * types add.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    [DataContract(Name = "LogObjectTypeBase", Namespace = "")]
    public class LogFileFieldObjectBase : ILogFileFieldBase
    {
        public LogFileFieldObjectBase(string message)
        {
            Message = message.RemoveEscapeSequences();
        }

        [DataMember(Name = "Message", Order = 1)]
        public string Message { get; private set; }
    }
}
