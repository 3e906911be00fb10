/*
 * A log entry element holding a DateTime. The constructor accepts only a LogElementTypeDatetime,
 * so TryGetElementDatetime can cast entries matched by TypeValue to this class.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogEntryElementDatetime : LogEntryElement<DateTime>
    {
        public LogEntryElementDatetime(LogElementTypeDatetime elementType, DateTime value)
        {
            ElementType = elementType;
            Value = value;
        }
    }
}
