/*
 * A log entry element holding a bool. The constructor accepts only a LogElementTypeBool, which
 * ties the value's kind to its element type.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogEntryElementBool : LogEntryElement<bool>
    {
        public LogEntryElementBool(LogElementTypeBool elementType, bool value)
        {
            ElementType = elementType;
            Value = value;
        }
    }
}
